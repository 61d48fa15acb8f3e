// Stand-in for the GeneXus runtime: the execution context, its local utilities and its
// delimited-file reader/writer, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GeneXus.Application
{
	public partial interface IGxContext
	{
		short Gx_err { get; set; }
		GeneXus.Utils.LocalUtil localUtil { get; }
		GeneXus.Utils.GxFileIO FileIOInstance { get; }
		void SetDefaultTheme( string theme );
		void SetSubmitInitialConfig( IGxContext context );
		void CloseConnections( );
	}

	public partial class GxContext : IGxContext
	{
		string theme = "";
		readonly GeneXus.Utils.LocalUtil util = new GeneXus.Utils.LocalUtil();
		readonly GeneXus.Utils.GxFileIO fileIO = new GeneXus.Utils.GxFileIO();

		public short Gx_err { get; set; }
		public GeneXus.Utils.LocalUtil localUtil => util;
		public GeneXus.Utils.GxFileIO FileIOInstance => fileIO;

		public void SetDefaultTheme( string theme )
		{
			this.theme = theme;
		}

		public void SetSubmitInitialConfig( IGxContext context )
		{
			if ( context is GxContext other )
			{
				theme = other.theme;
			}
		}

		public void CloseConnections( )
		{
			fileIO.dfrclose();
			fileIO.dfwclose();
		}
	}
}

namespace GeneXus.Utils
{
	public class LocalUtil
	{
		public DateTime YMDToD( int year, int month, int day )
		{
			try
			{
				return new DateTime( year, month, day );
			}
			catch ( ArgumentOutOfRangeException )
			{
				return DateTime.MinValue;
			}
		}

		public DateTime YMDHMSToT( short year, short month, short day, short hour, short minute, short second )
		{
			try
			{
				return new DateTime( year, month, day, hour, minute, second );
			}
			catch ( ArgumentOutOfRangeException )
			{
				return DateTime.MinValue;
			}
		}

		public string Time( )
		{
			return DateTime.Now.ToString( "HH:mm:ss", CultureInfo.InvariantCulture );
		}

		// Date format 2 is the day-month-year order the program's messages use.
		public string DToC( DateTime date, int format, string separator )
		{
			if ( date == DateTime.MinValue )
			{
				return "  " + separator + "  " + separator + "    ";
			}
			string d = date.Day.ToString( "00" ), m = date.Month.ToString( "00" ), y = date.Year.ToString( "0000" );
			return format == 2 ? d + separator + m + separator + y : m + separator + d + separator + y;
		}

		public string Format( string value, string picture )
		{
			return value ?? "";
		}

		// Picture of 9 (digit), Z (digit, blank when a leading zero) and '.' (decimal point).
		public string Format( decimal value, string picture )
		{
			// Commas in a picture, as in "ZZ,ZZ9.99", only add width here, so 1234.5 comes out as
			// "  1234.50". GeneXus puts a thousands separator where the comma stands.
			int point = picture.IndexOf( '.' );
			int decimals = point < 0 ? 0 : picture.Length - point - 1;
			int whole = point < 0 ? picture.Length : point;
			int mandatory = 0;
			for ( int i = whole - 1; i >= 0 && picture[i] == '9'; i-- )
			{
				mandatory++;
			}
			string text = Math.Abs( Math.Round( value, decimals ) ).ToString( "F" + decimals, CultureInfo.InvariantCulture );
			string intPart = point < 0 ? text : text.Substring( 0, text.IndexOf( '.' ) );
			intPart = intPart.TrimStart( '0' ).PadLeft( Math.Max( mandatory, 1 ), '0' );
			if ( value < 0 )
			{
				intPart = "-" + intPart;
			}
			if ( intPart.Length > whole )
			{
				return new string( '*', picture.Length );
			}
			return intPart.PadLeft( whole ) + ( point < 0 ? "" : text.Substring( text.IndexOf( '.' ) ) );
		}
	}

	// Delimited text files: one record a line, fields split by the field delimiter (none: the whole
	// line is one field) and optionally enclosed in the string delimiter.
	public class GxFileIO
	{
		List<string> readLines;
		int readLine;
		List<string> fields = new List<string>();
		int field;
		string readFieldDelim, readStringDelim;
		StreamWriter writer;
		string writeFieldDelim, writeStringDelim;
		List<string> writeFields = new List<string>();

