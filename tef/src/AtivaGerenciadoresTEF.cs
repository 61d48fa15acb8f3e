/*
 * Makes sure a TEF payment manager is active before the caller continues, and returns a message
 * for the salesperson that names it. executePrivate writes a start log entry and then loops. For
 * the manager code "D_TEF_DLL" it calls controledposdlltef with the short 36 and treats a returned
 * status of 0 as active. For any other code it delegates to ativargerenciadorpadraotef. After each
 * failed attempt it opens the gerencpadrao work panel with the current manager code. Every execute
 * variant copies its inputs into fields, calls initialize and then executePrivate, which ends with
 * cleanup.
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
	public class ativagerenciadorestef : GXWinProcedure {
		/// <summary>
		/// The handle-based and parameterless constructors build their own context and mark the
		/// instance as main, so cleanup later closes that context's connections.
		/// </summary>
		public ativagerenciadorestef( int hnd ,
				ModelContext jContext )
			:base( hnd , jContext )
		{
			IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public ativagerenciadorestef( ) : base()
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// The constructors that take a caller's context share it and clear IsMain, so cleanup
		/// leaves the caller's connections open.
		/// </summary>
		public ativagerenciadorestef( IGxContext context ) : base( -1 , null )
		{
			this.context = context;
			IsMain = false ;
		}

		public ativagerenciadorestef( IGxContext context , int hnd , ModelContext jContext ) : base( hnd , jContext )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( SdtParametrosDoSistema aP0_ParametrosSistema ,
			out string aP1_MensagemVendedor )
		{
			this.AV10ParametrosSistema = aP0_ParametrosSistema;
			this.AV9MensagemVendedor = "" ;
			initialize();
			executePrivate();
			aP1_MensagemVendedor=this.AV9MensagemVendedor;
		}

		/// <summary>
		/// Runs the same steps as execute but returns the salesperson message instead of writing it
		/// to an out parameter.
		/// </summary>
		public string executeUdp( SdtParametrosDoSistema aP0_ParametrosSistema )
		{
			this.AV10ParametrosSistema = aP0_ParametrosSistema;
			this.AV9MensagemVendedor = "" ;
			initialize();
			executePrivate();
			aP1_MensagemVendedor=this.AV9MensagemVendedor;
			return AV9MensagemVendedor ;
		}

		/// <summary>
		/// Runs a fresh instance on a thread-pool thread. That instance gets its own context,
		/// seeded from this one through SetSubmitInitialConfig, and initialize is called before
		/// queuing so its fields are set when the worker starts.
		/// </summary>
		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosSistema ,
			out string aP1_MensagemVendedor )
		{
			ativagerenciadorestef objativagerenciadorestef;
			objativagerenciadorestef = new ativagerenciadorestef();
			objativagerenciadorestef.AV10ParametrosSistema = aP0_ParametrosSistema;
			objativagerenciadorestef.AV9MensagemVendedor = "" ;
			objativagerenciadorestef.context.SetSubmitInitialConfig(context);
			objativagerenciadorestef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objativagerenciadorestef);
			aP1_MensagemVendedor=this.AV9MensagemVendedor;
		}

		/// <summary>
		/// Thread-pool entry point. It writes any exception from the queued run to the event log
		/// under "Design" and then rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ativagerenciadorestef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV11TextoLog = "[" + AV19Pgmname + "]: Inicio";
			args = new Object[] {AV11TextoLog} ;
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			AV8GerenciadorAtivo = false;
			// The loop exits only when a manager reports active. Each pass retries with whatever
			// manager code the parameters hold at that moment.
			while ( ! ( AV8GerenciadorAtivo ) )
			{
				if ( StringUtil.StrCmp(AV10ParametrosSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
				{
					args = new Object[] {AV10ParametrosSistema, (short)(36), AV16InfoPagamentoItem} ;
					ClassLoader.Execute("procedures", "GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext}, "execute", args);
					// ClassLoader.Execute passes results back through the args array. The
					// parameters and the payment item are copied back only when the array still
					// has its three entries.
					if ( ( args != null ) && ( args.Length == 3 ) )
					{
						AV10ParametrosSistema = (SdtParametrosDoSistema)(args[0]) ;
						AV16InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
					}
					// Active here means the DLL reported status 0 in the item's additional
					// information.
					AV8GerenciadorAtivo = AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0;
				}
				else
				{
					new ativargerenciadorpadraotef(context, remoteHandle, jContext ).execute(  AV10ParametrosSistema, out  AV8GerenciadorAtivo) ;
				}
				if ( AV8GerenciadorAtivo )
				{
					AV9MensagemVendedor = "Gerenciador Padrão " + StringUtil.Trim( AV10ParametrosSistema.gxTpr_Gerenciadorpadrao) + " ativo.";
					AV11TextoLog = "[" + AV19Pgmname + "]: Gerenciador selecionado = " + StringUtil.Trim( AV10ParametrosSistema.gxTpr_Gerenciadorpadrao);
					args = new Object[] {AV11TextoLog} ;
					ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
				}
				else
				{
					args = new Object[] {AV10ParametrosSistema.gxTpr_Gerenciadorpadrao} ;
					ClassLoader.Execute("workpanel", "GeneXus.Programs.gerencpadrao", new Object[] {context, remoteHandle, jContext}, "execute", args);
				}
			}
			AV11TextoLog = "[" + AV19Pgmname + "]: Fim";
			args = new Object[] {AV11TextoLog} ;
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only for a context this instance created; exitApplication is
		/// called in every case.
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
		/// Resets the log text and the payment item before each run and clears the context error
		/// code.
		/// </summary>
		public override void initialize( )
		{
			AV11TextoLog = "";
			AV19Pgmname = "";
			AV16InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
			AV19Pgmname = "AtivaGerenciadoresTEF";
			AV19Pgmname = "AtivaGerenciadoresTEF";
			context.Gx_err = 0;
		}

		private string AV9MensagemVendedor ;
		private string AV19Pgmname ;
		private bool AV8GerenciadorAtivo ;
		private string AV11TextoLog ;
		private Object[] args ;
		private string aP1_MensagemVendedor ;
		private SdtInfoPagamento_InfoPagamentoItem AV16InfoPagamentoItem ;
		private SdtParametrosDoSistema AV10ParametrosSistema ;
	}

}
