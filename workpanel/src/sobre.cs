/*
 * Builds and runs a small fixed-size window that shows a heading, a version caption, a footer with
 * the current year and an image, and reads no data. The host calls `initialize` to fill `Gx_date`,
 * `screen` to lay out the controls, and `GXStart` to run the start routine. The start routine
 * overwrites the version and footer captions that `screen` set. A transparent label covers almost
 * the whole panel and is registered for mouse events. A click on it, with a modifier of 1, sends
 * `mouseEventDispatch` to `E13V0B2`, which closes the window through `cleanup` when the framework
 * allows it.
 */
using System;
using GeneXus.Utils;

namespace GeneXus.Programs {
   public class sobre : com.genexus.ui.GXWorkpanel
   {
      /// <summary>
      /// Holds today's date from `initialize`; the start routine reads only its year for the footer
      /// caption.
      /// </summary>
      protected System.DateTime Gx_date;
      /// <summary>
      /// Set just before `cleanup` runs from an event routine; `GXStart` tests it after the start
      /// routine.
      /// </summary>
      protected bool returnInSub;
      protected GeneXus.Application.IGxContext context;
      /// <summary>
      /// True only when the first constructor builds its own context. `cleanup` then closes that
      /// context's connections, while a borrowed context is left open for its owner.
      /// </summary>
      protected bool IsMain;
      protected com.genexus.ui.GXPanel GXPanel1;
      protected com.genexus.uifactory.ILabel lblLblareaclick;
      protected com.genexus.uifactory.ILabel lblTxbcabecalho;
      protected com.genexus.uifactory.ILabel lblTextblock1;
      protected com.genexus.uifactory.ILabel lblTxbversao;
      protected com.genexus.uifactory.ILabel lblLabelcontrol5;
      protected com.genexus.uifactory.ILabel lblTxbrodape;
      protected com.genexus.uifactory.IGXImage imgImagecontrol2;
      /// <summary>
      /// Stand-alone entry: creates a fresh context, loads the data stores into it and sets the
      /// default theme, so this instance owns the context.
      /// </summary>
      public sobre( int hnd ,
                           com.genexus.ModelContext jContext )
         : base(hnd, jContext)
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Embedded entry: reuses the caller's context and passes a handle of -1 and no model context
      /// to the base.
      /// </summary>
      public sobre( GeneXus.Application.IGxContext context )
         : base(-1, null)
      {
         this.context = context ;
         IsMain = false ;
      }

      public sobre( GeneXus.Application.IGxContext context ,
                           int hnd ,
                           com.genexus.ModelContext jContext )
         : base(hnd, jContext)
      {
         this.context = context ; this.IsMain = false ;
      }

      public override string getObjectName( )
      {
         return "Sobre";
      }

      public override string getFrmTitle( )
      {
         return "Sobre";
      }

      public override com.genexus.ui.GXMenuBar getMenuBar( )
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
      /// Width and height match the 408 by 248 `GXPanel1` built in `screen`; change them together.
      /// </summary>
      public override int getFrmWidth( )
      {
         return 408 ;
      }

      public override int getFrmHeight( )
      {
         return 248 ;
      }

      public override string getHelpId( )
      {
         return "HLP_Sobre.htm";
      }

      /// <summary>
      /// Same colour as the background set in `screen`; keep both in step.
      /// </summary>
      public override int getFrmBackground( )
      {
         return com.genexus.uifactory.UIFactory.getColor(220, 220, 220) ;
      }

      public override int getFrmForeground( )
      {
         return com.genexus.uifactory.UIFactory.getColor(8) ;
      }

      public override bool isMainProgram( )
      {
         return IsMain ;
      }

      public override bool isModal( )
      {
         return false ;
      }

      /// <summary>
      /// The workpanel reads no data, which fits the empty cursor and load routines below.
      /// </summary>
      protected bool hasDBAccess( )
      {
         return false ;
      }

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
         return true ;
      }

      public override bool getShowInTaskbar( )
      {
         return false ;
      }

      public override string getFormIcon( )
      {
         return "";
      }

