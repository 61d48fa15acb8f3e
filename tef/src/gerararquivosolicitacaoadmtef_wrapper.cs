/*
 * Defines an empty window wrapper class, named for the admin request-file procedure, that only
 * forwards handle and model context to GXJWin.
 */
using System.Drawing.Imaging;
using System.Web;

using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
using GeneXus.Programs;
namespace GeneXus.Programs {
	public class gerararquivosolicitacaoadmtef_wrapper : GXJWin {
		public gerararquivosolicitacaoadmtef_wrapper( int hnd ,  com.genexus.ModelContext jContext )  : base(hnd, jContext)
		{
		}
	}
}
