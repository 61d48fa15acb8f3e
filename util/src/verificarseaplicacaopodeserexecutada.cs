/*
 * Decides whether the program may go on running by asking ControlarInstancia.ControleInstancia,
 * logs the answer through gerarlog and returns it through the out parameter. execute presets the
 * answer to false and initialize sets the program name. executePrivate then makes the check, logs
 * it and calls cleanup, and only after that does execute copy the answer out.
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
	/// Answers whether this program may run: false when another instance of it is already running.
	/// </summary>
	public class verificarseaplicacaopodeserexecutada : GXWinProcedure
	{
		public verificarseaplicacaopodeserexecutada( int remoteHandle ,
		            ModelContext context )
			: base( remoteHandle , context )
		{
			IsMain = true ;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( this.context ) ;
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public verificarseaplicacaopodeserexecutada( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context ) ;
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public verificarseaplicacaopodeserexecutada( IGxContext context )
			: base( -1 , null )
		{
			this.context = context;
			IsMain = false;
		}

		public verificarseaplicacaopodeserexecutada( IGxContext context , int remoteHandle ,
		            ModelContext contextPar )
			: base( remoteHandle , contextPar )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( out bool aP0_PodeExecutar )
		{
			// The preset keeps the field defined before the check overwrites it. If the check
			// throws, the exception propagates and the out parameter carries no result.
			this.AV8PodeExecutar = false ;
			initialize();
			executePrivate();
			aP0_PodeExecutar=this.AV8PodeExecutar;
		}

		void executePrivate( )
		{
			// Whatever ControleInstancia returns is the answer; this procedure adds no condition
			// of its own.
			AV8PodeExecutar = new TratarExecucaoUnicaInstancia.ControlarInstancia().ControleInstancia();
			AV9TextoLog = "[" + AV10Pgmname + "]: Pode executar = " + StringUtil.BoolToStr( AV8PodeExecutar);
			new gerarlog(context , remoteHandle , jContext ).execute(  AV9TextoLog) ;
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections close only for a procedure built with its own context, while exitApplication
		/// runs in either case.
		/// </summary>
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
			AV10Pgmname = "VerificarSeAplicacaoPodeSerExecutada";
			context.Gx_err = 0;
		}

		private bool AV8PodeExecutar ;
		private string AV9TextoLog ;
		private string AV10Pgmname ;
	}

}
