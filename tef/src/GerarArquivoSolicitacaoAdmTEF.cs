/*
 * Runs one administrative TEF request and, when a response comes back, copies the response file to
 * a backup .txt whose path is returned to the caller. With the D_TEF_DLL manager, it passes ADM or
 * RPC items to controledposdlltef and reads the file named in the item's additional information.
 * Otherwise it exchanges files in the response directory: it inspects a leftover IntPos.001,
 * deletes IntPos.Sts and IntPos.001, writes a new request, waits for IntPos.Sts and then
 * IntPos.001, and validates and reads them. Progress is tracked in AV22TipoErro as OK, ERRO or
 * RETENTAR, and errors collect in the returned Messages collection.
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
	/// The subroutines S111, S121 and S131 share state with executePrivate through fields, chiefly
	/// AV22TipoErro, AV15Messages, AV24InfoPagamentoItem and the single GxFile AV10ArquivoTEF,
	/// whose Source each step repoints before use.
	/// </summary>
	public class gerararquivosolicitacaoadmtef : GXWinProcedure
	{
		/// <summary>
		/// This standalone form creates its own GxContext and marks the instance as main, so
		/// cleanup will close that context's connections.
		/// </summary>
		public gerararquivosolicitacaoadmtef( int hnd ,
		                                     ModelContext jContext ) :base( hnd,jContext)
		{
			IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerararquivosolicitacaoadmtef( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// This form runs inside a caller's context, so IsMain is false and cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public gerararquivosolicitacaoadmtef( IGxContext context ) :base( -1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public gerararquivosolicitacaoadmtef( IGxContext context ,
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
		/// The payment item and the message collection are passed by ref and written back after the
		/// run. The transaction type and backup path start empty and stay empty unless
		/// executePrivate sets them.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                     out string aP1_TipoTransacao ,
		                     out string aP2_ArquivoTXT ,
		                     ref SdtInfoPagamento_InfoPagamentoItem aP3_InfoPagamentoItem ,
		                     ref IGxCollection aP4_Messages )
		{
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV23TipoTransacao = "" ;
			this.AV11ArquivoTXT = "" ;
			this.AV24InfoPagamentoItem = aP3_InfoPagamentoItem;
			this.AV15Messages = aP4_Messages;
			initialize();
			executePrivate();
			aP1_TipoTransacao=this.AV23TipoTransacao;
			aP2_ArquivoTXT=this.AV11ArquivoTXT;
			aP3_InfoPagamentoItem=this.AV24InfoPagamentoItem;
			aP4_Messages=this.AV15Messages;
		}

		/// <summary>
		/// Same as execute, except it starts from a fresh Messages collection instead of the
		/// caller's, and returns that collection as well as assigning it.
		/// </summary>
		public IGxCollection executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                                 out string aP1_TipoTransacao ,
		                                 out string aP2_ArquivoTXT ,
		                                 ref SdtInfoPagamento_InfoPagamentoItem aP3_InfoPagamentoItem )
		{
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV23TipoTransacao = "" ;
			this.AV11ArquivoTXT = "" ;
			this.AV24InfoPagamentoItem = aP3_InfoPagamentoItem;
			this.AV15Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			initialize();
			executePrivate();
			aP1_TipoTransacao=this.AV23TipoTransacao;
			aP2_ArquivoTXT=this.AV11ArquivoTXT;
			aP3_InfoPagamentoItem=this.AV24InfoPagamentoItem;
			aP4_Messages=this.AV15Messages;
			return AV15Messages ;
		}

		/// <summary>
		/// Runs the work on a thread pool thread using a separate instance that copies this call's
		/// context configuration. The method returns as soon as the work is queued, so the out and
		/// ref values are read before the background run has finished.
		/// </summary>
		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                           out string aP1_TipoTransacao ,
		                           out string aP2_ArquivoTXT ,
		                           ref SdtInfoPagamento_InfoPagamentoItem aP3_InfoPagamentoItem ,
		                           ref IGxCollection aP4_Messages )
		{
			gerararquivosolicitacaoadmtef objgerararquivosolicitacaoadmtef;
			objgerararquivosolicitacaoadmtef = new gerararquivosolicitacaoadmtef();
			objgerararquivosolicitacaoadmtef.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			objgerararquivosolicitacaoadmtef.AV23TipoTransacao = "" ;
			objgerararquivosolicitacaoadmtef.AV11ArquivoTXT = "" ;
			objgerararquivosolicitacaoadmtef.AV24InfoPagamentoItem = aP3_InfoPagamentoItem;
			objgerararquivosolicitacaoadmtef.AV15Messages = aP4_Messages;
			objgerararquivosolicitacaoadmtef.context.SetSubmitInitialConfig(context);
			objgerararquivosolicitacaoadmtef.initialize();
			ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch),objgerararquivosolicitacaoadmtef);
			aP1_TipoTransacao=this.AV23TipoTransacao;
			aP2_ArquivoTXT=this.AV11ArquivoTXT;
			aP3_InfoPagamentoItem=objgerararquivosolicitacaoadmtef.AV24InfoPagamentoItem;
			aP4_Messages=this.AV15Messages;
		}

		/// <summary>
		/// Any exception from the background run is written to the event log under "Design" and
		/// then rethrown on the pool thread.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gerararquivosolicitacaoadmtef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e ;
			}
		}

		/// <summary>
		/// Every path through this method, including the early returns, ends in cleanup, which
		/// closes resources and exits the application.
		/// </summary>
		void executePrivate( )
		{
			AV21TextoLog = "["+AV27Pgmname+"]: Inicio" ;
			args = new Object[] {AV21TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			// Only the exact manager name D_TEF_DLL takes the DLL path. Any other value, including
			// an empty one, takes the file-exchange path.
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
			{
				// "OK" here is only the initial state. This branch changes it just when no return
				// file is named.
				AV22TipoErro = "OK" ;
				if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "ADM") == 0 )
				{
					// The DLL procedure receives the parameters, a numeric code chosen by
					// transaction type (35 for ADM, 40 for RPC), and the item. Results come back
					// through the same args array, so the item is copied back only if the callee
					// left three entries.
					args = new Object[] {AV16ParametrosDoSistema, (short)35, AV24InfoPagamentoItem} ;
					ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext }, "execute", args);
					if ( ( args != null ) && ( args.Length == 3 ) )
					{
						AV16ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
						AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
					}
				}
				else
				{
					if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "RPC") == 0 )
					{
						args = new Object[] {AV16ParametrosDoSistema, (short)40, AV24InfoPagamentoItem} ;
						ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new Object[] {context, remoteHandle, jContext }, "execute", args);
						if ( ( args != null ) && ( args.Length == 3 ) )
						{
							AV16ParametrosDoSistema = (SdtParametrosDoSistema)(args[0]) ;
							AV24InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)(args[2]) ;
						}
					}
				}
				// This check runs for every transaction type on the DLL path, even when neither
				// ADM nor RPC triggered a DLL call. It then relies on whatever status the item
				// already carries.
				if ( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 )
				{
					if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno)) )
					{
						new GeneXus.Programs.lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno, ref  AV24InfoPagamentoItem, out  AV18SalvaArquivo, out  AV15Messages) ;
						// A backup copy is made only when the read produced no messages and the
						// reader asked for the file to be saved.
						if ( AV15Messages.Count == 0 && AV18SalvaArquivo )
						{
							S131 ();
							if (returnInSub)
							{
								cleanup();
								return;
							}
						}
					}
					else
					{
						// A status of 0 with a blank return file name counts as an error, and the
						// caller receives a "no receipt" message.
						AV22TipoErro = "ERRO" ;
						args = new Object[] {"ERRO", (short)1, "Nenhum comprovante retornado pelo D-TEF.", AV15Messages} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext }, "execute", args);
						if ( ( args != null ) && ( args.Length == 4 ) )
						{
							AV15Messages = (IGxCollection)(args[3]) ;
						}
					}
				}
			}
			else
			{
				// RETENTAR means a new request must be sent. S111 may change it to OK, when a
				// leftover response shows CNC, or to ERRO, when the leftover file cannot be
				// opened.
				AV22TipoErro = "RETENTAR" ;
				S111 ();
				if (returnInSub)
				{
					cleanup();
					return;
				}
				if ( StringUtil.StrCmp(AV22TipoErro, "RETENTAR") == 0 )
				{
					// Stale IntPos.Sts and IntPos.001 files are removed before a new request is
					// written, so the waits below can only match files produced for this request.
					S121 ();
					if (returnInSub)
					{
						cleanup();
						return;
					}
					if ( StringUtil.StrCmp(AV22TipoErro, "ERRO") != 0 )
					{
						// The request is always written with type "ADM", whatever transaction type
						// the item carries. The callee replaces AV15Messages, and an empty
						// collection means success.
						new GeneXus.Programs.criararquivosolicitacaotef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  "ADM", ref  AV24InfoPagamentoItem, out  AV15Messages) ;
						if ( AV15Messages.Count == 0 )
						{
							GXt_char1 = AV8Arquivo ;
							// concatenapath returns the joined path in the third args slot.
							// GXt_char1 keeps its previous value if the callee does not leave
							// exactly three entries.
							args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.Sts", GXt_char1} ;
							ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
							if ( ( args != null ) && ( args.Length == 3 ) )
							{
								GXt_char1 = (string)(args[2]) ;
							}
							AV8Arquivo = GXt_char1;
							// aguardararquivotef reports through a short out parameter, so the
							// flag is converted to a short before the call and back to a bool
							// after it.
							GXt_int2 = System.Convert.ToInt16(AV12ArquivoValido);
							new GeneXus.Programs.aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
							AV12ArquivoValido = System.Convert.ToBoolean(GXt_int2);
							if ( AV12ArquivoValido )
							{
								// The status file is checked against the item's identification.
								// The method also reports whether the manager is active, and only
								// an active manager leads on to waiting for IntPos.001.
								new GeneXus.Programs.validararquivostatustef(context, remoteHandle, jContext ).execute(  "ADM",  AV16ParametrosDoSistema.gxTpr_Diretoriostef,  AV24InfoPagamentoItem.gxTpr_Identificacao, out  AV15Messages, out  AV13GerenciadorAtivo) ;
								if ( AV13GerenciadorAtivo )
								{
									GXt_char1 = AV8Arquivo ;
									args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.001", GXt_char1} ;
									ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
									if ( ( args != null ) && ( args.Length == 3 ) )
									{
										GXt_char1 = (string)(args[2]) ;
									}
									AV8Arquivo = GXt_char1;
									GXt_int2 = System.Convert.ToInt16(AV12ArquivoValido);
									new GeneXus.Programs.aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo,  0, out  GXt_int2) ;
									AV12ArquivoValido = System.Convert.ToBoolean(GXt_int2);
									if ( AV12ArquivoValido )
									{
										// Validation overwrites both AV15Messages and the
										// AV12ArquivoValido flag, so a response that fails
										// validation stops the flow here and leaves the
										// validator's messages for the caller.
										new GeneXus.Programs.validararquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema.gxTpr_Diretoriostef,  AV24InfoPagamentoItem.gxTpr_Identificacao, out  AV15Messages, out  AV12ArquivoValido) ;
										if ( AV12ArquivoValido )
										{
											// An empty file name is passed here, unlike the DLL
											// path, which passes the name from the item's
											// additional information.
											new GeneXus.Programs.lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  "", ref  AV24InfoPagamentoItem, out  AV18SalvaArquivo, out  AV15Messages) ;
											if ( AV15Messages.Count == 0 && AV18SalvaArquivo )
											{
												S131 ();
												if (returnInSub)
												{
													cleanup();
													return;
												}
											}
											else
											{
												// When the response read produced messages or
												// nothing needs saving, the exchange files are
												// deleted instead of being backed up.
												S121 ();
												if (returnInSub)
												{
													cleanup();
													return;
												}
											}
										}
									}
								}
							}
						}
						else
						{
							// A failed request write is only logged on this path. The messages
							// from the writer stay in AV15Messages and are returned.
							AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV15Messages.ToXml(false, true, "Messages", "Genexus") ;
							args = new Object[] {AV21TextoLog} ;
							ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
						}
					}
				}
				else
				{
					// OK here means S111 found a leftover CNC response. That response is read
					// directly, with no new request sent.
					if ( StringUtil.StrCmp(AV22TipoErro, "OK") == 0 )
					{
						new GeneXus.Programs.lerarquivorespostatef(context, remoteHandle, jContext ).execute(  AV16ParametrosDoSistema,  "", ref  AV24InfoPagamentoItem, out  AV18SalvaArquivo, out  AV15Messages) ;
						if ( AV15Messages.Count == 0 )
						{
							if ( AV18SalvaArquivo )
							{
								S131 ();
								if (returnInSub)
								{
									cleanup();
									return;
								}
							}
						}
						else
						{
							AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV15Messages.ToXml(false, true, "Messages", "Genexus") ;
							args = new Object[] {AV21TextoLog} ;
							ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
						}
					}
				}
			}
			// ADM, CRT, DEB, CVO and CRE all map to "ADM", and CNC maps to "CNC". Any other type
			// leaves the output as the empty string set on entry.
			if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "ADM") == 0 || StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CRT") == 0 || StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "DEB") == 0 || StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CVO") == 0 || StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CRE") == 0 )
			{
				AV23TipoTransacao = "ADM" ;
			}
			else
			{
				if ( StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CNC") == 0 )
				{
					AV23TipoTransacao = "CNC" ;
				}
			}
			AV21TextoLog = "["+AV27Pgmname+"]: TipoTransacao = "+ AV23TipoTransacao ;
			args = new Object[] {AV21TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			AV21TextoLog = "["+AV27Pgmname+"]: Fim" ;
			args = new Object[] {AV21TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			cleanup();
		}

		/// <summary>
		/// Inspects a leftover IntPos.001 in the response directory. It reads the first record, up
		/// to 100 characters. Positions are 1-based. If that record starts with "001", nothing
		/// changes. If it has "CNC" at positions 11–13 instead, the state becomes "OK" and the next
		/// record supplies the identification. Otherwise the state is "RETENTAR".
		/// </summary>
		protected void S111( )
		{
			GXt_char1 = AV9Arquivo001 ;
			args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.001", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]) ;
			}
			AV9Arquivo001 = GXt_char1;
			AV10ArquivoTEF.Source = AV9Arquivo001;
			if ( AV10ArquivoTEF.Exists() )
			{
				// The file is opened with a 1024-character record buffer, comma as the field
				// separator and a double quote as the delimiter. A nonzero result means the open
				// failed.
				AV17Retorno = context.FileIOInstance.dfropen(AV9Arquivo001, 1024, ",", "\"", "") ;
				if ( AV17Retorno != 0 )
				{
					args = new Object[] {false} ;
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext }, "execute", args);
					AV20TextoErro = "Erro ao ler arquivo \"IntPos.001\"."+StringUtil.NewLine( )+"Erro: "+AV10ArquivoTEF.ErrDescription ;
					GXutil.msg( this, AV20TextoErro);
					AV22TipoErro = "ERRO" ;
					args = new Object[] {"ERRO", (short)1, AV20TextoErro, AV15Messages} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext }, "execute", args);
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						AV15Messages = (IGxCollection)(args[3]) ;
					}
					AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV20TextoErro ;
					args = new Object[] {AV21TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
				}
				else
				{
					// The result of moving to the first record is overwritten by the read on the
					// next line. The read takes at most 100 characters of the record.
					AV17Retorno = context.FileIOInstance.dfrnext() ;
					GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV19Texto, 100) ;
					AV17Retorno = GXt_int2 ;
					// Both branches inside end with break, so the loop body runs at most once. A
					// first record starting with "001" skips it entirely, which leaves the
					// caller's RETENTAR in place.
					while ( StringUtil.StrCmp(StringUtil.Substring( AV19Texto, 1, 3), "001") != 0 )
					{
						if ( StringUtil.StrCmp(StringUtil.Substring( AV19Texto, 11, 3), "CNC") == 0 )
						{
							AV22TipoErro = "OK" ;
							AV17Retorno = context.FileIOInstance.dfrnext() ;
							GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV19Texto, 100) ;
							AV17Retorno = GXt_int2 ;
							// The identification is taken from positions 11 to 18 of the second
							// record. For example, a record whose characters 11–18 are "12345678"
							// sets the identification to "12345678".
							AV24InfoPagamentoItem.gxTpr_Identificacao = StringUtil.Substring( AV19Texto, 11, 8) ;
							break;
						}
						else
						{
							AV22TipoErro = "RETENTAR" ;
							break;
						}
					}
				}
				// The reader is closed whether or not the open succeeded, but only when the file
				// exists.
				AV17Retorno = context.FileIOInstance.dfrclose() ;
			}
		}

		/// <summary>
		/// Deletes IntPos.Sts and then IntPos.001 from the response directory. A failure on either
		/// sets ERRO, shows a message and adds an inconsistency. A failure on the first does not
		/// stop the attempt on the second.
		/// </summary>
		protected void S121( )
		{
			GXt_char1 = "" ;
			args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.Sts", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]) ;
			}
			AV10ArquivoTEF.Source = GXt_char1;
			if ( AV10ArquivoTEF.Exists() )
			{
				AV10ArquivoTEF.Delete();
			}
			// The error code is checked after Exists and any Delete. A nonzero code is treated as
			// a delete failure and appended to AV15Messages without clearing what is already
			// there.
			if ( AV10ArquivoTEF.ErrCode != 0 )
			{
				args = new Object[] {false} ;
				ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext }, "execute", args);
				AV20TextoErro = "Erro ao apagar \"IntPos.Sts\"."+StringUtil.NewLine( )+"Erro: "+AV10ArquivoTEF.ErrDescription ;
				GXutil.msg( this, AV20TextoErro);
				AV22TipoErro = "ERRO" ;
				args = new Object[] {"ERRO", (short)1, AV20TextoErro, AV15Messages} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 4 ) )
				{
					AV15Messages = (IGxCollection)(args[3]) ;
				}
				AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV20TextoErro ;
				args = new Object[] {AV21TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			}
			GXt_char1 = "" ;
			args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.001", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]) ;
			}
			AV10ArquivoTEF.Source = GXt_char1;
			if ( AV10ArquivoTEF.Exists() )
			{
				AV10ArquivoTEF.Delete();
			}
			if ( AV10ArquivoTEF.ErrCode != 0 )
			{
				args = new Object[] {false} ;
				ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext }, "execute", args);
				AV20TextoErro = "Erro ao apagar \"IntPos.001\"."+StringUtil.NewLine( )+"Erro: "+AV10ArquivoTEF.ErrDescription ;
				GXutil.msg( this, AV20TextoErro);
				AV22TipoErro = "ERRO" ;
				args = new Object[] {"ERRO", (short)1, AV20TextoErro, AV15Messages} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 4 ) )
				{
					AV15Messages = (IGxCollection)(args[3]) ;
				}
				AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV20TextoErro ;
				args = new Object[] {AV21TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			}
		}

		/// <summary>
		/// Builds the backup path by taking the base name from identificararquivobackuptef,
		/// appending ".txt" and joining it to the backup directory. For example, base "X" becomes
		/// "X.txt" joined to that directory. This path becomes the caller's ArquivoTXT output.
		/// </summary>
		protected void S131( )
		{
			GXt_char1 = AV11ArquivoTXT ;
			new GeneXus.Programs.identificararquivobackuptef(context, remoteHandle, jContext ).execute(  AV24InfoPagamentoItem, out  GXt_char1) ;
			AV11ArquivoTXT = GXt_char1 + ".txt";
			GXt_char1 = AV11ArquivoTXT ;
			// Unlike the response-directory paths, the backup directory is passed without
			// trimming.
			args = new Object[] {AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup, AV11ArquivoTXT, GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]) ;
			}
			AV11ArquivoTXT = GXt_char1;
			// The copy source depends on the manager. For D_TEF_DLL it is the return file named in
			// the item's additional information; otherwise it is IntPos.001. Both are taken from
			// the response directory.
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
			{
				GXt_char1 = "" ;
				args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), StringUtil.Trim( AV24InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno), GXt_char1} ;
				ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					GXt_char1 = (string)(args[2]) ;
				}
				AV10ArquivoTEF.Source = GXt_char1;
			}
			else
			{
				GXt_char1 = "" ;
				args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta), "IntPos.001", GXt_char1} ;
				ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 3 ) )
				{
					GXt_char1 = (string)(args[2]) ;
				}
				AV10ArquivoTEF.Source = GXt_char1;
			}
			AV10ArquivoTEF.Copy(AV11ArquivoTXT);
			// On a copy failure, AV11ArquivoTXT still holds the target path, so the caller
			// receives that path together with the error message.
			if ( AV10ArquivoTEF.ErrCode != 0 )
			{
				args = new Object[] {false} ;
				ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext }, "execute", args);
				AV20TextoErro = "Erro ao salvar arquivo de resposta \""+AV11ArquivoTXT+"\"." ;
				GXutil.msg( this, AV20TextoErro);
				AV22TipoErro = "ERRO" ;
				args = new Object[] {"ERRO", (short)1, AV20TextoErro, AV15Messages} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 4 ) )
				{
					AV15Messages = (IGxCollection)(args[3]) ;
				}
				AV21TextoLog = "["+AV27Pgmname+"]: ERRO = "+AV20TextoErro ;
				args = new Object[] {AV21TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext }, "execute", args);
			}
		}

		/// <summary>
		/// When the instance does not own the context (IsMain false), the connections are left
		/// open. exitApplication still runs in either case.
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
		/// This must run before executePrivate. It creates the GxFile that S111, S121 and S131
		/// repoint, and it sets the program name used as the prefix of every log line.
		/// </summary>
		public override void initialize( )
		{
			AV21TextoLog = "" ;
			AV27Pgmname = "" ;
			AV22TipoErro = "" ;
			AV8Arquivo = "" ;
			AV9Arquivo001 = "" ;
			AV10ArquivoTEF = new GxFile("");
			AV20TextoErro = "" ;
			AV19Texto = "" ;
			GXt_char1 = "" ;
			AV27Pgmname = "GerarArquivoSolicitacaoAdmTEF";
			AV27Pgmname = "GerarArquivoSolicitacaoAdmTEF";
			context.Gx_err = 0;
		}

		/// <summary>
		/// Holds the status from the delimited-file calls in S111. Only the open result is tested.
		/// </summary>
		private short AV17Retorno ;
		/// <summary>
		/// Scratch values for passing in/out parameters. GXt_char1 carries paths and names to and
		/// from callees, and GXt_int2 carries the file-wait result and read status.
		/// </summary>
		private short GXt_int2 ;
		private string AV27Pgmname ;
		/// <summary>
		/// Holds the step state as "OK", "ERRO" or "RETENTAR". The subroutines set it and
		/// executePrivate reads it to choose the next step.
		/// </summary>
		private string AV22TipoErro ;
		private string AV23TipoTransacao ;
		private string AV20TextoErro ;
		private string GXt_char1 ;
		private bool AV18SalvaArquivo ;
		private bool returnInSub ;
		private bool AV12ArquivoValido ;
		private bool AV13GerenciadorAtivo ;
		private string AV21TextoLog ;
		private string AV8Arquivo ;
		private string AV9Arquivo001 ;
		private string AV19Texto ;
		private string AV11ArquivoTXT ;
		private SdtInfoPagamento_InfoPagamentoItem aP3_InfoPagamentoItem ;
		private IGxCollection aP4_Messages ;
		private Object[] args ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV15Messages ;
		private string aP1_TipoTransacao ;
		private string aP2_ArquivoTXT ;
		/// <summary>
		/// A single file handle shared by the subroutines. Its Source is set to the relevant path
		/// before each Exists, Delete or Copy.
		/// </summary>
		private GxFile AV10ArquivoTEF ;
		private SdtInfoPagamento_InfoPagamentoItem AV24InfoPagamentoItem ;
		private SdtParametrosDoSistema AV16ParametrosDoSistema ;
	}

}
