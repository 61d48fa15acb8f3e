/*
 * Saves the system parameters by rewriting the settings file that the loader reads, one KEY =
 * value line per field. execute and executeSubmit store the given parameters object, call
 * initialize and then run executePrivate, which logs start and end through gerarlog and runs S111
 * in between. S111 closes any open write file, opens the target path and writes nine lines in a
 * fixed order, turning the printer brand code back into its name. Failures to open, write or close
 * are shown to the user as messages and are not returned to the caller.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;

namespace GeneXus.Programs {
   /// <summary>
   /// Empty subclass of GXJWin that only passes the handle and model context to the base
   /// constructor.
   /// </summary>
   public class gravarparametrosdosistema_wrapper : GeneXus.Windows.GXJWin
   {
	   public gravarparametrosdosistema_wrapper( int hnd ,
	                                        com.genexus.ModelContext jContext ) : base(hnd,jContext)
	   {
	   }
   }

   /// <summary>
   /// Writes SdtParametrosDoSistema back to C:\BeltaroDMSTEF\BeltaroDMSTEF.ini as KEY = value
   /// lines. It uses the keys that carregarparametrosdosistema reads.
   /// </summary>
   public class gravarparametrosdosistema : GeneXus.Windows.GXWinProcedure
   {
	   /// <summary>
	   /// Main-program form with its own context, so cleanup will close its connections.
	   /// </summary>
	   public gravarparametrosdosistema( int hnd ,
	                             com.genexus.ModelContext jContext ) : base(hnd,jContext)
	   {
		    base.IsMain = true;
		    context = new GxContext( );
		    DataStoreUtil.LoadDataStores( context);
		    context.SetDefaultTheme("GeneXusXEv2");
	   }

	   public gravarparametrosdosistema( )
	   {
		    context = new GxContext( );
		    DataStoreUtil.LoadDataStores( context);
		    base.IsMain = true;
		    context.SetDefaultTheme("GeneXusXEv2");
	   }

	   /// <summary>
	   /// Shares the caller's context; IsMain false leaves those connections open in cleanup.
	   /// </summary>
	   public gravarparametrosdosistema( IGxContext context ) : base(-1,null)
	   {
		    this.context = context;
		    base.IsMain = false;
	   }

	   public gravarparametrosdosistema( IGxContext context ,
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
	   /// Runs synchronously on the caller's parameters object, which is only read.
	   /// </summary>
	   public void execute( SdtParametrosDoSistema aP0_ParametrosSistema )
	   {
		   this.AV12ParametrosSistema = aP0_ParametrosSistema;
		   initialize();
		   executePrivate();
	   }

	   /// <summary>
	   /// Queues the write on the thread pool with a new instance that gets the same parameters
	   /// object and this context's submit settings, then returns at once.
	   /// </summary>
	   public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosSistema )
	   {
		   gravarparametrosdosistema objgravarparametrosdosistema;
		   objgravarparametrosdosistema = new gravarparametrosdosistema();
		   objgravarparametrosdosistema.AV12ParametrosSistema = aP0_ParametrosSistema;
		   objgravarparametrosdosistema.context.SetSubmitInitialConfig(context);
		   objgravarparametrosdosistema.initialize();
		   System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objgravarparametrosdosistema);
	   }

	   /// <summary>
	   /// Logs any exception to the event log under "Design" before rethrowing it on the pool
	   /// thread.
	   /// </summary>
	   private void executePrivateCatch( Object stateInfo )
	   {
		   try
		   {
			   ((gravarparametrosdosistema)stateInfo).executePrivate();
		   }
		   catch ( Exception e )
		   {
			   GXUtil.SaveToEventLog("Design", e);
			   throw e;
		   }
	   }

	   void executePrivate( )
	   {
		  /* GeneXus formula. */
		  AV8TextoLog = "[" + AV16Pgmname + "]: Inicio";
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV8TextoLog) ;
		  /* Execute user subroutine: S111 */
		  S111( ) ;
		  if ( returnInSub )
		  {
			  cleanup();
			  if (true) return;
		  }
		  /* GeneXus formula. */
		  AV8TextoLog = "[" + AV16Pgmname + "]: Fim";
		  new GeneXus.Programs.gerarlog(context, remoteHandle, jContext ).execute(  AV8TextoLog) ;
		  cleanup();
	   }

	   protected void S111( )
	   {
		  /* 'CARREGAARQUIVOINI' Routine */
		  AV9ExisteArqIni = false;
		  // Closes any file still open for writing on this context before the file is reopened.
		  AV13Retorno = context.FileIOInstance.dfwclose() ;
		  GXt_char1 = "" ;
		  new GeneXus.Programs.concatenapath( context, remoteHandle, jContext ).execute(  "C:\\BeltaroDMSTEF", "BeltaroDMSTEF.ini", out  GXt_char1) ;
		  AV13Retorno = context.FileIOInstance.dfwopen(GXt_char1, "", "", 0, "UTF-8 BOM") ;
		  if ( AV13Retorno == 0 )
		  {
			  // Key names match the loader's case-sensitive comparisons exactly, so renaming one
			  // here stops it from being read back.
			  AV10Linha = "GERENCIADOR = " + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Gerenciadorpadrao);
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  // Str with width 1: a value of 1 is written as "1".
			  AV10Linha = "CIELOPREMIA = " + StringUtil.Trim( StringUtil.Str( AV12ParametrosSistema.gxTpr_Cielopremia, 1, 0));
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  AV10Linha = "RETORNOTEFDMS = " + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Retornotefdms);
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  // Maps codes 0, 1 and 2 back to the names the loader upper-cases and compares. Any
			  // other code keeps the empty name from initialize and is written as "IMPRESSORA = ",
			  // which the loader ignores.
			  if ( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Marca == 0 )
			  {
				  AV11NomeImpressora = "BEMATECH";
			  }
			  else if ( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Marca == 1 )
			  {
				  AV11NomeImpressora = "DARUMA";
			  }
			  else if ( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Marca == 2 )
			  {
				  AV11NomeImpressora = "WINDOWS";
			  }
			  AV10Linha = "IMPRESSORA = " + AV11NomeImpressora;
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  AV10Linha = "MODELO = " + StringUtil.Trim( StringUtil.Str( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Modelo, 1, 0));
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  AV10Linha = "PORTA = " + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Porta);
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  // With width 6, 9600 becomes "  9600" before Trim, so the line reads
			  // "TAXATRANSMISSAO = 9600".
			  AV10Linha = "TAXATRANSMISSAO = " + StringUtil.Trim( StringUtil.Str( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Taxatransmissao, 6, 0));
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  AV10Linha = "TIPOCONEXAO = " + StringUtil.Trim( StringUtil.Str( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Tipoconexao, 1, 0));
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  AV10Linha = "IMPRESSORAPADRAO = " + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao);
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  AV10Linha = "DESCRICAOIMPRESSORAWINDOWS = " + StringUtil.Trim( AV12ParametrosSistema.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows);
			  AV13Retorno = context.FileIOInstance.dfwptxt(AV10Linha, 0) ;
			  AV13Retorno = context.FileIOInstance.dfwnext() ;
			  // Each write call overwrites AV13Retorno, so this check sees only the result of the
			  // final dfwnext.
			  if ( AV13Retorno == 0 )
			  {
				  AV13Retorno = context.FileIOInstance.dfwclose() ;
				  if ( AV13Retorno != 0 )
				  {
					  com.genexus.GXutil.msg( this, "Erro ao fechar o arquivo de configuração!");
				  }
			  }
			  else
			  {
				  com.genexus.GXutil.msg( this, "Erro ao salvar o arquivo de configuração!");
			  }
		  }
		  else
		  {
			  com.genexus.GXutil.msg( this, "Erro ao abrir o arquivo C:\\BeltaroDMSTEF\\BeltaroDMSTEF.ini!");
		  }
	   }

	   public override int getOutputType( )
	   {
	      return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL ;
	   }

	   /// <summary>
	   /// Closes connections only for a main instance; exitApplication runs in both cases.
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
	   /// Sets the program name used as the log prefix and clears the line and the printer name, so
	   /// an unknown brand code writes an empty name.
	   /// </summary>
	   public override void initialize( )
	   {
		  /* GeneXus formulas. */
		  AV8TextoLog = "";
		  AV16Pgmname = "";
		  GXt_char1 = "";
		  AV10Linha = "";
		  AV11NomeImpressora = "";
		  AV16Pgmname = "GravarParametrosDoSistema";
		  /* GeneXus formula. */
		  AV16Pgmname = "GravarParametrosDoSistema";
		  context.Gx_err = 0 ;
	   }

	   protected void CloseOpenCursors( )
	   {
	      /* Cleanup routine for cursors. */
	   }

	   /// <summary>
	   /// Status of the last FileIO write call; 0 means success.
	   /// </summary>
	   private short AV13Retorno ;
	   private string AV16Pgmname ;
	   private string GXt_char1 ;
	   private bool returnInSub ;
	   private bool AV9ExisteArqIni ;
	   private string AV8TextoLog ;
	   private string AV10Linha ;
	   private string AV11NomeImpressora ;
	   private SdtParametrosDoSistema AV12ParametrosSistema ;
	}

}
