/*
 * Finishes a TEF payment request by confirming or not confirming the transaction, depending on two
 * caller flags and the configured default manager, and returns a seller message to the caller.
 * Each entry point copies its arguments into fields, calls initialize and then runs
 * executePrivate. executePrivate logs its start and end through the dynamically loaded gerarlog
 * and calls travardestravarteclado before it ends. executeSubmit runs the same body on a
 * thread-pool thread against a fresh instance. cleanup closes database connections only when the
 * instance created its own context, which is what IsMain records.
 */
using System;

using GeneXus.Application;
using System.Security.Permissions;
using System.Threading;
using GeneXus.Utils;
using System.Xml.Serialization;
using GeneXus.Metadata;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;


namespace GeneXus.Programs {
public class finalizarsolicitacaotef : GeneXus.Windows.GXWinProcedure
{
	/// <summary>
	/// Standalone construction creates and owns a new context with its data stores loaded, so
	/// cleanup will later close that context's connections.
	/// </summary>
	public finalizarsolicitacaotef( int hnd, com.genexus.ModelContext jContext )
		: base( hnd, jContext )
	{
		IsMain = true ;
		context = new GxContext( );
		GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
      	context.SetDefaultTheme("GeneXusXEv2");
	}

	public finalizarsolicitacaotef( )
	{
		context = new GxContext( );
		GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
		IsMain = true ;
      	context.SetDefaultTheme("GeneXusXEv2");
	}

	/// <summary>
	/// Reuses the caller's context, and IsMain false keeps cleanup from closing connections the
	/// caller still needs.
	/// </summary>
	public finalizarsolicitacaotef( IGxContext context )
		: base( -1 , null )
	{
		this.context = context;
		IsMain = false;
	}

	public finalizarsolicitacaotef( IGxContext context , int hnd , com.genexus.ModelContext jContext )
		: base( hnd , jContext )
	{
		this.context = context;
		IsMain = false;
	}

	public void release( )
	{
	}

	/// <summary>
	/// Synchronous entry point whose ref parameters come back with any changes made by the
	/// confirmation procedures. Both message outputs start as empty strings, so they stay empty
	/// when no branch sets them.
	/// </summary>
	public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
	                     ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
	                     bool aP2_GerarConfirmacaoTEF ,
	                     bool aP3_GerarNaoConfirmacaoTEF ,
	                     out string aP4_MensagemVendedor ,
	                     ref IGxCollection aP5_Messages ,
	                     out string aP6_MensagemAdicUsuario )
	{
		this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
		this.AV19InfoPagamentoItem = aP1_InfoPagamentoItem;
		this.AV8GerarConfirmacaoTEF = aP2_GerarConfirmacaoTEF;
		this.AV9GerarNaoConfirmacaoTEF = aP3_GerarNaoConfirmacaoTEF;
		this.AV11MensagemVendedor = "" ;
		this.AV12Messages = aP5_Messages;
		this.AV17MensagemAdicUsuario = "" ;
		initialize();
		executePrivate();
		aP0_ParametrosDoSistema=this.AV16ParametrosDoSistema;
		aP1_InfoPagamentoItem=this.AV19InfoPagamentoItem;
		aP4_MensagemVendedor=this.AV11MensagemVendedor;
		aP5_Messages=this.AV12Messages;
		aP6_MensagemAdicUsuario=this.AV17MensagemAdicUsuario;
	}

