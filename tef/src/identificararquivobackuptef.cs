/*
 * Builds a short text identifier for a payment item and returns it, logging the start and the
 * result through gerarlog. The NSU number is used when it holds anything besides blanks. Otherwise
 * the identification text is joined with the payment number. Every entry point follows one flow:
 * store the item, run initialize to set the program name used as the log prefix, then run
 * executePrivate, which ends with cleanup. executeSubmit runs that flow on a new instance queued
 * to the thread pool.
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
   public class identificararquivobackuptef : GeneXus.Windows.GXWinProcedure
   {
      /// <summary>
      /// The constructors without an IGxContext create their own context and mark the instance as
      /// main, so cleanup closes its connections. Those given a context share it and leave it open.
      /// </summary>
      public identificararquivobackuptef( int hnd ,
                                          com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
         IsMain = true ;
         context = new GxContext() ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public identificararquivobackuptef( )
      {
         context = new GxContext() ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public identificararquivobackuptef( IGxContext context ) : base( -1, null)
      {
         this.context = context;
         IsMain = false;
      }

      public identificararquivobackuptef( IGxContext context ,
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
      /// The item is only read, never changed. The identifier starts empty and is set by
      /// executePrivate.
      /// </summary>
      public void execute( SdtInfoPagamento_InfoPagamentoItem aP0_InfoPagamentoItem ,
                           out string aP1_IdentifArq )
      {
         this.AV11InfoPagamentoItem = aP0_InfoPagamentoItem;
         this.AV8IdentifArq = "" ;
         initialize();
         executePrivate();
         aP1_IdentifArq=this.AV8IdentifArq;
      }

      public string executeUdp( SdtInfoPagamento_InfoPagamentoItem aP0_InfoPagamentoItem )
      {
         this.AV11InfoPagamentoItem = aP0_InfoPagamentoItem;
         this.AV8IdentifArq = "" ;
         initialize();
         executePrivate();
         aP1_IdentifArq=this.AV8IdentifArq;
         return AV8IdentifArq ;
      }

      /// <summary>
      /// The work runs on a separate instance with its own context, queued to the thread pool, so
      /// this method returns before that instance has built the identifier.
      /// </summary>
      public void executeSubmit( SdtInfoPagamento_InfoPagamentoItem aP0_InfoPagamentoItem ,
                                 out string aP1_IdentifArq )
      {
         identificararquivobackuptef objidentificararquivobackuptef;
         objidentificararquivobackuptef = new identificararquivobackuptef();
         objidentificararquivobackuptef.AV11InfoPagamentoItem = aP0_InfoPagamentoItem;
         objidentificararquivobackuptef.AV8IdentifArq = "" ;
         objidentificararquivobackuptef.context.SetSubmitInitialConfig(context);
         objidentificararquivobackuptef.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objidentificararquivobackuptef);
         aP1_IdentifArq=this.AV8IdentifArq;
      }

      /// <summary>
      /// Exceptions from the queued run are saved to the event log under the Design source and then
      /// rethrown on the pool thread.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((identificararquivobackuptef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         AV10TextoLog = "["+AV14Pgmname+"]: Inicio" ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
         // Trimming first means an NSU made only of spaces counts as empty and falls through to
         // the fallback rule.
         if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV11InfoPagamentoItem.gxTpr_Numeronsu)))) )
         {
            AV8IdentifArq = StringUtil.Trim( AV11InfoPagamentoItem.gxTpr_Numeronsu);
         }
         else
         {
            // Str with length 2 and no decimals right-aligns the number, and the trim removes the
            // padding. For example, identification ABC with payment number 3 gives ABC3, and with
            // 12 gives ABC12.
            AV8IdentifArq = StringUtil.Trim( AV11InfoPagamentoItem.gxTpr_Identificacao) + StringUtil.Trim( StringUtil.Str( AV11InfoPagamentoItem.gxTpr_Numeropagamento, 2, 0));
         }
         AV10TextoLog = "["+AV14Pgmname+"]: Fim - " + StringUtil.Trim( AV8IdentifArq) ;
         args = new Object[] {AV10TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
         cleanup();
      }

      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Connections are closed only for an instance that created its own context; exitApplication
      /// runs in every case.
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
      /// Sets the program name before executePrivate builds its first log line from it.
      /// </summary>
      public override void initialize( )
      {
         AV10TextoLog = "" ;
         AV14Pgmname = "" ;
         AV14Pgmname = "IdentificarArquivoBackupTEF";
         AV14Pgmname = "IdentificarArquivoBackupTEF";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV14Pgmname ;
      private string AV8IdentifArq ;
      private string AV10TextoLog ;
      private Object[] args ;
      private string aP1_IdentifArq ;
      private SdtInfoPagamento_InfoPagamentoItem AV11InfoPagamentoItem ;
   }

}
