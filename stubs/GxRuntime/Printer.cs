// Stand-in for the GeneXus runtime: the report printer of the procedures, written from the
// project's callers. It prints nothing: the text drawn goes, in order, one item a line, to
// printer-output/relatorio.txt under the working directory; each page ends with a form feed.
using System;
using System.IO;
using GeneXus.Printer;

namespace GeneXus.Printer
{
	public class ProcessInterruptedException : Exception
	{
	}

	public class GxReportPrinter
	{
		internal const string OutputFile = "printer-output/relatorio.txt";
		string docName = "";
		int pageLines, lineHeight, marginTop, marginBottom, page;
		bool modal;

		static void Write( string text )
		{
			Directory.CreateDirectory( Path.GetDirectoryName( OutputFile ) );
			File.AppendAllText( OutputFile, text );
		}

		public void GxClearAttris( )
		{
		}

		public void GxSetDocName( string name )
		{
			docName = name ?? "";
		}

		public void setModal( bool value )
		{
			modal = value;
		}

		public void setPageLines( int lines )
		{
			pageLines = lines;
		}

		public void setLineHeight( int height )
		{
			lineHeight = height;
		}

		public void setM_top( int top )
		{
			marginTop = top;
		}

		public void setM_bot( int bottom )
		{
			marginBottom = bottom;
		}

		public void setPage( int number )
		{
			page = number;
		}

		// Font, size, bold, italic, underline, strike-through, pen and colours: they only shape the
		// look, so the text file ignores them.
		public void GxAttris( string font, int size, bool bold, bool italic, bool underline, bool strike, int pen, int foreRed, int foreGreen, int foreBlue, int backMode, int backRed, int backGreen, int backBlue )
		{
		}

		public void GxDrawText( string text, int left, int top, int right, int bottom, int align, int htmlFormat, int border, int valign )
		{
			Write( ( text ?? "" ) + Environment.NewLine );
		}

		public void GxStartPage( )
		{
		}

		public void GxEndPage( )
		{
			Write( "\f" );
		}

		public void GxEndDocument( )
		{
		}
	}
}

namespace GeneXus.Windows
{
	public partial class GXWinProcedure
	{
		protected int Gx_line, P_lines, lineHeight, gxXPage, gxYPage, Gx_page;
		protected string Gx_out = "";
		GxReportPrinter printer;

		public GxReportPrinter getPrinter( ) => printer ?? ( printer = new GxReportPrinter() );

		// Output "SCR" would open the preview; here every output goes to the text file.
		public bool initPrinter( string output, int xPage, int yPage, string iniFile, string form, string printerName, int mode, int orientation, int pageSize, int pageLength, int pageWidth, int scale, int copies, int defaultSource, int quality, int color, int duplex )
		{
			Gx_out = output ?? "";
			gxXPage = xPage;
			gxYPage = yPage;
			getPrinter();
			return true;
		}

		public void endPrinter( )
		{
			printer = null;
		}
	}
}
