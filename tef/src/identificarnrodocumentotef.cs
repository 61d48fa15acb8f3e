/*
 * Extracts a TEF document number from one text line by trying a fixed, ordered list of markers.
 * For each marker it finds the first occurrence in the line, skips the marker and leading spaces,
 * and collects up to ten consecutive digits. The first marker that yields digits wins; if none
 * does, the result is empty. The execute variants set the input, reset state through initialize,
 * then run executePrivate, which ends in cleanup.
 */
using System ;
using System.Threading ;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs {
public class identificarnrodocumentotef : GXWinProcedure
{
   /// <summary>
   /// Standalone constructors create their own context with IsMain true, so cleanup also closes
   /// that context's connections.
   /// </summary>
   public identificarnrodocumentotef( int hnd ,            com.genexus.ModelContext jContext ) : base( hnd, jContext)
   {
      IsMain = true;
      context = new GxContext( ) ;
      DataStoreUtil.LoadDataStores( context);
      context.SetDefaultTheme("GeneXusXEv2");
   }

   public identificarnrodocumentotef( )
   {
      context = new GxContext( ) ;
      DataStoreUtil.LoadDataStores( context);
      IsMain = true ;
      context.SetDefaultTheme("GeneXusXEv2");
   }

   /// <summary>
   /// Reuses the caller's context with IsMain false, so cleanup leaves the caller's connections
   /// open.
   /// </summary>
   public identificarnrodocumentotef( IGxContext context ) : base( -1, null)
   {
      this.context = context ;
      IsMain = false ;
   }

   public identificarnrodocumentotef( IGxContext context ,
                                      int hnd ,
                                       com.genexus.ModelContext jContext ) : base( hnd, jContext)
   {
      this.context = context ;
      IsMain = false ;
   }

   public void release( )
   {
   }

   /// <summary>
   /// Synchronous call: the number found, or an empty string, comes back through the out parameter.
   /// </summary>
   public void execute( string aP0_Linha029 ,
                        out string aP1_NroDocumentoTEF )
   {
      this.AV9Linha029 = aP0_Linha029;
      this.AV10NroDocumentoTEF = "" ;
      initialize();
      executePrivate();
      aP1_NroDocumentoTEF=this.AV10NroDocumentoTEF;
   }

   /// <summary>
   /// Same run as execute, but the number is returned instead of passed through an out parameter.
   /// </summary>
   public string executeUdp( string aP0_Linha029 )
   {
      this.AV9Linha029 = aP0_Linha029;
      this.AV10NroDocumentoTEF = "" ;
      initialize();
      executePrivate();
      aP1_NroDocumentoTEF=this.AV10NroDocumentoTEF;
      return AV10NroDocumentoTEF ;
   }

   /// <summary>
   /// Queues the search on the thread pool for a new instance with its own context, set up from
   /// this context's submit configuration.
   /// </summary>
   public void executeSubmit( string aP0_Linha029 ,
                              out string aP1_NroDocumentoTEF )
   {
      identificarnrodocumentotef objidentificarnrodocumentotef;
      objidentificarnrodocumentotef = new identificarnrodocumentotef();
      objidentificarnrodocumentotef.AV9Linha029 = aP0_Linha029;
      objidentificarnrodocumentotef.AV10NroDocumentoTEF = "" ;
      objidentificarnrodocumentotef.context.SetSubmitInitialConfig(context);
      objidentificarnrodocumentotef.initialize();
      ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch),objidentificarnrodocumentotef);
      aP1_NroDocumentoTEF=this.AV10NroDocumentoTEF;
   }

   /// <summary>
   /// Runs on a pool thread; the exception is written to the event log before it is rethrown.
   /// </summary>
   private void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((identificarnrodocumentotef)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         GXUtil.SaveToEventLog("Design", e);
         throw e;
      }
   }

   private void executePrivate( )
   {
      AV10NroDocumentoTEF = "";
      AV11Numeros = "0123456789";
      // Order matters: "DOC " is tried before "DOC:", so "DOC: 42" skips "DOC " (no match) and
      // yields "42" through "DOC:".
      AV15TiposIdDocumento = "DOC |DOC:|DOC :|DOC=|DOC =|DOC-|DOC -|CV:";
      while ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV15TiposIdDocumento)) )
      {
         // Splits off the next marker at the first '|'; the last marker, "CV:", has no trailing
         // separator and takes the else branch.
         AV12PosSep = (short)(StringUtil.StringSearch( AV15TiposIdDocumento, "|", 1));
         if ( AV12PosSep > 0 )
         {
            AV8IdDocumento = StringUtil.Substring( AV15TiposIdDocumento, 1, AV12PosSep-1);
            AV15TiposIdDocumento = StringUtil.Substring( AV15TiposIdDocumento, AV12PosSep+1, StringUtil.Len( AV15TiposIdDocumento));
         }
         else
         {
            AV8IdDocumento = AV15TiposIdDocumento;
            AV15TiposIdDocumento = "";
         }
         // Only the first occurrence is checked, so a marker not followed by digits there fails
         // even if a later occurrence has them.
         AV13RetornoBusca = (short)(StringUtil.StringSearch( AV9Linha029, AV8IdDocumento, 1));
         if ( AV13RetornoBusca > 0 )
         {
            // Text after the marker, with leading spaces removed; for "PAGTO DOC 0012345678901"
            // this gives "0012345678901".
            AV14Texto = StringUtil.LTrim( StringUtil.Substring( AV9Linha029, AV13RetornoBusca+StringUtil.Len(AV8IdDocumento), StringUtil.Len( AV9Linha029)));
            AV10NroDocumentoTEF = "";
            // Takes leading digits only, capped at 10; the example above yields "0012345678".
            while ( (StringUtil.Len(AV14Texto)>0) && ( StringUtil.Len(AV10NroDocumentoTEF) < 10 ) && ( StringUtil.StringSearch( AV11Numeros, StringUtil.Substring( AV14Texto, 1, 1), 1) > 0 ) )
            {
               AV10NroDocumentoTEF = AV10NroDocumentoTEF + StringUtil.Substring( AV14Texto, 1, 1);
               AV14Texto = StringUtil.Substring( AV14Texto, 2, StringUtil.Len( AV14Texto));
            }
         }
         // An empty result moves on to the next marker; digits found end the search.
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV10NroDocumentoTEF)) )
         {
            /*Exit the loop*/
            break;
         }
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
      // Only a procedure that owns its context closes the connections.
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
   /// Clears work variables and the error code before each run.
   /// </summary>
   public override void initialize( )
   {
      AV11Numeros = "";
      AV15TiposIdDocumento = "";
      AV8IdDocumento = "";
      AV14Texto = "";
      context.Gx_err = 0;
   }

   private short AV12PosSep ;
   private short AV13RetornoBusca ;
   private string AV10NroDocumentoTEF ;
   private string AV11Numeros ;
   private string AV15TiposIdDocumento ;
   private string AV8IdDocumento ;
   private string AV14Texto ;
   private string AV9Linha029 ;
   private string aP1_NroDocumentoTEF ;
}

}
