/*
 * Runs a GeneXus desktop work panel that handles TEF requests. Started with the path of a request
 * XML file, it reads the request and routes it by transaction type to either a single-request
 * routine (S152) or a per-card loop (S162). It then writes a return file and ends the process.
 * Started with no argument, it stays open on a tools tab whose buttons run an administrative
 * request, the pending-transactions panel, the parameters panel or the about panel. Every external
 * step goes through ClassLoader.Execute using the shared args field, and the routines pass data to
 * each other through the AV fields rather than through parameters.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Windows;
using com.genexus;
using com.genexus.ui;
using com.genexus.uifactory;
namespace GeneXus.Programs {
   /// <summary>
   /// GeneXus work panel class. Its screen, events and subroutines all share the protected AV
   /// fields declared at the end of the class, so the order in which the events run decides what
   /// each field holds.
   /// </summary>
   public class ulinxdmstef : GXWorkpanel
   {
      /// <summary>
      /// Command-line entry point. Any argument that starts with \config: is removed, and the text
      /// after that 8-character prefix becomes the configuration file name, so "\config:app.config"
      /// selects "app.config". The remaining arguments keep their order and go to executeCmdLine.
      /// Any exception is written to the event log under "Design" and thrown again.
      /// </summary>
      public static int Main( string[] args )
      {
         try
         {
            System.Collections.ArrayList parms = new System.Collections.ArrayList();
            foreach( string arg in args )
            {
               if ( arg.StartsWith ( @"\config:" ) )
               {
                  Configuration.Config.ConfigFileName = arg.Substring(8);
               }
               else
               {
                  parms.Add( arg ) ;
               }
            }
            // Rebuilds args from the filtered list, so that args[0] in executeCmdLine is the first
            // non-config argument and not a config switch.
            args = (string [])parms.ToArray(typeof(string)) ;
            // Initializes the GeneXus runtime with this type's class handle. It then builds the
            // panel through the main-program constructor, with handle -1, and registers it as
            // realMainProgram before running it.
            java.lang.Class mainClass = java.lang.Class.FromType(Type.GetType("GeneXus.Programs.ulinxdmstef"));
            com.genexus.Application.init(mainClass) ;
            ulinxdmstef mainProgram = new GeneXus.Programs.ulinxdmstef (-1, new ModelContext(mainClass));
            com.genexus.Application.realMainProgram = mainProgram;
            mainProgram.executeCmdLine(args);
            // Reached only when the panel returns normally. When the Start event finishes a
            // request it calls Environment.Exit(1), which ends the process with code 1 before this
            // line runs.
            return 0 ;
         }
         catch ( System.Exception e )
         {
            GXUtil.SaveToEventLog ("Design", e);
            throw e ;
         }
      }

      /// <summary>
      /// Only the first argument is used, as the request file path. With no arguments the path is
      /// empty, and the Start event treats that as tools mode. Any further arguments are ignored.
      /// </summary>
      public void executeCmdLine( string[] args)
      {
         string aP0_ArqXMLChamadaTEF = "" ;
         if ( 0 < args.Length )
         {
            aP0_ArqXMLChamadaTEF = args[0];
         }
         else
         {
            aP0_ArqXMLChamadaTEF = "" ;
         }
         // The path is passed by reference, so after the run it holds whatever value the panel
         // left in AV8ArqXMLChamadaTEF.
         execute(ref aP0_ArqXMLChamadaTEF);
      }

      /// <summary>
      /// Constructor for a standalone run. It creates its own context, loads the data stores and
      /// sets IsMain, so that cleanup later closes this context's connections. It also sets the
      /// theme used to resolve the image paths in screen.
      /// </summary>
      public ulinxdmstef( int hnd ,
                          ModelContext jContext ) : base( hnd ,
                                                          jContext )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Constructor for a call from another program. It reuses the caller's context and leaves
      /// IsMain false, so cleanup does not close connections the caller still owns.
      /// </summary>
      public ulinxdmstef( IGxContext context ) : base(-1, null)
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Same as the previous constructor, but it also passes a handle and a model context to the
      /// base class. IsMain stays false here as well.
      /// </summary>
      public ulinxdmstef( IGxContext context ,
                          int hnd ,
                          ModelContext modelContext ) : base( hnd ,
                                                              modelContext )
      {
         this.context = context;
         IsMain = false;
      }

      public override string getObjectName( )
      {
         // Object name reported to the runtime. The same text is written as the NomeDMS element of
         // the administrative request built in E15V012.
         return "BeltaroDMSTEF" ;
      }

      public override string getFrmTitle( )
      {
         return "Beltaro DMS TEF" ;
      }

      public override GXMenuBar getMenuBar( )
      {
         return null ;
      }

      public override int getFrmTop( )
      {
         return 0 ;
      }

      public override int getFrmLeft( )
      {
         return 0 ;
      }

      /// <summary>
      /// Window width and height. They match the 652 by 345 panel that screen builds.
      /// </summary>
      public override int getFrmWidth( )
      {
         return 652 ;
      }

      public override int getFrmHeight( )
      {
         return 345 ;
      }

      public override string getHelpId( )
      {
         return "HLP_BeltaroDMSTEF.htm";
      }

      public override int getFrmBackground( )
      {
         // Background colour. It is the same value that screen applies with setIBackground, so the
         // form and the panel agree.
         return UIFactory.getColor(220, 220, 220) ;
      }

      public override int getFrmForeground( )
      {
         return UIFactory.getColor(8) ;
      }

      /// <summary>
      /// The panel reports itself as the main program and as modal no matter which constructor
      /// created it. IsMain is what actually controls whether connections are closed.
      /// </summary>
      public override bool isMainProgram( )
      {
         return true;
      }

      public override bool isModal( )
      {
         return true;
      }

      /// <summary>
      /// Returns false. The panel itself runs no cursors, which is why CloseOpenCursors is empty;
      /// data access happens inside the programs it calls.
      /// </summary>
      protected bool hasDBAccess( )
      {
         return false ;
      }

      /// <summary>
      /// A refresh timeout of zero, with the always flag set, as reported to the work panel base.
      /// </summary>
      public override int getRefreshTimeout( )
      {
         return 0 ;
      }

      public override bool getRefreshTimeoutAlways( )
      {
         return true ;
      }

      public override bool getPaintAfterStart( )
      {
         return false ;
      }

      /// <summary>
      /// Fixed window options: border style 1, no maximize, minimize or control box, shown in the
      /// taskbar, centred automatically, and with a status bar.
      /// </summary>
      public override int getBorderStyle( )
      {
         return 1 ;
      }

      public override bool getMaxButton( )
      {
         return false ;
      }

      public override bool getMinButton( )
      {
         return false ;
      }

      public override bool getCtrlBox( )
      {
         return false ;
      }

      public override bool getShowInTaskbar( )
      {
         return true ;
      }

      public override string getFormIcon( )
      {
         return "" ;
      }

      public override bool getAutocenter( )
      {
         return true ;
      }

      public override bool hasStatusBar( )
      {
         return true ;
      }

      /// <summary>
      /// Copies the request path into the field that Start reads, runs the panel, and copies the
      /// field back. The caller therefore sees any rewrite, such as the path returned by
      /// lerconteudoarquivoxml or the temporary paths set by the AdmTef event.
      /// </summary>
      public void execute( ref string aP0_ArqXMLChamadaTEF )
      {
         this.AV8ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         executePrivate();
         aP0_ArqXMLChamadaTEF=this.AV8ArqXMLChamadaTEF;
      }

      private void executePrivate( )
      {
         // Hands control to the inherited start(). Start, refresh and exit handling run from there
         // through the overrides below.
         start();
      }

      /// <summary>
      /// Calls the Load routine E11V012. Its body (nextLoad) is empty, so a refresh only moves
      /// values between controls and variables.
      /// </summary>
      public override void standAlone( )
      {
         E11V012 ();
      }

      /// <summary>
      /// Reads the controls into the variables first, so values shown on screen are not lost. It
      /// then runs standAlone and writes the variables back to the controls.
      /// </summary>
      public override void GXRefresh( )
      {
         ControlsToVariables();
         GXRefreshCommand();
      }

      protected void GXRefreshCommand( )
      {
         standAlone();
         VariablesToControls();
      }

      /// <summary>
      /// Runs the Start event. If Start ended with returnInSub set, it repeats the cleanup check.
      /// cleanup guards the Exit event with exitExecuted, so a second call does not run that event
      /// again.
      /// </summary>
      public override void GXStart( )
      {
         E12V012 ();
         if ( returnInSub )
         {
            if ( canCleanup( ) )
            {
               returnInSub = true;
               cleanup();
            }
            if (true) return;
         }
      }

      /// <summary>
      /// Start event. The order of its steps is fixed: create the directory, log a banner, check
      /// for a single instance, load or force parameters, activate managers and settle pending
      /// transactions, open the printer, then handle the request or show the tools tab. Every early
      /// exit calls cleanup when canCleanup allows it, and cleanup runs the Exit event.
      /// </summary>
      protected void E12V012( )
      {
         eventNoLevelContext( ) ;
         /* Execute user event: Start */
         AV13FinalizarAplicacao = false;
         // Marks the printer as not yet closed. The Exit event reads this flag to decide whether
         // to close the printer itself.
         AV36EncerradaImpressora = false;
         // AV17InfoPagamento was just created empty in initialize, so the item created there
         // becomes its only entry. Setting AV45Ind to 1 points at it, because items are read from
         // index 1 up to Count.
         AV17InfoPagamento.Add(AV46InfoPagamentoItem, 0);
         AV45Ind = 1;
         // The working directory must exist before the administrative request file or any other
         // file is written into it.
         S112 ();
         if ( returnInSub )
         {
            if ( canCleanup( ) )
            {
               returnInSub = true;
               cleanup();
            }
            if (true) return;
         }
         // Sends empty text to gerarlog twice, before the three banner lines.
         args = new Object[] {""} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         args = new Object[] {""} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // AV52Pgmname is set in initialize. Every log line in this class starts with it in square
         // brackets.
         AV27TextoLog = "[" + AV52Pgmname + "]: ================================";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Iniciando " + "BeltaroDMSTEF" + " - " + "v02.00.01";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         AV27TextoLog = "[" + AV52Pgmname + "]: ================================";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // Replaces the footer text built in screen with one that uses the year of Gx_date, which
         // is today's date. Str pads the year to 10 characters, so Trim removes the leading spaces
         // before the text is joined.
         lblTxbrodape.setCaption( "Copyright © " + StringUtil.Trim( StringUtil.Str( DateTimeUtil.Year( Gx_date), 10, 0)) + " - Todos os direitos reservados.") ;
         // Pattern used for outputs. The value goes in through a temporary, and the output is read
         // back from args only if the array still has the expected length. Here
         // AV22PodeExecutarAplicacao starts false, so if nothing comes back the check counts as
         // failed and the panel closes.
         GXt_boolean1 = AV22PodeExecutarAplicacao;
         args = new Object[] {GXt_boolean1} ;
         ClassLoader.Execute("util","GeneXus.Programs.verificarseaplicacaopodeserexecutada", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 1 ) )
         {
            GXt_boolean1 = (bool)(args[0]) ;
         }
         AV22PodeExecutarAplicacao = GXt_boolean1;
         if ( ! AV22PodeExecutarAplicacao )
         {
            // Another instance was reported running. The user is told, and the panel cleans up and
            // stops before any parameter or request work.
            GXutil.msg( me(), "Já existe uma instância da aplicação em execução.");
            if ( canCleanup( ) )
            {
               returnInSub = true;
               cleanup();
            }
            if (true) return;
         }
         // Pending-only mode. The argument is upper-cased first, so "TratarPendencia" in any
         // letter case turns it on.
         AV41SomenteTratarPendencias = ((StringUtil.StrCmp(StringUtil.Upper( AV8ArqXMLChamadaTEF), "TRATARPENDENCIA")==0));
         // RTrim makes an argument of only spaces count as empty, so it also selects tools mode.
         AV10ChamadaFerramentas = String.IsNullOrEmpty(StringUtil.RTrim( AV8ArqXMLChamadaTEF));
         // Loads the system parameters and a flag saying whether parametrization must be forced.
         // Both are read back only when two values return.
         args = new Object[] {AV21ParametrosDoSistema,AV14ForcarParametrizacao} ;
         ClassLoader.Execute("util","GeneXus.Programs.carregarparametrosdosistema", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 2 ) )
         {
            AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
            AV14ForcarParametrizacao = (bool)(args[1]) ;
         }
         // Forced parametrization: S122 writes default values first, so the parameters panel opens
         // on them. The parameters are then reloaded. If the flag is still set after the panel
         // closes, the check below ends the application.
         if ( AV14ForcarParametrizacao )
         {
            S122 ();
            if ( returnInSub )
            {
               if ( canCleanup( ) )
               {
                  returnInSub = true;
                  cleanup();
               }
               if (true) return;
            }
            args = new Object[] {} ;
            ClassLoader.Execute("workpanel","GeneXus.Programs.parametros", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            args = new Object[] {AV21ParametrosDoSistema,AV14ForcarParametrizacao} ;
            ClassLoader.Execute("util","GeneXus.Programs.carregarparametrosdosistema", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( ( args != null ) && ( args.Length == 2 ) )
            {
               AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
               AV14ForcarParametrizacao = (bool)(args[1]) ;
            }
         }
         // Parametrization is still required after the panel, so the panel cleans up and stops
         // before contacting any manager.
         if ( AV14ForcarParametrizacao )
         {
            if ( canCleanup( ) )
            {
               returnInSub = true;
               cleanup();
            }
            if (true) return;
         }
         // The manager and pending steps run only when a default manager is set. When it is blank
         // they are skipped, even in pending-only mode, which then just closes below.
         if ( StringUtil.StrCmp(StringUtil.RTrim( AV21ParametrosDoSistema.gxTpr_Gerenciadorpadrao), "") != 0 )
         {
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "Ativando gerenciadores padrão";
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            args = new Object[] {AV21ParametrosDoSistema,AV19MensagemVendedor} ;
            // Only the seller message (args[1]) is taken back from ativagerenciadorestef. The
            // parameters object passed in is not reassigned from its output.
            ClassLoader.Execute("tef","GeneXus.Programs.ativagerenciadorestef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( ( args != null ) && ( args.Length == 2 ) )
            {
               AV19MensagemVendedor = (String)(args[1]) ;
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            base.context.msgStatus( AV19MensagemVendedor);
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "Tratando pendências TEF";
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            // tratarpendenciastef may replace the parameters, the seller message and the error
            // type. An error type of exactly "ERRO" ends the application after a message.
            args = new Object[] {AV21ParametrosDoSistema,AV19MensagemVendedor,AV29TipoDeErro} ;
            ClassLoader.Execute("tef","GeneXus.Programs.tratarpendenciastef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( ( args != null ) && ( args.Length == 3 ) )
            {
               AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
               AV19MensagemVendedor = (String)(args[1]) ;
               AV29TipoDeErro = (String)(args[2]) ;
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            base.context.msgStatus( AV19MensagemVendedor);
            if ( StringUtil.StrCmp(AV29TipoDeErro, "ERRO") == 0 )
            {
               GXutil.msg( me(), "Erro ao processar pendências TEF. A aplicação será encerrada.");
               if ( canCleanup( ) )
               {
                  returnInSub = true;
                  cleanup();
               }
               if (true) return;
            }
         }
         // In pending-only mode the work stops here, after the pending step and before the printer
         // is opened or any request file is read.
         if ( AV41SomenteTratarPendencias )
         {
            if ( canCleanup( ) )
            {
               returnInSub = true;
               cleanup();
            }
            if (true) return;
         }
         // Opens the printer described in the parameters. It is closed later by
         // finalizarimpressora, either below when the request finishes or in the Exit event.
         args = new Object[] {AV21ParametrosDoSistema.gxTpr_Impressora,true} ;
         ClassLoader.Execute("impressora","GeneXus.Programs.inicializarimpressora", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // Decimal separator for the card values formatted in S162. It is a comma when the default
         // manager equals that one value, and empty otherwise. So 150.50 becomes "150,50" in the
         // first case and "15050" in the second, because the dot is removed.
         AV35ChrSepDecimaisTEF = ((StringUtil.StrCmp(AV21ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF")==0) ? "," : "");
         // Tools mode shows page 2, the Ferramentas tab created second in screen, and waits for
         // button clicks. Otherwise the request file from the command line is processed
         // immediately through S132.
         if ( AV10ChamadaFerramentas )
         {
            tctrlTabcontrol.setActivePage( 2);
         }
         else
         {
            // S132 sets returnInSub when the request file cannot be read. The panel then cleans up
            // and stops without writing a return file.
            S132 ();
            if ( returnInSub )
            {
               if ( canCleanup( ) )
               {
                  returnInSub = true;
                  cleanup();
               }
               if (true) return;
            }
         }
         // FinalizarAplicacao is set only by S142, and only outside tools mode. Closing the
         // printer here and setting AV36EncerradaImpressora stops the Exit event from closing it a
         // second time.
         if ( AV13FinalizarAplicacao )
         {
            // The "returning" processing message is shown only when the request carried no NomeDms
            // value after trimming.
            if ( (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV24SolicitacaoTEF.gxTpr_Nomedms)))) )
            {
               args = new Object[] {"Retornando ao DMS.."} ;
               ClassLoader.Execute("util","GeneXus.Programs.mensagemprocessamento", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            }
            // Closes the printer with the same printer record that was used to open it.
            args = new Object[] {AV21ParametrosDoSistema.gxTpr_Impressora} ;
            ClassLoader.Execute("impressora","GeneXus.Programs.finalizarimpressora", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            AV36EncerradaImpressora = true;
         }
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Finalizado evento " + "START";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // After the last log line, ends the Windows Forms loop and the process with exit code 1.
         // Any exception from these calls is caught and ignored, so Start then simply returns.
         if ( AV13FinalizarAplicacao )
         {
            try
            {
               System.Windows.Forms.Application.Exit();
               System.Environment.Exit(1);
            }
            catch ( System.Exception )
            {
            }
         }
      }

      /// <summary>
      /// Runs the Exit event.
      /// </summary>
      public override void GXExit( )
      {
         E13V012 ();
         if ( returnInSub )
         {
            if ( canCleanup( ) )
            {
               returnInSub = true;
            }
            if (true) return;
         }
      }

      /// <summary>
      /// Exit event. It runs at most once per panel because cleanup guards it with exitExecuted. It
      /// closes the printer only if Start has not already done so.
      /// </summary>
      protected void E13V012( )
      {
         eventLevelContext( ) ;
         /* Execute user event: Exit */
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Acionado evento " + "EXIT";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ! ( AV36EncerradaImpressora ) )
         {
            args = new Object[] {AV21ParametrosDoSistema.gxTpr_Impressora} ;
            ClassLoader.Execute("impressora","GeneXus.Programs.finalizarimpressora", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         }
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Finalizado evento " + "EXIT";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
      }

      /// <summary>
      /// Handler for the "Transação TEF" button. It opens the pending-transactions panel with the
      /// current parameters and keeps the parameters it returns, if it returns one value.
      /// </summary>
      protected void E14V012( )
      {
         eventLevelContext( ) ;
         args = new Object[] {AV21ParametrosDoSistema} ;
         ClassLoader.Execute("workpanel","GeneXus.Programs.transacoestefpendentes", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 1 ) )
         {
            AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
         }
         eventLevelResetContext( ) ;
      }

      protected void E15V012( )
      {
         /* 'AdmTef' Routine */
         eventLevelContext( ) ;
         // Handler for the AdmTef button. It writes an ADM request file into the working directory
         // and sends it through the same S132 path as a command-line request. It then deletes the
         // request file and the matching return file. Because tools mode is active, the panel
         // stays open afterwards.
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Evento " + "AdmTef" + " Acionado! " + "Criando arquivo de solicitação no Diretório: C:\\BeltaroDMSTEF";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // Builds the temporary request path with concatenapath. If that call does not return
         // three values, GXt_char2 keeps the bare directory and that value is used as the file
         // path.
         AV8ArqXMLChamadaTEF = "C:\\BeltaroDMSTEF";
         GXt_char2 = AV8ArqXMLChamadaTEF;
         args = new Object[] {AV8ArqXMLChamadaTEF,"tmpadm.~1~",GXt_char2} ;
         ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 3 ) )
         {
            GXt_char2 = (String)(args[2]) ;
         }
         AV8ArqXMLChamadaTEF = GXt_char2;
         AV6Arquivo.Source = AV8ArqXMLChamadaTEF;
         // A request file left over from an earlier run is deleted before the new one is written.
         if ( AV6Arquivo.Exists() )
         {
            AV6Arquivo.Delete();
         }
         // Resets the error type to "OK". Both the check at the end of this handler and the error
         // test in S152 start from this value, not from whatever the pending step left.
         AV29TipoDeErro = "OK";
         // Closes any delimited file the context still has open before opening the new one. A
         // nonzero result from dfwopen means the file could not be created.
         AV23Retorno = context.FileIOInstance.dfwclose();
         AV23Retorno = context.FileIOInstance.dfwopen(AV8ArqXMLChamadaTEF, ",", "", 0, "");
         if ( AV23Retorno != 0 )
         {
            AV29TipoDeErro = "ERRO";
            AV26TextoErro = "Erro ao criar o arquivo \"" + StringUtil.Trim( AV8ArqXMLChamadaTEF) + "\".";
            GXutil.msg( me(), AV26TextoErro);
            // Records an "ERRO" message with code 1 and the text in AV20Messages, taken back from
            // args[3]. The same text is shown to the user and logged.
            args = new Object[] {"ERRO",(short)1,AV26TextoErro,AV20Messages} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( ( args != null ) && ( args.Length == 4 ) )
            {
               AV20Messages = (IGxCollection)(args[3]) ;
            }
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "ERRO = " + AV26TextoErro;
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         }
         else
         {
            // Each dfwptxt writes text and each dfwnext ends the record, so the file holds one XML
            // element per line: type ADM, total 0.00, integration 0, and the version and name
            // constants. Each call overwrites AV23Retorno, so the test after logging sees only the
            // result of dfwclose.
            AV23Retorno = context.FileIOInstance.dfwptxt("<SolicitacaoTEF>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwptxt("\t<TipoTransacao>ADM</TipoTransacao>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwptxt("\t<ValorTotal>0.00</ValorTotal>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwptxt("\t<IntegracaoSAP>0</IntegracaoSAP>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwptxt("\t<VersaoDMS>" + "v02.00.01" + "</VersaoDMS>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwptxt("\t<NomeDMS>" + "BeltaroDMSTEF" + "</NomeDMS>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwptxt("</SolicitacaoTEF>", 0);
            AV23Retorno = context.FileIOInstance.dfwnext();
            AV23Retorno = context.FileIOInstance.dfwclose();
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "Criado arquivo de solicitação: " + AV8ArqXMLChamadaTEF;
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( AV23Retorno != 0 )
            {
               AV29TipoDeErro = "ERRO";
               AV26TextoErro = "Erro ao salvar o arquivo \"" + StringUtil.Trim( AV8ArqXMLChamadaTEF) + "\".";
               GXutil.msg( me(), AV26TextoErro);
               args = new Object[] {"ERRO",(short)1,AV26TextoErro,AV20Messages} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 4 ) )
               {
                  AV20Messages = (IGxCollection)(args[3]) ;
               }
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "ERRO = " + AV26TextoErro;
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            }
         }
         // The request is processed only if the file was written. If S132 sets returnInSub, the
         // panel cleans up when allowed and returns before the deletions below.
         if ( StringUtil.StrCmp(AV29TipoDeErro, "OK") == 0 )
         {
            S132 ();
            if ( returnInSub )
            {
               if ( canCleanup( ) )
               {
                  returnInSub = true;
                  cleanup();
               }
               if (true) return;
            }
         }
         // AV6Arquivo still points at the request file, so this removes it after processing.
         if ( AV6Arquivo.Exists() )
         {
            AV6Arquivo.Delete();
         }
         // The return file name is "retornotef_" followed by the request file name, in the same
         // directory. It is lower-cased before the existence check and the delete.
         // AV8ArqXMLChamadaTEF is left holding this path.
         AV8ArqXMLChamadaTEF = "C:\\BeltaroDMSTEF";
         GXt_char2 = AV8ArqXMLChamadaTEF;
         args = new Object[] {AV8ArqXMLChamadaTEF,"retornotef_tmpadm.~1~",GXt_char2} ;
         ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 3 ) )
         {
            GXt_char2 = (String)(args[2]) ;
         }
         AV8ArqXMLChamadaTEF = GXt_char2;
         AV6Arquivo.Source = StringUtil.Lower( AV8ArqXMLChamadaTEF);
         if ( AV6Arquivo.Exists() )
         {
            AV6Arquivo.Delete();
         }
         eventLevelResetContext( ) ;
      }

      /// <summary>
      /// Opens the parameters panel and then reloads the parameters, so later actions use the
      /// edited values. The forced flag is updated but not acted on here.
      /// </summary>
      protected void E16V012( )
      {
         /* 'AdmParametros' Routine */
         eventLevelContext( ) ;
         args = new Object[] {} ;
         ClassLoader.Execute("workpanel","GeneXus.Programs.parametros", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         args = new Object[] {AV21ParametrosDoSistema,AV14ForcarParametrizacao} ;
         ClassLoader.Execute("util","GeneXus.Programs.carregarparametrosdosistema", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 2 ) )
         {
            AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
            AV14ForcarParametrizacao = (bool)(args[1]) ;
         }
      }

      /// <summary>
      /// Opens the about panel. Nothing comes back from it.
      /// </summary>
      protected void E17V012( )
      {
         /* 'AdmSobre' Routine */
         eventLevelContext( ) ;
         args = new Object[] {} ;
         ClassLoader.Execute("workpanel","GeneXus.Programs.sobre", new Object[] {context ,remoteHandle, base.context}, "execute", args);
      }

      /// <summary>
      /// Reads the request file named in AV8ArqXMLChamadaTEF into AV24SolicitacaoTEF and processes
      /// it through S142. In tools mode it shows page 1, the TEF tab, while it works and returns to
      /// the tools tab afterwards.
      /// </summary>
      protected void S132( )
      {
         if ( AV10ChamadaFerramentas )
         {
            tctrlTabcontrol.setActivePage( 1);
         }
         // lerconteudoarquivoxml can rewrite the path (args[1]) as well as return the parsed
         // request and a success flag. All three are read back only when five values return.
         args = new Object[] {AV21ParametrosDoSistema,AV8ArqXMLChamadaTEF,true,AV24SolicitacaoTEF,AV40RetornoOk} ;
         ClassLoader.Execute("procedures","GeneXus.Programs.lerconteudoarquivoxml", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 5 ) )
         {
            AV8ArqXMLChamadaTEF = (String)(args[1]) ;
            AV24SolicitacaoTEF = (SdtSolicitacaoTEF)(args[3]) ;
            AV40RetornoOk = (bool)(args[4]) ;
         }
         // If the read fails, the request is not processed. returnInSub is set, and every caller
         // answers it by cleaning up and returning.
         if ( ! AV40RetornoOk )
         {
            returnInSub = true;
            if (true) return;
         }
         S142 ();
         if (returnInSub) return;
         if ( AV10ChamadaFerramentas )
         {
            tctrlTabcontrol.setActivePage( 2);
         }
      }

      /// <summary>
      /// Dispatches on the request's transaction type. ATV only pauses. ADM and RPC go to the
      /// single-request routine S152. CRT, DEB, CVO and CRE go to the per-card loop S162. Any other
      /// type skips straight to writing the return file. The type is stored on the current item
      /// first; S162 later overwrites it with each card's own type.
      /// </summary>
      protected void S142( )
      {
         if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "ATV") == 0 )
         {
            // ATV runs no payment step. It calls GXUtil.Sleep(1) and then goes on to write the
            // return file.
            AV23Retorno = GXUtil.Sleep( 1);
         }
         else if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "ADM") == 0 )
         {
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = "ADM";
            S152 ();
            if (returnInSub) return;
         }
         else if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "CRT") == 0 )
         {
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = "CRT";
            S162 ();
            if (returnInSub) return;
         }
         else if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "DEB") == 0 )
         {
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = "DEB";
            S162 ();
            if (returnInSub) return;
         }
         else if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "CVO") == 0 )
         {
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = "CVO";
            S162 ();
            if (returnInSub) return;
         }
         else if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "CRE") == 0 )
         {
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = "CRE";
            S162 ();
            if (returnInSub) return;
         }
         else if ( StringUtil.StrCmp(AV24SolicitacaoTEF.gxTpr_Tipotransacao, "RPC") == 0 )
         {
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = "RPC";
            S152 ();
            if (returnInSub) return;
         }
         // Runs after every handled type, including unknown ones. The return file is built from
         // the whole AV17InfoPagamento collection and written using the request path, so every
         // item the routines filled is included.
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Criando Arquivo de Retorno TEF dos Cartões Recebidos: CriarArquivoRetornoTrnTEF.Call ";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         args = new Object[] {AV21ParametrosDoSistema,AV17InfoPagamento,AV8ArqXMLChamadaTEF} ;
         ClassLoader.Execute("procedures","GeneXus.Programs.criararquivoretornotrntef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         args = new Object[] {false} ;
         // Unlocks the keyboard by passing false to travardestravarteclado, once the request has
         // been answered.
         ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // Only command-line mode marks the application for finishing. That makes Start close the
         // printer and exit, while tools mode stays open for more actions.
         if ( ! AV10ChamadaFerramentas )
         {
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "Finalizando aplicação";
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            AV13FinalizarAplicacao = true;
         }
      }

      /// <summary>
      /// Single-request routine used for ADM and RPC. It copies the request's integration flag onto
      /// the current item and starts the request. Unless an "ERRO" message appears, it then
      /// processes and finalizes the request, shows the operator and customer texts, and clears
      /// them after a pause.
      /// </summary>
      protected void S152( )
      {
         ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Integracaocomsap = AV24SolicitacaoTEF.gxTpr_Integracaosap;
         // AV46InfoPagamentoItem takes the current collection entry. Each following call may hand
         // back a replacement item through args[1], and that replacement is what is passed on.
         AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(AV17InfoPagamento.Item(AV45Ind));
         args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem,AV7ArquivoTxt,AV20Messages} ;
         ClassLoader.Execute("tef","GeneXus.Programs.iniciarsolicitacaoadmtef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         if ( ( args != null ) && ( args.Length == 4 ) )
         {
            AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[1]) ;
            AV7ArquivoTxt = (String)(args[2]) ;
            AV20Messages = (IGxCollection)(args[3]) ;
         }
         // Scans the returned messages from index 1. The first one with Id "ERRO" sets the error
         // type, unlocks the keyboard, shows its description and ends the scan. Later messages are
         // not shown.
         AV54GXV1 = 1;
         while ( AV54GXV1 <= AV20Messages.Count )
         {
            AV37Message = ((SdtMessages_Message)AV20Messages.Item(AV54GXV1));
            if ( StringUtil.StrCmp(AV37Message.gxTpr_Id, "ERRO") == 0 )
            {
               AV29TipoDeErro = "ERRO";
               args = new Object[] {false} ;
               ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               GXutil.msg( me(), AV37Message.gxTpr_Description);
               if (true) break;
            }
            AV54GXV1 = AV54GXV1+1;
         }
         // Processing goes ahead unless the error type is exactly "ERRO" at this point. That
         // covers both the scan above and any value the caller left before this routine started.
         if ( StringUtil.StrCmp(AV29TipoDeErro, "ERRO") != 0 )
         {
            // The operator text is saved before processing, so it can be shown again if the later
            // calls return a blank seller message.
            AV28TextoOperador = StringUtil.Trim( ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Textooperador);
            AV19MensagemVendedor = AV28TextoOperador;
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            AV18MensagemCliente = StringUtil.Trim( ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Textocliente);
            edtavMensagemcliente.setValue( AV18MensagemCliente);
            base.context.msgStatus( AV19MensagemVendedor);
            // Processes the request with the multiple-cards flag false. The confirmation and
            // non-confirmation flags it returns are then passed to finalizarsolicitacaotef.
            args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem,AV7ArquivoTxt,false,AV15GerarConfirmacaoTEF,AV16GerarNaoConfirmacaoTEF,AV19MensagemVendedor,AV20Messages,AV29TipoDeErro} ;
            ClassLoader.Execute("tef","GeneXus.Programs.processarsolicitacaotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( ( args != null ) && ( args.Length == 9 ) )
            {
               AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[1]) ;
               AV15GerarConfirmacaoTEF = (bool)(args[4]) ;
               AV16GerarNaoConfirmacaoTEF = (bool)(args[5]) ;
               AV19MensagemVendedor = (String)(args[6]) ;
               AV20Messages = (IGxCollection)(args[7]) ;
               AV29TipoDeErro = (String)(args[8]) ;
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            // If the returned seller message is blank, the saved operator text is shown instead;
            // otherwise the trimmed message is shown. The same rule is applied again after
            // finalizing.
            if ( (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV19MensagemVendedor)))) )
            {
               AV19MensagemVendedor = AV28TextoOperador;
            }
            else
            {
               AV19MensagemVendedor = StringUtil.Trim( AV19MensagemVendedor);
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            base.context.msgStatus( AV19MensagemVendedor);
            args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem,AV15GerarConfirmacaoTEF,AV16GerarNaoConfirmacaoTEF,AV19MensagemVendedor,AV20Messages,AV42MensagemAdicUsuario} ;
            ClassLoader.Execute("tef","GeneXus.Programs.finalizarsolicitacaotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            if ( ( args != null ) && ( args.Length == 7 ) )
            {
               AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
               AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[1]) ;
               AV19MensagemVendedor = (String)(args[4]) ;
               AV20Messages = (IGxCollection)(args[5]) ;
               AV42MensagemAdicUsuario = (String)(args[6]) ;
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            if ( (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV19MensagemVendedor)))) )
            {
               AV19MensagemVendedor = AV28TextoOperador;
            }
            else
            {
               AV19MensagemVendedor = StringUtil.Trim( AV19MensagemVendedor);
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            base.context.msgStatus( AV19MensagemVendedor);
            // When finalizarsolicitacaotef returns a non-blank additional message, it is shown in
            // the mensagemusuario panel before the screen texts are cleared.
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV42MensagemAdicUsuario)) ) )
            {
               args = new Object[] {AV42MensagemAdicUsuario} ;
               ClassLoader.Execute("workpanel","GeneXus.Programs.mensagemusuario", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            }
            // Pauses with GXUtil.Sleep(2) so the final texts stay visible, then S172 clears them.
            AV23Retorno = GXUtil.Sleep( 2);
            S172 ();
            if (returnInSub) return;
         }
      }

      /// <summary>
      /// Per-card routine for CRT, DEB, CVO and CRE. Each card in the request fills the entry at
      /// AV45Ind and is requested, with a retry on failure when there are several cards. If every
      /// card succeeds, all entries are processed and finalized. If one fails, the cards already
      /// received are rolled back through S192.
      /// </summary>
      protected void S162( )
      {
         // The card count decides multiple-card mode. Only more than one card sets
         // AV47MultiplosCartoes, which affects the retry prompt, the processing flag and the final
         // receipts.
         AV48QuantidadeCartoes = (short)(AV24SolicitacaoTEF.gxTpr_Cartoes.Count);
         AV47MultiplosCartoes = ((AV48QuantidadeCartoes>1));
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "MultiplosCartoes= " + StringUtil.BoolToStr( AV47MultiplosCartoes);
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         AV44ErroStatusTransacao = false;
         // AV55GXV2 walks the request's cards from 1 to Count. AV45Ind tracks the matching
         // collection entry separately and is advanced at the end of each pass.
         AV55GXV2 = 1;
         while ( AV55GXV2 <= AV24SolicitacaoTEF.gxTpr_Cartoes.Count )
         {
            // Each card overwrites the fields of the entry at AV45Ind, with the payment number
            // fixed at 1. Amounts go through Str(value, 12, 2), then Trim, then the dot is
            // replaced by AV35ChrSepDecimaisTEF. For example, 1234.5 becomes "1234.50", which
            // becomes "1234,50" or "123450". The alteration flag is stored as "S" or "N".
            AV43Cartao = ((SdtDadosCartao)AV24SolicitacaoTEF.gxTpr_Cartoes.Item(AV55GXV2));
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "Cartão_" + StringUtil.Trim( StringUtil.Str( AV45Ind, 4, 0)) + ":  " + AV43Cartao.ToJSonString(false);
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Integracaocomsap = AV24SolicitacaoTEF.gxTpr_Integracaosap;
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Quantidadeparcelas = AV43Cartao.gxTpr_Quantidadeparcelas;
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Numeropagamento = 1;
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Valorformapagamento = StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV43Cartao.gxTpr_Valorcartao, 12, 2)), ".", AV35ChrSepDecimaisTEF);
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV43Cartao.gxTpr_Valorcartao, 12, 2)), ".", AV35ChrSepDecimaisTEF);
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV43Cartao.gxTpr_Valortaxaservico, 12, 2)), ".", AV35ChrSepDecimaisTEF);
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda = (AV43Cartao.gxTpr_Permitealteracao ? "S" : "N");
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = AV43Cartao.gxTpr_Tipooperacao;
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Tipotransacao = AV43Cartao.gxTpr_Tipotransacao;
            ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Datadebito = AV43Cartao.gxTpr_Datadebito;
            AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(AV17InfoPagamento.Item(AV45Ind));
            // Retry loop for one card. It ends with ContinuaRecebimento still true when the status
            // is "0". It ends with ContinuaRecebimento false when the card fails and no retry is
            // made.
            AV49ContinuaRecebimento = true;
            while ( AV49ContinuaRecebimento )
            {
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Solicitando Recebimento do Cartão TEF: " + StringUtil.Trim( StringUtil.Str( AV45Ind, 4, 0));
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               AV27TextoLog = "[" + AV52Pgmname + "]:" + "&InfoPagamentoItem: " + AV46InfoPagamentoItem.ToJSonString(false);
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               // Sends the card request using the entry's own transaction type. The status tested
               // below is read from the item returned in args[2].
               args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem.gxTpr_Tipotransacao,AV46InfoPagamentoItem,AV9AtualizaValor,AV7ArquivoTxt,AV20Messages} ;
               ClassLoader.Execute("tef","GeneXus.Programs.gerararquivosolicitacaotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 6 ) )
               {
                  AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
                  AV9AtualizaValor = (bool)(args[3]) ;
                  AV7ArquivoTxt = (String)(args[4]) ;
                  AV20Messages = (IGxCollection)(args[5]) ;
               }
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Status Transação: " + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Statustransacao);
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               // The operator and customer texts come from the collection entry at AV45Ind and are
               // shown on both message fields and in the status text.
               AV28TextoOperador = StringUtil.Trim( ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Textooperador);
               AV19MensagemVendedor = AV28TextoOperador;
               edtavMensagemvendedor.setValue( AV19MensagemVendedor);
               AV18MensagemCliente = StringUtil.Trim( ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV45Ind)).gxTpr_Textocliente);
               edtavMensagemcliente.setValue( AV18MensagemCliente);
               base.context.msgStatus( AV19MensagemVendedor);
               // Failure is any status other than "0" after trimming. With three cards, a failure
               // on card 2 or 3 meets both conditions (Count is above 1), so S182 asks about
               // retrying. A failure on card 1 (Count is still 1) or on a single card takes the
               // next branch: no prompt, and the loops end with the error flag set.
               if ( ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Statustransacao), "0") != 0 && AV17InfoPagamento.Count > 1 ) && AV47MultiplosCartoes )
               {
                  AV44ErroStatusTransacao = true;
                  AV27TextoLog = "[" + AV52Pgmname + "]: " + "Erro em Recebimento do cartão... " + " " + "Valor: " + AV46InfoPagamentoItem.gxTpr_Valorformapagamento;
                  args = new Object[] {AV27TextoLog} ;
                  ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
                  /* Execute user subroutine: 'RECEBERNOVAMENTE' */
                  S182 ();
                  if (returnInSub) return;
                  // If the user declines, ContinuaRecebimento is false, so the inner loop breaks
                  // and the outer loop breaks at the next check. If the user accepts, the error
                  // flag is cleared and the same card is requested again with the same item.
                  if ( ! ( AV49ContinuaRecebimento ) )
                  {
                     if (true) break;
                  }
                  else
                  {
                     AV44ErroStatusTransacao = false;
                  }
               }
               else if ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Statustransacao), "0") != 0 )
               {
                  AV49ContinuaRecebimento = false;
                  AV44ErroStatusTransacao = true;
               }
               else
               {
                  // Status "0": the card was received, so this leaves the retry loop with
                  // ContinuaRecebimento still true and the card loop goes on.
                  if (true) break;
               }
            }
            // Any failure without a retry stops the card loop. Later cards are not requested.
            if ( ! ( AV49ContinuaRecebimento ) )
            {
               if (true) break;
            }
            // A new entry is appended only while cards remain. With three cards, entries are added
            // after cards 1 and 2, so AV45Ind ends at 3 and the collection holds three entries.
            if ( AV45Ind < AV48QuantidadeCartoes )
            {
               AV45Ind = (short)(AV45Ind+1);
               AV46InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
               AV17InfoPagamento.Add(AV46InfoPagamentoItem, 0);
            }
            AV55GXV2 = AV55GXV2+1;
         }
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "Processando e confirmando as solicitações dos cartões TEF recebidos.";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         // With an error, rollback runs only when more than one entry exists. A lone failed card
         // skips both rollback and confirmation and goes straight to S172.
         if ( AV44ErroStatusTransacao )
         {
            if ( AV17InfoPagamento.Count > 1 )
            {
               AV27TextoLog = "[" + AV52Pgmname + "]:" + "Realizando Desfazimento de cartões...";
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               /* Execute user subroutine: 'PROCESSARDESFAZIMENTOCARTAOTEF' */
               S192 ();
               if (returnInSub) return;
            }
         }
         else
         {
            // All cards succeeded. Each entry is processed and then finalized in collection order,
            // with the multiple-cards flag passed through. The seller message and the additional
            // message that remain are the ones from the last entry.
            AV56GXV3 = 1;
            while ( AV56GXV3 <= AV17InfoPagamento.Count )
            {
               AV46InfoPagamentoItem = ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV56GXV3));
               args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem,AV7ArquivoTxt,AV47MultiplosCartoes,AV15GerarConfirmacaoTEF,AV16GerarNaoConfirmacaoTEF,AV19MensagemVendedor,AV20Messages,AV29TipoDeErro} ;
               ClassLoader.Execute("tef","GeneXus.Programs.processarsolicitacaotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 9 ) )
               {
                  AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[1]) ;
                  AV15GerarConfirmacaoTEF = (bool)(args[4]) ;
                  AV16GerarNaoConfirmacaoTEF = (bool)(args[5]) ;
                  AV19MensagemVendedor = (String)(args[6]) ;
                  AV20Messages = (IGxCollection)(args[7]) ;
                  AV29TipoDeErro = (String)(args[8]) ;
               }
               // The confirm or not-confirm decision of each card is handed on, as for a single
               // request.
               args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem,AV15GerarConfirmacaoTEF,AV16GerarNaoConfirmacaoTEF,AV19MensagemVendedor,AV20Messages,AV42MensagemAdicUsuario} ;
               ClassLoader.Execute("tef","GeneXus.Programs.finalizarsolicitacaotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 7 ) )
               {
                  AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[1]) ;
                  AV19MensagemVendedor = (String)(args[4]) ;
                  AV20Messages = (IGxCollection)(args[5]) ;
                  AV42MensagemAdicUsuario = (String)(args[6]) ;
               }
               edtavMensagemvendedor.setValue( AV19MensagemVendedor);
               AV56GXV3 = AV56GXV3+1;
            }
            // Same blank-message fallback as in S152, using the operator text saved for the last
            // card.
            if ( (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV19MensagemVendedor)))) )
            {
               AV19MensagemVendedor = AV28TextoOperador;
            }
            else
            {
               AV19MensagemVendedor = StringUtil.Trim( AV19MensagemVendedor);
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            base.context.msgStatus( AV19MensagemVendedor);
            // Only for multiple cards: finalizartransacaotef is called once with
            // AV46InfoPagamentoItem, which after the loop holds the last entry. A receipt is then
            // printed for each entry. A single card skips both steps.
            if ( AV47MultiplosCartoes )
            {
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Finalizando as Transações TEF para Multiplos cartões: FinalizarTransacaoTEF.Call";
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               args = new Object[] {AV21ParametrosDoSistema,AV46InfoPagamentoItem} ;
               ClassLoader.Execute("tef","GeneXus.Programs.finalizartransacaotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 2 ) )
               {
                  AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[1]) ;
               }
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Fazendo a impressão dos Comprovantes dos Cartões TEF para multiplos cartões: GerarRelatorioTEF.Call ";
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               AV57GXV4 = 1;
               while ( AV57GXV4 <= AV17InfoPagamento.Count )
               {
                  AV46InfoPagamentoItem = ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV57GXV4));
                  // gerarrelatoriotef receives an empty second argument. Its error output
                  // overwrites AV29TipoDeErro on each pass, so only the last receipt's result
                  // remains.
                  args = new Object[] {AV21ParametrosDoSistema,"",AV46InfoPagamentoItem,AV29TipoDeErro} ;
                  ClassLoader.Execute("tef","GeneXus.Programs.gerarrelatoriotef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
                  if ( ( args != null ) && ( args.Length == 4 ) )
                  {
                     AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
                     AV29TipoDeErro = (String)(args[3]) ;
                  }
                  AV57GXV4 = AV57GXV4+1;
               }
            }
            if ( (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV19MensagemVendedor)))) )
            {
               AV19MensagemVendedor = AV28TextoOperador;
            }
            else
            {
               AV19MensagemVendedor = StringUtil.Trim( AV19MensagemVendedor);
            }
            edtavMensagemvendedor.setValue( AV19MensagemVendedor);
            base.context.msgStatus( AV19MensagemVendedor);
            // The additional message from the last finalization is shown once, then the texts stay
            // visible through a two-unit pause.
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV42MensagemAdicUsuario)) ) )
            {
               args = new Object[] {AV42MensagemAdicUsuario} ;
               ClassLoader.Execute("workpanel","GeneXus.Programs.mensagemusuario", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            }
            AV23Retorno = GXUtil.Sleep( 2);
         }
         // Reached after both the success path and the error path, so the message fields are
         // always cleared when this routine ends normally.
         S172 ();
         if (returnInSub) return;
      }

      protected void S122( )
      {
         /* 'FORCARPARAMETRIZACAO' Routine */
         AV21ParametrosDoSistema.gxTpr_Cielopremia = 0;
         // Writes fixed defaults into the loaded parameters: the return directory and the
         // printer's brand, model, port, rate and connection type. It saves them through
         // gravarparametrosdosistema before the parameters panel opens.
         AV21ParametrosDoSistema.gxTpr_Retornotefdms = "C:\\";
         AV21ParametrosDoSistema.gxTpr_Impressora.gxTpr_Marca = 0;
         AV21ParametrosDoSistema.gxTpr_Impressora.gxTpr_Modelo = 7;
         AV21ParametrosDoSistema.gxTpr_Impressora.gxTpr_Porta = "";
         AV21ParametrosDoSistema.gxTpr_Impressora.gxTpr_Taxatransmissao = 115200;
         AV21ParametrosDoSistema.gxTpr_Impressora.gxTpr_Tipoconexao = 2;
         args = new Object[] {AV21ParametrosDoSistema} ;
         ClassLoader.Execute("util","GeneXus.Programs.gravarparametrosdosistema", new Object[] {context ,remoteHandle, base.context}, "execute", args);
      }

      /// <summary>
      /// Clears both message variables, writes the blanks to their edits, and sets the status text
      /// to the now-empty seller message.
      /// </summary>
      protected void S172( )
      {
         /* 'LIMPARMENSAGENS' Routine */
         AV19MensagemVendedor = "";
         edtavMensagemvendedor.setValue( AV19MensagemVendedor);
         AV18MensagemCliente = "";
         edtavMensagemcliente.setValue( AV18MensagemCliente);
         base.context.msgStatus( AV19MensagemVendedor);
      }

      protected void S112( )
      {
         /* 'CRIARDIRETORIO' Routine */
         AV31Directory.Source = "C:\\BeltaroDMSTEF";
         // Creates the fixed working directory only when it is missing, so repeated starts leave
         // an existing directory as it is.
         if ( ! AV31Directory.Exists() )
         {
            AV31Directory.Create();
         }
      }

      /// <summary>
      /// Rollback routine. It first lists the received cards to the user through S202, then calls
      /// controledposdlltef once for each entry. Entries whose status is "0" or "00" are compared
      /// untrimmed here, unlike the trimmed test in S162. They use code 41 and are then marked
      /// "NCN". All other entries use code 32.
      /// </summary>
      protected void S192( )
      {
         /* 'PROCESSARDESFAZIMENTOCARTAOTEF' Routine */
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "ProcessarDesfazimentoCartaoTEF - Inicio";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         /* Execute user subroutine: 'MENSAGEM' */
         S202 ();
         // S202 only builds and shows a message and never sets returnInSub, so this check never
         // stops the rollback.
         if (returnInSub) return;
         AV58GXV5 = 1;
         while ( AV58GXV5 <= AV17InfoPagamento.Count )
         {
            AV46InfoPagamentoItem = ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV58GXV5));
            if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Statustransacao, "00") == 0 ) )
            {
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Realizando Desfazimento Cartão ";
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               args = new Object[] {AV21ParametrosDoSistema,(short)41,AV46InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 3 ) )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
                  AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
               }
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Desfazimento Cartão Realizado StatusTransação: " + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Statustransacao);
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               // The type change is made on AV46InfoPagamentoItem, which is either the collection
               // entry or the object returned by controledposdlltef.
               AV46InfoPagamentoItem.gxTpr_Tipotransacao = "NCN";
            }
            else
            {
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Realizando FinalizaTransacao TEF";
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               args = new Object[] {AV21ParametrosDoSistema,(short)32,AV46InfoPagamentoItem} ;
               ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context ,remoteHandle, base.context}, "execute", args);
               if ( ( args != null ) && ( args.Length == 3 ) )
               {
                  AV21ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
                  AV46InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
               }
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "FinalizaTransacao Realizado StatusTransação: " + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Statustransacao);
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            }
            // A status of 11 in the additional information is only logged. The loop still moves on
            // to the next entry.
            if ( ( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 11 ) )
            {
               AV27TextoLog = "[" + AV52Pgmname + "]: " + "Erro na operação ";
               args = new Object[] {AV27TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
            }
            AV58GXV5 = AV58GXV5+1;
         }
         AV27TextoLog = "[" + AV52Pgmname + "]: " + "ProcessarDesfazimentoCartaoTEF - Fim";
         args = new Object[] {AV27TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
      }

      /// <summary>
      /// Builds a single message listing the NSU and amount of each entry whose status is "0" or
      /// "00", with Chr(13) line breaks, and shows it. If no entry qualifies, only the heading is
      /// shown. AV27TextoLog is used as the buffer, and the next log line overwrites it.
      /// </summary>
      protected void S202( )
      {
         /* 'MENSAGEM' Routine */
         AV27TextoLog = "Cartões já recebidos abaixo terão suas transações desfeitas: " + StringUtil.Chr( 13) + StringUtil.Chr( 13);
         AV59GXV6 = 1;
         while ( AV59GXV6 <= AV17InfoPagamento.Count )
         {
            AV46InfoPagamentoItem = ((SdtInfoPagamento_InfoPagamentoItem)AV17InfoPagamento.Item(AV59GXV6));
            if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Statustransacao, "00") == 0 ) )
            {
               AV27TextoLog = AV27TextoLog + "Numero do NSU: " + AV46InfoPagamentoItem.gxTpr_Numeronsu + " - " + " Valor : R$ " + AV46InfoPagamentoItem.gxTpr_Valorformapagamento + StringUtil.Chr( 13);
            }
            AV59GXV6 = AV59GXV6+1;
         }
         GXutil.msg( me(), AV27TextoLog);
      }

      /// <summary>
      /// Retry prompt. ContinuaRecebimento is set false before the dialog, so any answer other than
      /// a confirmation means the card is given up. The answer is read from GXutil.Confirmed right
      /// after confirm returns.
      /// </summary>
      protected void S182( )
      {
         /* 'RECEBERNOVAMENTE' Routine */
         AV49ContinuaRecebimento = false;
         AV27TextoLog = "Ocorreu erro no recebimento do cartão. " + StringUtil.Chr( 13) + "Deseja tentar receber o cartão novamente?" + StringUtil.Chr( 13) + StringUtil.Chr( 13) + "OBS: Se optar por não receber esse cartão, demais cartões já recebidos," + StringUtil.Chr( 13) + "terão suas transações canceladas e seus recebimentos desfeitos automaticamente.";
         GXutil.confirm( me(), AV27TextoLog, true);
         if ( GXutil.Confirmed )
         {
            AV49ContinuaRecebimento = true;
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "ReceberCartaoNovamente - " + "Usuário optou por tentar receber novamente o cartão....";
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         }
         else
         {
            AV27TextoLog = "[" + AV52Pgmname + "]: " + "ReceberCartaoNovamente - " + "Usuário optou por não receber mais o cartão. Desfazimento dos cartões já recebidos serão desfeitos....";
            args = new Object[] {AV27TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, base.context}, "execute", args);
         }
      }

      /// <summary>
      /// Load support with no body. The panel has no grid to fill.
      /// </summary>
      protected void nextLoad( )
      {
      }

      protected void E11V012( )
      {
         /* Load Routine */
         nextLoad( ) ;
      }

      /// <summary>
      /// Builds the 652 by 345 panel. A TEF tab holds the two message edits and their labels. A
      /// Ferramentas tab holds four buttons whose clicks reach actionEventDispatch through this
      /// panel as action listener. The footer label's text is replaced during Start. Images are
      /// resolved by key through the current theme.
      /// </summary>
      public override void screen()
      {
         GXPanel1 = new GXPanel(this, 10, 10, 652, 345);
         setIBackground(UIFactory.getColor(220, 220, 220));
         setIForeground(UIFactory.getColor(8));
         GXPanel1.setPixelsPerInch(96, 96);
         GXPanel1.refreshFrame();
         lblLabelcontrol3 = UIFactory.getLabel(GXPanel1, "Powered By Beltaro Sistemas e Consultoria Ltda", 0, Integer.MAX_VALUE, UIFactory.getColor(105, 105, 105), UIFactory.getFont("Tahoma", 1, 8), false, 0, 200, 291, 252, 13);
         lblTxbrodape = UIFactory.getLabel(GXPanel1, "Copyright © 2017 - Todos os direitos reservados.", 0, Integer.MAX_VALUE, UIFactory.getColor(105, 105, 105), UIFactory.getFont("Tahoma", 1, 8), false, 0, 188, 311, 276, 13);
         imgImagecontrol3 = UIFactory.getGXImage(GXPanel1, context.GetImagePath( "d3dd043b-b9f2-4539-a78b-cf82221ffa28", "", context.GetTheme()), 16, 287, 70, 42);
         // The TEF page is created before the Ferramentas page, which is the order the page
         // numbers 1 and 2 passed to setActivePage follow.
         tctrlTabcontrol = new GXTabControl(this, GXPanel1, 12, 3, 623, 281, UIFactory.getColor(255, 255, 255), UIFactory.getColor(0, 0, 0), 0, 0, 0, true);
         tpageTabtef = new GXTabPage(tctrlTabcontrol, "TEF", 5, 29, 618, 252, UIFactory.getColor(220, 220, 220), UIFactory.getColor(0, 0, 0), 0, 0);
         // Each message edit is tied to its AV field by the name given last. The constructor sets
         // its own fonts, colours and position, and focus changes are reported to this panel.
         edtavMensagemvendedor = new GUIObjectString(new GXEdit(100, "", UIFactory.getFont("Arial", 0, 12), 21, 125, 585, 30, tpageTabtef.getGXPanel(), false, 2, GXTypeConstants.VARCHAR, false, true), tpageTabtef.getGXPanel(), 21, 125, 585, 30, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Arial", 0, 12), true, "AV19MensagemVendedor");
         ((GXEdit) edtavMensagemvendedor.getGXComponent()).setAlignment(0);
         edtavMensagemvendedor.addFocusListener(this);
         edtavMensagemvendedor.getGXComponent().setHelpId("HLP_BeltaroDMSTEF.htm");
         edtavMensagemcliente = new GUIObjectString(new GXEdit(100, "", UIFactory.getFont("Arial", 0, 12), 21, 193, 585, 30, tpageTabtef.getGXPanel(), false, 2, GXTypeConstants.VARCHAR, false, true), tpageTabtef.getGXPanel(), 21, 193, 585, 30, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Arial", 0, 12), true, "AV18MensagemCliente");
         ((GXEdit) edtavMensagemcliente.getGXComponent()).setAlignment(0);
         edtavMensagemcliente.addFocusListener(this);
         edtavMensagemcliente.getGXComponent().setHelpId("HLP_BeltaroDMSTEF.htm");
         lblLabelcontrol4 = UIFactory.getLabel(tpageTabtef.getGXPanel(), "Informação ao Vendedor", 0, Integer.MAX_VALUE, UIFactory.getColor(1), UIFactory.getFont("Tahoma", 1, 8), false, 0, 21, 105, 140, 13);
         lblLabelcontrol5 = UIFactory.getLabel(tpageTabtef.getGXPanel(), "Informação ao Cliente", 0, Integer.MAX_VALUE, UIFactory.getColor(1), UIFactory.getFont("Tahoma", 1, 8), false, 0, 21, 172, 125, 13);
         imgImagecontrol2 = UIFactory.getGXImage(tpageTabtef.getGXPanel(), context.GetImagePath( "ced77078-fd9f-4704-9f4f-66f070974d3d", "", context.GetTheme()), 21, 21, 59, 59);
         tpageTabferramentas = new GXTabPage(tctrlTabcontrol, "Ferramentas", 5, 29, 618, 252, UIFactory.getColor(220, 220, 220), UIFactory.getColor(0, 0, 0), 0, 0);
         bttBtntrntef = UIFactory.getGXButton(tpageTabferramentas.getGXPanel(), "Transação TEF", 190, 49, 236, 36, UIFactory.getFont("Arial", 0, 14));
         bttBtntrntef.setTooltip("Transação TEF");
         bttBtntrntef.addActionListener(this);
         bttBtntrntef.setFiresEvents(false);
         bttBtnadmtef = UIFactory.getGXButton(tpageTabferramentas.getGXPanel(), "Administrativo TEF", 190, 99, 236, 36, UIFactory.getFont("Arial", 0, 14));
         bttBtnadmtef.setTooltip("Administrativo TEF");
         bttBtnadmtef.addActionListener(this);
         bttBtnadmtef.setFiresEvents(false);
         bttButtoncontrol3 = UIFactory.getGXButton(tpageTabferramentas.getGXPanel(), "Parâmetros", 190, 149, 236, 36, UIFactory.getFont("Arial", 0, 14));
         bttButtoncontrol3.setTooltip("Parâmetros");
         bttButtoncontrol3.addActionListener(this);
         bttButtoncontrol3.setFiresEvents(false);
         bttButtoncontrol1 = UIFactory.getGXButton(tpageTabferramentas.getGXPanel(), "Sobre", 190, 199, 236, 36, UIFactory.getFont("Arial", 0, 14));
         bttButtoncontrol1.setTooltip("Sobre");
         bttButtoncontrol1.addActionListener(this);
         bttButtoncontrol1.setFiresEvents(false);
         imgImagecontrol1 = UIFactory.getGXImage(tpageTabferramentas.getGXPanel(), context.GetImagePath( "ced77078-fd9f-4704-9f4f-66f070974d3d", "", context.GetTheme()), 31, 39, 59, 59);
         // Tab order: the two message edits first, then the four buttons in the order they appear
         // on the Ferramentas tab.
         focusManager.setControlList(new IFocusableControl[] {
                 edtavMensagemvendedor ,
                 edtavMensagemcliente ,
                 bttBtntrntef ,
                 bttBtnadmtef ,
                 bttButtoncontrol3 ,
                 bttButtoncontrol1
         }) ;
      }

      public override void setFocusFirst( )
      {
         // Initial focus goes to the seller message edit, even though initialize disables both
         // edits.
         setFocus(edtavMensagemvendedor, true);
      }

      public override void reloadDynamicLists( int id )
      {
      }

      /// <summary>
      /// Pushes the two message variables into their edits. Refresh calls it after standAlone.
      /// </summary>
      public override void VariablesToControls( )
      {
         edtavMensagemvendedor.setValue( AV19MensagemVendedor);
         edtavMensagemcliente.setValue( AV18MensagemCliente);
      }

      /// <summary>
      /// Reads each edit into its variable and writes the same value straight back, so the control
      /// and the field hold identical text afterwards.
      /// </summary>
      public override void ControlsToVariables( )
      {
         AV19MensagemVendedor = edtavMensagemvendedor.getValue();
         edtavMensagemvendedor.setValue( AV19MensagemVendedor);
         AV18MensagemCliente = edtavMensagemcliente.getValue();
         edtavMensagemcliente.setValue( AV18MensagemCliente);
      }

      /// <summary>
      /// Run at the start of an event. Both variants copy the controls into the variables so the
      /// event works with the current on-screen text. The reset variant does nothing.
      /// </summary>
      protected void eventNoLevelContext( )
      {
         ControlsToVariables();
      }

      public override void eventLevelContext( )
      {
         ControlsToVariables();
      }

      protected void eventLevelResetContext( )
      {
      }

      protected void reloadGridRow( )
      {
      }

      /// <summary>
      /// Maps each button to its event: Administrativo TEF runs E15V012, Parâmetros runs E16V012,
      /// Sobre runs E17V012, and Transação TEF runs E14V012. At most one event runs per click, and
      /// any other source is ignored.
      /// </summary>
      public override void actionEventDispatch( Object eventSource )
      {
         if ( bttBtnadmtef.isEventSource(eventSource) ) {
            E15V012 ();
            return  ;
         }
         if ( bttButtoncontrol3.isEventSource(eventSource) ) {
            E16V012 ();
            return  ;
         }
         if ( bttButtoncontrol1.isEventSource(eventSource) ) {
            E17V012 ();
            return  ;
         }
         if ( bttBtntrntef.isEventSource(eventSource) ) {
            E14V012 ();
            return  ;
         }
      }

      /// <summary>
      /// Only the two message edits supply a cursor. Any other source leaves the current cursor
      /// unchanged.
      /// </summary>
      public override void setCurrentGXCursor( Object eventSource )
      {
         if ( edtavMensagemvendedor.isEventSource(eventSource) ) {
            setGXCursor( edtavMensagemvendedor.getGXCursor());
            return  ;
         }
         if ( edtavMensagemcliente.isEventSource(eventSource) ) {
            setGXCursor( edtavMensagemcliente.getGXCursor());
            return  ;
         }
      }

      public override void gotFocusEventDispatch( Object eventSource )
      {
      }

      public override void focusEventDispatch( Object eventSource )
      {
      }

      /// <summary>
      /// Copies the text of whichever message edit changed into its field, leaving the other field
      /// as it was.
      /// </summary>
      public override void updateAttributes( Object eventSource )
      {
         if ( edtavMensagemvendedor.isEventSource(eventSource) ) {
            AV19MensagemVendedor = edtavMensagemvendedor.getValue();
            return  ;
         }
         if ( edtavMensagemcliente.isEventSource(eventSource) ) {
            AV18MensagemCliente = edtavMensagemcliente.getValue();
            return  ;
         }
      }

      public override void itemEventDispatch( Object eventSource )
      {
      }

      public override void mouseEventDispatch( Object eventSource ,
                                               int modifier )
      {
      }

      public override bool keyEventDispatch( Object eventSource ,
                                             int keyCode )
      {
         // Enter-key handling is passed to triggerEventEnter. The result says whether the key was
         // consumed.
         if ( triggerEventEnter( eventSource, keyCode)) {
            return true;
         }
         return false ;
      }

      public override bool contextItemDispatch( Object eventSource ,
                                                String action )
      {
         return false;
      }

      public override bool menuActionPerformed( String action )
      {
         return false;
      }

      public void refreshArray( String array )
      {
      }

      public void refreshSDT( String name )
      {
      }

      /// <summary>
      /// Teardown, which may be reached from several early exits. The Exit event runs at most once
      /// because exitExecuted is checked and set first. It runs before threads stop and before the
      /// runtime and base cleanup, so printer closing and logging still have a live context.
      /// </summary>
      public override void cleanup( )
      {
         if ( ! exitExecuted )
         {
            exitExecuted = true;
            E13V012 ();
         }
         stopThreads();
         CloseOpenCursors();
         com.genexus.Application.cleanup(base.context, this, remoteHandle);
         base.cleanup( );
         // Connections are closed only by the standalone instance that created its own context.
         if ( IsMain )
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Allocates every object and string field before Start runs, so the routines never meet a
      /// null collection or request. It sets the program name used as the log prefix and today's
      /// date. It disables both message edits, so their text changes only through code.
      /// </summary>
      public override void initialize( )
      {
         // Holds one entry per processed card, or one entry for a single request. This whole
         // collection is what criararquivoretornotrntef writes to the return file.
         AV17InfoPagamento = new GxObjectCollection( context, "InfoPagamento.InfoPagamentoItem", "BeltaroDMSTEF", "SdtInfoPagamento_InfoPagamentoItem", "GeneXus.Programs");
         AV46InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
         AV27TextoLog = "";
         AV52Pgmname = "";
         Gx_date = DateTime.MinValue;
         AV21ParametrosDoSistema = new SdtParametrosDoSistema(context);
         AV19MensagemVendedor = "";
         AV29TipoDeErro = "";
         AV35ChrSepDecimaisTEF = "";
         AV24SolicitacaoTEF = new SdtSolicitacaoTEF(context);
         AV6Arquivo = new GxFile("");
         AV26TextoErro = "";
         AV20Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         GXt_char2 = "";
         AV7ArquivoTxt = "";
         AV37Message = new SdtMessages_Message(context);
         AV28TextoOperador = "";
         AV18MensagemCliente = "";
         AV42MensagemAdicUsuario = "";
         AV43Cartao = new SdtDadosCartao(context);
         AV31Directory = new GxDirectory("");
         reloadDynamicLists(0);
         /* GeneXus formulas. */
         Gx_date = DateTimeUtil.Today( context);
         context.Gx_err = 0;
         AV52Pgmname = "UBeltaroDMSTEF";
         Gx_date = DateTimeUtil.Today( context);
         AV52Pgmname = "UBeltaroDMSTEF";
         edtavMensagemvendedor.setEnabled( 0 );
         edtavMensagemcliente.setEnabled( 0 );
      }

      /// <summary>
      /// Set by S132 when the request file cannot be read, and set just before cleanup in the early
      /// exits. Callers check it after each subroutine call and return at once when it is true.
      /// </summary>
      protected bool returnInSub;
      /// <summary>
      /// 1-based position in AV17InfoPagamento of the entry being filled. It starts at 1 in Start,
      /// and only S162 advances it, once per extra card.
      /// </summary>
      protected short AV45Ind ;
      /// <summary>
      /// Last result of a file call or a Sleep call. Only the file results in the AdmTef event are
      /// tested, with nonzero meaning failure.
      /// </summary>
      protected short AV23Retorno ;
      protected short AV48QuantidadeCartoes ;
      protected int AV54GXV1 ;
      protected int AV55GXV2 ;
      protected int AV56GXV3 ;
      protected int AV57GXV4 ;
      protected int AV58GXV5 ;
      protected int AV59GXV6 ;
      protected String AV52Pgmname ;
      protected String AV29TipoDeErro ;
      /// <summary>
      /// Decimal separator for the card amounts: a comma or empty, chosen once in Start from the
      /// default manager.
      /// </summary>
      protected String AV35ChrSepDecimaisTEF ;
      protected String GXt_char2 ;
      protected DateTime Gx_date ;
      /// <summary>
      /// AV13FinalizarAplicacao makes Start close the printer and exit after a command-line
      /// request. AV36EncerradaImpressora records that the printer is already closed, so the Exit
      /// event skips that step.
      /// </summary>
      protected bool AV13FinalizarAplicacao ;
      protected bool AV36EncerradaImpressora ;
      protected bool AV22PodeExecutarAplicacao ;
      protected bool GXt_boolean1 ;
      /// <summary>
      /// Modes chosen from the command-line argument in Start: pending-only for "TRATARPENDENCIA"
      /// in any letter case, and tools mode for a blank argument.
      /// </summary>
      protected bool AV41SomenteTratarPendencias ;
      protected bool AV10ChamadaFerramentas ;
      protected bool AV14ForcarParametrizacao ;
      protected bool AV40RetornoOk ;
      protected bool AV15GerarConfirmacaoTEF ;
      protected bool AV16GerarNaoConfirmacaoTEF ;
      /// <summary>
      /// State of the per-card loop in S162: whether the request had more than one card, whether
      /// the last card attempt failed, and whether the current card should keep being requested.
      /// </summary>
      protected bool AV47MultiplosCartoes ;
      protected bool AV44ErroStatusTransacao ;
      protected bool AV49ContinuaRecebimento ;
      protected bool AV9AtualizaValor ;
      /// <summary>
      /// Path of the request file. After the called programs and the AdmTef event run, it may hold
      /// a rewritten or temporary path, and execute returns it to the caller.
      /// </summary>
      protected String AV8ArqXMLChamadaTEF ;
      protected String AV27TextoLog ;
      protected String AV19MensagemVendedor ;
      protected String AV26TextoErro ;
      protected String AV7ArquivoTxt ;
      protected String AV28TextoOperador ;
      protected String AV18MensagemCliente ;
      protected String AV42MensagemAdicUsuario ;
      protected new IGxContext context ;
      protected bool IsMain ;
      protected String aP0_ArqXMLChamadaTEF ;
      /// <summary>
      /// Argument buffer shared by every ClassLoader.Execute call. Outputs must be read from it
      /// right after the call that filled it, because the next call replaces the array.
      /// </summary>
      protected Object[] args ;
      protected GxFile AV6Arquivo ;
      protected GxDirectory AV31Directory ;
      protected GXPanel GXPanel1 ;
      protected ILabel lblLabelcontrol3 ;
      protected ILabel lblTxbrodape ;
      protected IGXImage imgImagecontrol3 ;
      protected GXTabControl tctrlTabcontrol ;
      protected GXTabPage tpageTabtef ;
      protected GUIObjectString edtavMensagemvendedor ;
      protected GUIObjectString edtavMensagemcliente ;
      protected ILabel lblLabelcontrol4 ;
      protected ILabel lblLabelcontrol5 ;
      protected IGXImage imgImagecontrol2 ;
      protected GXTabPage tpageTabferramentas ;
      protected IGXButton bttBtntrntef ;
      protected IGXButton bttBtnadmtef ;
      protected IGXButton bttButtoncontrol3 ;
      protected IGXButton bttButtoncontrol1 ;
      protected IGXImage imgImagecontrol1 ;
      [ObjectCollection(ItemType=typeof( SdtInfoPagamento_InfoPagamentoItem ))]
      protected IGxCollection AV17InfoPagamento ;
      [ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
      protected IGxCollection AV20Messages ;
      protected SdtDadosCartao AV43Cartao ;
      /// <summary>
      /// Working payment item. It refers either to an entry of AV17InfoPagamento or to the object a
      /// called program returned in its place.
      /// </summary>
      protected SdtInfoPagamento_InfoPagamentoItem AV46InfoPagamentoItem ;
      protected SdtMessages_Message AV37Message ;
      /// <summary>
      /// System parameters. They are loaded in Start and may be replaced by the pending,
      /// parameters, pending-transactions and rollback calls. Later steps always use the latest
      /// value.
      /// </summary>
      protected SdtParametrosDoSistema AV21ParametrosDoSistema ;
      protected SdtSolicitacaoTEF AV24SolicitacaoTEF ;
   }

}