		static Encoding EncodingOf( string name )
		{
			switch ( ( name ?? "" ).Trim().ToUpperInvariant() )
			{
				case "UTF-8 BOM":
					return new UTF8Encoding( true );
				case "UTF-8":
				case "UTF8":
					return new UTF8Encoding( false );
				default:
					return Encoding.GetEncoding( "ISO-8859-1" );
			}
		}

		public short dfropen( string file, int recordLength, string fieldDelimiter, string stringDelimiter, string encoding )
		{
			try
			{
				string path = GxPath.Resolve( file );
				string text = File.ReadAllText( path, EncodingOf( encoding ) );
				readLines = new List<string>( text.Replace( "\r\n", "\n" ).Replace( '\r', '\n' ).Split( '\n' ) );
				if ( readLines.Count > 0 && readLines[readLines.Count - 1] == "" )
				{
					readLines.RemoveAt( readLines.Count - 1 );
				}
				readLine = -1;
				readFieldDelim = fieldDelimiter ?? "";
				readStringDelim = stringDelimiter ?? "";
				fields.Clear();
				return 0;
			}
			catch ( Exception )
			{
				readLines = null;
				return -1;
			}
		}

		public short dfrnext( )
		{
			if ( readLines == null )
			{
				return -1;
			}
			readLine++;
			if ( readLine >= readLines.Count )
			{
				return -4;
			}
			fields = Split( readLines[readLine] );
			field = 0;
			return 0;
		}

		List<string> Split( string line )
		{
			var result = new List<string>();
			if ( readFieldDelim.Length == 0 )
			{
				result.Add( line );
				return result;
			}
			var current = new StringBuilder();
			bool quoted = false;
			for ( int i = 0; i < line.Length; i++ )
			{
				if ( readStringDelim.Length > 0 && string.CompareOrdinal( line, i, readStringDelim, 0, readStringDelim.Length ) == 0 )
				{
					quoted = !quoted;
					i += readStringDelim.Length - 1;
				}
				else if ( !quoted && string.CompareOrdinal( line, i, readFieldDelim, 0, readFieldDelim.Length ) == 0 )
				{
					result.Add( current.ToString() );
					current.Clear();
					i += readFieldDelim.Length - 1;
				}
				else
				{
					current.Append( line[i] );
				}
			}
			result.Add( current.ToString() );
			return result;
		}

		public short dfrgtxt( out string value, int length )
		{
			if ( readLines == null || readLine < 0 || field >= fields.Count )
			{
				value = "";
				return -1;
			}
			value = fields[field++];
			if ( length > 0 && value.Length > length )
			{
				value = value.Substring( 0, length );
			}
			return 0;
		}

		public short dfrclose( )
		{
			readLines = null;
			fields.Clear();
			return 0;
		}

		public short dfwopen( string file, string fieldDelimiter, string stringDelimiter, int append, string encoding )
		{
			try
			{
				dfwclose();
				writer = new StreamWriter( GxPath.Resolve( file ), append != 0, EncodingOf( encoding ) );
				writer.NewLine = "\r\n";
				writeFieldDelim = fieldDelimiter ?? "";
				writeStringDelim = stringDelimiter ?? "";
				writeFields.Clear();
				return 0;
			}
			catch ( Exception )
			{
				writer = null;
				return -1;
			}
		}

		public short dfwptxt( string value, int length )
		{
			if ( writer == null )
			{
				return -1;
			}
			value = value ?? "";
			if ( length > 0 && value.Length > length )
			{
				value = value.Substring( 0, length );
			}
			writeFields.Add( writeStringDelim + value + writeStringDelim );
			return 0;
		}

		public short dfwnext( )
		{
			if ( writer == null )
			{
				return -1;
			}
			writer.WriteLine( string.Join( writeFieldDelim, writeFields ) );
			writeFields.Clear();
			return 0;
		}

		public short dfwclose( )
		{
			if ( writer == null )
			{
				return -1;
			}
			if ( writeFields.Count > 0 )
			{
				dfwnext();
			}
			writer.Close();
			writer = null;
			return 0;
		}
	}
}