      public override bool getAutocenter( )
      {
         return true ;
      }

      public override bool hasStatusBar( )
      {
         return true ;
      }

      public void execute( )
      {
         executePrivate();
      }

      private void executePrivate( )
      {
         start();
      }

      public override void standAlone( )
      {
         E11V0B2 ();
      }

      /// <summary>
      /// Copies controls to variables, reruns the load routine, then copies variables back to
      /// controls. All three steps are empty here, so a refresh changes nothing on screen.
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
      /// Runs the start routine, then closes the window only if a routine set `returnInSub` and the
      /// framework allows cleanup.
      /// </summary>
      public override void GXStart( )
      {
         E12V0B2 ();
         if (returnInSub)
         {
            if (canCleanup())
            {
               returnInSub = true;
               cleanup();
            }
         }
      }

      /// <summary>
      /// Fills the captions after `screen` has built the labels, so any caption given in `screen`
      /// is replaced here.
      /// </summary>
      protected void E12V0B2( )
      {
         /* Start Routine */
         eventNoLevelContext();
         lblTxbversao.setCaption("v02.00.01");
         lblTxbrodape.setCaption("Copyright © "+GeneXus.Utils.StringUtil.Trim( GeneXus.Utils.StringUtil.Str( GeneXus.Utils.DateTimeUtil.Year( Gx_date), 10, 0))+" - Todos os direitos reservados.");
         // Clears any message left in the status bar.
         base.context.msgStatus( "" );
      }

      /// <summary>
      /// Click handler for the covering label. It syncs controls first, then marks the return and
      /// closes the window if cleanup is allowed.
      /// </summary>
      protected void E13V0B2( )
      {
         eventLevelContext();
         if (canCleanup())
         {
            returnInSub = true;
            cleanup();
         }
      }

      protected void nextLoad( )
      {
      }

      /// <summary>
      /// Load routine reached through `standAlone`; `nextLoad` is empty, so it loads nothing.
      /// </summary>
      protected void E11V0B2( )
      {
         /* Load Routine */
         nextLoad();
      }

