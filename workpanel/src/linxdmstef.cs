/*
 * Runs one string argument through a handler class that is resolved by name at run time, and hands
 * back whatever that handler leaves in the argument. Each entry point first copies its argument
 * into AV2ArqXMLChamadaTEF and resets the error code through initialize. executePrivate then boxes
 * the value into args, calls execute on GeneXus.Programs.ulinxdmstef, reads the result back out of
 * args and calls cleanup. executeSubmit does the same work on a thread-pool thread, using a fresh
 * instance. Connections are closed on cleanup only when the instance created its own context.
 */
using System ;
using System.Resources ;
using System.Threading ;
using System.Windows.Forms;
using com.genexus ;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Data ;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Windows;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Adds nothing to GXJWin; it only passes the handle and model context on to the base
   /// constructor.
   /// </summary>
   public class linxdmstef_wrapper : GXJWin
   {
      public linxdmstef_wrapper( int hnd ,
                                 com.genexus.ModelContext jContext )
               : base( hnd , jContext)
      {
      }

   }

   /// <summary>
   /// Procedure that passes the path of a card-payment request XML file to ulinxdmstef, loaded by
   /// name at run time. It returns whatever that handler leaves in the argument.
   /// </summary>
   public class linxdmstef : GXWinProcedure
   {
      /// <summary>
      /// Working copy of the argument: it goes into args before the dynamic call and is overwritten
      /// from args after the call.
      /// </summary>
      private String AV2ArqXMLChamadaTEF ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// Input and result slot for executeUdp, which copies it into the working copy and back
      /// again.
      /// </summary>
      private String aP0_ArqXMLChamadaTEF ;
      private Object[] args ;

      public linxdmstef( int hnd ,
                         com.genexus.ModelContext jContext )
               : base( hnd , jContext)
      {
         // A standalone instance creates and owns its context, so cleanup closes that context's
         // connections.
         IsMain = true;
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
         dsDefault = context.GetDataStore("Default");
      }

      public linxdmstef( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
      }

      public linxdmstef( IGxContext context )
               : base( -1 , null)
      {
         this.context = context;
         // Uses the caller's context, so IsMain is false and cleanup leaves the caller's
         // connections open.
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public linxdmstef( IGxContext context ,
                         int hnd ,
                         com.genexus.ModelContext jContext )
               : base( hnd , jContext)
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      public void execute( ref String aP0_ArqXMLChamadaTEF )
      {
         AV2ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         initialize();
         executePrivate();
         aP0_ArqXMLChamadaTEF=AV2ArqXMLChamadaTEF;
      }

      public String executeUdp( )
      {
         AV2ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         initialize();
         executePrivate();
         aP0_ArqXMLChamadaTEF=AV2ArqXMLChamadaTEF;
         return AV2ArqXMLChamadaTEF ;
      }

      public void executeSubmit( ref String aP0_ArqXMLChamadaTEF )
      {
         linxdmstef objlinxdmstef = new linxdmstef();
         objlinxdmstef.AV2ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         // Passes the caller's submit settings to the new instance's own context before that
         // instance runs on another thread.
         objlinxdmstef.context.SetSubmitInitialConfig(context);
         objlinxdmstef.initialize();
         // Returns as soon as the work item is queued, without waiting; the worker writes its
         // result only into objlinxdmstef.
         ThreadPool.QueueUserWorkItem( new WaitCallback( executePrivateCatch ), objlinxdmstef);
         aP0_ArqXMLChamadaTEF=AV2ArqXMLChamadaTEF;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((linxdmstef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logs the exception under the "Design" source, then rethrows it on the worker thread.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         args = new Object[] {AV2ArqXMLChamadaTEF} ;
         // Loads the class by name from the workpanel assembly, constructs it with context, remote
         // handle and jContext, and invokes its execute method with args, whose first element may
         // be replaced.
         ClassLoader.Execute("workpanel","GeneXus.Programs.ulinxdmstef",new Object[] {context,remoteHandle,jContext}, "execute", args) ;
         // The value is read back only from a one-element array; otherwise AV2ArqXMLChamadaTEF
         // keeps the value it was sent with.
         if ( (args!=null) && (args.Length == 1) )
         {
            AV2ArqXMLChamadaTEF = (String)args[0] ;
         }
         cleanup();
      }

      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // A shared context belongs to the caller, so only an instance that created its own
         // context closes the connections.
         if (IsMain)
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         context.Gx_err = 0 ;
      }

   }

}
