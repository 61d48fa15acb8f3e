using System;
using System.Collections;
using GeneXus.Application;
namespace GeneXus.Programs
{
	// The D-TEF undo mode: 0 for drivers before 8.22.02.07, 1 for the new confirm/undo flow, and
	// 9 while the driver's version is not known yet.
	public class gxdomainmododesfazimentodtef
	{
		private static Hashtable domain = new Hashtable();

		static gxdomainmododesfazimentodtef( )
		{
			domain[(short)0] = "Fluxo antigo de confirmação/desfazimento";
			domain[(short)1] = "Novo fluxo de confirmação/desfazimento";
			domain[(short)9] = "Não definido";
		}

		public static string getDescription( IGxContext context, short key )
		{
			return (string)domain[key] ?? "";
		}
	}
}
