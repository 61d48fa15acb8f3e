/*
 * Runs the ulinxdmstef class from the workpanel assembly as the main program. It resolves the type
 * by reflection, initialises the application and a model context from it, then creates an
 * instance, registers it and calls its execute method.
 */
using System;
using System.Reflection;
using com.genexus;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;

public class call_linxdmstef
{
   [System.STAThread]
	public static  void Main( string[] args )
   {
		string s = new string(' ',0);
		Object[] parms;
		string assncname;
		java.lang.Class t;
		com.genexus.ModelContext context;
		Object t2;
      // Only the first argument is passed on. With no arguments, an empty string is used instead.
      if ( 0 < args.Length )
		{
			s = args[0];
		}
		else
		{
			s = "";
		}
		parms = new Object[]{s};;
		assncname = "workpanel";
		t = java.lang.Class.FromType(System.Reflection.Assembly.Load(assncname).GetType("GeneXus.Programs." + "ulinxdmstef"));
		com.genexus.Application.init(t);
		context = new com.genexus.ModelContext(t);
		t2 = GeneXus.Metadata.ClassLoader.GetInstance(assncname, "GeneXus.Programs." + "ulinxdmstef", new Object[] { -1 , context});
		com.genexus.Application.realMainProgram = t2;
		GeneXus.Metadata.ClassLoader.ExecuteRef(t2, "execute",parms);

	}

}
