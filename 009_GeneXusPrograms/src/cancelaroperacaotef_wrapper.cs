using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;

using GeneXus.Application;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Http.Server;
using GeneXus.Images;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Search;
using GeneXus.Storage;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Windows;
using GeneXus.WebControls;
using GeneXus.Xml;
namespace GeneXus.Programs {
	/// <summary>
	/// Thin wrapper: it only passes the window handle and model context through to the GXJWin base.
	/// </summary>
	public class cancelaroperacaotef_wrapper : GXJWin {
		public cancelaroperacaotef_wrapper( int hnd , com.genexus.ModelContext jContext )  : base(hnd, jContext)
		{
		}
	}
}
