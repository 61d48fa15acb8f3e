/*
 * Waits for a file to appear, within a time limit, and reports through a short value of 1 or 0
 * whether the file exists when the wait ends. Callers enter through execute, executeUdp or
 * executeSubmit. Each stores the file name and limit, runs initialize to build the file handle and
 * program name, then runs executePrivate. executePrivate logs through gerarlog, polls the file
 * after each sleep while updating the status bar text, and finally calls cleanup. executeSubmit
 * does this same work on a fresh instance queued to the thread pool.
 */
namespace GeneXus.Programs {
   using System;
   using System.Threading;
   using GeneXus.Procedure;
   using GeneXus.Application;
   using GeneXus.Metadata;
   using GeneXus.Utils;
   using GeneXus.Data;
   using GeneXus.Windows;
   /// <summary>
   /// Adds no behaviour of its own: its one constructor passes the window handle and model context
   /// straight to GXJWin.
   /// </summary>
   public class aguardararquivotef_wrapper : GeneXus.Windows.GXJWin
   {
      public aguardararquivotef_wrapper( int hnd ,
                                         com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
      }

   }

   public class aguardararquivotef : GeneXus.Windows.GXWinProcedure
   {
      /// <summary>
      /// The two constructors that take no IGxContext build and own a new context, load its data
      /// stores and set IsMain, so cleanup will close that context's connections. The two that
      /// receive a context reuse the caller's and leave its connections open.
      /// </summary>
      public aguardararquivotef( int hnd ,
                                 com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
         IsMain = true ;
         context = new GxContext() ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public aguardararquivotef( )
      {
         context = new GxContext() ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public aguardararquivotef( IGxContext context ) : base( -1, null)
      {
         this.context = context;
         IsMain = false;
      }

      public aguardararquivotef( IGxContext context ,
                                 int hnd ,
                                 com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Sets the result to 0 before running, so the caller gets 0 unless the final existence check
      /// finds the file.
      /// </summary>
      public void execute( string aP0_NomeArquivo ,
                           short aP1_TempoLimite ,
                           out short aP2_ArquivoValido )
      {
         this.AV12NomeArquivo = aP0_NomeArquivo;
         this.AV14TempoLimite = aP1_TempoLimite;
         this.AV9ArquivoValido = 0 ;
         initialize();
         executePrivate();
         aP2_ArquivoValido=this.AV9ArquivoValido;
      }

      public short executeUdp( string aP0_NomeArquivo ,
                               short aP1_TempoLimite )
      {
         this.AV12NomeArquivo = aP0_NomeArquivo;
         this.AV14TempoLimite = aP1_TempoLimite;
         this.AV9ArquivoValido = 0 ;
         initialize();
         executePrivate();
         aP2_ArquivoValido=this.AV9ArquivoValido;
         return AV9ArquivoValido ;
      }

      public void executeSubmit( string aP0_NomeArquivo ,
                                 short aP1_TempoLimite ,
                                 out short aP2_ArquivoValido )
      {
         aguardararquivotef objaguardararquivotef;
         objaguardararquivotef = new aguardararquivotef();
         objaguardararquivotef.AV12NomeArquivo = aP0_NomeArquivo;
         objaguardararquivotef.AV14TempoLimite = aP1_TempoLimite;
         objaguardararquivotef.AV9ArquivoValido = 0 ;
         objaguardararquivotef.context.SetSubmitInitialConfig(context);
         objaguardararquivotef.initialize();
         // The queued instance gets its own context, configured from this one by
         // SetSubmitInitialConfig, and runs executePrivate on a pool thread after this method has
         // already returned.
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objaguardararquivotef);
         aP2_ArquivoValido=this.AV9ArquivoValido;
      }

      /// <summary>
      /// Runs a queued instance. Any exception is written to the event log under the Design source
      /// and then thrown again on the pool thread.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((aguardararquivotef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         AV15TextoLog = "["+AV20Pgmname+"]: Verificando arquivo "+AV12NomeArquivo ;
         args = new Object[] {AV15TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
         // A limit of 0 is replaced by 999 before waiting; for example, 0 gives 999 and 30 gives
         // 30.
         if ( AV14TempoLimite == 0 )
         {
            AV11Limite = 999;
         }
         else
         {
            AV11Limite = AV14TempoLimite;
         }
         // The start time is taken before the first existence check, so the whole wait is measured
         // against the limit, not each loop pass.
         AV17TimestampInic = DateTimeUtil.Now( context);
         AV8Arquivo.Source = AV12NomeArquivo;
         // When the file is already present, no wait happens and no status text is shown.
         if ( ! AV8Arquivo.Exists() )
         {
            AV15TextoLog = "["+AV20Pgmname+"]: Aguardando processamento TEF..." ;
            args = new Object[] {AV15TextoLog} ;
            ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
            while ( ! AV8Arquivo.Exists( ) )
            {
               AV13Retorno = GXUtil.Sleep( 1);
               jContext.msgStatus( "Aguardando processamento TEF...");
               AV16Timestamp = DateTimeUtil.Now( context);
               // Elapsed time is recomputed from the fixed start on each pass. With a limit of 30,
               // polling continues while the difference is 0 through 29 and stops once it reaches
               // 30.
               AV10Diferenca = (short)(DateTimeUtil.TDiff( AV16Timestamp, AV17TimestampInic));
               if ( ! ( AV10Diferenca < AV11Limite ) )
               {
                  break;
               }
            }
            // Clears the status bar text set inside the loop, whether the loop ended because the
            // file appeared or because the limit was reached.
            jContext.msgStatus( "");
         }
         // Existence is checked again after the loop, so a file that appears just as the limit is
         // hit still yields 1. Convert.ToInt16 maps true to 1 and false to 0.
         AV9ArquivoValido = Convert.ToInt16(AV8Arquivo.Exists());
         cleanup();
      }

      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Connections are closed only when this instance owns its context (IsMain), so a procedure
      /// given a shared context does not close the caller's connections.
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
      /// Must run before executePrivate, because it creates the GxFile used for the existence
      /// checks and sets the program name that prefixes every log line.
      /// </summary>
      public override void initialize( )
      {
         AV15TextoLog = "" ;
         AV20Pgmname = "" ;
         AV17TimestampInic = DateTime.MinValue;
         AV8Arquivo = new GxFile("");
         AV16Timestamp = DateTime.MinValue;
         /* GeneXus formulas. */
         AV20Pgmname = "AguardarArquivoTEF";
         AV20Pgmname = "AguardarArquivoTEF";
         context.Gx_err = 0;
      }

      private short AV14TempoLimite ;
      private short AV9ArquivoValido ;
      private short AV11Limite ;
      private short AV13Retorno ;
      private short AV10Diferenca ;
      private string AV20Pgmname ;
      private DateTime AV17TimestampInic ;
      private DateTime AV16Timestamp ;
      private string AV12NomeArquivo ;
      private string AV15TextoLog ;
      private Object[] args ;
      private short aP2_ArquivoValido ;
      private GxFile AV8Arquivo ;
   }

}