	/// <summary>
	/// Performs the same run as execute, but returns the additional user message as its result
	/// instead of through an out parameter.
	/// </summary>
	public string executeUdp( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
	                          ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
	                          bool aP2_GerarConfirmacaoTEF ,
	                          bool aP3_GerarNaoConfirmacaoTEF ,
	                          out string aP4_MensagemVendedor ,
	                          ref IGxCollection aP5_Messages )
	{
		this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
		this.AV19InfoPagamentoItem = aP1_InfoPagamentoItem;
		this.AV8GerarConfirmacaoTEF = aP2_GerarConfirmacaoTEF;
		this.AV9GerarNaoConfirmacaoTEF = aP3_GerarNaoConfirmacaoTEF;
		this.AV11MensagemVendedor = "" ;
		this.AV12Messages = aP5_Messages;
		this.AV17MensagemAdicUsuario = "" ;
		initialize();
		executePrivate();
		aP0_ParametrosDoSistema=this.AV16ParametrosDoSistema;
		aP1_InfoPagamentoItem=this.AV19InfoPagamentoItem;
		aP4_MensagemVendedor=this.AV11MensagemVendedor;
		aP5_Messages=this.AV12Messages;
		aP6_MensagemAdicUsuario=this.AV17MensagemAdicUsuario;
		return AV17MensagemAdicUsuario ;
	}

