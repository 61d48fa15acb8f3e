/*
 * Declares only the wrapper for inicializarimpressora: a GXJWin subclass whose constructor passes
 * the handle and model context straight to its base.
 */
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Windows;
using System.Xml.Serialization;
using System.Web.Services;
using GeneXus.Programs;
using System.Drawing.Printing;
using System.Drawing.Imaging;
namespace GeneXus.Programs
{
	public class inicializarimpressora_wrapper : GXJWin
	{
		public inicializarimpressora_wrapper(int hnd, com.genexus.ModelContext jContext) : base (hnd, jContext)
		{
		}
	}
}
