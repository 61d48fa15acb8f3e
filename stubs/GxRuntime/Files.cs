// Stand-in for the GeneXus runtime: files and directories named by Windows paths. A path is
// resolved the way Windows would find it: '\' separates, the drive "C:" is a folder "C:" under the
// working directory, and a name matches case-insensitively when no exact match exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace GeneXus.Utils
{
	public static class GxPath
	{
		public static string Resolve( string path )
		{
			path = ( path ?? "" ).Trim().Replace( '\\', '/' );
			if ( path.Length == 0 )
			{
				return "";
			}
			string root;
			if ( path.StartsWith( "/" ) )
			{
				root = "/";
			}
			else
			{
				root = Directory.GetCurrentDirectory();
			}
			string current = root;
			foreach ( string part in path.Split( new[] { '/' }, StringSplitOptions.RemoveEmptyEntries ) )
			{
				if ( part == "." )
				{
					continue;
				}
				string next = Path.Combine( current, part );
				if ( part != ".." && !File.Exists( next ) && !Directory.Exists( next ) && Directory.Exists( current ) )
				{
					foreach ( string entry in Directory.EnumerateFileSystemEntries( current ) )
					{
						if ( string.Equals( Path.GetFileName( entry ), part, StringComparison.OrdinalIgnoreCase ) )
						{
							next = entry;
							break;
						}
					}
				}
				current = next;
			}
			return current;
		}

		// The Windows name of a host path, in the form Resolve maps from: under the working
		// directory "C:/a/b" is "C:\a\b"; any other path keeps its host form with '\' separating.
		public static string ToWindows( string path )
		{
			string root = Directory.GetCurrentDirectory().TrimEnd( '/' ) + "/";
			return ( path.StartsWith( root, StringComparison.Ordinal ) ? path.Substring( root.Length ) : path ).Replace( '/', '\\' );
		}
	}
}

public class GxFile
{
	string source = "";

	public GxFile( )
	{
	}

	public GxFile( string source )
	{
		Source = source;
	}

	public string Source
	{
		get { return source; }
		set { source = value ?? ""; }
	}

	public int ErrCode { get; private set; }
	public string ErrDescription { get; private set; } = "";

	string FullName => GeneXus.Utils.GxPath.Resolve( source );

	bool Try( Action action )
	{
		ErrCode = 0;
		ErrDescription = "";
		try
		{
			action();
			return true;
		}
		catch ( Exception e )
		{
			ErrCode = 1;
			ErrDescription = e.Message;
			return false;
		}
	}

	public bool Exists( ) => source.Length > 0 && File.Exists( FullName );

	public void Create( )
	{
		Try( () => File.Create( FullName ).Close() );
	}

	public void Delete( )
	{
		Try( () =>
		{
			if ( !Exists() )
			{
				throw new FileNotFoundException( "O arquivo não existe: " + source );
			}
			File.Delete( FullName );
		} );
	}

	public void Copy( string destination )
	{
		Try( () => File.Copy( FullName, GeneXus.Utils.GxPath.Resolve( destination ), true ) );
	}

	public void Rename( string destination )
	{
		string target = GeneXus.Utils.GxPath.Resolve( destination );
		if ( Try( () => File.Move( FullName, target ) ) )
		{
			source = target;
		}
	}

	public void WriteAllText( string text, string encoding )
	{
		Encoding enc = string.IsNullOrEmpty( encoding ) ? Encoding.GetEncoding( "ISO-8859-1" ) : Encoding.GetEncoding( encoding );
		Try( () => File.WriteAllText( FullName, text ?? "", enc ) );
	}

	public void Close( )
	{
	}

	public string GetName( ) => Path.GetFileName( FullName );

	public string GetAbsoluteName( ) => GeneXus.Utils.GxPath.ToWindows( FullName );

	public DateTime GetLastModified( ) => Exists() ? File.GetLastWriteTime( FullName ) : DateTime.MinValue;
}

public class GxDirectory
{
	string source = "";

	public GxDirectory( )
	{
	}

	public GxDirectory( string source )
	{
		Source = source;
	}

	public string Source
	{
		get { return source; }
		set { source = value ?? ""; }
	}

	public int ErrCode { get; private set; }

	string FullName => GeneXus.Utils.GxPath.Resolve( source );

	public bool Exists( ) => source.Trim().Length > 0 && Directory.Exists( FullName );

	public void Create( )
	{
		ErrCode = 0;
		try
		{
			Directory.CreateDirectory( FullName );
		}
		catch ( Exception )
		{
			ErrCode = 1;
		}
	}

	public string GetAbsoluteName( ) => GeneXus.Utils.GxPath.ToWindows( FullName );

	// The pattern "" lists every file; '*' and '?' match as on Windows, ignoring case.
	public GxFileCollection GetFiles( string pattern )
	{
		var files = new GxFileCollection();
		if ( !Exists() )
		{
			return files;
		}
		pattern = string.IsNullOrEmpty( pattern ) ? "*" : pattern;
		// On Windows the pattern "*.*" matches every file, even one with no dot in its name. Here
		// the dot must appear, so "*.*" skips a file named LOG.
		var match = new Regex( "^" + Regex.Escape( pattern ).Replace( "\\*", ".*" ).Replace( "\\?", "." ) + "$", RegexOptions.IgnoreCase );
		var names = new List<string>( Directory.GetFiles( FullName ) );
		names.Sort( StringComparer.Ordinal );
		foreach ( string name in names )
		{
			if ( match.IsMatch( Path.GetFileName( name ) ) )
			{
				files.Add( new GxFile( name ) );
			}
		}
		return files;
	}
}

public class GxFileCollection
{
	readonly List<GxFile> files = new List<GxFile>();

	public int ItemCount => files.Count;

	public GxFile Item( int index ) => files[index - 1];

	internal void Add( GxFile file )
	{
		files.Add( file );
	}
}
