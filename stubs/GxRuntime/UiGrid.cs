// Stand-in for the GeneXus runtime: the grid (subfile) of a work panel, its columns and rows, and
// the date and decimal cells, on System.Windows.Forms, written from the project's panels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using com.genexus.ui;

namespace com.genexus
{
	public static partial class GXutil
	{
		public static int datecmp( DateTime a, DateTime b ) => Math.Sign( a.CompareTo( b ) );
	}
}

namespace com.genexus.uifactory
{
	public static partial class UIFactory
	{
		public static bool isDisposed( Control panel ) => panel == null || panel.IsDisposed;
	}
}

namespace com.genexus.ui
{
	public partial class GXWorkpanel
	{
		readonly List<GXSubfile> subfiles = new List<GXSubfile>();

		public virtual void refreshEvent( )
		{
		}

		public void addSubfile( GXSubfile subfile )
		{
			subfiles.Add( subfile );
		}

		public Control getIPanel( ) => Form;

		// Runs once Start has run: the grids set to load at startup are filled.
		internal void LoadSubfiles( )
		{
			foreach ( GXSubfile subfile in subfiles )
			{
				subfile.LoadAtStartup();
			}
		}
	}

	// Dates and two-decimal numbers in a component, kept as text like every value of a component.
	public static class GXComponentValues
	{
		const string DateTimePicture = "dd/MM/yyyy HH:mm:ss";

		public static void setValue( this GXComponent component, DateTime value )
		{
			component.setValue( value == DateTime.MinValue ? "" : value.ToString( DateTimePicture, CultureInfo.InvariantCulture ) );
		}

		public static void setValue( this GXComponent component, decimal value )
		{
			component.setValue( value.ToString( "0.00", CultureInfo.InvariantCulture ) );
		}

		public static DateTime getDateValue( this GXComponent component )
		{
			DateTime value;
			return DateTime.TryParseExact( component.getStringValue(), DateTimePicture, CultureInfo.InvariantCulture, DateTimeStyles.None, out value ) ? value : DateTime.MinValue;
		}

		public static decimal getDecimalValue( this GXComponent component ) => GeneXus.Utils.NumberUtil.Val( component.getStringValue(), "." );
	}

	// Fills the grid: runLoad loads every row, loadToBuffer one row.
	public abstract class GXLoadProducer
	{
		public abstract void loadToBuffer( );
		public abstract void runLoad( );
		public abstract void closeCursors( );
	}

	// What the grid asks of the panel about its rows.
	public interface GXSubfileFlow
	{
		bool isLoadAtStartup( );
		GXSubfileElement getNewSubfileElement( );
	}

	// A row; it shows its fields through the columns' components and takes them back from them.
	public abstract class GXSubfileElement
	{
		public abstract void clear( );
		public abstract int compareTo( GXSubfileElement element, int column );
		public abstract bool isEmpty( );
		public abstract void setColumn( GXComponent cell, int field );
		public abstract string getColumn( int field );
		public abstract void setField( int field, GXComponent value );
		public abstract void setField( int field, GXSubfileElement element );
	}

	// A grid cell's component stands for its column's object.
	public partial class GUIObjectString
	{
		public static explicit operator GUIObjectString( GXComponent cell ) => (GUIObjectString)GXColumnDefinition.Cell( cell );
	}

	public partial class GUIObjectShort
	{
		public static explicit operator GUIObjectShort( GXComponent cell ) => (GUIObjectShort)GXColumnDefinition.Cell( cell );
	}

	public class GXColumnDefinition
	{
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GXComponent, GUIObject> cells = new System.Runtime.CompilerServices.ConditionalWeakTable<GXComponent, GUIObject>();
		internal readonly GUIObject cell;
		internal readonly DataGridViewTextBoxColumn column;

		public GXColumnDefinition( GUIObject cell, string title, int foreground, int background, int width, Font font, bool resizable, bool visible )
		{
			this.cell = cell;
			cells.Add( cell.getGXComponent(), cell );
			// The cell's control only formats the values; the grid shows them.
			cell.Control.Parent?.Controls.Remove( cell.Control );
			column = new DataGridViewTextBoxColumn { HeaderText = title, Width = width, Resizable = resizable ? DataGridViewTriState.True : DataGridViewTriState.False, Visible = visible, SortMode = DataGridViewColumnSortMode.Programmatic };
			column.HeaderCell.Style.Font = font;
			column.HeaderCell.Style.ForeColor = com.genexus.uifactory.UIFactory.ToColor( foreground, SystemColors.ControlText );
			column.HeaderCell.Style.BackColor = com.genexus.uifactory.UIFactory.ToColor( background, SystemColors.Control );
			column.DefaultCellStyle.Font = cell.Control.Font;
			column.DefaultCellStyle.ForeColor = cell.Control.ForeColor;
			column.DefaultCellStyle.BackColor = cell.Control.BackColor;
		}

