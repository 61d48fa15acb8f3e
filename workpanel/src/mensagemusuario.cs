/*
 * Shows a modal notice window of fixed size, 477 by 192, that displays a message supplied by the
 * caller and closes itself when OK is clicked. execute stores the text in AV5Mensagem and calls
 * the base start. screen lays out one button and two labels. GXStart runs the start routine
 * E12V0D2, which puts the trimmed message into lblTxbaviso and clears the status bar. No variables
 * are bound to controls, so a refresh only reruns the empty load routine. A click on OK reaches
 * E13V0D2 through actionEventDispatch and tears the window down through cleanup.
 */
using System ;
using System.Data.SqlTypes;
using com.genexus;
using com.genexus.ui;
using com.genexus.uifactory;
using System.Windows.Forms;
using GeneXus.Application;
using System.Web;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Data;
using GeneXus.Utils;
using GeneXus.Printer;
namespace GeneXus.Programs {
   public class mensagemusuario : GXWorkpanel
   {
      /// <summary>
      /// Set when an event routine has started teardown; GXStart checks it after the start routine
      /// has run.
      /// </summary>
      protected bool returnInSub;
      /// <summary>
      /// Message text passed to execute; the start routine shows it trimmed in lblTxbaviso.
      /// </summary>
      protected String AV5Mensagem ;
      /// <summary>
      /// This field hides the base class's context. The constructors set this one, while the status
      /// message and Application.cleanup go through base.context.
      /// </summary>
      protected IGxContext context ;
      protected bool IsMain ;
      protected GXPanel GXPanel1 ;
      protected IGXButton bttButton1 ;
      protected ILabel lblTxbaviso ;
      protected ILabel lblTextblock2 ;
      /// <summary>
      /// Standalone window: it creates and owns its context, applies the theme and marks itself
      /// main, so cleanup closes the connections.
      /// </summary>
      public mensagemusuario( int hnd ,
                              com.genexus.ModelContext jContext )
               : base( hnd , jContext)
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Embedded use with the caller's context; IsMain is false, so cleanup leaves the connections
      /// open.
      /// </summary>
      public mensagemusuario( IGxContext context )
               : base( -1 , null)
      {
         this.context = context;
         IsMain = false;
      }

      public mensagemusuario( IGxContext context ,
                              int hnd ,
                              com.genexus.ModelContext jContext )
               : base( hnd , jContext)
      {
         this.context = context;
         IsMain = false;
      }

      public override String getObjectName( )
      {
         return "MensagemUsuario";
      }

      public override String getFrmTitle( )
      {
         return "Aviso";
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

      public override int getFrmWidth( )
      {
         return 477;
      }

      public override int getFrmHeight( )
      {
         return 192;
      }

      public override String getHelpId( )
      {
         return "HLP_MensagemUsuario.htm";
      }

      public override int getFrmBackground( )
      {
         return UIFactory.getColor(15) ;
      }

      public override int getFrmForeground( )
      {
         return UIFactory.getColor(8) ;
      }

      public override bool isMainProgram( )
      {
         return IsMain;
      }

      public override bool isModal( )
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
         return 1;
      }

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
         return false;
      }

      public override bool getShowInTaskbar( )
      {
         return true;
      }

      public override String getFormIcon( )
      {
         return "";
      }

      public override bool getAutocenter( )
      {
         return true;
      }

      public override bool hasStatusBar( )
      {
         return true;
      }

      public void execute( String aP0_Mensagem )
      {
         AV5Mensagem = aP0_Mensagem;
         executePrivate();
      }

      private void executePrivate( )
      {
         start();
      }

      /// <summary>
      /// Runs only the load routine, which does nothing here, so a refresh leaves the screen
      /// unchanged.
      /// </summary>
      public override void standAlone( )
      {
         E11V0D2 ();
      }

      public override void GXRefresh( )
      {
         ControlsToVariables();
         GXRefreshCommand();
      }

      protected void GXRefreshCommand( )
      {
         standAlone();
         VariablesToControls() ;
      }

