/*
 * Reads a TEF response file and fills a payment item (SdtInfoPagamento_InfoPagamentoItem) from it,
 * returning whether the file should be kept and a collection of error messages. A caller goes
 * through execute, executeUdp or executeSubmit: each copies the inputs into fields, runs
 * initialize and then runs executePrivate, which does all the work on those shared fields.
 * executePrivate resolves the file path, opens the file through the context's FileIOInstance and
 * reads it line by line. The Gerenciadorpadrao parameter then picks one of two paths: for
 * "D_TEF_DLL" the raw lines become receipt text, while for any other value each line is split into
 * a field code and a value, sorted by code and applied to the payment item in ascending order.
 * Failures are reported as "ERRO" entries in the message collection and in the log through
 * gerarlog, not as exceptions.
 */
namespace GeneXus.Programs {
   using System;
   using com.genexus;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Metadata;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   using GeneXus.Windows;
   /// <summary>
   /// Procedure object whose state lives entirely in its AV fields, so one instance serves one run
   /// at a time; executeSubmit creates a separate instance for its background run.
   /// </summary>
   public class lerarquivorespostatef : GXWinProcedure
   {
      /// <summary>
      /// Standalone entry: builds its own GxContext and loads the data stores, and IsMain = true
      /// makes cleanup close that context's connections when the run ends.
      /// </summary>
      public lerarquivorespostatef( int hnd ,ModelContext jContext ) : base(hnd, jContext)
      {
         IsMain = true ;
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
         context.SetDefaultTheme("GeneXusXEv2") ;
      }

      /// <summary>
      /// Parameterless standalone form, used by executeSubmit to get an instance with its own
      /// context; like the handle-based constructor it owns the connections it opens.
      /// </summary>
      public lerarquivorespostatef()
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusXEv2") ;
      }