		internal static GUIObject Cell( GXComponent component )
		{
			GUIObject cell;
			if ( !cells.TryGetValue( component, out cell ) )
			{
				throw new InvalidCastException();
			}
			return cell;
		}

		// A disabled column cannot be edited.
		public void setEnabled( int enabled )
		{
			column.ReadOnly = enabled == 0;
		}
	}

	public abstract class GXSubfileBase
	{
		protected bool sortOnClick;

		public void setSortOnClick( bool sort )
		{
			sortOnClick = sort;
		}
	}

	public class GXSubfile : GXSubfileBase, IFocusableControl, IWinControl
	{
		readonly GXLoadProducer producer;
		readonly GXSubfileFlow flow;
		readonly GXColumnDefinition[] columns;
		readonly DataGridView grid;
		readonly List<GXSubfileElement> elements = new List<GXSubfileElement>();
		int sortColumn = -1;
		bool descending;

		public GXSubfile( GXLoadProducer producer, GXSubfileFlow flow, bool autoResize, GXColumnDefinition[] columns, int rows, int headerHeight, GXPanel panel, int x, int y, int width, int height, int rowHeight )
		{
			this.producer = producer;
			this.flow = flow;
			this.columns = columns;
			grid = new DataGridView
			{
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				RowHeadersVisible = false,
				MultiSelect = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				EnableHeadersVisualStyles = false,
				ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
				ColumnHeadersHeight = headerHeight,
				BackgroundColor = SystemColors.Window
			};
			grid.RowTemplate.Height = rowHeight;
			// The layouts are measured in Windows fonts: a cell font whose line does not fit the
			// row (which leaves the cell blank) is drawn in a smaller size.
			foreach ( GXColumnDefinition c in columns )
			{
				Font font = c.column.DefaultCellStyle.Font;
				float size = font.Size;
				while ( size > 6 && new Font( font.FontFamily, size, font.Style ).Height + 4 > rowHeight )
				{
					size -= 0.5f;
				}
				c.column.DefaultCellStyle.Font = new Font( font.FontFamily, size, font.Style );
			}
			grid.Columns.AddRange( columns.Select( c => (DataGridViewColumn)c.column ).ToArray() );
			panel.Add( grid, x, y, width, height );
			panel.workpanel.Register( grid, this );
			grid.ColumnHeaderMouseClick += ( s, e ) =>
			{
				if ( sortOnClick )
				{
					Sort( e.ColumnIndex );
				}
			};
			// What the user types in an enabled column goes into the row.
			grid.CellEndEdit += ( s, e ) =>
			{
				GXComponent cell = columns[e.ColumnIndex].cell.getGXComponent();
				cell.setValue( Convert.ToString( grid[e.ColumnIndex, e.RowIndex].Value ) );
				elements[e.RowIndex].setField( e.ColumnIndex, cell );
				Show( e.RowIndex );
			};
		}

		public Control Control => grid;

		internal void LoadAtStartup( )
		{
			if ( flow.isLoadAtStartup() )
			{
				refresh();
			}
		}

		// Loads the rows again from the panel, on the first row.
		public void refresh( )
		{
			Load( 0 );
		}

		// Loads the rows again, staying on the current row's position.
		public void refreshKeep( )
		{
			Load( grid.CurrentRow?.Index ?? 0 );
		}

		void Load( int row )
		{
			elements.Clear();
			producer.runLoad();
			sortColumn = -1;
			foreach ( GXColumnDefinition c in columns )
			{
				c.column.HeaderCell.SortGlyphDirection = SortOrder.None;
			}
			grid.Rows.Clear();
			for ( int i = 0; i < elements.Count; i++ )
			{
				grid.Rows.Add();
				Show( i );
			}
			if ( elements.Count > 0 )
			{
				grid.CurrentCell = grid[0, Math.Min( row, elements.Count - 1 )];
			}
		}

