// Stand-in for the GeneXus runtime: the window controls (labels, buttons, images, edits, combos,
// check boxes, tabs), their value binding and the folder dialog, on System.Windows.Forms, written
// from the project's panels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using com.genexus.ui;

namespace com.genexus.uifactory
{
	/// <summary>
	/// Builds window controls on Windows Forms: each is added to a GXPanel at given bounds and
	/// registered with the panel's workpanel, whose dispatch methods receive its click, focus, item
	/// and action events. Input components keep their value as a string that setValue pushes to the
	/// control and that the user's edits or selections write back. GUIObject and its typed
	/// subclasses place such a component, set its colors and font, and read that string as text,
	/// short or int. Colors are ARGB ints, and int.MaxValue keeps the control's current color. Tab
	/// pages each get their own GXPanel to hold controls.
	/// </summary>
	public interface IComponent
	{
		bool isEventSource( object eventSource );
		void repaint( );
	}

	public interface ILabel
	{
		void setCaption( string caption );
		string getCaption( );
		void setIForeground( int color );
		void setGXVisible( int visible );
	}

	public interface IGXButton : IFocusableControl
	{
		void setTooltip( string text );
		void addActionListener( GXWorkpanel panel );
		void setFiresEvents( bool fires );
		bool isEventSource( object eventSource );
	}

	public interface IGXImage
	{
	}

	// A control made by the factory; it is its own event source.
	class FactoryControl : IComponent, IFocusableControl, IWinControl
	{
		protected readonly Control control;

		public FactoryControl( GXPanel panel, Control control, int x, int y, int width, int height )
		{
			this.control = control;
			panel.Add( control, x, y, width, height );
			panel.workpanel.Register( control, this );
		}

		public Control Control => control;
		public bool isEventSource( object eventSource ) => eventSource == this;

		// Painted at once: a panel repaints while its own code keeps the window busy.
		public void repaint( )
		{
			control.Refresh();
		}

		// A click is modifier 1, a double click 2.
		public void addMouseListener( GXWorkpanel panel )
		{
			control.Click += ( s, e ) => panel.mouseEventDispatch( this, 1 );
			control.DoubleClick += ( s, e ) => panel.mouseEventDispatch( this, 2 );
		}
	}

	class GXLabel : FactoryControl, ILabel
	{
		readonly Font font;
		readonly bool wrap;

		public GXLabel( GXPanel panel, Label label, bool wrap, int x, int y, int width, int height ) : base( panel, label, x, y, width, height )
		{
			font = label.Font;
			this.wrap = wrap;
			setCaption( label.Text );
		}

		// The layouts are measured in Windows fonts: a one-line caption wider than its label is
		// drawn in a smaller size of its font.
		public void setCaption( string caption )
		{
			control.Text = caption ?? "";
			float size = font.Size;
			while ( !wrap && size > 6 && TextRenderer.MeasureText( control.Text, new Font( font.FontFamily, size, font.Style ) ).Width > control.Width )
			{
				size -= 0.5f;
			}
			control.Font = new Font( font.FontFamily, size, font.Style );
		}

		public string getCaption( ) => control.Text;

		public void setIForeground( int color )
		{
			control.ForeColor = UIFactory.ToColor( color, control.ForeColor );
		}

		public void setGXVisible( int visible )
		{
			control.Visible = visible != 0;
		}
	}

	class GXButton : FactoryControl, IGXButton
	{
		public GXButton( GXPanel panel, Button button, int x, int y, int width, int height ) : base( panel, button, x, y, width, height )
		{
		}

		public void setTooltip( string text )
		{
			new ToolTip().SetToolTip( control, text );
		}

		public void addActionListener( GXWorkpanel panel )
		{
			control.Click += ( s, e ) => panel.actionEventDispatch( this );
		}

		// A click always runs the panel's action event.
		public void setFiresEvents( bool fires )
		{
		}
	}

	class GXImage : FactoryControl, IGXImage
	{
		public GXImage( GXPanel panel, PictureBox picture, int x, int y, int width, int height ) : base( panel, picture, x, y, width, height )
		{
		}
	}

