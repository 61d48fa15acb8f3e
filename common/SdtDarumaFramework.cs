using System;
using System.Runtime.InteropServices;
using GeneXus.Application;
namespace GeneXus.Programs
{
	/// <summary>
	/// External object over the Daruma printer framework (DarumaFramework.dll): the member
	/// forwards to the export of the same name and returns the driver's result unchanged.
	/// </summary>
	public class SdtDarumaFramework
	{
		public SdtDarumaFramework( IGxContext context )
		{
		}

		public int iimprimirtexto_dual_darumaframework( string texto ,
		                                                int tamanho )
		{
			return iImprimirTexto_DUAL_DarumaFramework(texto, tamanho);
		}

		[DllImport("DarumaFramework.dll", CharSet = CharSet.Ansi)]
		static extern int iImprimirTexto_DUAL_DarumaFramework( string texto, int tamanho );
	}
}
