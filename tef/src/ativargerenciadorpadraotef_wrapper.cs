/*
 * Declares a wrapper for ativargerenciadorpadraotef that only passes the handle and model context
 * to GXJWin.
 */
namespace GeneXus.Programs {
	using GeneXus.Utils;
	using GeneXus.Application;
	using GeneXus.Windows;
	using com.genexus;
	using System.Xml.Serialization;
	using GeneXus.Data.NTier;

	public class ativargerenciadorpadraotef_wrapper : GXJWin
	{
		public ativargerenciadorpadraotef_wrapper (int hnd, ModelContext jContext) : base(hnd, jContext)
		{
		}
	}
}
