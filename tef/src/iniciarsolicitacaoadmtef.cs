/*
 * Starts an administrative TEF request by logging a start line, having
 * gerararquivosolicitacaoadmtef build the request text from the system parameters and payment
 * item, calling travardestravarteclado with true, and logging an end line. Callers enter through
 * execute, executeUdp or executeSubmit. Each of these copies the inputs into fields, starts with
 * an empty text and an empty message list, and calls initialize before executePrivate runs the
 * steps. The run ends in cleanup, which closes connections only for an instance created as main.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class iniciarsolicitacaoadmtef_wrapper : GeneXus.Windows.GXJWin
	{
		public iniciarsolicitacaoadmtef_wrapper( int hnd , com.genexus.ModelContext jContext ) :base(hnd , jContext )
		{
		}

	}

	 public class iniciarsolicitacaoadmtef : GeneXus.Windows.GXWinProcedure
	{
		/// <summary>
		/// Constructors that build their own GxContext set IsMain to true, so cleanup later closes
		/// that context's connections.
		/// </summary>
		public iniciarsolicitacaoadmtef( int hnd ,  com.genexus.ModelContext jContext ) : base(hnd , jContext )
		{
			IsMain = true;
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public iniciarsolicitacaoadmtef( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Reuses the caller's context with IsMain false, so cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public iniciarsolicitacaoadmtef( IGxContext context ) : base(-1 , null )
		{
			this.context = context;
			IsMain = false;
		}

		public iniciarsolicitacaoadmtef( IGxContext context ,  int hnd ,  com.genexus.ModelContext jContext ) : base(hnd , jContext )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Runs synchronously. The payment item comes back as the instance that
		/// gerararquivosolicitacaoadmtef may have replaced or changed, along with the generated
		/// text and any messages it added.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
							 ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
							 out string aP2_ArquivoTxt ,
							 out IGxCollection aP3_Messages )
		{
			this.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV14InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV8ArquivoTxt = "" ;
			this.AV10Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			initialize();
			executePrivate();
			aP1_InfoPagamentoItem=this.AV14InfoPagamentoItem;
			 aP2_ArquivoTxt=this.AV8ArquivoTxt;
			 aP3_Messages=this.AV10Messages;
		}

		/// <summary>
		/// Does the same work as execute but hands the message collection back as its return value.
		/// </summary>
		public IGxCollection executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
										 ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
										 out string aP2_ArquivoTxt )
		{
			this.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV14InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV8ArquivoTxt = "" ;
			this.AV10Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			initialize();
			executePrivate();
			aP1_InfoPagamentoItem=this.AV14InfoPagamentoItem;
			aP2_ArquivoTxt=this.AV8ArquivoTxt;
			aP3_Messages=this.AV10Messages;
			return AV10Messages ;
		}

		/// <summary>
		/// Builds a separate instance on its own submit-configured context and queues its
		/// executePrivate on the thread pool. The out values are assigned right after queuing, so
		/// they do not wait for that work to finish.
		/// </summary>
		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
									 ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
									 out string aP2_ArquivoTxt ,
									 out IGxCollection aP3_Messages )
		{
			iniciarsolicitacaoadmtef objiniciarsolicitacaoadmtef;
			objiniciarsolicitacaoadmtef = new iniciarsolicitacaoadmtef();
			objiniciarsolicitacaoadmtef.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
			objiniciarsolicitacaoadmtef.AV14InfoPagamentoItem = aP1_InfoPagamentoItem;
			objiniciarsolicitacaoadmtef.AV8ArquivoTxt = "" ;
			objiniciarsolicitacaoadmtef.AV10Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			objiniciarsolicitacaoadmtef.context.SetSubmitInitialConfig(context);
			objiniciarsolicitacaoadmtef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( executePrivateCatch,objiniciarsolicitacaoadmtef);
			aP1_InfoPagamentoItem=objiniciarsolicitacaoadmtef.AV14InfoPagamentoItem;
			aP2_ArquivoTxt=this.AV8ArquivoTxt;
			aP3_Messages=this.AV10Messages;
		}

		/// <summary>
		/// Runs on a pool thread. A failure is written to the event log under "Design" before being
		/// rethrown.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((iniciarsolicitacaoadmtef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// With the name set in initialize this gives "[IniciarSolicitacaoAdmTEF]: Inicio".
			AV12TextoLog = "[" + AV17Pgmname + "]: Inicio" ;
			this.args = new Object[] {AV12TextoLog};
			// gerarlog is loaded and invoked by name from the "util" assembly, receiving the log
			// text through args.
			GeneXus.Metadata.ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context,remoteHandle, jContext}, "execute", this.args);
			AV8ArquivoTxt = "" ;
			// The payment item and message list are passed by reference, so
			// gerararquivosolicitacaoadmtef can change or add to them before they are copied back to the caller.
			new gerararquivosolicitacaoadmtef(context, remoteHandle, jContext ).execute( AV11ParametrosDoSistema, out  AV13TipoTransacao, out  AV8ArquivoTxt, ref  AV14InfoPagamentoItem, ref  AV10Messages) ;
			// The single argument passed to travardestravarteclado is true, and this call comes
			// after the file has been generated.
			this.args = new Object[] {true};
			GeneXus.Metadata.ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context,remoteHandle, jContext}, "execute", this.args);
			AV12TextoLog = "[" + AV17Pgmname + "]: Fim" ;
			this.args = new Object[] {AV12TextoLog};
			GeneXus.Metadata.ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context,remoteHandle, jContext}, "execute", this.args);
			// cleanup finishes with exitApplication, so nothing should be placed after this call.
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

		/// <summary>
		/// Runs before every execution, resetting the working strings, fixing the program name used
		/// in log prefixes and clearing context.Gx_err to 0.
		/// </summary>
		public override void initialize( )
		{
			AV12TextoLog = "" ;
			AV17Pgmname = "" ;
			AV13TipoTransacao = "" ;
			/* GeneXus formulas. */
			AV17Pgmname = "IniciarSolicitacaoAdmTEF" ;
			AV17Pgmname = "IniciarSolicitacaoAdmTEF" ;
			context.Gx_err = 0;
		}

		private string AV17Pgmname ;
		private string AV13TipoTransacao ;
		private string AV12TextoLog ;
		private string AV8ArquivoTxt ;
		private SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ;
		private string aP2_ArquivoTxt ;
		private IGxCollection aP3_Messages ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV10Messages ;
		/// <summary>
		/// Holds the caller's payment item and is copied back to the ref parameter after the run.
		/// </summary>
		private SdtInfoPagamento_InfoPagamentoItem AV14InfoPagamentoItem ;
		private SdtParametrosDoSistema AV11ParametrosDoSistema ;
		private Object[] args ;
	}

}
