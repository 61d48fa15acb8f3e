/*
 * Prints the receipt copies of one approved payment in a modal wait window and hands the outcome
 * back to the caller as an out string. execute stores the system parameters and payment item, then
 * start() leads to GXStart and E12V042. E12V042 logs, may look up a TEF backup identification,
 * sets up the printer and runs S112, which chooses the copy lists to print. Each line goes through
 * S132, S142 and S152, which pass data through the fields AV18Texto, AV20TipoDeErro and the line
 * counter rather than through parameters. Depending on the printer's Marca, a line goes straight
 * to the AV5DLLBematech or AV6DLLDaruma wrapper, or is added to a text image that is printed at
 * the end of each pass.
 */
using System;

using GeneXus;

using GeneXus.Application;

using GeneXus.Data.NTier;

using GeneXus.Metadata;

using GeneXus.Utils;

using GeneXus.Windows;

namespace GeneXus.Programs
{
	/// <summary>
	/// Modal GXWorkpanel whose window size, title and flags come from the getter overrides below;
	/// all of its work starts from GXStart, without waiting for user input.
	/// </summary>
	public class imprimirviastef : com.genexus.ui.GXWorkpanel
	{
		/// <summary>
		/// Used when the panel runs as the main program: it builds its own GxContext, loads the
		/// data stores and applies the theme, and IsMain = true makes cleanup close that context's
		/// connections.
		/// </summary>
		public imprimirviastef( int hnd ,  com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true ;
			context.SetDefaultTheme( "GeneXusXEv2" );
		}

		/// <summary>
		/// Used when another program calls this one: the caller's context is shared, so IsMain is
		/// false and cleanup leaves those connections open.
		/// </summary>
		public imprimirviastef( IGxContext context ) : base(-1, null)
		{
			this.context = context;
			IsMain = false ;
		}

		public imprimirviastef( IGxContext context ,
                           int hnd ,
                           com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			this.context = context;
			IsMain = false ;
		}

		public override String getObjectName( )
		{
			return "ImprimirViasTEF" ;
		}

		public override String getFrmTitle( )
		{
			return "Aguarde" ;
		}

		public override com.genexus.ui.GXMenuBar getMenuBar( )
		{
			return null ;
		}

		public override int getFrmTop( )
		{
			return 0 ;
		}

		public override int getFrmLeft( )
		{
			return 0 ;
		}

		public override int getFrmWidth( )
		{
			return 431 ;
		}

		public override int getFrmHeight( )
		{
			return 121 ;
		}

		public override String getHelpId( )
		{
			return "HLP_ImprimirViasTEF.htm";
		}

		public override int getFrmBackground( )
		{
			return com.genexus.uifactory.UIFactory.getColor( 15) ;
		}

		public override int getFrmForeground( )
		{
			return com.genexus.uifactory.UIFactory.getColor( 8) ;
		}

		public override bool isMainProgram( )
		{
			return IsMain ;
		}

		public override bool isModal( )
		{
			return true ;
		}

		protected bool hasDBAccess( )
		{
			return false ;
		}

		public override int getRefreshTimeout( )
		{
			return 0 ;
		}

		public override bool getRefreshTimeoutAlways( )
		{
			return true ;
		}

		public override bool getPaintAfterStart( )
		{
			return false ;
		}

		public override int getBorderStyle( )
		{
			return 1;
		}

		public override bool getMaxButton( )
		{
			return false ;
		}

		public override bool getMinButton( )
		{
			return false ;
		}

		public override bool getCtrlBox( )
		{
			return true ;
		}

		public override bool getShowInTaskbar( )
		{
			return false ;
		}

		public override String getFormIcon( )
		{
			return "" ;
		}

		public override bool getAutocenter( )
		{
			return true ;
		}

		public override bool hasStatusBar( )
		{
			return true ;
		}

		/// <summary>
		/// The parameters are copied to fields before start() so the event routines can read them;
		/// AV20TipoDeErro is reset to empty and read back after start() returns, so the caller gets
		/// the value the print loop in S112 ended with.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                           SdtInfoPagamento_InfoPagamentoItem aP1_InfoPagamentoItem ,
                           out String aP2_TipoDeErro )
		{
			this.AV14ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV24InfoPagamentoItem = aP1_InfoPagamentoItem;
			this.AV20TipoDeErro = "" ;
			executePrivate();
			aP2_TipoDeErro=this.AV20TipoDeErro;
		}

