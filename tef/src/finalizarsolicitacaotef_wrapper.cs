/*
 * Thin GXJWin subclass whose only constructor passes the handle and model context to its base
 * class, with no other logic.
 */
using GeneXus.Application;
using System.Security.Permissions;
using GeneXus.Utils;
using System.Xml.Serialization;
using GeneXus.Metadata;
using GeneXus.Data;
using GeneXus.Data.NTier;


namespace GeneXus.Programs {
public class finalizarsolicitacaotef_wrapper: GeneXus.Windows.GXJWin
{
   public finalizarsolicitacaotef_wrapper(int hnd, com.genexus.ModelContext jContext):base(hnd, jContext)
   {
    }
}
}
