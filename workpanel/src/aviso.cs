/*
 * Shows a fixed-size modal window that displays an error text passed in by the caller and closes
 * when OK is pressed. execute stores the text and calls start(). The base workpanel then builds
 * the controls in screen() and runs GXStart(), which puts the trimmed text into a label.
 * GXRefresh() handles refreshes and only reaches an empty load step. The OK button's action goes
 * through actionEventDispatch to the Enter routine, which calls cleanup().
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using com.genexus.ui;

namespace GeneXus.Programs
{
	public class aviso : com.genexus.ui.GXWorkpanel
	{
		protected bool returnInSub;
		/// <summary>
		/// Error text received through execute. It is read only once, when the start event copies
		/// it into lblTxbaviso.
		/// </summary>
		protected String AV5TextoErro;
      
      /// <summary>
      /// Context used for data and connections. The handle-only constructor creates it, and the
      /// other two constructors take it from the caller. IsMain records which case applies, so
      /// cleanup knows whether it owns the connections.
      /// </summary>
      protected IGxContext context;
      protected bool IsMain ;
		protected com.genexus.ui.GXPanel GXPanel1;
		protected com.genexus.uifactory.IGXButton bttButton1;
		protected com.genexus.uifactory.ILabel lblTxbaviso;
		protected com.genexus.uifactory.ILabel lblTextblock2;
		public aviso( int hnd ,
			com.genexus.ModelContext jContext ):base(hnd, jContext)
		{
			// Standalone entry: it builds its own context and loads the data stores into it, so
			// this panel is responsible for closing that context later.
			context = new GeneXus.Application.GxContext() ;
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public aviso( IGxContext context)
		: base(-1, null )
		{
			// Embedded use: the caller owns the context, so IsMain stays false and cleanup leaves
			// its connections open.
			this.context = context;
			IsMain = false;
		}

		public aviso( IGxContext context ,
			   int hnd ,
			   com.genexus.ModelContext jContext ):base(hnd, jContext)
		{
			this.context = context;
			IsMain = false ;
		}

		public override string getObjectName( )
		{
			return "Aviso";
		}

		public override string getFrmTitle( )
		{
			return "Aviso";
		}

		public override com.genexus.ui.GXMenuBar getMenuBar( )
		{
			return com.genexus.ui.ApplicationUI.getDefaultMenuBar(this) ;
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
			return 384;
		}

		public override int getFrmHeight( )
		{
			return 150;
		}

		public override string getHelpId( )
		{
			return "HLP_Aviso.htm";
		}

		public override int getFrmBackground( )
		{
			return com.genexus.uifactory.UIFactory.getColor(15) ;
		}

		public override int getFrmForeground( )
		{
			return com.genexus.uifactory.UIFactory.getColor(8) ;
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
			return 2;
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

		public override string getFormIcon( )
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

		/// <summary>
		/// Must run before start(), because start leads to GXStart, which reads AV5TextoErro to
		/// fill the label.
		/// </summary>
		public void execute( String aP0_TextoErro )
		{
			this.AV5TextoErro = aP0_TextoErro;
			executePrivate();
		}

		void executePrivate( )
		{
			start();
		}

		public override void standAlone( )
		{
			E11V032 ();
		}

		public override void GXRefresh( )
		{
			ControlsToVariables();
			// Copies controls to variables, runs the refresh routine, then copies back. Both
			// transfer methods are empty here, so a refresh only reaches the empty nextLoad.
			GXRefreshCommand() ;
		}

		protected void GXRefreshCommand( )
		{
			standAlone();
			VariablesToControls();
		}

		public override void GXStart( )
		{
			// Runs the start event, then closes the window only if returnInSub is set and the base
			// allows cleanup.
			E12V032 ();
			if ( returnInSub )
			{
				if ( canCleanup() )
				{
					returnInSub = true;
					cleanup();
				}
			}
		}

		protected void E12V032( )
		{
			eventNoLevelContext();
			// Trimmed so surrounding spaces do not shift the text inside the fixed 302-pixel
			// label; for example, "  Erro " shows as "Erro". The status bar is cleared afterwards.
			lblTxbaviso.setCaption( StringUtil.Trim( AV5TextoErro) );
			base.context.msgStatus( "");
		}

		protected void E13V032( )
		{
			// 'Enter' Routine 
			eventLevelContext();
			// Closes the window only when the base class allows cleanup; otherwise the click
			// leaves the panel open.
			if ( canCleanup() )
			{
				returnInSub = true;
				cleanup();
			}
		}

		protected void nextLoad( )
		{
		}

		protected void E11V032( )
		{
			/* Refresh Routine */
			nextLoad();
		}

		public override void screen()
		{
			// Panel size matches getFrmWidth and getFrmHeight (384 x 150), so those values must
			// change together.
			GXPanel1 = new com.genexus.ui.GXPanel( this , 0, 0, 384, 150);
			setIBackground( com.genexus.uifactory.UIFactory.getColor(15));
			setIForeground( com.genexus.uifactory.UIFactory.getColor(8));
			GXPanel1.setPixelsPerInch(96, 96);
			GXPanel1.refreshFrame();
			bttButton1 = com.genexus.uifactory.UIFactory.getGXButton( GXPanel1 , "OK" , 132, 102, 112, 24 , com.genexus.uifactory.UIFactory.getFont( "Verdana", 1, 8));
			bttButton1.setTooltip("OK");
			bttButton1.addActionListener(this);
			bttButton1.setFiresEvents(false);
			lblTxbaviso = com.genexus.uifactory.UIFactory.getLabel(GXPanel1, "", 0, GeneXus.Windows.Integer.MAX_VALUE, com.genexus.uifactory.UIFactory.getColor(8), com.genexus.uifactory.UIFactory.getFont( "Verdana", 1, 8), false, 0, 40, 32, 302, 13);
			lblTextblock2 = com.genexus.uifactory.UIFactory.getLabel(GXPanel1, "Atenção!", 0, GeneXus.Windows.Integer.MAX_VALUE, com.genexus.uifactory.UIFactory.getColor(8), com.genexus.uifactory.UIFactory.getFont( "Verdana", 1, 8), false, 0, 28, 109, 30, 17);
			// The OK button is the only focusable control, so focus cycling and setFocusFirst both
			// land on it.
			focusManager.setControlList( new com.genexus.ui.IFocusableControl[] {bttButton1} );
		}

		public override void setFocusFirst( )
		{
			this.setFocus(bttButton1, true);
		}
      
      public override void reloadDynamicLists(int id) {
      }

		public override void VariablesToControls( )
		{
		}

		public override void ControlsToVariables()
		{
		}

		protected void eventNoLevelContext()
		{
			ControlsToVariables();
		}

		public override void eventLevelContext()
		{
			ControlsToVariables();
		}

		protected void eventLevelResetContext()
		{
		}

		protected void reloadGridRow( )
		{
		}

		public override void actionEventDispatch( Object eventSource )
		{
			// Only the OK button raises an action here; any other source is ignored.
			if ( bttButton1.isEventSource(eventSource) ) {
				E13V032 ();
				return  ;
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
			return  ;
		}

		public override void mouseEventDispatch( Object eventSource, int modifier )
		{
			return  ;
		}

		public override bool keyEventDispatch( Object eventSource ,int keyCode )
		{
			// Lets the base decide whether this key counts as Enter for the source, and reports
			// the key as handled only in that case.
			if (triggerEventEnter(eventSource, keyCode))
			{
				return true;
			}
			return false;
		}

		public override bool contextItemDispatch( Object eventSource, String action )
		{
			return false;
		}

		public override bool menuActionPerformed( string action )
		{
			return false;
		}

		public void refreshArray( String array )
		{
		}

		public void refreshSDT( String name )
		{
		}

		public override void cleanup( )
		{
			if ( ! exitExecuted )
			{
				exitExecuted = true;
			}
			// Teardown runs in a fixed order: stop threads, close cursors (none here), release the
			// application registration for this handle, then base cleanup. Connections close last,
			// and only for a self-created context.
			this.stopThreads();
			CloseOpenCursors();
			com.genexus.Application.cleanup(base.context, this, remoteHandle);
			base.cleanup();
			if ( IsMain )
			{
				context.CloseConnections();
			}
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			// Clears any error code left in the shared context before the panel runs.
			reloadDynamicLists(0);
         context.Gx_err = 0;
		}
	}
}
