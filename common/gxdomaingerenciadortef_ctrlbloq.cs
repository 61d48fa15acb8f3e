using System;
using System.Collections;
using GeneXus.Application;
namespace GeneXus.Programs
{
	// The TEF manager codes of the request's GerenciadoresTEF entries: 0 D_TEF_DLL, 1 SITEF, 3 TEF_DIAL.
	public class gxdomaingerenciadortef_ctrlbloq
	{
		private static Hashtable domain = new Hashtable();

		static gxdomaingerenciadortef_ctrlbloq( )
		{
			domain[(short)0] = "D-TEF";
			domain[(short)1] = "SITEF";
			domain[(short)3] = "TEF_DIAL";
		}

		public static string getDescription( IGxContext context, short key )
		{
			return (string)domain[key] ?? "";
		}
	}
}
