/*
 * Window wrapper type with only a constructor that passes its arguments to the base.
 */
using com.genexus;
namespace GeneXus.Programs {
	public class gerarconfirmacaotef_wrapper : GeneXus.Windows.GXJWin
	{
		public gerarconfirmacaotef_wrapper( int hnd ,
		                                    ModelContext jContext ) : base(hnd, jContext)
		{
		}

	}
}
