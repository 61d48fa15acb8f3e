/*
 * Blocks or unblocks keyboard and mouse input through the Windows BlockInput call, and logs which
 * was asked and whether the call succeeded. execute stores the flag and initialize sets the
 * program name. executePrivate makes the call, writes the log line through gerarlog and runs
 * cleanup. Nothing here releases a block on its own, so each call with true needs a later call
 * with false.
 */
using System;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	/// <summary>
	/// Locks (true) or releases (false) the keyboard and mouse input while a card operation runs.
	/// </summary>
	public class travardestravarteclado : GXWinProcedure
	{
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern System.Boolean BlockInput(System.Boolean fBlockIt);

		public travardestravarteclado( int remoteHandle ,
		            ModelContext context )
			: base( remoteHandle , context )
		{
			IsMain = true ;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( this.context ) ;
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public travardestravarteclado( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context ) ;
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public travardestravarteclado( IGxContext context )
			: base( -1 , null )
		{
			this.context = context;
			IsMain = false;
		}

		public travardestravarteclado( IGxContext context , int remoteHandle ,
		            ModelContext contextPar )
			: base( remoteHandle , contextPar )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( bool aP0_Travar )
		{
			this.AV8Travar = aP0_Travar;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			// BlockInput returns false when Windows refuses the request; the result goes only to
			// the log, not back to the caller.
			AV9Retorno = BlockInput(AV8Travar);
			// The line reads "[TravarDestravarTeclado]: Travar teclado = " or
			// "[TravarDestravarTeclado]: Destravar teclado = ", followed by the result as
			// formatted by BoolToStr.
			AV10TextoLog = "[" + AV11Pgmname + "]: " + ( AV8Travar ? "Travar" : "Destravar" ) + " teclado = " + StringUtil.BoolToStr( AV9Retorno);
			new gerarlog(context , remoteHandle , jContext ).execute(  AV10TextoLog) ;
			cleanup();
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

		public override void initialize( )
		{
			AV10TextoLog = "";
			AV11Pgmname = "TravarDestravarTeclado";
			context.Gx_err = 0;
		}

		private bool AV8Travar ;
		private bool AV9Retorno ;
		private string AV10TextoLog ;
		private string AV11Pgmname ;
	}

}
