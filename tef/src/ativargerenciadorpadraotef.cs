/*
 * Decides whether the default TEF manager is active by exchanging files with it. It first clears
 * the request folder and any old IntPos.Sts, then has an "ATV" request written, waits for a status
 * file in the response folder, validates that file, and deletes it again. The result comes back
 * through the boolean out parameter of execute, or as the return value of executeUdp, and when it
 * is false travardestravarteclado is called with false. Logging and path building go through
 * routines loaded by name with ClassLoader, and those routines may rewrite slots of the args
 * array. Every entry point fills the input fields, calls initialize and then executePrivate, and
 * each exit path of executePrivate ends in cleanup.
 */
using System;
using GeneXus.Data;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Metadata;
using GeneXus.Programs;
using com.genexus;
using System.Xml.Serialization;
namespace GeneXus.Programs {
	public class ativargerenciadorpadraotef : GeneXus.Windows.GXWinProcedure
	{
		/// <summary>
		/// Out target used only by executeUdp, which returns AV14GerenciadorAtivo rather than this
		/// copy.
		/// </summary>
		private bool aP1_GerenciadorAtivo ;


		/// <summary>
		/// The standalone constructors (this one and the next) build their own context, load its
		/// data stores and set IsMain, so cleanup closes that context's connections.
		/// </summary>
		public ativargerenciadorpadraotef( int hnd ,ModelContext jContext ) : base( hnd, jContext)
		{
			this.IsMain = true;
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2") ;
		}

		public ativargerenciadorpadraotef( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			this.IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2") ;
		}

		/// <summary>
		/// Constructors that receive a caller's context set IsMain false, so cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public ativargerenciadorpadraotef( IGxContext context ) : base( -1, null)
		{
			this.context = context;
			this.IsMain = false;
		}

		public ativargerenciadorpadraotef( IGxContext context, int hnd ,ModelContext jContext) : base( hnd, jContext)
		{
			this.context = context;
			this.IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// The inputs are stored before initialize, which resets working fields but not these two.
		/// The result is copied out only after executePrivate has run to its end.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
				out bool aP1_GerenciadorAtivo )
		{
			this.AV8ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV14GerenciadorAtivo = false ;
			initialize();
			executePrivate();
			aP1_GerenciadorAtivo=this.AV14GerenciadorAtivo;
		}

		public bool executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema )
		{
			execute(aP0_ParametrosDoSistema, out aP1_GerenciadorAtivo);
			return AV14GerenciadorAtivo ;
		}

