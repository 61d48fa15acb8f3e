/*
 * Finishes a TEF transaction through the DLL layer and logs whether it succeeded. executePrivate
 * writes a start log entry, then calls controledposdlltef with the system parameters, the short 32
 * and the payment item, and copies both objects back from the result array. A status of 0 in the
 * item's additional information is logged as success, and any other status as not finished. A
 * final entry closes the run before cleanup. The payment item is both input and output: execute
 * takes it by ref and hands back whatever object the DLL call returned.
 */
using System;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
using System.Threading;
namespace GeneXus.Programs {
	public class finalizartransacaotef : GXWinProcedure {
		public finalizartransacaotef( int hnd ,
				ModelContext jContext )
			:base( hnd , jContext )
		{
			IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public finalizartransacaotef( ) : base()
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Shares the caller's context. Because IsMain is false, cleanup will not close that
		/// context's connections.
		/// </summary>
		public finalizartransacaotef( IGxContext context ) : base( -1 , null )
		{
			this.context = context;
			IsMain = false ;
		}

		public finalizartransacaotef( IGxContext context , int hnd , ModelContext jContext ) : base( hnd , jContext )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
			ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem )
		{
			this.AV10ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV9InfoPagamentoItem = aP1_InfoPagamentoItem;
			initialize();
			executePrivate();
			aP1_InfoPagamentoItem=this.AV9InfoPagamentoItem;
		}

		/// <summary>
		/// Starts from a new, empty payment item and returns the item produced by the run.
		/// </summary>
		public SdtInfoPagamento_InfoPagamentoItem executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema )
		{
			aP1_InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
			this.AV10ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV9InfoPagamentoItem = aP1_InfoPagamentoItem;
			initialize();
			executePrivate();
			aP1_InfoPagamentoItem=this.AV9InfoPagamentoItem;
			return AV9InfoPagamentoItem ;
		}

		/// <summary>
		/// Queues a new instance on the thread pool and writes back that instance's item reference
		/// straight away. The queued run may not have finished yet, so the ref parameter can still
		/// hold the object that was passed in.
		/// </summary>
		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
			ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem )
		{
			finalizartransacaotef objfinalizartransacaotef;
			objfinalizartransacaotef = new finalizartransacaotef();
			objfinalizartransacaotef.AV10ParametrosDoSistema = aP0_ParametrosDoSistema;
			objfinalizartransacaotef.AV9InfoPagamentoItem = aP1_InfoPagamentoItem;
			objfinalizartransacaotef.context.SetSubmitInitialConfig(context);
			objfinalizartransacaotef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objfinalizartransacaotef);
			aP1_InfoPagamentoItem=objfinalizartransacaotef.AV9InfoPagamentoItem;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((finalizartransacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV12TextoLog = "[" + AV15Pgmname + "]: Inicio";
			args = new Object[] {AV12TextoLog} ;
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			args = new Object[] {AV10ParametrosDoSistema, (short)(32), AV9InfoPagamentoItem} ;
			ClassLoader.Execute("procedures", "GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext}, "execute", args);
			// Results come back through args. Both fields are replaced only when the array keeps
			// three entries; otherwise the values passed in are kept.
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				AV10ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
				AV9InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
			}
			// Only the status code decides which log message is written; the item is returned
			// either way.
			if ( AV9InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 )
			{
				AV12TextoLog = "[" + AV15Pgmname + "]: Transação Finalizada com Sucesso!";
				args = new Object[] {AV12TextoLog} ;
				ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			}
			else
			{
				AV12TextoLog = "[" + AV15Pgmname + "]: Transação Não Finalizada!";
				args = new Object[] {AV12TextoLog} ;
				ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			}
			AV12TextoLog = "[" + AV15Pgmname + "]: Fim";
			args = new Object[] {AV12TextoLog} ;
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only when this instance owns its context, and exitApplication
		/// follows in every case.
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

		/// <summary>
		/// Sets the program name used as the prefix of every log entry and clears the context error
		/// code.
		/// </summary>
		public override void initialize( )
		{
			AV12TextoLog = "";
			AV15Pgmname = "";
			AV15Pgmname = "FinalizarTransacaoTEF";
			AV15Pgmname = "FinalizarTransacaoTEF";
			context.Gx_err = 0;
		}

		private string AV15Pgmname ;
		private string AV12TextoLog ;
		private SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ;
		private Object[] args ;
		private SdtInfoPagamento_InfoPagamentoItem AV9InfoPagamentoItem ;
		private SdtParametrosDoSistema AV10ParametrosDoSistema ;
	}

}
