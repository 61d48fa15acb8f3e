/*
 * Wrapper that passes its window handle and model context to GXJWin.
 */
using com.genexus;
using GeneXus.Windows;

namespace GeneXus.Programs
{
	public class imprimirwindowsviatef_wrapper : GXJWin
	{
		public imprimirwindowsviatef_wrapper( int hnd , ModelContext jContext ) : base( hnd , jContext )
		{
		}
	}
}
