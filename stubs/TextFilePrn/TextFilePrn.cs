// Stand-in for TextFilePrn.exe, the utility that prints a text file on a Windows printer:
// "TextFilePrn <file> <printer>" appends the file's text to printer-output/TextFilePrn/<printer>.txt
// under the working directory; "TextFilePrn listaimpressoras" writes the machine's printers, one a
// line, to C:\BeltaroDMSTEF\listaimpressoras.txt (UTF-8 with BOM).
using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using GeneXus.Utils;

static class TextFilePrn
{
	static int Main( string[] args )
	{
		if ( args.Length == 1 && string.Equals( args[0], "listaimpressoras", StringComparison.OrdinalIgnoreCase ) )
		{
			var list = new StringBuilder();
			foreach ( string name in PrinterSettings.InstalledPrinters )
			{
				list.Append( name + "\r\n" );
			}
			string file = GxPath.Resolve( "C:\\BeltaroDMSTEF\\listaimpressoras.txt" );
			Directory.CreateDirectory( Path.GetDirectoryName( file ) );
			File.WriteAllText( file, list.ToString(), new UTF8Encoding( true ) );
			return 0;
		}
		if ( args.Length != 2 )
		{
			Console.Error.WriteLine( "Uso: TextFilePrn <arquivo> <impressora> | TextFilePrn listaimpressoras" );
			return 2;
		}
		var text = new GxFile( args[0] );
		if ( !text.Exists() )
		{
			Console.Error.WriteLine( "Arquivo não encontrado: " + args[0] );
			return 1;
		}
		// A blank name is the default printer; characters a file name cannot hold become '_'.
		string printer = args[1].Trim().Length == 0 ? "padrao" : args[1].Trim();
		foreach ( char c in Path.GetInvalidFileNameChars() )
		{
			printer = printer.Replace( c, '_' );
		}
		string output = Path.Combine( "printer-output", "TextFilePrn", printer.Replace( '\\', '_' ) + ".txt" );
		Directory.CreateDirectory( Path.GetDirectoryName( output ) );
		File.AppendAllText( output, File.ReadAllText( GxPath.Resolve( args[0] ), Encoding.GetEncoding( "ISO-8859-1" ) ), new UTF8Encoding( false ) );
		return 0;
	}
}
