// Stand-in for the GeneXus runtime: the work panel life cycle and the application object, on
// System.Windows.Forms, written from the project's panels.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace com.genexus
{
	public static class Application
	{
		public static object realMainProgram;

		// Nothing to prepare: a panel makes its window when it starts.
		public static void init( java.lang.Class type )
		{
		}

		// A panel that ends stops being the main program.
		public static void cleanup( ModelContext context, object panel, int remoteHandle )
		{
			if ( realMainProgram == panel )
			{
				realMainProgram = null;
			}
		}
	}
}

namespace com.genexus.ui
{
	public interface IFocusableControl
	{
		void addMouseListener( GXWorkpanel panel );
	}

	// What the runtime needs of a wrapper: the window control behind it.
	internal interface IWinControl
	{
		Control Control { get; }
	}

	public class GXMenuBar
	{
	}

	public static class ApplicationUI
	{
		// The default menu bar has no entries of its own.
		public static GXMenuBar getDefaultMenuBar( GXWorkpanel panel ) => new GXMenuBar();
	}

	public class GXFocusManager
	{
		// The tab order follows the list.
		public void setControlList( IFocusableControl[] controls )
		{
			for ( int i = 0; i < controls.Length; i++ )
			{
				if ( controls[i] is IWinControl c )
				{
					c.Control.TabIndex = i;
				}
			}
		}
	}

	// A container of controls: the window's client area or a tab page.
	public class GXPanel
	{
		internal readonly GXWorkpanel workpanel;
		internal readonly Control container;

		public GXPanel( GXWorkpanel workpanel, int x, int y, int width, int height )
		{
			this.workpanel = workpanel;
			container = new Panel { Left = x, Top = y, Width = width, Height = height };
			workpanel.Form.Controls.Add( container );
		}

		internal GXPanel( GXWorkpanel workpanel, Control container )
		{
			this.workpanel = workpanel;
			this.container = container;
		}

		// Layouts are drawn at the pixel sizes they give.
		public void setPixelsPerInch( int x, int y )
		{
		}

		public void refreshFrame( )
		{
			container.Invalidate();
		}

		internal void Add( Control control, int x, int y, int width, int height )
		{
			control.SetBounds( x, y, width, height );
			container.Controls.Add( control );
			// A control made later lies over the ones made before it.
			control.BringToFront();
		}
	}

	public partial class GXWorkpanel
	{
		// Test hook: called with the window once it is shown and its Start event has run.
		public static Action<Form> OnShown;

		public ModelContext context;
		protected int remoteHandle;
		protected bool exitExecuted;
		protected bool cleanedUp;
		protected GXFocusManager focusManager = new GXFocusManager();
		internal Form Form { get; private set; }
		Timer refreshTimer;
		ToolStripStatusLabel status;
		bool closing;
		static GXWorkpanel shown;

		public GXWorkpanel( int remoteHandle, ModelContext context )
		{
			this.remoteHandle = remoteHandle;
			this.context = context ?? new ModelContext();
		}

		public virtual string getObjectName( ) => GetType().Name;
		public virtual string getFrmTitle( ) => getObjectName();
		public virtual string getHelpId( ) => "";
		public virtual string getFormIcon( ) => "";
		public virtual GXMenuBar getMenuBar( ) => null;
		public virtual int getFrmTop( ) => 0;
		public virtual int getFrmLeft( ) => 0;
		public virtual int getFrmWidth( ) => 400;
		public virtual int getFrmHeight( ) => 300;
		public virtual int getFrmBackground( ) => com.genexus.uifactory.UIFactory.getColor( 15 );
		public virtual int getFrmForeground( ) => com.genexus.uifactory.UIFactory.getColor( 8 );
		public virtual int getRefreshTimeout( ) => 0;
		// 0 none, 1 fixed single, 2 sizable, 3 fixed dialog.
		public virtual int getBorderStyle( ) => 2;
		public virtual bool isMainProgram( ) => false;
		public virtual bool isModal( ) => true;
		public virtual bool getRefreshTimeoutAlways( ) => true;
		public virtual bool getPaintAfterStart( ) => true;
		public virtual bool getMaxButton( ) => true;
		public virtual bool getMinButton( ) => true;
		public virtual bool getCtrlBox( ) => true;
		public virtual bool getShowInTaskbar( ) => true;
		public virtual bool getAutocenter( ) => true;
		public virtual bool hasStatusBar( ) => false;

		public virtual void standAlone( ) { }
		public virtual void GXRefresh( ) { }
		public virtual void GXStart( ) { }
		public virtual void GXExit( ) { }
		public virtual void screen( ) { }
		public virtual void setFocusFirst( ) { }
		public virtual void reloadDynamicLists( int id ) { }
		public virtual void VariablesToControls( ) { }
		public virtual void ControlsToVariables( ) { }
		public virtual void eventLevelContext( ) { }
		public virtual void initialize( ) { }
		public virtual void actionEventDispatch( object eventSource ) { }
		public virtual void setCurrentGXCursor( object eventSource ) { }
		public virtual void gotFocusEventDispatch( object eventSource ) { }
		public virtual void focusEventDispatch( object eventSource ) { }
		public virtual void updateAttributes( object eventSource ) { }
		public virtual void itemEventDispatch( object eventSource ) { }
		public virtual void mouseEventDispatch( object eventSource, int modifier ) { }
		public virtual bool keyEventDispatch( object eventSource, int keyCode ) => false;
		public virtual bool contextItemDispatch( object eventSource, string action ) => false;
		public virtual bool menuActionPerformed( string action ) => false;

