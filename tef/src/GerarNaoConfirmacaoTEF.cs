/*
 * Cancels an unconfirmed TEF card transaction by marking the payment item as "NCN" and then
 * following one of two paths. For the "D_TEF_DLL" manager it sends numeric operation codes to
 * controledposdlltef and builds a warning for the user. For any other manager it exchanges files
 * instead: it waits until the manager is active, checks for a leftover IntPos.001 response, writes
 * an NCN request file, waits for IntPos.Sts and validates it. The entry methods copy their
 * arguments into AV fields, call initialize and then executePrivate, and copy the fields back.
 * S111 and S121 work on those same fields.
 */
using System;
using GeneXus.Data;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs {
	/// <summary>
	/// Holds all inputs, outputs and working values of one run in private fields. Each run should
	/// therefore use its own instance, which is what executeSubmit does.
	/// </summary>
	public class gerarnaoconfirmacaotef : GXWinProcedure {
		public gerarnaoconfirmacaotef( int hnd ,
							 com.genexus.ModelContext jContext ) : base( hnd , jContext)
		{
			// Because IsMain is true, cleanup closes the database connections of the new context
			// at the end of the run.
			IsMain = true;
			context = new GeneXus.Application.GxContext( ) ;
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerarnaoconfirmacaotef( )
		{
			context = new GeneXus.Application.GxContext( ) ;
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Reuses the caller's context. IsMain is false, so cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public gerarnaoconfirmacaotef( GeneXus.Application.IGxContext context )
			: base(-1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public gerarnaoconfirmacaotef(GeneXus.Application.IGxContext context,
					 int hnd ,
					 com.genexus.ModelContext jContext ) : base( hnd , jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// ParametrosDoSistema, InfoPagamentoItem and Messages are passed by ref, so the caller
		/// sees their updated values. For example, the item comes back with TipoTransacao set to
		/// "NCN", and possibly NumeroCupom set to "000001".
		/// </summary>
		public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
							 ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
							 bool aP2_QuedaEnergia ,
							 out bool aP3_NaoConfirmacaoTEF ,
							 ref GeneXus.Utils.IGxCollection aP4_Messages ,
							 out String aP5_MensagemAdicUsuario )
		{
			this.AV8ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV29InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV28QuedaEnergia = aP2_QuedaEnergia;
			// The flag starts false. Only validararquivorespostatef or validararquivostatustef can
			// set it to true later in the run.
			this.AV19NaoConfirmacaoTEF = false ;
			this.AV18Messages = aP4_Messages;
			this.AV27MensagemAdicUsuario = "" ;
			// initialize resets only the working fields and leaves the argument fields assigned
			// above alone. Calling it after those assignments therefore keeps the inputs.
			initialize();
			executePrivate();
			aP0_ParametrosDoSistema=this.AV8ParametrosDoSistema;
			aP1_InfoPagamentoItem=this.AV29InfoPagamentoItem;
			aP3_NaoConfirmacaoTEF=this.AV19NaoConfirmacaoTEF;
			aP4_Messages=this.AV18Messages;
			aP5_MensagemAdicUsuario=this.AV27MensagemAdicUsuario;
		}

		/// <summary>
		/// Runs the same steps as execute but returns the additional user message instead of
		/// passing it out.
		/// </summary>
		public String executeUdp( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
								  ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
								  bool aP2_QuedaEnergia ,
								  out bool aP3_NaoConfirmacaoTEF ,
								  ref GeneXus.Utils.IGxCollection aP4_Messages )
		{
			this.AV8ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV29InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV28QuedaEnergia = aP2_QuedaEnergia;
			this.AV19NaoConfirmacaoTEF = false ;
			this.AV18Messages = aP4_Messages;
			this.AV27MensagemAdicUsuario = "" ;
			initialize();
			executePrivate();
			aP0_ParametrosDoSistema=this.AV8ParametrosDoSistema;
			aP1_InfoPagamentoItem=this.AV29InfoPagamentoItem;
			aP3_NaoConfirmacaoTEF=this.AV19NaoConfirmacaoTEF;
			aP4_Messages=this.AV18Messages;
			aP5_MensagemAdicUsuario=this.AV27MensagemAdicUsuario;
			return AV27MensagemAdicUsuario ;
		}

		/// <summary>
		/// Runs the procedure on a thread-pool thread, using a new instance whose context copies
		/// the submit configuration from this one.
		/// </summary>
		public void executeSubmit( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
								   ref SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
								   bool aP2_QuedaEnergia ,
								   out bool aP3_NaoConfirmacaoTEF ,
								   ref GeneXus.Utils.IGxCollection aP4_Messages ,
								   out String aP5_MensagemAdicUsuario )
		{
			gerarnaoconfirmacaotef objgerarnaoconfirmacaotef;
			objgerarnaoconfirmacaotef = new gerarnaoconfirmacaotef();
			objgerarnaoconfirmacaotef.AV8ParametrosDoSistema = aP0_ParametrosDoSistema;
			objgerarnaoconfirmacaotef.AV29InfoPagamentoItem = aP1_InfoPagamentoItem;
			objgerarnaoconfirmacaotef.AV28QuedaEnergia = aP2_QuedaEnergia;
			objgerarnaoconfirmacaotef.AV19NaoConfirmacaoTEF = false ;
			objgerarnaoconfirmacaotef.AV18Messages = aP4_Messages;
			objgerarnaoconfirmacaotef.AV27MensagemAdicUsuario = "" ;
			objgerarnaoconfirmacaotef.context.SetSubmitInitialConfig(context);
			objgerarnaoconfirmacaotef.initialize();
			// The outputs below are read as soon as the work item is queued, without waiting for
			// it to finish. The last three come from this instance's fields, not from the queued
			// instance.
			System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ),objgerarnaoconfirmacaotef);
			aP0_ParametrosDoSistema=objgerarnaoconfirmacaotef.AV8ParametrosDoSistema;
			aP1_InfoPagamentoItem=objgerarnaoconfirmacaotef.AV29InfoPagamentoItem;
			aP3_NaoConfirmacaoTEF=this.AV19NaoConfirmacaoTEF;
			aP4_Messages=this.AV18Messages;
			aP5_MensagemAdicUsuario=this.AV27MensagemAdicUsuario;
		}

		/// <summary>
		/// Runs executePrivate on the instance passed as state. Any exception is written to the
		/// event log under "Design" and then rethrown.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gerarnaoconfirmacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// Every log line is prefixed with the program name, for example
			// "[GerarNaoConfirmacaoTEF]: Inicio".
			AV24TextoLog = "[" + AV32Pgmname + "]: Inicio";
			args = new Object[] {AV24TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			AV27MensagemAdicUsuario = "" ;
			// The transaction type is set before choosing a branch, so both the DLL calls and the
			// request file work with an "NCN" item.
			AV29InfoPagamentoItem.gxTpr_Tipotransacao = "NCN";
			if ( StringUtil.StrCmp(AV8ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
			{
				if ( AV28QuedaEnergia )
				{
					// Passes operation code 43 to controledposdlltef when the undo follows a power
					// failure, and 41 otherwise. Either way, code 32 is sent afterwards.
					args = new Object[] {AV8ParametrosDoSistema, (short)43, AV29InfoPagamentoItem} ;
					ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext}, "execute", args);
					// ClassLoader.Execute writes ref results back into args. The parameters and
					// the item are refreshed only when all three slots came back.
					if ( ( args != null ) && ( args.Length == 3 ) )
					{
						AV8ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
						AV29InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
					}
				}
				else
				{
					args = new Object[] {AV8ParametrosDoSistema, (short)41, AV29InfoPagamentoItem} ;
					ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext}, "execute", args);
					if ( ( args != null ) && ( args.Length == 3 ) )
					{
						AV8ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
						AV29InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
					}
				}
				args = new Object[] {AV8ParametrosDoSistema, (short)32, AV29InfoPagamentoItem} ;
				ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext}, "execute", args);
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					AV8ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
					AV29InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
				}
				// Status 11 in the DTEF additional information only gets logged. No message is
				// built for the user in that case.
				if ( AV29InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 11 )
				{
					AV24TextoLog = "[" + AV32Pgmname + "]: Erro ao desfazer a última operação";
					args = new Object[] {AV24TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
				}
				else
				{
					if ( ! ( AV28QuedaEnergia ) )
					{
						// After a power failure the user message stays empty. Otherwise the user
						// is warned to keep the receipt.
						AV27MensagemAdicUsuario = "A T E N Ç Ã O !" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "A transação TEF não foi concluída com sucesso!" + StringUtil.NewLine( ) + "Favor reter o cupom." + StringUtil.NewLine( ) ;
						// The NSU line is added only when the trimmed NSU is neither "0" nor
						// empty.
						if ( ! ( ( StringUtil.StrCmp(StringUtil.Trim( AV29InfoPagamentoItem.gxTpr_Numeronsu), "0") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV29InfoPagamentoItem.gxTpr_Numeronsu), "") == 0 ) ) )
						{
							AV27MensagemAdicUsuario = AV27MensagemAdicUsuario + StringUtil.NewLine( ) + "NSU da transação: " + StringUtil.Trim( AV29InfoPagamentoItem.gxTpr_Numeronsu);
						}
						// The value is parsed with "." as the decimal separator and is not divided
						// here. For example, "12.50" gives 12.50, formatted as "Valor: R$12.50".
						AV25Valor = NumberUtil.Val( AV29InfoPagamentoItem.gxTpr_Valorformapagamento, ".") ;
						if ( ! ( AV25Valor == Convert.ToDecimal(0) ) )
						{
							AV27MensagemAdicUsuario = AV27MensagemAdicUsuario + StringUtil.NewLine( ) + "Valor: R$" + StringUtil.Trim( context.localUtil.Format( AV25Valor, "ZZZZZZ9.99"));
						}
					}
				}
			}
			else
			{
				// File-based managers: the request and response directories are taken from the
				// system parameters, with surrounding spaces trimmed.
				AV13DiretorioRequisicao.Source = StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao);
				AV14DiretorioResposta.Source = StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta);
				/* Execute user subroutine: S111 */
				S111 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
				if ( AV15GerenciadorAtivo )
				{
					// If a leftover IntPos.001 passes validation (the flag lands in
					// NaoConfirmacaoTEF), the response and backup files are removed and the
					// procedure stops here.
					AV33GXV1 = AV14DiretorioResposta.GetFiles("IntPos.001");
					AV34GXV2 = 1;
					while ( AV34GXV2 <= AV33GXV1.ItemCount )
					{
						AV10ArquivoTEF = AV33GXV1.Item(AV34GXV2);
						AV21NomeDoArquivoResposta = AV10ArquivoTEF.GetAbsoluteName();
						// Replaces Messages and the NaoConfirmacaoTEF flag with the validation
						// result.
						new validararquivorespostatef(context, remoteHandle, jContext ).execute(  AV8ParametrosDoSistema.gxTpr_Diretoriostef,  "", out  AV18Messages, out  AV19NaoConfirmacaoTEF) ;
						if ( AV19NaoConfirmacaoTEF )
						{
							/* Execute user subroutine: S121 */
							S121 ();
							if ( returnInSub )
							{
								cleanup();
								if (true) return;
							}
							cleanup();
							if (true) return;
						}
						AV34GXV2 = AV34GXV2+1;
					}
					// concatenapath returns the joined path in its third argument. Here it builds
					// the path of IntPos.Sts in the response directory.
					GXt_char1 = AV21NomeDoArquivoResposta;
					args = new Object[] {StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.Sts", GXt_char1} ;
					ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args);
					if ( ( args != null ) && ( args.Length == 3 ) )
					{
						GXt_char1 = (String)(args[2]) ;
					}
					AV21NomeDoArquivoResposta = GXt_char1;
					// An empty network name means there is nothing to cancel. The response files
					// are removed, and the run goes on to the final log line.
					if ( string.IsNullOrEmpty(StringUtil.RTrim( AV29InfoPagamentoItem.gxTpr_Nomerede)) )
					{
						/* Execute user subroutine: S121 */
						S121 ();
						if ( returnInSub )
						{
							cleanup();
							if (true) return;
						}
					}
					else
					{
						AV22NumeroNSU = StringUtil.Trim( AV29InfoPagamentoItem.gxTpr_Numeronsu);
						// SITEF values are used as parsed. Other managers store the value in
						// cents, so "1250" becomes 12.50.
						if ( StringUtil.StrCmp(AV8ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
						{
							AV25Valor = NumberUtil.Val( AV29InfoPagamentoItem.gxTpr_Valorformapagamento, ".") ;
						}
						else
						{
							AV25Valor = NumberUtil.Val( AV29InfoPagamentoItem.gxTpr_Valorformapagamento, ".")/ 100 ;
						}
						AV17Mensagem = "Última transação TEF cancelada (NCN)." + StringUtil.NewLine( ) + "Rede: " + AV29InfoPagamentoItem.gxTpr_Nomerede;
						// As in the DLL branch, the NSU appears only when it is not "0" or empty.
						// A zero value is left out as well.
						if ( ! ( ( StringUtil.StrCmp(StringUtil.Trim( AV22NumeroNSU), "0") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV22NumeroNSU), "") == 0 ) ) )
						{
							AV17Mensagem = AV17Mensagem + StringUtil.NewLine( ) + "NSU: " + AV22NumeroNSU;
						}
						if ( ! ( AV25Valor == Convert.ToDecimal(0) ) )
						{
							AV17Mensagem = AV17Mensagem + StringUtil.NewLine( ) + "Valor: " + StringUtil.Trim( context.localUtil.Format( AV25Valor, "ZZZZZZ9.99"));
						}
						/* Execute user subroutine: S121 */
						S121 ();
						if ( returnInSub )
						{
							cleanup();
							if (true) return;
						}
						// Writes the NCN request for the item. An empty Messages collection means
						// the request was created; otherwise the error path below is taken.
						new criararquivosolicitacaotef(context, remoteHandle, jContext ).execute(  AV8ParametrosDoSistema,  "NCN", ref  AV29InfoPagamentoItem, out  AV18Messages) ;
						if ( AV18Messages.Count == 0 )
						{
							args = new Object[] {false} ;
							// travardestravarteclado is called with false before any message box
							// is shown.
							ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext}, "execute", args);
							if ( StringUtil.StrCmp(AV8ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") != 0 )
							{
								// The cancellation summary is shown to the user only for managers
								// other than SITEF.
								com.genexus.GXutil.msg( this, AV17Mensagem);
							}
							GXt_char1 = AV9Arquivo;
							args = new Object[] {StringUtil.Trim( AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.Sts", GXt_char1} ;
							ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args);
							if ( ( args != null ) && ( args.Length == 3 ) )
							{
								GXt_char1 = (String)(args[2]) ;
							}
							AV9Arquivo = GXt_char1;
							GXt_int2 = Convert.ToInt16(AV11ArquivoValido);
							// Waits for the status file, passing 20 to aguardararquivotef. The
							// short result is converted to a bool, so any nonzero value counts as
							// a valid file.
							new aguardararquivotef(context, remoteHandle, jContext ).execute(  AV9Arquivo,  20, out  GXt_int2) ;
							AV11ArquivoValido = Convert.ToBoolean(GXt_int2);
							if ( AV11ArquivoValido )
							{
								// Checks the status file against the NCN operation and the item's
								// identification, and stores the result in Messages and
								// NaoConfirmacaoTEF.
								new validararquivostatustef(context, remoteHandle, jContext ).execute(  "NCN",  AV8ParametrosDoSistema.gxTpr_Diretoriostef,  AV29InfoPagamentoItem.gxTpr_Identificacao, out  AV18Messages, out  AV19NaoConfirmacaoTEF) ;
								// When the flag is set, S121 also removes the item's backup file
								// and all .txt files in the backup directory.
								if ( AV19NaoConfirmacaoTEF )
								{
									/* Execute user subroutine: S121 */
									S121 ();
									if ( returnInSub )
									{
										cleanup();
										if (true) return;
									}
								}
								else
								{
									// If the status is not flagged, the item's coupon number is
									// set to "000001", and the caller receives that value through
									// the ref parameter.
									AV29InfoPagamentoItem.gxTpr_Numerocupom = "000001";
								}
								// Read with De Morgan, the notice appears only for SITEF and only
								// when the item is not a TEF cancellation.
								if ( ! ( ( StringUtil.StrCmp(AV8ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") != 0 ) || ( AV29InfoPagamentoItem.gxTpr_Cancelamentotef ) ) )
								{
									com.genexus.GXutil.msg( this, "Transação TEF não efetuada." + StringUtil.NewLine( ) + "Favor reter o cupom.");
								}
							}
						}
						else
						{
							// The messages returned by criararquivosolicitacaotef are logged as
							// XML, and nothing is shown to the user.
							AV24TextoLog = "[" + AV32Pgmname + "]: ERRO = " + AV18Messages.ToXml(false, true, "Messages", "Genexus");
							args = new Object[] {AV24TextoLog} ;
							ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
						}
					}
				}
			}
			// Every path that does not return early ends here, with the closing log line and
			// cleanup.
			AV24TextoLog = "[" + AV32Pgmname + "]: Fim";
			args = new Object[] {AV24TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
			cleanup();
		}

		/// <summary>
		/// Sets the active flag to false first and then keeps calling ativargerenciadorpadraotef
		/// until it reports true. The gerencpadrao panel for the configured manager opens between
		/// attempts, and there is no limit on retries.
		/// </summary>
		protected void S111( )
		{
			/* 'GERENCIADORATIVO' Routine */
			AV15GerenciadorAtivo = false;
			while ( ! AV15GerenciadorAtivo )
			{
				new ativargerenciadorpadraotef(context, remoteHandle, jContext ).execute(  AV8ParametrosDoSistema, out  AV15GerenciadorAtivo) ;
				if ( ! AV15GerenciadorAtivo )
				{
					args = new Object[] {AV8ParametrosDoSistema.gxTpr_Gerenciadorpadrao} ;
					ClassLoader.Execute("workpanel","GeneXus.Programs.gerencpadrao", new Object[] {context, remoteHandle, jContext}, "execute", args);
				}
			}
		}

		/// <summary>
		/// Deletes every IntPos.Sts file and then every IntPos.001 file in the response directory,
		/// logging each one. Backup files are touched only when NaoConfirmacaoTEF is true.
		/// </summary>
		protected void S121( )
		{
			/* 'REMOVERARQUIVOS' Routine */
			AV35GXV3 = AV14DiretorioResposta.GetFiles("IntPos.Sts");
			AV36GXV4 = 1;
			while ( AV36GXV4 <= AV35GXV3.ItemCount )
			{
				AV10ArquivoTEF = AV35GXV3.Item(AV36GXV4);
				AV24TextoLog = "[" + AV32Pgmname + "]: Removendo arquivo de resposta " + AV10ArquivoTEF.GetAbsoluteName();
				args = new Object[] {AV24TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
				AV10ArquivoTEF.Delete();
				AV36GXV4 = AV36GXV4+1;
			}
			AV37GXV5 = AV14DiretorioResposta.GetFiles("IntPos.001");
			AV38GXV6 = 1;
			while ( AV38GXV6 <= AV37GXV5.ItemCount )
			{
				AV10ArquivoTEF = AV37GXV5.Item(AV38GXV6);
				AV24TextoLog = "[" + AV32Pgmname + "]: Removendo arquivo de resposta " + AV10ArquivoTEF.GetAbsoluteName();
				args = new Object[] {AV24TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
				AV10ArquivoTEF.Delete();
				AV38GXV6 = AV38GXV6+1;
			}
			if ( AV19NaoConfirmacaoTEF )
			{
				// The backup name is the coupon number followed by the payment number (Str width
				// 2, trimmed), then ".txt". For example, coupon "000123" with payment 1 gives
				// "0001231.txt".
				AV20NomeDoArquivo = AV29InfoPagamentoItem.gxTpr_Numerocupom + StringUtil.Trim( StringUtil.Str( AV29InfoPagamentoItem.gxTpr_Numeropagamento, 2, 0)) + ".txt";
				GXt_char1 = AV20NomeDoArquivo;
				args = new Object[] {AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup, AV20NomeDoArquivo, GXt_char1} ;
				ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args);
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					GXt_char1 = (String)(args[2]) ;
				}
				AV20NomeDoArquivo = GXt_char1;
				// Reuses the shared file object by pointing it at the backup path. After this,
				// AV10ArquivoTEF no longer refers to a response file.
				AV10ArquivoTEF.Source = AV20NomeDoArquivo;
				if ( AV10ArquivoTEF.Exists() )
				{
					AV24TextoLog = "[" + AV32Pgmname + "]: Removendo arquivo de resposta " + AV10ArquivoTEF.GetAbsoluteName();
					args = new Object[] {AV24TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
					AV10ArquivoTEF.Delete();
					// A failed delete adds an "ERRO" message to Messages and logs the error text.
					// The subroutine then carries on with the directory sweep.
					if ( AV10ArquivoTEF.ErrCode != 0 )
					{
						AV23TextoErro = "Erro ao apagar o arquivo \"" + AV20NomeDoArquivo + "\".";
						args = new Object[] {"ERRO", (short)1, AV23TextoErro, AV18Messages} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args);
						if ( ( args != null ) && ( args.Length == 4 ) )
						{
							AV18Messages = (IGxCollection)(args[3]) ;
						}
						AV24TextoLog = "[" + AV32Pgmname + "]: ERRO = " + AV23TextoErro;
						args = new Object[] {AV24TextoLog} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
					}
				}
				AV12Diretorio.Source = AV8ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup;
				// Then deletes every .txt file in the backup directory, not just the one for this
				// item.
				AV39GXV7 = AV12Diretorio.GetFiles("*.txt");
				AV40GXV8 = 1;
				while ( AV40GXV8 <= AV39GXV7.ItemCount )
				{
					AV10ArquivoTEF = AV39GXV7.Item(AV40GXV8);
					AV24TextoLog = "[" + AV32Pgmname + "]: Removendo arquivo de resposta " + AV10ArquivoTEF.GetAbsoluteName();
					args = new Object[] {AV24TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
					AV10ArquivoTEF.Delete();
					AV40GXV8 = AV40GXV8+1;
				}
			}
		}

		public override int getOutputType( )
		{
			return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only when this instance created its own context (IsMain).
		/// exitApplication runs in every case.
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

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets the working strings, directories and file collections. It does not touch the
		/// argument fields, which the entry methods assign beforehand.
		/// </summary>
		public override void initialize( )
		{
			AV24TextoLog = "";
			AV32Pgmname = "";
			AV13DiretorioRequisicao = new GxDirectory("");
			AV14DiretorioResposta = new GxDirectory("");
			AV33GXV1 = new GxFileCollection();
			AV10ArquivoTEF = new GxFile("");
			AV21NomeDoArquivoResposta = "";
			AV22NumeroNSU = "";
			AV17Mensagem = "";
			AV9Arquivo = "";
			AV35GXV3 = new GxFileCollection();
			AV37GXV5 = new GxFileCollection();
			AV20NomeDoArquivo = "";
			GXt_char1 = "";
			AV23TextoErro = "";
			AV12Diretorio = new GxDirectory("");
			AV39GXV7 = new GxFileCollection();
			// AV32Pgmname is the log prefix used by every gerarlog call.
			AV32Pgmname = "GerarNaoConfirmacaoTEF";
			/* GeneXus formulas. */
			AV32Pgmname = "GerarNaoConfirmacaoTEF";
			// Clears the context's error code before the run.
			context.Gx_err = 0;
		}

		/// <summary>
		/// Carries the short result of aguardararquivotef, which is then converted to
		/// AV11ArquivoValido.
		/// </summary>
		private short GXt_int2 ;
		private int AV34GXV2 ;
		private int AV36GXV4 ;
		private int AV38GXV6 ;
		private int AV40GXV8 ;
		private decimal AV25Valor ;
		private String AV32Pgmname ;
		private String AV22NumeroNSU ;
		private String AV20NomeDoArquivo ;
		/// <summary>
		/// Scratch buffer passed as the ref output of concatenapath and read back from args[2].
		/// </summary>
		private String GXt_char1 ;
		private bool AV28QuedaEnergia ;
		/// <summary>
		/// Tested after each subroutine call, and when true executePrivate calls cleanup and
		/// returns.
		/// </summary>
		private bool returnInSub ;
		private bool AV15GerenciadorAtivo ;
		/// <summary>
		/// The value returned to the caller, set by the validation procedures and also read by
		/// S121.
		/// </summary>
		private bool AV19NaoConfirmacaoTEF ;
		private bool AV11ArquivoValido ;
		private String AV27MensagemAdicUsuario ;
		private String AV24TextoLog ;
		private String AV21NomeDoArquivoResposta ;
		private String AV17Mensagem ;
		private String AV9Arquivo ;
		private String AV23TextoErro ;
		private SdtParametrosDoSistema aP0_ParametrosDoSistema ;
		private SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ;
		private IGxCollection aP4_Messages ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV18Messages ;
		private GxFile AV10ArquivoTEF ;
		private GxDirectory AV13DiretorioRequisicao ;
		private GxDirectory AV14DiretorioResposta ;
		private GxDirectory AV12Diretorio ;
		private GxFileCollection AV33GXV1 ;
		private GxFileCollection AV35GXV3 ;
		private GxFileCollection AV37GXV5 ;
		private GxFileCollection AV39GXV7 ;
		private SdtInfoPagamento_InfoPagamentoItem AV29InfoPagamentoItem ;
		private SdtParametrosDoSistema AV8ParametrosDoSistema ;
		private bool aP3_NaoConfirmacaoTEF ;
		private String aP5_MensagemAdicUsuario ;
		/// <summary>
		/// Reused for each ClassLoader.Execute call, and ref results are read back from its slots.
		/// </summary>
		private Object[] args ;
	}

	/// <summary>
	/// Declares no members of its own and only passes the handle and model context to GXJWin.
	/// </summary>
	public class gerarnaoconfirmacaotef_wrapper : GXJWin
	{
		public gerarnaoconfirmacaotef_wrapper (int hnd,
		                                       com.genexus.ModelContext jContext ) : base( hnd , jContext )
		{
		}
	}

}