		private void executePrivate( )
		{
			start();
		}

		public override void standAlone( )
		{
			E11V042( ) ;
		}

		public override void GXRefresh( )
		{
			ControlsToVariables() ;
			GXRefreshCommand( ) ;
		}

		protected void GXRefreshCommand( )
		{
			standAlone( ) ;
			VariablesToControls() ;
		}

		/// <summary>
		/// returnInSub is checked after the start routine so that an early exit from a subroutine
		/// still reaches cleanup.
		/// </summary>
		public override void GXStart( )
		{
			E12V042 ();
			if (returnInSub)
			{
				if ( canCleanup() )
				{
					returnInSub = true;
					cleanup();
				}
				return;
			}
		}

		protected void E12V042( )
		{
			/* Start Routine */
			eventNoLevelContext( ) ;
			AV19TextoLog = "[" + AV27Pgmname + "]: Inicio";
			args = new Object[] {AV19TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, base.context}, "execute", args);
			lblLblmsgimpressora.setCaption( "");
			lblLblmsgusuario.setCaption( "");
			base.context.msgStatus( "");
			setTop( 0) ;
			// A backup identification is fetched only for managers other than D_TEF_DLL;
			// tratarcontroleimpressaocomprovantetef uses AV7IdentificacaoTEF under that same
			// condition.
			if ( StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
			{
				GXt_char1 = AV7IdentificacaoTEF;
				args = new Object[] {AV24InfoPagamentoItem, GXt_char1} ;
				ClassLoader.Execute("tef","GeneXus.Programs.identificararquivobackuptef", new Object[] {context, remoteHandle, base.context}, "execute", args);
				// The called program returns its output in args[1]; if the array comes back null
				// or with another length, GXt_char1 keeps its earlier value, which starts empty.
				if ( ( args != null ) && ( args.Length == 2 ) )
				{
					GXt_char1 = (String)(args[1]) ;
				}
				AV7IdentificacaoTEF = GXt_char1;
			}
			// The printer is set up before S112 sends the first line.
			args = new Object[] {AV14ParametrosDoSistema.gxTpr_Impressora, false} ;
			ClassLoader.Execute("impressora","GeneXus.Programs.inicializarimpressora", new Object[] {context, remoteHandle, base.context}, "execute", args);
			/* Execute user subroutine: 'IMPRIMIR.VIAS' */
			S112 ();
			if (returnInSub)
			{
				if ( canCleanup() )
				{
					returnInSub = true;
					cleanup();
				}
				return;
			}
			AV19TextoLog = "[" + AV27Pgmname + "]: Fim";
			args = new Object[] {AV19TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, base.context}, "execute", args);
			// Cleanup runs after the closing log entry, so resources are released once printing
			// has finished.
			if ( canCleanup() )
			{
				returnInSub = true;
				cleanup();
			}
		}

		protected void S112( )
		{
			/* 'IMPRIMIR.VIAS' Routine */
			lblLblmsgusuario.setCaption( "Transação aprovada. Imprimindo...");
			lblLblmsgimpressora.setCaption( "");
			base.context.msgStatus( "");
			// The line counter and the TEF registration flag are reset only once, before the loop,
			// so a retry pass keeps counting and does not register the start again.
			AV21TotLinhasImpressas = 0;
			AV11JaRegistrouInicImpTEF = false;
			while ( true )
			{
				// The image buffer and status text are cleared on every pass, so a retry pass
				// rebuilds the Marca 2 text from the start.
				AV8ImagemComprovante = "";
				AV13MsgInfStatus = "";
				// A pass that prints no line ends "OK".
				AV20TipoDeErro = "OK";
				// Only the transaction types CRT, DEB, CVO and CRE count as card transactions; ADM
				// and any other type do not.
				AV23HeCartao = ( (StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CRT")==0) || (StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "DEB")==0) || (StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CVO")==0) || (StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "CRE")==0) );
				if ( (AV23HeCartao) && ( (AV24InfoPagamentoItem.gxTpr_Qtditenscupomreduzido > 0) ) )
				{
					AV10IniciarImpressao = true;
					// The outer while starts the copy again from its first line whenever S142 sets
					// AV10IniciarImpressao; the inner loop walks the collection by 1-based Item
					// index and stops early on ERRO or on that restart request.
					while ( AV10IniciarImpressao )
					{
						AV10IniciarImpressao = false;
						AV28GXV1 = 1;
						while ( AV28GXV1 <= AV24InfoPagamentoItem.gxTpr_Viacupomreduzido.Count )
						{
							AV18Texto = ((String)AV24InfoPagamentoItem.gxTpr_Viacupomreduzido.Item(AV28GXV1));
							/* Execute user subroutine: 'REALIZAR.IMPRESSAO' */
							S132 ();
							if (returnInSub) return;
							if ( ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") == 0 ) || AV10IniciarImpressao )
							{
								if (true) break;
							}
							AV28GXV1 = AV28GXV1+1;
						}
					}
				}
				// The customer copy or single copy is printed instead of the reduced coupon when
				// the type is not a card type or the reduced count is zero. Example: DEB with
				// Qtditenscupomreduzido 0 and Qtditensviacliente 2 prints Viaclientecomprovante,
				// and ADM takes this path even when it has a reduced count.
				if ( ! ( AV23HeCartao && ( AV24InfoPagamentoItem.gxTpr_Qtditenscupomreduzido != 0 ) ) )
				{
					if ( AV24InfoPagamentoItem.gxTpr_Qtditensviacliente > 0 )
					{
						AV10IniciarImpressao = true;
						while ( AV10IniciarImpressao )
						{
							AV10IniciarImpressao = false;
							AV29GXV2 = 1;
							while ( AV29GXV2 <= AV24InfoPagamentoItem.gxTpr_Viaclientecomprovante.Count )
							{
								AV18Texto = ((String)AV24InfoPagamentoItem.gxTpr_Viaclientecomprovante.Item(AV29GXV2));
								/* Execute user subroutine: 'REALIZAR.IMPRESSAO' */
								S132 ();
								if (returnInSub) return;
								if ( ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") == 0 ) || AV10IniciarImpressao )
								{
									if (true) break;
								}
								AV29GXV2 = AV29GXV2+1;
							}
						}
					}
					else
					{
						// When Qtditensviacliente is zero or negative, Viaunicacomprovante is
						// printed as the customer copy.
						AV10IniciarImpressao = true;
						while ( AV10IniciarImpressao )
						{
							AV10IniciarImpressao = false;
							AV30GXV3 = 1;
							while ( AV30GXV3 <= AV24InfoPagamentoItem.gxTpr_Viaunicacomprovante.Count )
							{
								AV18Texto = ((String)AV24InfoPagamentoItem.gxTpr_Viaunicacomprovante.Item(AV30GXV3));
								/* Execute user subroutine: 'REALIZAR.IMPRESSAO' */
								S132 ();
								if (returnInSub) return;
								if ( ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") == 0 ) || AV10IniciarImpressao )
								{
									if (true) break;
								}
								AV30GXV3 = AV30GXV3+1;
							}
						}
					}
				}
				// The establishment copy is printed only after a pass that ended OK, and only for
				// managers other than D_TEF_DLL and SITEF; for those two managers the receipt
				// stops after the first copy.
				if ( ( StringUtil.StrCmp(AV20TipoDeErro, "OK") == 0 ) && ! ( (StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL")==0) || (StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF")==0) ) )
				{
					if ( ! ( ( AV24InfoPagamentoItem.gxTpr_Qtditensviaestabelec <= 0 ) && ( (StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL")==0) || (StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF")==0) ) ) )
					{
						/* Execute user subroutine: 'PULAR.LINHAS' */
						S122 ();
						if (returnInSub) return;
						// With no establishment items, the single copy is printed a second time as
						// the establishment copy.
						if ( AV24InfoPagamentoItem.gxTpr_Qtditensviaestabelec > 0 )
						{
							AV10IniciarImpressao = true;
							while ( AV10IniciarImpressao )
							{
								AV10IniciarImpressao = false;
								AV31GXV4 = 1;
								while ( AV31GXV4 <= AV24InfoPagamentoItem.gxTpr_Viaestabeleccomprovante.Count )
								{
									AV18Texto = ((String)AV24InfoPagamentoItem.gxTpr_Viaestabeleccomprovante.Item(AV31GXV4));
									/* Execute user subroutine: 'REALIZAR.IMPRESSAO' */
									S132 ();
									if (returnInSub) return;
									if ( ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") == 0 ) || AV10IniciarImpressao )
									{
										if (true) break;
									}
									AV31GXV4 = AV31GXV4+1;
								}
							}
						}
						else
						{
							AV10IniciarImpressao = true;
							while ( AV10IniciarImpressao )
							{
								AV10IniciarImpressao = false;
								AV32GXV5 = 1;
								while ( AV32GXV5 <= AV24InfoPagamentoItem.gxTpr_Viaunicacomprovante.Count )
								{
									AV18Texto = ((String)AV24InfoPagamentoItem.gxTpr_Viaunicacomprovante.Item(AV32GXV5));
									/* Execute user subroutine: 'REALIZAR.IMPRESSAO' */
									S132 ();
									if (returnInSub) return;
									if ( ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") == 0 ) || AV10IniciarImpressao )
									{
										if (true) break;
									}
									AV32GXV5 = AV32GXV5+1;
								}
							}
						}
					}
				}
				// The guillotine runs only when the pass did not end in ERRO and at least one line
				// was accepted; AV21TotLinhasImpressas counts across all passes.
				if ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") != 0 )
				{
					if ( AV21TotLinhasImpressas > 0 )
					{
						args = new Object[] {AV14ParametrosDoSistema.gxTpr_Impressora} ;
						ClassLoader.Execute("impressora","GeneXus.Programs.acionarguilhotinaimpressora", new Object[] {context, remoteHandle, base.context}, "execute", args);
					}
				}
				// For Marca 2, lines were only collected in AV8ImagemComprovante, so the whole
				// pass is printed here as one text. imprimirwindowspadraoviatef gets the full
				// parameters when Diretoimpressorapadrao is "S" or a Windows printer description
				// is set; otherwise imprimirwindowsviatef gets only the text.
				if ( AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Marca == 2 )
				{
					// travardestravarteclado is called with false before the printing call and
					// with true after it.
					args = new Object[] {false} ;
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, base.context}, "execute", args);
					if ( StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao, "S") == 0 )
					{
						args = new Object[] {AV14ParametrosDoSistema, AV8ImagemComprovante} ;
						ClassLoader.Execute("procedures","GeneXus.Programs.imprimirwindowspadraoviatef", new Object[] {context, remoteHandle, base.context}, "execute", args);
					}
					else if ( StringUtil.StrCmp(StringUtil.Trim( AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows), "") != 0 )
					{
						args = new Object[] {AV14ParametrosDoSistema, AV8ImagemComprovante} ;
						ClassLoader.Execute("procedures","GeneXus.Programs.imprimirwindowspadraoviatef", new Object[] {context, remoteHandle, base.context}, "execute", args);
					}
					else
					{
						args = new Object[] {AV8ImagemComprovante} ;
						ClassLoader.Execute("tef","GeneXus.Programs.imprimirwindowsviatef", new Object[] {context, remoteHandle, base.context}, "execute", args);
					}
					args = new Object[] {true} ;
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, base.context}, "execute", args);
					AV15Retorno = (short)((int)(GXUtil.Sleep(2)));
				}
				AV22TransacaoADM = StringUtil.StrCmp(AV24InfoPagamentoItem.gxTpr_Tipotransacao, "ADM") == 0;
				lblLblmsgimpressora.setCaption( "");
				((com.genexus.uifactory.IComponent)lblLblmsgimpressora).repaint();
				// OK and ERRO show a message, pause two seconds and leave the loop. RETENTAR shows
				// a message, pauses one second and runs a whole new pass. Any other value also
				// starts a new pass, with no message.
				if ( StringUtil.StrCmp(AV20TipoDeErro, "OK") == 0 )
				{
					lblLblmsgusuario.setCaption( "Operação concluída!");
					((com.genexus.uifactory.IComponent)lblLblmsgusuario).repaint();
					base.context.msgStatus( lblLblmsgusuario.getCaption());
					AV15Retorno = (short)((int)(GXUtil.Sleep(2)));
					if (true) break;
				}
				else if ( StringUtil.StrCmp(AV20TipoDeErro, "ERRO") == 0 )
				{
					lblLblmsgusuario.setCaption( "Impressão não foi concluída com sucesso!");
					((com.genexus.uifactory.IComponent)lblLblmsgusuario).repaint();
					base.context.msgStatus( lblLblmsgusuario.getCaption());
					AV15Retorno = (short)((int)(GXUtil.Sleep(2)));
					if (true) break;
				}
				else if ( StringUtil.StrCmp(AV20TipoDeErro, "RETENTAR") == 0 )
				{
					lblLblmsgusuario.setCaption( "Imprimindo novamente...");
					((com.genexus.uifactory.IComponent)lblLblmsgusuario).repaint();
					base.context.msgStatus( lblLblmsgusuario.getCaption());
					AV15Retorno = (short)((int)(GXUtil.Sleep(1)));
				}
			}
			// After the loop, managers other than D_TEF_DLL report the end with code 2, having
			// reported the start with code 0 in S132; AV16Status is read back from args[3] only
			// when four elements come back.
			if ( StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
			{
				args = new Object[] {(short)2, AV14ParametrosDoSistema, AV7IdentificacaoTEF, AV16Status} ;
				ClassLoader.Execute("tef","GeneXus.Programs.tratarcontroleimpressaocomprovantetef", new Object[] {context, remoteHandle, base.context}, "execute", args);
				if ( ( args != null ) && ( args.Length == 4 ) )
				{
					AV16Status = (bool)(args[3]) ;
				}
			}
		}

		/// <summary>
		/// Five newlines are sent through S132 as one line of text, so AV21TotLinhasImpressas
		/// counts this feed like any receipt line.
		/// </summary>
		protected void S122( )
		{
			/* 'PULAR.LINHAS' Routine */
			AV18Texto = StringUtil.NewLine( ) + StringUtil.NewLine( ) + StringUtil.NewLine( ) + StringUtil.NewLine( ) + StringUtil.NewLine( );
			/* Execute user subroutine: 'REALIZAR.IMPRESSAO' */
			S132 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Prints the current AV18Texto through S142, with a travardestravarteclado(true) call
		/// before and after it.
		/// </summary>
		protected void S132( )
		{
			/* 'REALIZAR.IMPRESSAO' Routine */
			args = new Object[] {true} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, base.context}, "execute", args);
			S142 ();
			if (returnInSub) return;
			if ( StringUtil.StrCmp(AV14ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
			{
				// The code 0 start registration is sent after the first line has printed, not
				// before, and AV11JaRegistrouInicImpTEF limits it to once per execute.
				if ( ! AV11JaRegistrouInicImpTEF )
				{
					args = new Object[] {(short)0, AV14ParametrosDoSistema, AV7IdentificacaoTEF, AV16Status} ;
					ClassLoader.Execute("tef","GeneXus.Programs.tratarcontroleimpressaocomprovantetef", new Object[] {context, remoteHandle, base.context}, "execute", args);
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						AV16Status = (bool)(args[3]) ;
					}
					AV11JaRegistrouInicImpTEF = true;
				}
			}
			args = new Object[] {true} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, base.context}, "execute", args);
		}

		/// <summary>
		/// Sends AV18Texto to the printer, retrying the same line until it is accepted.
		/// </summary>
		protected void S142( )
		{
			// RETENTAR is set first so the loop body runs at least once.
			AV20TipoDeErro = "RETENTAR";
			while ( StringUtil.StrCmp(AV20TipoDeErro, "RETENTAR") == 0 )
			{
				// Newlines are removed from the text because each send appends exactly one NewLine
				// itself; the log entry shows the text trimmed on the right.
				AV18Texto = StringUtil.StringReplace( AV18Texto, StringUtil.NewLine( ), "");
				AV19TextoLog = "[" + AV27Pgmname + "]: Imprimindo [" + StringUtil.RTrim( AV18Texto) + "]";
				args = new Object[] {AV19TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, base.context}, "execute", args);
				S152 ();
				if (returnInSub) return;
				if ( StringUtil.StrCmp(AV20TipoDeErro, "OK") == 0 )
				{
					// For Marca 0 and 1 a return value of 1 from the wrapper means success; Marca
					// 2 sets 1 itself because it only appends to the buffer.
					if ( AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Marca == 0 )
					{
						AV15Retorno = (short)(AV5DLLBematech.bematechtx(AV18Texto+StringUtil.NewLine( )));
					}
					else if ( AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Marca == 1 )
					{
						AV15Retorno = (short)(AV6DLLDaruma.iimprimirtexto_dual_darumaframework(AV18Texto+StringUtil.NewLine( ), 0));
					}
					else if ( AV14ParametrosDoSistema.gxTpr_Impressora.gxTpr_Marca == 2 )
					{
						AV15Retorno = 1;
						AV8ImagemComprovante = AV8ImagemComprovante + StringUtil.RTrim( AV18Texto) + StringUtil.NewLine( );
					}
					// Any return other than 1 sets RETENTAR again, so the while repeats the same
					// line until a call returns 1. Example: returns 0, 0, 1 send the line three
					// times and add one to the counter.
					if ( AV15Retorno != 1 )
					{
						AV20TipoDeErro = "RETENTAR";
					}
					else
					{
						AV21TotLinhasImpressas = (short)(AV21TotLinhasImpressas+1);
					}
				}
				else
				{
					AV10IniciarImpressao = StringUtil.StrCmp(AV20TipoDeErro, "RETENTAR") == 0;
					if (true) break;
				}
			}
		}

		/// <summary>
		/// Refreshes the printer status label and resets the result to OK before each send.
		/// </summary>
		protected void S152( )
		{
			args = new Object[] {true} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, base.context}, "execute", args);
			// The label is repainted only when its caption differs from the trimmed
			// AV13MsgInfStatus, so there is no repaint on every line; S112 clears AV13MsgInfStatus
			// on each pass.
			if ( StringUtil.StrCmp(lblLblmsgimpressora.getCaption(), StringUtil.RTrim( AV13MsgInfStatus)) != 0 )
			{
				lblLblmsgimpressora.setCaption( AV13MsgInfStatus);
				((com.genexus.uifactory.IComponent)lblLblmsgimpressora).repaint();
				base.context.msgStatus( "");
			}
			AV20TipoDeErro = "OK";
		}

		protected void nextLoad( )
		{
		}

		/// <summary>
		/// Variable init routine; standAlone runs it on every GXRefresh.
		/// </summary>
		protected void E11V042( )
		{
			/* Variables Init Routine */
			nextLoad();
		}

		public override void screen( )
		{
			// The panel matches the 431 by 121 form size; the user message label sits at y 26 and
			// the printer message label, in red, at y 79.
			GXPanel1 = new com.genexus.ui.GXPanel(this, 10, 10, 431, 121);
			setIBackground(com.genexus.uifactory.UIFactory.getColor(15));
			setIForeground(com.genexus.uifactory.UIFactory.getColor(8));
			GXPanel1.setPixelsPerInch(96, 96);
			GXPanel1.refreshFrame();
			lblLblmsgusuario = com.genexus.uifactory.UIFactory.getLabel(GXPanel1,"<lblMsgUsuario>", 2, Integer.MAX_VALUE, com.genexus.uifactory.UIFactory.getColor( 1), com.genexus.uifactory.UIFactory.getFont( "Arial", 1, 14), true, 0, 12,26, 406,46);
			lblLblmsgimpressora = com.genexus.uifactory.UIFactory.getLabel(GXPanel1,"<lblMsgImpressora>", 2, Integer.MAX_VALUE, com.genexus.uifactory.UIFactory.getColor( 255, 0, 0), com.genexus.uifactory.UIFactory.getFont( "Arial", 3, 11), false, 0, 12,79, 406,20);
		}

		public override void setFocusFirst( )
		{
		}

		public override void reloadDynamicLists( int id )
		{
		}

		public override void VariablesToControls( )
		{
		}

		public override void ControlsToVariables( )
		{
		}

		protected void eventNoLevelContext( )
		{
			ControlsToVariables() ;
		}

		public override void eventLevelContext( )
		{
			ControlsToVariables() ;
		}

		protected void eventLevelResetContext( )
		{
		}

		protected void reloadGridRow( )
		{
		}

		public override void actionEventDispatch( Object eventSource )
		{
		}

		public override void setCurrentGXCursor( Object eventSource )
		{
		}

		public override void gotFocusEventDispatch( Object eventSource )
		{
		}

		public override void focusEventDispatch( Object eventSource )
		{
		}

		public override void updateAttributes( Object eventSource )
		{
		}

		public override void itemEventDispatch( Object eventSource )
		{
		}

		public override void mouseEventDispatch( Object eventSource ,
                                               int modifier )
		{
		}

		/// <summary>
		/// Only keys that triggerEventEnter handles are reported as consumed.
		/// </summary>
		public override bool keyEventDispatch( Object eventSource ,
                                             int keyCode )
		{
			if ( triggerEventEnter( eventSource, keyCode) )
			{
				return true ;
			}
			return false ;
		}

		public override bool contextItemDispatch( Object eventSource ,
                                                String action )
		{
			return false ;
		}

		public override bool menuActionPerformed( String action )
		{
			return false ;
		}

		public void refreshArray( String array )
		{
		}

		public void refreshSDT( String name )
		{
		}

		/// <summary>
		/// Connections are closed only when IsMain is true, because an instance that was called
		/// shares its caller's context.
		/// </summary>
		public override void cleanup( )
		{
			if ( ! exitExecuted )
			{
				exitExecuted = true;
			}
			stopThreads();
			CloseOpenCursors();
			com.genexus.Application.cleanup(base.context, this, remoteHandle);
			base.cleanup();
			if ( IsMain )
			{
				context.CloseConnections();
			}
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Sets empty defaults and creates both printer wrappers; AV27Pgmname is the prefix of
		/// every log entry.
		/// </summary>
		public override void initialize( )
		{
			AV19TextoLog = "";
			AV27Pgmname = "";
			AV7IdentificacaoTEF = "";
			GXt_char1 = "";
			AV8ImagemComprovante = "";
			AV13MsgInfStatus = "";
			AV18Texto = "";
			AV5DLLBematech = new SdtBematechNaofiscal(context);
			AV6DLLDaruma = new SdtDarumaFramework(context);
			reloadDynamicLists(0) ;
			AV27Pgmname = "ImprimirViasTEF";
			/* GeneXus formulas. */
			AV27Pgmname = "ImprimirViasTEF";
			context.Gx_err = 0;
		}

		/// <summary>
		/// Number of lines the printer or the buffer accepted, across all passes; the guillotine
		/// depends on it being above zero.
		/// </summary>
		private short AV21TotLinhasImpressas ;
		private short AV15Retorno ;
		private int AV28GXV1 ;
		private int AV29GXV2 ;
		private int AV30GXV3 ;
		private int AV31GXV4 ;
		private int AV32GXV5 ;
		private String AV27Pgmname ;
		private String GXt_char1 ;
		/// <summary>
		/// Result shared by S112, S142 and S152: "OK", "ERRO" or "RETENTAR"; execute returns it to
		/// the caller.
		/// </summary>
		private String AV20TipoDeErro ;
		private bool returnInSub ;
		/// <summary>
		/// Set once the code 0 start registration has been sent.
		/// </summary>
		private bool AV11JaRegistrouInicImpTEF ;
		private bool AV23HeCartao ;
		/// <summary>
		/// Restart request from S142 for the copy being printed.
		/// </summary>
		private bool AV10IniciarImpressao ;
		private bool AV22TransacaoADM ;
		private bool AV16Status ;
		private String AV19TextoLog ;
		private String AV7IdentificacaoTEF ;
		/// <summary>
		/// Text collected for Marca 2 printers during one pass.
		/// </summary>
		private String AV8ImagemComprovante ;
		private String AV13MsgInfStatus ;
		private String AV18Texto ;
		private SdtBematechNaofiscal AV5DLLBematech ;
		private SdtDarumaFramework AV6DLLDaruma ;
		private IGxContext context ;
		private bool IsMain ;
		private Object[] args ;
		private com.genexus.ui.GXPanel GXPanel1 ;
		private com.genexus.uifactory.ILabel lblLblmsgusuario ;
		private com.genexus.uifactory.ILabel lblLblmsgimpressora ;
		private String aP2_TipoDeErro ;
		private SdtInfoPagamento_InfoPagamentoItem AV24InfoPagamentoItem ;
		private SdtParametrosDoSistema AV14ParametrosDoSistema ;
	}

}
