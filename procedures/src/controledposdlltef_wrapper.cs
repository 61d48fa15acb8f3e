/*
 * Declares an empty window wrapper class whose only member is a constructor that passes the window
 * handle and model context straight to GXJWin.
 */
using System.Drawing.Printing;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class controledposdlltef_wrapper : GeneXus.Windows.GXJWin
   {
      public controledposdlltef_wrapper( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
      }
   }
}
