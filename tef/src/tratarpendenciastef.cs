using System;
using System.Xml.Serialization;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs {
   public class tratarpendenciastef : GXWinProcedure
   {
      /// <summary>
      /// Owns a new context, so cleanup closes its connections.
      /// </summary>
      public tratarpendenciastef( int hnd ,
                                  ModelContext jContext ) : base( hnd, jContext )
      {
         IsMain = true;
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public tratarpendenciastef( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Shares the caller's context, so IsMain stays false and cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public tratarpendenciastef( IGxContext context ) : base( -1, null )
      {
         this.context = context;
         IsMain = false;
      }

      public tratarpendenciastef( IGxContext context ,
                                  int hnd ,
                                  ModelContext jContext ) : base( hnd, jContext )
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

      public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                           out string aP1_MensagemVendedor ,
                           out string aP2_TipoDeErro )
      {
         this.AV20ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV18MensagemVendedor = "" ;
         this.AV25TipoDeErro = "" ;
         initialize();
         executePrivate();
         aP0_ParametrosDoSistema=this.AV20ParametrosDoSistema;
         aP1_MensagemVendedor=this.AV18MensagemVendedor;
         aP2_TipoDeErro=this.AV25TipoDeErro;
      }

      /// <summary>
      /// Same run as execute, but TipoDeErro comes back as the return value.
      /// </summary>
      public string executeUdp( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                out string aP1_MensagemVendedor )
      {
         this.AV20ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV18MensagemVendedor = "" ;
         this.AV25TipoDeErro = "" ;
         initialize();
         executePrivate();
         aP0_ParametrosDoSistema=this.AV20ParametrosDoSistema;
         aP1_MensagemVendedor=this.AV18MensagemVendedor;
         aP2_TipoDeErro=this.AV25TipoDeErro;
         return AV25TipoDeErro ;
      }

      public void executeSubmit( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                 out string aP1_MensagemVendedor ,
                                 out string aP2_TipoDeErro )
      {
         tratarpendenciastef objtratarpendenciastef;
         objtratarpendenciastef = new tratarpendenciastef();
         objtratarpendenciastef.AV20ParametrosDoSistema = aP0_ParametrosDoSistema;
         objtratarpendenciastef.AV18MensagemVendedor = "" ;
         objtratarpendenciastef.AV25TipoDeErro = "" ;
         objtratarpendenciastef.context.SetSubmitInitialConfig(context);
         objtratarpendenciastef.initialize();
         // The work runs on a pool thread in a fresh instance. The settings handed back are the
         // queued one's; the out values are copied from this instance, so they never carry the
         // background result.
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(executePrivateCatch), objtratarpendenciastef);
         aP0_ParametrosDoSistema=objtratarpendenciastef.AV20ParametrosDoSistema;
         aP1_MensagemVendedor=this.AV18MensagemVendedor;
         aP2_TipoDeErro=this.AV25TipoDeErro;
      }

      /// <summary>
      /// Logs the failure to the event log, then rethrows so it still leaves the worker.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((tratarpendenciastef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         AV24TextoLog = "[" + AV34Pgmname + "]: Inicio" ;
         new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
         AV28EncerrouProcessamento = false ;
         AV12ExistemPendencias = true ;
         // The scan repeats only while the last S131 left a request unconfirmed, because S141
         // clears ExistemPendencias and S131 sets it again. It stops at once on "ERRO" or when no
         // default manager is configured.
         while ( AV12ExistemPendencias )
         {
            // RTrim makes a blank-only manager name count as empty, so nothing is scanned.
            if ( StringUtil.StrCmp(StringUtil.RTrim( AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao), "") == 0 )
            {
               AV12ExistemPendencias = false;
               if (true) break;
            }
            else
            {
               AV11DiretorioResposta.Source = AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta;
               AV12ExistemPendencias = false;
               if ( StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
               {
                  // The PDV number is padded to three digits. For example, PDV 7 gives the pattern
                  // "*.007".
                  AV27DescArqPendente = "*." + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV20ParametrosDoSistema.gxTpr_Numeropdv_dtef, 3, 0)), 3, "0");
               }
               else
               {
                  AV27DescArqPendente = "IntPos.001";
               }
               AV24TextoLog = "[" + AV34Pgmname + "]: Verificando pendencia no diretorio " + AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta;
               new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
               AV35GXV1 = AV11DiretorioResposta.GetFiles( AV27DescArqPendente);
               AV36GXV2 = 1;
               while ( AV36GXV2 <= AV35GXV1.ItemCount )
               {
                  AV9ArquivoTEF = AV35GXV1.Item(AV36GXV2);
                  AV8ArqPendente.Source = AV9ArquivoTEF.GetAbsoluteName();
                  /* Execute user subroutine: S141 */
                  S141 ();
                  if ( returnInSub )
                  {
                     cleanup();
                     if (true) return;
                  }
                  if ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 )
                  {
                     if (true) break;
                  }
                  // Once a non-confirmation has been sent, the other response files in this pass
                  // are left on disk. ULTIMO.PRN below does not check this flag.
                  if ( AV31ChamouNaoConfirmaTEF )
                  {
                     if (true) break;
                  }
                  AV36GXV2 = AV36GXV2+1;
               }
               // This manager also leaves an ULTIMO.PRN in the response folder, and it goes
               // through the same handling unless the files above ended in "ERRO".
               if ( ( StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 ) && ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") != 0 ) )
               {
                  AV27DescArqPendente = "ULTIMO.PRN";
                  AV37GXV3 = AV11DiretorioResposta.GetFiles( AV27DescArqPendente);
                  AV38GXV4 = 1;
                  while ( AV38GXV4 <= AV37GXV3.ItemCount )
                  {
                     AV9ArquivoTEF = AV37GXV3.Item(AV38GXV4);
                     AV8ArqPendente.Source = AV9ArquivoTEF.GetAbsoluteName();
                     /* Execute user subroutine: S141 */
                     S141 ();
                     if ( returnInSub )
                     {
                        cleanup();
                        if (true) return;
                     }
                     if ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 )
                     {
                        if (true) break;
                     }
                     AV38GXV4 = AV38GXV4+1;
                  }
               }
               if ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 )
               {
                  if (true) break;
               }
            }
         }
         if ( StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
         {
            AV12ExistemPendencias = false;
            AV22SolicitacaoConfirmada = true;
            // Runs S131 when no pending file was handled, with the request treated as confirmed.
            // This makes the print-control step 2 still run once for this manager.
            if ( ! AV28EncerrouProcessamento )
            {
               /* Execute user subroutine: S131 */
               S131 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
            }
         }
         else
         {
            AV12ExistemPendencias = true;
            while ( AV12ExistemPendencias )
            {
               if ( StringUtil.StrCmp(StringUtil.RTrim( AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao), "") == 0 )
               {
                  AV12ExistemPendencias = false;
                  if (true) break;
               }
               else
               {
                  /* Execute user subroutine: S111 */
                  S111 ();
                  if ( returnInSub )
                  {
                     cleanup();
                     if (true) return;
                  }
                  if ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 )
                  {
                     if (true) break;
                  }
               }
            }
         }
         AV24TextoLog = "[" + AV34Pgmname + "]: Fim" ;
         new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
         cleanup();
      }

      /// <summary>
      /// Scans the backup folder. Each file read without messages is confirmed if printing had
      /// started, else not confirmed. It stops at the first file that stays pending or fails.
      /// </summary>
      protected void S111( )
      {
         /* 'VERIFICAR_PENDENCIAS_TEF' Routine */
         AV12ExistemPendencias = false;
         AV10Diretorio.Source = AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup;
         AV25TipoDeErro = "OK" ;
         AV24TextoLog = "[" + AV34Pgmname + "]: Verificando pendencias no diretorio " + AV10Diretorio.GetAbsoluteName() ;
         new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
         AV39GXV5 = AV10Diretorio.GetFiles( "*.txt");
         AV40GXV6 = 1;
         while ( AV40GXV6 <= AV39GXV5.ItemCount )
         {
            AV9ArquivoTEF = AV39GXV5.Item(AV40GXV6);
            AV24TextoLog = "[" + AV34Pgmname + "]: Verificando pendencias do arquivo " + AV9ArquivoTEF.GetAbsoluteName() ;
            new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
            AV8ArqPendente.Source = AV9ArquivoTEF.GetAbsoluteName();
            /* Execute user subroutine: S121 */
            S121 ();
            if ( returnInSub )
            {
               return  ;
            }
            // A file whose read returned messages is skipped without S131. It stays on disk and
            // does not raise ExistemPendencias.
            if ( AV19Messages.Count == 0 )
            {
               if ( AV15ImpressaoIniciada )
               {
                  new gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV20ParametrosDoSistema,  AV30InfoPagamentoItem,  false, out  AV23TEFConfirmado) ;
                  AV18MensagemVendedor = "Confirmada a transação" ;
                  AV26TransacaoConfirmada = true;
                  AV22SolicitacaoConfirmada = true;
               }
               else
               {
                  AV31ChamouNaoConfirmaTEF = true;
                  new gerarnaoconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV20ParametrosDoSistema, ref  AV30InfoPagamentoItem,  true, out  AV22SolicitacaoConfirmada, ref  AV19Messages, out  AV29MensagemAdicUsuario) ;
                  AV26TransacaoConfirmada = false;
               }
               /* Execute user subroutine: S131 */
               S131 ();
               if ( returnInSub )
               {
                  return  ;
               }
               if ( ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 ) || ( AV12ExistemPendencias ) )
               {
                  if (true) break;
               }
            }
            AV40GXV6 = AV40GXV6+1;
         }
         // .tcn files are handled only when every .txt file was settled. Printing not started
         // leads here to a cancel, not a non-confirmation.
         if ( ! AV12ExistemPendencias )
         {
            AV13ExtensaoArq = "*.tcn";
            AV41GXV7 = AV10Diretorio.GetFiles( AV13ExtensaoArq);
            AV42GXV8 = 1;
            while ( AV42GXV8 <= AV41GXV7.ItemCount )
            {
               AV9ArquivoTEF = AV41GXV7.Item(AV42GXV8);
               AV24TextoLog = "[" + AV34Pgmname + "]: Verificando pendencias do arquivo " + AV9ArquivoTEF.GetAbsoluteName() ;
               new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
               AV8ArqPendente.Source = AV9ArquivoTEF.GetAbsoluteName();
               /* Execute user subroutine: S121 */
               S121 ();
               if ( returnInSub )
               {
                  return  ;
               }
               if ( AV19Messages.Count == 0 )
               {
                  // Cleared before acting, so only S131 can leave this file counted as pending.
                  AV12ExistemPendencias = false;
                  if ( AV15ImpressaoIniciada )
                  {
                     new gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV20ParametrosDoSistema,  AV30InfoPagamentoItem,  false, out  AV23TEFConfirmado) ;
                     AV18MensagemVendedor = "Confirmada a transação" ;
                     AV26TransacaoConfirmada = true;
                     AV22SolicitacaoConfirmada = true;
                  }
                  else
                  {
                     new cancelaroperacaotef(context, remoteHandle, jContext ).execute( ref  AV20ParametrosDoSistema, ref  AV30InfoPagamentoItem, out  AV22SolicitacaoConfirmada) ;
                     AV26TransacaoConfirmada = false;
                  }
                  /* Execute user subroutine: S131 */
                  S131 ();
                  if ( returnInSub )
                  {
                     return  ;
                  }
                  if ( ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 ) || ( AV12ExistemPendencias ) )
                  {
                     if (true) break;
                  }
               }
               AV42GXV8 = AV42GXV8+1;
            }
         }
         // Any request still unconfirmed becomes "ERRO", which ends the repeat loop around S111 in
         // executePrivate.
         if ( AV12ExistemPendencias )
         {
            AV25TipoDeErro = "ERRO" ;
         }
      }

      /// <summary>
      /// Handles one response-folder file. It reads the file, confirms or not-confirms it, then
      /// closes it through S131.
      /// </summary>
      protected void S141( )
      {
         /* 'TRATAR_PENDENCIA' Routine */
         AV12ExistemPendencias = false;
         AV25TipoDeErro = "OK" ;
         AV8ArqPendente.Source = AV9ArquivoTEF.GetAbsoluteName();
         // Each file is read into a new item, so nothing of the previous file is carried over.
         AV30InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
         /* Execute user subroutine: S121 */
         S121 ();
         if ( returnInSub )
         {
            return  ;
         }
         if ( StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
         {
            AV30InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno = AV9ArquivoTEF.GetName();
            // The reduced return name is the file name with an "R" in front. For example, "X.007"
            // gives "RX.007".
            AV30InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno = "R" + StringUtil.Trim( AV30InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno);
         }
         // With D_TEF_DLL this test is always false, so every file from that manager gets a
         // non-confirmation, even when printing had started. Confirmation is only possible for the
         // other managers.
         if ( AV15ImpressaoIniciada && ( StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 ) )
         {
            AV24TextoLog = "[" + AV34Pgmname + "]: Gerando confirmação" ;
            new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
            new gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV20ParametrosDoSistema,  AV30InfoPagamentoItem,  false, out  AV23TEFConfirmado) ;
            AV18MensagemVendedor = "Confirmada a transação" ;
            AV26TransacaoConfirmada = true;
            AV22SolicitacaoConfirmada = true;
         }
         else
         {
            AV24TextoLog = "[" + AV34Pgmname + "]: Gerando não-confirmação" ;
            new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
            AV31ChamouNaoConfirmaTEF = true;
            new gerarnaoconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV20ParametrosDoSistema, ref  AV30InfoPagamentoItem,  true, out  AV22SolicitacaoConfirmada, ref  AV19Messages, out  AV29MensagemAdicUsuario) ;
            AV26TransacaoConfirmada = false;
         }
         /* Execute user subroutine: S131 */
         S131 ();
         if ( returnInSub )
         {
            return  ;
         }
      }

      /// <summary>
      /// Reads the response file into InfoPagamentoItem and Messages, derives the TEF
      /// identification from it, and asks print control (mode 1) whether receipt printing had
      /// started.
      /// </summary>
      protected void S121( )
      {
         /* 'LER_ARQUIVO_RESP' Routine */
         new lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV20ParametrosDoSistema,  AV8ArqPendente.GetAbsoluteName(), ref  AV30InfoPagamentoItem, out  AV21SalvaArquivo, out  AV19Messages) ;
         GXt_char1 = AV14IdentificacaoTEF;
         new identificararquivobackuptef(context, remoteHandle, jContext ).execute(  AV30InfoPagamentoItem, out  GXt_char1) ;
         AV14IdentificacaoTEF = GXt_char1;
         new tratarcontroleimpressaocomprovantetef(context, remoteHandle, jContext ).execute(  1,  AV20ParametrosDoSistema,  AV14IdentificacaoTEF, out  AV15ImpressaoIniciada) ;
      }

      /// <summary>
      /// Closes one handled request. Sets EncerrouProcessamento, which executePrivate checks to see
      /// if any request was closed.
      /// </summary>
      protected void S131( )
      {
         /* 'ENCERRAR_PROCESSAMENTO' Routine */
         AV24TextoLog = "[" + AV34Pgmname + "]: Encerrando processamento" ;
         new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
         AV28EncerrouProcessamento = true;
         // The pending file is deleted and print control is closed only after a confirmed request.
         // Otherwise the pending flag is raised so the caller's loop picks the file up again.
         if ( AV22SolicitacaoConfirmada )
         {
            if ( AV8ArqPendente.Exists() )
            {
               AV24TextoLog = "[" + AV34Pgmname + "]: Excluindo arquivo de pendencia " + AV8ArqPendente.GetAbsoluteName() ;
               new gerarlog(context, remoteHandle, jContext ).execute(  AV24TextoLog) ;
               AV8ArqPendente.Delete();
               // A failed delete still lets print-control step 2 and the reprint message run. The
               // "ERRO" only stops the callers' loops afterwards.
               if ( AV8ArqPendente.ErrCode != 0 )
               {
                  new travardestravarteclado(context, remoteHandle, jContext ).execute(  false) ;
                  GXutil.msg( this, "Erro ao excluir o arquivo \""+AV8ArqPendente.GetAbsoluteName()+"\".");
                  AV25TipoDeErro = "ERRO" ;
               }
            }
            // Mode 2 uses the identification taken in S121, so S121 must have run for the same
            // file first.
            new tratarcontroleimpressaocomprovantetef(context, remoteHandle, jContext ).execute(  2,  AV20ParametrosDoSistema,  AV14IdentificacaoTEF, out  AV15ImpressaoIniciada) ;
            if ( AV26TransacaoConfirmada )
            {
               // A blank NSU drops the whole NSU block, leaving only the reprint request.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV30InfoPagamentoItem.gxTpr_Numeronsu), "") == 0 )
               {
                  AV16InfoNSU = "" ;
               }
               else
               {
                  AV16InfoNSU = StringUtil.NewLine( ) + StringUtil.NewLine( ) + "NSU: " + StringUtil.Trim( AV30InfoPagamentoItem.gxTpr_Numeronsu) + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "(Caso seja CIELO, utilizar somente os 6 últimos dígitos.)" ;
               }
               GXutil.msg( this, "Última transação TEF foi confirmada." + StringUtil.NewLine( ) + "Favor reimprimir o comprovante." + AV16InfoNSU);
            }
         }
         else
         {
            AV12ExistemPendencias = true;
         }
      }

      /// <summary>
      /// exitApplication runs on every path, including the returns after a subroutine.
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

      public override void initialize( )
      {
         AV24TextoLog = "" ;
         AV34Pgmname = "" ;
         AV11DiretorioResposta = new GxDirectory("") ;
         AV27DescArqPendente = "" ;
         AV35GXV1 = new GxFileCollection();
         AV9ArquivoTEF = new GxFile("") ;
         AV8ArqPendente = new GxFile("") ;
         AV37GXV3 = new GxFileCollection();
         AV10Diretorio = new GxDirectory("") ;
         AV39GXV5 = new GxFileCollection();
         AV19Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         AV30InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
         AV29MensagemAdicUsuario = "" ;
         AV13ExtensaoArq = "" ;
         AV41GXV7 = new GxFileCollection();
         AV14IdentificacaoTEF = "" ;
         GXt_char1 = "" ;
         AV16InfoNSU = "" ;
         // Used as the prefix of every log line.
         AV34Pgmname = "TratarPendenciasTEF";
         /* GeneXus formulas. */
         AV34Pgmname = "TratarPendenciasTEF";
         context.Gx_err = 0;
      }

      private int AV36GXV2 ;
      private int AV38GXV4 ;
      private int AV40GXV6 ;
      private int AV42GXV8 ;
      private string AV25TipoDeErro ;
      private string AV34Pgmname ;
      private string AV13ExtensaoArq ;
      private string GXt_char1 ;
      private bool AV28EncerrouProcessamento ;
      private bool AV12ExistemPendencias ;
      private bool returnInSub ;
      private bool AV31ChamouNaoConfirmaTEF ;
      private bool AV22SolicitacaoConfirmada ;
      private bool AV15ImpressaoIniciada ;
      private bool AV23TEFConfirmado ;
      private bool AV26TransacaoConfirmada ;
      private bool AV21SalvaArquivo ;
      private string AV24TextoLog ;
      private string AV27DescArqPendente ;
      private string AV18MensagemVendedor ;
      private string AV29MensagemAdicUsuario ;
      private string AV14IdentificacaoTEF ;
      private string AV16InfoNSU ;
      private SdtParametrosDoSistema aP0_ParametrosDoSistema ;
      private string aP1_MensagemVendedor ;
      private string aP2_TipoDeErro ;
      [ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
      private IGxCollection AV19Messages ;
      private GxFile AV9ArquivoTEF ;
      private GxFile AV8ArqPendente ;
      private GxDirectory AV11DiretorioResposta ;
      private GxDirectory AV10Diretorio ;
      private GxFileCollection AV35GXV1 ;
      private GxFileCollection AV37GXV3 ;
      private GxFileCollection AV39GXV5 ;
      private GxFileCollection AV41GXV7 ;
      private SdtInfoPagamento_InfoPagamentoItem AV30InfoPagamentoItem ;
      private SdtParametrosDoSistema AV20ParametrosDoSistema ;
   }

   public class tratarpendenciastef_wrapper : GXJWin
   {
      public tratarpendenciastef_wrapper( int remoteHandle ,
                                          ModelContext context ) : base( remoteHandle , context)
      {
      }
   }

}
