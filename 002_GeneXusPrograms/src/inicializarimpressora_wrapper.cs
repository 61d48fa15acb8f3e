using GeneXus.XML;
using GeneXus.Data;
using GeneXus.Reorg;
namespace GeneXus.Programs {
	/// <summary>
	/// Wrapper type only; it adds nothing beyond its base constructor.
	/// </summary>
	public class inicializarimpressora_wrapper : GeneXus.Windows.GXJWin
	{
		public inicializarimpressora_wrapper(int hnd, com.genexus.ModelContext jContext) : base( hnd,  jContext)
		{
		}


	}
}
