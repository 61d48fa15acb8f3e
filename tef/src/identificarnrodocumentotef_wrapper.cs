/*
 * Declares only a GXJWin subclass whose single constructor hands the window handle and model
 * context straight to the base class.
 */
namespace GeneXus.Programs {
   using GeneXus.Procedure;
   using GeneXus.Application;
   using GeneXus.Metadata;
   using GeneXus.Utils;
   using GeneXus.Data;
   using GeneXus.Windows;
   public class identificarnrodocumentotef_wrapper : GeneXus.Windows.GXJWin
   {
      public identificarnrodocumentotef_wrapper( int hnd ,
                                                 com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
      }

   }
}
