/*
 * Confirms an authorized card-payment (TEF) transaction and reports whether the confirmation
 * succeeded. When the system's default manager setting is "D_TEF_DLL", it calls controledposdlltef
 * with an operation code chosen by transaction type. The returned status decides the result, and a
 * single-card success triggers one more call with code 32. Otherwise it exchanges files: it
 * deletes stale IntPos.Sts responses and keeps activating the default manager until it reports
 * active. It then writes a "CNF" request, waits for IntPos.Sts and, if the file is valid, marks
 * the transaction confirmed and cleans the response and backup directories. The entry points copy
 * their arguments into fields, call initialize, run executePrivate and copy the results back,
 * logging progress through gerarlog.
 */
using System;
using System.Drawing.Printing;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Printer;
using GeneXus.Procedure;
using GeneXus.Windows;
using GeneXus.Utils;
using System.Xml.Serialization;
using System.Data.Common;
using GeneXus.Programs;
namespace GeneXus.Programs {
   public class gerarconfirmacaotef : GXWinProcedure
   {
      /// <summary>
      /// Builds its own GxContext and loads the data stores, so IsMain is true and cleanup closes
      /// this context's connections when the run ends.
      /// </summary>
      public gerarconfirmacaotef( int remoteHandle ,
                                  com.genexus.ModelContext jContext ) : base( remoteHandle , jContext )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public gerarconfirmacaotef( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Reuses the caller's context; IsMain is false, so cleanup leaves the caller's connections
      /// open.
      /// </summary>
      public gerarconfirmacaotef( IGxContext context ) : base( -1 , null )
      {
         this.context = context;
         IsMain = false;
      }

      public gerarconfirmacaotef( IGxContext context ,
                                  int remoteHandle ,
                                  com.genexus.ModelContext jContext ) : base( remoteHandle , jContext )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL ;
      }

      /// <summary>
      /// The result starts as false and stays false unless a confirmation path sets it. initialize
      /// must run before executePrivate because it sets the program name used in every log prefix
      /// and allocates the directory and file objects. The settings are passed by ref because the
      /// DLL path may replace them with the object handed back by controledposdlltef.
      /// </summary>
      public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                           SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
                           bool aP2_MultiplosCartoes ,
                           out bool aP3_TEFConfirmado )
      {
         this.AV21ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV24InfoPagamentoItem = aP1_InfoPagamentoItem;
         this.AV17MultiplosCartoes = aP2_MultiplosCartoes;
         this.AV22TEFConfirmado = false ;
         initialize();
         executePrivate();
         aP0_ParametrosDoSistema=this.AV21ParametrosDoSistema;
         aP3_TEFConfirmado=this.AV22TEFConfirmado;
      }

      /// <summary>
      /// Same run as execute, but the confirmation flag is returned instead of being written to an
      /// out parameter.
      /// </summary>
      public bool executeUdp( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                              SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
                              bool aP2_MultiplosCartoes )
      {
         this.AV21ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV24InfoPagamentoItem = aP1_InfoPagamentoItem;
         this.AV17MultiplosCartoes = aP2_MultiplosCartoes;
         this.AV22TEFConfirmado = false ;
         initialize();
         executePrivate();
         aP0_ParametrosDoSistema=this.AV21ParametrosDoSistema;
         aP3_TEFConfirmado=this.AV22TEFConfirmado;
         return AV22TEFConfirmado ;
      }

      /// <summary>
      /// The work runs on a thread-pool thread using a separate instance. The settings handed back
      /// are the queued one's; TEFConfirmado is copied from this instance, so it does not carry
      /// the queued run's result.
      /// </summary>
      public void executeSubmit( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                 SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
                                 bool aP2_MultiplosCartoes ,
                                 out bool aP3_TEFConfirmado )
      {
         gerarconfirmacaotef objgerarconfirmacaotef;
         objgerarconfirmacaotef = new gerarconfirmacaotef();
         objgerarconfirmacaotef.AV21ParametrosDoSistema = aP0_ParametrosDoSistema;
         objgerarconfirmacaotef.AV24InfoPagamentoItem = aP1_InfoPagamentoItem;
         objgerarconfirmacaotef.AV17MultiplosCartoes = aP2_MultiplosCartoes;
         objgerarconfirmacaotef.AV22TEFConfirmado = false ;
         // The queued instance built its own GxContext in the parameterless constructor; here it
         // takes its submit configuration from this instance's context before initialize runs.
         objgerarconfirmacaotef.context.SetSubmitInitialConfig(context);
         objgerarconfirmacaotef.initialize();
         // QueueUserWorkItem returns without waiting, so the lines below read the queued
         // instance's field while its run may not have started or finished.
         ThreadPool.QueueUserWorkItem(new WaitCallback( executePrivateCatch ), objgerarconfirmacaotef);
         aP0_ParametrosDoSistema=objgerarconfirmacaotef.AV21ParametrosDoSistema;
         aP3_TEFConfirmado=this.AV22TEFConfirmado;
      }