	/// <summary>
	/// Queues the work on the thread pool for a new instance whose context is seeded from this one
	/// by SetSubmitInitialConfig, and returns without waiting for that run to finish.
	/// </summary>
	public void executeSubmit( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
	                           ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
	                           bool aP2_GerarConfirmacaoTEF ,
	                           bool aP3_GerarNaoConfirmacaoTEF ,
	                           out string aP4_MensagemVendedor ,
	                           ref IGxCollection aP5_Messages ,
	                           out string aP6_MensagemAdicUsuario )
	{
		finalizarsolicitacaotef objfinalizarsolicitacaotef;
		objfinalizarsolicitacaotef = new finalizarsolicitacaotef();
		objfinalizarsolicitacaotef.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
		objfinalizarsolicitacaotef.AV19InfoPagamentoItem = aP1_InfoPagamentoItem;
		objfinalizarsolicitacaotef.AV8GerarConfirmacaoTEF = aP2_GerarConfirmacaoTEF;
		objfinalizarsolicitacaotef.AV9GerarNaoConfirmacaoTEF = aP3_GerarNaoConfirmacaoTEF;
		objfinalizarsolicitacaotef.AV11MensagemVendedor = "" ;
		objfinalizarsolicitacaotef.AV12Messages = aP5_Messages;
		objfinalizarsolicitacaotef.AV17MensagemAdicUsuario = "" ;
		objfinalizarsolicitacaotef.context.SetSubmitInitialConfig(context);
		objfinalizarsolicitacaotef.initialize();
		System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objfinalizarsolicitacaotef);
		aP0_ParametrosDoSistema=objfinalizarsolicitacaotef.AV16ParametrosDoSistema;
		aP1_InfoPagamentoItem=objfinalizarsolicitacaotef.AV19InfoPagamentoItem;
		aP4_MensagemVendedor=this.AV11MensagemVendedor;
		aP5_Messages=this.AV12Messages;
		aP6_MensagemAdicUsuario=this.AV17MensagemAdicUsuario;
	}

	/// <summary>
	/// Thread-pool callback that writes any exception to the event log under "Design" and then
	/// rethrows it.
	/// </summary>
	private void executePrivateCatch( object stateInfo )
	{
		try
		{
			((finalizarsolicitacaotef)stateInfo).executePrivate();
		}
		catch ( Exception e )
		{
			GXUtil.SaveToEventLog( "Design", e);
			throw e;
		}
	}

	void executePrivate( )
	{
		AV15TextoLog = "[" + AV22Pgmname + "]: Inicio" ;
		args = new Object[] {AV15TextoLog} ;
		ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		AV18Ind = 1 ;
		// Confirmation is skipped when the default manager is "D_TEF_DLL". The two flags are
		// checked independently, so when both are true the two blocks run in turn and
		// MensagemVendedor keeps the second text. For example, with both flags true, manager
		// "SITEF" and CancelamentoTEF false, gerarconfirmacaotef runs first, then
		// gerarnaoconfirmacaotef runs, and the seller message ends as "Não confirmada a
		// transação".
		if ( AV8GerarConfirmacaoTEF )
		{
			if ( (GeneXus.Utils.StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL")!=0) )
			{
				new gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV16ParametrosDoSistema,  AV19InfoPagamentoItem,  false, out  AV14TEFConfirmado) ;
				AV11MensagemVendedor = "Confirmada a transação" ;
			}
		}
		if ( AV9GerarNaoConfirmacaoTEF )
		{
			// With a "SITEF" manager and an item marked for cancellation, a non-confirmation
			// request becomes a confirmation and the operator is told to reprint the last receipt.
			// In every other case gerarnaoconfirmacaotef runs, and it may add to Messages and set
			// MensagemAdicUsuario.
			if ( (GeneXus.Utils.StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF")==0) && AV19InfoPagamentoItem.gxTpr_Cancelamentotef )
			{
				new gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV16ParametrosDoSistema,  AV19InfoPagamentoItem,  false, out  AV14TEFConfirmado) ;
				AV11MensagemVendedor = "Confirmada a transação" ;
				com.genexus.GXutil.msg( this, "Transação TEF efetuada." + StringUtil.NewLine( ) + "Favor reimprimir o último comprovante.") ;
			}
			else
			{
				new gerarnaoconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV16ParametrosDoSistema, ref  AV19InfoPagamentoItem,  false, out  AV13NaoConfirmacaoTEF, ref  AV12Messages, out  AV17MensagemAdicUsuario) ;
				AV11MensagemVendedor = "Não confirmada a transação" ;
			}
			// travardestravarteclado is called with true here only when GerarNaoConfirmacaoTEF is
			// set, and with false on every path just below, so that path sees both calls in that
			// order.
			args = new Object[] {true} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		}
		args = new Object[] {false} ;
		ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		AV15TextoLog = "[" + AV22Pgmname + "]: Fim" ;
		args = new Object[] {AV15TextoLog} ;
		ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		cleanup();
      
	}

	public override int getOutputType( )
	{
		return GxReportUtils.OUTPUT_RVIEWER_DLL ;
	}

	/// <summary>
	/// CloseOpenCursors is empty. Connections are closed only for an instance that created its own
	/// context, and exitApplication runs either way.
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
	/// Sets the program name used in the "[FinalizarSolicitacaoTEF]: ..." log prefixes and resets
	/// the context error code before each run.
	/// </summary>
	public override void initialize( )
	{
		AV15TextoLog = "" ;
		AV22Pgmname = "" ;
		AV22Pgmname = "FinalizarSolicitacaoTEF";
		/* GeneXus formulas. */
		AV22Pgmname = "FinalizarSolicitacaoTEF";
		context.Gx_err = 0 ;
     }

	private short AV18Ind ;
	private string AV22Pgmname ;
	private bool AV8GerarConfirmacaoTEF ;
	private bool AV9GerarNaoConfirmacaoTEF ;
	private bool AV14TEFConfirmado ;
	private bool AV13NaoConfirmacaoTEF ;
	private string AV17MensagemAdicUsuario ;
	private string AV15TextoLog ;
	private string AV11MensagemVendedor ;
	/// <summary>
	/// These aP fields share names with the method parameters; executeUdp has no aP6 out parameter,
	/// so it writes the additional message into the aP6_MensagemAdicUsuario field instead.
	/// </summary>
	private SdtParametrosDoSistema aP0_ParametrosDoSistema ;
	private SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ;
	private IGxCollection aP5_Messages ;
	private object[] args ;
	private string aP4_MensagemVendedor ;
	private string aP6_MensagemAdicUsuario ;
	/// <summary>
	/// Collection of SdtMessages_Message items supplied by the caller and passed by ref to
	/// gerarnaoconfirmacaotef.
	/// </summary>
	[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
	private IGxCollection AV12Messages ;
	private SdtParametrosDoSistema AV16ParametrosDoSistema ;
	private SdtInfoPagamento_InfoPagamentoItem AV19InfoPagamentoItem ;
}
}
