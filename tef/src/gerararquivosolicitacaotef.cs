/*
 * Runs one card's sale against the configured TEF manager and fills the payment item from the
 * reply. With manager D_TEF_DLL it picks a sale method from the transaction type, calls
 * controledposdlltef and, when the item's D-TEF status is 0, reads the reply file the DLL named.
 * Any other manager goes through file exchange: old IntPos.Sts and IntPos.001 are cleared,
 * criararquivosolicitacaotef writes the request, and the status file and then the reply file are
 * awaited, validated and read. In both paths, a reply that leaves no messages and asks to be saved
 * is copied to the backup directory by S131, and that path is the out value. Steps share state
 * through fields: RegistrarErro sets AV22TipoErro, which is checked after S121, and each called
 * procedure replaces AV15Messages.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
using com.genexus;
namespace GeneXus.Programs
{
	/// <summary>
	/// Runs the sale request of one card, through the DLL or through IntPos files, reads the reply
	/// into the item and backs the reply up.
	/// </summary>
	public class gerararquivosolicitacaotef : GXWinProcedure
	{
		public gerararquivosolicitacaotef( int hnd ,
		                                  ModelContext jContext ) :base( hnd,jContext)
		{
			IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerararquivosolicitacaotef( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Shares the caller's context with IsMain false, so cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public gerararquivosolicitacaotef( IGxContext context ) :base( -1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public gerararquivosolicitacaotef( IGxContext context ,
		                                  int hnd ,
		                                  ModelContext jContext ) :base( hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Returns the backup path of the reply ("" when none was made). The item, the messages and
		/// AtualizaValor, which the callers carry from card to card, are passed by reference.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                     string aP1_TipoTransacao ,
		                     ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
		                     ref bool aP3_AtualizaValor ,
		                     out string aP4_ArquivoTXT ,
		                     ref IGxCollection aP5_Messages )
		{
			// initialize must run before executePrivate because it creates AV10ArquivoTEF, used by
			// S121 and S131, and sets AV27Pgmname, the prefix of every log line; it does not touch
			// these input fields.
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV23TipoTransacao = aP1_TipoTransacao;
			this.AV24InfoPagamentoItem = aP2_InfoPagamentoItem;
			this.AV25AtualizaValor = aP3_AtualizaValor;
			// Only S131 assigns AV11ArquivoTXT, so the out value stays "" whenever no backup is
			// attempted.
			this.AV11ArquivoTXT = "" ;
			this.AV15Messages = aP5_Messages;
			initialize();
			executePrivate();
			aP2_InfoPagamentoItem=this.AV24InfoPagamentoItem;
			// No step here writes AV25AtualizaValor, so the caller gets back the value it passed.
			aP3_AtualizaValor=this.AV25AtualizaValor;
			aP4_ArquivoTXT=this.AV11ArquivoTXT;
			aP5_Messages=this.AV15Messages;
		}

		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                           string aP1_TipoTransacao ,
		                           ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
		                           ref bool aP3_AtualizaValor ,
		                           out string aP4_ArquivoTXT ,
		                           ref IGxCollection aP5_Messages )
		{
			gerararquivosolicitacaotef objgerararquivosolicitacaotef;
			objgerararquivosolicitacaotef = new gerararquivosolicitacaotef();
			objgerararquivosolicitacaotef.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			objgerararquivosolicitacaotef.AV23TipoTransacao = aP1_TipoTransacao;
			objgerararquivosolicitacaotef.AV24InfoPagamentoItem = aP2_InfoPagamentoItem;
			objgerararquivosolicitacaotef.AV25AtualizaValor = aP3_AtualizaValor;
			objgerararquivosolicitacaotef.AV11ArquivoTXT = "" ;
			objgerararquivosolicitacaotef.AV15Messages = aP5_Messages;
			// The new object's context takes its initial configuration from the caller's context
			// before initialize runs on it.
			objgerararquivosolicitacaotef.context.SetSubmitInitialConfig(context);
			objgerararquivosolicitacaotef.initialize();
			// The values handed back below are read as soon as the work is queued, so they do not
			// carry the outcome of the run on the pool thread.
			ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch),objgerararquivosolicitacaotef);
			aP2_InfoPagamentoItem=objgerararquivosolicitacaotef.AV24InfoPagamentoItem;
			aP3_AtualizaValor=this.AV25AtualizaValor;
			aP4_ArquivoTXT=this.AV11ArquivoTXT;
			aP5_Messages=this.AV15Messages;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gerararquivosolicitacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// An exception from the queued run is written to the event log under "Design" and
				// then rethrown on the pool thread.
				GXUtil.SaveToEventLog("Design", e);
				throw e ;
			}
		}

		void executePrivate( )
		{
			// For example, a debit card logs "[GerarArquivoSolicitacaoTEF]: Inicio - TipoTransacao
			// = DEB".
			AV21TextoLog = "["+AV27Pgmname+"]: Inicio - TipoTransacao = "+AV23TipoTransacao ;
			args = new Object[] {AV21TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			// An exact comparison: any other manager value, including an empty one, takes the
			// file-exchange branch.
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
			{
				// The sale method follows the card's type: 13 credit, 14 debit, 15 voucher and 16
				// store credit. Any other type is sent as credit.
				if ( StringUtil.StrCmp(AV23TipoTransacao, "DEB") == 0 )
				{
					AV26Metodo = 14;
				}
				else if ( StringUtil.StrCmp(AV23TipoTransacao, "CVO") == 0 )
				{
					AV26Metodo = 15;
				}
				else if ( StringUtil.StrCmp(AV23TipoTransacao, "CRE") == 0 )
				{
					AV26Metodo = 16;
				}
				else
				{
					AV26Metodo = 13;
				}
				args = new Object[] {AV16ParametrosDoSistema, AV26Metodo, AV24InfoPagamentoItem} ;
				ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext }, "execute", args);
				// controledposdlltef may replace the settings and the item through the args array;
				// they are taken back only when the array still has its three entries.
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					AV16ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
					AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
				}
				// With any other status, no reply is read, nothing is backed up and no error is
				// recorded here.
				if ( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 )
				{
					// RTrim makes a name of only spaces count as missing, so it reaches the "no
					// receipt" error.
					if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno)) )
					{
						// This path passes the DLL's reply file name; the file-exchange path
						// passes "" instead.
						new GeneXus.Programs.lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno, ref  AV24InfoPagamentoItem, out  AV18SalvaArquivo, out  AV15Messages) ;
						// A backup is made only when reading produced no messages and the reader
						// asked for the reply to be saved.
						if ( AV15Messages.Count == 0 && AV18SalvaArquivo )
						{
							S131 ();
						}
					}
					else
					{
						AV20TextoErro = "Nenhum comprovante retornado pelo D-TEF." ;
						RegistrarErro ();
					}
				}
			}
			else
			{
				// File exchange: leftover replies are deleted, the card's request is written, and
				// IntPos.Sts and then IntPos.001 are awaited and checked before the reply is read.
				// DEB, CVO and CRE are sent as CRT, as lerconteudoarquivoxml says; the item keeps its
				// own type.
				AV28TipoEnviado = ( StringUtil.StringSearch( "DEB|CVO|CRE", AV23TipoTransacao, 1) > 0 ) ? "CRT" : AV23TipoTransacao ;
				// Clearing the reply files first means any IntPos.Sts or IntPos.001 found by the
				// waits below appeared after this request was written.
				S121 ();
				// "ERRO" here comes from a failed deletion in S121, and then no request is
				// written.
				if ( StringUtil.StrCmp(AV22TipoErro, "ERRO") != 0 )
				{
					// The procedure replaces AV15Messages; an empty collection is taken as a
					// request written without problems.
					new GeneXus.Programs.criararquivosolicitacaotef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  AV28TipoEnviado, ref  AV24InfoPagamentoItem, out  AV15Messages) ;
					if ( AV15Messages.Count == 0 )
					{
						AV8Arquivo = ArquivoResposta( "IntPos.Sts") ;
						GXt_int2 = 0;
						new GeneXus.Programs.aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
						// Convert.ToBoolean on the short result gives false for 0 and true for any
						// other value.
						AV12ArquivoValido = System.Convert.ToBoolean(GXt_int2);
						if ( AV12ArquivoValido )
						{
							// The sent type is checked, so a DEB, CVO or CRE card is validated as
							// CRT; when the manager is not reported active, the run stops with the
							// messages this call returned.
							new GeneXus.Programs.validararquivostatustef(context, remoteHandle, jContext ).execute(  AV28TipoEnviado,  AV16ParametrosDoSistema.gxTpr_Diretoriostef,  AV24InfoPagamentoItem.gxTpr_Identificacao, out  AV15Messages, out  AV13GerenciadorAtivo) ;
							if ( AV13GerenciadorAtivo )
							{
								AV8Arquivo = ArquivoResposta( "IntPos.001") ;
								GXt_int2 = 0;
								new GeneXus.Programs.aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
								AV12ArquivoValido = System.Convert.ToBoolean(GXt_int2);
								if ( AV12ArquivoValido )
								{
									// AV12ArquivoValido is reused: the wait's result is
									// overwritten by the reply file's validation result.
									new GeneXus.Programs.validararquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema.gxTpr_Diretoriostef,  AV24InfoPagamentoItem.gxTpr_Identificacao, out  AV15Messages, out  AV12ArquivoValido) ;
									if ( AV12ArquivoValido )
									{
										new GeneXus.Programs.lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  "", ref  AV24InfoPagamentoItem, out  AV18SalvaArquivo, out  AV15Messages) ;
										// Whatever type lerarquivorespostatef left in the item is
										// replaced by the requested type, which for DEB, CVO or
										// CRE differs from the CRT that was sent.
										AV24InfoPagamentoItem.gxTpr_Tipotransacao = AV23TipoTransacao ;
										if ( AV15Messages.Count == 0 && AV18SalvaArquivo )
										{
											S131 ();
										}
									}
								}
							}
						}
					}
					else
					{
						// The writer's messages are only logged here, as XML. RegistrarErro is not
						// called, so no box is shown and AV22TipoErro stays unchanged.
						AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV15Messages.ToXml(false, true, "Messages", "Genexus") ;
						args = new Object[] {AV21TextoLog} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
					}
				}
			}
			// This closing line is logged on every path through executePrivate, errors included,
			// before cleanup.
			AV21TextoLog = "["+AV27Pgmname+"]: Fim - StatusTransacao = "+AV24InfoPagamentoItem.gxTpr_Statustransacao+" - ArquivoTXT = "+AV11ArquivoTXT ;
			args = new Object[] {AV21TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			cleanup();
		}

		string ArquivoResposta( string nome )
		{
			// The response directory is trimmed and joined with the name by concatenapath, whose
			// result comes back in args[2]. The shared args field is overwritten, so callers must
			// not rely on its earlier contents.
			args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), nome, ""} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
			return (string)(args[2]) ;
		}

		/// <summary>
		/// Deletes IntPos.Sts and then IntPos.001 from the response directory; a failed deletion
		/// sets the state to "ERRO".
		/// </summary>
		protected void S121( )
		{
			// Reset first, so only a failure in this call can leave "ERRO".
			AV22TipoErro = "" ;
			AV10ArquivoTEF.Source = ArquivoResposta( "IntPos.Sts");
			if ( AV10ArquivoTEF.Exists() )
			{
				AV10ArquivoTEF.Delete();
				// The second deletion is still attempted after the first fails; "ERRO" stays set
				// either way.
				if ( AV10ArquivoTEF.ErrCode != 0 )
				{
					AV20TextoErro = "Erro ao apagar \"IntPos.Sts\"."+StringUtil.NewLine( )+"Erro: "+AV10ArquivoTEF.ErrDescription ;
					MostrarErro ();
				}
			}
			// The same GxFile object is reused; only its Source changes between the two files.
			AV10ArquivoTEF.Source = ArquivoResposta( "IntPos.001");
			if ( AV10ArquivoTEF.Exists() )
			{
				AV10ArquivoTEF.Delete();
				if ( AV10ArquivoTEF.ErrCode != 0 )
				{
					AV20TextoErro = "Erro ao apagar \"IntPos.001\"."+StringUtil.NewLine( )+"Erro: "+AV10ArquivoTEF.ErrDescription ;
					MostrarErro ();
				}
			}
		}

		/// <summary>
		/// Backs up the reply as "&lt;identifier&gt;.txt" in the backup directory; the source is the
		/// DLL's named reply file or IntPos.001, depending on the manager.
		/// </summary>
		protected void S131( )
		{
			GXt_char1 = "" ;
			new GeneXus.Programs.identificararquivobackuptef(context, remoteHandle, jContext ).execute(  AV24InfoPagamentoItem, out  GXt_char1) ;
			// The backup path is the backup directory joined with the identifier plus ".txt", so
			// an identifier X gives X.txt.
			args = new Object[] {AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup, GXt_char1 + ".txt", ""} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
			// The path is recorded before the copy, and this is the value execute hands back.
			AV11ArquivoTXT = (string)(args[2]);
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
			{
				AV10ArquivoTEF.Source = ArquivoResposta( StringUtil.Trim( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno));
			}
			else
			{
				AV10ArquivoTEF.Source = ArquivoResposta( "IntPos.001");
			}
			// The copy reports failure through ErrCode, not through an exception.
			AV10ArquivoTEF.Copy(AV11ArquivoTXT);
			if ( AV10ArquivoTEF.ErrCode != 0 )
			{
				AV20TextoErro = "Erro ao salvar arquivo de resposta \""+AV11ArquivoTXT+"\"." ;
				MostrarErro ();
			}
		}

		/// <summary>
		/// Unlocks the keyboard, shows the error and records it.
		/// </summary>
		private void MostrarErro( )
		{
			args = new Object[] {false} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext }, "execute", args);
			GXutil.msg( this, AV20TextoErro);
			RegistrarErro ();
		}

		private void RegistrarErro( )
		{
			// The "ERRO" state is what S121's caller checks. In the DLL branch this method is
			// called directly, so the text is recorded and logged without a box.
			AV22TipoErro = "ERRO" ;
			args = new Object[] {"ERRO", (short)1, AV20TextoErro, AV15Messages} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext }, "execute", args);
			// The message collection is taken back only when gerarmensageminconsistencia returns
			// all four entries.
			if ( ( args != null ) && ( args.Length == 4 ) )
			{
				AV15Messages = (IGxCollection)(args[3]) ;
			}
			AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV20TextoErro ;
			args = new Object[] {AV21TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Only an instance that owns its context closes the connections.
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
			AV21TextoLog = "" ;
			AV27Pgmname = "" ;
			AV22TipoErro = "" ;
			AV8Arquivo = "" ;
			// An empty GxFile whose Source is set before each use in S121 and S131.
			AV10ArquivoTEF = new GxFile("");
			AV20TextoErro = "" ;
			GXt_char1 = "" ;
			AV27Pgmname = "GerarArquivoSolicitacaoTEF";
			context.Gx_err = 0;
		}

		/// <summary>
		/// Receives the short result of aguardararquivotef before it is converted to a bool.
		/// </summary>
		private short GXt_int2 ;
		private short AV26Metodo ;
		private string AV27Pgmname ;
		private string AV22TipoErro ;
		private string AV23TipoTransacao ;
		/// <summary>
		/// The type actually written to the request on the file path: CRT for DEB, CVO and CRE,
		/// otherwise the requested type.
		/// </summary>
		private string AV28TipoEnviado ;
		private string AV20TextoErro ;
		private string GXt_char1 ;
		private bool AV18SalvaArquivo ;
		private bool AV12ArquivoValido ;
		private bool AV13GerenciadorAtivo ;
		private bool AV25AtualizaValor ;
		private string AV21TextoLog ;
		private string AV8Arquivo ;
		private string AV11ArquivoTXT ;
		/// <summary>
		/// A buffer shared by every ClassLoader call; each call overwrites it, so results are read
		/// right after the call that filled them.
		/// </summary>
		private Object[] args ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV15Messages ;
		private GxFile AV10ArquivoTEF ;
		private SdtInfoPagamento_InfoPagamentoItem AV24InfoPagamentoItem ;
		private SdtParametrosDoSistema AV16ParametrosDoSistema ;
	}

}
