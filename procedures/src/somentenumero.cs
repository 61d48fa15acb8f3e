/*
 * Filters a string down to the decimal digits plus any extra characters the caller lists, keeping
 * their original order. The input is trimmed first. Each character is kept if it occurs anywhere
 * in the allowed set, and an empty result becomes "0". For example, "R$ 1.234,56" with extra ","
 * gives "1234,56", and "abc" with no extras gives "0".
 */
using System;
using System.Drawing.Printing;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class somentenumero_wrapper : GeneXus.Windows.GXJWin
   {
      public somentenumero_wrapper( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
      }
   }
   /// <summary>
   /// Input, extra characters and result live in AV fields, so one instance serves one call at a
   /// time.
   /// </summary>
   public class somentenumero : GeneXus.Windows.GXWinProcedure
   {
      public somentenumero( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
         IsMain = true ;
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public somentenumero( )
      {
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public somentenumero( GeneXus.Application.IGxContext context ) : base (-1,null )
      {
         this.context = context;
         IsMain = false;
      }
      
      public somentenumero( GeneXus.Application.IGxContext context ,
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
      /// Synchronous entry point. The filtered text is returned through the out parameter.
      /// </summary>
      public void execute( string aP0_ValorStr ,
                           string aP1_OutroCaracConsid ,
                           out string aP2_ValorNum )
      {
         this.AV11ValorStr = aP0_ValorStr;
         this.AV8OutroCaracConsid = aP1_OutroCaracConsid;
         this.AV10ValorNum = "" ;
         initialize();
         executePrivate();
         aP2_ValorNum=this.AV10ValorNum;
      }

      /// <summary>
      /// Same as execute, but returns the filtered text as the function value.
      /// </summary>
      public string executeUdp( string aP0_ValorStr ,
                                string aP1_OutroCaracConsid )
      {
         this.AV11ValorStr = aP0_ValorStr;
         this.AV8OutroCaracConsid = aP1_OutroCaracConsid;
         this.AV10ValorNum = "" ;
         initialize();
         executePrivate();
         aP2_ValorNum=this.AV10ValorNum;
         return AV10ValorNum ;
      }

      /// <summary>
      /// Runs the filter on a pool thread with a new instance. The out value comes from this
      /// instance right after queuing, not from the queued run.
      /// </summary>
      public void executeSubmit( string aP0_ValorStr ,
                                 string aP1_OutroCaracConsid ,
                                 out string aP2_ValorNum )
      {
         somentenumero objsomentenumero;
         objsomentenumero = new somentenumero();
         objsomentenumero.AV11ValorStr = aP0_ValorStr;
         objsomentenumero.AV8OutroCaracConsid = aP1_OutroCaracConsid;
         objsomentenumero.AV10ValorNum = "" ;
         objsomentenumero.context.SetSubmitInitialConfig(context);
         objsomentenumero.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objsomentenumero);
         aP2_ValorNum=this.AV10ValorNum;
      }

      /// <summary>
      /// Event-log wrapper for the queued run. Exceptions are recorded under "Design" and thrown
      /// again.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((somentenumero)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // The extra characters are appended to the digit list, so "." or "," can be allowed
         // alongside digits. Spaces count only if the caller includes them.
         AV12CaracConsiderar = "0123456789" + AV8OutroCaracConsid;
         AV10ValorNum = "" ;
         AV9Posicao = 1;
         // The position is 1-based and the trimmed length is recomputed on each pass, so leading
         // and trailing spaces are never examined.
         while ( AV9Posicao <= StringUtil.Len( StringUtil.Trim( AV11ValorStr)) )
         {
            // A character is kept when its 1-based position in the allowed set is greater than
            // zero.
            if ( StringUtil.StringSearch( AV12CaracConsiderar, StringUtil.Substring( StringUtil.Trim( AV11ValorStr), AV9Posicao, 1), 1) > 0 )
            {
               AV10ValorNum = AV10ValorNum + StringUtil.Substring( StringUtil.Trim( AV11ValorStr), AV9Posicao, 1);
            }
            AV9Posicao = (short)(AV9Posicao+1);
         }
         // Never returns empty: when no character qualified, including for an empty or all-space
         // input, the result is "0".
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV10ValorNum)) )
         {
            AV10ValorNum = "0";
         }
         this.cleanup();
      }

      public override int getOutputType( )
      {
         return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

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
      /// Clears the allowed-character set and the error code. executeSubmit relies on this being
      /// called on the new instance before queuing.
      /// </summary>
      public override void initialize( )
      {
         AV12CaracConsiderar = "" ;
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV9Posicao ;
      private string AV8OutroCaracConsid ;
      private string AV12CaracConsiderar ;
      private string AV11ValorStr ;
      private string AV10ValorNum ;
      private string aP2_ValorNum ;
      
   }

}