	public static partial class UIFactory
	{
		// Color numbers below 0x1000000 without alpha are the Windows system color indices.
		static readonly KnownColor[] systemColors =
		{
			KnownColor.ScrollBar, KnownColor.Desktop, KnownColor.ActiveCaption, KnownColor.InactiveCaption, KnownColor.Menu,
			KnownColor.Window, KnownColor.WindowFrame, KnownColor.MenuText, KnownColor.WindowText, KnownColor.ActiveCaptionText,
			KnownColor.ActiveBorder, KnownColor.InactiveBorder, KnownColor.AppWorkspace, KnownColor.Highlight, KnownColor.HighlightText,
			KnownColor.Control, KnownColor.ControlDark, KnownColor.GrayText, KnownColor.ControlText, KnownColor.InactiveCaptionText,
			KnownColor.ControlLightLight, KnownColor.ControlDarkDark, KnownColor.ControlLight
		};

		public static int getColor( int systemColor ) => Color.FromKnownColor( systemColors[systemColor] ).ToArgb();

		public static int getColor( int red, int green, int blue ) => Color.FromArgb( red, green, blue ).ToArgb();

		// int.MaxValue stands for no color: the control keeps what it has.
		internal static Color ToColor( int color, Color none ) => color == int.MaxValue ? none : Color.FromArgb( color );

		// Style bits: 1 bold, 2 italic.
		public static Font getFont( string name, int style, int size ) => new Font( name, size, (FontStyle)( style & 3 ) );

		// Alignment 0 left, 1 right, 2 centre; the background int.MaxValue is transparent.
		public static ILabel getLabel( GXPanel panel, string caption, int alignment, int background, int foreground, Font font, bool wrap, int border, int x, int y, int width, int height )
		{
			var label = new Label
			{
				Text = caption ?? "",
				AutoSize = false,
				Font = font,
				BackColor = ToColor( background, Color.Transparent ),
				ForeColor = ToColor( foreground, SystemColors.ControlText ),
				TextAlign = alignment == 1 ? ContentAlignment.TopRight : alignment == 2 ? ContentAlignment.TopCenter : ContentAlignment.TopLeft,
				BorderStyle = border == 0 ? BorderStyle.None : BorderStyle.FixedSingle
			};
			return new GXLabel( panel, label, wrap, x, y, width, height );
		}

		public static IGXButton getGXButton( GXPanel panel, string caption, int x, int y, int width, int height, Font font )
		{
			return new GXButton( panel, new Button { Text = caption, Font = font, UseVisualStyleBackColor = true }, x, y, width, height );
		}

		// An image the project does not hold shows blank.
		public static IGXImage getGXImage( GXPanel panel, string path, int x, int y, int width, int height )
		{
			var picture = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Transparent };
			if ( !string.IsNullOrEmpty( path ) && File.Exists( path ) )
			{
				picture.Image = Image.FromFile( path );
			}
			return new GXImage( panel, picture, x, y, width, height );
		}
	}
}

namespace com.genexus.ui
{
	public static class GXTypeConstants
	{
		public const int VARCHAR = 1;
		public const int NUMERIC = 2;
		public const int DATETIME = 3;
	}

	// An input control holding its value as text; what the user changes becomes the value.
	public abstract class GXComponent : IWinControl
	{
		internal readonly Control control;
		internal readonly GXPanel panel;
		protected string value = "";

		protected GXComponent( GXPanel panel, Control control )
		{
			this.panel = panel;
			this.control = control;
			panel?.Add( control, control.Left, control.Top, control.Width, control.Height );
		}

		public Control Control => control;

		public void setHelpId( string helpId )
		{
			control.AccessibleDescription = helpId;
		}

		public virtual void setValue( string value )
		{
			this.value = value ?? "";
		}

		public void setValue( long value )
		{
			setValue( value.ToString() );
		}

		public string getStringValue( ) => value;

		public short getShortValue( ) => (short)GeneXus.Utils.NumberUtil.Val( value, "." );

		internal int getIntValue( ) => (int)GeneXus.Utils.NumberUtil.Val( value, "." );
	}

	public class GXEdit : GXComponent
	{
		// The picture "@!" turns the text upper case.
		public GXEdit( int length, string picture, Font font, int x, int y, int width, int height, GXPanel panel, bool password, int border, int gxType, bool multiline, bool autoScroll )
			: base( panel, new TextBox { Left = x, Top = y, Width = width, Height = height, Font = font, MaxLength = length, PasswordChar = password ? '*' : '\0' } )
		{
			var box = (TextBox)control;
			if ( picture == "@!" )
			{
				box.CharacterCasing = CharacterCasing.Upper;
			}
			box.TextChanged += ( s, e ) => value = box.Text;
		}

