/*
 * Prints a block of text as a report page in Courier New 8. executePrivate sets the margins and
 * line height and opens the printer with output "SCR". H0R0 then starts the page, and the whole
 * text is drawn into one fixed rectangle. The finally block always ends the page and the document
 * and releases the printer.
 */
using System;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Printer;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
using System.Threading;
namespace GeneXus.Programs {
	public class imprimirwindowsviatef : GXWinProcedure {
		public imprimirwindowsviatef( int hnd ,
				ModelContext jContext )
			:base( hnd , jContext )
		{
			IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public imprimirwindowsviatef( ) : base()
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public imprimirwindowsviatef( IGxContext context ) : base( -1 , null )
		{
			this.context = context;
			IsMain = false ;
		}

		public imprimirwindowsviatef( IGxContext context , int hnd , ModelContext jContext ) : base( hnd , jContext )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_TextoImpressao )
		{
			this.AV8TextoImpressao = aP0_TextoImpressao;
			initialize();
			executePrivate();
		}

		public void executeSubmit( string aP0_TextoImpressao )
		{
			imprimirwindowsviatef objimprimirwindowsviatef;
			objimprimirwindowsviatef = new imprimirwindowsviatef();
			objimprimirwindowsviatef.AV8TextoImpressao = aP0_TextoImpressao;
			objimprimirwindowsviatef.context.SetSubmitInitialConfig(context);
			objimprimirwindowsviatef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objimprimirwindowsviatef);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((imprimirwindowsviatef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			M_top = 0;
			M_bot = 6;
			P_lines = 66 - M_bot;
			getPrinter().GxClearAttris() ;
			lineHeight = 15;
			PrtOffset = 0;
			gxXPage = 100;
			gxYPage = 100;
			try
			{
				Gx_out = "SCR" ;
				// If initPrinter fails, cleanup runs and the method returns, but the finally block
				// below still ends the page and the document and calls endPrinter.
				if ( ! initPrinter( Gx_out, gxXPage, gxYPage, "GXPRN.INI", "", "", 2, 1, 256, 16834, 11909, 0, 1, 1, 0, 1, 1) )
				{
					cleanup();
					return;
				}
				getPrinter().GxSetDocName("") ;
				getPrinter().setModal(true) ;
				// With gxYPage 100 and lineHeight 15, this gives P_lines = 100 - 90 = 10. Gx_line
				// then starts at 11, already past the page end, so H0R0 has to open a page.
				P_lines = gxYPage - lineHeight * 6;
				Gx_line = P_lines + 1;
				getPrinter().setPageLines(P_lines);
				getPrinter().setLineHeight(lineHeight);
				getPrinter().setM_top(M_top);
				getPrinter().setM_bot(M_bot);
				// The band height is 1061. Since 11 + 1061 is beyond P_lines, H0R0 starts a new
				// page and resets Gx_line to M_top * lineHeight = 0.
				H0R0( false, 1061) ;
				getPrinter().GxAttris("Courier New", 8, false, false, false, false, 0, 0, 0, 0, 0, 255, 255, 255) ;
				// The text is right-trimmed and drawn in the box from x 33 to 458 and from y
				// Gx_line + 50 to Gx_line + 1017, which is 50 to 1017 on the first page.
				getPrinter().GxDrawText(StringUtil.RTrim( context.localUtil.Format( AV8TextoImpressao, "")), 33, Gx_line + 50, 458, Gx_line + 1017, 0, 0, 1, 0) ;
				Gx_OldLine = Gx_line;
				Gx_line = Gx_line + 1061;
			}
			catch ( ProcessInterruptedException )
			{
			}
			finally
			{
				// The page and document are closed even after an interruption. An interruption
				// while closing is ignored, so endPrinter still runs.
				try
				{
					getPrinter().GxEndPage() ;
					getPrinter().GxEndDocument() ;
				}
				catch ( ProcessInterruptedException )
				{
				}
				endPrinter();
			}
			cleanup();
		}

		/// <summary>
		/// Page-break helper. While lines remain to skip, or the band of Inc units does not fit
		/// below P_lines, it advances Gx_line. Once the band would reach P_lines, it ends any open
		/// page, returning early when bFoot is set. It then resets the line to the top margin,
		/// increments Gx_page and starts a new page.
		/// </summary>
		protected void H0R0( bool bFoot ,
			int Inc )
		{
			while ( ( ToSkip > 0 ) || ( Gx_line + Inc > P_lines ) )
			{
				if ( Gx_line + Inc >= P_lines )
				{
					if ( Gx_page > 0 )
					{
						Gx_line = P_lines;
						getPrinter().GxEndPage() ;
						if ( bFoot )
						{
							return ;
						}
					}
					ToSkip = 0;
					Gx_line = 0;
					Gx_page = Gx_page + 1;
					Gx_line = Gx_line + M_top * lineHeight;
					getPrinter().GxStartPage() ;
					break;
				}
				PrtOffset = 0;
				Gx_line = Gx_line + 1;
				ToSkip = ToSkip - 1;
			}
			getPrinter().setPage(Gx_page);
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Only Gx_line and the error code are reset here; the margins and page sizes are set at
		/// the start of executePrivate.
		/// </summary>
		public override void initialize( )
		{
			Gx_line = 0;
			context.Gx_err = 0;
		}

		private int M_top ;
		private int M_bot ;
		private int Line ;
		private int ToSkip ;
		private int PrtOffset ;
		private int Gx_OldLine ;
		private string AV8TextoImpressao ;
	}

}
