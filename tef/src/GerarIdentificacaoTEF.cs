/*
 * Builds an identifier string from the current local time plus three digits of a random number and
 * returns it to the caller. execute and executeUdp clear the result field, call initialize, run
 * executePrivate on the same instance and then copy the field out. executeSubmit instead runs a
 * new instance on the thread pool. The wrapper class only forwards its handle and model context to
 * GXJWin.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	public class geraridentificacaotef_wrapper : GXJWin
	{
		public geraridentificacaotef_wrapper( int hnd ,  com.genexus.ModelContext jContext ): base(hnd, jContext)
		{
		}
	}

	public class geraridentificacaotef : GXWinProcedure
	{
		/// <summary>
		/// A constructor that creates its own GxContext sets IsMain to true, so cleanup later
		/// closes that context's connections.
		/// </summary>
		public geraridentificacaotef( int hnd ,  com.genexus.ModelContext jContext ):base(hnd,  jContext)
		{
			IsMain = true;
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public geraridentificacaotef( ) : base()
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Reuses the caller's context and sets IsMain to false, so cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public geraridentificacaotef( IGxContext context ) : base(-1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public geraridentificacaotef( IGxContext context ,  int hnd ,  com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( out String aP0_NroIdentTEF )
		{
			this.AV10NroIdentTEF = "" ;
			initialize();
			executePrivate();
			aP0_NroIdentTEF=this.AV10NroIdentTEF;
		}

		public String executeUdp( )
		{
			this.AV10NroIdentTEF = "" ;
			initialize();
			executePrivate();
			aP0_NroIdentTEF=this.AV10NroIdentTEF;
			return AV10NroIdentTEF ;
		}

		/// <summary>
		/// Runs on a thread-pool thread with a new instance. The value returned here is this
		/// instance's field, not the one the queued instance generates.
		/// </summary>
		public void executeSubmit( out String aP0_NroIdentTEF )
		{
			geraridentificacaotef objgeraridentificacaotef;
			objgeraridentificacaotef = new geraridentificacaotef();
			objgeraridentificacaotef.AV10NroIdentTEF = "" ;
			objgeraridentificacaotef.context.SetSubmitInitialConfig(context);
			objgeraridentificacaotef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch),objgeraridentificacaotef);
			aP0_NroIdentTEF=this.AV10NroIdentTEF;
		}

		/// <summary>
		/// Entry point for the pool thread: a failure in the queued instance is written to the
		/// event log as "Design" and then rethrown on that thread.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((geraridentificacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV8Hora = context.localUtil.Time( ) ;
			AV9NroAux = (decimal)(GeneXus.Utils.NumberUtil.Random( )) ;
			// Colons are stripped from the time, and the random number is formatted with 9
			// decimals, trimmed, and its dot removed; characters 2 to 4 (1-based) of that string
			// are then appended. Example: time 14:32:05 and random 0.123456789 give "143205" +
			// "123" = "143205123".
			AV10NroIdentTEF = StringUtil.StringReplace( AV8Hora, ":", "") + StringUtil.Substring( StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV9NroAux, 11, 9)), ".", ""), 2, 3) ;
			AV10NroIdentTEF = StringUtil.Trim( AV10NroIdentTEF) ;
			// cleanup runs at the end of every executePrivate call, so the object's connections
			// are released even on the synchronous paths.
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Closes connections only when this instance created its own context, then calls
		/// exitApplication.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV8Hora = "" ;
			context.Gx_err = 0 ;
		}

		private decimal AV9NroAux ;
		private String AV10NroIdentTEF ;
		private String AV8Hora ;
		private String aP0_NroIdentTEF ;
	}

}
