/*
 * Prints a block of text on a Windows printer by writing it to a fixed text file and launching an
 * external print utility with that file and the printer name from the system parameters. Callers
 * run it synchronously through execute, or through executeSubmit, which copies the inputs into a
 * fresh instance and runs it on a thread-pool thread. Both paths call initialize before
 * executePrivate, which logs start and end through a log procedure loaded by name. If the utility
 * is not found, the user gets a message and the failure is logged instead of printing.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class imprimirwindowspadraoviatef_wrapper : GeneXus.Windows.GXJWin
	{
		public imprimirwindowspadraoviatef_wrapper(int hnd, com.genexus.ModelContext jContext) : base( hnd,  jContext)
		{
		}


	}

	public class imprimirwindowspadraoviatef : GeneXus.Windows.GXWinProcedure
	{


		public imprimirwindowspadraoviatef(int hnd,
						 com.genexus.ModelContext jContext )  : base( hnd,  jContext)
		{
			// IsMain true marks an instance that created its own context, so cleanup will close
			// that context's connections.
			IsMain = true ;
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public imprimirwindowspadraoviatef()
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public imprimirwindowspadraoviatef( GeneXus.Application.IGxContext context )  : base(-1, null)
		{
			this.context = context ;
			// The context belongs to the caller, so IsMain false keeps cleanup from closing the
			// caller's connections.
			IsMain = false ;
		}

		public imprimirwindowspadraoviatef( GeneXus.Application.IGxContext context, int hnd, com.genexus.ModelContext jContext)
						 : base( hnd,  jContext)
		{
			this.context = context ;
			IsMain = false ;
		}

		public void release( )
		{
		}

		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
							 string aP1_TextoImpressao )
		{
			this.AV14ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV12TextoImpressao = aP1_TextoImpressao;
			// initialize sets the program name that prefixes every log line written by
			// executePrivate.
			initialize();
			executePrivate();
		}

		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
								   string aP1_TextoImpressao )
		{
			imprimirwindowspadraoviatef objimprimirwindowspadraoviatef;
			objimprimirwindowspadraoviatef = new imprimirwindowspadraoviatef();
			objimprimirwindowspadraoviatef.AV14ParametrosDoSistema = aP0_ParametrosDoSistema;
			objimprimirwindowspadraoviatef.AV12TextoImpressao = aP1_TextoImpressao;
			// The new instance has its own context, which takes the caller's configuration for
			// submitted runs.
			objimprimirwindowspadraoviatef.context.SetSubmitInitialConfig(context);
			objimprimirwindowspadraoviatef.initialize();
			// executeSubmit returns at once, and printing finishes later on the pool thread.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objimprimirwindowspadraoviatef);
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((imprimirwindowspadraoviatef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				// The exception is rethrown after the event-log entry, so the failure still
				// propagates from the pool thread.
				throw e ;
			}
		}

		void executePrivate( )
		{
			AV8TextoLog = "[" + AV17Pgmname + "]: Início";
			args= new Object[] {AV8TextoLog};
			GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);

			// The file is deleted first so that it holds only this print job's text.
			AV9ArqRetorno.Source = "C:\\BeltaroDMSTEF\\retorno.txt";
			if ( AV9ArqRetorno.Exists() )
			{
				AV9ArqRetorno.Delete();
			}

			// Trailing spaces are trimmed and two line breaks are appended, so "ABC  " is written
			// as "ABC" followed by two newlines.
			AV11Texto = GeneXus.Utils.StringUtil.RTrim( AV12TextoImpressao) + GeneXus.Utils.StringUtil.NewLine( ) + GeneXus.Utils.StringUtil.NewLine( );
			AV9ArqRetorno.WriteAllText(AV11Texto, "");
			AV9ArqRetorno.Close();
			AV13UtilitarioImp.Source = "C:\\Beltaro Sistemas\\BeltaroDMSTEF\\bin\\TextFilePrn.exe";
			if ( ! ( AV13UtilitarioImp.Exists() ) )
			{
				AV8TextoLog = "Não encontrado o utilitário de impressão ('TextFilePrn.exe') no diretório de instalação do Beltaro DMS TEF!" + GeneXus.Utils.StringUtil.NewLine( ) + "Verifique o ambiente de instalação.";
				com.genexus.GXutil.msg( this, AV8TextoLog) ;
				AV8TextoLog = "[" + AV17Pgmname + "]: " + GeneXus.Utils.StringUtil.RTrim( AV8TextoLog);
				args= new Object[] {AV8TextoLog};
				GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			}
			else
			{
				// Each of the three arguments is quoted: the utility path, the text file and the
				// printer name. A null printer name becomes empty, and embedded quotes are
				// removed, so My "HP" is passed as My HP.
				AV10Retorno = (short)(GeneXus.Utils.GXUtil.Shell("\"C:\\Beltaro Sistemas\\BeltaroDMSTEF\\bin\\TextFilePrn.exe\" \"C:\\BeltaroDMSTEF\\retorno.txt\" \"" + (AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows ?? "").Replace("\"", "")+"\"", 1));
			}

			AV8TextoLog = "[" + AV17Pgmname + "]: Fim";
			args= new Object[] {AV8TextoLog};
			GeneXus.Metadata.ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);

			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Only an instance that owns its context closes its connections.
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			AV8TextoLog = "";
			AV17Pgmname = "";
			AV9ArqRetorno = new GxFile("");
			AV11Texto = "";
			AV13UtilitarioImp = new GxFile("");
			/* GeneXus formulas. */
			AV17Pgmname = "ImprimirWindowsPadraoViaTEF";
			AV17Pgmname = "ImprimirWindowsPadraoViaTEF";
			context.Gx_err = 0;
		}

		private GxFile AV9ArqRetorno ;
		private GxFile AV13UtilitarioImp ;
		private short AV10Retorno ;
		private string AV17Pgmname ;
		private string AV12TextoImpressao ;
		private string AV8TextoLog ;
		private string AV11Texto ;
		private SdtParametrosDoSistema AV14ParametrosDoSistema ;
		private Object[] args ;
	}

}
