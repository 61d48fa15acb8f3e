/*
 * Reads one fixed-width field from a transaction log string and advances a shared cursor past it.
 * Callers step through consecutive fields by passing the same position variable by reference on
 * each call. Substring is 1-based. With log "0012ABC", position 1 and size 4 return "0012" and
 * leave the position at 5. A following call with size 3 returns "ABC" and leaves it at 8.
 */
using System;
using System.Drawing.Printing;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class dtef_obtemvalorcampolog_wrapper : GeneXus.Windows.GXJWin
   {
      public dtef_obtemvalorcampolog_wrapper( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
      }
   }
   /// <summary>
   /// Each instance keeps one call's log text, cursor, width and result in its AV fields.
   /// </summary>
   public class dtef_obtemvalorcampolog : GeneXus.Windows.GXWinProcedure
   {
      public dtef_obtemvalorcampolog( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
         IsMain = true ;
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public dtef_obtemvalorcampolog( )
      {
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public dtef_obtemvalorcampolog( GeneXus.Application.IGxContext context ) : base (-1,null )
      {
         this.context = context;
         IsMain = false;
      }
      
      public dtef_obtemvalorcampolog( GeneXus.Application.IGxContext context ,
                           int hnd ,
                           com.genexus.ModelContext jContext)
         : base ( hnd, jContext )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The cursor goes in and comes back by reference. After the call it points to the first
      /// character after the extracted field.
      /// </summary>
      public void execute( string aP0_LogTransacao ,
                           ref short aP1_PosAtual ,
                           short aP2_Tamanho ,
                           out string aP3_Valor )
      {
         this.AV13LogTransacao = aP0_LogTransacao;
         this.AV11PosAtual = aP1_PosAtual;
         this.AV10Tamanho = aP2_Tamanho;
         this.AV12Valor = "" ;
         initialize();
         executePrivate();
         aP1_PosAtual=this.AV11PosAtual;
         aP3_Valor=this.AV12Valor;
      }

      /// <summary>
      /// Like execute, but returns the field as the function value while still updating the
      /// caller's cursor.
      /// </summary>
      public string executeUdp( string aP0_LogTransacao ,
                                ref short aP1_PosAtual ,
                                short aP2_Tamanho )
      {
         this.AV13LogTransacao = aP0_LogTransacao;
         this.AV11PosAtual = aP1_PosAtual;
         this.AV10Tamanho = aP2_Tamanho;
         this.AV12Valor = "" ;
         initialize();
         executePrivate();
         aP1_PosAtual=this.AV11PosAtual;
         aP3_Valor=this.AV12Valor;
         return AV12Valor ;
      }

      /// <summary>
      /// The worker instance receives copies of the inputs on a pool thread. The cursor and value
      /// written back here come from this instance's fields right after queuing, not from the
      /// queued run.
      /// </summary>
      public void executeSubmit( string aP0_LogTransacao ,
                                 ref short aP1_PosAtual ,
                                 short aP2_Tamanho ,
                                 out string aP3_Valor )
      {
         dtef_obtemvalorcampolog objdtef_obtemvalorcampolog;
         objdtef_obtemvalorcampolog = new dtef_obtemvalorcampolog();
         objdtef_obtemvalorcampolog.AV13LogTransacao = aP0_LogTransacao;
         objdtef_obtemvalorcampolog.AV11PosAtual = aP1_PosAtual;
         objdtef_obtemvalorcampolog.AV10Tamanho = aP2_Tamanho;
         objdtef_obtemvalorcampolog.AV12Valor = "" ;
         objdtef_obtemvalorcampolog.context.SetSubmitInitialConfig(context);
         objdtef_obtemvalorcampolog.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objdtef_obtemvalorcampolog);
         aP1_PosAtual=this.AV11PosAtual;
         aP3_Valor=this.AV12Valor;
      }

      /// <summary>
      /// Logs any exception from the queued run under "Design" and throws it again on the pool
      /// thread.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((dtef_obtemvalorcampolog)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Whatever Substring yields near or past the end of the text is returned as is. The
         // cursor still advances by the full width.
         AV12Valor = StringUtil.Substring( AV13LogTransacao, AV11PosAtual, AV10Tamanho);
         // The sum is cast to short, so a position beyond 32767 wraps to a negative value.
         AV11PosAtual = (short)(AV11PosAtual+AV10Tamanho);
         this.cleanup();
      }

      public override int getOutputType( )
      {
         return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Connections are closed only when this instance created its own context, as in the other
      /// procedures here.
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

      public override void initialize( )
      {
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV11PosAtual ;
      private short AV10Tamanho ;
      private string AV13LogTransacao ;
      private string AV12Valor ;
      private short aP1_PosAtual ;
      private string aP3_Valor ;
   }

}
