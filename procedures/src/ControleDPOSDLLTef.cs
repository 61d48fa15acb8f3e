/*
 * Runs one card-terminal operation per call. execute stores the system parameters, the method code
 * and the caller's payment item in fields, initialize resets the working state, and executePrivate
 * picks one of the S-routines by the method code. Transaction routines pad their inputs to fixed
 * widths and call the client, then run S161 to build return file names and read the operator
 * message from DPOS.INI, and S171 to parse the client's fixed-width last-transaction record into
 * the item. Confirmation, undo and setup routines first resolve the client version and undo mode,
 * which are cached on the parameters object for later runs. All routines share the instance
 * fields, and returnInSub is the flag that ends a run early through cleanup.
 */
using System;
using System.Drawing.Printing;
using System.Resources;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	/// <summary>
	/// Drives the card-terminal client through SdtDTEF for one request. The method code in
	/// AV11Metodo picks the action, and the outcome is written into the InfoPagamentoItem passed by
	/// the caller. Every path ends in cleanup(), which calls exitApplication().
	/// </summary>
	public class controledposdlltef : GXWinProcedure
	{
		/// <summary>
		/// Standalone constructors own a fresh context, so IsMain is true and cleanup closes its
		/// connections.
		/// </summary>
		public controledposdlltef( int hnd ,
                             com.genexus.ModelContext jContext ) : base( hnd, jContext)
		{
			IsMain = true;
			// The fresh context gets its data stores loaded here, and every procedure this class
			// builds, such as gerarlog and concatenapath, is created with this same context.
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// executeSubmit builds its worker with this constructor, so the worker owns its own
		/// context and closes that context's connections in cleanup.
		/// </summary>
		public controledposdlltef( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Built on a caller's context, so IsMain is false and cleanup leaves that context's
		/// connections open.
		/// </summary>
		public controledposdlltef( IGxContext context ) : base( -1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public controledposdlltef( IGxContext context ,
                             int hnd ,
                             com.genexus.ModelContext jContext ) : base( hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// Holds nothing to release. Connections and the application exit are handled by cleanup at
		/// the end of executePrivate.
		/// </summary>
		public void release( )
		{
		}

		/// <summary>
		/// The item and parameters are objects shared with the caller and changed in place. They
		/// are also handed back through the ref parameters.
		/// </summary>
		public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
							short aP1_Metodo ,
							ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem )
		{
			// The three inputs are stored before initialize runs. initialize never assigns
			// AV11Metodo, AV20ParametrosDoSistema or AV46InfoPagamentoItem, so they survive the
			// reset of the other fields.
			this.AV20ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV11Metodo = aP1_Metodo;
			this.AV46InfoPagamentoItem = aP2_InfoPagamentoItem;
			initialize();
			executePrivate();
			// No routine in this class assigns a new object to either field, so the caller gets
			// back the same references it passed, now carrying the changes made during the run.
			aP0_ParametrosDoSistema=this.AV20ParametrosDoSistema;
			aP2_InfoPagamentoItem=this.AV46InfoPagamentoItem;
		}

		/// <summary>
		/// Runs execute on a new item and returns it.
		/// </summary>
		public SdtInfoPagamento_InfoPagamentoItem executeUdp( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
								short aP1_Metodo )
		{
			// The new item starts empty, so a transaction method pads and sends blank values from
			// it. AV46InfoPagamentoItem then refers to this same object, which is what gets
			// returned.
			aP2_InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
			execute(ref aP0_ParametrosDoSistema, aP1_Metodo, ref aP2_InfoPagamentoItem);
			return AV46InfoPagamentoItem ;
		}

		/// <summary>
		/// Runs a new instance on a thread-pool thread, with the values copied into its fields.
		/// This method returns before that run finishes.
		/// </summary>
		public void executeSubmit( ref SdtParametrosDoSistema aP0_ParametrosDoSistema ,
								 short aP1_Metodo ,
								 ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem )
		{
			controledposdlltef objcontroledposdlltef;
			objcontroledposdlltef = new controledposdlltef();
			objcontroledposdlltef.AV20ParametrosDoSistema = aP0_ParametrosDoSistema;
			objcontroledposdlltef.AV11Metodo = aP1_Metodo;
			objcontroledposdlltef.AV46InfoPagamentoItem = aP2_InfoPagamentoItem;
			// The worker's new context takes the caller's submit configuration before initialize
			// resets the working fields.
			objcontroledposdlltef.context.SetSubmitInitialConfig(context);
			objcontroledposdlltef.initialize();
			// From here the worker runs on a pool thread. Its method code and the two shared
			// objects were copied into its fields above.
			ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch),objcontroledposdlltef);
			// These assignments run right after queuing, so they hand back the same references
			// that were passed in, not values produced by the queued run.
			aP0_ParametrosDoSistema=objcontroledposdlltef.AV20ParametrosDoSistema;
			aP2_InfoPagamentoItem=objcontroledposdlltef.AV46InfoPagamentoItem;
		}

		/// <summary>
		/// Logs the exception to the event log and rethrows it, so the failure is not swallowed on
		/// the worker thread.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((controledposdlltef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				// A bare throw keeps the original stack trace of the exception that was logged.
				throw;
			}
		}

		/// <summary>
		/// Logs the start, runs the single branch chosen by AV11Metodo, logs the end and calls
		/// cleanup. A branch whose routine sets returnInSub calls cleanup and returns at once, so
		/// the end log line is not written on that path.
		/// </summary>
		void executePrivate( )
		{
			// Every step is logged with AV49Pgmname as the prefix. The start line names the method
			// through the dtef_metodos domain description.
			AV8TextoLog = "[" + AV49Pgmname + "]: Início - Método = " + gxdomaindtef_metodos.getDescription( context, AV11Metodo) ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// The item is logged as JSON at start and end only for the transaction-style methods
			// 33, 35, 13, 14, 15 and 16.
			AV45GerarLogInfoPagto = ((AV11Metodo==33) || (AV11Metodo==35) || (AV11Metodo==13) || (AV11Metodo==14) || (AV11Metodo==15) || (AV11Metodo==16)) ;
			if ( AV45GerarLogInfoPagto )
			{
				// ToJSonString(false) writes the whole item into one log line, so the line's size
				// follows the item's content.
				AV8TextoLog = "[" + AV49Pgmname + "]: &InfoPagamentoItem = " + AV46InfoPagamentoItem.ToJSonString(false) + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			}
			// The keyboard procedure is called with false on every run, before any client call is
			// made.
			new GeneXus.Programs.travardestravarteclado(context ).execute(  false) ;
			// Method codes: 36 initializes and identifies the automation. 37 finalizes, 38
			// configures, 39 reads the version. 33 fills the item from the last log. 35 runs
			// administrative functions. 13-16 are credit, debit, voucher and store-credit sales,
			// and 40 is reward redemption. 17-19 confirm, 32 finalizes a transaction, 41 undoes,
			// 42 only sets the undo mode, and 43 sets the power-failure parameter.
			if ( AV11Metodo == 36 )
			{
				S111 ();
				// returnInSub is set only inside S111, when the client is not installed. That
				// skips S301 and the closing log lines.
				if (returnInSub) { cleanup(); return; }
				S301 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 37 )
			{
				// Methods 37 and 38 only store the client's return code as the item's status. No
				// log is parsed, no return file names are built and no files are touched.
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.finalizadpos());
			}
			else if ( AV11Metodo == 38 )
			{
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.configuradpos());
			}
			else if ( AV11Metodo == 39 )
			{
				// Method 39 runs only S141, which asks the client for the version only while the
				// parameters hold none, and then copies the version onto the item.
				S141 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 33 )
			{
				// Status is forced to 0 so that S171 parses the last transaction log even though
				// no transaction call was made in this run.
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = 0;
				S171 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 35 )
			{
				// Method 35 is S151: administrative functions sent with a zero amount, followed by
				// the same S161 and S171 steps as the sales.
				S151 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 13 )
			{
				// Each sales branch (13 to 16 and 40) pads its inputs, calls the client, stores
				// the NSU and status, and then runs S161 and S171 to fill the item from DPOS.INI
				// and the transaction log.
				S181 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 14 )
			{
				S211 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 15 )
			{
				S231 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 16 )
			{
				S241 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 40 )
			{
				S251 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 17 )
			{
				// Confirmations first resolve the version and undo mode (S381) and apply the mode
				// (S401) before deleting response files and confirming.
				S381 ();
				if (returnInSub) { cleanup(); return; }
				S401 ();
				if (returnInSub) { cleanup(); return; }
				// S311 first backs up and deletes the response files named on the item, then
				// confirms the credit sale by its control number.
				S311 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 18 )
			{
				S381 ();
				if (returnInSub) { cleanup(); return; }
				S401 ();
				if (returnInSub) { cleanup(); return; }
				// The debit confirmation follows the same steps as credit, through S331.
				S331 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 19 )
			{
				S381 ();
				if (returnInSub) { cleanup(); return; }
				S401 ();
				if (returnInSub) { cleanup(); return; }
				// The voucher confirmation follows the same steps as credit, through S341.
				S341 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 32 )
			{
				// Method 32 finalizes without first resolving the version or the undo mode, unlike
				// methods 17 to 19.
				S351 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 41 )
			{
				S381 ();
				if (returnInSub) { cleanup(); return; }
				S401 ();
				if (returnInSub) { cleanup(); return; }
				// S391 calls the client's undo only when the resolved mode is 1.
				S391 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 42 )
			{
				// Method 42 only resolves and applies the undo mode; it runs no confirm or undo.
				S381 ();
				if (returnInSub) { cleanup(); return; }
				S401 ();
				if (returnInSub) { cleanup(); return; }
			}
			else if ( AV11Metodo == 43 )
			{
				S381 ();
				if (returnInSub) { cleanup(); return; }
				S401 ();
				if (returnInSub) { cleanup(); return; }
				// S411 sets the power-failure transaction parameter only when the resolved mode is
				// 1.
				S411 ();
				if (returnInSub) { cleanup(); return; }
			}
			else
			{
				// An unknown method code only writes this error line. The item is untouched, and
				// the run still writes its end line and calls cleanup.
				AV8TextoLog = "[" + AV49Pgmname + "]: ERRO = Operação não esperada!" + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			}
			if ( AV45GerarLogInfoPagto )
			{
				AV8TextoLog = "[" + AV49Pgmname + "]: Fim - " + "InfoPagamentoItem = " + AV46InfoPagamentoItem.ToJSonString(false) + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			}
			else
			{
				AV8TextoLog = "[" + AV49Pgmname + "]: Fim" + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			}
			// Each early return above also calls cleanup first, so every path through
			// executePrivate calls cleanup once.
			cleanup();
		}

		/// <summary>
		/// Handles method 36. It checks the installation, initializes the client, refreshes the
		/// description tables when the client returns 0, and reads the version. executePrivate then
		/// runs S301 to identify the automation.
		/// </summary>
		void S111( )
		{
			/* 'INICIALIZADPOS' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: InicializaDPOS - Inicio" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// Install check first. A missing DPOS.INI or client directory ends the whole
			// procedure, not just this routine.
			S121 ();
			if (returnInSub) return;
			AV8TextoLog = "[" + AV49Pgmname + "]: InicializaDPOS - DTEFInstalado = " + StringUtil.BoolToStr( AV43DTEFInstalado) + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			if ( ! AV43DTEFInstalado )
			{
				AV8TextoLog = "[" + AV49Pgmname + "]: InicializaDPOS - Fim" + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				returnInSub = true;
				if (true) return;
			}
			// The client's initialization return goes straight into the item's status. The caller
			// sees that status even when the tables are not refreshed.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.inicializadpos());
			// Tables are refreshed only when initialization returned 0. The version is read either
			// way.
			if ( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 )
			{
				S131 ();
				if (returnInSub) return;
			}
			S141 ();
			if (returnInSub) return;
			AV8TextoLog = "[" + AV49Pgmname + "]: InicializaDPOS - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Administrative functions: pads the inputs, calls the client, stores NSU and status, then
		/// runs S161 and S171.
		/// </summary>
		void S151( )
		{
			/* 'STATUSSISTEMATEF' Routine */
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.PadL( "", 12, "0");
			// The coupon number is left-padded with zeros to 6 characters: "42" becomes "000042".
			// Every transaction routine pads the coupon the same way.
			AV46InfoPagamentoItem.gxTpr_Numerocupom = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numerocupom, 6, "0");
			// Six-space buffer that the client fills by ref with the control number, which becomes
			// the NSU. The credit, debit, voucher, store-credit and reward calls fill it the same
			// way.
			AV14NumeroControle = StringUtil.Space( 6);
			// Each client entry takes its reserved field at a fixed length: 128 here, 158 for
			// credit and store credit, 148 for debit, and 187 for voucher. Changing a length
			// changes what the client receives.
			AV29Reservado = StringUtil.Space( 128);
			// The client returns a status code, which is cast to short and stored. Only the
			// control-number buffer is passed by ref, and the other arguments go by value.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.transacaofuncoesadministrativas( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao,  AV46InfoPagamentoItem.gxTpr_Numerocupom, ref  AV14NumeroControle,  AV29Reservado));
			// The NSU on the item is the raw 6-character buffer. It is still six spaces if the
			// client wrote nothing into it, and S171 may replace it with the log's control number.
			AV46InfoPagamentoItem.gxTpr_Numeronsu = AV14NumeroControle;
			// Status as text, with no padding: 0 gives "0" and 11 gives "11".
			AV46InfoPagamentoItem.gxTpr_Statustransacao = StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0));
			// S161 must run before S171. S161 sets the return file names and operator texts, and
			// S171 parses the log only on status 0.
			S161 ();
			if (returnInSub) return;
			S171 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Credit sale: pads amounts and coupon, defaults the operation type, logs the inputs,
		/// calls the client, records NSU and status, logs the outputs, then reads DPOS.INI and the
		/// transaction log.
		/// </summary>
		void S181( )
		{
			/* 'TRANSACAOCARTAOCREDITO' Routine */
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao, 12, "0");
			AV46InfoPagamentoItem.gxTpr_Numerocupom = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numerocupom, 6, "0");
			AV14NumeroControle = StringUtil.Space( 6);
			// Installment count as 2 digits: 3 becomes "03" and 12 stays "12".
			AV33QuantidadeParcelas = StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas, 3, 0)), 2, "0");
			// An operation type from the caller is kept. Only a blank one is defaulted: FL for
			// more than one installment, AV otherwise.
			if ( StringUtil.Len( StringUtil.RTrim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao)) == 0 )
			{
				if ( AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas > 1 )
				{
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = "FL";
				}
				else
				{
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = "AV";
				}
			}
			// The installment value is always sent as zeros, whatever the caller set.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela = StringUtil.PadL( "", 12, "0");
			// The service fee keeps the caller's digits and is left-padded with zeros to 12
			// characters.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico, 12, "0");
			AV29Reservado = StringUtil.Space( 158);
			// Inputs are logged before the call and outputs (S201) right after it, before S161
			// clears the texts.
			S191 ();
			if (returnInSub) return;
			// The nine arguments go in the client's expected order. Only the control-number buffer
			// comes back by ref, and the return code becomes the status.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.transacaocartaocreditocompleta( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao,  AV46InfoPagamentoItem.gxTpr_Numerocupom, ref  AV14NumeroControle,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao,  AV33QuantidadeParcelas,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda,  AV29Reservado));
			AV46InfoPagamentoItem.gxTpr_Numeronsu = AV14NumeroControle;
			AV46InfoPagamentoItem.gxTpr_Statustransacao = StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0));
			S201 ();
			if (returnInSub) return;
			S161 ();
			if (returnInSub) return;
			S171 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Debit sale: follows the credit flow, adding the installment sequence and the debit date
		/// and using a 148-character reserved field.
		/// </summary>
		void S211( )
		{
			/* 'TRANSACAOCARTAODEBITO' Routine */
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao, 12, "0");
			AV46InfoPagamentoItem.gxTpr_Numerocupom = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numerocupom, 6, "0");
			AV14NumeroControle = StringUtil.Space( 6);
			AV33QuantidadeParcelas = StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas, 3, 0)), 2, "0");
			// Debit defaults to PS for more than one installment and to AV otherwise, again only
			// when the caller left the type blank.
			if ( StringUtil.Len( StringUtil.RTrim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao)) == 0 )
			{
				if ( AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas > 1 )
				{
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = "PS";
				}
				else
				{
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = "AV";
				}
			}
			// The installment sequence is always sent as "00". The debit date is padded to 8
			// digits.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela = "00";
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadebito = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadebito, 8, "0");
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela = StringUtil.PadL( "", 12, "0");
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico, 12, "0");
			AV29Reservado = StringUtil.Space( 148);
			// S221 runs after all the padding and defaults above, so the logged inputs match
			// exactly what the client receives.
			S221 ();
			if (returnInSub) return;
			// The debit call takes eleven arguments. Sequenciaparcela and Datadebito sit between
			// the installment count and the installment value.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.transacaocartaodebitocompleta( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao,  AV46InfoPagamentoItem.gxTpr_Numerocupom, ref  AV14NumeroControle,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao,  AV33QuantidadeParcelas,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadebito,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda,  AV29Reservado));
			AV46InfoPagamentoItem.gxTpr_Numeronsu = AV14NumeroControle;
			AV46InfoPagamentoItem.gxTpr_Statustransacao = StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0));
			S201 ();
			if (returnInSub) return;
			S161 ();
			if (returnInSub) return;
			S171 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Voucher sale: sends only the amount, the coupon, the control buffer and a 187-space
		/// reserved field. No installments or operation type are sent, and no input or output log
		/// line is written.
		/// </summary>
		void S231( )
		{
			/* 'TRANSACAOCARTAOVOUCHER' Routine */
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao, 12, "0");
			AV46InfoPagamentoItem.gxTpr_Numerocupom = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numerocupom, 6, "0");
			AV14NumeroControle = StringUtil.Space( 6);
			AV29Reservado = StringUtil.Space( 187);
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.transacaocartaovouchercompleta( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao,  AV46InfoPagamentoItem.gxTpr_Numerocupom, ref  AV14NumeroControle,  AV29Reservado));
			AV46InfoPagamentoItem.gxTpr_Numeronsu = AV14NumeroControle;
			AV46InfoPagamentoItem.gxTpr_Statustransacao = StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0));
			S161 ();
			if (returnInSub) return;
			S171 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Store-credit sale: sends the installment count as 2 digits. Like the voucher sale, it
		/// writes no input or output log line.
		/// </summary>
		void S241( )
		{
			/* 'TRANSACAOCARTAOCREDIARIO' Routine */
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao, 12, "0");
			AV46InfoPagamentoItem.gxTpr_Numerocupom = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numerocupom, 6, "0");
			AV33QuantidadeParcelas = StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas, 3, 0)), 2, "0");
			AV14NumeroControle = StringUtil.Space( 6);
			// The zeroed entry value can later be overwritten by S171 from the log, when the
			// record type is CPR, CPL, SPL or FPL.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada = StringUtil.PadL( "", 12, "0");
			AV29Reservado = StringUtil.Space( 158);
			// Two fields are sent as fixed zero strings of 8 and 12 characters. The entry value is
			// also forced to zeros.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.transacaocartaocrediariocompleta( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao,  AV46InfoPagamentoItem.gxTpr_Numerocupom, ref  AV14NumeroControle,  AV33QuantidadeParcelas,  "00000000",  "000000000000",  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda,  AV29Reservado));
			AV46InfoPagamentoItem.gxTpr_Numeronsu = AV14NumeroControle;
			AV46InfoPagamentoItem.gxTpr_Statustransacao = StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0));
			S161 ();
			if (returnInSub) return;
			S171 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Reward redemption sends no amount. The status and NSU are handled as in the sales, and
		/// S161 and S171 then run the same way.
		/// </summary>
		void S251( )
		{
			/* 'RESGATEPREMIO' Routine */
			AV46InfoPagamentoItem.gxTpr_Numerocupom = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numerocupom, 6, "0");
			AV14NumeroControle = StringUtil.Space( 6);
			// Reward redemption sends only the coupon and the control-number buffer.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.transacaoresgatepremio( AV46InfoPagamentoItem.gxTpr_Numerocupom, ref  AV14NumeroControle));
			AV46InfoPagamentoItem.gxTpr_Numeronsu = AV14NumeroControle;
			AV46InfoPagamentoItem.gxTpr_Statustransacao = StringUtil.Trim( StringUtil.Str( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status, 2, 0));
			S161 ();
			if (returnInSub) return;
			S171 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Builds the return file names on the item and reads the operator message from DPOS.INI.
		/// It uses only the status and NSU set just before, so it must run after the client call.
		/// </summary>
		void S161( )
		{
			/* 'OBTEMRETORNODPOS' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: ObtemRetornoDPOS - Inicio" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// Texts and return file names are cleared first, so a failed call never leaves the
			// previous call's values on the item.
			AV46InfoPagamentoItem.gxTpr_Textocliente = "";
			AV46InfoPagamentoItem.gxTpr_Textooperador = "";
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno = "";
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno = "";
			// Return file names are built only for status 0 with a numeric NSU above zero. NSU
			// "123" on PDV 5 gives "000123.005", and the reduced name is "R000123.005".
			if ( ( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 ) && ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Numeronsu, ".") > Convert.ToDecimal( 0 )) )
			{
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Numeronsu, 6, "0") + "." + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV20ParametrosDoSistema.gxTpr_Numeropdv_dtef, 3, 0)), 3, "0") + "";
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno = "R" + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno) + "";
				GXt_char1 = "";
				// concatenapath joins the trimmed response directory and the reduced name into the
				// full path checked below.
				new GeneXus.Programs.concatenapath(context ).execute(  StringUtil.Trim( AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),  StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno), out  GXt_char1) ;
				AV21File.Source = GXt_char1;
				// Only the reduced name is cleared when its file is absent. The full name is kept
				// even if no such file exists.
				if ( ! AV21File.Exists() )
				{
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno = "";
				}
			}
			// Closes any delimited file left open on this context before opening DPOS.INI. The
			// reader is shared through context.FileIOInstance.
			AV15Retorno = context.FileIOInstance.dfrclose();
			// Opened with a 1024-character record length, default delimiters and ISO-8859-1
			// encoding. A nonzero return means the file could not be opened.
			AV15Retorno = context.FileIOInstance.dfropen( "C:\\Windows\\DPOS.INI", 1024, "", "", "ISO-8859-1");
			if ( AV15Retorno == 0 )
			{
				while ( AV15Retorno == 0 )
				{
					// -4 marks the end of the file. Any other nonzero return from the next read or
					// from dfrgtxt also ends the loop through the while condition.
					AV15Retorno = context.FileIOInstance.dfrnext();
					if ( AV15Retorno == -4 )
					{
						if (true) break;
					}
					// Reads the current record's text into AV17Texto, passing 150 as the length.
					// The return code goes through GXt_int2 into AV15Retorno.
					GXt_int2 = context.FileIOInstance.dfrgtxt(out  AV17Texto, 150);
					AV15Retorno = GXt_int2;
					if ( AV15Retorno == 0 )
					{
						// Splits "key=value" at the first "=". For "Mensagem=APROVADA", the key is
						// "Mensagem" and the value is "APROVADA". Lines without "=" are ignored.
						AV16PosSep = (short)(StringUtil.StringSearch( AV17Texto, "=", 1));
						if ( AV16PosSep > 0 )
						{
							// Positions are 1-based. For "Mensagem=APROVADA" the separator is at
							// 9, the key is characters 1-8 and the value starts at 10.
							AV18Chave = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV17Texto), 1, AV16PosSep-1));
							AV19Valor = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV17Texto), AV16PosSep+1, StringUtil.Len( AV17Texto)));
							// The key match is case-insensitive. "mensagem" sets the operator text
							// only on status 0, and "mensagemnaoaprovada" only on status 11. A
							// later matching line overrides an earlier one.
							if ( StringUtil.StrCmp(StringUtil.Lower( AV18Chave), "mensagem") == 0 )
							{
								if ( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 )
								{
									AV46InfoPagamentoItem.gxTpr_Textooperador = StringUtil.Trim( AV19Valor);
								}
							}
							else if ( StringUtil.StrCmp(StringUtil.Lower( AV18Chave), "mensagemnaoaprovada") == 0 )
							{
								if ( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 11 )
								{
									AV46InfoPagamentoItem.gxTpr_Textooperador = StringUtil.Trim( AV19Valor);
								}
							}
						}
					}
				}
				// Closes the file after the loop, so the shared reader on the context is free for
				// the next delimited read.
				AV15Retorno = context.FileIOInstance.dfrclose();
			}
			else
			{
				AV8TextoLog = "Arquivo C:\\Windows\\DPOS.INI não encontrado ou com restrição de acesso!" + "";
				// Called with false before the message box here, as in executePrivate and S121.
				new GeneXus.Programs.travardestravarteclado(context ).execute(  false) ;
				// The operator is shown the message, and the routine then carries on with the
				// operator text left blank.
				com.genexus.GXutil.msg( this, StringUtil.Trim( AV8TextoLog));
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: ObtemRetornoDPOS - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Fills the item from the client's last-transaction record, only on status 0. It reads the
		/// standard record by record type, then, except for method 35 with an NSU, the extended
		/// record with derived amounts and codes, and finally the description lookups.
		/// </summary>
		void S171( )
		{
			/* 'PREENCHEINFOPAGAMENTO' Routine */
			if ( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 0 )
			{
				// Filled with 260 spaces before the client writes the last-transaction record into
				// it by ref. The longest layouts read below end at position 255, inside this
				// length.
				AV22LogTransacao = StringUtil.Space( 260);
				AV12DTEF.obtemlogultimatransacao(ref  AV22LogTransacao);
				// CR and LF are stripped so that a line break inside the returned text cannot
				// shift the fixed offsets of the fields after it.
				AV22LogTransacao = StringUtil.StringReplace( AV22LogTransacao, StringUtil.Chr( 13), "");
				AV22LogTransacao = StringUtil.StringReplace( AV22LogTransacao, StringUtil.Chr( 10), "");
				// RTrim drops the trailing pad, so the log line shows only the record text.
				AV8TextoLog = "[" + AV49Pgmname + "]: LogUltimaTransacao = " + StringUtil.RTrim( AV22LogTransacao);
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				AV28PosAtual = 1;
				// The record is fixed-width and is read field by field. AV28PosAtual is the
				// cursor: it is passed by ref and reset to 1 above, so the reads must follow the
				// record layout in exact order. Dropping a read or changing a width shifts every
				// field after it.
				new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
				// The header fields take these positions: Numeroempresa 1-4, Numeroloja 5-10,
				// Tiporegistro 11-13, Datatransacao 14-21 and Horatransacao 22-27.
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroempresa = GXt_char1;
				new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroloja = GXt_char1;
				new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  3, out  GXt_char1) ;
				// Tiporegistro selects the layout branch below. It is also used later to set
				// Codigotipotransacaotef and Cancelamentotef.
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro = GXt_char1;
				new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
				AV46InfoPagamentoItem.gxTpr_Datatransacao = GXt_char1;
				new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
				AV46InfoPagamentoItem.gxTpr_Horatransacao = GXt_char1;
				// The header so far is 4+6+3+8+6 = 27 characters. INI, FIM and REI records then
				// take 2+6 more, so their fiscal number sits at positions 36-43. All other records
				// take 2+3, so their fiscal number sits at 33-40 and the type-specific fields
				// start at 41.
				if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "INI") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "FIM") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "REI") == 0 ) )
				{
					// For INI, FIM and REI, the 2 characters at 28-29 are only skipped. The
					// equipment number is then 6 characters wide, at 30-35.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroequipamento = GXt_char1;
				}
				else
				{
					// Other record types store Codigotransacao at 28-29 and a 3-character
					// equipment number at 30-32.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Codigotransacao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  3, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroequipamento = GXt_char1;
				}
				// Read for every record type, at position 36 or 33 depending on which branch ran
				// above.
				new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerofiscalequipamento = GXt_char1;
				// Each branch below follows one record type's layout. Reads stored in
				// AV29Reservado only advance the cursor past fields this class does not keep. A
				// type with no branch keeps only the header fields.
				if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "REI") == 0 ) )
				{
					// REI uses the six-character equipment layout, so its 30-character
					// Motivoreinicio sits at 44-73.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  30, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Motivoreinicio = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CCR") == 0 ) )
				{
					// CCR layout from position 41: Numerocupom 41-46, Valororiginal 47-58,
					// Tipocoletacartao 59, Numeroautorizador 60-61 and Numerocartao 62-98.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipocoletacartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					// Vencimentocartao takes 99-102. The operation type follows at 103-104 and the
					// installment count at 105-106.
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao = GXt_char1;
					// executeUdp reads the same way as execute and returns the field value
					// directly. It still advances the cursor by 2.
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = new dtef_obtemvalorcampolog(context).executeUdp(  AV22LogTransacao, ref  AV28PosAtual,  2);
					// These 2 characters at 105-106 hold the installment count. They are parsed
					// below rather than stored raw.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					// The installment count on the item is overwritten only when the log holds a
					// count above zero. Otherwise the caller's count stays.
					if ( NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas = (short)(NumberUtil.Val( AV29Reservado, "."));
					}
					// The 10 characters at 107-116 are skipped. Valorparcela follows at 117-128
					// and Valortaxaservico at 129-140.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  10, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = GXt_char1;
					// The 9 characters at 141-149 are skipped. Codigoresposta then takes 150-151,
					// Numerocontrolerede 152-160, Numerocontrole 161-166, Numeroautorizacaorede
					// 167-172 and Mensagemerro 173-192.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1);
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaembarque = GXt_char1;
					// Valortaxaembarque took 193-204, and the 43 skipped characters run to 247.
					// Codigooperadora is therefore 248-251 and Numeroautorizador8 is 252-255, the
					// last characters this layout reads.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  43, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CDB") == 0 ) )
				{
					// CDB reads the same way as CCR up to the card number. The difference is that
					// the character at 59 and the 4 characters at 99-102 are skipped instead of
					// stored.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = new dtef_obtemvalorcampolog(context).executeUdp(  AV22LogTransacao, ref  AV28PosAtual,  2);
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					if ( NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas = (short)(NumberUtil.Val( AV29Reservado, "."));
					}
					// Debit stores Sequenciaparcela at 107-108 and Datadebito at 109-116, where
					// CCR skips 10 characters, so Valorparcela still lands on 117-128.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadebito = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = GXt_char1;
					// Tipotransacao at 141 and Codigosupervisor at 142-149 fill the 9 characters
					// that CCR skips, which keeps Codigoresposta at 150-151.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipotransacao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigosupervisor = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					// The 55 skipped characters cover 193-247, which brings Codigooperadora to
					// 248-251 as in CCR.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  55, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CCD") == 0 ) )
				{
					// CCD matches CDB except for the 21 characters at 129-149. They are skipped
					// here, where CDB reads them as service fee, transaction type and supervisor
					// code.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = new dtef_obtemvalorcampolog(context).executeUdp(  AV22LogTransacao, ref  AV28PosAtual,  2);
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					if ( NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas = (short)(NumberUtil.Val( AV29Reservado, "."));
					}
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadebito = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela = GXt_char1;
					// Skipping 21 characters here keeps Codigoresposta at 150-151, the same offset
					// as in CCR and CDB.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  21, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  55, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CPR") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CPL") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "SPL") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "FPL") == 0 ) )
				{
					// These four record types share one layout that follows CCR up to position
					// 140. The difference is that Valorentrada is stored at 117-128, where CCR
					// stores Valorparcela.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipocoletacartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao = GXt_char1;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = new dtef_obtemvalorcampolog(context).executeUdp(  AV22LogTransacao, ref  AV28PosAtual,  2);
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					if ( NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas = (short)(NumberUtil.Val( AV29Reservado, "."));
					}
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  10, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					// After Mensagemerro (173-192) come Planopagamento 193-197, Vencimentosapular
					// 198-199, Codigoitem 200-210 and Formapagamento 211. The 36 skipped
					// characters then end at 247.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  5, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Planopagamento = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentosapular = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  11, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoitem = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Formapagamento = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  36, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CCV") == 0 ) )
				{
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					// Voucher records carry no expiry, operation type or installment count. The 51
					// characters at 99-149 are skipped, so Tipooperacao and Quantidadeparcelas
					// keep whatever the item already held.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  51, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  55, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CPF") == 0 ) || ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "DPF") == 0 ) )
				{
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					// CPF and DPF store Nsucancelado at 99-104, Numerodocumento at 105-124,
					// Pontosadquiridos at 125-132 and Fatorcompra at 133-139, and then skip
					// 140-149.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nsucancelado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerodocumento = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Pontosadquiridos = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  7, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Fatorcompra = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  10, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					// Mensagemerro at 173-192 is the last field read for these types. No
					// Codigooperadora or Numeroautorizador8 is read, so those fields keep whatever
					// the item held.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CHQ") == 0 ) )
				{
					// Cheque records have their own layout. After the amount, Tipodocumento at 59
					// and a 14-character Numerodocumento at 60-73 take the place of the card
					// fields.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipodocumento = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  14, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerodocumento = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Quantidadecheques = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciacheque = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  3, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Camaracompensacao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  3, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerobanco = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroagencia = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  10, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontacorrente = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  7, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocheque = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadeposito = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorcheque = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datanascimentocliente = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Telefonecliente = GXt_char1;
					// Cmc7 takes 50 characters at 145-194. For cheques this moves Codigoresposta
					// to 195-196 and Mensagemerro to 218-237.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  50, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Cmc7 = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CNC") == 0 ) )
				{
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipocoletacartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao = GXt_char1;
					// CNC skips 103-106, stores Numerocontrolecancelado at 107-112, and skips
					// 113-149 to reach Codigoresposta at 150.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolecancelado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  55, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CFP") == 0 ) )
				{
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipocoletacartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					// CFP mirrors CNC up to this point. It stores Numerocontrolepreautorizacao at
					// 107-112, where CNC stores the cancelled control number.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolepreautorizacao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  20, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Mensagemerro = GXt_char1;
					// Here 59 characters are skipped (193-251), so no Codigooperadora is read and
					// Numeroautorizador8 still lands on 252-255.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  59, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				else if ( ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "SAQ") == 0 ) )
				{
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Numerocupom = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Valororiginal = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  1, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipocoletacartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  37, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao = GXt_char1;
					// Unlike the other card layouts, Tipooperacao here is a single character at
					// 103, and the installment count follows at 104-105.
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = new dtef_obtemvalorcampolog(context).executeUdp(  AV22LogTransacao, ref  AV28PosAtual,  1);
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					if ( NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas = (short)(NumberUtil.Val( AV29Reservado, "."));
					}
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoresposta = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  9, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede = GXt_char1;
					// Skipping 118 characters (129-246) puts Codigooperadora at 247-250 and
					// Numeroautorizador8 at 251-254, one position earlier than in the other
					// layouts.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  118, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8 = GXt_char1;
				}
				// The extended log is read for every method except 35 with a nonzero NSU. For that
				// one case only the standard record above is used.
				if ( ( AV11Metodo != 35 ) || ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Numeronsu, ".") == Convert.ToDecimal( 0 )) )
				{
					// The buffer is primed with LOGESTENDIDO padded to 260. The same client call
					// above, with a blank buffer, returns the standard record instead.
					AV22LogTransacao = StringUtil.PadR( "LOGESTENDIDO", 260, " ");
					AV12DTEF.obtemlogultimatransacao(ref  AV22LogTransacao);
					AV22LogTransacao = StringUtil.StringReplace( AV22LogTransacao, StringUtil.Chr( 13), "");
					AV22LogTransacao = StringUtil.StringReplace( AV22LogTransacao, StringUtil.Chr( 10), "");
					AV8TextoLog = "[" + AV49Pgmname + "]: LogUltimaTransacao (LOG ESTENDIDO) = " + StringUtil.RTrim( AV22LogTransacao);
					new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
					// The cursor restarts at 1, because the extended record is a new string with
					// its own layout.
					AV28PosAtual = 1;
					// Extended layout: the first 4+6+3+8+6+2+3+6 = 38 characters are skipped. The
					// three 12-character amounts follow at 39-50, 51-62 and 63-74.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  3, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  3, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  6, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					// Each amount keeps the log's raw text when it parses above zero. Otherwise it
					// becomes "0.00".
					AV46InfoPagamentoItem.gxTpr_Valororiginal = (NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 )) ? StringUtil.RTrim( AV29Reservado) : "0.00";
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					AV46InfoPagamentoItem.gxTpr_Valordesconto = (NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 )) ? StringUtil.RTrim( AV29Reservado) : "0.00";
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  12, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal = (NumberUtil.Val( AV29Reservado, ".") > Convert.ToDecimal( 0 )) ? StringUtil.RTrim( AV29Reservado) : "0.00";
					// After Valorfinal (63-74) come Codigobandeira 75-78, Codigoprodutorede 79-82
					// and Codigobandeirarede 83-86. The 15-character network control number
					// follows at 87-101.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeira = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoprodutorede = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirarede = GXt_char1;
					// The 15-character network control number fills Numerocontrolerede only when
					// the standard record left that field blank.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  15, out  GXt_char1) ;
					AV29Reservado = GXt_char1;
					if ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede), "") == 0 )
					{
						AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede = StringUtil.RTrim( AV29Reservado);
					}
					// Then come Codigotefterceiro 102-103, Codigoredeterceiro 104-111,
					// Codigobandeiraterceiro 112-119, Cnpjredeadquirente 120-133,
					// Numerocontroleredeadicional 134-165, Codigobandeirasefaz 166-169 and
					// Nomeportador 170-201.
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  2, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigotefterceiro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoredeterceiro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  8, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeiraterceiro = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  14, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Cnpjredeadquirente = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  32, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontroleredeadicional = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  4, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirasefaz = GXt_char1;
					new dtef_obtemvalorcampolog(context ).execute(  AV22LogTransacao, ref  AV28PosAtual,  32, out  GXt_char1) ;
					AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomeportador = GXt_char1;
					// A positive control number from the log replaces the NSU that the transaction
					// call returned.
					if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Numeronsu = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole;
					}
					// In this routine Sequenciaparcela is read only by the CDB and CCD branches. A
					// value that parses above zero becomes the payment number, so "02" gives 2.
					if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Numeropagamento = (short)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela, "."));
					}
					// In this routine Numerodocumento is read only by the CPF, DPF and CHQ
					// branches. A value that parses above zero becomes the item's identification.
					if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerodocumento, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Identificacao = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerodocumento;
					}
					// Defaults to 1 so that the division below never runs with a zero count.
					if ( AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas == 0 )
					{
						AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas = 1;
					}
					// Log amounts are in hundredths: "000000015000" gives 15000 / 100 = 150.00.
					// The final amount is used when positive; otherwise the amount from
					// Valororiginal is used.
					if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal, ".") > Convert.ToDecimal( 0 ) )
					{
						AV42ValorFormaPagamento = NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal, ".")/ 100;
					}
					else
					{
						AV42ValorFormaPagamento = NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Valororiginal, ".")/ 100;
						// Writes the derived amount back as Str(x, 12, 2). For example, 150
						// becomes "      150.00", 12 characters right-aligned. On the other branch
						// Valorfinal keeps the log's raw text.
						AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal = StringUtil.Str( AV42ValorFormaPagamento, 12, 2);
					}
					// The per-installment amount: 150.00 over 3 installments gives 50.00,
					// formatted the same way on the next line.
					AV42ValorFormaPagamento = AV42ValorFormaPagamento/ AV46InfoPagamentoItem.gxTpr_Quantidadeparcelas;
					AV46InfoPagamentoItem.gxTpr_Valorformapagamento = StringUtil.Str( AV42ValorFormaPagamento, 12, 2);
					// Only CNC records mark the item as a TEF cancellation. Every other record
					// type sets it to false.
					AV46InfoPagamentoItem.gxTpr_Cancelamentotef = ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CNC") == 0 );
					// CCR maps AV to 10, FL to 11, FA to 12 and anything else to 10. CDB maps AV
					// to 20, FL to 22 and anything else to 10. CCV is always 60. Every other
					// record type is 99.
					if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CCR") == 0 )
					{
						if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao, "AV") == 0 )
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "10";
						}
						else if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao, "FL") == 0 )
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "11";
						}
						else if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao, "FA") == 0 )
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "12";
						}
						else
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "10";
						}
					}
					else if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CDB") == 0 )
					{
						if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao, "AV") == 0 )
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "20";
						}
						else if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao, "FL") == 0 )
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "22";
						}
						else
						{
							AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "10";
						}
					}
					else if ( StringUtil.StrCmp(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro, "CCV") == 0 )
					{
						AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "60";
					}
					else
					{
						AV46InfoPagamentoItem.gxTpr_Codigotipotransacaotef = "99";
					}
					// Prefers the network authorization number. Falls back to Numeroautorizador8
					// only when that one is blank. If both are blank, the previous value on the
					// item stays.
					if ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede), "") != 0 )
					{
						AV46InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizacaorede;
					}
					else if ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8), "") != 0 )
					{
						AV46InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador8;
					}
					// The same positive document number is also copied into
					// Numerodocumentotransacao.
					if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerodocumento, ".") > Convert.ToDecimal( 0 ) )
					{
						AV46InfoPagamentoItem.gxTpr_Numerodocumentotransacao = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerodocumento;
					}
				}
				// Description lookups run for every successful status, whether or not the extended
				// log block ran above. Each lookup only fires for a code that parses above zero.
				S261 ();
				if (returnInSub) return;
				S271 ();
				if (returnInSub) return;
				S281 ();
				if (returnInSub) return;
				S291 ();
				if (returnInSub) return;
				// The network and administrator names copy the brand and operator descriptions. If
				// a lookup did not run, they copy whatever those description fields already held.
				AV46InfoPagamentoItem.gxTpr_Nomerede = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeira;
				AV46InfoPagamentoItem.gxTpr_Nomeadministradora = AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaooperadora;
				// For method 35, when the NSU-based return file name is blank or the file is
				// absent, the name switches to ULTIMO.PRN, but only if that file exists in the
				// response directory.
				if ( AV11Metodo == 35 )
				{
					GXt_char1 = "";
					new GeneXus.Programs.concatenapath(context ).execute(  StringUtil.Trim( AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),  StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno), out  GXt_char1) ;
					AV21File.Source = GXt_char1;
					if ( ( StringUtil.StrCmp(StringUtil.RTrim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno), "") == 0 ) || ( StringUtil.Len( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno) == 0 ) || ! AV21File.Exists() )
					{
						GXt_char1 = "";
						new GeneXus.Programs.concatenapath(context ).execute(  StringUtil.Trim( AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta),  "ULTIMO.PRN", out  GXt_char1) ;
						AV21File.Source = GXt_char1;
						if ( AV21File.Exists() )
						{
							AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno = "ULTIMO.PRN";
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills the authorizer and third-party network descriptions. Each code is parsed with Val
		/// and cast to int before the lookup, so "05" looks up 5.
		/// </summary>
		void S261( )
		{
			/* 'DESCOBRIRDESCRICAOTABELAS' Routine */
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador, ".") > Convert.ToDecimal( 0 ) )
			{
				// Lookups read the description text files through dtef_descricaoregistrotabela.
				// The authorizer and third-party network codes share TblREDES.txt.
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblREDES.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoautorizador = AV27DescricaoIdentificador;
			}
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoredeterceiro, ".") > Convert.ToDecimal( 0 ) )
			{
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblREDES.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoredeterceiro, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoredeterceiro = AV27DescricaoIdentificador;
			}
		}

		void S271( )
		{
			/* 'DESCOBRIRDESCRICAOOPERADORA' Routine */
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora, ".") > Convert.ToDecimal( 0 ) )
			{
				// Looks up the operator description in TblOPERADORAS.txt, only for a
				// Codigooperadora above zero.
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblOPERADORAS.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigooperadora, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaooperadora = AV27DescricaoIdentificador;
			}
		}

		void S281( )
		{
			/* 'DESCOBRIRDESCRICAOBANDEIRA' Routine */
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeira, ".") > Convert.ToDecimal( 0 ) )
			{
				// Four brand codes resolve against the same TblBANDEIRAS.txt.
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblBANDEIRAS.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeira, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeira = AV27DescricaoIdentificador;
			}
			// The network brand code goes through the same lookup. Each of the four codes is
			// checked and looked up on its own.
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirarede, ".") > Convert.ToDecimal( 0 ) )
			{
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblBANDEIRAS.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirarede, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeirarede = AV27DescricaoIdentificador;
			}
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeiraterceiro, ".") > Convert.ToDecimal( 0 ) )
			{
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblBANDEIRAS.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeiraterceiro, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeiraterceiro = AV27DescricaoIdentificador;
			}
			if ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirasefaz, ".") > Convert.ToDecimal( 0 ) )
			{
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblBANDEIRAS.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirasefaz, ".")),  0, out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeirasefaz = AV27DescricaoIdentificador;
			}
		}

		/// <summary>
		/// The product table is keyed by two numbers, the authorizer and the network product code,
		/// so both must parse above zero before it is read.
		/// </summary>
		void S291( )
		{
			/* 'DESCOBRIRDESCRICAOPRODUTOREDE' Routine */
			if ( ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador, ".") > Convert.ToDecimal( 0 ) ) && ( NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoprodutorede, ".") > Convert.ToDecimal( 0 ) ) )
			{
				new GeneXus.Programs.dtef_descricaoregistrotabela(context ).execute(  AV20ParametrosDoSistema,  "TblPRODREDES.txt",  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numeroautorizador, ".")),  (int)(NumberUtil.Val( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoprodutorede, ".")), out  AV27DescricaoIdentificador) ;
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoprodutorede = AV27DescricaoIdentificador;
			}
		}

		void S301( )
		{
			/* 'IDENTIFICACAOAUTOMACAOCOMERCIAL' Routine */
			AV30NomeAutomacao = StringUtil.PadR( "BeltaroDMSTEF", 20, " ");
			// The version text is cut to its first six characters, so "v02.00.01" becomes
			// "v02.00", and then padded to 20.
			AV31VersaoAutomacao = StringUtil.PadR( StringUtil.Substring( "v02.00.01", 1, 6), 20, " ");
			// The reserved field is "0" followed by 255 spaces, 256 characters in all.
			AV29Reservado = StringUtil.PadR( "0", 256, " ");
			// The return value of this call is not stored, so method 36 leaves the status as S111
			// set it.
			AV12DTEF.identificacaoautomacaocomercial( AV30NomeAutomacao,  AV31VersaoAutomacao,  AV29Reservado);
		}

		void S311( )
		{
			/* 'CONFIRMACARTAOCREDITO' Routine */
			S321 ();
			if (returnInSub) return;
			// The control number is left-padded with zeros to 6 digits: "57" becomes "000057".
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole, 6, "0");
			// The client's return replaces the item's status. The sale's own status from the
			// earlier run is overwritten.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.confirmacartaocredito(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole));
		}

		/// <summary>
		/// Same steps as S311, using the debit confirmation call.
		/// </summary>
		void S331( )
		{
			/* 'CONFIRMACARTAODEBITO' Routine */
			S321 ();
			if (returnInSub) return;
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole, 6, "0");
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.confirmacartaodebito(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole));
		}

		/// <summary>
		/// Same steps as S311, using the voucher confirmation call.
		/// </summary>
		void S341( )
		{
			/* 'CONFIRMACARTAOVOUCHER' Routine */
			S321 ();
			if (returnInSub) return;
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole, 6, "0");
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.confirmacartaovoucher(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole));
		}

		void S351( )
		{
			/* 'FINALIZATRANSACAO' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: FinalizaTransacao - Inicio" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// Response files are removed before the client is told to finalize the transaction.
			S321 ();
			if (returnInSub) return;
			// The finalize return overwrites the item's status, after the response files have been
			// handled.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status = (short)(AV12DTEF.finalizatransacao());
			AV8TextoLog = "[" + AV49Pgmname + "]: FinalizaTransacao - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Backs up and deletes the full and reduced return files named on the item. In a confirm
		/// or finalize run S161 does not run, so these names must still be on the item the caller
		/// passes in from the sale run.
		/// </summary>
		void S321( )
		{
			/* 'EXCLUIRARQUIVOS' Routine */
			if ( ( StringUtil.StrCmp(StringUtil.RTrim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno), "") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno), "R") == 0 ) )
			{
			}
			else
			{
				AV8TextoLog = "[" + AV49Pgmname + "]: Excluindo arquivo [" + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno) + "]....." + "";
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				GXt_char1 = "";
				// Joins the response directory and the trimmed name into the path of the file to
				// back up and delete.
				new GeneXus.Programs.concatenapath(context ).execute(  AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta,  StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno), out  GXt_char1) ;
				AV21File.Source = GXt_char1;
				// Each file is backed up through S361 before it is deleted. An absent file is only
				// logged.
				if ( AV21File.Exists() )
				{
					S361 ();
					if (returnInSub) return;
					// Delete runs only after S361 has copied the file. S361 works on this same
					// AV21File and its current source.
					AV21File.Delete();
				}
				else
				{
					AV8TextoLog = "[" + AV49Pgmname + "]: Arquivo [" + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno) + "], não encontrado. Já foi excluído anteriormente...." + "";
					new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				}
			}
			// The reduced return file is handled independently of the full one, with the same
			// backup-then-delete order.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno)) )
			{
				AV8TextoLog = "[" + AV49Pgmname + "]: Excluindo arquivo [" + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno) + "]....." + "";
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				GXt_char1 = "";
				new GeneXus.Programs.concatenapath(context ).execute(  AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta,  AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno, out  GXt_char1) ;
				AV21File.Source = GXt_char1;
				if ( AV21File.Exists() )
				{
					S361 ();
					if (returnInSub) return;
					AV21File.Delete();
				}
				else
				{
					AV8TextoLog = "[" + AV49Pgmname + "]: Arquivo [" + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoreduzretorno) + "], não encontrado. Já foi excluído anteriormente...." + "";
					new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				}
			}
		}

		/// <summary>
		/// Called only from S111, after the client's initialization returned 0.
		/// </summary>
		void S131( )
		{
			/* 'ATUALIZATABELASDTEF' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelasDTEF - Inicio" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// Table types 1, 2, 3 and 5 are refreshed in that order. S371 maps only these four to
			// file names.
			AV37DTEF_TipoTabela = 1;
			S371 ();
			if (returnInSub) return;
			AV37DTEF_TipoTabela = 2;
			S371 ();
			if (returnInSub) return;
			AV37DTEF_TipoTabela = 3;
			S371 ();
			if (returnInSub) return;
			AV37DTEF_TipoTabela = 5;
			S371 ();
			if (returnInSub) return;
			AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelasDTEF - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Fetches one description table, chosen by AV37DTEF_TipoTabela, from the client into the
		/// backup directory.
		/// </summary>
		void S371( )
		{
			/* 'ATUALIZATABELADTEF' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelaDTEF - Inicio" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// A type outside 1, 2, 3 and 5 leaves AV38DescTabela as it was.
			if ( AV37DTEF_TipoTabela == 1 )
			{
				AV38DescTabela = "TblREDES.txt";
			}
			else if ( AV37DTEF_TipoTabela == 2 )
			{
				AV38DescTabela = "TblOPERADORAS.txt";
			}
			else if ( AV37DTEF_TipoTabela == 3 )
			{
				AV38DescTabela = "TblBANDEIRAS.txt";
			}
			else if ( AV37DTEF_TipoTabela == 5 )
			{
				AV38DescTabela = "TblPRODREDES.txt";
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelaDTEF - Tabela = " + StringUtil.Trim( AV38DescTabela) + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// GXt_char1 is an out parameter of concatenapath, so the value assigned to it first is
			// not read.
			GXt_char1 = AV24NomeArquivoDes;
			new GeneXus.Programs.concatenapath(context ).execute(  AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup,  AV38DescTabela, out  GXt_char1) ;
			AV24NomeArquivoDes = GXt_char1;
			AV21File.Source = AV24NomeArquivoDes;
			// A table is fetched only when its copy is absent from the backup directory. Once
			// copied there, it is not fetched again.
			if ( ! AV21File.Exists() )
			{
				// The control buffer is reset to six spaces before each table fetch, because
				// transaction routines use the same field.
				AV14NumeroControle = StringUtil.Space( 6);
				AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelaDTEF - Buscando tabela" + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				// The client gets the table type and returns a status. Only status 0 leads to the
				// copy below.
				AV13Status = (short)(AV12DTEF.buscatabeladtef(AV37DTEF_TipoTabela, ref  AV14NumeroControle));
				AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelaDTEF - Retorno = " + StringUtil.Trim( StringUtil.Str( AV13Status, 2, 0)) + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				if ( AV13Status == 0 )
				{
					// The client leaves the table in the response directory, named by control
					// number and PDV: control "57" on PDV 1 gives "000057.001". It is copied into
					// the backup directory under the table's name, and then the response copy is
					// deleted.
					AV23NomeArquivoOri = StringUtil.PadL( StringUtil.Trim( AV14NumeroControle), 6, "0") + "." + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV20ParametrosDoSistema.gxTpr_Numeropdv_dtef, 3, 0)), 3, "0") + "";
					GXt_char1 = AV23NomeArquivoOri;
					new GeneXus.Programs.concatenapath(context ).execute(  AV20ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Resposta,  AV23NomeArquivoOri, out  GXt_char1) ;
					AV23NomeArquivoOri = GXt_char1;
					// AV21File is repointed from the backup destination to the produced file in
					// the response directory before the copy.
					AV21File.Source = AV23NomeArquivoOri;
					AV21File.Copy(AV24NomeArquivoDes);
					AV21File.Delete();
					// The log text uses the table type's domain description.
					AV8TextoLog = "[" + AV49Pgmname + "]: " + "Atualizada " + StringUtil.Trim( gxdomaindtef_tipotabela.getDescription( context,AV37DTEF_TipoTabela)) + " do D-TEF";
				}
				else
				{
					// On a failed fetch nothing is copied, so the next initialization tries again.
					AV8TextoLog = "[" + AV49Pgmname + "]: " + "ERRO ao buscar " + StringUtil.Trim( gxdomaindtef_tipotabela.getDescription( context,AV37DTEF_TipoTabela)) + " do D-TEF";
				}
				// Written for both outcomes, since each branch above only builds the text.
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: AtualizaTabelaDTEF - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		void S121( )
		{
			/* 'VERIFICADPOSINSTALADO' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: VerificaDPOSInstalado - Inicio" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// Installed means DPOS.INI exists in C:\Windows and either C:\DPOS3x25 or C:\DPOS8
			// exists.
			AV43DTEFInstalado = true;
			AV21File.Source = "C:\\Windows\\DPOS.INI";
			AV8TextoLog = "[" + AV49Pgmname + "]: VerificaDPOSInstalado - C:\\Windows\\DPOS.INI" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			if ( ! AV21File.Exists() )
			{
				AV43DTEFInstalado = false;
			}
			else
			{
				// C:\DPOS3x25 is tried first, and C:\DPOS8 only when the first directory is
				// absent.
				AV44Directory.Source = "C:\\DPOS3x25";
				AV8TextoLog = "[" + AV49Pgmname + "]: VerificaDPOSInstalado - C:\\DPOS3x25" + "" ;
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				if ( ! AV44Directory.Exists() )
				{
					AV44Directory.Source = "C:\\DPOS8";
					AV8TextoLog = "[" + AV49Pgmname + "]: VerificaDPOSInstalado - C:\\DPOS8" + "" ;
					new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
					if ( ! AV44Directory.Exists() )
					{
						AV43DTEFInstalado = false;
					}
				}
			}
			// Shown to the operator as well as logged; the keyboard call with false comes first,
			// as in S161.
			if ( ! AV43DTEFInstalado )
			{
				AV8TextoLog = "Instalação do D-TEF incorreta! Verifique a instalação." + "";
				new GeneXus.Programs.travardestravarteclado(context ).execute(  false) ;
				com.genexus.GXutil.msg( this, StringUtil.Trim( AV8TextoLog));
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: VerificaDPOSInstalado - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Copies AV21File, the file S321 is about to delete, into the backup directory. The source
		/// is left in place for S321 to delete.
		/// </summary>
		void S361( )
		{
			AV8TextoLog = "[" + AV49Pgmname + "]: Realizando backup do arquivo de resposta [" + AV21File.GetAbsoluteName() + "]" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			GXt_char1 = "";
			// Backups go to C:\BeltaroDMSTEF\Backup, created on first use.
			new GeneXus.Programs.concatenapath(context ).execute(  "C:\\BeltaroDMSTEF",  "Backup", out  GXt_char1) ;
			AV44Directory.Source = GXt_char1;
			if ( ! AV44Directory.Exists() )
			{
				// Create runs only when the directory is absent, so later calls reuse it.
				AV44Directory.Create();
			}
			// ULTIMO.PRN is saved as ULTIMO_<NSU>.PRN, e.g. NSU "000123" gives ULTIMO_000123.PRN,
			// so backups from different transactions get distinct names. Other files keep their
			// own names.
			if ( StringUtil.StrCmp(AV21File.GetName(), "ULTIMO.PRN") == 0 )
			{
				AV24NomeArquivoDes = "ULTIMO_" + StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Numeronsu) + ".PRN";
				GXt_char1 = AV24NomeArquivoDes;
				new GeneXus.Programs.concatenapath(context ).execute(  AV44Directory.GetAbsoluteName(),  AV24NomeArquivoDes, out  GXt_char1) ;
				AV24NomeArquivoDes = GXt_char1;
			}
			else
			{
				GXt_char1 = AV24NomeArquivoDes;
				new GeneXus.Programs.concatenapath(context ).execute(  AV44Directory.GetAbsoluteName(),  AV21File.GetName(), out  GXt_char1) ;
				AV24NomeArquivoDes = GXt_char1;
			}
			// Copy uses the source that S321 set on AV21File. AV44Directory, shared with S121, was
			// repointed to the backup folder above.
			AV21File.Copy(AV24NomeArquivoDes);
		}

		void S141( )
		{
			AV8TextoLog = "[" + AV49Pgmname + "]: VersaoDPOS - Início" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// The version is read from the client only while the parameters hold none. The value
			// is stored in ParametrosDoSistema, which goes back to the caller by ref, so later
			// runs reuse it.
			if ( StringUtil.StrCmp(StringUtil.Trim( AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef), "") == 0 )
			{
				AV8TextoLog = "[" + AV49Pgmname + "]: VersaoDPOS - Verificando a versão pela primeira vez" + "";
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				// A 35-character buffer that the client fills by ref. The result is then passed
				// through somentenumero with "." before it is stored.
				AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef = StringUtil.Space( 35);
				GXt_char1 = AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef;
				AV12DTEF.versaodpos(ref  GXt_char1);
				AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef = GXt_char1;
				GXt_char1 = "";
				new GeneXus.Programs.somentenumero(context ).execute(  AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef, ".", out  GXt_char1) ;
				AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef = GXt_char1;
			}
			// Every run copies the cached version onto the item, and S381 and S401 compare against
			// this copy.
			AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Versao = AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef;
			AV8TextoLog = "[" + AV49Pgmname + "]: VersaoDPOS - Fim - Versão = [" + StringUtil.Trim( AV20ParametrosDoSistema.gxTpr_Versaodpos_dtef) + "]" + "";
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Resolves the undo mode. It reads the version through S141 and, only while the mode is 9,
		/// chooses 0 or 1 from it. The choice is stored on the parameters for later runs.
		/// </summary>
		void S381( )
		{
			/* 'VERIFICARNOVOFLUXODEFINIDODPOS' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: VerifNovoFluxoConfDesfazConfirmDesfaz - Início" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			S141 ();
			if (returnInSub) return;
			if ( AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef == 9 )
			{
				AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef = (short)((StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Versao), "8.22.02.07") < 0 ) ? 0 : 1);
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: VerifNovoFluxoConfDesfazConfirmDesfaz - Fim" + " - Modo desfazimento = [" + StringUtil.Str( AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef, 1, 0) + " - " + gxdomainmododesfazimentodtef.getDescription( context, AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef) + "]";
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		void S391( )
		{
			/* 'DESFAZCARTAO' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: DesfazCartao - Início" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// The undo call runs only in mode 1; in any other mode this routine only logs. The
			// status on the item is not updated here.
			if ( AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef == 1 )
			{
				AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = StringUtil.PadL( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole, 6, "0");
				AV8TextoLog = "[" + AV49Pgmname + "]: NumeroControle: " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole + "";
				new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
				AV12DTEF.desfazcartao(AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole);
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: DesfazCartao - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		void S401( )
		{
			/* 'CONFIGURAMODODESFAZIMENTO' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: ConfiguraModoDesfazimento - Início" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			if ( StringUtil.StrCmp(StringUtil.Trim( AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Versao), "8.22.02.07") >= 0 )
			{
				AV12DTEF.configuramododesfazimento(AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef);
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: ConfiguraModoDesfazimento - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		void S411( )
		{
			/* 'DEFINEPARAMETROTRANSACAOQUEDAENERGIA' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: DefineParametroTransacaoQuedaEnergia - Início" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
			// Transaction parameter 1021 is set to "1" only in mode 1.
			if ( AV20ParametrosDoSistema.gxTpr_Mododesfazimento_dtef == 1 )
			{
				AV12DTEF.defineparametrotransacao(1021, "1", 1);
			}
			AV8TextoLog = "[" + AV49Pgmname + "]: DefineParametroTransacaoQuedaEnergia - Fim" + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Writes the credit inputs on one line, with fields separated by " | ", after all padding
		/// and defaults are applied.
		/// </summary>
		void S191( )
		{
			/* 'GRAVALOG_ENTRADA_CARTAOCREDITO' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: Entrada: ValorTransacao= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao + " | TipoOperacao= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao + " | QuantidadeParcelas= " + AV33QuantidadeParcelas + " | ValorParcela= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela + " | ValorTaxaServico= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico + " | PermiteAlteracaoVenda= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		/// <summary>
		/// Same as S191 for debit, with the installment sequence and debit date added.
		/// </summary>
		void S221( )
		{
			/* 'GRAVALOG_ENTRADA_CARTAODEBITO' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: Entrada: ValorTransacao= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao + " | TipoOperacao= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao + " | QuantidadeParcelas= " + AV33QuantidadeParcelas + " | SequenciaParcela=" + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Sequenciaparcela + " | DataDebito= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Datadebito + " | ValorParcela= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorparcela + " | ValorTaxaServico= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico + " | PermiteAlteracaoVenda= " + AV46InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		void S201( )
		{
			/* 'GRAVALOG_SAIDA' Routine */
			AV8TextoLog = "[" + AV49Pgmname + "]: Saida: StatusTransacao= " + AV46InfoPagamentoItem.gxTpr_Statustransacao + " | NumeroCupom= " + AV46InfoPagamentoItem.gxTpr_Numerocupom + " | NumeroNSU =" + AV46InfoPagamentoItem.gxTpr_Numeronsu + "" ;
			new GeneXus.Programs.gerarlog(context ).execute(  AV8TextoLog) ;
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL ;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Connections are closed only for a standalone instance; exitApplication() runs in
			// every case.
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		/// <summary>
		/// No cursors are opened in this class, so there is nothing to close.
		/// </summary>
		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets every working string and file handle, so a reused instance carries no values from
		/// an earlier run. The method code, parameters and item are set by execute before this call
		/// and are left alone.
		/// </summary>
		public override void initialize( )
		{
			AV8TextoLog = "";
			AV49Pgmname = "";
			// A new SdtDTEF is created on every run. The payment item is not created here; it must
			// come from the caller.
			AV12DTEF = new SdtDTEF(context);
			AV14NumeroControle = "";
			AV29Reservado = "";
			AV33QuantidadeParcelas = "";
			// AV21File is one handle shared by S121, S161, S171, S321 and S371, and each of them
			// sets Source before using it. S361 reads the source that S321 left on it.
			AV21File = new GxFile("");
			AV17Texto = "";
			AV18Chave = "";
			AV19Valor = "";
			AV22LogTransacao = "";
			AV27DescricaoIdentificador = "";
			AV30NomeAutomacao = "";
			AV31VersaoAutomacao = "";
			AV38DescTabela = "";
			AV24NomeArquivoDes = "";
			AV23NomeArquivoOri = "";
			// AV44Directory is shared in the same way by S121 and S361.
			AV44Directory = new GxDirectory("");
			GXt_char1 = "";
			/* GeneXus formulas. */
			AV49Pgmname = "ControleDPOSDLLTef";
			// Used as the prefix of every log line written by this class.
			AV49Pgmname = "ControleDPOSDLLTef";
			context.Gx_err = 0;
		}

		/// <summary>
		/// The method code set by execute. Besides the dispatch, S171 checks it for 35.
		/// </summary>
		private short AV11Metodo ;
		private short AV15Retorno ;
		private short GXt_int2 ;
		private short AV16PosSep ;
		/// <summary>
		/// A 1-based cursor into AV22LogTransacao. It is passed by ref to each field read and
		/// starts at 1 for each record.
		/// </summary>
		private short AV28PosAtual ;
		private short AV37DTEF_TipoTabela ;
		private short AV13Status ;
		/// <summary>
		/// The payment amount in currency units, after the log's hundredths are divided by 100 and
		/// then by the installment count.
		/// </summary>
		private decimal AV42ValorFormaPagamento ;
		private String AV49Pgmname ;
		private String AV14NumeroControle ;
		private String AV33QuantidadeParcelas ;
		private String AV17Texto ;
		private String AV18Chave ;
		private String GXt_char1 ;
		private bool AV45GerarLogInfoPagto ;
		/// <summary>
		/// The early-exit flag. In this class it is set only in S111, and it is checked after every
		/// routine call.
		/// </summary>
		private bool returnInSub ;
		private bool AV43DTEFInstalado ;
		private String AV8TextoLog ;
		/// <summary>
		/// Holds the reserved field sent to the client. While parsing, it also receives the fields
		/// that are read only to advance the cursor.
		/// </summary>
		private String AV29Reservado ;
		private String AV19Valor ;
		private String AV22LogTransacao ;
		private String AV27DescricaoIdentificador ;
		private String AV30NomeAutomacao ;
		private String AV31VersaoAutomacao ;
		private String AV38DescTabela ;
		private String AV24NomeArquivoDes ;
		private String AV23NomeArquivoOri ;
		private SdtParametrosDoSistema aP0_ParametrosDoSistema ;
		/// <summary>
		/// executeUdp passes this field by ref to execute, after setting it to a new item.
		/// </summary>
		private SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ;
		private GxFile AV21File ;
		private GxDirectory AV44Directory ;
		private SdtDTEF AV12DTEF ;
		private SdtInfoPagamento_InfoPagamentoItem AV46InfoPagamentoItem ;
		/// <summary>
		/// The parameters object shared with the caller. S141 and S381 write the cached version and
		/// the undo mode into it.
		/// </summary>
		private SdtParametrosDoSistema AV20ParametrosDoSistema ;
	}

}