		// 0 left, 1 right, 2 centre.
		public void setAlignment( int alignment )
		{
			( (TextBox)control ).TextAlign = alignment == 1 ? HorizontalAlignment.Right : alignment == 2 ? HorizontalAlignment.Center : HorizontalAlignment.Left;
		}

		public override void setValue( string value )
		{
			base.setValue( value );
			control.Text = this.value;
		}
	}

	// A list of values with captions; a value that is not in the list is kept and shows blank.
	public class GXComboBox : GXComponent
	{
		readonly List<string> values = new List<string>();
		bool syncing;

		public GXComboBox( GXPanel panel ) : base( panel, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList } )
		{
			var box = (ComboBox)control;
			box.SelectedIndexChanged += ( s, e ) =>
			{
				if ( !syncing && box.SelectedIndex >= 0 )
				{
					value = values[box.SelectedIndex];
				}
			};
		}

		public void addItem( object value, string caption )
		{
			values.Add( value?.ToString() ?? "" );
			( (ComboBox)control ).Items.Add( caption ?? "" );
			Select();
		}

		// Position 0 adds at the end.
		public void addItem( string value, string caption, short position )
		{
			int index = position <= 0 || position > values.Count ? values.Count : position - 1;
			values.Insert( index, value ?? "" );
			( (ComboBox)control ).Items.Insert( index, caption ?? "" );
			Select();
		}

		public override void setValue( string value )
		{
			base.setValue( value );
			Select();
		}

		void Select( )
		{
			syncing = true;
			( (ComboBox)control ).SelectedIndex = values.FindIndex( v => GeneXus.Utils.StringUtil.StrCmp( v, value ) == 0 );
			syncing = false;
		}
	}

	public class GXCheckBox : GXComponent
	{
		readonly string checkedValue, uncheckedValue;

		public GXCheckBox( GXPanel panel, string caption, object checkedValue, object uncheckedValue ) : base( panel, new CheckBox { Text = caption } )
		{
			this.checkedValue = checkedValue?.ToString() ?? "";
			this.uncheckedValue = uncheckedValue?.ToString() ?? "";
			var box = (CheckBox)control;
			box.CheckedChanged += ( s, e ) => value = box.Checked ? this.checkedValue : this.uncheckedValue;
		}

		public override void setValue( string value )
		{
			base.setValue( value );
			( (CheckBox)control ).Checked = GeneXus.Utils.StringUtil.StrCmp( this.value, checkedValue ) == 0;
			this.value = value ?? "";
		}
	}

	// A component bound to a variable: placement, colors, events and the typed value.
	public class GUIObject : IFocusableControl, IWinControl
	{
		protected readonly GXComponent component;
		int enabled = 1;

		public GUIObject( GXComponent component, GXPanel panel, int x, int y, int width, int height, int background, int foreground, Font font, bool border, string name )
		{
			this.component = component;
			Control c = component.control;
			panel = panel ?? component.panel;
			if ( c.Parent == null )
			{
				panel.Add( c, x, y, width, height );
			}
			else
			{
				c.SetBounds( x, y, width, height );
			}
			c.Font = font;
			c.BackColor = com.genexus.uifactory.UIFactory.ToColor( background, c.BackColor );
			c.ForeColor = com.genexus.uifactory.UIFactory.ToColor( foreground, c.ForeColor );
			c.Name = name;
			panel.workpanel.Register( c, this );
		}

		public Control Control => component.control;

		public void setValue( string value )
		{
			component.setValue( value );
		}

		public void setValue( long value )
		{
			component.setValue( value );
		}

		public bool isEventSource( object eventSource ) => eventSource == this || eventSource == component;

		public GXComponent getGXComponent( ) => component;

		public object getGXCursor( ) => this;

		// Entering runs the panel's focus events; leaving hands the value to the panel.
		public void addFocusListener( GXWorkpanel panel )
		{
			Control.Enter += ( s, e ) =>
			{
				panel.setCurrentGXCursor( this );
				panel.gotFocusEventDispatch( this );
			};
			Control.Leave += ( s, e ) =>
			{
				panel.updateAttributes( this );
				panel.focusEventDispatch( this );
			};
		}

		// A choice made by the user (a combo selection, a check box click) runs the panel's item event.
		public void addItemListener( GXWorkpanel panel )
		{
			if ( Control is ComboBox combo )
			{
				combo.SelectionChangeCommitted += ( s, e ) => panel.itemEventDispatch( this );
			}
			else
			{
				Control.Click += ( s, e ) => panel.itemEventDispatch( this );
			}
		}

		public void addMouseListener( GXWorkpanel panel )
		{
			Control.Click += ( s, e ) => panel.mouseEventDispatch( this, 1 );
		}

		public void setEnabled( int enabled )
		{
			this.enabled = enabled;
			Control.Enabled = enabled != 0;
		}

		public int getEnabled( ) => enabled;

		public void setVisible( int visible )
		{
			Control.Visible = visible != 0;
		}

		public void setIForeground( int color )
		{
			Control.ForeColor = com.genexus.uifactory.UIFactory.ToColor( color, Control.ForeColor );
		}
	}

	public partial class GUIObjectString : GUIObject
	{
		public GUIObjectString( GXComponent component, GXPanel panel, int x, int y, int width, int height, int background, int foreground, Font font, bool border, string name )
			: base( component, panel, x, y, width, height, background, foreground, font, border, name )
		{
		}

		public string getValue( ) => component.getStringValue();
	}

	public partial class GUIObjectShort : GUIObject
	{
		public GUIObjectShort( GXComponent component, GXPanel panel, int x, int y, int width, int height, int background, int foreground, Font font, bool border, string name )
			: base( component, panel, x, y, width, height, background, foreground, font, border, name )
		{
		}

		public short getValue( ) => component.getShortValue();
	}

	public class GUIObjectInt : GUIObject
	{
		public GUIObjectInt( GXComponent component, GXPanel panel, int x, int y, int width, int height, int background, int foreground, Font font, bool border, string name )
			: base( component, panel, x, y, width, height, background, foreground, font, border, name )
		{
		}

		public int getValue( ) => component.getIntValue();
	}

	public class GXTabControl
	{
		internal readonly TabControl tabs = new TabControl();
		readonly GXWorkpanel workpanel;

		public GXTabControl( GXWorkpanel workpanel, GXPanel panel, int x, int y, int width, int height, int background, int foreground, int style, int placement, int border, bool visible )
		{
			this.workpanel = workpanel;
			tabs.Visible = visible;
			panel.Add( tabs, x, y, width, height );
		}

		// Pages count from 1 in the order they were made.
		public void setActivePage( int page )
		{
			tabs.SelectedIndex = page - 1;
		}

		internal GXPanel AddPage( TabPage page ) 
		{
			tabs.TabPages.Add( page );
			return new GXPanel( workpanel, page );
		}
	}

	public class GXTabPage
	{
		readonly GXPanel panel;

		public GXTabPage( GXTabControl tabs, string caption, int x, int y, int width, int height, int background, int foreground, int style, int border )
		{
			var page = new TabPage( caption ) { UseVisualStyleBackColor = false };
			page.BackColor = com.genexus.uifactory.UIFactory.ToColor( background, page.BackColor );
			page.ForeColor = com.genexus.uifactory.UIFactory.ToColor( foreground, page.ForeColor );
			panel = tabs.AddPage( page );
		}

		public GXPanel getGXPanel( ) => panel;
	}
}

