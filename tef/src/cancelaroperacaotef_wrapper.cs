/*
 * Defines an empty window wrapper for the cancellation procedure that only passes its handle and
 * model context to GXJWin.
 */
using System.Drawing.Imaging;
using System.Web;

using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs {
	public class cancelaroperacaotef_wrapper : GXJWin {
		public cancelaroperacaotef_wrapper( int hnd , com.genexus.ModelContext jContext )  : base(hnd, jContext)
		{
		}
	}
}
