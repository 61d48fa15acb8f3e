/*
 * Triggers a printer's paper cutter, choosing the vendor library by the printer's Marca value.
 * execute stores the printer object, calls initialize to build the Bematech and Daruma library
 * objects, then runs executePrivate. executePrivate sends the cut command for Marca 0 or 1, does
 * nothing for any other value, and then calls cleanup. executeSubmit runs the same steps on a
 * fresh instance on a thread pool thread.
 */
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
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
	public class acionarguilhotinaimpressora_wrapper : GXJWin
	{
		public acionarguilhotinaimpressora_wrapper(int hnd, com.genexus.ModelContext jContext) : base (hnd, jContext)
		{
		}
	}
	public class acionarguilhotinaimpressora : GXWinProcedure
	{
		short AV11Retorno ;
		string AV12Texto ;
		SdtBematechNaofiscal AV8DLLBematech ;
		SdtDarumaFramework AV9DLLDaruma ;
		SdtImpressora AV10Impressora ;
		/// <summary>
		/// Constructors without a caller context build their own GxContext and set IsMain, so
		/// cleanup later closes its connections. The context-taking ones reuse the caller's context
		/// and leave its connections open.
		/// </summary>
		public acionarguilhotinaimpressora( int hnd ,
											com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			this.IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public acionarguilhotinaimpressora( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			this.IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public acionarguilhotinaimpressora( IGxContext context ) : base(-1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public acionarguilhotinaimpressora( IGxContext context ,
											int hnd,
											com.genexus.ModelContext jContext) : base(hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// initialize must run before executePrivate because the vendor library objects that
		/// executePrivate calls are created only there.
		/// </summary>
		public void execute( SdtImpressora aP0_Impressora )
		{
			this.AV10Impressora = aP0_Impressora;
			initialize();
			executePrivate();
		}

		/// <summary>
		/// The queued instance gets its own context seeded from this one and is initialized here,
		/// so only executePrivate runs on the pool thread and this method returns at once.
		/// </summary>
		public void executeSubmit( SdtImpressora aP0_Impressora )
		{
			acionarguilhotinaimpressora objacionarguilhotinaimpressora;
			objacionarguilhotinaimpressora = new acionarguilhotinaimpressora();
			objacionarguilhotinaimpressora.AV10Impressora = aP0_Impressora;
			objacionarguilhotinaimpressora.context.SetSubmitInitialConfig(context);
			objacionarguilhotinaimpressora.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objacionarguilhotinaimpressora);
		}

		/// <summary>
		/// Exceptions from the background run are written to the event log under Design and then
		/// rethrown from the pool thread.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((acionarguilhotinaimpressora)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			if ( AV10Impressora.gxTpr_Marca == 0 )
			{
				// Two line feeds go out before the cut. Each call overwrites AV11Retorno, so only
				// the cut's return code remains in it.
				AV11Retorno = (short)(AV8DLLBematech.bematechtx( StringUtil.NewLine( )));
				AV11Retorno = (short)(AV8DLLBematech.bematechtx( StringUtil.NewLine( )));
				AV11Retorno = (short)(AV8DLLBematech.acionaguilhotina(0));
			}
			else
			{
				if ( AV10Impressora.gxTpr_Marca == 1 )
				{
					// For Daruma the cut is requested through the text-printing call by passing a
					// tagged string, not through a separate cut method.
					AV12Texto = "<sl>02<sl><gui></gui>";
					AV11Retorno = (short)(AV9DLLDaruma.iimprimirtexto_dual_darumaframework( AV12Texto,  0));
				}
				else
				{
					if ( AV10Impressora.gxTpr_Marca == 2 )
					{
					}
				}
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
			AV8DLLBematech = new SdtBematechNaofiscal( context);
			AV12Texto = "";
			AV9DLLDaruma = new SdtDarumaFramework( context);
			context.Gx_err = 0;
		}

	}

}
