/*
 * Wrapper class whose constructor only forwards the window handle and model context to GXJWin.
 */
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;

namespace GeneXus.Programs
{
	public class lerarquivorespostatef_wrapper : GXJWin
	{
		 public lerarquivorespostatef_wrapper( int hnd ,
                                    com.genexus.ModelContext jContext ) : base( hnd, jContext)
		{
		}
   }
}
