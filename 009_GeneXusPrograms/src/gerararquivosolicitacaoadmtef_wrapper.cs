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
using GeneXus.Programs;
namespace GeneXus.Programs {
	/// <summary>
	/// Thin wrapper: the constructor only forwards the window handle and model context to the
	/// GXJWin base; no other members.
	/// </summary>
	public class gerararquivosolicitacaoadmtef_wrapper : GXJWin {
		public gerararquivosolicitacaoadmtef_wrapper( int hnd ,  com.genexus.ModelContext jContext )  : base(hnd, jContext)
		{
		}
	}
}