      /// <summary>
      /// Runs the start routine, then finishes teardown if returnInSub was set during it and
      /// canCleanup allows it.
      /// </summary>
      public override void GXStart( )
      {
         E12V0D2 ();
         if (returnInSub)
         {
            if ( canCleanup() )
            {
               returnInSub = true;
               cleanup();
            }
         }
      }

      protected void E12V0D2( )
      {
         /* Start Routine */
         eventNoLevelContext();
         /* Execute user event: Start */
         lblTxbaviso.setCaption( StringUtil.Trim( AV5Mensagem));
         // Clears any leftover status-bar text through the base context.
         base.context.msgStatus( "");
      }

      /// <summary>
      /// Handler for the OK button: it syncs controls to variables, then closes the window through
      /// cleanup when canCleanup allows, setting returnInSub to record that the routine ended
      /// there.
      /// </summary>
      protected void E13V0D2( )
      {
         eventLevelContext();
         if ( canCleanup() )
         {
            returnInSub = true;
            cleanup();
         }
      }

      protected void nextLoad( )
      {
      }

      protected void E11V0D2( )
      {
         /* Load Routine */
         nextLoad();
      }

      public override void screen( )
      {
         // The panel covers the whole 477 by 192 form at 96 DPI. The button is centred
         // horizontally: 182 + 112/2 = 238, about half of 477.
         GXPanel1 = new com.genexus.ui.GXPanel(this, 0, 0, 477, 192);
         setIBackground( UIFactory.getColor(15));
         setIForeground( UIFactory.getColor(8));
         GXPanel1.setPixelsPerInch(96,96);
         GXPanel1.refreshFrame();
         bttButton1 = UIFactory.getGXButton(GXPanel1, "OK", 182, 155, 112, 24, UIFactory.getFont("Verdana", 1, 8));
         bttButton1.setTooltip("OK");
         bttButton1.addActionListener(this);
         bttButton1.setFiresEvents(false);
         // Created with an empty caption; E12V0D2 fills it with the message when the window
         // starts.
         lblTxbaviso = UIFactory.getLabel(GXPanel1,"", 0, GeneXus.Windows.Integer.MAX_VALUE, UIFactory.getColor(8), UIFactory.getFont("Verdana", 0, 8), true, 0, 28, 20, 419, 116);
         lblTextblock2 = UIFactory.getLabel(GXPanel1,"Informa:", 0, GeneXus.Windows.Integer.MAX_VALUE, UIFactory.getColor(8), UIFactory.getFont("Verdana", 1, 8), false, 0, 28, 109, 30, 17);
         // The button is the only focusable control, so both the focus order and setFocusFirst
         // land on it.
         focusManager.setControlList(new IFocusableControl[] {
                 bttButton1
         });
      }

      public override void setFocusFirst( )
      {
         setFocus(bttButton1, true);
      }

      public override void reloadDynamicLists( int id )
      {
      }

      public override void VariablesToControls( )
      {
      }

      public override void ControlsToVariables( )
      {
      }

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
      /// Only the OK button raises an action here; any other source is ignored.
      /// </summary>
      public override void actionEventDispatch( Object eventSource )
      {
         if ( bttButton1.isEventSource(eventSource) ) {
            E13V0D2 ();
         }
      }

      public override void setCurrentGXCursor( Object eventSource )
      {
      }

      public override void gotFocusEventDispatch( Object eventSource )
      {
      }

      public override void focusEventDispatch( Object eventSource )
      {
      }

      public override void updateAttributes( Object eventSource )
      {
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
         // A key counts as handled only when triggerEventEnter handles it; any other key returns
         // false and keeps its default processing.
         if (triggerEventEnter(eventSource, keyCode)){ 
            return true;
         }
         return false;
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
      /// Marks exit as done, stops threads, closes cursors and releases application and base
      /// resources, then closes connections only for a standalone instance.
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
         if (IsMain)
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Reloads the dynamic lists, of which this window has none, and resets the context error
      /// code.
      /// </summary>
      public override void initialize( )
      {
         reloadDynamicLists(0);
         context.Gx_err = 0 ;
      }

   }

}
