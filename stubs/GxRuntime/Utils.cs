// Stand-in for the GeneXus runtime: string, number, date and system utilities, written from the
// project's callers. Positions are 1-based as the generated code expects.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using GeneXus.Application;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		public static string Trim( string s ) => ( s ?? "" ).Trim( ' ' );
		public static string RTrim( string s ) => ( s ?? "" ).TrimEnd( ' ' );
		public static string LTrim( string s ) => ( s ?? "" ).TrimStart( ' ' );
		public static string Upper( string s ) => ( s ?? "" ).ToUpperInvariant();
		public static string Lower( string s ) => ( s ?? "" ).ToLowerInvariant();
		public static int Len( string s ) => ( s ?? "" ).Length;
		public static string NewLine( ) => "\r\n";
		public static string Space( int n ) => new string( ' ', Math.Max( n, 0 ) );
		public static string Chr( int code ) => ( (char)code ).ToString();
		public static string BoolToStr( bool value ) => value ? "true" : "false";

		// Compares ignoring trailing blanks, as fixed-length character values are padded.
		public static int StrCmp( string a, string b ) => Math.Sign( string.CompareOrdinal( RTrim( a ), RTrim( b ) ) );

		public static string StringReplace( string s, string oldValue, string newValue )
		{
			s = s ?? "";
			return string.IsNullOrEmpty( oldValue ) ? s : s.Replace( oldValue, newValue ?? "" );
		}

		public static int StringSearch( string s, string value, int start )
		{
			s = s ?? "";
			if ( string.IsNullOrEmpty( value ) )
			{
				return 0;
			}
			int from = Math.Max( start, 1 ) - 1;
			return from >= s.Length ? 0 : s.IndexOf( value, from, StringComparison.Ordinal ) + 1;
		}

		public static string Substring( string s, int start, int length )
		{
			s = s ?? "";
			int from = Math.Max( start, 1 ) - 1;
			if ( from >= s.Length || length == 0 )
			{
				return "";
			}
			int count = length < 0 ? s.Length - from : Math.Min( length, s.Length - from );
			return s.Substring( from, count );
		}

		public static string PadL( string s, int length, string fill ) => Pad( s, length, fill, true );
		public static string PadR( string s, int length, string fill ) => Pad( s, length, fill, false );

		static string Pad( string s, int length, string fill, bool left )
		{
			s = s ?? "";
			char c = string.IsNullOrEmpty( fill ) ? ' ' : fill[0];
			return left ? s.PadLeft( length, c ) : s.PadRight( length, c );
		}

		// Right-aligned in length characters with the given decimals; asterisks when it does not fit.
		public static string Str( decimal value, int length, int decimals )
		{
			string text = Math.Round( value, decimals, MidpointRounding.AwayFromZero ).ToString( "F" + decimals, CultureInfo.InvariantCulture );
			return text.Length > length ? new string( '*', length ) : text.PadLeft( length );
		}
	}

	public static class NumberUtil
	{
		static readonly Random random = new Random();

		// The leading number of the text (sign, digits, one decimal separator); 0 when there is none.
		public static decimal Val( string s, string decimalSeparator )
		{
			s = ( s ?? "" ).Trim();
			var number = new StringBuilder();
			bool point = false;
			for ( int i = 0; i < s.Length; i++ )
			{
				char c = s[i];
				if ( char.IsDigit( c ) )
				{
					number.Append( c );
				}
				else if ( i == 0 && ( c == '-' || c == '+' ) )
				{
					number.Append( c );
				}
				else if ( !point && decimalSeparator.Length > 0 && c == decimalSeparator[0] )
				{
					number.Append( '.' );
					point = true;
				}
				else
				{
					break;
				}
			}
			decimal result;
			return decimal.TryParse( number.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out result ) ? result : 0;
		}

		public static double Random( )
		{
			lock ( random )
			{
				return random.NextDouble();
			}
		}
	}

	public static class DateTimeUtil
	{
		public static int Year( DateTime d ) => d.Year;
		public static int Month( DateTime d ) => d.Month;
		public static int Day( DateTime d ) => d.Day;
		public static DateTime Today( IGxContext context ) => DateTime.Today;

		public static DateTime Now( IGxContext context )
		{
			DateTime now = DateTime.Now;
			return new DateTime( now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second );
		}

		// Whole seconds from the second date to the first.
		public static long TDiff( DateTime later, DateTime earlier ) => (long)( later - earlier ).TotalSeconds;
	}

	public static class GXUtil
	{
		/// <summary>
		/// This stub only writes the source and the exception text to standard error, whereas the
		/// GeneXus runtime records the error in its log.
		/// </summary>
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e );
		}

		public static short Sleep( int seconds )
		{
			System.Threading.Thread.Sleep( seconds * 1000 );
			return 0;
		}

		public static void msg( object owner, string text )
		{
			com.genexus.GXutil.msg( owner, text );
		}

		// Runs a command line whose first word (quoted when it has blanks) is the program; the program
		// path is a Windows path. Returns the program's exit code, or -1 when it cannot start.
		public static int Shell( string command, int mode )
		{
			command = ( command ?? "" ).Trim();
			string program, arguments;
			if ( command.StartsWith( "\"" ) )
			{
				int end = command.IndexOf( '"', 1 );
				program = command.Substring( 1, end - 1 );
				arguments = command.Substring( end + 1 ).Trim();
			}
			else
			{
				int end = command.IndexOf( ' ' );
				program = end < 0 ? command : command.Substring( 0, end );
				arguments = end < 0 ? "" : command.Substring( end + 1 ).Trim();
			}
			string path = GxPath.Resolve( program );
			var info = new ProcessStartInfo( path, arguments ) { UseShellExecute = false };
			if ( path.EndsWith( ".exe", StringComparison.OrdinalIgnoreCase ) && Environment.OSVersion.Platform == PlatformID.Unix )
			{
				info = new ProcessStartInfo( "mono", "\"" + path + "\" " + arguments ) { UseShellExecute = false };
			}
			try
			{
				using ( Process process = Process.Start( info ) )
				{
					process.WaitForExit();
					return process.ExitCode;
				}
			}
			catch ( Exception )
			{
				return -1;
			}
		}
	}
}
