/*
 * Runs a modal settings panel that loads the stored system parameters into its controls and lets
 * the user edit the payment manager, the return directory and the receipt printer. The user then
 * either saves these settings or runs a test print. GXStart calls E12V0A2, which loads the
 * settings and fills the printer list. S112 then enables, hides, greys or clears the printer
 * fields according to the chosen brand and connection type. Each button and item handler first
 * calls eventLevelContext, which copies every control into its AV variable, so the handlers work
 * on the on-screen values. Loading, saving, logging and printer work are done by other programs,
 * reached by name through ClassLoader.Execute.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using com.genexus;
using com.genexus.ui;
using com.genexus.uifactory;
namespace GeneXus.Programs {
   /// <summary>
   /// A GXWorkpanel subclass. The base class calls the overrides below for form metadata, layout
   /// (screen), start-up (GXStart) and event dispatch, and they route into the E*V0A2 handlers and
   /// S112.
   /// </summary>
   public class parametros : GXWorkpanel
   {
      /// <summary>
      /// Used when the panel runs on its own. It builds its own context, loads the data stores into
      /// it and sets IsMain, so cleanup later closes that context's connections.
      /// </summary>
      public parametros( int hnd ,ModelContext jContext ) : base(hnd, jContext)
      {
         // A fresh context is created because none is passed in. The two constructors below reuse
         // the caller's context instead.
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Used when another program opens the panel. It shares the caller's context, and IsMain is
      /// false so cleanup leaves the caller's connections open.
      /// </summary>
      public parametros( GeneXus.Application.IGxContext context ) : base(-1, null)
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Same as the previous constructor but also hands the window handle and ModelContext to the
      /// base class.
      /// </summary>
      public parametros( GeneXus.Application.IGxContext context ,
                      int hnd ,
                      ModelContext jContext ) : base(hnd, jContext)
      {
         this.context = context;
         IsMain = false;
      }

      public override string getObjectName( )
      {
         return "Parametros";
      }

      public override string getFrmTitle( )
      {
         return "Parâmetros";
      }

      public override GXMenuBar getMenuBar( )
      {
         return null;
      }

      public override int getFrmTop( )
      {
         return 0;
      }

      public override int getFrmLeft( )
      {
         return 0;
      }

      /// <summary>
      /// The width and height match the 787 by 260 GXPanel that screen() creates.
      /// </summary>
      public override int getFrmWidth( )
      {
         return 787;
      }

      public override int getFrmHeight( )
      {
         return 260;
      }

      public override string getHelpId( )
      {
         return "HLP_Parametros.htm";
      }

      public override int getFrmBackground( )
      {
         return UIFactory.getColor(15);
      }

      public override int getFrmForeground( )
      {
         return UIFactory.getColor(8);
      }

      public override bool isMainProgram( )
      {
         return IsMain;
      }

      /// <summary>
      /// The form is always modal. The caller waits until Confirm, Cancel or a failed manager check
      /// closes it through cleanup.
      /// </summary>
      override public bool isModal( )
      {
         return true;
      }

      protected bool hasDBAccess( )
      {
         return false;
      }

      public override int getRefreshTimeout( )
      {
         return 0;
      }

      public override bool getRefreshTimeoutAlways( )
      {
         return true;
      }

      public override bool getPaintAfterStart( )
      {
         return true;
      }

      public override int getBorderStyle( )
      {
         return 3;
      }

      /// <summary>
      /// The maximise and minimise buttons are turned off while the control box stays on, so the
      /// window keeps its fixed size.
      /// </summary>
      public override bool getMaxButton( )
      {
         return false;
      }

      public override bool getMinButton( )
      {
         return false;
      }

      public override bool getCtrlBox( )
      {
         return true;
      }

      public override bool getShowInTaskbar( )
      {
         return false;
      }

      public override string getFormIcon( )
      {
         return "";
      }

      public override bool getAutocenter(  )
      {
         return true;
      }

      public override bool hasStatusBar( )
      {
         return true;
      }

      /// <summary>
      /// Public entry point. executePrivate calls start() from the base class, which drives screen,
      /// initialize and GXStart.
      /// </summary>
      public void execute( )
      {
         executePrivate();
      }

      void executePrivate( )
      {
         start();
      }

      /// <summary>
      /// Runs on every refresh through GXRefreshCommand. It only reaches E11V0A2, which calls the
      /// empty nextLoad, so a refresh does not reload the settings.
      /// </summary>
      public override void standAlone( )
      {
         /* Execute user event: E11V0A2 */
         E11V0A2 ();
      }

      /// <summary>
      /// Reads the controls into the variables first, then re-runs standAlone and writes the
      /// variables back. Any variable change made in between shows on screen.
      /// </summary>
      public override void GXRefresh( )
      {
         ControlsToVariables();
         GXRefreshCommand();
      }

      protected void GXRefreshCommand()
      {
         standAlone();
         VariablesToControls();
      }

      /// <summary>
      /// Start-up hook. E12V0A2 loads the settings. If returnInSub was set during the load, the
      /// panel is cleaned up and closed before the user sees it.
      /// </summary>
      public override void GXStart( )
      {
         E12V0A2();
         if ( returnInSub )
         {
            if ( canCleanup() )
            {
               returnInSub = true;
               cleanup();
            }
            return;
         }
      }

      /// <summary>
      /// Start-up load. It fetches the stored settings, copies each field into its AV variable and
      /// control, fills the Windows printer combo from a text file, then calls S112 so field states
      /// match the loaded brand and connection.
      /// </summary>
      protected void E12V0A2( )
      {
      eventNoLevelContext();
      // args is passed in and read back. After the call, a two-element array is taken as the
      // callee's output, giving the loaded settings object and the AV7ForcarParametrizacao flag.
      args = new Object[] {AV13ParametrosSistema, AV7ForcarParametrizacao} ;
      GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.carregarparametrosdosistema", new Object[] {context, remoteHandle, base.context}, "execute", args);
      // The results are copied back only when the array still has both elements. Otherwise the
      // object built in initialize is kept.
      if ( ( args != null ) && ( args.Length == 2 ) )
      {
         AV13ParametrosSistema = (SdtParametrosDoSistema)(args[0]) ;
         AV7ForcarParametrizacao = (bool)(args[1]) ;
      }
      // Every loaded value is set on its control as soon as it is read, so the screen matches the
      // variables even before the first refresh.
      AV9GerenciadorPadrao = AV13ParametrosSistema.gxTpr_Gerenciadorpadrao;
      cmbavGerenciadorpadrao.setValue( AV9GerenciadorPadrao);
      // Runs an external program through the shell with a listing argument. The next line opens a
      // text file for reading with a 1024 record length, empty delimiters and UTF-8 BOM encoding.
      AV21Retorno = (short)(GeneXus.Utils.GXUtil.Shell("\"C:\\Beltaro Sistemas\\BeltaroDMSTEF\\bin\\TextFilePrn.exe\" listaimpressoras", 1)) ;
      AV21Retorno = context.FileIOInstance.dfropen("C:\\BeltaroDMSTEF\\listaimpressoras.txt", 1024, "", "", "UTF-8 BOM");
      // A non-zero dfropen result means the file could not be opened. The user gets a message, a
      // log line is written, and the printer combo stays without items.
      if ( AV21Retorno != 0 )
      {
         AV24TextoLog = "Erro ao abrir arquivo C:\\BeltaroDMSTEF\\listaimpressoras.txt.";
         GXutil.msg( me(), AV24TextoLog);
         // The log text is prefixed with the program name in brackets. AV30Pgmname is set in
         // initialize, so the entry starts with "[Parametros]: ERRO = ".
         AV24TextoLog = "[" + AV30Pgmname + "]: ERRO = " + AV24TextoLog;
         args = new Object[] {AV24TextoLog} ;
         GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, base.context}, "execute", args);
      }
      else
      {
         ((GXComboBox)cmbavDescricaoimpressora.getGXComponent()).addItem("", "", AV27Pos);
         // An empty item is added before the loop, so the combo always has a blank choice. dfrnext
         // returns 0 while another record is available, and each record adds one item whose value
         // and text are both the printer name.
         while ( context.FileIOInstance.dfrnext() == 0 )
         {
            // dfrgtxt reads the current record's text into AV26NomeImp, up to 100 characters. Its
            // status goes to AV21Retorno and is not checked inside the loop.
            GXt_int1 = context.FileIOInstance.dfrgtxt(out AV26NomeImp, 100) ;
            AV21Retorno = GXt_int1;
            ((GXComboBox)cmbavDescricaoimpressora.getGXComponent()).addItem(AV26NomeImp, AV26NomeImp, AV27Pos);
         }
         // The file is closed only on the branch where it was opened.
         AV21Retorno = context.FileIOInstance.dfrclose() ;
      }
      // From here every field of the settings object and its nested printer object is mirrored
      // into a variable and control. E13V0A2 and E20V0A2 later write these same variables back
      // into the object.
      AV5CieloPremia = AV13ParametrosSistema.gxTpr_Cielopremia;
      chkavCielopremia.setValue( AV5CieloPremia);
      AV6DirRetornoTef = AV13ParametrosSistema.gxTpr_Retornotefdms;
      edtavDirretornotef.setValue( AV6DirRetornoTef);
      AV11MarcaImpressora = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca;
      cmbavMarcaimpressora.setValue( AV11MarcaImpressora);
      AV12ModeloImpressora = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Modelo;
      cmbavModeloimpressora.setValue( AV12ModeloImpressora);
      AV15TaxaTransmissao = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Taxatransmissao;
      cmbavTaxatransmissao.setValue( AV15TaxaTransmissao);
      AV16TipoConexao = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Tipoconexao;
      cmbavTipoconexao.setValue( AV16TipoConexao);
      AV22DiretoImpressora = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao;
      chkavDiretoimpressora.setValue( AV22DiretoImpressora);
      AV14PortaImpressora = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Porta;
      edtavPortaimpressora.setValue( AV14PortaImpressora);
      AV25DescricaoImpressora = AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows;
      cmbavDescricaoimpressora.setValue( AV25DescricaoImpressora);
      // Applies the brand and connection rules to the freshly loaded values. S112 may clear the
      // model, connection, port or baud rate if the loaded brand does not use them.
      S112 ();
      if ( returnInSub )
      {
         if ( canCleanup() )
         {
            returnInSub = true;
            cleanup();
         }
         return;
      }
      // Clears the status bar once loading has finished.
      base.context.msgStatus("");
      }

      /// <summary>
      /// Confirm handler. It validates the manager and the return directory in order, stopping at
      /// the first failure. If all checks pass it saves the settings, initializes the printer and
      /// closes the panel.
      /// </summary>
      protected void E13V0A2( )
      {
         eventLevelContext();
         // Only two manager codes are accepted. Any other choice shows a message and closes the
         // panel without saving, unlike the directory checks below, which keep the panel open.
         if ( ! ( ( StringUtil.StrCmp(AV9GerenciadorPadrao, "D_TEF_DLL") == 0 ) || ( StringUtil.StrCmp(AV9GerenciadorPadrao, "SITEF") == 0 ) ) )
         {
            GXutil.msg( me(), "Sistema liberado somente para D-TEF e SiTef!");
            if ( canCleanup() )
            {
               returnInSub = true;
               cleanup();
            }
            return;
         }
         // RTrim makes a directory of only spaces count as empty.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV6DirRetornoTef)) )
         {
            GXutil.msg( me(), "Selecione o diretório de retorno TEF!");
         }
         else
         {
            // Trim and Upper apply before the comparison, so " c:\ " is also rejected as the drive
            // root. "C:\TEF" passes this check.
            if ( StringUtil.StrCmp(StringUtil.Trim( StringUtil.Upper( AV6DirRetornoTef)), "C:\\") == 0 )
            {
               GXutil.msg( me(), "O diretório de retorno TEF não pode ser o 'C:\\'!");
            }
            else
            {
               // StringSearch returns the 1-based position of the first space, or 0. For "C:\RET
               // TEF" it returns 7, so the directory is rejected.
               if ( StringUtil.StringSearch( AV6DirRetornoTef, " ", 1) > 0 )
               {
                  GXutil.msg( me(), "O diretório de retorno TEF não pode conter espaços!");
               }
               else
               {
                  // The manager code is trimmed before it is stored. The directory is formatted
                  // and right-trimmed, and the port is trimmed, so stray spaces from the controls
                  // are not saved.
                  AV13ParametrosSistema.gxTpr_Gerenciadorpadrao = StringUtil.Trim( AV9GerenciadorPadrao);
                  AV13ParametrosSistema.gxTpr_Cielopremia = AV5CieloPremia;
                  AV13ParametrosSistema.gxTpr_Retornotefdms = StringUtil.RTrim( context.localUtil.Format( AV6DirRetornoTef, ""));
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca = AV11MarcaImpressora;
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Modelo = AV12ModeloImpressora;
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Porta = StringUtil.Trim( AV14PortaImpressora);
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Taxatransmissao = AV15TaxaTransmissao;
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Tipoconexao = AV16TipoConexao;
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao = AV22DiretoImpressora;
                  AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows = AV25DescricaoImpressora;
                  args = new Object[] {AV13ParametrosSistema} ;
                  // Saves the whole settings object. The printer is initialized only after this,
                  // from the nested printer object that was just written.
                  GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gravarparametrosdosistema", new Object[] {context, remoteHandle, base.context}, "execute", args);
                  // The second argument, true, is passed the same way here and in the test-print
                  // path.
                  args = new Object[] {AV13ParametrosSistema.gxTpr_Impressora, true} ;
                  GeneXus.Metadata.ClassLoader.Execute("impressora", "GeneXus.Programs.inicializarimpressora", new Object[] {context, remoteHandle, base.context}, "execute", args);
                  // A successful save closes the panel. eventLevelResetContext at the end is
                  // reached only when a directory message was shown and the panel stays open.
                  if ( canCleanup() )
                  {
                     returnInSub = true;
                     cleanup();
                  }
                  return;
               }
            }
         }
         eventLevelResetContext();
      }

      /// <summary>
      /// Cancel closes without saving.
      /// </summary>
      protected void E14V0A2( )
      {
         // The controls are still copied into the variables, but this handler closes the panel
         // without reading them.
         eventLevelContext();
         /* 'Cancelar' Routine */
         if ( canCleanup() )
         {
            returnInSub = true;
            cleanup();
         }
      }

      /// <summary>
      /// Manager selection changed. S112 re-applies the printer field rules, although they depend
      /// only on brand, connection and the direct-print flag.
      /// </summary>
      protected void E15V0A2( )
      {
         eventLevelContext();
         /* Gerenciadorpadrao_Click Routine */
         S112 ();
         if ( returnInSub )
         {
            if ( canCleanup() )
            {
               returnInSub = true;
               cleanup();
            }
            return;
         }
      }

      /// <summary>
      /// Brand selection changed. The connection type, port and baud rate are reset before S112, so
      /// values chosen for the previous brand do not carry over.
      /// </summary>
      protected void E16V0A2( )
      {
         eventLevelContext();
         /* Marcaimpressora_Click Routine */
         AV16TipoConexao = 0;
         cmbavTipoconexao.setValue( AV16TipoConexao);
         AV14PortaImpressora = "";
         edtavPortaimpressora.setValue( AV14PortaImpressora);
         AV15TaxaTransmissao = 0;
         cmbavTaxatransmissao.setValue( AV15TaxaTransmissao);
         // S112 runs after the reset, so with brand 0 it sees connection type 0 and enables the
         // port and baud fields. With brands 1 and 2 it keeps them disabled.
         S112 ();
         if ( returnInSub )
         {
            if ( canCleanup() )
            {
               returnInSub = true;
               cleanup();
            }
            return;
         }
         eventLevelResetContext();
      }

      /// <summary>
      /// Connection type changed. The port and baud rate are cleared so that S112 can re-enable
      /// only the fields the new type uses, starting empty.
      /// </summary>
      protected void E17V0A2( )
      {
         eventLevelContext();
         /* Tipoconexao_Click Routine */
         AV14PortaImpressora = "";
         edtavPortaimpressora.setValue( AV14PortaImpressora);
         AV15TaxaTransmissao = 0;
         cmbavTaxatransmissao.setValue( AV15TaxaTransmissao);
         S112 ();
         if ( returnInSub )
         {
            if ( canCleanup() )
            {
               returnInSub = true;
               cleanup();
            }
            return;
         }
         eventLevelResetContext();
      }

      /// <summary>
      /// Direct-print checkbox changed. "S" greys and disables the Windows printer combo because
      /// the default printer is used. Any other value enables it in black.
      /// </summary>
      protected void E18V0A2( )
      {
         eventLevelContext();
         /* Diretoimpressora_Click Routine */
         if ( StringUtil.StrCmp(AV22DiretoImpressora, "S") == 0 )
         {
            cmbavDescricaoimpressora.setEnabled( 0);
            cmbavDescricaoimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
         }
         else
         {
            cmbavDescricaoimpressora.setEnabled( 1);
            cmbavDescricaoimpressora.setIForeground(UIFactory.getColor(0, 0, 0));
         }
         eventLevelResetContext();
      }

      /// <summary>
      /// Central field-state rule, called after load and after manager, brand or connection
      /// changes. It hides the extra checkboxes and the Windows printer combo by default, shows
      /// them again only for brand 2, and then enables or clears the model, connection, port and
      /// baud fields according to brand and connection type.
      /// </summary>
      protected void S112( )
      {
         // The promotion checkbox is always disabled and hidden here, and no branch below shows it
         // again.
         chkavCielopremia.setEnabled( 0);
         chkavCielopremia.setVisible( 0);
         chkavDiretoimpressora.setEnabled( 0);
         chkavDiretoimpressora.setVisible( 0);
         cmbavDescricaoimpressora.setVisible( 0);
         lblLblmodeloimpressorawindows.setGXVisible(0);
         // Applies the same rule as E18V0A2, so the Windows printer combo state is correct after
         // load even if the checkbox never fires an event.
         if ( StringUtil.StrCmp(AV22DiretoImpressora, "S") == 0 )
         {
            cmbavDescricaoimpressora.setEnabled( 0);
            cmbavDescricaoimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
         }
         else
         {
            cmbavDescricaoimpressora.setEnabled( 1);
            cmbavDescricaoimpressora.setIForeground(UIFactory.getColor(0, 0, 0));
         }
         // Brand 0 sets AV19HabilitarCamposBematech true, and brands 1 and 2 set it false. Any
         // other brand value leaves the flag as it was on the previous call.
         if ( AV11MarcaImpressora == 0 )
         {
            lblLblmodeloimpressora.setIForeground(UIFactory.getColor(0, 0, 0));
            AV19HabilitarCamposBematech = true;
         }
         else if ( AV11MarcaImpressora == 1 )
         {
            lblLblmodeloimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
            AV19HabilitarCamposBematech = false;
         }
         else if ( AV11MarcaImpressora == 2 )
         {
            chkavDiretoimpressora.setEnabled( 1);
            chkavDiretoimpressora.setVisible( 1);
            cmbavDescricaoimpressora.setVisible( 1);
            lblLblmodeloimpressorawindows.setGXVisible(1);
            lblLblmodeloimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
            AV19HabilitarCamposBematech = false;
         }
         // When the flag is false, the model, connection type, port and baud rate are greyed,
         // disabled and reset to 0 or empty, so these values are stored blank for brands 1 and 2.
         if ( ! AV19HabilitarCamposBematech )
         {
            cmbavModeloimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
            cmbavModeloimpressora.setEnabled( 0);
            AV12ModeloImpressora = 0;
            cmbavModeloimpressora.setValue( AV12ModeloImpressora);
            lblLbltipoconecao.setIForeground(UIFactory.getColor(128, 128, 128));
            cmbavTipoconexao.setIForeground(UIFactory.getColor(128, 128, 128));
            cmbavTipoconexao.setEnabled( 0);
            AV16TipoConexao = 0;
            cmbavTipoconexao.setValue( AV16TipoConexao);
            lblLblporta.setIForeground(UIFactory.getColor(128, 128, 128));
            edtavPortaimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
            edtavPortaimpressora.setEnabled( 0);
            AV14PortaImpressora = "";
            edtavPortaimpressora.setValue( AV14PortaImpressora);
            lblLbltaxatransmissao.setIForeground(UIFactory.getColor(128, 128, 128));
            cmbavTaxatransmissao.setIForeground(UIFactory.getColor(128, 128, 128));
            cmbavTaxatransmissao.setEnabled( 0);
            AV15TaxaTransmissao = 0;
            cmbavTaxatransmissao.setValue( AV15TaxaTransmissao);
         }
         else
         {
            // Connection types: 2 disables both port and baud; 0 enables both; 1 and 3 enable the
            // port and disable baud. The port label text changes to match each type.
            if ( AV16TipoConexao == 2 )
            {
               lblLblporta.setCaption("Porta de Comunicação (ou IP)");
               edtavPortaimpressora.setEnabled( 0);
               cmbavTaxatransmissao.setEnabled( 0);
            }
            else if ( AV16TipoConexao == 0 )
            {
               lblLblporta.setCaption("Porta (COMn)");
               edtavPortaimpressora.setEnabled( 1);
               cmbavTaxatransmissao.setEnabled( 1);
            }
            else if ( AV16TipoConexao == 1 )
            {
               lblLblporta.setCaption("Porta (LPTn)");
               edtavPortaimpressora.setEnabled( 1);
               cmbavTaxatransmissao.setEnabled( 0);
            }
            else if ( AV16TipoConexao == 3 )
            {
               lblLblporta.setCaption("Endereço IP");
               edtavPortaimpressora.setEnabled( 1);
               cmbavTaxatransmissao.setEnabled( 0);
            }
            cmbavModeloimpressora.setIForeground(UIFactory.getColor(0, 0, 0));
            cmbavModeloimpressora.setEnabled( 1);
            lblLbltipoconecao.setIForeground(UIFactory.getColor(0, 0, 0));
            cmbavTipoconexao.setIForeground(UIFactory.getColor(0, 0, 0));
            cmbavTipoconexao.setEnabled( 1);
            // Colour follows the enabled state set just above. A disabled port is also emptied.
            // For example, type 2 ends with an empty port and baud 0.
            if ( edtavPortaimpressora.getEnabled() != 0 )
            {
               lblLblporta.setIForeground(UIFactory.getColor(0, 0, 0));
               edtavPortaimpressora.setIForeground(UIFactory.getColor(0, 0, 0));
            }
            else
            {
               lblLblporta.setIForeground(UIFactory.getColor(128, 128, 128));
               edtavPortaimpressora.setIForeground(UIFactory.getColor(128, 128, 128));
               AV14PortaImpressora = "";
               edtavPortaimpressora.setValue( AV14PortaImpressora);
            }
            // A disabled baud rate is reset to 0. Types 1, 2 and 3 therefore always store baud 0,
            // and only type 0 keeps 9600 or 115200.
            if ( cmbavTaxatransmissao.getEnabled() != 0 )
            {
               lblLbltaxatransmissao.setIForeground(UIFactory.getColor(0, 0, 0));
               cmbavTaxatransmissao.setIForeground(UIFactory.getColor(0, 0, 0));
            }
            else
            {
               lblLbltaxatransmissao.setIForeground(UIFactory.getColor(128, 128, 128));
               cmbavTaxatransmissao.setIForeground(UIFactory.getColor(128, 128, 128));
               AV15TaxaTransmissao = 0;
               cmbavTaxatransmissao.setValue( AV15TaxaTransmissao);
            }
         }
      }

      /// <summary>
      /// Directory button handler. The directory edit is disabled in initialize, so this is the way
      /// the user sets AV6DirRetornoTef.
      /// </summary>
      protected void E19V0A2( )
      {
         eventLevelContext();
         /* Btnslecionardiretorio_Click Routine */
         GXt_int2 = 0;
         // The directory dialog opens at C:\ and writes the chosen path straight into
         // AV6DirRetornoTef. GXt_int2 receives the dialog's status, which is not checked.
         GeneXus.Windows.GxCommonDialogs.GxSelDir( out AV6DirRetornoTef, "C:\\", "", out GXt_int2) ;
         edtavDirretornotef.setValue( AV6DirRetornoTef);
         eventLevelResetContext();
      }

      /// <summary>
      /// Test print. It keeps a clone of the settings and copies the on-screen values into the live
      /// object. It then saves it, initializes the printer and prints a header plus three lines
      /// through the path for the selected brand. Finally it restores the clone.
      /// </summary>
      protected void E20V0A2( )
      {
         eventLevelContext();
         /* Btntestarimpressao_Click Routine */
         AV21Retorno = 0;
         /* Asignar el SdTInstance a otro SdTInstance */
         AV20ParametrosSistemaOld = (SdtParametrosDoSistema)(AV13ParametrosSistema.Clone());
         // Test print saves the on-screen values and initialises the printer without the manager
         // and directory checks that Confirm makes, so a blank or space-containing directory is
         // written here too. The Windows printer name is not assigned in this block. For brand 2
         // it is set only in the brand 2 branch below, after the save and the initialisation.
         AV13ParametrosSistema.gxTpr_Gerenciadorpadrao = StringUtil.Trim( AV9GerenciadorPadrao);
         // AV21Retorno was set to 0 at the start of the handler. If the brand is none of 0, 1 or
         // 2, it stays 0 and the error message below is shown.
         AV13ParametrosSistema.gxTpr_Cielopremia = AV5CieloPremia;
         AV13ParametrosSistema.gxTpr_Retornotefdms = StringUtil.RTrim( context.localUtil.Format( AV6DirRetornoTef, ""));
         AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca = AV11MarcaImpressora;
         AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Modelo = AV12ModeloImpressora;
         AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Porta = StringUtil.Trim( AV14PortaImpressora);
         AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Taxatransmissao = AV15TaxaTransmissao;
         AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Tipoconexao = AV16TipoConexao;
         AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao = AV22DiretoImpressora;
         args = new Object[] {AV13ParametrosSistema} ;
         GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gravarparametrosdosistema", new Object[] {context, remoteHandle, base.context}, "execute", args);
         args = new Object[] {AV13ParametrosSistema.gxTpr_Impressora, true} ;
         GeneXus.Metadata.ClassLoader.Execute("impressora", "GeneXus.Programs.inicializarimpressora", new Object[] {context, remoteHandle, base.context}, "execute", args);
         // Brand 0 prints four lines one call at a time. Each line is sent only if the previous
         // call returned 1. If the second call returns 0, lines two and three are skipped and
         // AV21Retorno ends at 0.
         if ( AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca == 0 )
         {
            AV21Retorno = (short)(AV17DLLBematech.bematechtx("Teste de impressão do Beltaro DMS TEF"+StringUtil.NewLine())) ;
            if ( AV21Retorno == 1 )
            {
               AV21Retorno = (short)(AV17DLLBematech.bematechtx("Linha1"+StringUtil.NewLine())) ;
               if ( AV21Retorno == 1 )
               {
                  AV21Retorno = (short)(AV17DLLBematech.bematechtx("Linha2"+StringUtil.NewLine())) ;
                  if ( AV21Retorno == 1 )
                  {
                     AV21Retorno = (short)(AV17DLLBematech.bematechtx("Linha3"+StringUtil.NewLine())) ;
                  }
               }
            }
         }
         else if ( AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca == 1 )
         {
            // Brand 1 follows the same chain rule as brand 0, passing 0 as the second argument to
            // each call.
            AV21Retorno = (short)(AV18DLLDaruma.iimprimirtexto_dual_darumaframework("Teste de impressão do Beltaro DMS TEF"+StringUtil.NewLine(), 0)) ;
            if ( AV21Retorno == 1 )
            {
               AV21Retorno = (short)(AV18DLLDaruma.iimprimirtexto_dual_darumaframework("Linha1"+StringUtil.NewLine(), 0)) ;
               if ( AV21Retorno == 1 )
               {
                  AV21Retorno = (short)(AV18DLLDaruma.iimprimirtexto_dual_darumaframework("Linha2"+StringUtil.NewLine(), 0)) ;
                  if ( AV21Retorno == 1 )
                  {
                     AV21Retorno = (short)(AV18DLLDaruma.iimprimirtexto_dual_darumaframework("Linha3"+StringUtil.NewLine(), 0)) ;
                  }
               }
            }
         }
         else if ( AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca == 2 )
         {
            // Brand 2 sends all four lines as one text. Line breaks come from StringUtil.NewLine.
            AV23Texto = "Teste de impressão do Beltaro DMS TEF" + StringUtil.NewLine() + "Linha1" + StringUtil.NewLine() + "Linha2" + StringUtil.NewLine() + "Linha3" + StringUtil.NewLine();
            // The Windows printer name is taken from the combo here, after the settings have
            // already been saved and the printer initialized.
            AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows = StringUtil.Trim( AV25DescricaoImpressora);
            // Direct printing to the default printer ("S") and a non-empty printer name both go
            // through the same procedure with the full settings. Only an empty name with direct
            // printing off uses the text-only procedure.
            if ( StringUtil.StrCmp(AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao, "S") == 0 )
            {
               args = new Object[] {AV13ParametrosSistema, AV23Texto} ;
               GeneXus.Metadata.ClassLoader.Execute("procedures", "GeneXus.Programs.imprimirwindowspadraoviatef", new Object[] {context, remoteHandle, base.context}, "execute", args);
            }
            else
            {
               if ( StringUtil.StrCmp(StringUtil.Trim( AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows), "") != 0 )
               {
                  args = new Object[] {AV13ParametrosSistema, AV23Texto} ;
                  GeneXus.Metadata.ClassLoader.Execute("procedures", "GeneXus.Programs.imprimirwindowspadraoviatef", new Object[] {context, remoteHandle, base.context}, "execute", args);
               }
               else
               {
                  args = new Object[] {AV23Texto} ;
                  GeneXus.Metadata.ClassLoader.Execute("tef", "GeneXus.Programs.imprimirwindowsviatef", new Object[] {context, remoteHandle, base.context}, "execute", args);
               }
            }
         }
         // Only brands 0 and 1 check the print result. Brand 2 reports neither success nor
         // failure.
         if ( AV13ParametrosSistema.gxTpr_Impressora.gxTpr_Marca != 2 )
         {
            // A final result of 1 means every line printed, and the nested printer object is
            // passed on to the next printer program.
            if ( AV21Retorno == 1 )
            {
               args = new Object[] {AV13ParametrosSistema.gxTpr_Impressora} ;
               GeneXus.Metadata.ClassLoader.Execute("impressora", "GeneXus.Programs.acionarguilhotinaimpressora", new Object[] {context, remoteHandle, base.context}, "execute", args);
            }
            else
            {
               // Any other result, including a chain that stopped early, shows the parametrisation
               // error.
               GXutil.msg( me(), "Erro na impressão!"+StringUtil.NewLine()+"Verifique a parametrização.");
            }
         }
         /* Asignar el SdTInstance a otro SdTInstance */
         AV13ParametrosSistema = AV20ParametrosSistemaOld;
         // The settings are written a second time after AV13ParametrosSistema is set back from
         // the copy taken in AV20ParametrosSistemaOld, so a test leaves the stored settings as
         // they were. Confirm remains the path that validates before saving.
         args = new Object[] {AV13ParametrosSistema} ;
         GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gravarparametrosdosistema", new Object[] {context, remoteHandle, base.context}, "execute", args);
         eventLevelResetContext();
      }

      /// <summary>
      /// Empty load step that E11V0A2 calls on each refresh.
      /// </summary>
      protected void nextLoad( )
      {
      }

      protected void E11V0A2( )
      {
         nextLoad();
      }

      /// <summary>
      /// Builds the form: one GXPanel, ten data controls each bound by name to an AV variable, four
      /// buttons, eight labels, and the tab order.
      /// </summary>
      public override void screen()
      {
         GXPanel1 = new GXPanel(this, 10, 10, 787, 260);
         setIBackground(UIFactory.getColor(15));
         setIForeground(UIFactory.getColor(8));
         GXPanel1.setPixelsPerInch(96, 96);
         GXPanel1.refreshFrame();
         // The manager combo stores a code and shows a caption. In the last item the stored code
         // and the shown caption differ.
         cmbavGerenciadorpadrao = new GUIObjectString( new GXComboBox(GXPanel1), GXPanel1, 192, 25, 153, 19, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV9GerenciadorPadrao");
         ((GXComboBox)cmbavGerenciadorpadrao.getGXComponent()).addItem("TEF_DIAL", "TEF_DIAL");
         ((GXComboBox)cmbavGerenciadorpadrao.getGXComponent()).addItem("SITEF", "SITEF");
         ((GXComboBox)cmbavGerenciadorpadrao.getGXComponent()).addItem("TEF_DISC", "TEF_DISC");
         ((GXComboBox)cmbavGerenciadorpadrao.getGXComponent()).addItem("HIPERLINK", "HIPERLINK");
         ((GXComboBox)cmbavGerenciadorpadrao.getGXComponent()).addItem("D_TEF_DLL", "D-TEF");
         cmbavGerenciadorpadrao.addFocusListener(this);
         cmbavGerenciadorpadrao.addItemListener(this);
         cmbavGerenciadorpadrao.getGXComponent().setHelpId("HLP_Parametros.htm");
         // Short checkbox that stores 1 when checked and 0 when clear, which matches the 0 set in
         // initialize.
         chkavCielopremia = new GUIObjectShort( new GXCheckBox(GXPanel1, "Cielo Premia", new java.lang.Short( 1) , new java.lang.Short( 0 )), GXPanel1, 352, 25, 91, 19, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV5CieloPremia");
         chkavCielopremia.addFocusListener(this);
         chkavCielopremia.addItemListener(this);
         chkavCielopremia.getGXComponent().setHelpId("HLP_Parametros.htm");
         // 256-character directory edit. initialize disables it, so it shows the path but only the
         // "..." button changes it.
         edtavDirretornotef = new GUIObjectString( new GXEdit(256, "", UIFactory.getFont("Microsoft Sans Serif", 0, 8), 192, 51, 477, 19, GXPanel1, false, 2, GXTypeConstants.VARCHAR, false, true), GXPanel1, 192, 51, 477, 19, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV6DirRetornoTef");
         ((GXEdit)edtavDirretornotef.getGXComponent()).setAlignment(0);
         edtavDirretornotef.addFocusListener(this);
         edtavDirretornotef.getGXComponent().setHelpId("HLP_Parametros.htm");
         // Brand codes 0, 1 and 2 are the values S112 and E20V0A2 branch on, with 2 being the
         // Windows printer path.
         cmbavMarcaimpressora = new GUIObjectShort( new GXComboBox(GXPanel1), GXPanel1, 192, 77, 76, 19, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV11MarcaImpressora");
         ((GXComboBox)cmbavMarcaimpressora.getGXComponent()).addItem( new java.lang.Short(0), "Bematech");
         ((GXComboBox)cmbavMarcaimpressora.getGXComponent()).addItem( new java.lang.Short(1), "Daruma");
         ((GXComboBox)cmbavMarcaimpressora.getGXComponent()).addItem( new java.lang.Short(2), "Windows");
         cmbavMarcaimpressora.addFocusListener(this);
         cmbavMarcaimpressora.addItemListener(this);
         cmbavMarcaimpressora.getGXComponent().setHelpId("HLP_Parametros.htm");
         // String checkbox that stores "S" when checked and "N" when clear. S112, E18V0A2 and
         // E20V0A2 compare against "S".
         chkavDiretoimpressora = new GUIObjectString( new GXCheckBox(GXPanel1, "Imprimir Direto para a Impressora Padrão", "S", "N"), GXPanel1, 440, 77, 222, 19, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV22DiretoImpressora");
         chkavDiretoimpressora.addFocusListener(this);
         chkavDiretoimpressora.addItemListener(this);
         chkavDiretoimpressora.getGXComponent().setHelpId("HLP_Parametros.htm");
         // The model combo stores a short code per item, and several captions map to the same
         // code.
         cmbavModeloimpressora = new GUIObjectShort( new GXComboBox(GXPanel1), GXPanel1, 193, 103, 106, 19, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV12ModeloImpressora");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(0), "MP-20 TH");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(0), "MP-2000 CI");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(0), "MP-2000 TH");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(0), "MP-2100 TH");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(1), "MP-20 CI");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(1), "MP-20 MI");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(1), "MP-20 S");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(2), "Blocos Térmicos");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(3), "Bloco 112mm");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(4), "ThermalKiosk");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(5), "MP-4000 TH");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(7), "MP-4200 TH");
         ((GXComboBox)cmbavModeloimpressora.getGXComponent()).addItem( new java.lang.Short(8), "MP-2500 TH");
         cmbavModeloimpressora.addFocusListener(this);
         cmbavModeloimpressora.addItemListener(this);
         cmbavModeloimpressora.getGXComponent().setHelpId("HLP_Parametros.htm");
         cmbavDescricaoimpressora = new GUIObjectString( new GXComboBox(GXPanel1), GXPanel1, 440, 103, 329, 22, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV25DescricaoImpressora");
         cmbavDescricaoimpressora.addFocusListener(this);
         cmbavDescricaoimpressora.addItemListener(this);
         cmbavDescricaoimpressora.getGXComponent().setHelpId("HLP_Parametros.htm");
         // Connection codes 0 to 3 drive the port label and the enabled states in S112.
         cmbavTipoconexao = new GUIObjectShort( new GXComboBox(GXPanel1), GXPanel1, 193, 129, 68, 19, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV16TipoConexao");
         ((GXComboBox)cmbavTipoconexao.getGXComponent()).addItem( new java.lang.Short(0), "Serial");
         ((GXComboBox)cmbavTipoconexao.getGXComponent()).addItem( new java.lang.Short(1), "Paralela");
         ((GXComboBox)cmbavTipoconexao.getGXComponent()).addItem( new java.lang.Short(2), "USB");
         ((GXComboBox)cmbavTipoconexao.getGXComponent()).addItem( new java.lang.Short(3), "Ethernet");
         cmbavTipoconexao.addFocusListener(this);
         cmbavTipoconexao.addItemListener(this);
         cmbavTipoconexao.getGXComponent().setHelpId("HLP_Parametros.htm");
         edtavPortaimpressora = new GUIObjectString( new GXEdit(100, "@!", UIFactory.getFont("Microsoft Sans Serif", 0, 8), 193, 156, 276, 19, GXPanel1, false, 2, GXTypeConstants.VARCHAR, false, true), GXPanel1, 193, 156, 276, 19, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV14PortaImpressora");
         ((GXEdit)edtavPortaimpressora.getGXComponent()).setAlignment(0);
         edtavPortaimpressora.addFocusListener(this);
         edtavPortaimpressora.getGXComponent().setHelpId("HLP_Parametros.htm");
         // The baud combo holds integer values. A stored 0, set by S112 when baud is disabled,
         // matches neither listed item.
         cmbavTaxatransmissao = new GUIObjectInt( new GXComboBox(GXPanel1), GXPanel1, 193, 182, 126, 19, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 8), true, "AV15TaxaTransmissao");
         ((GXComboBox)cmbavTaxatransmissao.getGXComponent()).addItem( new java.lang.Integer(9600), "Taxa de 9600 bps");
         ((GXComboBox)cmbavTaxatransmissao.getGXComponent()).addItem( new java.lang.Integer(115200), "Taxa de 115200 bps");
         cmbavTaxatransmissao.addFocusListener(this);
         cmbavTaxatransmissao.addItemListener(this);
         cmbavTaxatransmissao.getGXComponent().setHelpId("HLP_Parametros.htm");
         // The four buttons are matched in actionEventDispatch to E19V0A2, E20V0A2, E13V0A2
         // (Confirmar) and E14V0A2 (Cancelar).
         bttBtnslecionardiretorio = UIFactory.getGXButton( GXPanel1 , "...", 676, 51, 25, 19, UIFactory.getFont("Microsoft Sans Serif", 0, 8));
         bttBtnslecionardiretorio.setTooltip("...");
         bttBtnslecionardiretorio.addActionListener(this);
         bttBtnslecionardiretorio.setFiresEvents(false);
         bttBtntestarimpressao = UIFactory.getGXButton( GXPanel1 , "Testar Impressão", 666, 224, 103, 23, UIFactory.getFont("Microsoft Sans Serif", 0, 8));
         bttBtntestarimpressao.setTooltip("Testar Impressão");
         bttBtntestarimpressao.addActionListener(this);
         bttBtntestarimpressao.setFiresEvents(false);
         bttButtoncontrol1 = UIFactory.getGXButton( GXPanel1 , "Confirmar", 275, 225, 76, 23, UIFactory.getFont("Microsoft Sans Serif", 0, 8));
         bttButtoncontrol1.setTooltip("Confirmar");
         bttButtoncontrol1.addActionListener(this);
         bttButtoncontrol1.setFiresEvents(false);
         bttButtoncontrol2 = UIFactory.getGXButton( GXPanel1 , "Cancelar", 364, 225, 76, 23, UIFactory.getFont("Microsoft Sans Serif", 0, 8));
         bttButtoncontrol2.setTooltip("Cancelar");
         bttButtoncontrol2.addActionListener(this);
         bttButtoncontrol2.setFiresEvents(false);
         lblLabelcontrol1 = UIFactory.getLabel(this.GXPanel1, "Gerenciador Padrão", 0, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Tahoma", 1, 8), false, 0, 74, 28, 112, 13);
         lblLabelcontrol2 = UIFactory.getLabel(this.GXPanel1, "Diretório Comum DMS", 0, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Tahoma", 1, 8), false, 0, 62, 54, 124, 13);
         lblLabelcontrol3 = UIFactory.getLabel(this.GXPanel1, "Impressora", 0, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Tahoma", 1, 8), false, 0, 120, 80, 66, 13);
         lblLblmodeloimpressora = UIFactory.getLabel(this.GXPanel1, "Modelo", 0, int.MaxValue, UIFactory.getColor(0, 0, 0), UIFactory.getFont("Tahoma", 1, 8), false, 0, 145, 106, 41, 13);
         lblLblmodeloimpressorawindows = UIFactory.getLabel(this.GXPanel1, "Impressora Windows", 0, int.MaxValue, UIFactory.getColor(0, 0, 0), UIFactory.getFont("Tahoma", 1, 8), false, 0, 318, 106, 119, 13);
         lblLbltipoconecao = UIFactory.getLabel(this.GXPanel1, "Tipo de Conexão", 0, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Tahoma", 1, 8), false, 0, 93, 132, 93, 13);
         lblLblporta = UIFactory.getLabel(this.GXPanel1, "Porta de Comunicação (ou IP)", 1, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Tahoma", 1, 8), false, 0, 18, 159, 168, 13);
         lblLbltaxatransmissao = UIFactory.getLabel(this.GXPanel1, "Taxa de Transmissão", 0, int.MaxValue, UIFactory.getColor(8), UIFactory.getFont("Tahoma", 1, 8), false, 0, 66, 185, 120, 13);
         // This array sets the focus order, running from the manager combo through the data
         // controls to the four buttons.
         focusManager.setControlList(new IFocusableControl[] {
                cmbavGerenciadorpadrao ,
                chkavCielopremia ,
                edtavDirretornotef ,
                cmbavMarcaimpressora ,
                chkavDiretoimpressora ,
                cmbavModeloimpressora ,
                cmbavDescricaoimpressora ,
                cmbavTipoconexao ,
                edtavPortaimpressora ,
                cmbavTaxatransmissao ,
                bttBtnslecionardiretorio ,
                bttBtntestarimpressao ,
                bttButtoncontrol1 ,
                bttButtoncontrol2
         });
      }

      /// <summary>
      /// Focus starts on the manager combo, the first control in the focus list.
      /// </summary>
      public override void setFocusFirst( )
      {
         setFocus(cmbavGerenciadorpadrao, true);
      }

      public override void reloadDynamicLists(int id)
      {
      }

      /// <summary>
      /// Writes all ten variables to their controls. GXRefreshCommand calls it after standAlone.
      /// </summary>
      public override void VariablesToControls( )
      {
         cmbavGerenciadorpadrao.setValue(AV9GerenciadorPadrao);
         edtavDirretornotef.setValue(AV6DirRetornoTef);
         cmbavMarcaimpressora.setValue(AV11MarcaImpressora);
         edtavPortaimpressora.setValue(AV14PortaImpressora);
         chkavCielopremia.setValue(AV5CieloPremia);
         cmbavTaxatransmissao.setValue(AV15TaxaTransmissao);
         cmbavModeloimpressora.setValue(AV12ModeloImpressora);
         cmbavTipoconexao.setValue(AV16TipoConexao);
         chkavDiretoimpressora.setValue(AV22DiretoImpressora);
         cmbavDescricaoimpressora.setValue(AV25DescricaoImpressora);
      }

      /// <summary>
      /// Reads each control into its variable and writes it straight back, so the control shows the
      /// value as the variable holds it.
      /// </summary>
      public override void ControlsToVariables( )
      {
         AV9GerenciadorPadrao = cmbavGerenciadorpadrao.getValue();
         cmbavGerenciadorpadrao.setValue(AV9GerenciadorPadrao);
         AV6DirRetornoTef = edtavDirretornotef.getValue();
         edtavDirretornotef.setValue(AV6DirRetornoTef);
         AV11MarcaImpressora = cmbavMarcaimpressora.getValue();
         cmbavMarcaimpressora.setValue(AV11MarcaImpressora);
         AV14PortaImpressora = edtavPortaimpressora.getValue();
         edtavPortaimpressora.setValue(AV14PortaImpressora);
         AV5CieloPremia = chkavCielopremia.getValue();
         chkavCielopremia.setValue(AV5CieloPremia);
         AV15TaxaTransmissao = cmbavTaxatransmissao.getValue();
         cmbavTaxatransmissao.setValue(AV15TaxaTransmissao);
         AV12ModeloImpressora = cmbavModeloimpressora.getValue();
         cmbavModeloimpressora.setValue(AV12ModeloImpressora);
         AV16TipoConexao = cmbavTipoconexao.getValue();
         cmbavTipoconexao.setValue(AV16TipoConexao);
         AV22DiretoImpressora = chkavDiretoimpressora.getValue();
         chkavDiretoimpressora.setValue(AV22DiretoImpressora);
         AV25DescricaoImpressora = cmbavDescricaoimpressora.getValue();
         cmbavDescricaoimpressora.setValue(AV25DescricaoImpressora);
      }

      /// <summary>
      /// E12V0A2 uses this at start-up. Like eventLevelContext, it syncs controls to variables.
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
      /// Button clicks: each button is checked in turn, and the first match runs its handler and
      /// returns. Sources other than the four buttons are ignored.
      /// </summary>
      public override void  actionEventDispatch(object eventSource)
      {
         if ( bttButtoncontrol1.isEventSource(eventSource) ) {
            E13V0A2 ();
            return  ;
         }
         if ( bttBtnslecionardiretorio.isEventSource(eventSource) ) {
            E19V0A2 ();
            return  ;
         }
         if ( bttButtoncontrol2.isEventSource(eventSource) ) {
            E14V0A2 ();
            return  ;
         }
         if ( bttBtntestarimpressao.isEventSource(eventSource) ) {
            E20V0A2 ();
            return  ;
         }
      }

      /// <summary>
      /// Takes the cursor from whichever data control raised the event. Buttons are not listed, so
      /// they leave the cursor unchanged.
      /// </summary>
      public override void setCurrentGXCursor(object eventSource)
      {
         if ( cmbavGerenciadorpadrao.isEventSource(eventSource) ) {
            setGXCursor( cmbavGerenciadorpadrao.getGXCursor());
            return  ;
         }
         if ( edtavDirretornotef.isEventSource(eventSource) ) {
            setGXCursor( edtavDirretornotef.getGXCursor());
            return  ;
         }
         if ( cmbavMarcaimpressora.isEventSource(eventSource) ) {
            setGXCursor( cmbavMarcaimpressora.getGXCursor());
            return  ;
         }
         if ( edtavPortaimpressora.isEventSource(eventSource) ) {
            setGXCursor( edtavPortaimpressora.getGXCursor());
            return  ;
         }
         if ( chkavCielopremia.isEventSource(eventSource) ) {
            setGXCursor( chkavCielopremia.getGXCursor());
            return  ;
         }
         if ( cmbavTaxatransmissao.isEventSource(eventSource) ) {
            setGXCursor( cmbavTaxatransmissao.getGXCursor());
            return  ;
         }
         if ( cmbavModeloimpressora.isEventSource(eventSource) ) {
            setGXCursor( cmbavModeloimpressora.getGXCursor());
            return  ;
         }
         if ( cmbavTipoconexao.isEventSource(eventSource) ) {
            setGXCursor( cmbavTipoconexao.getGXCursor());
            return  ;
         }
         if ( chkavDiretoimpressora.isEventSource(eventSource) ) {
            setGXCursor( chkavDiretoimpressora.getGXCursor());
            return  ;
         }
         if ( cmbavDescricaoimpressora.isEventSource(eventSource) ) {
            setGXCursor( cmbavDescricaoimpressora.getGXCursor());
            return  ;
         }
      }

      public override void  gotFocusEventDispatch(object eventSource)
      {
      }

      public override void focusEventDispatch(object eventSource)
      {
      }

      /// <summary>
      /// Copies the value of the single control that raised the event into its variable, without
      /// running any handler. This keeps the model, description, baud and promotion fields in sync,
      /// since they have no item handler.
      /// </summary>
      public override void  updateAttributes(object eventSource)
      {
         if ( cmbavGerenciadorpadrao.isEventSource(eventSource) ) {
            AV9GerenciadorPadrao = cmbavGerenciadorpadrao.getValue();
            return  ;
         }
         if ( edtavDirretornotef.isEventSource(eventSource) ) {
            AV6DirRetornoTef = edtavDirretornotef.getValue();
            return  ;
         }
         if ( cmbavMarcaimpressora.isEventSource(eventSource) ) {
            AV11MarcaImpressora = cmbavMarcaimpressora.getValue();
            return  ;
         }
         if ( edtavPortaimpressora.isEventSource(eventSource) ) {
            AV14PortaImpressora = edtavPortaimpressora.getValue();
            return  ;
         }
         if ( chkavCielopremia.isEventSource(eventSource) ) {
            AV5CieloPremia = chkavCielopremia.getValue();
            return  ;
         }
         if ( cmbavTaxatransmissao.isEventSource(eventSource) ) {
            AV15TaxaTransmissao = cmbavTaxatransmissao.getValue();
            return  ;
         }
         if ( cmbavModeloimpressora.isEventSource(eventSource) ) {
            AV12ModeloImpressora = cmbavModeloimpressora.getValue();
            return  ;
         }
         if ( cmbavTipoconexao.isEventSource(eventSource) ) {
            AV16TipoConexao = cmbavTipoconexao.getValue();
            return  ;
         }
         if ( chkavDiretoimpressora.isEventSource(eventSource) ) {
            AV22DiretoImpressora = chkavDiretoimpressora.getValue();
            return  ;
         }
         if ( cmbavDescricaoimpressora.isEventSource(eventSource) ) {
            AV25DescricaoImpressora = cmbavDescricaoimpressora.getValue();
            return  ;
         }
      }

      /// <summary>
      /// Item changes run handlers only for the manager, brand, connection and direct-print
      /// controls.
      /// </summary>
      public override void  itemEventDispatch(object eventSource)
      {
         if ( cmbavGerenciadorpadrao.isEventSource(eventSource) ) {
            E15V0A2 ();
            return  ;
         }
         if ( cmbavMarcaimpressora.isEventSource(eventSource) ) {
            E16V0A2 ();
            return  ;
         }
         if ( cmbavTipoconexao.isEventSource(eventSource) ) {
            E17V0A2 ();
            return  ;
         }
         if ( chkavDiretoimpressora.isEventSource(eventSource) ) {
            E18V0A2 ();
            return  ;
         }
      }

      public override void mouseEventDispatch(object eventSource, int modifier)
      {
      }

      /// <summary>
      /// Returns true when the base class's triggerEventEnter handles the key, otherwise false.
      /// </summary>
      public override bool keyEventDispatch(object eventSource,
                                            int keyCode)
      {
         if (triggerEventEnter(eventSource, keyCode))
         {
            return true ;
         }
         return false;
      }

      public override bool contextItemDispatch(object eventSource, string action)
      {
         return false;
      }

      public override bool menuActionPerformed(string action)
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
      /// Closing sequence. It stops threads, closes cursors and runs the application and base
      /// cleanup. Only a panel built with its own context (IsMain) closes that context's
      /// connections.
      /// </summary>
      public override void cleanup( )
      {
         if ( ! exitExecuted )
         {
            exitExecuted = true;
         }
         stopThreads();
         CloseOpenCursors();
         com.genexus.Application.cleanup(base.context, this, remoteHandle);
         base.cleanup();
         if ( IsMain )
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors()
      {
      }

      /// <summary>
      /// Runs before GXStart. It gives every string an empty value and creates the settings objects
      /// and both printer helper objects, so E12V0A2 and E20V0A2 never meet a null.
      /// </summary>
      public override void initialize()
      {
         AV13ParametrosSistema = new SdtParametrosDoSistema(context);
         AV9GerenciadorPadrao = "";
         AV24TextoLog = "";
         AV30Pgmname = "";
         AV25DescricaoImpressora = "";
         AV26NomeImp = "";
         AV5CieloPremia = 0;
         AV6DirRetornoTef = "";
         AV22DiretoImpressora = "";
         AV14PortaImpressora = "";
         AV20ParametrosSistemaOld = new SdtParametrosDoSistema(context);
         AV17DLLBematech = new SdtBematechNaofiscal(context);
         AV18DLLDaruma = new SdtDarumaFramework(context);
         AV23Texto = "";
         reloadDynamicLists(0);
         AV30Pgmname = "Parametros";
         AV30Pgmname = "Parametros";
         context.Gx_err = 0;
         // Disables the directory edit, so only E19V0A2 changes that value.
         edtavDirretornotef.setEnabled( 0 );
      }

      /// <summary>
      /// Shared status variable for the shell, file open, file read and print calls. File calls use
      /// 0 for success, print calls use 1.
      /// </summary>
      protected short AV21Retorno ;
      /// <summary>
      /// Position argument for addItem in the printer-list loop. It is not assigned anywhere else
      /// in this class.
      /// </summary>
      protected short AV27Pos ;
      protected short GXt_int1 ;
      /// <summary>
      /// 1 or 0, as stored by the promotion checkbox.
      /// </summary>
      protected short AV5CieloPremia ;
      /// <summary>
      /// Brand code 0, 1 or 2, as listed in the brand combo.
      /// </summary>
      protected short AV11MarcaImpressora ;
      protected short AV12ModeloImpressora ;
      /// <summary>
      /// Connection code 0 to 3. It is reset to 0 when the brand changes or the brand disables the
      /// field.
      /// </summary>
      protected short AV16TipoConexao ;
      /// <summary>
      /// Baud rate 9600 or 115200, or 0 when disabled by S112.
      /// </summary>
      protected int AV15TaxaTransmissao ;
      protected int GXt_int2 ;
      protected String AV9GerenciadorPadrao ;
      protected String AV24TextoLog ;
      protected String AV30Pgmname ;
      protected String AV25DescricaoImpressora ;
      protected String AV26NomeImp ;
      protected String AV6DirRetornoTef ;
      /// <summary>
      /// "S" or "N" from the direct-print checkbox, or empty before any load.
      /// </summary>
      protected String AV22DiretoImpressora ;
      /// <summary>
      /// Port text or IP address. It is emptied whenever S112 disables the port edit.
      /// </summary>
      protected String AV14PortaImpressora ;
      protected String AV23Texto ;
      /// <summary>
      /// Set to true just before cleanup. The callers of E12V0A2 and S112 test it and close the
      /// panel if it is set.
      /// </summary>
      protected bool returnInSub ;
      /// <summary>
      /// Filled by the load call in E12V0A2 through the args array.
      /// </summary>
      protected bool AV7ForcarParametrizacao ;
      /// <summary>
      /// Set only by S112: true for brand 0, false for brands 1 and 2. It decides whether the
      /// model, connection, port and baud fields are usable.
      /// </summary>
      protected bool AV19HabilitarCamposBematech ;
      protected bool IsMain ;
      /// <summary>
      /// Argument array reused for every ClassLoader.Execute call. It is replaced before each call,
      /// and E12V0A2 reads it back after its load call.
      /// </summary>
      protected object[] args ;
      /// <summary>
      /// Live settings object. It is loaded at start, filled from the controls on Confirm and Test
      /// Print, and then saved.
      /// </summary>
      protected SdtParametrosDoSistema AV13ParametrosSistema ;
      /// <summary>
      /// Copy taken by Clone at the start of E20V0A2. It becomes the live object again after the
      /// test.
      /// </summary>
      protected SdtParametrosDoSistema AV20ParametrosSistemaOld ;
      protected GXPanel GXPanel1 ;
      protected GUIObjectString cmbavGerenciadorpadrao ;
      protected GUIObjectShort chkavCielopremia ;
      protected GUIObjectString edtavDirretornotef ;
      protected GUIObjectShort cmbavMarcaimpressora ;
      protected GUIObjectString chkavDiretoimpressora ;
      protected GUIObjectShort cmbavModeloimpressora ;
      protected GUIObjectString cmbavDescricaoimpressora ;
      protected GUIObjectShort cmbavTipoconexao ;
      protected GUIObjectString edtavPortaimpressora ;
      protected GUIObjectInt cmbavTaxatransmissao ;
      protected IGXButton bttBtnslecionardiretorio ;
      protected IGXButton bttBtntestarimpressao ;
      protected IGXButton bttButtoncontrol1 ;
      protected IGXButton bttButtoncontrol2 ;
      protected ILabel lblLabelcontrol1 ;
      protected ILabel lblLabelcontrol2 ;
      protected ILabel lblLabelcontrol3 ;
      protected ILabel lblLblmodeloimpressora ;
      protected ILabel lblLblmodeloimpressorawindows ;
      protected ILabel lblLbltipoconecao ;
      protected ILabel lblLblporta ;
      protected ILabel lblLbltaxatransmissao ;
      protected SdtBematechNaofiscal AV17DLLBematech ;
      protected SdtDarumaFramework AV18DLLDaruma ;
      protected GeneXus.Application.IGxContext context ;
   }

}
