/*
 * Cancels the last card transaction through a file exchange with a payment manager, but only when
 * the payment item's status parses to zero. Each pass of the main loop clears old response files
 * (S121), waits until the default manager is active (S131), writes a "CNC" request, and waits for
 * the status file and then the IntPos.001 response. It validates the response and reads it into
 * the payment item. A read status of "0" leads to printing and confirming the result (S111) and to
 * clearing files again; any other outcome leaves ExisteRetorno false, so another pass begins.
 * Every step works through shared instance fields, which the public entry points copy in before
 * the run and out after it.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
using GeneXus.Programs;
namespace GeneXus.Programs {
	public class cancelaroperacaotef : GXWinProcedure {
		/// <summary>
		/// Holds the wait result from aguardararquivotef as a short, because that program returns a
		/// number; it is turned into AV11ArquivoValido right after each call.
		/// </summary>
		short GXt_int2 ;
		/// <summary>
		/// initialize sets this to "CancelarOperacaoTEF"; it becomes the bracketed prefix of every
		/// log line.
		/// </summary>
		string AV32Pgmname ;
		string AV20NomeDoArquivo ;
		string AV25TipoDeErro ;
		/// <summary>
		/// Buffer for concatenapath's third argument, which the called program fills with the
		/// joined path.
		/// </summary>
		string GXt_char1 ;
		/// <summary>
		/// Ends the outer loop in executePrivate and is the result handed back to callers. It is
		/// set when the read status is "0", and after S111 it stays true only if confirmation
		/// succeeded.
		/// </summary>
		bool AV13ExisteRetorno ;
		bool AV12ExibeMensagem ;
		bool AV14GeraNaoConfirmacao ;
		bool returnInSub;
		bool AV11ArquivoValido ;
		bool AV15GerenciadorAtivo ;
		/// <summary>
		/// Ends the inner wait for IntPos.001; it becomes true only when the response is read with
		/// no messages.
		/// </summary>
		bool AV9ArquivoCerto ;
		bool AV21SalvaArquivo ;
		bool AV18MultiplosCartoes ;
		bool AV22TEFConfirmado ;
		bool AV28NaoConfirmacaoTEF ;
		string AV24TextoLog ;
		string AV8Arquivo ;
		string AV27MensagemAdicUsuario ;
		string AV23TextoErro ;
		SdtParametrosDoSistema aP0_ParametrosDoSistema ;
		SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ;
		/// <summary>
		/// One shared argument array for every ClassLoader.Execute call; called programs write
		/// outputs back into it, so results are read by index after each call.
		/// </summary>
		object[] args ;
		/// <summary>
		/// Gives executeUdp, which has no out parameter, a target for the same copy-back statement
		/// that execute uses.
		/// </summary>
		bool aP2_ExisteRetorno ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		IGxCollection AV17Messages ;
		/// <summary>
		/// One file object reused for every deletion by resetting its Source before each check.
		/// </summary>
		GxFile AV10ArquivoTEF ;
		SdtInfoPagamento_InfoPagamentoItem AV29InfoPagamentoItem ;
		SdtParametrosDoSistema AV26ParametrosDoSistema ;
		/// <summary>
		/// The first two constructors create their own context and load data stores. IsMain is set
		/// true, so cleanup closes that context's connections; constructors taking a context share
		/// the caller's and leave it open.
		/// </summary>
		public cancelaroperacaotef( int hnd ,  com.genexus.ModelContext jContext )  :base(hnd, jContext)
		{
			IsMain = true ;
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2"  );
		}

		public cancelaroperacaotef( )
		{
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2"  );
		}

		public cancelaroperacaotef( GeneXus.Application.IGxContext context )
		:base(-1, null)
		{
			this.context = context;
			IsMain = false ;
		}

		public cancelaroperacaotef( GeneXus.Application.IGxContext context ,
		int hnd ,
		com.genexus.ModelContext jContext )
		:base(hnd, jContext)
		{
			this.context = context;
			IsMain = false ;
		}

		public void release( )
		{
		}
		/// <summary>
		/// initialize must run before executePrivate, because it creates the messages collection
		/// and file object that the run uses. The ref arguments are copied back afterwards because
		/// the called programs can replace both objects.
		/// </summary>
		public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
		out bool aP2_ExisteRetorno )
		{
			this.AV26ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV29InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV13ExisteRetorno = false ;
			initialize();
			executePrivate();
			aP0_ParametrosDoSistema=this.AV26ParametrosDoSistema;
			aP1_InfoPagamentoItem=this.AV29InfoPagamentoItem;
			aP2_ExisteRetorno=this.AV13ExisteRetorno;
		}

		/// <summary>
		/// Same steps as execute, but ExisteRetorno comes back as the return value instead of an
		/// out parameter.
		/// </summary>
		public bool executeUdp( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem )
		{
			this.AV26ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV29InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV13ExisteRetorno = false ;
			initialize();
			executePrivate();
			aP0_ParametrosDoSistema=this.AV26ParametrosDoSistema;
			aP1_InfoPagamentoItem=this.AV29InfoPagamentoItem;
			aP2_ExisteRetorno=this.AV13ExisteRetorno;
			return AV13ExisteRetorno ;
		}

		/// <summary>
		/// Runs on a thread-pool worker with a separate instance and returns at once. The settings
		/// and item handed back are the queued one's; ExisteRetorno comes from this instance.
		/// </summary>
		public void executeSubmit( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
		out bool aP2_ExisteRetorno )
		{
			cancelaroperacaotef objcancelaroperacaotef;
			objcancelaroperacaotef = new cancelaroperacaotef();
			objcancelaroperacaotef.AV26ParametrosDoSistema = aP0_ParametrosDoSistema;
			objcancelaroperacaotef.AV29InfoPagamentoItem = aP1_InfoPagamentoItem;
			objcancelaroperacaotef.AV13ExisteRetorno = false ;
			// Copies the caller's submit configuration into the new instance's own context, which
			// its parameterless constructor created.
			objcancelaroperacaotef.context.SetSubmitInitialConfig(context);
			objcancelaroperacaotef.initialize();
			ThreadPool.QueueUserWorkItem(executePrivateCatch, objcancelaroperacaotef);
			aP0_ParametrosDoSistema=objcancelaroperacaotef.AV26ParametrosDoSistema;
			aP1_InfoPagamentoItem=objcancelaroperacaotef.AV29InfoPagamentoItem;
			aP2_ExisteRetorno=this.AV13ExisteRetorno;
		}

		/// <summary>
		/// Entry point on the pool thread; any exception is written to the event log under "Design"
		/// before it is thrown again.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((cancelaroperacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: Inicio " ;
			args = new Object[] {AV24TextoLog};
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			AV13ExisteRetorno = false ;
			AV12ExibeMensagem = false ;
			AV14GeraNaoConfirmacao = true ;
			// A status that parses to zero starts a cancellation. Any other value only calls
			// travardestravarteclado with false and reports that nothing was cancelled.
			if ( NumberUtil.Val( AV29InfoPagamentoItem.gxTpr_Statustransacao, ".") == Convert.ToDecimal( 0) )
			{
				args = new Object[] {false};
				ClassLoader.Execute("util", "GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				jContext.msgStatus( "Última transação TEF será cancelada (CNC).");
				// Each pass starts from cleared response files and an active manager, so a failed
				// pass can simply be retried.
				while ( ! AV13ExisteRetorno )
				{
					// ExisteRetorno is always false here because of the loop condition, so S121
					// deletes only IntPos.sts and IntPos.001 and skips the backup file.
					S121 ();
					if ( returnInSub )
					{
						cleanup();
						return;
					}
					S131 ();
					if ( returnInSub )
					{
						cleanup();
						return;
					}
					// A non-empty messages collection from building the request is logged in the
					// else branch, and the loop then sends the request again.
					new criararquivosolicitacaotef(context, remoteHandle, jContext ).execute(  AV26ParametrosDoSistema,  "CNC",  ref  AV29InfoPagamentoItem, out  AV17Messages) ;
					if ( AV17Messages.Count == 0 )
					{
						GXt_char1 = AV8Arquivo;
						args = new Object[] {StringUtil.Trim( AV26ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.Sts",GXt_char1};
						ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
						if ( ( args != null ) && ( args.Length == 3 ) )
						{
							GXt_char1 = (string)(args[2]);
						}
						AV8Arquivo = GXt_char1;
						GXt_int2 = Convert.ToInt16(AV11ArquivoValido ? (short)1 : (short)0);
						// If the status file does not arrive valid, the rest of the pass is
						// skipped and the loop starts over.
						new aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
						AV11ArquivoValido = Convert.ToBoolean(GXt_int2);
						if ( AV11ArquivoValido )
						{
							// Overwrites GerenciadorAtivo; if the status file shows the manager
							// inactive, the next pass runs S131 again.
							new validararquivostatustef(context, remoteHandle, jContext ).execute(  "CNC",  AV26ParametrosDoSistema.gxTpr_Diretoriostef,  AV29InfoPagamentoItem.gxTpr_Identificacao, out  AV17Messages, out  AV15GerenciadorAtivo) ;
							if ( AV15GerenciadorAtivo )
							{
								AV9ArquivoCerto = false ;
								// Keeps waiting for IntPos.001 until it validates and reads with
								// no messages; failed reads only restart this inner wait.
								while ( ! AV9ArquivoCerto )
								{
									GXt_char1 = AV8Arquivo;
									args = new Object[] {StringUtil.Trim( AV26ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.001",GXt_char1};
									ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
									if ( ( args != null ) && ( args.Length == 3 ) )
									{
										GXt_char1 = (string)(args[2]);
									}
									AV8Arquivo = GXt_char1;
									GXt_int2 = Convert.ToInt16(AV11ArquivoValido ? (short)1 : (short)0);
									new aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
									AV11ArquivoValido = Convert.ToBoolean(GXt_int2);
									if ( AV11ArquivoValido )
									{
										new validararquivorespostatef(context, remoteHandle, jContext ).execute(  AV26ParametrosDoSistema.gxTpr_Diretoriostef,  AV29InfoPagamentoItem.gxTpr_Identificacao, out  AV17Messages, out  AV11ArquivoValido) ;
										if ( AV11ArquivoValido )
										{
											// Reading the response overwrites the item's fields,
											// including Statustransacao, which is tested next.
											new lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV26ParametrosDoSistema,  "",  ref  AV29InfoPagamentoItem, out  AV21SalvaArquivo, out  AV17Messages) ;
											if ( AV17Messages.Count == 0 )
											{
												AV9ArquivoCerto = true ;
												// Example: a response with status "5" still sets
												// ArquivoCerto, so the inner loop ends, but
												// ExisteRetorno stays false and the outer loop sends
												// a new CNC request.
												if ( StringUtil.StrCmp(AV29InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 )
												{
													AV13ExisteRetorno = true ;
												}
												else
												{
													AV13ExisteRetorno = false ;
													AV12ExibeMensagem = true ;
													AV14GeraNaoConfirmacao = false ;
												}
												if ( AV13ExisteRetorno )
												{
													// When the response reports zero items, the operator
													// text is shown in the aviso panel.
													if ( AV29InfoPagamentoItem.gxTpr_Quantidadeitens == 0 )
													{
														AV12ExibeMensagem = true ;
														args = new Object[] {AV29InfoPagamentoItem.gxTpr_Textooperador};
														ClassLoader.Execute("workpanel", "GeneXus.Programs.aviso", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
													}
													// S111 can clear ExisteRetorno when printing or
													// confirmation fails, so the check below decides
													// whether the final cleanup runs.
													S111 ();
													if ( returnInSub )
													{
														cleanup();
														return;
													}
													if ( AV13ExisteRetorno )
													{
														// With ExisteRetorno true here, S121 also deletes
														// the backup .tcn file whenever TipoDeErro is "OK".
														S121 ();
														if ( returnInSub )
														{
															cleanup();
															return;
														}
													}
												}
											}
											else
											{
												// ArquivoCerto stays false, so the inner loop waits
												// for the response file again.
												AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: ERRO = " + AV17Messages.ToXml(false, true, "Messages", "Genexus") ;
												args = new Object[] {AV24TextoLog};
												ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
											}
										}
									}
								}
							}
						}
					}
					else
					{
						AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: ERRO = " + AV17Messages.ToXml(false, true, "Messages", "Genexus") ;
						args = new Object[] {AV24TextoLog};
						ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
					}
				}
			}
			else
			{
				args = new Object[] {false};
				ClassLoader.Execute("util", "GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				com.genexus.GXutil.msg( this, "A última transação não foi aprovada (nada a cancelar).");
			}
			// Written on both branches before cleanup ends the run.
			AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: Fim" ;
			args = new Object[] {AV24TextoLog};
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			cleanup();
		}

		/// <summary>
		/// Prints the IntPos.001 response through gerarrelatoriotef, then confirms or sends a
		/// non-confirmation depending on the result.
		/// </summary>
		protected void S111( )
		{
			GXt_char1 = AV20NomeDoArquivo;
			args = new Object[] {StringUtil.Trim( AV26ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.001",GXt_char1};
			ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]);
			}
			AV20NomeDoArquivo = GXt_char1;
			AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: Imprimindo arquivo resposta CNC = " + AV20NomeDoArquivo ;
			args = new Object[] {AV24TextoLog};
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			// AV25TipoDeErro keeps its value across passes, so once a pass sets it to "ERRO",
			// later passes skip printing and confirmation and leave ExisteRetorno as it was.
			if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV20NomeDoArquivo)) || ( StringUtil.StrCmp(AV25TipoDeErro, "ERRO") == 0 ) ) )
			{
				new gerarrelatoriotef(context, remoteHandle, jContext ).execute(  AV26ParametrosDoSistema,  AV20NomeDoArquivo,  ref  AV29InfoPagamentoItem, out  AV25TipoDeErro) ;
				// "OK" confirms with the multiple-cards flag set. Any other result sends a
				// non-confirmation and clears ExisteRetorno, which makes the outer loop resend; a
				// confirmation that fails clears it too.
				if ( StringUtil.StrCmp(AV25TipoDeErro, "OK") == 0 )
				{
					AV18MultiplosCartoes = true ;
					new gerarconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV26ParametrosDoSistema,  AV29InfoPagamentoItem,  AV18MultiplosCartoes, out  AV22TEFConfirmado) ;
					AV13ExisteRetorno = AV22TEFConfirmado ;
				}
				else
				{
					AV13ExisteRetorno = false ;
					new gerarnaoconfirmacaotef(context, remoteHandle, jContext ).execute( ref  AV26ParametrosDoSistema,  ref  AV29InfoPagamentoItem,  false, out  AV28NaoConfirmacaoTEF, ref  AV17Messages, out  AV27MensagemAdicUsuario) ;
				}
			}
		}

		/// <summary>
		/// Deletes IntPos.sts and then IntPos.001 from the response directory. When ExisteRetorno
		/// is true and the last report was "OK", it also deletes the backup .tcn file. A failed
		/// delete adds an "ERRO" message and a log line but does not stop the following steps.
		/// </summary>
		protected void S121( )
		{
			GXt_char1 = AV20NomeDoArquivo;
			args = new Object[] {StringUtil.Trim( AV26ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.sts",GXt_char1};
			ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]);
			}
			AV20NomeDoArquivo = GXt_char1;
			AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: Apagando arquivo de resposta " + AV20NomeDoArquivo ;
			args = new Object[] {AV24TextoLog};
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			AV10ArquivoTEF.Source = AV20NomeDoArquivo;
			if ( AV10ArquivoTEF.Exists() )
			{
				AV10ArquivoTEF.Delete();
				if ( AV10ArquivoTEF.ErrCode != 0 )
				{
					AV23TextoErro = "Erro ao apagar o arquivo \""+AV20NomeDoArquivo+"\"." ;
					args = new Object[] {"ERRO",(short)1,AV23TextoErro,AV17Messages};
					ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						AV17Messages = (IGxCollection)(args[3]);
					}
					AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: ERRO = " + AV23TextoErro ;
					args = new Object[] {AV24TextoLog};
					ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				}
			}
			GXt_char1 = AV20NomeDoArquivo;
			args = new Object[] {StringUtil.Trim( AV26ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),"IntPos.001",GXt_char1};
			ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]);
			}
			AV20NomeDoArquivo = GXt_char1;
			AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: Apagando arquivo de resposta " + AV20NomeDoArquivo ;
			args = new Object[] {AV24TextoLog};
			ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
			AV10ArquivoTEF.Source = AV20NomeDoArquivo;
			if ( AV10ArquivoTEF.Exists() )
			{
				AV10ArquivoTEF.Delete();
				if ( AV10ArquivoTEF.ErrCode != 0 )
				{
					AV23TextoErro = "Erro ao apagar o arquivo \""+AV20NomeDoArquivo+"\"." ;
					args = new Object[] {"ERRO",(short)1,AV23TextoErro,AV17Messages};
					ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						AV17Messages = (IGxCollection)(args[3]);
					}
					AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: ERRO = " + AV23TextoErro ;
					args = new Object[] {AV24TextoLog};
					ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				}
			}
			if ( AV13ExisteRetorno && ( StringUtil.StrCmp(AV25TipoDeErro, "OK") == 0 ) )
			{
				// Example: cupom "123" and payment number 1 give Str " 1", which is trimmed to
				// "1", so the name is "1231.tcn", joined to the backup directory.
				AV20NomeDoArquivo = AV29InfoPagamentoItem.gxTpr_Numerocupom + StringUtil.Trim( StringUtil.Str( AV29InfoPagamentoItem.gxTpr_Numeropagamento, 2, 0)) + ".tcn";
				GXt_char1 = AV20NomeDoArquivo;
				args = new Object[] {AV26ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup,AV20NomeDoArquivo,GXt_char1};
				ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					GXt_char1 = (string)(args[2]);
				}
				AV20NomeDoArquivo = GXt_char1;
				AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: Apagando arquivo de resposta " + AV20NomeDoArquivo ;
				args = new Object[] {AV24TextoLog};
				ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				// This is the only path trimmed before the existence check.
				AV10ArquivoTEF.Source = StringUtil.Trim( AV20NomeDoArquivo);
				if ( AV10ArquivoTEF.Exists() )
				{
					AV10ArquivoTEF.Delete();
					if ( AV10ArquivoTEF.ErrCode != 0 )
					{
						AV23TextoErro = "Erro ao apagar o arquivo \""+AV20NomeDoArquivo+"\"." ;
						args = new Object[] {"ERRO",(short)1,AV23TextoErro,AV17Messages};
						ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
						if ( ( args != null ) && ( args.Length == 4 ) )
						{
							AV17Messages = (IGxCollection)(args[3]);
						}
						AV24TextoLog = "[" + StringUtil.Trim( AV32Pgmname) + "]: ERRO = " + AV23TextoErro ;
						args = new Object[] {AV24TextoLog};
						ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
					}
				}
			}
		}

		/// <summary>
		/// Loops with no attempt limit: after each failed activation it opens the gerencpadrao
		/// panel with the configured default manager, then tries again.
		/// </summary>
		protected void S131( )
		{
			AV15GerenciadorAtivo = false ;
			while ( ! AV15GerenciadorAtivo )
			{
				new ativargerenciadorpadraotef(context, remoteHandle, jContext ).execute(  AV26ParametrosDoSistema, out  AV15GerenciadorAtivo) ;
				if ( ! AV15GerenciadorAtivo )
				{
					args = new Object[] {AV26ParametrosDoSistema.gxTpr_Gerenciadorpadrao};
					ClassLoader.Execute("workpanel", "GeneXus.Programs.gerencpadrao", new Object[] {context, remoteHandle, jContext}, "execute", args) ;
				}
			}
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only when the instance created its own context (IsMain); a shared
		/// context stays open for the caller.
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
		/// Resets all string state and builds a fresh messages collection and file object, so each
		/// run starts empty; executeSubmit calls this on the new instance before queueing it.
		/// </summary>
		public override void initialize( )
		{
			AV24TextoLog = "";
			AV32Pgmname = "";
			AV17Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			AV8Arquivo = "";
			AV20NomeDoArquivo = "";
			AV25TipoDeErro = "";
			AV27MensagemAdicUsuario = "";
			AV10ArquivoTEF = new GxFile("");
			AV23TextoErro = "";
			GXt_char1 = "";
			AV32Pgmname = "CancelarOperacaoTEF";
			AV32Pgmname = "CancelarOperacaoTEF";
			context.Gx_err = 0;
		}

	}
}
