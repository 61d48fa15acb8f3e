/*
 * Runs the TEF receipt step for one payment item. When a response file name is given, it first
 * reads that file into the item. It then always opens the receipt-printing work panel and returns
 * the error type that panel reports. TipoDeErro starts as "RETENTAR" and changes only if
 * imprimirviastef hands back another value through its argument array. Entry points, constructors
 * and cleanup fill fields, call initialize and executePrivate, and copy ref and out values back.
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
public class gerarrelatoriotef : GeneXus.Windows.GXWinProcedure
{
	public gerarrelatoriotef( int hnd, com.genexus.ModelContext jContext )
		: base( hnd, jContext )
	{
		IsMain = true ;
		context = new GxContext( );
		GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
      	context.SetDefaultTheme("GeneXusXEv2");
	}

	public gerarrelatoriotef( )
	{
		context = new GxContext( );
		GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
		IsMain = true ;
      	context.SetDefaultTheme("GeneXusXEv2");
	}

	public gerarrelatoriotef( IGxContext context )
		: base( -1 , null )
	{
		this.context = context;
		IsMain = false;
	}

	public gerarrelatoriotef( IGxContext context , int hnd , com.genexus.ModelContext jContext )
		: base( hnd , jContext )
	{
		this.context = context;
		IsMain = false;
	}

	public void release( )
	{
	}

	/// <summary>
	/// ParametrosDoSistema and the file name are inputs only, while the payment item comes back
	/// with whatever lerarquivorespostatef filled in.
	/// </summary>
	public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
	                     string aP1_ArquivoTxt ,
	                     ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
	                     out string aP3_TipoDeErro )
	{
		this.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
		this.AV8ArquivoTxt = aP1_ArquivoTxt;
		this.AV16InfoPagamentoItem = aP2_InfoPagamentoItem;
		this.AV14TipoDeErro = "" ;
		initialize();
		executePrivate();
		aP2_InfoPagamentoItem=this.AV16InfoPagamentoItem;
		aP3_TipoDeErro=this.AV14TipoDeErro;
	}

	/// <summary>
	/// Returns TipoDeErro as its result; with no out parameter to receive it, the value is also
	/// stored in the aP3_TipoDeErro field.
	/// </summary>
	public string executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
	                          string aP1_ArquivoTxt ,
	                          ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem )
	{
		this.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
		this.AV8ArquivoTxt = aP1_ArquivoTxt;
		this.AV16InfoPagamentoItem = aP2_InfoPagamentoItem;
		this.AV14TipoDeErro = "" ;
		initialize();
		executePrivate();
		aP2_InfoPagamentoItem=this.AV16InfoPagamentoItem;
		aP3_TipoDeErro=this.AV14TipoDeErro;
		return AV14TipoDeErro ;
	}

	/// <summary>
	/// Runs executePrivate on a thread-pool thread for a new instance and returns before that run
	/// ends.
	/// </summary>
	public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
	                           string aP1_ArquivoTxt ,
	                           ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
	                           out string aP3_TipoDeErro )
	{
		gerarrelatoriotef objgerarrelatoriotef;
		objgerarrelatoriotef = new gerarrelatoriotef();
		objgerarrelatoriotef.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
		objgerarrelatoriotef.AV8ArquivoTxt = aP1_ArquivoTxt;
		objgerarrelatoriotef.AV16InfoPagamentoItem = aP2_InfoPagamentoItem;
		objgerarrelatoriotef.AV14TipoDeErro = "" ;
		objgerarrelatoriotef.context.SetSubmitInitialConfig(context);
		objgerarrelatoriotef.initialize();
		System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objgerarrelatoriotef);
		aP2_InfoPagamentoItem=objgerarrelatoriotef.AV16InfoPagamentoItem;
		aP3_TipoDeErro=this.AV14TipoDeErro;
	}

	/// <summary>
	/// Writes any exception from the background run to the event log under "Design" and rethrows
	/// it.
	/// </summary>
	private void executePrivateCatch( object stateInfo )
	{
		try
		{
			((gerarrelatoriotef)stateInfo).executePrivate();
		}
		catch ( Exception e )
		{
			GXUtil.SaveToEventLog( "Design", e);
			throw e;
		}
	}

	void executePrivate( )
	{
		AV13TextoLog = "[" + AV19Pgmname + "]: Inicio - ArquivoTXT = " + StringUtil.Trim( AV8ArquivoTxt) ;
		args = new Object[] {AV13TextoLog} ;
		ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		// Default result, kept unless the printing panel returns a different value.
		AV14TipoDeErro = "RETENTAR" ;
		AV13TextoLog = "[" + AV19Pgmname + "]: InfoPagamentoItem = " + AV16InfoPagamentoItem.ToJSonString(false) ;
		args = new Object[] {AV13TextoLog} ;
		ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		// With an empty file name there is no response file to read, so only the printing panel
		// opens. Otherwise the file is read first, so the panel sees the updated payment item.
		// returnInSub is checked after each subroutine, and when it is set, cleanup runs and the
		// method returns early.
		if ( (GeneXus.Utils.StringUtil.StrCmp(AV8ArquivoTxt, "")==0) )
		{
			S121 ();
			if ( returnInSub )
			{
				this.cleanup();
				return;
			}
		}
		else
		{
			S111 ();
			if ( returnInSub )
			{
				this.cleanup();
				return;
			}
			/* Execute user subroutine: S121 */
			S121 ();
			if ( returnInSub )
			{
				this.cleanup();
				return;
			}
		}
		// After the panel, travardestravarteclado is called with true once more, and then cleanup
		// ends the run.
		args = new Object[] {true} ;
		ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		cleanup();
      
	}

	/// <summary>
	/// Reads the TEF response file into AV16InfoPagamentoItem. Its Messages output replaces the
	/// collection built in initialize, and its SalvaArquivo flag is stored in a field.
	/// </summary>
	protected void S111( )
	{
		/* 'LERARQUIVORESPOSTATEF' Routine */
		new lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV11ParametrosDoSistema,  AV8ArquivoTxt, ref  AV16InfoPagamentoItem, out  AV12SalvaArquivo, out  AV10Messages) ;
	}

	/// <summary>
	/// Calls travardestravarteclado with true and logs the item's cancellation flag before opening
	/// the printing panel.
	/// </summary>
	protected void S121( )
	{
		/* 'ABRIRJANELATEF' Routine */
		args = new Object[] {true} ;
		ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		AV13TextoLog = "[" + AV19Pgmname + "]: CancelamentoTEF = " + StringUtil.BoolToStr( AV16InfoPagamentoItem.gxTpr_Cancelamentotef) ;
		args = new Object[] {AV13TextoLog} ;
		ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		// The work panel is called through ClassLoader with a three-item array whose third slot
		// carries TipoDeErro in and, after the call, is read back as the panel's result. For
		// example, if the panel leaves that slot at "RETENTAR", the caller receives "RETENTAR".
		args = new Object[] {AV11ParametrosDoSistema, AV16InfoPagamentoItem, AV14TipoDeErro} ;
		ClassLoader.Execute("workpanel","GeneXus.Programs.imprimirviastef", new Object[] {context ,remoteHandle, jContext}, "execute", args);
		if ( ( args != null ) && ( args.Length == 3 ) )
		{
			AV14TipoDeErro = (string)(args[2]) ;
		}
	}

	public override int getOutputType( )
	{
		return GxReportUtils.OUTPUT_RVIEWER_DLL ;
	}

	/// <summary>
	/// Closes connections only when this instance created its own context, and then calls
	/// exitApplication.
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
	/// Builds an empty Messages collection, sets the program name used in log prefixes and resets
	/// the context error code.
	/// </summary>
	public override void initialize( )
	{
		AV13TextoLog = "" ;
		AV10Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
		AV19Pgmname = "" ;
		AV19Pgmname = "GerarRelatorioTEF";
		/* GeneXus formulas. */
		AV19Pgmname = "GerarRelatorioTEF";
		context.Gx_err = 0 ;
     }

	private string AV8ArquivoTxt ;
	private string AV14TipoDeErro ;
	private string AV19Pgmname ;
	private bool returnInSub ;
	private bool AV12SalvaArquivo ;
	private string AV13TextoLog ;
	private SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ;
	private object[] args ;
	private string aP3_TipoDeErro ;
	[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
	private IGxCollection AV10Messages ;
	private SdtInfoPagamento_InfoPagamentoItem AV16InfoPagamentoItem ;
	private SdtParametrosDoSistema AV11ParametrosDoSistema ;
}
}
