/*
 * Shows a text on the calling window's status bar and also writes it to the log through gerarlog,
 * trimmed and prefixed with this procedure's name. execute stores the text, and initialize sets
 * the program name and clears the log line. executePrivate then does the work and calls cleanup.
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
	/// Shows the processing text on the status bar and logs it.
	/// </summary>
	public class mensagemprocessamento : GXWinProcedure
	{
		public mensagemprocessamento( int remoteHandle ,
		            ModelContext context )
			: base( remoteHandle , context )
		{
			IsMain = true ;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( this.context ) ;
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public mensagemprocessamento( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context ) ;
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public mensagemprocessamento( IGxContext context )
			: base( -1 , null )
		{
			this.context = context;
			IsMain = false;
		}

		public mensagemprocessamento( IGxContext context , int remoteHandle ,
		            ModelContext contextPar )
			: base( remoteHandle , contextPar )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_Texto )
		{
			this.AV8Texto = aP0_Texto;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			// Without a window context jContext is null, so the status-bar step is skipped, but
			// the log line is still written.
			jContext?.msgStatus( AV8Texto);
			// For example, the text "  Reading card " gives "[MensagemProcessamento]: Reading
			// card", while the status bar shows the untrimmed text.
			AV9TextoLog = "[" + AV10Pgmname + "]: " + StringUtil.Trim( AV8Texto);
			// gerarlog is handed this procedure's context and window context rather than creating
			// its own.
			new gerarlog(context , remoteHandle , jContext ).execute(  AV9TextoLog) ;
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
			AV9TextoLog = "";
			AV10Pgmname = "MensagemProcessamento";
			context.Gx_err = 0;
		}

		private string AV8Texto ;
		private string AV9TextoLog ;
		private string AV10Pgmname ;
	}

}
