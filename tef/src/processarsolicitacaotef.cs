/*
 * Handles the result of a TEF payment request held in an InfoPagamentoItem. It logs the outcome,
 * reports a refused transaction to the operator, shows and clears queued messages, and decides
 * whether a confirmation or a non-confirmation must be generated. execute and executeUdp copy the
 * arguments into fields, call initialize and then executePrivate, and copy the fields back into
 * the ref and out parameters; executeSubmit runs the same work on a new instance on a thread pool
 * thread. executePrivate drives the flow and calls S121 and S111, which share state with it
 * through fields such as AV21TipoDeErro, AV15Messages and returnInSub.
 */
using GeneXus.Programs;
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Utils;
using GeneXus.Windows;
using com.genexus;

namespace GeneXus.Programs
{
	using GeneXus.Programs;
	using System;
	using GeneXus.Procedure;
	using GeneXus.Application;
	using GeneXus.Utils;
	/// <summary>
	/// Runs as a procedure object whose results come back through ref and out parameters rather
	/// than a return value, except in executeUdp.
	/// </summary>
	public class processarsolicitacaotef : GXWinProcedure
	{
		/// <summary>
		/// This constructor and the parameterless one build their own GxContext and set IsMain, so
		/// cleanup will also close that context's connections.
		/// </summary>
		public processarsolicitacaotef( int remoteHandle ,
		                                ModelContext context )
		 :base(remoteHandle,context)
		{
			IsMain = true;
			this.context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores( this.context);
			this.context.SetDefaultTheme("GeneXusXEv2");
		}
		public processarsolicitacaotef()
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}
		/// <summary>
		/// This constructor and the next reuse the caller's context with IsMain false, so cleanup
		/// leaves the caller's connections open.
		/// </summary>
		public processarsolicitacaotef(IGxContext context)
		 :base(-1,null)
		{
			this.context = context;
			IsMain = false;
		}
		public processarsolicitacaotef(IGxContext context, int remoteHandle, ModelContext executeContext)
		 :base(remoteHandle,executeContext)
		{
			this.context = context;
			IsMain = false;
		}
		public void release( )
		{
		}
		/// <summary>
		/// Outputs start as false or empty and are only set by executePrivate. The
		/// InfoPagamentoItem and message collection are passed by ref because gerarrelatoriotef and
		/// S121 may change or replace them.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                     ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
		                     string aP2_ArquivoTxt ,
		                     bool aP3_MultiplosCartoes ,
		                     out bool aP4_GerarConfirmacaoTEF ,
		                     out bool aP5_GerarNaoConfirmacaoTEF ,
		                     out string aP6_MensagemVendedor ,
		                     ref IGxCollection aP7_Messages ,
		                     out string aP8_TipoDeErro )
		{
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV27InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV9ArquivoTxt = aP2_ArquivoTxt;
			this.AV28MultiplosCartoes = aP3_MultiplosCartoes;
			this.AV10GerarConfirmacaoTEF = false ;
			this.AV11GerarNaoConfirmacaoTEF = false ;
			this.AV13MensagemVendedor = "" ;
			this.AV15Messages = aP7_Messages;
			this.AV21TipoDeErro = "" ;
			// initialize must run before executePrivate, because it resets the text fields and
			// GxFile objects and sets the program name used in every log line.
			initialize();
			executePrivate();
			aP1_InfoPagamentoItem=this.AV27InfoPagamentoItem;
			aP4_GerarConfirmacaoTEF=this.AV10GerarConfirmacaoTEF;
			aP5_GerarNaoConfirmacaoTEF=this.AV11GerarNaoConfirmacaoTEF;
			aP6_MensagemVendedor=this.AV13MensagemVendedor;
			aP7_Messages=this.AV15Messages;
			aP8_TipoDeErro=this.AV21TipoDeErro;
		}
		/// <summary>
		/// Same flow as execute, but the error type is also returned as the result instead of being
		/// an out parameter.
		/// </summary>
		public string executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                          ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
		                          string aP2_ArquivoTxt ,
		                          bool aP3_MultiplosCartoes ,
		                          out bool aP4_GerarConfirmacaoTEF ,
		                          out bool aP5_GerarNaoConfirmacaoTEF ,
		                          out string aP6_MensagemVendedor ,
		                          ref IGxCollection aP7_Messages )
		{
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV27InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV9ArquivoTxt = aP2_ArquivoTxt;
			this.AV28MultiplosCartoes = aP3_MultiplosCartoes;
			this.AV10GerarConfirmacaoTEF = false ;
			this.AV11GerarNaoConfirmacaoTEF = false ;
			this.AV13MensagemVendedor = "" ;
			this.AV15Messages = aP7_Messages;
			this.AV21TipoDeErro = "" ;
			initialize();
			executePrivate();
			aP1_InfoPagamentoItem=this.AV27InfoPagamentoItem;
			aP4_GerarConfirmacaoTEF=this.AV10GerarConfirmacaoTEF;
			aP5_GerarNaoConfirmacaoTEF=this.AV11GerarNaoConfirmacaoTEF;
			aP6_MensagemVendedor=this.AV13MensagemVendedor;
			aP7_Messages=this.AV15Messages;
			// This method has no aP8 parameter, so this assignment only writes the field of the
			// same name.
			aP8_TipoDeErro=this.AV21TipoDeErro;
			return AV21TipoDeErro ;
		}

		/// <summary>
		/// Copies the inputs into a new instance and queues its executePrivate on the thread pool,
		/// so the call returns without waiting for that run.
		/// </summary>
		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                           ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
		                           string aP2_ArquivoTxt ,
		                           bool aP3_MultiplosCartoes ,
		                           out bool aP4_GerarConfirmacaoTEF ,
		                           out bool aP5_GerarNaoConfirmacaoTEF ,
		                           out string aP6_MensagemVendedor ,
		                           ref IGxCollection aP7_Messages ,
		                           out string aP8_TipoDeErro )
		{
			processarsolicitacaotef objprocessarsolicitacaotef;
			objprocessarsolicitacaotef = new processarsolicitacaotef();
			objprocessarsolicitacaotef.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			objprocessarsolicitacaotef.AV27InfoPagamentoItem = aP1_InfoPagamentoItem;
			objprocessarsolicitacaotef.AV9ArquivoTxt = aP2_ArquivoTxt;
			objprocessarsolicitacaotef.AV28MultiplosCartoes = aP3_MultiplosCartoes;
			objprocessarsolicitacaotef.AV10GerarConfirmacaoTEF = false ;
			objprocessarsolicitacaotef.AV11GerarNaoConfirmacaoTEF = false ;
			objprocessarsolicitacaotef.AV13MensagemVendedor = "" ;
			objprocessarsolicitacaotef.AV15Messages = aP7_Messages;
			objprocessarsolicitacaotef.AV21TipoDeErro = "" ;
			// The new instance has its own context, so it takes the submit settings from this one
			// before it is initialized.
			objprocessarsolicitacaotef.context.SetSubmitInitialConfig(context);
			objprocessarsolicitacaotef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objprocessarsolicitacaotef);
			aP1_InfoPagamentoItem=objprocessarsolicitacaotef.AV27InfoPagamentoItem;
			aP4_GerarConfirmacaoTEF=this.AV10GerarConfirmacaoTEF;
			aP5_GerarNaoConfirmacaoTEF=this.AV11GerarNaoConfirmacaoTEF;
			aP6_MensagemVendedor=this.AV13MensagemVendedor;
			aP7_Messages=this.AV15Messages;
			aP8_TipoDeErro=this.AV21TipoDeErro;
		}
		/// <summary>
		/// Entry point for the thread pool work item; stateInfo is the instance queued by
		/// executeSubmit. Exceptions are written to the event log under "Design".
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((processarsolicitacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw e;
			}
		}
		void executePrivate()
		{
			// Every log line is prefixed with the program name in brackets, for example
			// "[ProcessarSolicitacaoTEF]: Inicio".
			AV19TextoLog = "[" + AV33Pgmname + "]: Inicio" ;
			args = new Object[] {AV19TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
			AV19TextoLog = "[" + AV33Pgmname + "]: &ArquivoTxt:" + AV9ArquivoTxt ;
			args = new Object[] {AV19TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
			// Starts as "OK" and becomes "ERRO" only in S111 or S121, or takes whatever
			// gerarrelatoriotef writes back.
			AV21TipoDeErro = "OK" ;
			// Only the status strings "0" and "00" count as approved; any other value, including
			// an empty one, takes the refusal branch.
			if ( ! ( ( StringUtil.StrCmp(AV27InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 ) || ( StringUtil.StrCmp(AV27InfoPagamentoItem.gxTpr_Statustransacao, "00") == 0 ) ) )
			{
				AV19TextoLog = "[" + AV33Pgmname + "]: Transação recusada. Motivo = " + StringUtil.Trim( AV27InfoPagamentoItem.gxTpr_Statustransacao) ;
				if ( !(String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV27InfoPagamentoItem.gxTpr_Textooperador)))) )
				{
					AV19TextoLog = AV19TextoLog + " - " + AV27InfoPagamentoItem.gxTpr_Textooperador;
				}
				args = new Object[] {AV19TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
				// travardestravarteclado is called with false before a message box is shown to the
				// operator and with true after it.
				args = new Object[] {false} ;
				ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
				if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV27InfoPagamentoItem.gxTpr_Textooperador)))) )
				{
					GXutil.msg( this, AV27InfoPagamentoItem.gxTpr_Textooperador);
				}
				// Example: with QuantidadeItens 0 and operator text "operação cancelada", the
				// upper-cased text contains "CANCELA" at a position above 0, so S121 runs. The
				// text "Finalizada" also matches, through "FINALIZA".
				if ( ( AV27InfoPagamentoItem.gxTpr_Quantidadeitens == 0 ) && ( ( StringUtil.StringSearch( StringUtil.Upper( StringUtil.Trim( AV27InfoPagamentoItem.gxTpr_Textooperador)), "CANCELA", 1) > 0 ) || ( StringUtil.StringSearch( StringUtil.Upper( StringUtil.Trim( AV27InfoPagamentoItem.gxTpr_Textooperador)), "FINALIZA", 1) > 0 ) ) )
				{
					S121 ();
					// S121 always resets returnInSub to false, so the flow carries on to the
					// message display below.
					if ( returnInSub )
					{
						cleanup();
						return;
					}
				}
			}
			args = new Object[] {true} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
			// S111 may set AV21TipoDeErro to "ERRO", which then blocks the confirmation branch
			// below.
			S111 ();
			if ( returnInSub )
			{
				cleanup();
				return;
			}
			// Both flags are cleared again here, so any path that skips the block below returns
			// with neither confirmation nor non-confirmation requested.
			AV10GerarConfirmacaoTEF = false ;
			AV11GerarNaoConfirmacaoTEF = false ;
			AV13MensagemVendedor = "" ;
			// Example: an approved status with manager "D_TEF_DLL" enters even with an empty
			// ArquivoTxt, while any other manager with an empty ArquivoTxt skips the block and
			// leaves both flags false.
			if ( ( ( StringUtil.StrCmp(AV27InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 ) || ( StringUtil.StrCmp(AV27InfoPagamentoItem.gxTpr_Statustransacao, "00") == 0 ) ) && ( StringUtil.StrCmp(AV21TipoDeErro, "ERRO") != 0 ) && ( ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 ) || ! String.IsNullOrEmpty(StringUtil.RTrim( AV9ArquivoTxt)) ) )
			{
				if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
				{
					GXt_char1 = AV23IdentificacaoTEF;
					// The identification returned here is the key used by both calls to
					// tratarcontroleimpressaocomprovantetef, first with 0 before the confirmation
					// and then with 2 after it.
					new GeneXus.Programs.identificararquivobackuptef(context, remoteHandle, jContext ).execute(  AV27InfoPagamentoItem, out  GXt_char1) ;
					AV23IdentificacaoTEF = GXt_char1;
					new GeneXus.Programs.tratarcontroleimpressaocomprovantetef(context, remoteHandle, jContext ).execute(  0,  AV16ParametrosDoSistema,  AV23IdentificacaoTEF, out  AV24Status) ;
					AV19TextoLog = "[" + AV33Pgmname + "]: Confirmando transação" ;
					args = new Object[] {AV19TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					// When this marker file exists, the confirmation waits behind a test message
					// and a 60-second sleep. It still goes ahead afterwards.
					AV22ArqTesteHomologacao.Source = "C:\\BeltaroDMSTEF\\abortarconfirmacao.txt";
					if ( AV22ArqTesteHomologacao.Exists() )
					{
						AV19TextoLog = "[" + AV33Pgmname + "]: TESTE HOMOLOGAÇÃO: abortando confirmação da transação - Antes da mensagem de teste" ;
						args = new Object[] {AV19TextoLog} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
						args = new Object[] {false} ;
						ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
						GXutil.msg( this, "TESTE DE DESLIGAMENTO PARA HOMOLOGAÇÃO: Finalize a tarefa \"ulinxdmstef.exe\" no Gerenciador de Tarefas do Windows.");
						AV26Retorno = GXUtil.Sleep(60);
						AV19TextoLog = "[" + AV33Pgmname + "]: TESTE HOMOLOGAÇÃO: abortando confirmação da transação - Após mensagem de teste" ;
						args = new Object[] {AV19TextoLog} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					}
					// For the D_TEF_DLL manager the confirmation flag is set unconditionally, and
					// the confirmation is generated here instead of being left to the caller.
					AV10GerarConfirmacaoTEF = true ;
					AV13MensagemVendedor = "Aguardando resposta de confirmação" ;
					args = new Object[] {true} ;
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					new GeneXus.Programs.gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV16ParametrosDoSistema,  AV27InfoPagamentoItem,  AV28MultiplosCartoes, out  AV25TEFConfirmado) ;
					AV13MensagemVendedor = "Confirmada a transação" ;
					AV19TextoLog = "[" + AV33Pgmname + "]: Confirmada a transação" ;
					args = new Object[] {AV19TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					new GeneXus.Programs.tratarcontroleimpressaocomprovantetef(context, remoteHandle, jContext ).execute(  2,  AV16ParametrosDoSistema,  AV23IdentificacaoTEF, out  AV24Status) ;
				}
				// With multiple cards the report is not generated here, so AV21TipoDeErro stays
				// "OK" and the branch below asks for confirmation.
				if ( ! AV28MultiplosCartoes )
				{
					args = new Object[] {true} ;
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					new GeneXus.Programs.gerarrelatoriotef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  AV9ArquivoTxt, ref  AV27InfoPagamentoItem, out  AV21TipoDeErro) ;
					args = new Object[] {true} ;
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
				}
				// For managers other than D_TEF_DLL, the outcome of gerarrelatoriotef picks
				// exactly one flag: "OK" requests confirmation and any other value requests
				// non-confirmation.
				if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
				{
					if ( StringUtil.StrCmp(AV21TipoDeErro, "OK")==0 )
					{
						AV10GerarConfirmacaoTEF = true ;
						AV13MensagemVendedor = "Aguardando resposta de confirmação" ;
					}
					else
					{
						AV11GerarNaoConfirmacaoTEF = true ;
						AV13MensagemVendedor = "Aguardando resposta de não confirmação" ;
					}
				}
			}
			AV19TextoLog = "[" + AV33Pgmname + "]: Fim" ;
			args = new Object[] {AV19TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext}, "execute", args);
			// Every path out of executePrivate ends in cleanup, which also calls exitApplication.
			cleanup();
		}

		/// <summary>
		/// Builds one message box from the queued messages, in the order warnings, errors and then
		/// extended text, and then empties the collection returned to the caller.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			if ( AV15Messages.Count > 0 )
			{
				// After sorting by Type, each message is appended to the text of its type.
				AV15Messages.Sort("Type");
				AV34GXV1 = 1;
				while ( AV34GXV1 <= AV15Messages.Count )
				{
					AV14Message = ((SdtMessages_Message)AV15Messages.Item(AV34GXV1));
					// Types 0, 1 and 2 go to the warning, error and extended texts; other types
					// add no text but still count for the check on the Id.
					if ( AV14Message.gxTpr_Type == 0 )
					{
						AV20TextoWarning = AV20TextoWarning + AV14Message.gxTpr_Id + " - " + StringUtil.Trim( AV14Message.gxTpr_Description) + StringUtil.NewLine( ) ;
					}
					else if ( AV14Message.gxTpr_Type == 1 )
					{
						AV17TextoErro = AV17TextoErro + AV14Message.gxTpr_Id + " - " + StringUtil.Trim( AV14Message.gxTpr_Description) + StringUtil.NewLine( ) ;
					}
					else if ( AV14Message.gxTpr_Type == 2 )
					{
						AV18TextoExtenso = AV18TextoExtenso + AV14Message.gxTpr_Id + " - " + StringUtil.Trim( AV14Message.gxTpr_Description) + StringUtil.NewLine( ) ;
					}
					// The check is on the message Id, not on its type, so a warning whose Id is
					// "ERRO" also marks the run as failed.
					if ( StringUtil.StrCmp(AV14Message.gxTpr_Id, "ERRO") == 0 )
					{
						AV21TipoDeErro = "ERRO" ;
					}
					AV34GXV1 = AV34GXV1+1;
				}
				args = new Object[] {false} ;
				ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context ,remoteHandle, jContext}, "execute", args);
				GXutil.msg( this, StringUtil.Trim( AV20TextoWarning) + StringUtil.Trim( AV17TextoErro) + StringUtil.Trim( AV18TextoExtenso));
				AV15Messages.Clear();
			}
		}

		/// <summary>
		/// Removes the IntPos.Sts and IntPos.001 files from the configured response directory. It
		/// does nothing when the manager is "D_TEF_DLL".
		/// </summary>
		protected void S121( )
		{
			/* 'LIMPAR.ARQUIVOS' Routine */
			returnInSub = false;
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
			{
				GXt_char1 = "";
				args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.Sts",GXt_char1} ;
				ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext}, "execute", args);
				// ClassLoader.Execute passes the arguments as an array, so the joined path is read
				// back from its third slot; if that slot is not returned, the empty string stays
				// in GXt_char1.
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					GXt_char1 = (string)(args[2]) ;
				}
				AV8Arquivo.Source = GXt_char1;
				if ( AV8Arquivo.Exists() )
				{
					AV8Arquivo.Delete();
				}
				// ErrCode is checked whether or not a delete was attempted. A non-zero code shows
				// the error, sets AV21TipoDeErro to "ERRO" and adds an "ERRO" message of type 1 to
				// the collection.
				if ( (0==AV8Arquivo.ErrCode) )
				{
				}
				else
				{
					AV17TextoErro = AV8Arquivo.ErrDescription + " - Erro apagando IntPos.Sts" ;
					GXutil.msg( this, AV17TextoErro);
					AV21TipoDeErro = "ERRO" ;
					args = new Object[] {"ERRO",(short)1,AV17TextoErro,AV15Messages} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						// gerarmensageminconsistencia may hand back a different collection, so the
						// field is replaced with the one in the fourth slot.
						AV15Messages = (IGxCollection)(args[3]) ;
					}
				}
				GXt_char1 = "";
				args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.001",GXt_char1} ;
				ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext}, "execute", args);
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					GXt_char1 = (string)(args[2]) ;
				}
				AV8Arquivo.Source = GXt_char1;
				if ( AV8Arquivo.Exists() )
				{
					AV8Arquivo.Delete();
				}
				if ( (0==AV8Arquivo.ErrCode) )
				{
				}
				else
				{
					AV17TextoErro = AV8Arquivo.ErrDescription + " - Erro apagando IntPos.001" ;
					GXutil.msg( this, AV17TextoErro);
					AV21TipoDeErro = "ERRO" ;
					args = new Object[] {"ERRO",(short)1,AV17TextoErro,AV15Messages} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext}, "execute", args);
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						AV15Messages = (IGxCollection)(args[3]) ;
					}
				}
			}
		}

		/// <summary>
		/// Reports output to the viewer type defined by GxReportUtils; this procedure writes no
		/// report itself.
		/// </summary>
		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only when this instance created its own context, that is when
		/// IsMain is true.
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
		/// Called on each run before executePrivate. It clears the texts that S111 appends to and
		/// gives both GxFile fields an empty source that is set just before use.
		/// </summary>
		public override void initialize( )
		{
			AV19TextoLog = "";
			AV33Pgmname = "";
			AV23IdentificacaoTEF = "";
			AV22ArqTesteHomologacao = new GxFile("");
			AV14Message = new SdtMessages_Message(context);
			AV20TextoWarning = "";
			AV17TextoErro = "";
			AV18TextoExtenso = "";
			AV8Arquivo = new GxFile("");
			GXt_char1 = "";
			/* GeneXus formulas. */
			AV33Pgmname = "ProcessarSolicitacaoTEF";
			AV33Pgmname = "ProcessarSolicitacaoTEF";
			context.Gx_err = 0;
		}

		/// <summary>
		/// Value returned by GXUtil.Sleep; it is stored but not read.
		/// </summary>
		private short AV26Retorno ;
		private int AV34GXV1 ;
		/// <summary>
		/// Error type returned to the caller: "OK", "ERRO", or the value written by
		/// gerarrelatoriotef.
		/// </summary>
		private string AV21TipoDeErro ;
		private string AV33Pgmname ;
		/// <summary>
		/// Scratch value for the calls that hand back a string, such as identificararquivobackuptef
		/// and concatenapath.
		/// </summary>
		private string GXt_char1 ;
		private bool AV28MultiplosCartoes ;
		/// <summary>
		/// Shared flag that the subroutines reset and executePrivate checks after each call.
		/// </summary>
		private bool returnInSub ;
		private bool AV10GerarConfirmacaoTEF ;
		private bool AV11GerarNaoConfirmacaoTEF ;
		private bool AV24Status ;
		private bool AV25TEFConfirmado ;
		private string AV9ArquivoTxt ;
		private string AV19TextoLog ;
		private string AV13MensagemVendedor ;
		private string AV23IdentificacaoTEF ;
		private string AV20TextoWarning ;
		private string AV17TextoErro ;
		private string AV18TextoExtenso ;
		private SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ;
		private IGxCollection aP7_Messages ;
		/// <summary>
		/// One argument array reused for every ClassLoader.Execute call; it is overwritten before
		/// each call.
		/// </summary>
		private Object[] args ;
		private bool aP4_GerarConfirmacaoTEF ;
		private bool aP5_GerarNaoConfirmacaoTEF ;
		private string aP6_MensagemVendedor ;
		private string aP8_TipoDeErro ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV15Messages ;
		private GxFile AV22ArqTesteHomologacao ;
		private GxFile AV8Arquivo ;
		private SdtInfoPagamento_InfoPagamentoItem AV27InfoPagamentoItem ;
		private SdtMessages_Message AV14Message ;
		private SdtParametrosDoSistema AV16ParametrosDoSistema ;
	}

	/// <summary>
	/// Holds only a constructor that passes the handle and ModelContext to GXJWin.
	/// </summary>
	public class processarsolicitacaotef_wrapper : GeneXus.Windows.GXJWin
	{
		public processarsolicitacaotef_wrapper( int hnd , com.genexus.ModelContext jContext ) :base(hnd , jContext )
		{
		}

	}

}