		/// <summary>
		/// Runs a fresh instance on a thread-pool thread and returns at once. The out value is read
		/// from this instance, not from the queued one, so it carries no result of the background
		/// run.
		/// </summary>
		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
				out bool aP1_GerenciadorAtivo )
		{
			ativargerenciadorpadraotef objativargerenciadorpadraotef;
			objativargerenciadorpadraotef = new ativargerenciadorpadraotef();
			objativargerenciadorpadraotef.AV8ParametrosDoSistema = aP0_ParametrosDoSistema;
			objativargerenciadorpadraotef.AV14GerenciadorAtivo = false ;
			objativargerenciadorpadraotef.context.SetSubmitInitialConfig(context);
			objativargerenciadorpadraotef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ),objativargerenciadorpadraotef);
			aP1_GerenciadorAtivo=this.AV14GerenciadorAtivo;
		}

		/// <summary>
		/// Writes the exception to the event log and rethrows it, so the exception still escapes
		/// the worker thread.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ativargerenciadorpadraotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Once initialize has set AV22Pgmname, log lines take the form
			// "[AtivarGerenciadorPadraoTEF]: Inicio".
			AV18TextoLog = "[" + StringUtil.Trim( AV22Pgmname) + "]: Inicio";
			args = new Object[] {AV18TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			AV11DirectoryREQ.Source = StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao);
			AV12DirectoryRESP.Source = StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta);
			AV14GerenciadorAtivo = false;
			// Clearing the request folder and any old IntPos.Sts first means the wait below can
			// only be met by a status file written after this request.
			S111 ();
			if (returnInSub)
			{
				cleanup();
				return;
			}
			S121 ();
			if (returnInSub)
			{
				cleanup();
				return;
			}
			// Writes the "ATV" request. AV19InfoPagamentoItem is passed by ref, and the
			// Identificacao it holds afterwards is what validararquivostatustef compares with
			// field 001.
			new GeneXus.Programs.criararquivosolicitacaotef(context, remoteHandle, jContext ).execute(  AV8ParametrosDoSistema,  "ATV", ref  AV19InfoPagamentoItem, out  AV16Messages) ;
			GXt_char1 = AV9Arquivo;
			// concatenapath writes the joined path into the third slot of args. GXt_char1 keeps
			// its old value if args does not come back with three entries.
			args = new Object[] {StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.Sts", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]) ;
			}
			AV9Arquivo = GXt_char1;
			GXt_int2 = (short)((AV10ArquivoValido ? 1 : 0));
			// aguardararquivotef reports through a short, and any nonzero value counts as the file
			// having been found.
			new GeneXus.Programs.aguardararquivotef(context, remoteHandle, jContext ).execute(  AV9Arquivo,  7, out  GXt_int2) ;
			AV10ArquivoValido = 0 != GXt_int2;
			// When no status file shows up, AV14GerenciadorAtivo stays false from the reset above.
			if ( AV10ArquivoValido )
			{
				new GeneXus.Programs.validararquivostatustef(context, remoteHandle, jContext ).execute(  "ATV",  AV8ParametrosDoSistema.gxTpr_Diretoriostef,  AV19InfoPagamentoItem.gxTpr_Identificacao, out  AV16Messages, out  AV14GerenciadorAtivo) ;
			}
			// Removes the status file again after it has been read, so the next call starts
			// without it.
			S121 ();
			if (returnInSub)
			{
				cleanup();
				return;
			}
			// travardestravarteclado is called with false only when the manager was not found
			// active.
			if ( ! AV14GerenciadorAtivo )
			{
				args = new Object[] {false} ;
				ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			}
			AV18TextoLog = "[" + StringUtil.Trim( AV22Pgmname) + "]: Fim";
			args = new Object[] {AV18TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			cleanup();
		}

		protected void S111( )
		{
			// Walks the collection with a 1-based index up to ItemCount. Unlike S121, the result
			// of each delete is not checked here.
			AV24GXV2 = 1;
			AV23GXV1 = AV11DirectoryREQ.GetFiles("");
			while ( AV24GXV2 <= AV23GXV1.ItemCount )
			{
				AV13File = AV23GXV1.Item(AV24GXV2);
				AV13File.Delete();
				AV24GXV2 = AV24GXV2+1;
			}
		}

		protected void S121( )
		{
			AV26GXV4 = 1;
			// Deletes each IntPos.Sts in the response folder. A nonzero ErrCode shows a message
			// and writes an error log line, but the loop carries on with the next file.
			AV25GXV3 = AV12DirectoryRESP.GetFiles("IntPos.Sts");
			while ( AV26GXV4 <= AV25GXV3.ItemCount )
			{
				AV13File = AV25GXV3.Item(AV26GXV4);
				AV13File.Delete();
				if ( AV13File.ErrCode != 0 )
				{
					AV17TextoErro = "Erro ao apagar o arquivo \"" + AV13File.GetAbsoluteName() + "\".";
					GXutil.msg( this, AV17TextoErro);
					AV18TextoLog = "[" + StringUtil.Trim( AV22Pgmname) + "]: ERRO = " + AV17TextoErro;
					args = new Object[] {AV18TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
				}
				AV26GXV4 = AV26GXV4+1;
			}
		}

		public override int getOutputType( )
		{
			return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL ;
		}

		public override void cleanup( )
		{
			// Closes connections only for an instance that owns its context (IsMain);
			// exitApplication runs in either case.
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets working fields and creates fresh directory, file and collection objects for
		/// executePrivate and its subroutines to assign into, so it must run before executePrivate.
		/// </summary>
		public override void initialize( )
		{
			AV18TextoLog = "";
			AV22Pgmname = "";
			AV11DirectoryREQ = new GxDirectory("");
			AV12DirectoryRESP = new GxDirectory("");
			AV19InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
			AV16Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			AV9Arquivo = "";
			GXt_char1 = "";
			AV23GXV1 = new GxFileCollection();
			AV13File = new GxFile("");
			AV25GXV3 = new GxFileCollection();
			AV17TextoErro = "";
			AV22Pgmname = "AtivarGerenciadorPadraoTEF";
			AV22Pgmname = "AtivarGerenciadorPadraoTEF";
			context.Gx_err = 0;
		}

		private short GXt_int2 ;
		private int AV24GXV2 ;
		private int AV26GXV4 ;
		private string AV22Pgmname ;
		private string GXt_char1 ;
		private string AV17TextoErro ;
		private bool AV14GerenciadorAtivo ;
		private bool returnInSub ;
		private bool AV10ArquivoValido ;
		private string AV18TextoLog ;
		private string AV9Arquivo ;
		private Object[] args ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV16Messages ;
		private GxFile AV13File ;
		private GxDirectory AV11DirectoryREQ ;
		private GxDirectory AV12DirectoryRESP ;
		private GxFileCollection AV23GXV1 ;
		private GxFileCollection AV25GXV3 ;
		private SdtInfoPagamento_InfoPagamentoItem AV19InfoPagamentoItem ;
		private SdtParametrosDoSistema AV8ParametrosDoSistema ;
	}

}
