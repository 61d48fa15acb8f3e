/*
 * Declares a wrapper whose constructor only forwards the remote handle and model context to
 * GXJWin.
 */
using com.genexus;
using GeneXus.Windows;
namespace GeneXus.Programs {
   public class carregarparametrosdosistema_wrapper : GXJWin
   {
      public carregarparametrosdosistema_wrapper( int remoteHandle ,  ModelContext context ) : base(remoteHandle, context)
      {
      }
   }

}