      /// <summary>
      /// Nested-call form: reuses the caller's context, and IsMain = false keeps cleanup from
      /// closing connections the caller still needs.
      /// </summary>
      public lerarquivorespostatef( IGxContext context ) : base(-1, null)
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Same as the context-only constructor but also passes the remote handle and ModelContext to
      /// the base, which executePrivate forwards to every helper it loads through ClassLoader.
      /// </summary>
      public lerarquivorespostatef( IGxContext context ,
                                    int hnd ,
                                    ModelContext jContext ) : base(hnd, jContext)
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Empty; nothing here holds resources beyond what cleanup releases.
      /// </summary>
      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry: the payment item is passed by ref, so its fields may be reset or
      /// overwritten, and the caller receives the same (updated) object back along with the save
      /// flag and the messages. initialize must run after the inputs are stored and before
      /// executePrivate, since executePrivate reads the fields it sets up.
      /// </summary>
      public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                           string aP1_ArquivoEspecifico ,
                           ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
                           out bool aP3_SalvaArquivo ,
                           out IGxCollection aP4_Messages )
      {
         this.AV34ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV10ArquivoEspecifico = aP1_ArquivoEspecifico;
         this.AV40InfoPagamentoItem = aP2_InfoPagamentoItem;
         // The save flag starts false on every call and only becomes true when a 028-000 field
         // reports a positive item count.
         this.AV25SalvaArquivo = false ;
         // Fresh message collection per call, so messages from an earlier run never leak into this
         // one.
         this.AV21Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         initialize();
         executePrivate();
         aP2_InfoPagamentoItem=this.AV40InfoPagamentoItem;
         aP3_SalvaArquivo=this.AV25SalvaArquivo;
         aP4_Messages=this.AV21Messages;
      }

      /// <summary>
      /// Same flow as execute, but the message collection is also handed back as the return value.
      /// </summary>
      public IGxCollection executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                       string aP1_ArquivoEspecifico ,
                                       ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
                                       out bool aP3_SalvaArquivo )
      {
         this.AV34ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV10ArquivoEspecifico = aP1_ArquivoEspecifico;
         this.AV40InfoPagamentoItem = aP2_InfoPagamentoItem;
         this.AV25SalvaArquivo = false ;
         this.AV21Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         initialize();
         executePrivate();
         aP2_InfoPagamentoItem=this.AV40InfoPagamentoItem;
         aP3_SalvaArquivo=this.AV25SalvaArquivo;
         aP4_Messages=this.AV21Messages;
         return AV21Messages ;
      }

      /// <summary>
      /// Queues executePrivate on a thread-pool thread for a new instance and returns as soon as
      /// the work item is queued, so the values copied into the out parameters are read before the
      /// background run has finished.
      /// </summary>
      public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                 string aP1_ArquivoEspecifico ,
                                 ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
                                 out bool aP3_SalvaArquivo ,
                                 out IGxCollection aP4_Messages )
      {
         lerarquivorespostatef objlerarquivorespostatef;
         objlerarquivorespostatef = new lerarquivorespostatef();
         objlerarquivorespostatef.AV34ParametrosDoSistema = aP0_ParametrosDoSistema;
         objlerarquivorespostatef.AV10ArquivoEspecifico = aP1_ArquivoEspecifico;
         objlerarquivorespostatef.AV40InfoPagamentoItem = aP2_InfoPagamentoItem;
         objlerarquivorespostatef.AV25SalvaArquivo = false ;
         objlerarquivorespostatef.AV21Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         // Gives the new instance's context the submitting context's initial configuration before
         // initialize runs on it.
         objlerarquivorespostatef.context.SetSubmitInitialConfig(context);
         objlerarquivorespostatef.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ),objlerarquivorespostatef);
         aP2_InfoPagamentoItem=objlerarquivorespostatef.AV40InfoPagamentoItem;
         aP3_SalvaArquivo=this.AV25SalvaArquivo;
         aP4_Messages=this.AV21Messages;
      }

      /// <summary>
      /// Thread-pool callback: the state object is the instance built in executeSubmit; an
      /// exception is written to the event log under "Design" and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((lerarquivorespostatef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Main body. Order of steps: resolve the file path, check existence (only for an explicit
      /// file), optionally derive the NSU from the file name, read the file, then either copy raw
      /// lines (D_TEF_DLL) or parse and apply field codes, and finally log the resulting payment
      /// item and messages before cleanup.
      /// </summary>
      void executePrivate( )
      {
         // Every log line is prefixed with "[" + AV43Pgmname + "]", which initialize sets, so that
         // must have run first.
         AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: Inicio - Arquivo específico = " + StringUtil.Trim( AV10ArquivoEspecifico) ;
         args = new Object[] {AV29TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
         AV25SalvaArquivo = false ;
         // Cached once here and read later only when a 029 receipt line is not a reversal, to
         // decide whether Codigotransacao is rebuilt from the document number or the NSU.
         AV17ExisteIntegracaoSAP = AV40InfoPagamentoItem.gxTpr_Integracaocomsap==1;
         // Empty ArquivoEspecifico means "use the default response file": its path is the
         // configured response directory joined with "IntPos.001", and the code waits for it to
         // appear instead of checking existence.
         if ( StringUtil.StrCmp(AV10ArquivoEspecifico, "") == 0 )
         {
            GXt_char1 = AV9Arquivo;
            // Helpers loaded through ClassLoader take their arguments in an object array; the out
            // value comes back in the last slot, so it is copied from args[2] only when the array
            // still has three entries, otherwise the previous GXt_char1 is kept.
            args = new Object[] {StringUtil.Trim( AV34ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.001",GXt_char1} ;
            ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext }, "execute", args);
            if ( ( args != null ) && ( args.Length == 3 ) )
            {
               GXt_char1 = (String)(args[2]) ;
            }
            AV9Arquivo = GXt_char1;
            AV11ArquivoTef.Source = AV9Arquivo;
            // aguardararquivotef uses a short for its out flag, so the bool is converted to short
            // for the call and back to bool afterwards; 5 is passed through as its second
            // argument.
            GXt_int2 = Convert.ToInt16( AV12ArquivoValido);
            new GeneXus.Programs.aguardararquivotef(context ,remoteHandle, jContext ).execute(  AV9Arquivo,  5, out  GXt_int2) ;
            AV12ArquivoValido = Convert.ToBoolean( GXt_int2);
         }
         else
         {
            // An explicit file name is used as given unless the D_TEF_DLL manager is active and
            // the name contains no backslash; in that case it is treated as a bare name and
            // prefixed with the response directory.
            AV9Arquivo = AV10ArquivoEspecifico;
            if ( ( StringUtil.StrCmp(AV34ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 ) && ( StringUtil.StringSearch( AV10ArquivoEspecifico, "\\", 1) == 0 ) )
            {
               GXt_char1 = AV9Arquivo;
               args = new Object[] {StringUtil.Trim( AV34ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),AV10ArquivoEspecifico,GXt_char1} ;
               ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext }, "execute", args);
               if ( ( args != null ) && ( args.Length == 3 ) )
               {
                  GXt_char1 = (String)(args[2]) ;
               }
               AV9Arquivo = GXt_char1;
            }
            AV11ArquivoTef.Source = AV9Arquivo;
            // A missing explicit file ends the run here: the keyboard helper is called with false,
            // the error is shown, added to the messages and logged, and cleanup runs before
            // returning, so the payment item is left unchanged.
            if ( ! AV11ArquivoTef.Exists() )
            {
               args = new Object[] {false} ;
               ClassLoader.Execute("util", "GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext }, "execute", args);
               AV28TextoErro = "Arquivo de resposta \"" + AV9Arquivo + "\" não encontrado.";
               GXutil.msg( this, AV28TextoErro);
               args = new Object[] {"ERRO",(short)1,AV28TextoErro,AV21Messages} ;
               ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
               if ( ( args != null ) && ( args.Length == 4 ) )
               {
                  AV21Messages = (IGxCollection)(args[3]) ;
               }
               AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: ERRO = " + StringUtil.Trim( AV28TextoErro) ;
               args = new Object[] {AV29TextoLog} ;
               ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
               cleanup();
               if (true) return;
            }
            // For D_TEF_DLL, when the NSU parses as zero, it is taken from the file name: the
            // characters before the first dot, skipping a leading "R". Example: "R123456.001" has
            // its dot at 8, so PosSepExt = 7, then 6 after the "R" adjustment, and Substring(name,
            // 2, 6) gives "123456"; "123456.001" gives PosSepExt = 6 and Substring(name, 1, 6) =
            // "123456".
            if ( ( StringUtil.StrCmp(AV34ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 ) && ( NumberUtil.Val( AV40InfoPagamentoItem.gxTpr_Numeronsu, ".") == Convert.ToDecimal( 0) ) )
            {
               AV35PosSepExt = (short)(StringUtil.StringSearch( AV11ArquivoTef.GetName( ), ".", 1)-1);
               if ( StringUtil.StrCmp(StringUtil.Substring( AV11ArquivoTef.GetName( ), 1, 1), "R") == 0 )
               {
                  AV35PosSepExt = (short)(AV35PosSepExt-1);
                  AV40InfoPagamentoItem.gxTpr_Numeronsu = StringUtil.Substring( AV11ArquivoTef.GetName( ), 2, AV35PosSepExt);
               }
               else
               {
                  AV40InfoPagamentoItem.gxTpr_Numeronsu = StringUtil.Substring( AV11ArquivoTef.GetName( ), 1, AV35PosSepExt);
               }
            }
         }
         AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: Processando arquivo de resposta " + AV11ArquivoTef.GetAbsoluteName( ) ;
         args = new Object[] {AV29TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
         // Parsed field lines for the non-D_TEF_DLL path; rebuilt on each run so the later sort
         // only sees lines from this file.
         AV8ArqRetornoTEF = new GxObjectCollection( context, "ArqRetornoTEF.Linha", "BeltaroDMSTEF", "SdtArqRetornoTEF_Linha", "GeneXus.Programs");
         // The context's FileIOInstance holds one open file at a time, so any file still open is
         // closed before opening the response file with ISO-8859-1 encoding.
         AV24Retorno = context.FileIOInstance.dfrclose();
         AV24Retorno = context.FileIOInstance.dfropen(AV9Arquivo, 1024, "", "", "ISO-8859-1");
         // A non-zero return from dfropen means the file could not be opened; the error is
         // recorded but the method still falls through to the final logging and cleanup.
         if ( AV24Retorno != 0 )
         {
            AV28TextoErro = "Erro ao abrir arquivo \"" + AV9Arquivo + "\".";
            args = new Object[] {"ERRO",(short)1,AV28TextoErro,AV21Messages} ;
            ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
            if ( ( args != null ) && ( args.Length == 4 ) )
            {
               AV21Messages = (IGxCollection)(args[3]) ;
            }
            AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: ERRO = " + StringUtil.Trim( AV28TextoErro) ;
            args = new Object[] {AV29TextoLog} ;
            ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
         }
         else
         {
            // For D_TEF_DLL the receipt is rebuilt from this file's lines, so the count and the
            // single-copy receipt collection are cleared before reading.
            if ( StringUtil.StrCmp(AV34ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
            {
               AV40InfoPagamentoItem.gxTpr_Quantidadeitens = 0;
               AV40InfoPagamentoItem.gxTpr_Viaunicacomprovante.Clear();
            }
            AV15ConteudoArqRetorno = "";
            // dfrnext returns 0 while another record is available; each record is read as text and
            // also appended to AV15ConteudoArqRetorno, which is logged once after the loop.
            while ( context.FileIOInstance.dfrnext() == 0 )
            {
               AV24Retorno = context.FileIOInstance.dfrgtxt(out  AV19Linha, 100);
               // A read failure records an error and leaves the loop; lines read before it are
               // kept, and the rest of the method continues with them.
               if ( AV24Retorno != 0 )
               {
                  AV28TextoErro = "Erro ao consultar o arquivo \"" + AV9Arquivo + "\".";
                  args = new Object[] {"ERRO",(short)1,AV28TextoErro,AV21Messages} ;
                  ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
                  if ( ( args != null ) && ( args.Length == 4 ) )
                  {
                     AV21Messages = (IGxCollection)(args[3]) ;
                  }
                  AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: ERRO = " + StringUtil.Trim( AV28TextoErro) ;
                  args = new Object[] {AV29TextoLog} ;
                  ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
                  if (true) break;
               }
               AV15ConteudoArqRetorno = AV15ConteudoArqRetorno + StringUtil.RTrim( AV19Linha) + StringUtil.NewLine( );
               // D_TEF_DLL path: every line, right-trimmed, becomes one receipt line and
               // increments Quantidadeitens, so the count always matches the lines read.
               if ( StringUtil.StrCmp(AV34ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
               {
                  AV40InfoPagamentoItem.gxTpr_Quantidadeitens = (short)(AV40InfoPagamentoItem.gxTpr_Quantidadeitens+1);
                  AV40InfoPagamentoItem.gxTpr_Viaunicacomprovante.Add(StringUtil.RTrim( AV19Linha), 0);
                  // When the NSU holds the literal "ULTIMO", the first line containing the
                  // 14-character marker "(NSU D-TEF   :" supplies the NSU: the 6 characters
                  // starting at marker position + 15. Once replaced, the NSU no longer equals
                  // "ULTIMO", so later lines do not overwrite it.
                  if ( StringUtil.StrCmp(AV40InfoPagamentoItem.gxTpr_Numeronsu, "ULTIMO") == 0 )
                  {
                     AV37Pos = (short)(StringUtil.StringSearch( AV19Linha, "(NSU D-TEF   :", 1));
                     if ( AV37Pos > 0 )
                     {
                        AV37Pos = (short)(AV37Pos+15);
                        AV36AuxNSU = StringUtil.Substring( AV19Linha, AV37Pos, 6);
                        AV40InfoPagamentoItem.gxTpr_Numeronsu = AV36AuxNSU;
                     }
                  }
               }
               else
               {
                  // Fixed layout: columns 1–7 hold the field key and the value starts at column
                  // 11. Example: "001-000 = 12345" has length 15, so Tamanho = 5, Campo =
                  // "001-000" and Valor = Substring(line, 11, 5) = "12345"; double quotes are then
                  // removed from the value.
                  AV14Campo = StringUtil.Trim( StringUtil.Substring( AV19Linha, 1, 7));
                  AV27Tamanho = (short)(StringUtil.Len( AV19Linha)-10);
                  AV30Valor = StringUtil.Trim( StringUtil.Substring( AV19Linha, 11, AV27Tamanho));
                  AV20LinhaRet.gxTpr_Campo = StringUtil.Trim( AV14Campo);
                  AV20LinhaRet.gxTpr_Valor = StringUtil.RTrim( AV30Valor);
                  AV20LinhaRet.gxTpr_Valor = StringUtil.StringReplace( AV20LinhaRet.gxTpr_Valor, "\"", "");
                  AV8ArqRetornoTEF.Add(AV20LinhaRet, 0);
                  // A new line object is created after each Add, so every entry in the collection
                  // is a separate object and not the same instance overwritten.
                  AV20LinhaRet = new SdtArqRetornoTEF_Linha(context);
               }
            }
            AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: Conteúdo do arquivo de resposta = " + StringUtil.NewLine( ) + StringUtil.RTrim( AV15ConteudoArqRetorno) ;
            args = new Object[] {AV29TextoLog} ;
            ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
            if ( ( StringUtil.StrCmp(StringUtil.Trim( AV15ConteudoArqRetorno), "") != 0 ) && ( StringUtil.StrCmp(StringUtil.RTrim( AV15ConteudoArqRetorno), StringUtil.RTrim( AV39ConteudoArqComparar)) == 0 ) )
            {
               AV38ArquivosIguais = true;
            }
            else
            {
               AV38ArquivosIguais = false;
            }
            // Closes the main response file before the optional second file is opened on the same
            // FileIOInstance.
            AV24Retorno = context.FileIOInstance.dfrclose();
            if ( StringUtil.StrCmp(AV34ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
            {
               // For D_TEF_DLL, when the payment item names a reduced-receipt file, that file is
               // read from the response directory and each line is appended to Viacupomreduzido,
               // incrementing Qtditenscupomreduzido. Both are added to and not cleared here.
               if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV40InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno)) )
               {
                  AV24Retorno = context.FileIOInstance.dfrclose();
                  AV24Retorno = context.FileIOInstance.dfropen(StringUtil.Trim( AV34ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta)+"\\"+AV40InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno, 1024, "", "", "ISO-8859-1");
                  if ( AV24Retorno != 0 )
                  {
                     AV28TextoErro = "Erro ao abrir arquivo \"" + StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno) + "\".";
                     args = new Object[] {"ERRO",(short)1,AV28TextoErro,AV21Messages} ;
                     ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
                     if ( ( args != null ) && ( args.Length == 4 ) )
                     {
                        AV21Messages = (IGxCollection)(args[3]) ;
                     }
                     AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: ERRO = " + StringUtil.Trim( AV28TextoErro) ;
                     args = new Object[] {AV29TextoLog} ;
                     ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
                  }
                  else
                  {
                     while ( context.FileIOInstance.dfrnext() == 0 )
                     {
                        AV24Retorno = context.FileIOInstance.dfrgtxt(out  AV19Linha, 100);
                        if ( AV24Retorno != 0 )
                        {
                           AV28TextoErro = "Erro ao consultar o arquivo \"" + StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno) + "\".";
                           args = new Object[] {"ERRO",(short)1,AV28TextoErro,AV21Messages} ;
                           ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
                           if ( ( args != null ) && ( args.Length == 4 ) )
                           {
                              AV21Messages = (IGxCollection)(args[3]) ;
                           }
                           AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: ERRO = " + StringUtil.Trim( AV28TextoErro) ;
                           args = new Object[] {AV29TextoLog} ;
                           ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
                           if (true) break;
                        }
                        AV40InfoPagamentoItem.gxTpr_Qtditenscupomreduzido = (short)(AV40InfoPagamentoItem.gxTpr_Qtditenscupomreduzido+1);
                        AV40InfoPagamentoItem.gxTpr_Viacupomreduzido.Add(StringUtil.RTrim( AV19Linha), 0);
                     }
                     AV24Retorno = context.FileIOInstance.dfrclose();
                  }
               }
            }
            else
            {
               // Parsing path: AtualizaValor starts true so that a 003 value is applied when no
               // 002 line comes before it.
               AV13AtualizaValor = true;
               // Sorting by Campo makes codes run in ascending order ("001-000" before "003-000"
               // before "210-081"), which the later branches depend on: 001 resets the item before
               // other codes fill it, 002 decides AtualizaValor before 003 reads it, and 003 sets
               // the payment value before 210-081 subtracts from it. Among duplicate setters the
               // higher code wins, e.g. 043 over 012 for the NSU.
               AV8ArqRetornoTEF.Sort("Campo");
               // Collection index is 1-based, so the loop runs from 1 to Count inclusive.
               AV41GXV1 = 1;
               while ( AV41GXV1 <= AV8ArqRetornoTEF.Count )
               {
                  AV20LinhaRet = ((SdtArqRetornoTEF_Linha)AV8ArqRetornoTEF.Item(AV41GXV1));
                  // The key is split into a 3-character code (positions 1–3) and a 3-character
                  // subcode (positions 5–7); position 4 is skipped. Example: "028-001" gives code
                  // "028" and subcode "001".
                  AV14Campo = StringUtil.Substring( AV20LinhaRet.gxTpr_Campo, 1, 3);
                  AV26SubCampo = StringUtil.Substring( AV20LinhaRet.gxTpr_Campo, 5, 3);
                  if ( StringUtil.StrCmp(AV14Campo, "000") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Tipotransacao = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "001") == 0 )
                  {
                     // For an explicit file, the payment number is the single character just
                     // before the first dot of the file name. Example: "resp2.001" has its dot at
                     // 6, so Ponto = 5 and the character "2" gives Numeropagamento = 2.
                     if ( StringUtil.StrCmp(AV10ArquivoEspecifico, "") != 0 )
                     {
                        AV23Ponto = (short)(StringUtil.StringSearch( AV10ArquivoEspecifico, ".", 1)-1);
                        AV40InfoPagamentoItem.gxTpr_Numeropagamento = (short)(NumberUtil.Val( StringUtil.Substring( AV10ArquivoEspecifico, AV23Ponto, 1), "."));
                     }
                     AV40InfoPagamentoItem.gxTpr_Statustransacao = "";
                     AV40InfoPagamentoItem.gxTpr_Nomerede = "";
                     AV40InfoPagamentoItem.gxTpr_Numeronsu = "";
                     AV40InfoPagamentoItem.gxTpr_Codigotransacao = "";
                     AV40InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao = "";
                     AV40InfoPagamentoItem.gxTpr_Numerodocumentotransacao = "";
                     AV40InfoPagamentoItem.gxTpr_Datatransacao = "";
                     AV40InfoPagamentoItem.gxTpr_Horatransacao = "";
                     AV40InfoPagamentoItem.gxTpr_Quantidadeparcelas = 1;
                     AV40InfoPagamentoItem.gxTpr_Textooperador = "";
                     AV40InfoPagamentoItem.gxTpr_Textocliente = "";
                     AV40InfoPagamentoItem.gxTpr_Finaliza = "";
                     AV40InfoPagamentoItem.gxTpr_Nomeadministradora = "";
                     AV40InfoPagamentoItem.gxTpr_Valororiginal = "";
                     AV40InfoPagamentoItem.gxTpr_Valorsaque = "";
                     AV40InfoPagamentoItem.gxTpr_Valordesconto = "";
                     AV40InfoPagamentoItem.gxTpr_Cancelamentotef = false;
                     AV40InfoPagamentoItem.gxTpr_Quantidadeitensprimeiravia = 0;
                     AV40InfoPagamentoItem.gxTpr_Quantidadeitens = 0;
                     AV40InfoPagamentoItem.gxTpr_Viaunicacomprovante.Clear();
                     AV40InfoPagamentoItem.gxTpr_Qtditenscupomreduzido = 0;
                     AV40InfoPagamentoItem.gxTpr_Viacupomreduzido.Clear();
                     AV40InfoPagamentoItem.gxTpr_Qtditensviacliente = 0;
                     AV40InfoPagamentoItem.gxTpr_Viaclientecomprovante.Clear();
                     AV40InfoPagamentoItem.gxTpr_Qtditensviaestabelec = 0;
                     AV40InfoPagamentoItem.gxTpr_Viaestabeleccomprovante.Clear();
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "002") == 0 )
                  {
                     if ( String.IsNullOrEmpty(StringUtil.RTrim( AV40InfoPagamentoItem.gxTpr_Numerocupom)) )
                     {
                        AV40InfoPagamentoItem.gxTpr_Numerocupom = AV20LinhaRet.gxTpr_Valor;
                        AV13AtualizaValor = true;
                     }
                     else
                     {
                        AV13AtualizaValor = (StringUtil.StrCmp(StringUtil.PadL( AV20LinhaRet.gxTpr_Valor, 10, "0"), StringUtil.PadL( AV40InfoPagamentoItem.gxTpr_Numerocupom, 10, "0"))==0);
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "003") == 0 )
                  {
                     if ( AV13AtualizaValor )
                     {
                        AV40InfoPagamentoItem.gxTpr_Valorformapagamento = AV20LinhaRet.gxTpr_Valor;
                     }
                  }
                  else if ( ( StringUtil.StrCmp(AV14Campo, "004") == 0 ) || ( StringUtil.StrCmp(AV14Campo, "005") == 0 ) || ( StringUtil.StrCmp(AV14Campo, "006") == 0 ) || ( StringUtil.StrCmp(AV14Campo, "007") == 0 ) || ( StringUtil.StrCmp(AV14Campo, "008") == 0 ) )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "009") == 0 )
                  {
                     // Status "0" is stored when the trimmed value, right-padded with zeros to 3
                     // characters, is "000"; thus "0", "00", "000" and an empty value all become
                     // "0", while anything else is stored as received.
                     if ( StringUtil.StrCmp(StringUtil.PadR( StringUtil.Trim( AV20LinhaRet.gxTpr_Valor), 3, "0"), "000") == 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Statustransacao = "0";
                     }
                     else
                     {
                        AV40InfoPagamentoItem.gxTpr_Statustransacao = AV20LinhaRet.gxTpr_Valor;
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "010") == 0 )
                  {
                     // Subcode 000 carries the network name; for one specific network literal the
                     // administrator name is set to the same literal. Subcodes 001, 003 and 004
                     // are accepted and ignored.
                     if ( StringUtil.StrCmp(AV26SubCampo, "000") == 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Nomerede = AV20LinhaRet.gxTpr_Valor;
                        if ( StringUtil.StrCmp(AV40InfoPagamentoItem.gxTpr_Nomerede, "BANRISUL") == 0 )
                        {
                           AV40InfoPagamentoItem.gxTpr_Nomeadministradora = "BANRISUL";
                        }
                     }
                     else if ( ( StringUtil.StrCmp(AV26SubCampo, "001") == 0 ) || ( StringUtil.StrCmp(AV26SubCampo, "003") == 0 ) || ( StringUtil.StrCmp(AV26SubCampo, "004") == 0 ) )
                     {
                        /* No code required. */
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "011") == 0 )
                  {
                     // The raw type code is stored, and for any of the listed codes (19, 21, 35,
                     // 54, 55, 65, 74, 119), compared after trimming, the transaction is flagged
                     // as a cancellation.
                     AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef = AV20LinhaRet.gxTpr_Valor;
                     if ( ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "19") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "21") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "35") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "54") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "55") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "65") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "74") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "119") == 0 ) )
                     {
                        AV40InfoPagamentoItem.gxTpr_Cancelamentotef = true;
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "012") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Numeronsu = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "013") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Codigotransacao = AV20LinhaRet.gxTpr_Valor;
                     AV40InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "014") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "015") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "016") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "017") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "018") == 0 )
                  {
                     // An empty value means one instalment; otherwise the value is parsed as a
                     // number and narrowed to short.
                     AV40InfoPagamentoItem.gxTpr_Quantidadeparcelas = (short)((StringUtil.StrCmp(AV20LinhaRet.gxTpr_Valor, "")==0) ? 1 : NumberUtil.Val( AV20LinhaRet.gxTpr_Valor, "."));
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "019") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "020") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "021") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "022") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Datatransacao = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "023") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Horatransacao = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "024") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "025") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "026") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "027") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Finaliza = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "028") == 0 )
                  {
                     // Subcode 000 sets the total receipt line count and, when it is positive,
                     // marks the file to be saved; subcode 001 sets the first-copy line count.
                     if ( StringUtil.StrCmp(AV26SubCampo, "000") == 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Quantidadeitens = (short)(NumberUtil.Val( AV20LinhaRet.gxTpr_Valor, "."));
                        if ( AV40InfoPagamentoItem.gxTpr_Quantidadeitens > 0 )
                        {
                           AV25SalvaArquivo = true;
                        }
                     }
                     else if ( StringUtil.StrCmp(AV26SubCampo, "001") == 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Quantidadeitensprimeiravia = (short)(NumberUtil.Val( AV20LinhaRet.gxTpr_Valor, "."));
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "029") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Viaunicacomprovante.Add(AV20LinhaRet.gxTpr_Valor, 0);
                     if ( StringUtil.StrCmp(AV40InfoPagamentoItem.gxTpr_Numerodocumentotransacao, "") == 0 )
                     {
                        GXt_char1 = "";
                        new GeneXus.Programs.identificarnrodocumentotef(context ,remoteHandle, jContext ).execute(  AV20LinhaRet.gxTpr_Valor, out  GXt_char1) ;
                        AV40InfoPagamentoItem.gxTpr_Numerodocumentotransacao = GXt_char1;
                     }
                     if ( ( StringUtil.StringSearch( StringUtil.Upper( AV20LinhaRet.gxTpr_Valor), "ESTORNO", 1) > 0 ) || ( StringUtil.StringSearch( StringUtil.Upper( AV20LinhaRet.gxTpr_Valor), "CANCELAMENTO", 1) > 0 ) || ( StringUtil.StringSearch( AV20LinhaRet.gxTpr_Valor, "CANC. TRANSACAO", 1) > 0 ) )
                     {
                        AV40InfoPagamentoItem.gxTpr_Cancelamentotef = true;
                     }
                     else if ( AV17ExisteIntegracaoSAP )
                     {
                        AV22NumeroDOC = AV40InfoPagamentoItem.gxTpr_Numerodocumentotransacao;
                        if ( NumberUtil.Val( AV22NumeroDOC, ".") > Convert.ToDecimal( 0) )
                        {
                           AV40InfoPagamentoItem.gxTpr_Codigotransacao = AV22NumeroDOC;
                        }
                        else if ( ( StringUtil.Len( AV40InfoPagamentoItem.gxTpr_Numeronsu) > 0 ) && ( NumberUtil.Val( AV40InfoPagamentoItem.gxTpr_Numeronsu, ".") <= Convert.ToDecimal( 9999999999L) ) )
                        {
                           AV40InfoPagamentoItem.gxTpr_Codigotransacao = StringUtil.Trim( StringUtil.Str( NumberUtil.Val( AV40InfoPagamentoItem.gxTpr_Numeronsu, "."), 10, 0));
                           AV40InfoPagamentoItem.gxTpr_Codigotransacao = StringUtil.PadL( AV40InfoPagamentoItem.gxTpr_Codigotransacao, 10, "0");
                        }
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "030") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Textooperador = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "031") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Textocliente = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "032") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "033") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "034") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "035") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "036") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "037") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "038") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "039") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "040") == 0 )
                  {
                     // The administrator name comes from 040 unless the manager parameter equals
                     // "SITEF".
                     if ( StringUtil.StrCmp(AV34ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") != 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Nomeadministradora = AV20LinhaRet.gxTpr_Valor;
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "041") == 0 )
                  {
                     /* No code required. */
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "043") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Numeronsu = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "200") == 0 )
                  {
                     if ( StringUtil.StrCmp(AV26SubCampo, "000") == 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Valorsaque = AV20LinhaRet.gxTpr_Valor;
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "210") == 0 )
                  {
                     // Subcode 081 replaces the payment value and records the difference as the
                     // discount. Both values are parsed with "," as the decimal separator, and the
                     // subtraction must happen before Valorformapagamento is overwritten. Example:
                     // "100,00" minus "90,00" is formatted by Str as "10.00", stored as "10,00",
                     // and Valorformapagamento becomes "90,00". A later 709 line overwrites this
                     // discount.
                     if ( StringUtil.StrCmp(AV26SubCampo, "081") == 0 )
                     {
                        AV40InfoPagamentoItem.gxTpr_Valordesconto = StringUtil.Str( NumberUtil.Val( StringUtil.Trim( AV40InfoPagamentoItem.gxTpr_Valorformapagamento), ",")-NumberUtil.Val( StringUtil.Trim( AV20LinhaRet.gxTpr_Valor), ","), 12, 2);
                        AV40InfoPagamentoItem.gxTpr_Valordesconto = StringUtil.StringReplace( AV40InfoPagamentoItem.gxTpr_Valordesconto, ".", ",");
                        AV40InfoPagamentoItem.gxTpr_Valorformapagamento = StringUtil.Trim( AV20LinhaRet.gxTpr_Valor);
                     }
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "707") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Valororiginal = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "708") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Valorsaque = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "709") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Valordesconto = AV20LinhaRet.gxTpr_Valor;
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "710") == 0 )
                  {
                     // Codes 710–715 supply the reduced, customer and merchant receipts: even
                     // codes set line counts and odd codes append one line each, so the counts
                     // come from the file and not from the number of lines appended.
                     AV40InfoPagamentoItem.gxTpr_Qtditenscupomreduzido = (short)(NumberUtil.Val( AV20LinhaRet.gxTpr_Valor, "."));
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "711") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Viacupomreduzido.Add(AV20LinhaRet.gxTpr_Valor, 0);
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "712") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Qtditensviacliente = (short)(NumberUtil.Val( AV20LinhaRet.gxTpr_Valor, "."));
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "713") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Viaclientecomprovante.Add(AV20LinhaRet.gxTpr_Valor, 0);
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "714") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Qtditensviaestabelec = (short)(NumberUtil.Val( AV20LinhaRet.gxTpr_Valor, "."));
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "715") == 0 )
                  {
                     AV40InfoPagamentoItem.gxTpr_Viaestabeleccomprovante.Add(AV20LinhaRet.gxTpr_Valor, 0);
                  }
                  else if ( StringUtil.StrCmp(AV14Campo, "999") == 0 )
                  {
                     if (true) break;
                  }
                  AV41GXV1 = AV41GXV1+1;
               }
            }
         }
         // Runs on every path except the missing-file return, including the open and read
         // failures, so the log always shows the final payment item and messages before cleanup.
         AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: InfoPagamento = " + AV40InfoPagamentoItem.ToJSonString(false) ;
         args = new Object[] {AV29TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
         AV29TextoLog = "[" + StringUtil.Trim( AV43Pgmname) + "]: Fim - Messages = " + AV21Messages.ToJSonString(false) ;
         args = new Object[] {AV29TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
         cleanup();
      }

      /// <summary>
      /// Returns the fixed output type constant; the procedure produces no report output itself.
      /// </summary>
      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Closes connections only for a standalone instance (IsMain), so nested calls leave the
      /// caller's connections open, then calls exitApplication.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections() ;
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Puts every working field into a known empty state and sets AV43Pgmname, which the log
      /// prefixes use; the execute entries call it after storing their inputs, and it does not
      /// touch those input fields.
      /// </summary>
      public override void initialize( )
      {
         AV29TextoLog = "";
         AV43Pgmname = "";
         AV9Arquivo = "";
         AV11ArquivoTef = new GxFile("");
         AV28TextoErro = "";
         AV8ArqRetornoTEF = new GxObjectCollection( context, "ArqRetornoTEF.Linha", "BeltaroDMSTEF", "SdtArqRetornoTEF_Linha", "GeneXus.Programs");
         AV15ConteudoArqRetorno = "";
         AV19Linha = "";
         AV36AuxNSU = "";
         AV14Campo = "";
         AV30Valor = "";
         AV20LinhaRet = new SdtArqRetornoTEF_Linha(context);
         AV39ConteudoArqComparar = "";
         AV26SubCampo = "";
         GXt_char1 = "";
         AV22NumeroDOC = "";
         /* GeneXus formulas */
         AV43Pgmname = "LerArquivoRespostaTEF";
         // Clears the context's error code so a failure left by an earlier program does not show
         // up in this run.
         context.Gx_err = 0;
      }

      private short AV35PosSepExt ;
      private short AV24Retorno ;
      private short AV37Pos ;
      private short AV27Tamanho ;
      private short GXt_int2 ;
      private short AV23Ponto ;
      /// <summary>
      /// 1-based index into AV8ArqRetornoTEF for the field loop.
      /// </summary>
      private int AV41GXV1 ;
      private String AV43Pgmname ;
      private String AV36AuxNSU ;
      private String AV14Campo ;
      private String AV26SubCampo ;
      /// <summary>
      /// Scratch string for out values from helper calls; it is reused by several calls, so each
      /// call sets it first.
      /// </summary>
      private String GXt_char1 ;
      private String AV22NumeroDOC ;
      private bool AV25SalvaArquivo ;
      private bool AV17ExisteIntegracaoSAP ;
      private bool AV12ArquivoValido ;
      private bool AV38ArquivosIguais ;
      /// <summary>
      /// True when the 003 payment value may be applied, i.e. no coupon number was known yet or the
      /// 002 coupon number matched the stored one.
      /// </summary>
      private bool AV13AtualizaValor ;
      private String AV10ArquivoEspecifico ;
      private String AV29TextoLog ;
      private String AV9Arquivo ;
      private String AV28TextoErro ;
      private String AV15ConteudoArqRetorno ;
      private String AV19Linha ;
      private String AV30Valor ;
      private String AV39ConteudoArqComparar ;
      private SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ;
      /// <summary>
      /// Argument array shared by every ClassLoader call; it is replaced before each call and its
      /// last slot is read back for out values.
      /// </summary>
      private Object[] args ;
      private bool aP3_SalvaArquivo ;
      private IGxCollection aP4_Messages ;
      [ObjectCollection(ItemType=typeof( SdtArqRetornoTEF_Linha ))]
      private IGxCollection AV8ArqRetornoTEF ;
      [ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
      private IGxCollection AV21Messages ;
      private GxFile AV11ArquivoTef ;
      private SdtArqRetornoTEF_Linha AV20LinhaRet ;
      /// <summary>
      /// The caller's payment item, updated in place and returned through the ref parameter.
      /// </summary>
      private SdtInfoPagamento_InfoPagamentoItem AV40InfoPagamentoItem ;
      private SdtParametrosDoSistema AV34ParametrosDoSistema ;
   }

}