      public override void screen( )
      {
         // The panel starts at the origin and has the same size as the form, so all control
         // coordinates are relative to the form.
         GXPanel1 = new com.genexus.ui.GXPanel(this ,
                              0 , 0 , 408 , 248);
         setIBackground(com.genexus.uifactory.UIFactory.getColor(220, 220, 220)) ;
         setIForeground(com.genexus.uifactory.UIFactory.getColor(8)) ;
         GXPanel1.setPixelsPerInch(96, 96);
         GXPanel1.refreshFrame();
         // Empty caption, sized to cover nearly the whole panel, so a click almost anywhere lands
         // on it and reaches `mouseEventDispatch`.
         lblLblareaclick = com.genexus.uifactory.UIFactory.getLabel( GXPanel1 ,
                                          "" ,
                                          0 ,
                                          GeneXus.Windows.Integer.MAX_VALUE ,
                                          com.genexus.uifactory.UIFactory.getColor(0, 0, 0), com.genexus.uifactory.UIFactory.getFont("Microsoft Sans Serif", 0, 8) ,
                                          false ,
                                          0 , 3 , 5 , 401 , 237
                                        );
         ((com.genexus.ui.IFocusableControl) lblLblareaclick).addMouseListener(this) ;
         lblTxbcabecalho = com.genexus.uifactory.UIFactory.getLabel( GXPanel1 ,
                                          "Beltaro DMS TEF" ,
                                          2 ,
                                          GeneXus.Windows.Integer.MAX_VALUE ,
                                          com.genexus.uifactory.UIFactory.getColor(105, 105, 105), com.genexus.uifactory.UIFactory.getFont("Tahoma", 0, 8) ,
                                          false ,
                                          0 , 129 , 160 , 149 , 13
                                        );
         lblTextblock1 = com.genexus.uifactory.UIFactory.getLabel( GXPanel1 ,
                                          "Versão:" ,
                                          0 ,
                                          GeneXus.Windows.Integer.MAX_VALUE ,
                                          com.genexus.uifactory.UIFactory.getColor(105, 105, 105), com.genexus.uifactory.UIFactory.getFont("Tahoma", 0, 8) ,
                                          false ,
                                          0 , 157 , 180 , 37 , 13
                                        );
         lblTxbversao = com.genexus.uifactory.UIFactory.getLabel( GXPanel1 ,
                                          "v05.30.03" ,
                                          0 ,
                                          GeneXus.Windows.Integer.MAX_VALUE ,
                                          com.genexus.uifactory.UIFactory.getColor(105, 105, 105), com.genexus.uifactory.UIFactory.getFont("Tahoma", 0, 8) ,
                                          false ,
                                          0 , 201 , 180 , 138 , 13
                                        );
         lblLabelcontrol5 = com.genexus.uifactory.UIFactory.getLabel( GXPanel1 ,
                                          "Powered By Beltaro Sistemas e Consultoria Ltda" ,
                                          0 ,
                                          GeneXus.Windows.Integer.MAX_VALUE ,
                                          com.genexus.uifactory.UIFactory.getColor(105, 105, 105), com.genexus.uifactory.UIFactory.getFont("Tahoma", 0, 8) ,
                                          false ,
                                          0 , 97 , 205 , 214 , 13
                                        );
         lblTxbrodape = com.genexus.uifactory.UIFactory.getLabel( GXPanel1 ,
                                          "Copyright © 2016 - Todos os direitos reservados." ,
                                          0 ,
                                          GeneXus.Windows.Integer.MAX_VALUE ,
                                          com.genexus.uifactory.UIFactory.getColor(105, 105, 105), com.genexus.uifactory.UIFactory.getFont("Tahoma", 0, 8) ,
                                          false ,
                                          0 , 84 , 220 , 239 , 13
                                        );
         // Loads the image through the context by a fixed key and the current theme, so the theme
         // set in the constructor decides which file is shown.
         imgImagecontrol2 = com.genexus.uifactory.UIFactory.getGXImage(GXPanel1, context.GetImagePath("671fe31a-6837-4724-9662-3ac0dafc4b70", "", context.GetTheme()) , 139 , 12, 200 , 122);
      }

      public override void setFocusFirst( )
      {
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

      public override void actionEventDispatch( Object eventSource )
      {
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

      /// <summary>
      /// Only a click on the covering label with a modifier of exactly 1 runs the close routine;
      /// any other source or modifier is ignored.
      /// </summary>
      public override void mouseEventDispatch( Object eventSource ,
                                       int modifier )
      {
         if ( ((com.genexus.uifactory.IComponent) lblLblareaclick).isEventSource(eventSource) && (modifier == 1) )
         {
            /* Event for Lblareaclick */
            E13V0B2 ();
         }
      }

      /// <summary>
      /// Reports a key as handled only when `triggerEventEnter` accepts it. The panel defines no
      /// key events of its own.
      /// </summary>
      public override bool keyEventDispatch( Object eventSource ,
                                      int keyCode )
      {
         if (triggerEventEnter( eventSource, keyCode)) {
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
      /// Order matters: threads stop and cursors close before the application-level and base
      /// cleanup. The connections are closed last, and only when this instance owns the context.
      /// </summary>
      public override void cleanup( )
      {
         if (!exitExecuted) {
            exitExecuted = true;
         }
         stopThreads();
         CloseOpenCursors();
         com.genexus.Application.cleanup(base.context, this, remoteHandle) ;
         base.cleanup();
         if (IsMain) context.CloseConnections() ;
      }

      protected void CloseOpenCursors()
      {
      }

      /// <summary>
      /// `Gx_date` is cleared to `MinValue` before the list reload and then set to today. The error
      /// code is reset to 0 so the run starts with no error.
      /// </summary>
      public override void initialize( )
      {
         Gx_date = DateTime.MinValue;
         reloadDynamicLists(0) ;
         Gx_date = DateTimeUtil.Today( context);
         Gx_date = DateTimeUtil.Today( context);
         context.Gx_err = 0 ;
      }
   }
}
