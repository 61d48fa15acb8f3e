/*
 * Looks up the description for a numeric identifier in a pipe-separated text table kept in the
 * backup directory of the system parameters. The caller passes the parameters, the table file
 * name, the identifier and an optional complementary identifier. executePrivate builds the full
 * path, reads the file line by line and compares the leading field, and optionally the second
 * field, as numbers. It returns the trimmed text after the matched fields. An empty result is
 * logged through gerarlog. The execute variants copy arguments into fields, call initialize, then
 * executePrivate, which always ends with cleanup.
 */
using System;
using System.Drawing.Printing;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class dtef_descricaoregistrotabela_wrapper : GeneXus.Windows.GXJWin
   {
      public dtef_descricaoregistrotabela_wrapper( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
      }
   }
   /// <summary>
   /// Each instance holds one call's inputs and output in its AV fields, so one call's state must
   /// not be reused while another call is running.
   /// </summary>
   public class dtef_descricaoregistrotabela : GeneXus.Windows.GXWinProcedure
   {
      /// <summary>
      /// Constructors that build their own GxContext set IsMain, so cleanup closes that context's
      /// connections. The constructors that take a caller context leave IsMain false and leave the
      /// caller's connections open.
      /// </summary>
      public dtef_descricaoregistrotabela( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
         IsMain = true ;
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public dtef_descricaoregistrotabela( )
      {
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public dtef_descricaoregistrotabela( GeneXus.Application.IGxContext context ) : base (-1,null )
      {
         this.context = context;
         IsMain = false;
      }
      
      public dtef_descricaoregistrotabela( GeneXus.Application.IGxContext context ,
                           int hnd ,
                           com.genexus.ModelContext jContext)
         : base ( hnd, jContext )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry point. The description comes back through the out parameter and is empty
      /// when no line matched or the file could not be opened.
      /// </summary>
      public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                           string aP1_ArquivoTabela ,
                           int aP2_NumeroIdentificador ,
                           int aP3_NumeroComplIdentificador ,
                           out string aP4_DescricaoIdentificador )
      {
         this.AV9ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV10ArquivoTabela = aP1_ArquivoTabela;
         this.AV17NumeroIdentificador = aP2_NumeroIdentificador;
         this.AV20NumeroComplIdentificador = aP3_NumeroComplIdentificador;
         this.AV18DescricaoIdentificador = "" ;
         initialize();
         executePrivate();
         aP4_DescricaoIdentificador=this.AV18DescricaoIdentificador;
      }

      /// <summary>
      /// Same flow as execute, but the description is returned as the function value.
      /// </summary>
      public string executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                string aP1_ArquivoTabela ,
                                int aP2_NumeroIdentificador ,
                                int aP3_NumeroComplIdentificador )
      {
         this.AV9ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV10ArquivoTabela = aP1_ArquivoTabela;
         this.AV17NumeroIdentificador = aP2_NumeroIdentificador;
         this.AV20NumeroComplIdentificador = aP3_NumeroComplIdentificador;
         this.AV18DescricaoIdentificador = "" ;
         initialize();
         executePrivate();
         aP4_DescricaoIdentificador=this.AV18DescricaoIdentificador;
         return AV18DescricaoIdentificador ;
      }

      /// <summary>
      /// Copies the inputs into a new instance that shares the caller's submit configuration and
      /// queues its executePrivate on a thread-pool thread. The out value is read from this
      /// instance right after queuing, not from the queued one.
      /// </summary>
      public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                 string aP1_ArquivoTabela ,
                                 int aP2_NumeroIdentificador ,
                                 int aP3_NumeroComplIdentificador ,
                                 out string aP4_DescricaoIdentificador )
      {
         dtef_descricaoregistrotabela objdtef_descricaoregistrotabela;
         objdtef_descricaoregistrotabela = new dtef_descricaoregistrotabela();
         objdtef_descricaoregistrotabela.AV9ParametrosDoSistema = aP0_ParametrosDoSistema;
         objdtef_descricaoregistrotabela.AV10ArquivoTabela = aP1_ArquivoTabela;
         objdtef_descricaoregistrotabela.AV17NumeroIdentificador = aP2_NumeroIdentificador;
         objdtef_descricaoregistrotabela.AV20NumeroComplIdentificador = aP3_NumeroComplIdentificador;
         objdtef_descricaoregistrotabela.AV18DescricaoIdentificador = "" ;
         objdtef_descricaoregistrotabela.context.SetSubmitInitialConfig(context);
         objdtef_descricaoregistrotabela.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objdtef_descricaoregistrotabela);
         aP4_DescricaoIdentificador=this.AV18DescricaoIdentificador;
      }

      /// <summary>
      /// Worker-thread body for executeSubmit. Any exception is written to the event log under
      /// "Design" and then thrown again.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((dtef_descricaoregistrotabela)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // concatenapath is loaded by name from the util assembly and receives its output in
         // args[2]. The result is copied back only when the array still has three slots; otherwise
         // the previous file name is kept.
         GXt_char1 = AV11NomeArquivo;
         args = new object[] {AV9ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup, AV10ArquivoTabela, GXt_char1} ;
         GeneXus.Metadata.ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new object[] {context ,remoteHandle, jContext}, "execute", args);
         if ( ( args != null ) && ( args.Length == 3 ) )
         {
            GXt_char1 = (string)(args[2]) ;
         }
         AV11NomeArquivo = GXt_char1;
         AV18DescricaoIdentificador = "" ;
         // Closes any delimited-file read still open on this context before opening the table with
         // a 1024-character buffer and ISO-8859-1 encoding.
         AV12Retorno = context.FileIOInstance.dfrclose();
         AV12Retorno = context.FileIOInstance.dfropen( AV11NomeArquivo, 1024, "", "", "ISO-8859-1");
         // A non-zero open result skips the scan entirely, so the description stays empty and is
         // logged below.
         if ( ( AV12Retorno == 0 ) )
         {
            AV19Achou = false;
            while ( true )
            {
               AV12Retorno = context.FileIOInstance.dfrnext();
               // dfrnext returning -4 means there are no more lines. Other non-zero results end
               // the loop at the check further down.
               if ( ( AV12Retorno == -4 ) )
               {
                  if (true) break;
               }
               else
               {
                  // Each line is read as text of up to 150 characters. A non-zero result from this
                  // read also ends the loop.
                  GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV13Texto, 150);
                  AV12Retorno = GXt_int2;
               }
               if ( ( AV12Retorno == 0 ) )
               {
                  // StringSearch is 1-based, so for "12|Visa" the separator is at 3, and
                  // Substring(…,1,2) yields the key "12". Lines without a pipe are skipped.
                  AV14PosSep = (short)(StringUtil.StringSearch( AV13Texto, "|", 1));
                  if ( ( AV14PosSep > 0 ) )
                  {
                     AV15Chave = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV13Texto), 1, AV14PosSep-1));
                     // Comparison is numeric, so a key of "012" also matches identifier 12.
                     if ( ( NumberUtil.Val( AV15Chave, ".") == AV17NumeroIdentificador ) )
                     {
                        // With a complementary identifier, the text after the first pipe is cut
                        // and searched again. For example, "12|3|Credito" with 12 and 3 becomes
                        // "3|Credito", whose key "3" matches. If the second key differs, scanning
                        // continues with the next line.
                        if ( AV20NumeroComplIdentificador > 0 )
                        {
                           AV13Texto = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV13Texto), AV14PosSep+1, StringUtil.Len( AV13Texto)));
                           AV14PosSep = (short)(StringUtil.StringSearch( AV13Texto, "|", 1));
                           if ( ( AV14PosSep > 0 ) )
                           {
                              AV15Chave = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV13Texto), 1, AV14PosSep-1));
                              if ( ( NumberUtil.Val( AV15Chave, ".") == AV20NumeroComplIdentificador ) )
                              {
                                 AV19Achou = true;
                              }
                           }
                        }
                        else
                        {
                           AV19Achou = true;
                        }
                        if ( AV19Achou )
                        {
                           // AV14PosSep refers to the last separator examined, so the value is
                           // everything after it: "Visa" for "12|Visa", or "Credito" in the
                           // two-key example.
                           AV16Valor = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV13Texto), AV14PosSep+1, StringUtil.Len( AV13Texto)));
                           AV18DescricaoIdentificador = StringUtil.Trim( AV16Valor);
                           if (true) break;
                        }
                     }
                  }
               }
               if ( ( AV12Retorno != 0 ) )
               {
                  if (true) break;
               }
            }
            // Only closed here when the open succeeded. Unopened files were already handled by the
            // earlier close.
            AV12Retorno = context.FileIOInstance.dfrclose();
         }
         // The same message is logged whether the file could not be opened or it was read and no
         // line matched.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV18DescricaoIdentificador)) )
         {
            AV8TextoLog = "Arquivo " + StringUtil.Trim( AV11NomeArquivo) + " não encontrado ou com restrição de acesso! Identificador nro. " + StringUtil.Trim( StringUtil.Str( AV17NumeroIdentificador, 8, 0)) + ".";
            new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
         }
         this.cleanup();
      }

      public override int getOutputType( )
      {
         return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Runs at the end of every executePrivate. CloseOpenCursors does nothing here, connections
      /// are closed only for a context this instance created, and exitApplication is called in both
      /// cases.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors()
      {
      }

      /// <summary>
      /// Resets the working strings and the error code before each run. This matters because
      /// executeSubmit calls it on a fresh instance before queuing.
      /// </summary>
      public override void initialize( )
      {
         AV11NomeArquivo = "" ;
         GXt_char1 = "" ;
         AV13Texto = "" ;
         AV15Chave = "" ;
         AV16Valor = "" ;
         AV8TextoLog = "" ;
         AV23Pgmname = "" ;
         /* GeneXus formulas. */
         AV23Pgmname = "DTEF_DescricaoRegistroTabela";
         AV23Pgmname = "DTEF_DescricaoRegistroTabela";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Holds the last file-I/O result code. 0 means success and -4 means end of file in the
      /// checks above.
      /// </summary>
      private short AV12Retorno ;
      private short GXt_int2 ;
      private short AV14PosSep ;
      private int AV17NumeroIdentificador ;
      private int AV20NumeroComplIdentificador ;
      private string GXt_char1 ;
      private string AV13Texto ;
      private string AV15Chave ;
      private string AV23Pgmname ;
      private bool AV19Achou ;
      private string AV10ArquivoTabela ;
      private string AV18DescricaoIdentificador ;
      private string AV11NomeArquivo ;
      private string AV16Valor ;
      private string AV8TextoLog ;
      private object[] args ;
      private string aP4_DescricaoIdentificador ;
      private SdtParametrosDoSistema AV9ParametrosDoSistema ;
   }

}
