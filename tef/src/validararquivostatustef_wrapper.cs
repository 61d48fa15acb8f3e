/*
 * Empty GXJWin subclass that only passes its handle and model context to the base constructor.
 */
using GeneXus.Windows;
namespace GeneXus.Programs
{
	public class validararquivostatustef_wrapper : GXJWin
	{
		public validararquivostatustef_wrapper( int hnd ,  com.genexus.ModelContext jContext ): base(hnd, jContext)
		{
		}
	}

}
