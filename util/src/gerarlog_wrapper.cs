/*
 * Holds an empty GXJWin subclass that passes its handle and model context to the base.
 */
namespace GeneXus.Programs {
   public class gerarlog_wrapper : GeneXus.Windows.GXJWin
   {
	   public gerarlog_wrapper( int hnd ,
	                                        com.genexus.ModelContext jContext ) : base(hnd,jContext)
	   {
	   }
   }
}
