/*
 * Closes the port of a Bematech printer (Marca 0) when its status is not an error, writing a log
 * line at the start, before each step and at the end. Logging goes through the gerarlog procedure,
 * loaded by name from the util assembly with ClassLoader and given the log text as its single
 * argument. Status comes from verificarstatusimpressora, run on the same context. For any other
 * Marca only the start and end lines are logged. execute initializes and then runs executePrivate;
 * executeSubmit does the same on a new instance on a thread pool thread.
 */
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Metadata;
using GeneXus.Windows;
using System;
using System.Xml.Serialization;
using System.Web.Services;
using System.Threading;
using GeneXus.Programs;
using System.Drawing.Printing;
using System.Drawing.Imaging;
namespace GeneXus.Programs
{
	public class finalizarimpressora_wrapper : GXJWin
	{
		public finalizarimpressora_wrapper(int hnd, com.genexus.ModelContext jContext) : base (hnd, jContext)
		{
		}
	}
	public class finalizarimpressora : GXWinProcedure
	{
		short AV11Retorno ;
		/// <summary>
		/// Program name used as the bracketed prefix of each log line. It is set in initialize, so
		/// initialize must run before executePrivate or the prefix is empty.
		/// </summary>
		string AV15Pgmname ;
		string AV12TipoDeErro ;
		string AV10TextoLog ;
		Object[] args ;
		SdtBematechNaofiscal AV8DllBematech ;
		SdtImpressora AV9Impressora ;
		public finalizarimpressora( int hnd ,
								    com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			this.IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public finalizarimpressora( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			this.IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public finalizarimpressora( IGxContext context ) : base(-1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public finalizarimpressora( IGxContext context ,
								    int hnd,
								    com.genexus.ModelContext jContext) : base(hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( SdtImpressora aP0_Impressora )
		{
			this.AV9Impressora = aP0_Impressora;
			initialize();
			executePrivate();
		}

		public void executeSubmit( SdtImpressora aP0_Impressora )
		{
			finalizarimpressora objfinalizarimpressora;
			objfinalizarimpressora = new finalizarimpressora();
			objfinalizarimpressora.AV9Impressora = aP0_Impressora;
			objfinalizarimpressora.context.SetSubmitInitialConfig(context);
			objfinalizarimpressora.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objfinalizarimpressora);
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((finalizarimpressora)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV10TextoLog = "[" + AV15Pgmname + "]: Inicio";
			args = new Object[] {AV10TextoLog} ;
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			if ( (args != null) && (args.Length == 1 )) {
			}
			if ( AV9Impressora.gxTpr_Marca == 0 )
			{
				AV10TextoLog = "[" + AV15Pgmname + "]: Verificando status da impressora";
				args = new Object[] {AV10TextoLog} ;
				ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
				if ( (args != null) && (args.Length == 1 )) {
				}
				// Passing this context makes the status procedure a non-main run, so its cleanup
				// leaves the connections open. The empty text keeps its log line free of the
				// parenthesized note.
				new verificarstatusimpressora(context, remoteHandle, jContext ).execute( "", AV9Impressora, out  AV11Retorno) ;
				// Codes 0, 79, 68 and 40 count as errors. The code is padded by Str, trimmed and
				// wrapped in pipes before the search. For example, 79 becomes |79|, which is
				// found, so the result is ERRO; 4 becomes |4|, which is absent even though 40 is
				// listed, so the result is OK.
				AV12TipoDeErro = (StringUtil.StringSearch( "|0|79|68|40|", "|"+StringUtil.Trim( StringUtil.Str( AV11Retorno, 4, 0))+"|", 1)>0 ? "ERRO" : "OK");
				if ( StringUtil.StrCmp(AV12TipoDeErro, "OK") == 0 )
				{
					AV10TextoLog = "[" + AV15Pgmname + "]: Fechando porta";
					args = new Object[] {AV10TextoLog} ;
					ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
					if ( (args != null) && (args.Length == 1 )) {
					}
					// The port is closed only when the status check passed. On ERRO the method
					// goes straight to the closing log line.
					AV8DllBematech.fechaporta();
				}
			}
			else
			{
				if ( AV9Impressora.gxTpr_Marca == 1 )
				{
				}
				else
				{
					if ( AV9Impressora.gxTpr_Marca == 2 )
					{
					}
				}
			}
			AV10TextoLog = "[" + AV15Pgmname + "]: Fim";
			args = new Object[] {AV10TextoLog} ;
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			if ( (args != null) && (args.Length == 1 )) {
			}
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
			AV15Pgmname = "";
			AV12TipoDeErro = "";
			AV8DllBematech = new SdtBematechNaofiscal( context);
			/* GeneXus formulas. */
			AV15Pgmname = "FinalizarImpressora";
			AV15Pgmname = "FinalizarImpressora";
			context.Gx_err = 0;
		}

	}

}
