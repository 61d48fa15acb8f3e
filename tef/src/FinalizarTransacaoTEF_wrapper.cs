/*
 * Wrapper that passes its window handle and model context to GXJWin.
 */
using com.genexus;
using GeneXus.Windows;

namespace GeneXus.Programs
{
	public class finalizartransacaotef_wrapper : GXJWin
	{
		public finalizartransacaotef_wrapper( int hnd , ModelContext jContext ) : base( hnd , jContext )
		{
		}
	}
}
