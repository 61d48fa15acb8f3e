/*
 * Prepares the printer described by an SdtImpressora for use. execute or executeSubmit stores the
 * printer and the version-check flag, initialize resets the working fields, and executePrivate
 * then runs the steps in a fixed order. S111 first decides whether the printer is valid; when
 * Marca is 0 this means finding mp2032.dll and, if asked, comparing it with a reference copy. A
 * valid printer is passed to finalizarimpressora. When Marca is 0, the device wrapper then closes
 * the port, sets the model and serial rate, and reopens the port, before verificarstatusimpressora
 * checks the printer. The steps share state through fields, mainly AV9Impressora,
 * AV11ImpressoraValida and AV17iRetorno, and each step is written to the log through the gerarlog
 * program loaded by name.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Windows;
using GeneXus.Metadata;
using GeneXus.Data.NTier;
using com.genexus;
namespace GeneXus.Programs {
   public class inicializarimpressora : GXWinProcedure
   {
      /// <summary>
      /// Used when this procedure runs on its own. It creates its own GxContext and loads the data
      /// stores, and IsMain is true so cleanup closes this context's connections.
      /// </summary>
      public inicializarimpressora( int remoteHandle ,
                                    ModelContext jContext ) : base(remoteHandle, jContext)
      {
         IsMain = true;
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme("GeneXusXEv2");
      }
      public inicializarimpressora( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }
      /// <summary>
      /// Used when another program calls this one. It shares the caller's context, and IsMain is
      /// false so cleanup leaves the caller's connections open.
      /// </summary>
      public inicializarimpressora( IGxContext context ) : base(-1, null)
      {
         this.context = context;
         IsMain = false;
      }
      public inicializarimpressora( IGxContext context ,
                                    int remoteHandle ,
                                    ModelContext jContext ) : base(remoteHandle, jContext)
      {
         this.context = context;
         IsMain = false;
      }
      public void release( )
      {
      }
      public override int getOutputType( )
      {
            return GxReportUtils.OUTPUT_RVIEWER_DLL ;
      }

      /// <summary>
      /// Runs synchronously on the caller's thread. The inputs are stored before initialize runs,
      /// and initialize does not reset AV9Impressora or AV16ValidarVersaoDLLImpressora, so both
      /// values are kept.
      /// </summary>
      public void execute( SdtImpressora aP0_Impressora ,
                           bool aP1_ValidarVersaoDLLImpressora )
      {
         this.AV9Impressora = aP0_Impressora;
         this.AV16ValidarVersaoDLLImpressora = aP1_ValidarVersaoDLLImpressora;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Builds a new instance whose parameterless constructor gives it its own context, copies the
      /// submit configuration from this context, and queues executePrivate on a thread-pool thread.
      /// The method returns before any printer work is done.
      /// </summary>
      public void executeSubmit( SdtImpressora aP0_Impressora ,
                                 bool aP1_ValidarVersaoDLLImpressora )
      {
         inicializarimpressora objinicializarimpressora;
         objinicializarimpressora = new inicializarimpressora();
         objinicializarimpressora.AV9Impressora = aP0_Impressora;
         objinicializarimpressora.AV16ValidarVersaoDLLImpressora = aP1_ValidarVersaoDLLImpressora;
         objinicializarimpressora.context.SetSubmitInitialConfig(context);
         objinicializarimpressora.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(executePrivateCatch), objinicializarimpressora);
      }

      void executePrivateCatch( object stateInfo )
      {
         // An exception from the background run is written to the event log under "Design" and
         // then thrown again.
         try
         {
            ((inicializarimpressora)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // initialize sets AV20Pgmname, so this entry reads "[InicializarImpressora]: Inicio".
         AV10TextoLog = "[" + AV20Pgmname + "]: Inicio" ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         AV17iRetorno = 0 ;
         /* Execute user subroutine: 'INICIALIZAPORTA' */
         S111 ();
         // Each subroutine is followed by a returnInSub test, which lets a subroutine end the
         // whole procedure; cleanup runs before returning.
         if ( returnInSub )
         {
            this.cleanup();
            if (true) return;
         }
         // Stops here when S111 left the printer invalid, for example when Marca is 0 and the DLL
         // was found in neither folder, or when Marca is not 0, 1 or 2. In that case neither
         // finalizarimpressora nor the status check runs. A DLL version mismatch alone does not
         // stop the procedure.
         if ( ! AV11ImpressoraValida )
         {
            this.cleanup();
            if (true) return;
         }
         // Runs for every printer that passed validation, before any reconfiguration.
         new GeneXus.Programs.finalizarimpressora(context ,remoteHandle ,jContext ).execute(  AV9Impressora) ;
         // Only when Marca is 0 does the port get closed, the model and then the serial rate set,
         // and the port reopened. The port opens last, after S151 has had the chance to change
         // Porta to "USB" when Tipoconexao is 2.
         if ( (0==AV9Impressora.gxTpr_Marca) )
         {
            /* Execute user subroutine: 'FECHAPORTAIMPRESSORABEMATECH' */
            S141 ();
            if ( returnInSub )
            {
               this.cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'CONFIGURAMODELOIMPRESSORA' */
            S151 ();
            if ( returnInSub )
            {
               this.cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'CONFIGURATAXASERIAL' */
            S121 ();
            if ( returnInSub )
            {
               this.cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'INICIALIZAPORTAIMPRESSORABEMATECH' */
            S131 ();
            if ( returnInSub )
            {
               this.cleanup();
               if (true) return;
            }
         }
         // GXt_int1 carries the decimal AV21Retorno into the short out parameter and back again.
         // The status check receives an empty string as its first argument.
         GXt_int1 = (short)(AV21Retorno) ;
         new GeneXus.Programs.verificarstatusimpressora(context ,remoteHandle ,jContext ).execute(  "",  AV9Impressora, out  GXt_int1) ;
         AV21Retorno = GXt_int1 ;
         // The "Fim" entry is logged only on this full path; the early returns above skip it.
         AV10TextoLog = "[" + AV20Pgmname + "]: Fim" ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         // cleanup also calls exitApplication, so it comes last on every path.
         cleanup();
      }

      protected void S111( )
      {
         /* 'INICIALIZAPORTA' Routine */
         AV11ImpressoraValida = false ;
         if ( (0==AV9Impressora.gxTpr_Marca) )
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Verificando existência da DLL \"mp2032.dll\"" ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
            // SysWOW64 is searched before System32. Whichever path was tried last stays in
            // AV13ArquivoComPath and AV12File, and the version check below uses it.
            AV13ArquivoComPath = "C:\\Windows\\SysWOW64\\mp2032.dll";
            AV12File.Source = AV13ArquivoComPath;
            if ( ! AV12File.Exists() )
            {
               AV10TextoLog = "[" + AV20Pgmname + "]: Não encontrou em " + StringUtil.Trim( AV13ArquivoComPath) ;
               args = new Object[] {AV10TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
               AV13ArquivoComPath = "C:\\Windows\\System32\\mp2032.dll";
               AV12File.Source = AV13ArquivoComPath;
               if ( ! AV12File.Exists() )
               {
                  AV10TextoLog = "[" + AV20Pgmname + "]: Não encontrou em " + StringUtil.Trim( AV13ArquivoComPath) ;
                  args = new Object[] {AV10TextoLog} ;
                  ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
                  // When neither location has the file, the user is warned and
                  // AV11ImpressoraValida stays false.
                  GXutil.msg( this, "ATENÇÃO! Não encontrado o arquivo \"mp2032.dll\" da impressora Bematech." + StringUtil.NewLine( ) + "Verifique se esta impressora está instalada corretamente.");
               }
               else
               {
                  AV10TextoLog = "[" + AV20Pgmname + "]: OK em " + StringUtil.Trim( AV13ArquivoComPath) ;
                  args = new Object[] {AV10TextoLog} ;
                  ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
                  AV11ImpressoraValida = true;
               }
            }
            else
            {
               AV10TextoLog = "[" + AV20Pgmname + "]: OK em " + StringUtil.Trim( AV13ArquivoComPath) ;
               args = new Object[] {AV10TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
               AV11ImpressoraValida = true;
            }
            // Runs only when the check was requested and the file exists at the last path tried.
            // If neither folder had the DLL, Exists is false and the comparison is skipped.
            if ( AV16ValidarVersaoDLLImpressora && AV12File.Exists() )
            {
               AV14DLLCorreta = "C:\\Fornecedor Exemplo\\SistemaTEF\\bin\\mp2032.dll";
               // filecomp takes ref arguments, so trimmed copies in GXt_char2 and GXt_char3 are
               // passed and the path fields are left untouched.
               GXt_char2 = StringUtil.RTrim( AV14DLLCorreta);
               GXt_char3 = StringUtil.RTrim( AV13ArquivoComPath);
               if ( ! AV15FileCtrl.filecomp(ref  GXt_char2, ref  GXt_char3) )
               {
                  // A mismatch is logged and shown to the user, but AV11ImpressoraValida stays
                  // true, so initialization carries on with the found DLL.
                  AV10TextoLog = "[" + AV20Pgmname + "]: ERRO - DLL´s diferentes [" + StringUtil.RTrim( AV14DLLCorreta) + "] e [" + StringUtil.RTrim( AV13ArquivoComPath) + "]";
                  args = new Object[] {AV10TextoLog} ;
                  ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
                  GXutil.msg( this, "ATENÇÃO!" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "A DLL Bematech responsável pela comunicação com a impressora não está na versão correta!" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "A DLL correta está no diretório [" + StringUtil.RTrim( AV14DLLCorreta) + "]." + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "A incorreta foi encontrada no diretório [" + StringUtil.RTrim( AV13ArquivoComPath) + "]." + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "Atualize a área para evitar erros de comunicação com a impressora.");
               }
            }
         }
         else if ( (1==AV9Impressora.gxTpr_Marca) )
         {
            AV11ImpressoraValida = true;
         }
         else if ( (2==AV9Impressora.gxTpr_Marca) )
         {
            AV11ImpressoraValida = true;
         }
      }

      /// <summary>
      /// Sets the serial rate only when Tipoconexao is 0; other connection types skip this step.
      /// Str with length 6 and no decimals is trimmed for the log, so 9600 becomes "9600".
      /// </summary>
      protected void S121( )
      {
         /* 'CONFIGURATAXASERIAL' Routine */
         if ( (0==AV9Impressora.gxTpr_Tipoconexao) )
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Configurando taxa serial = " + StringUtil.Trim( StringUtil.Str( AV9Impressora.gxTpr_Taxatransmissao, 6, 0)) ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
            AV8DllBematech.configurataxaserial(AV9Impressora.gxTpr_Taxatransmissao);
         }
      }

      /// <summary>
      /// The trimmed Porta is passed to the wrapper. When Tipoconexao is 2, S151 has already
      /// replaced it with "USB".
      /// </summary>
      protected void S131( )
      {
         /* 'INICIALIZAPORTAIMPRESSORABEMATECH' Routine */
         AV10TextoLog = "[" + AV20Pgmname + "]: Inicializando porta = " + StringUtil.Trim( AV9Impressora.gxTpr_Porta) ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         AV17iRetorno = (short)(AV8DllBematech.iniciaporta(StringUtil.Trim( AV9Impressora.gxTpr_Porta)));
         // A return code of 1 counts as success. Any other value is only logged, and
         // executePrivate continues to the status check either way.
         if ( AV17iRetorno == 1 )
         {
            // Str pads to four characters, so a return of 1 is logged as "   1".
            AV10TextoLog = "[" + AV20Pgmname + "]: Retorno da porta = " + StringUtil.Str( AV17iRetorno, 4, 0) + " [ Porta Inicializada ] " ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         }
         else
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Retorno da porta = " + StringUtil.Str( AV17iRetorno, 4, 0) + " [ Porta Não Inicializada ]" ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         }
      }

      protected void S141( )
      {
         /* 'FECHAPORTAIMPRESSORABEMATECH' Routine */
         AV10TextoLog = "[" + AV20Pgmname + "]: Fechando porta de comunicação Impressora BEMATECH " ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         // A failed close is only logged; S151 and the later steps still run.
         AV17iRetorno = (short)(AV8DllBematech.fechaporta());
         if ( AV17iRetorno == 1 )
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Fechamento da porta = " + StringUtil.Str( AV17iRetorno, 4, 0) + " [ Porta Fechada com Sucesso ] " ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         }
         else
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Retorno da porta = " + StringUtil.Str( AV17iRetorno, 4, 0) + " [ Porta Não Fechada ]" ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         }
      }

      protected void S151( )
      {
         /* 'CONFIGURAMODELOIMPRESSORA' Routine */
         AV10TextoLog = "[" + AV20Pgmname + "]: Configurando modelo impressora = " + StringUtil.Trim( StringUtil.Str( AV9Impressora.gxTpr_Modelo, 1, 0)) ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         AV17iRetorno = (short)(AV8DllBematech.configuramodeloimpressora(AV9Impressora.gxTpr_Modelo));
         if ( AV17iRetorno == 1 )
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Configuração realizada com Sucesso! " ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         }
         else
         {
            AV10TextoLog = "[" + AV20Pgmname + "]: Configuração Não Realizada" ;
            args = new Object[] {AV10TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext}, "execute", args);
         }
         // Overwrites Porta on AV9Impressora, which is the value S131 then uses to open the port.
         if ( AV9Impressora.gxTpr_Tipoconexao == 2 )
         {
            AV9Impressora.gxTpr_Porta = "USB";
         }
      }

      /// <summary>
      /// Connections are closed only when this instance owns its context (IsMain true).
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
      /// Both entry points call this before executePrivate. It clears the working strings and
      /// creates the file, file-compare and device-wrapper objects bound to the current context,
      /// then resets Gx_err.
      /// </summary>
      public override void initialize( )
      {
         AV10TextoLog = "" ;
         AV20Pgmname = "" ;
         AV13ArquivoComPath = "" ;
         AV12File = new GxFile("");
         AV14DLLCorreta = "" ;
         GXt_char2 = "" ;
         GXt_char3 = "" ;
         AV15FileCtrl = new SdtFileCtrl(context);
         AV8DllBematech = new SdtBematechNaofiscal(context);
         AV20Pgmname = "InicializarImpressora";
         /* GeneXus formulas. */
         AV20Pgmname = "InicializarImpressora";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Holds the latest return code from the device wrapper; 1 is the only value treated as
      /// success.
      /// </summary>
      private short AV17iRetorno ;
      private short GXt_int1 ;
      private decimal AV21Retorno ;
      private string AV20Pgmname ;
      private string GXt_char2 ;
      private string GXt_char3 ;
      private bool AV16ValidarVersaoDLLImpressora ;
      private bool returnInSub ;
      /// <summary>
      /// Set only by S111, and it decides whether executePrivate goes past validation.
      /// </summary>
      private bool AV11ImpressoraValida ;
      private string AV10TextoLog ;
      private string AV13ArquivoComPath ;
      private string AV14DLLCorreta ;
      private SdtFileCtrl AV15FileCtrl ;
      private Object[] args ;
      private GxFile AV12File ;
      private SdtBematechNaofiscal AV8DllBematech ;
      private SdtImpressora AV9Impressora ;
   }

}
