/*
 * Shows a small modal notice about a manager whose name the caller passes in. If the name is
 * "D_TEF_DLL" it reports an initialization error for that manager; otherwise it says the manager
 * is not active, with a fixed hint below asking to activate it. execute stores the name and calls
 * start(). The base workpanel then builds the controls in screen(), runs GXStart to compose the
 * message, and runs GXRefresh on refreshes, which only reach an empty load step. Pressing OK
 * routes through actionEventDispatch to the Enter routine, which calls cleanup and closes the
 * window.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using com.genexus.ui;

namespace GeneXus.Programs
{
	public class gerencpadrao : com.genexus.ui.GXWorkpanel
	{
		protected bool returnInSub;
		/// <summary>
		/// Manager name from execute. It is read only by the start event, both to choose the
		/// message and to embed in it.
		/// </summary>
		protected String AV5GerenciadorPadrao;
      
      /// <summary>
      /// Shared context. The handle-only constructor creates it, and the other constructors receive
      /// it. IsMain marks ownership, so only a self-created context has its connections closed in
      /// cleanup.
      /// </summary>
      protected IGxContext context;
      protected bool IsMain ;
		protected com.genexus.ui.GXPanel GXPanel1;
		protected com.genexus.uifactory.IGXButton bttButtoncontrol1;
		protected com.genexus.uifactory.ILabel lblTxbmensagem;
		protected com.genexus.uifactory.ILabel lblTxbaviso;
		public gerencpadrao( int hnd ,
			com.genexus.ModelContext jContext ):base(hnd, jContext)
		{
			// Standalone entry: it creates and loads its own context, which makes this panel the
			// owner of its connections.
			context = new GeneXus.Application.GxContext() ;
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerencpadrao( IGxContext context)
		: base(-1, null )
		{
			// Caller-owned context: IsMain is false, so cleanup does not close the caller's
			// connections.
			this.context = context;
			IsMain = false;
		}

		public gerencpadrao( IGxContext context ,
			   int hnd ,
			   com.genexus.ModelContext jContext ):base(hnd, jContext)
		{
			this.context = context;
			IsMain = false ;
		}

		public override string getObjectName( )
		{
			return "GerencPadrao";
		}

		public override string getFrmTitle( )
		{
			return "Gerenciador Padrão";
		}

		public override com.genexus.ui.GXMenuBar getMenuBar( )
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
			return 357;
		}

		public override int getFrmHeight( )
		{
			return 142;
		}

		public override string getHelpId( )
		{
			return "HLP_GerencPadrao.htm";
		}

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
			return 1;
		}

		public override bool getRefreshTimeoutAlways( )
		{
			return true;
		}

		public override bool getPaintAfterStart( )
		{
			return false;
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
			return false;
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
		/// Must be called before start(), since the start event reads AV5GerenciadorPadrao to build
		/// the message.
		/// </summary>
		public void execute( String aP0_GerenciadorPadrao )
		{
			this.AV5GerenciadorPadrao = aP0_GerenciadorPadrao;
			executePrivate();
		}

		void executePrivate( )
		{
			start();
		}

		public override void standAlone( )
		{
			E11V022 ();
		}

		public override void GXRefresh( )
		{
			ControlsToVariables();
			// Variables and controls are synced around the refresh routine. Both sync methods are
			// empty, so a refresh only calls the empty nextLoad.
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
			E12V022 ();
			if ( returnInSub )
			{
				if ( canCleanup() )
				{
					returnInSub = true;
					cleanup();
				}
			}
		}

		protected void E12V022( )
		{
			eventNoLevelContext();
			// StrCmp returns 0 on an exact match. For example, execute("D_TEF_DLL") shows "Erro na
			// inicialização do gerenciador D_TEF_DLL.", while execute("X") shows "Gerenciador
			// Padrão X não está ativo.". The name is trimmed only when embedded in the message,
			// not before the comparison.
			if ( StringUtil.StrCmp(AV5GerenciadorPadrao, "D_TEF_DLL") == 0 )
			{
				lblTxbmensagem.setCaption( "Erro na inicialização do gerenciador " + StringUtil.Trim( AV5GerenciadorPadrao) + ".");
			}
			else
			{
				lblTxbmensagem.setCaption( "Gerenciador Padrão " + StringUtil.Trim( AV5GerenciadorPadrao) + " não está ativo.");
			}
			// Clears the status bar after the message is set.
			base.context.msgStatus( "");
		}

		protected void E13V022( )
		{
			// 'Enter' Routine 
			eventLevelContext();
			// Closes the window only if the base allows cleanup; otherwise OK leaves it open.
			if ( canCleanup() )
			{
				returnInSub = true;
				cleanup();
			}
		}

		protected void nextLoad( )
		{
		}

		protected void E11V022( )
		{
			/* Refresh Routine */
			nextLoad();
		}

		public override void screen()
		{
			// Panel size matches getFrmWidth and getFrmHeight (357 x 142), and the background
			// matches getFrmBackground, so those values must change together.
			GXPanel1 = new com.genexus.ui.GXPanel( this , 0, 0, 357, 142);
			setIBackground( com.genexus.uifactory.UIFactory.getColor(220, 220, 220));
			setIForeground( com.genexus.uifactory.UIFactory.getColor(8));
			GXPanel1.setPixelsPerInch(96, 96);
			GXPanel1.refreshFrame();
			bttButtoncontrol1 = com.genexus.uifactory.UIFactory.getGXButton( GXPanel1 , "OK" , 147, 101, 61, 26 , com.genexus.uifactory.UIFactory.getFont( "Microsoft Sans Serif", 1, 8));
			bttButtoncontrol1.setTooltip("OK");
			bttButtoncontrol1.addActionListener(this);
			bttButtoncontrol1.setFiresEvents(false);
			// The placeholder caption "txbMensagem" is always replaced in the start event by one
			// of its two messages. The label is 39 pixels tall to leave room for the longer
			// composed text.
			lblTxbmensagem = com.genexus.uifactory.UIFactory.getLabel(GXPanel1, "txbMensagem", 2, GeneXus.Windows.Integer.MAX_VALUE, com.genexus.uifactory.UIFactory.getColor(8), com.genexus.uifactory.UIFactory.getFont( "Verdana", 1, 10), true, 0, 27, 27, 301, 39);
			lblTxbaviso = com.genexus.uifactory.UIFactory.getLabel(GXPanel1, "Ative-o para continuar.", 2, GeneXus.Windows.Integer.MAX_VALUE, com.genexus.uifactory.UIFactory.getColor(8), com.genexus.uifactory.UIFactory.getFont( "Verdana", 1, 7), false, 0, 27, 73, 301, 21);
			// The OK button is the only focusable control, so setFocusFirst and focus cycling both
			// target it.
			focusManager.setControlList( new com.genexus.ui.IFocusableControl[] {bttButtoncontrol1} );
		}

		public override void setFocusFirst( )
		{
			this.setFocus(bttButtoncontrol1, true);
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
			// Only the OK button raises an action; other sources fall through without effect.
			if ( bttButtoncontrol1.isEventSource(eventSource) ) {
				E13V022 ();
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
			// Lets the base decide whether the key counts as Enter for this source, and reports it
			// as handled only then.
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
			// Teardown order is: stop threads, close cursors (none here), release the application
			// registration for the handle, then base cleanup. Connections close last, and only for
			// a self-created context.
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
			reloadDynamicLists(0);
         // Resets the shared context's error code before the panel runs.
         context.Gx_err = 0;
		}
	}
}