		public object me( ) => this;

		// The window is closed and the panel does not run again.
		public virtual void cleanup( )
		{
			cleanedUp = true;
			stopThreads();
			if ( Form != null && Form.Visible && !closing )
			{
				Form.Close();
			}
		}

		public bool canCleanup( ) => !cleanedUp;

		public void stopThreads( )
		{
			refreshTimer?.Stop();
		}

		// Places the window's top edge at a screen row.
		public void setTop( int top )
		{
			Form.Top = top;
		}

		public void setIBackground( int color )
		{
			Form.BackColor = com.genexus.uifactory.UIFactory.ToColor( color, Form.BackColor );
		}

		public void setIForeground( int color )
		{
			Form.ForeColor = com.genexus.uifactory.UIFactory.ToColor( color, Form.ForeColor );
		}

		public void setFocus( IFocusableControl control, bool select )
		{
			( control as IWinControl )?.Control.Select();
		}

		public void setFocus( IFocusableControl control )
		{
			setFocus( control, true );
		}

		// The current field is the focused control itself.
		public void setGXCursor( object cursor )
		{
		}

		// Enter has no event of its own here: a focused button answers it itself.
		public bool triggerEventEnter( object eventSource, int keyCode ) => false;

		// Builds the window, runs Start (before showing it, or once shown when the panel paints
		// before Start) and returns when the window is closed.
		public void start( )
		{
			Form = new Form { Text = getFrmTitle(), KeyPreview = true };
			if ( hasStatusBar() )
			{
				var bar = new StatusStrip { SizingGrip = false, AutoSize = false, Height = 22, Font = Form.Font };
				status = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
				bar.Items.Add( status );
				Form.Controls.Add( bar );
			}
			screen();
			Form.ClientSize = new System.Drawing.Size( getFrmWidth(), getFrmHeight() + ( status == null ? 0 : status.Owner.Height ) );
			Form.FormBorderStyle = new[] { FormBorderStyle.None, FormBorderStyle.FixedSingle, FormBorderStyle.Sizable, FormBorderStyle.FixedDialog }[Math.Max( 0, Math.Min( 3, getBorderStyle() ) )];
			Form.MaximizeBox = getMaxButton();
			Form.MinimizeBox = getMinButton();
			Form.ControlBox = getCtrlBox();
			Form.ShowInTaskbar = getShowInTaskbar();
			Form.StartPosition = getAutocenter() ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
			Form.Location = new System.Drawing.Point( getFrmLeft(), getFrmTop() );
			Form.KeyDown += ( s, e ) =>
			{
				e.Handled = keyEventDispatch( Source( Form.ActiveControl ), e.KeyValue );
				// Alt+F4 closes the window as the Windows frame does, with or without a close box.
				if ( !e.Handled && e.KeyCode == Keys.F4 && e.Alt )
				{
					Form.Close();
				}
			};
			initialize();
			VariablesToControls();
			bool paintAfterStart = getPaintAfterStart();
			if ( paintAfterStart )
			{
				GXStart();
				if ( cleanedUp )
				{
					Form.Dispose();
					return;
				}
			}
			ExceptionDispatchInfo failure = null;
			Action<string> showStatus = text =>
			{
				status.Text = text;
				status.Owner.Refresh();
			};
			if ( status != null )
			{
				ModelContext.StatusShown += showStatus;
			}
			Form.Shown += ( s, e ) =>
			{
				try
				{
					if ( !paintAfterStart )
					{
						Form.Refresh();
						System.Windows.Forms.Application.DoEvents();
						GXStart();
					}
					if ( cleanedUp )
					{
						Form.Close();
						return;
					}
					LoadSubfiles();
					setFocusFirst();
					if ( getRefreshTimeout() > 0 )
					{
						refreshTimer = new Timer { Interval = getRefreshTimeout() * 1000 };
						refreshTimer.Tick += ( t, a ) => GXRefresh();
						refreshTimer.Start();
					}
					OnShown?.Invoke( Form );
				}
				catch ( Exception ex )
				{
					failure = ExceptionDispatchInfo.Capture( ex );
					cleanedUp = true;
					Form.Close();
				}
			};
			// Closing the window from its frame runs the Exit event, then the panel's cleanup.
			Form.FormClosing += ( s, e ) =>
			{
				closing = true;
				if ( !cleanedUp )
				{
					GXExit();
					exitExecuted = true;
					cleanup();
				}
			};
			GXWorkpanel opener = shown;
			shown = this;
			try
			{
				Form.ShowDialog( opener?.Form );
			}
			finally
			{
				shown = opener;
				ModelContext.StatusShown -= showStatus;
				stopThreads();
				Form.Dispose();
				// The keyboard goes back to the window that opened this one once a control of it
				// takes the focus.
				if ( opener != null && !opener.Form.IsDisposed )
				{
					( opener.Form.ActiveControl ?? opener.Form ).Focus();
				}
			}
			failure?.Throw();
		}

		readonly Dictionary<Control, object> sources = new Dictionary<Control, object>();

		internal void Register( Control control, object source )
		{
			sources[control] = source;
		}

		object Source( Control control )
		{
			object source;
			return control != null && sources.TryGetValue( control, out source ) ? source : control;
		}
	}
}
