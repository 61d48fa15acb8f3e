using System;
using GeneXus.Application;
namespace GeneXus.Programs
{
	/// <summary>
	/// External object over FileCtrl.dll. The paths are Windows paths; FileComp gets the files
	/// they name on this machine.
	/// </summary>
	public class SdtFileCtrl
	{
		public SdtFileCtrl( IGxContext context )
		{
		}

		public bool filecomp( ref string arquivo1 ,
		                      ref string arquivo2 )
		{
			string file1 = GeneXus.Utils.GxPath.Resolve(arquivo1);
			string file2 = GeneXus.Utils.GxPath.Resolve(arquivo2);
			return new FileCtrl.FileCtrl().FileComp(ref file1, ref file2);
		}
	}
}
