/*
 * Declares an empty window wrapper class that only forwards a handle and model context to GXJWin.
 */
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Windows;
namespace GeneXus.Programs {
	public class identificararquivobackuptef_wrapper : GXJWin {
		public identificararquivobackuptef_wrapper(int hnd, com.genexus.ModelContext jContext) : base(hnd, jContext)
		{
		}
	}
}