		// Called by the panel's load for each row: the panel adds it with addElement.
		public void loadCommand( )
		{
			producer.loadToBuffer();
		}

		public void addElement( GXSubfileElement element )
		{
			elements.Add( element );
		}

		public void refreshLineValue( GXSubfileElement element )
		{
			int row = elements.IndexOf( element );
			if ( row >= 0 )
			{
				Show( row );
			}
		}

		void Show( int row )
		{
			for ( int i = 0; i < columns.Length; i++ )
			{
				GXComponent cell = columns[i].cell.getGXComponent();
				elements[row].setColumn( cell, i );
				grid[i, row].Value = cell.getStringValue();
			}
		}

		public bool inValidElement( ) => grid.CurrentRow != null && grid.CurrentRow.Index < elements.Count;

		// Without a current row the panel gets an empty row.
		public object getCurrentElement( ) => inValidElement() ? elements[grid.CurrentRow.Index] : flow.getNewSubfileElement();

		public GXColumnDefinition getColumn( int column ) => columns[column];

		// A click on a column's header sorts by it; a second click reverses the order.
		void Sort( int column )
		{
			descending = column == sortColumn && !descending;
			sortColumn = column;
			GXSubfileElement current = inValidElement() ? elements[grid.CurrentRow.Index] : null;
			List<GXSubfileElement> sorted = elements.OrderBy( e => e, Comparer<GXSubfileElement>.Create( ( a, b ) => a.compareTo( b, column ) ) ).ToList();
			if ( descending )
			{
				sorted.Reverse();
			}
			elements.Clear();
			elements.AddRange( sorted );
			for ( int i = 0; i < elements.Count; i++ )
			{
				Show( i );
			}
			foreach ( GXColumnDefinition c in columns )
			{
				c.column.HeaderCell.SortGlyphDirection = SortOrder.None;
			}
			columns[column].column.HeaderCell.SortGlyphDirection = descending ? SortOrder.Descending : SortOrder.Ascending;
			if ( current != null )
			{
				grid.CurrentCell = grid[0, elements.IndexOf( current )];
			}
		}

		// A double click on a row is the grid's action.
		public void addActionListener( GXWorkpanel panel )
		{
			grid.CellDoubleClick += ( s, e ) => panel.actionEventDispatch( this );
		}

		public void addFocusListener( GXWorkpanel panel )
		{
			grid.Enter += ( s, e ) => panel.gotFocusEventDispatch( this );
			grid.Leave += ( s, e ) => panel.focusEventDispatch( this );
		}

		// Moving to another row is the grid's item event.
		public void addItemListener( GXWorkpanel panel )
		{
			grid.CurrentCellChanged += ( s, e ) => panel.itemEventDispatch( this );
		}

		public void addMouseListener( GXWorkpanel panel )
		{
			grid.Click += ( s, e ) => panel.mouseEventDispatch( this, 1 );
		}
	}
}

namespace GeneXus.Windows
{
	// The grid's dates and decimals are the .NET types themselves.
	public static class GxConvert
	{
		public static DateTime AnyDateToJDate( DateTime value ) => value;
		public static DateTime AnyDateToDateTime( DateTime value ) => value;
		public static decimal AnyDecimalToJDecimal( decimal value ) => value;
		public static decimal AnyDecimalToDecimal( decimal value ) => value;
	}

	public class GUIObjectDatetime : GUIObject
	{
		public GUIObjectDatetime( GXComponent component, GXPanel panel, int x, int y, int width, int height, int background, int foreground, Font font, bool border, string name )
			: base( component, panel, x, y, width, height, background, foreground, font, border, name )
		{
		}

		public static explicit operator GUIObjectDatetime( GXComponent cell ) => (GUIObjectDatetime)GXColumnDefinition.Cell( cell );

		public DateTime getValue( ) => component.getDateValue();
	}

	public class GUIObjectDecimal2 : GUIObject
	{
		public GUIObjectDecimal2( GXComponent component, GXPanel panel, int x, int y, int width, int height, int background, int foreground, Font font, bool border, string name )
			: base( component, panel, x, y, width, height, background, foreground, font, border, name )
		{
		}

		public static explicit operator GUIObjectDecimal2( GXComponent cell ) => (GUIObjectDecimal2)GXColumnDefinition.Cell( cell );

		public decimal getValue( ) => component.getDecimalValue();
	}
}
