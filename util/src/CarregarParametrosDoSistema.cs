/*
 * Builds an SdtParametrosDoSistema from a key=value settings file and reports whether
 * parametrization must be forced. execute, executeUdp and executeSubmit each start from a fresh
 * parameters object and a false flag, call initialize to reset the working fields, and then run
 * executePrivate, which logs start and end through gerarlog. executePrivate runs S111 to parse the
 * file and then, only while the flag is still false, S131 to make sure the backup and DMS return
 * folders exist. For the D_TEF_DLL manager, S111 calls S121, which replaces the folder set and
 * reads C:\Windows\DPOS.INI. All steps share the parameters object, the reusable text fields and
 * the context's FileIOInstance.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;

namespace GeneXus.Programs {
   /// <summary>
   /// Reads the terminal settings from C:\BeltaroDMSTEF\BeltaroDMSTEF.ini into
   /// SdtParametrosDoSistema. If the file cannot be opened, it raises a flag so the caller runs the
   /// system parametrization first.
   /// </summary>
   public class carregarparametrosdosistema : GeneXus.Windows.GXWinProcedure
   {
	   /// <summary>
	   /// Used when this procedure runs as the main program: it builds its own GxContext and loads
	   /// the data stores, so IsMain is true and cleanup will close the context's connections.
	   /// </summary>
	   public carregarparametrosdosistema( int hnd ,
	                             com.genexus.ModelContext jContext ) : base(hnd,jContext)
	   {
		    base.IsMain = true;
		    context = new GxContext( );
		    DataStoreUtil.LoadDataStores( context);
		    context.SetDefaultTheme("GeneXusXEv2");
	   }

	   /// <summary>
	   /// Parameterless form, also used by executeSubmit to get an instance with a separate
	   /// context; like the handle form, it counts as main.
	   /// </summary>
	   public carregarparametrosdosistema( )
	   {
		    context = new GxContext( );
		    DataStoreUtil.LoadDataStores( context);
		    base.IsMain = true;
		    context.SetDefaultTheme("GeneXusXEv2");
	   }

	   /// <summary>
	   /// Runs inside a caller's context; IsMain false keeps cleanup from closing connections that
	   /// belong to that caller.
	   /// </summary>
	   public carregarparametrosdosistema( IGxContext context ) : base(-1,null)
	   {
		    this.context = context;
		    base.IsMain = false;
	   }

	   /// <summary>
	   /// Same as the context-only form, but it also passes the window handle and model context to
	   /// the base class.
	   /// </summary>
	   public carregarparametrosdosistema( IGxContext context ,
				                    int hnd ,
					                com.genexus.ModelContext jContext ) : base(hnd,jContext)
	   {
		    this.context = context;
		    base.IsMain = false;
	   }

	   public void release( )
	   {
	   }

	   /// <summary>
	   /// Synchronous entry: returns the loaded parameters, and returns true in
	   /// aP1_ForcarParametrizacao when the settings file could not be opened.
	   /// </summary>
	   public void execute( out SdtParametrosDoSistema aP0_ParametrosSistema ,
	   				        out bool aP1_ForcarParametrizacao )
	   {
			// A new object is made on every call, so no values from an earlier run carry over;
			// fields the file never sets keep whatever SdtParametrosDoSistema starts with.
			this.AV12ParametrosSistema = new SdtParametrosDoSistema(context) ;
			this.AV11ForcarParametrizacao = false ;
		   initialize();
		   executePrivate();
		   aP0_ParametrosSistema=this.AV12ParametrosSistema;
		   aP1_ForcarParametrizacao=this.AV11ForcarParametrizacao;
	   }

	   /// <summary>
	   /// Runs the same steps as execute, but hands back the force flag as the return value instead
	   /// of a second out parameter.
	   /// </summary>
	   public bool executeUdp( out SdtParametrosDoSistema aP0_ParametrosSistema )
	   {
			this.AV12ParametrosSistema = new SdtParametrosDoSistema(context) ;
			this.AV11ForcarParametrizacao = false ;
		   initialize();
		   executePrivate();
		   aP0_ParametrosSistema=this.AV12ParametrosSistema;
		   aP1_ForcarParametrizacao=this.AV11ForcarParametrizacao;
		   return AV11ForcarParametrizacao ;
	   }

	   /// <summary>
	   /// Queues the work on the thread pool with a new instance that receives this context's
	   /// submit settings, then returns at once; the out values are read from this instance's own
	   /// fields, not from the queued one.
	   /// </summary>
	   public void executeSubmit( out SdtParametrosDoSistema aP0_ParametrosSistema ,
	   					          out bool aP1_ForcarParametrizacao )
	   {
		   carregarparametrosdosistema objcarregarparametrosdosistema;
		   objcarregarparametrosdosistema = new carregarparametrosdosistema();
		   objcarregarparametrosdosistema.AV12ParametrosSistema = new SdtParametrosDoSistema(context) ;
		   objcarregarparametrosdosistema.AV11ForcarParametrizacao = false ;
		   objcarregarparametrosdosistema.context.SetSubmitInitialConfig(context);
		   objcarregarparametrosdosistema.initialize();
		   System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objcarregarparametrosdosistema);
		   aP0_ParametrosSistema=this.AV12ParametrosSistema;
		   aP1_ForcarParametrizacao=this.AV11ForcarParametrizacao;
	   }

	   /// <summary>
	   /// Thread-pool callback: writes any exception to the event log under "Design" and then
	   /// rethrows it on the pool thread.
	   /// </summary>
	   private void executePrivateCatch( Object stateInfo )
	   {
		   try
		   {
			   ((carregarparametrosdosistema)stateInfo).executePrivate();
		   }
		   catch ( Exception e )
		   {
			   GXUtil.SaveToEventLog("Design", e);
			   throw e;
		   }
	   }

	   /// <summary>
	   /// cleanup runs on each exit path, including the early returns taken when a subroutine
	   /// leaves returnInSub set.
	   /// </summary>
	   void executePrivate( )
	   {
		  /* GeneXus formula. */
		  AV16TextoLog = "[" + AV20Pgmname + "]: Inicio";
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV16TextoLog) ;
		  // Reset here because S111 only ever sets the flag to true.
		  AV11ForcarParametrizacao = false ;
		  /* Execute user subroutine: S111 */
		  S111( ) ;
		  if ( returnInSub )
		  {
			  cleanup();
			  if (true) return;
		  }
		  // Folders are created only when the file was read; a forced parametrization skips S131,
		  // so no folders are made from values the file never supplied.
		  if ( ! ( AV11ForcarParametrizacao ) )
		  {
			  /* Execute user subroutine: S131 */
			  S131( ) ;
			  if ( returnInSub )
			  {
				  cleanup();
				  if (true) return;
			  }
		  }
		  /* GeneXus formula. */
		  AV16TextoLog = "[" + AV20Pgmname + "]: Fim";
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV16TextoLog) ;
		  cleanup();
	   }

	   /// <summary>
	   /// Reads the file line by line, splits each line at its first "=", logs the pair and copies
	   /// known keys into AV12ParametrosSistema. Unknown keys and lines without "=" are skipped,
	   /// and a later line overwrites an earlier one with the same key.
	   /// </summary>
	   protected void S111( )
	   {
		  /* 'CARREGAARQUIVOINI' Routine */
		  AV10ExisteArqIni = false;
		  // Closes any file the context still has open for reading before the next open, since
		  // every read in this class goes through the same FileIOInstance.
		  AV14Retorno = context.FileIOInstance.dfrclose() ;
		  GXt_char1 = "" ;
		  // concatenapath joins the folder and the file name into the full path that dfropen
		  // receives.
		  new GeneXus.Programs.concatenapath( context, remoteHandle, jContext ).execute(  "C:\\BeltaroDMSTEF", "BeltaroDMSTEF.ini", out  GXt_char1) ;
		  AV14Retorno = context.FileIOInstance.dfropen(GXt_char1, 1024, "", "", "ISO-8859-1") ;
		  // A non-zero result from dfropen sends control to the else branch, which warns the user
		  // and forces parametrization.
		  if ( AV14Retorno == 0 )
		  {
			  AV10ExisteArqIni = true;
			  // Default set before reading, so the printer-default flag stays "N" unless a
			  // non-blank IMPRESSORAPADRAO line replaces it.
			  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao = "N";
			  // The loop ends when dfrnext returns -4 or when any read call returns a non-zero
			  // status.
			  while ( AV14Retorno == 0 )
			  {
				  AV14Retorno = context.FileIOInstance.dfrnext() ;
				  if ( AV14Retorno == -4 )
				  {
					  AV10ExisteArqIni = false;
					  if (true) break;
				  }
				  // Requests up to 150 characters of the current line.
				  GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV15Texto, 150) ;
				  AV14Retorno = GXt_int2 ;
				  if ( AV14Retorno == 0 )
				  {
					  // The position is 1-based and 0 when the line has no "=". Example: "PORTA =
					  // COM1" has "=" at 7, so the key is characters 1-6 trimmed to "PORTA" and
					  // the value is everything after position 7 trimmed to "COM1".
					  AV13PosSep = (short)(StringUtil.StringSearch( StringUtil.Trim( AV15Texto), "=", 1));
					  if ( AV13PosSep > 0 )
					  {
						  AV8Chave = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV15Texto), 1, AV13PosSep-1));
						  AV17Valor = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV15Texto), AV13PosSep+1, StringUtil.Len( AV15Texto)));
						  /* GeneXus formula. */
						  AV16TextoLog = "[" + AV20Pgmname + "]: " + StringUtil.Trim( AV8Chave) + " = [" + StringUtil.Trim( AV17Valor) + "]";
						  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV16TextoLog) ;
						  // Keys are compared case-sensitively, so "Porta" would match none of
						  // these branches.
						  if ( StringUtil.StrCmp(AV8Chave, "GERENCIADOR") == 0 )
						  {
							  // Example: GERENCIADOR = D_TEF stores "D_TEF_DLL", which matches
							  // none of the names below, so the TEF_DIAL folders are set first and
							  // S121 replaces them later.
							  if ( StringUtil.StrCmp(AV17Valor, "D_TEF") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Gerenciadorpadrao = "D_TEF_DLL";
							  }
							  else
							  {
								  AV12ParametrosSistema.gxTpr_Gerenciadorpadrao = AV17Valor ;
							  }
							  // Each known manager gets fixed request, response and backup
							  // folders, and any other name gets the TEF_DIAL set.
							  if ( StringUtil.StrCmp(AV12ParametrosSistema.gxTpr_Gerenciadorpadrao, "TEF_DISC") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\TEF_DISC\\REQ";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\TEF_DISC\\RESP";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\TEF_DISC";
							  }
							  else if ( StringUtil.StrCmp(AV12ParametrosSistema.gxTpr_Gerenciadorpadrao, "TEF_DIAL") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\TEF_DIAL\\REQ";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\TEF_DIAL\\RESP";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\TEF_DIAL";
							  }
							  else if ( StringUtil.StrCmp(AV12ParametrosSistema.gxTpr_Gerenciadorpadrao, "HIPERLINK") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\HiperTEF\\REQ";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\HiperTEF\\RESP";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\HIPERTEF";
							  }
							  else if ( StringUtil.StrCmp(AV12ParametrosSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\CLIENT\\REQ\\";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\CLIENT\\RESP";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\SITEF";
							  }
							  else
							  {
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\TEF_DIAL\\REQ";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\TEF_DIAL\\RESP";
								  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\TEF_DIAL";
							  }
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "CIELOPREMIA") == 0 )
						  {
							  // The value is parsed with "." as the decimal separator and narrowed
							  // to short; MODELO and TIPOCONEXAO below work the same way.
							  AV12ParametrosSistema.gxTpr_Cielopremia = (short)(NumberUtil.Val( AV17Valor, "."));
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "RETORNOTEFDMS") == 0 )
						  {
							  AV12ParametrosSistema.gxTpr_Retornotefdms = AV17Valor;
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "IMPRESSORA") == 0 )
						  {
							  // The value is upper-cased first, so "daruma" also matches. A brand
							  // outside these three leaves Marca unchanged, and codes 0, 1 and 2
							  // are the same ones gravarparametrosdosistema writes back as names.
							  if ( StringUtil.StrCmp(StringUtil.Upper( AV17Valor), "BEMATECH") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Marca = 0;
							  }
							  else if ( StringUtil.StrCmp(StringUtil.Upper( AV17Valor), "DARUMA") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Marca = 1;
							  }
							  else if ( StringUtil.StrCmp(StringUtil.Upper( AV17Valor), "WINDOWS") == 0 )
							  {
								  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Marca = 2;
							  }
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "MODELO") == 0 )
						  {
							  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Modelo = (short)(NumberUtil.Val( StringUtil.Trim( AV17Valor), "."));
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "PORTA") == 0 )
						  {
							  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Porta = AV17Valor;
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "TAXATRANSMISSAO") == 0 )
						  {
							  // Kept as int rather than short, so rates such as 115200 fit.
							  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Taxatransmissao = (int)(NumberUtil.Val( StringUtil.Trim( AV17Valor), "."));
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "TIPOCONEXAO") == 0 )
						  {
							  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Tipoconexao = (short)(NumberUtil.Val( StringUtil.Trim( AV17Valor), "."));
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "IMPRESSORAPADRAO") == 0 )
						  {
							  // A blank value is ignored, so the "N" set before the loop remains.
							  if ( ! (string.IsNullOrEmpty(StringUtil.RTrim( AV17Valor))) )
							  {
								  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao = StringUtil.Trim( AV17Valor);
							  }
						  }
						  else if ( StringUtil.StrCmp(AV8Chave, "DESCRICAOIMPRESSORAWINDOWS") == 0 )
						  {
							  AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows = StringUtil.Trim( AV17Valor);
						  }
					  }
				  }
			  }
			  // Reached after the loop ends for any reason, including the -4 break, so the file is
			  // closed on every path where it was opened.
			  AV14Retorno = context.FileIOInstance.dfrclose() ;
		  }
		  else
		  {
			  // Only the warning and the flag happen here; executePrivate then skips S131, and the
			  // caller receives true.
			  com.genexus.GXutil.msg( this, "Arquivo C:\\BeltaroDMSTEF\\BeltaroDMSTEF.ini não encontrado ou com restrição de acesso!" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "Será criado um arquivo com a configuração básica. Favor executar a opção de parametrização do sistema para confirmar as informações.");
			  AV11ForcarParametrizacao = true;
		  }
		  // This check sits outside the file branch, so it runs even when the settings file could
		  // not be opened.
		  if ( StringUtil.StrCmp(AV12ParametrosSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
		  {
			  /* Execute user subroutine: S121 */
			  S121( ) ;
			  if ( returnInSub )
			  {
				  returnInSub = true;
				  if (true) return;
			  }
		  }
		  /* GeneXus formula. */
		  AV16TextoLog = "[" + AV20Pgmname + "]: DIRETORIOS = " + "Requisição: [" + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao) + "]" + " - Resposta: [" + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta) + "]" + " - Backup: [" + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup) + "]";
		  // The PDV number is appended only for D-TEF, since in this class only S121 fills it.
		  if ( StringUtil.StrCmp(AV12ParametrosSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 )
		  {
			  // Str with width 3: a PDV number of 12 gives " 12", which is trimmed to "12".
			  AV16TextoLog = AV16TextoLog + " - PDV D-TEF [" + StringUtil.Trim( StringUtil.Str( AV12ParametrosSistema.gxTpr_Numeropdv_dtef, 3, 0)) + "]";
		  }
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV16TextoLog) ;
	   }

	   /// <summary>
	   /// Makes sure the backup folder and then the DMS return folder exist, reusing AV9Directory
	   /// for both through S141.
	   /// </summary>
	   protected void S131( )
	   {
		  /* 'CRIADIRETORIOS' Routine */
		  AV9Directory.Source = AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup;
		  /* Execute user subroutine: S141 */
		  S141( ) ;
		  if ( returnInSub )
		  {
			  returnInSub = true;
			  if (true) return;
		  }
		  // Retornotefdms is used as a folder path here, so a RETORNOTEFDMS value becomes a
		  // directory that is created when missing.
		  AV9Directory.Source = AV12ParametrosSistema.gxTpr_Retornotefdms;
		  /* Execute user subroutine: S141 */
		  S141( ) ;
		  if ( returnInSub )
		  {
			  returnInSub = true;
			  if (true) return;
		  }
	   }

	   /// <summary>
	   /// Creates the folder in AV9Directory.Source only when it does not exist yet, so Source must
	   /// be set before each call.
	   /// </summary>
	   protected void S141( )
	   {
		  /* 'VERIFICAEXISTEDIRETORIO' Routine */
		  if ( ! AV9Directory.Exists() )
		  {
			  AV9Directory.Create();
		  }
	   }

	   /// <summary>
	   /// For D_TEF_DLL: sets fixed request, response and backup folders, defaults the undo mode,
	   /// logs both D-TEF values, then reads C:\Windows\DPOS.INI for the response folder and the
	   /// PDV number.
	   /// </summary>
	   protected void S121( )
	   {
		  /* 'PREENCHEPARAMETROSDTEF' Routine */
		  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\";
		  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\";
		  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\DIRECAO";
		  // A zero undo mode is replaced by 9 and the DPOS version is cleared; any other mode is
		  // left as it is.
		  if ( 0 == AV12ParametrosSistema.gxTpr_Mododesfazimento_dtef )
		  {
			  AV12ParametrosSistema.gxTpr_Versaodpos_dtef = "";
			  AV12ParametrosSistema.gxTpr_Mododesfazimento_dtef = 9;
		  }
		  /* GeneXus formula. */
		  AV16TextoLog = "[" + AV20Pgmname + "]: VERSAODPOS_DTEF = [" + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Versaodpos_dtef) + "]";
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV16TextoLog) ;
		  /* GeneXus formula. */
		  AV16TextoLog = "[" + AV20Pgmname + "]: MODODESFAZIMENTO_DTEF = [" + gxdomainmododesfazimentodtef.getDescription(context,AV12ParametrosSistema.gxTpr_Mododesfazimento_dtef) + "]";
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV16TextoLog) ;
		  AV14Retorno = context.FileIOInstance.dfrclose() ;
		  // Uses the same open, read and split steps as S111, on a second file.
		  AV14Retorno = context.FileIOInstance.dfropen("C:\\Windows\\DPOS.INI", 1024, "", "", "ISO-8859-1") ;
		  if ( AV14Retorno == 0 )
		  {
			  while ( AV14Retorno == 0 )
			  {
				  AV14Retorno = context.FileIOInstance.dfrnext() ;
				  if ( AV14Retorno == -4 )
				  {
					  if (true) break;
				  }
				  GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV15Texto, 150) ;
				  AV14Retorno = GXt_int2 ;
				  if ( AV14Retorno == 0 )
				  {
					  AV13PosSep = (short)(StringUtil.StringSearch( StringUtil.Trim( AV15Texto), "=", 1));
					  if ( AV13PosSep > 0 )
					  {
						  AV8Chave = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV15Texto), 1, AV13PosSep-1));
						  AV17Valor = StringUtil.Trim( StringUtil.Substring( StringUtil.Trim( AV15Texto), AV13PosSep+1, StringUtil.Len( AV15Texto)));
						  // Keys are lowered before comparing, so matching here is
						  // case-insensitive, unlike BeltaroDMSTEF.ini. "numero pdv" includes the
						  // space.
						  if ( StringUtil.StrCmp(StringUtil.Lower( AV8Chave), "cupons") == 0 )
						  {
							  // Overrides the "C:\" response folder set at the start of this
							  // routine.
							  AV12ParametrosSistema.gxTpr_Diretoriostef.gxTpr_Resposta = AV17Valor;
						  }
						  else if ( StringUtil.StrCmp(StringUtil.Lower( AV8Chave), "numero pdv") == 0 )
						  {
							  AV12ParametrosSistema.gxTpr_Numeropdv_dtef = (short)(NumberUtil.Val( AV17Valor, "."));
						  }
					  }
				  }
			  }
			  AV14Retorno = context.FileIOInstance.dfrclose() ;
		  }
		  else
		  {
			  // A missing DPOS.INI is logged and shown to the user, but it does not force
			  // parametrization, and the fixed folders stay in place.
			  AV16TextoLog = "Arquivo C:\\Windows\\DPOS.INI não encontrado ou com restrição de acesso!";
			  /* GeneXus formula. */
			  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  "[" + AV20Pgmname + "]: ERRO = " + StringUtil.Trim( AV16TextoLog)) ;
			  com.genexus.GXutil.msg( this, StringUtil.Trim( AV16TextoLog));
		  }
	   }

	   public override int getOutputType( )
	   {
	      return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL ;
	   }

	   /// <summary>
	   /// Called at the end of executePrivate and on its early returns. Connections are closed only
	   /// for a main instance, while exitApplication is called in both cases.
	   /// </summary>
	   public override void cleanup( )
	   {
		 CloseOpenCursors();
		 if (IsMain)
		 {
			context.CloseConnections();
		 }
		 base.exitApplication();
	   }

	   /// <summary>
	   /// Resets the working strings and the directory object before each run and sets the program
	   /// name used as the "[...]" prefix of every log line.
	   /// </summary>
	   public override void initialize( )
	   {
		  /* GeneXus formulas. */
		  AV16TextoLog = "";
		  AV20Pgmname = "";
		  GXt_char1 = "";
		  AV15Texto = "";
		  AV8Chave = "";
		  AV17Valor = "";
		  AV9Directory = new GxDirectory("") ;
		  AV20Pgmname = "CarregarParametrosDoSistema";
		  /* GeneXus formula. */
		  AV20Pgmname = "CarregarParametrosDoSistema";
		  // Clears the context's error code for this run.
		  context.Gx_err = 0 ;
	   }

	   protected void CloseOpenCursors( )
	   {
	      /* Cleanup routine for cursors. */
	   }

	   /// <summary>
	   /// Status of the last FileIO call; 0 is the only value treated as success.
	   /// </summary>
	   private short AV14Retorno ;
	   /// <summary>
	   /// 1-based position of "=" in the trimmed line, or 0 when there is none.
	   /// </summary>
	   private short AV13PosSep ;
	   private short GXt_int2 ;
	   private string AV20Pgmname ;
	   private string GXt_char1 ;
	   private string AV15Texto ;
	   /// <summary>
	   /// Set to true only when the settings file cannot be opened; it is handed to the caller.
	   /// </summary>
	   private bool AV11ForcarParametrizacao ;
	   private bool returnInSub ;
	   private bool AV10ExisteArqIni ;
	   private string AV16TextoLog ;
	   private string AV8Chave ;
	   private string AV17Valor ;
	   /// <summary>
	   /// Reused by S141 for each folder; S131 changes its Source between the calls.
	   /// </summary>
	   private global::GxDirectory AV9Directory ;
	   private SdtParametrosDoSistema aP0_ParametrosSistema ;
	   /// <summary>
	   /// Shared result, filled by S111 and S121 and copied to the out parameter.
	   /// </summary>
	   private SdtParametrosDoSistema AV12ParametrosSistema ;
	   private bool aP1_ForcarParametrizacao ;
	}

}