namespace java.lang
{
	public class Short
	{
		readonly short value;

		public Short( short value )
		{
			this.value = value;
		}

		public override string ToString( ) => value.ToString();
	}

	public class Integer
	{
		readonly int value;

		public Integer( int value )
		{
			this.value = value;
		}

		public override string ToString( ) => value.ToString();
	}
}

namespace GeneXus.Windows
{
	public static class Integer
	{
		public const int MAX_VALUE = int.MaxValue;
	}

	public static class GxCommonDialogs
	{
		// Asks for a folder, starting at a Windows path. A folder under the working directory's
		// drive folder comes back as a Windows path ("C:\..."); a cancelled dialog gives "" and 0.
		public static void GxSelDir( out string directory, string startDirectory, string title, out int status )
		{
			using ( var dialog = new FolderBrowserDialog { Description = title ?? "", SelectedPath = GeneXus.Utils.GxPath.Resolve( startDirectory ) } )
			{
				directory = "";
				status = 0;
				if ( dialog.ShowDialog() != DialogResult.OK )
				{
					return;
				}
				directory = dialog.SelectedPath;
				status = 1;
				string drive = GeneXus.Utils.GxPath.Resolve( "C:" );
				if ( directory == drive || directory.StartsWith( drive + "/" ) )
				{
					directory = "C:\\" + directory.Substring( drive.Length ).TrimStart( '/' ).Replace( '/', '\\' );
				}
			}
		}
	}
}