      /// <summary>
      /// Thread-pool entry point: runs the queued instance, records any exception in the event log
      /// under "Design", then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gerarconfirmacaotef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         // Three log lines record the start, then transaction type and status, then coupon, NSU
         // and control number, before any branch runs.
         AV23TextoLog = "[" + AV27Pgmname + "]: Inicio" ;
         args = new Object[] {AV23TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
         AV23TextoLog = "[" + AV27Pgmname + "]: TipoTransacao: " + AV24InfoPagamentoItem.gxTpr_Tipotransacao + "  -  StatusTransacao: " + AV24InfoPagamentoItem.gxTpr_Statustransacao ;
         args = new Object[] {AV23TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
         AV23TextoLog = "[" + AV27Pgmname + "]: Numero Cupom: " + AV24InfoPagamentoItem.gxTpr_Numerocupom + "  -  Numero NSU: " + AV24InfoPagamentoItem.gxTpr_Numeronsu + "  -  Numero Controle: " + AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole ;
         args = new Object[] {AV23TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
         // The exact text "D_TEF_DLL" selects the in-process DLL path; any other manager value
         // takes the file-exchange path below.
         if ( StringUtil.StrCmp(AV21ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
         {
            // The control number is overwritten with the NSU before the DLL call, so the
            // confirmation carries the NSU as its control number.
            AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = AV24InfoPagamentoItem.gxTpr_Numeronsu;
            // Transaction type picks the operation code: "CRT" gives 17, "DEB" gives 18, "CVO"
            // gives 19, and any other type falls through to 17 like "CRT".
            if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CRT") == 0 )
            {
               args = new Object[] { AV21ParametrosDoSistema,  (short)17,  AV24InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               // Elements 0 and 2 are copied back so that settings or payment objects replaced by
               // the called procedure through its by-reference parameters are used from here on.
               if ( args.Length == 3 )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                  AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
               }
            }
            else if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "DEB") == 0 )
            {
               args = new Object[] { AV21ParametrosDoSistema,  (short)18,  AV24InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               if ( args.Length == 3 )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                  AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
               }
            }
            else if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CVO") == 0 )
            {
               args = new Object[] { AV21ParametrosDoSistema,  (short)19,  AV24InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               if ( args.Length == 3 )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                  AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
               }
            }
            else
            {
               args = new Object[] { AV21ParametrosDoSistema,  (short)17,  AV24InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               if ( args.Length == 3 )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                  AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
               }
            }
            // The status is formatted to width 2 with no decimals, so status 0 is logged as " 0".
            AV23TextoLog = "[" + AV27Pgmname + "]: Status Confirmação_" + AV24InfoPagamentoItem.gxTpr_Tipotransacao + ": " + StringUtil.Str( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0) + "          Obs:(0 - Transação Autorizada, 11 - Transação não Autorizada) " ;
            args = new Object[] {AV23TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
            // Confirmation depends only on status 0 and is set before, and regardless of, the
            // follow-up call below.
            AV22TEFConfirmado = ( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 ) ;
            // With status 0 and a single card, operation 32 follows. With multiple cards nothing
            // more happens here. A nonzero status only logs the operator text.
            if ( ( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 ) && ! AV17MultiplosCartoes )
            {
               args = new Object[] { AV21ParametrosDoSistema,  (short)32,  AV24InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               if ( args.Length == 3 )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                  AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
               }
            }
            else if ( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status != 0 )
            {
               AV23TextoLog = "[" + AV27Pgmname + "]: Erro na confirmação da operação = " + StringUtil.Trim( AV24InfoPagamentoItem.gxTpr_Textooperador) ;
               args = new Object[] {AV23TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
            }
         }
         else
         {
            // Both directory paths come from the settings and are trimmed, so stray spaces in the
            // configuration do not change the path.
            AV12DiretorioRequisicao.Source = StringUtil.Trim( AV21ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao) ;
            AV13DiretorioResposta.Source = StringUtil.Trim( AV21ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta) ;
            // Reset so that every early exit from this path reports not confirmed.
            AV22TEFConfirmado = false ;
            // Deletes any IntPos.Sts already in the response directory, so a file found after the
            // request below was not left by an earlier exchange. GxFileCollection is indexed from
            // 1 to ItemCount.
            AV28GXV1 = AV13DiretorioResposta.GetFiles("IntPos.Sts");
            AV29GXV2 = 1;
            while ( AV29GXV2 <= AV28GXV1.ItemCount )
            {
               AV9ArquivoTEF = AV28GXV1.Item(AV29GXV2);
               AV9ArquivoTEF.Delete();
               AV29GXV2 = AV29GXV2+1;
            }
            /* Execute user subroutine: 'CONFIGURARAMBIENTE' */
            S121 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            if ( AV14GerenciadorAtivo )
            {
               // Writes the "CNF" request file. The payment item is passed by ref and may be
               // replaced, and any errors come back in the message collection.
               new criararquivosolicitacaotef(context, remoteHandle, jContext ).execute(  AV21ParametrosDoSistema,  "CNF", ref  AV24InfoPagamentoItem, out  AV16Messages) ;
               if ( AV16Messages.Count == 0 )
               {
                  // GXt_char1 starts as the previous path, so if concatenapath does not hand back
                  // its third argument the old value of AV8Arquivo is kept. Otherwise it becomes
                  // the response directory joined with "IntPos.Sts".
                  GXt_char1 = AV8Arquivo;
                  args = new Object[] {StringUtil.Trim( AV21ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.Sts",GXt_char1} ;
                  ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
                  if ( ( args != null ) && ( args.Length == 3 ) )
                  {
                     GXt_char1 = (String)(args[2]) ;
                  }
                  AV8Arquivo = GXt_char1;
                  // aguardararquivotef reports validity as a short through its out parameter;
                  // Convert.ToBoolean maps any nonzero value to true, so 1 means valid and 0
                  // leaves the transaction unconfirmed.
                  GXt_int2 = System.Convert.ToInt16(AV10ArquivoValido);
                  new aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
                  AV10ArquivoValido = System.Convert.ToBoolean(GXt_int2);
                  if ( AV10ArquivoValido )
                  {
                     // Set before the cleanup, so the transaction counts as confirmed even though
                     // the response and backup files are removed afterwards.
                     AV22TEFConfirmado = true ;
                     /* Execute user subroutine: 'LIMPARDIRETORIOS' */
                     S111 ();
                     if ( returnInSub )
                     {
                        cleanup();
                        if (true) return;
                     }
                  }
               }
               else
               {
                  // On request errors the message collection is logged as XML and the result stays
                  // false.
                  AV23TextoLog = "[" + AV27Pgmname + "]: ERRO = " + AV16Messages.ToXml(false, true, "Messages", "Genexus") ;
                  args = new Object[] {AV23TextoLog} ;
                  ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               }
            }
         }
         // The closing log and cleanup run for both paths, so cleanup ends every normal run,
         // including submitted ones.
         AV23TextoLog = "[" + AV27Pgmname + "]: Fim" ;
         args = new Object[] {AV23TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
         cleanup();
      }

      /// <summary>
      /// Runs only after a valid confirmation response. It deletes IntPos.Sts and IntPos.001 from
      /// the response directory, logging each file's absolute name before deleting it. It then
      /// handles the backup directory according to the multiple-card flag.
      /// </summary>
      protected void S111( )
      {
         /* 'LIMPARDIRETORIOS' Routine */
         AV30GXV3 = AV13DiretorioResposta.GetFiles("IntPos.Sts");
         AV31GXV4 = 1;
         while ( AV31GXV4 <= AV30GXV3.ItemCount )
         {
            AV9ArquivoTEF = AV30GXV3.Item(AV31GXV4);
            AV23TextoLog = "[" + AV27Pgmname + "]: Apagando arquivo de resposta " + AV9ArquivoTEF.GetAbsoluteName() ;
            args = new Object[] {AV23TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
            AV9ArquivoTEF.Delete();
            AV31GXV4 = AV31GXV4+1;
         }
         AV32GXV5 = AV13DiretorioResposta.GetFiles("IntPos.001");
         AV33GXV6 = 1;
         while ( AV33GXV6 <= AV32GXV5.ItemCount )
         {
            AV9ArquivoTEF = AV32GXV5.Item(AV33GXV6);
            AV23TextoLog = "[" + AV27Pgmname + "]: Apagando arquivo de resposta " + AV9ArquivoTEF.GetAbsoluteName() ;
            args = new Object[] {AV23TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
            AV9ArquivoTEF.Delete();
            AV33GXV6 = AV33GXV6+1;
         }
         // With a single card every *.txt file in the backup directory is deleted, not only this
         // coupon's.
         if ( ! AV17MultiplosCartoes )
         {
            AV11Diretorio.Source = AV21ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup ;
            AV34GXV7 = AV11Diretorio.GetFiles("*.txt");
            AV35GXV8 = 1;
            while ( AV35GXV8 <= AV34GXV7.ItemCount )
            {
               AV9ArquivoTEF = AV34GXV7.Item(AV35GXV8);
               AV23TextoLog = "[" + AV27Pgmname + "]: Apagando arquivo de resposta " + AV9ArquivoTEF.GetAbsoluteName() ;
               args = new Object[] {AV23TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               AV9ArquivoTEF.Delete();
               AV35GXV8 = AV35GXV8+1;
            }
         }
         else
         {
            AV11Diretorio.Source = AV21ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup ;
            // The payment number is formatted, trimmed, parsed back and reduced by 1. For example,
            // payment number 3 becomes "3", then 3, then 2.
            AV20NumeroPagamento = (short)(NumberUtil.Val( StringUtil.Trim( StringUtil.Str( AV24InfoPagamentoItem.gxTpr_Numeropagamento, 2, 0)), ".")-1);
            // The backup file name is the trimmed coupon number followed by the one-digit payment
            // index. For example, coupon "000123" with index 2 gives "0001232.txt".
            AV18NomeDoArquivo = StringUtil.Trim( AV24InfoPagamentoItem.gxTpr_Numerocupom) + StringUtil.Trim( StringUtil.Str( AV20NumeroPagamento, 1, 0)) + ".txt" ;
            AV36GXV9 = AV11Diretorio.GetFiles(AV18NomeDoArquivo);
            AV37GXV10 = 1;
            while ( AV37GXV10 <= AV36GXV9.ItemCount )
            {
               AV9ArquivoTEF = AV36GXV9.Item(AV37GXV10);
               // The new name sits in the same backup directory with a .tcn extension, for example
               // "<backup>\0001232.tcn". A later single-card pass that deletes *.txt therefore
               // leaves renamed files in place.
               AV19NomeDoArquivoCNF = AV11Diretorio.GetAbsoluteName() + "\\" + StringUtil.Trim( AV24InfoPagamentoItem.gxTpr_Numerocupom) + StringUtil.Trim( StringUtil.Str( AV20NumeroPagamento, 1, 0)) + ".tcn" ;
               AV23TextoLog = "[" + AV27Pgmname + "]: Renomeando arquivo de resposta " + AV9ArquivoTEF.GetAbsoluteName() + " para " + AV19NomeDoArquivoCNF ;
               args = new Object[] {AV23TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
               AV9ArquivoTEF.Rename(StringUtil.Trim( AV19NomeDoArquivoCNF));
               AV37GXV10 = AV37GXV10+1;
            }
         }
      }

      /// <summary>
      /// Sets the flag to false, then retries activation until ativargerenciadorpadraotef reports
      /// the manager active. After each failed attempt the gerencpadrao work panel opens with the
      /// manager name before the next try.
      /// </summary>
      protected void S121( )
      {
         /* 'CONFIGURARAMBIENTE' Routine */
         AV14GerenciadorAtivo = false ;
         while ( ! AV14GerenciadorAtivo )
         {
            new ativargerenciadorpadraotef(context, remoteHandle, jContext ).execute(  AV21ParametrosDoSistema, out  AV14GerenciadorAtivo) ;
            if ( ! AV14GerenciadorAtivo )
            {
               args = new Object[] {AV21ParametrosDoSistema.gxTpr_Gerenciadorpadrao} ;
               ClassLoader.Execute("workpanel","GeneXus.Programs.gerencpadrao", new Object[] {context ,remoteHandle, jContext}, "execute", args) ;
            }
         }
      }

      /// <summary>
      /// CloseOpenCursors has nothing to close. Connections are closed only when this instance
      /// created its own context (IsMain), and exitApplication always follows.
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

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets the strings and allocates fresh directory, file and message objects. It also sets
      /// the program name that prefixes every log line and clears the context's error code, but
      /// leaves the input fields set by the entry points untouched.
      /// </summary>
      public override void initialize( )
      {
         AV23TextoLog = "";
         AV27Pgmname = "";
         AV12DiretorioRequisicao = new GxDirectory("");
         AV13DiretorioResposta = new GxDirectory("");
         AV28GXV1 = new GxFileCollection();
         AV9ArquivoTEF = new GxFile("");
         AV16Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         AV8Arquivo = "";
         GXt_char1 = "";
         AV30GXV3 = new GxFileCollection();
         AV32GXV5 = new GxFileCollection();
         AV11Diretorio = new GxDirectory("");
         AV34GXV7 = new GxFileCollection();
         AV18NomeDoArquivo = "";
         AV36GXV9 = new GxFileCollection();
         AV19NomeDoArquivoCNF = "";
         AV27Pgmname = "GerarConfirmacaoTEF";
         AV27Pgmname = "GerarConfirmacaoTEF";
         context.Gx_err = 0;
      }

      private string GXt_char1 ;
      private string AV18NomeDoArquivo ;
      private short GXt_int2 ;
      /// <summary>
      /// Zero-based payment index used in backup file names: the item's payment number minus 1.
      /// </summary>
      private short AV20NumeroPagamento ;
      private int AV29GXV2 ;
      private int AV31GXV4 ;
      private int AV33GXV6 ;
      private int AV35GXV8 ;
      private int AV37GXV10 ;
      private string AV27Pgmname ;
      /// <summary>
      /// True when the payment is split across cards; it suppresses the code-32 call and switches
      /// backup handling from deletion to renaming.
      /// </summary>
      private bool AV17MultiplosCartoes ;
      /// <summary>
      /// Result of the run; true only after status 0 on the DLL path or a valid IntPos.Sts on the
      /// file path.
      /// </summary>
      private bool AV22TEFConfirmado ;
      private bool returnInSub ;
      /// <summary>
      /// Set by the activation loop and checked before the request file is written.
      /// </summary>
      private bool AV14GerenciadorAtivo ;
      private bool AV10ArquivoValido ;
      private string AV23TextoLog ;
      private string AV8Arquivo ;
      private string AV19NomeDoArquivoCNF ;
      private SdtParametrosDoSistema aP0_ParametrosDoSistema ;
      /// <summary>
      /// Scratch array reused for every ClassLoader.Execute call. It is rebuilt before each call,
      /// and its in-out slots are read back right after the call.
      /// </summary>
      private Object[] args ;
      private bool aP3_TEFConfirmado ;
      [ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
      private IGxCollection AV16Messages ;
      private GxFile AV9ArquivoTEF ;
      private GxDirectory AV12DiretorioRequisicao ;
      private GxDirectory AV13DiretorioResposta ;
      private GxDirectory AV11Diretorio ;
      private GxFileCollection AV28GXV1 ;
      private GxFileCollection AV30GXV3 ;
      private GxFileCollection AV32GXV5 ;
      private GxFileCollection AV34GXV7 ;
      private GxFileCollection AV36GXV9 ;
      private SdtInfoPagamento_InfoPagamentoItem AV24InfoPagamentoItem ;
      private SdtParametrosDoSistema AV21ParametrosDoSistema ;
   }

}
