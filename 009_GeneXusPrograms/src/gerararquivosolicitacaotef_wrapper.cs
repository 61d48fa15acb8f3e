using GeneXus.Application;
using System.Security.Permissions;
using GeneXus.Utils;
using System.Xml.Serialization;
using GeneXus.Resources;
using GeneXus.Metadata;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Encryption;
using GeneXus.Mime.Atom;
using GeneXus.WebServiceClient;
using GeneXus.WebServicePattern;


	using GeneXus.Reports;
namespace GeneXus.Programs {
/// <summary>
/// Thin GXJWin subclass that only passes the window handle and model context on to its base class.
/// </summary>
public class gerararquivosolicitacaotef_wrapper: GeneXus.Windows.GXJWin
{
   public gerararquivosolicitacaotef_wrapper(int hnd, com.genexus.ModelContext jContext):base(hnd, jContext)
   {
    }
}
}
