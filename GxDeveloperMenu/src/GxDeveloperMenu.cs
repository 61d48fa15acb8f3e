/*
 * Builds a tree menu with one root node and two option nodes, and runs the matching procedure when
 * an option is chosen. LoadMenu sets each option's Tag, and ExecuteOption compares its argument
 * against those same tag strings, so the two methods must stay in step. Main shows the menu as the
 * application's form.
 */
using System;
using java.lang;
using com.genexus;
using GeneXus.Application;
using GeneXus.Forms;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Configuration;

namespace GeneXus.Programs
{
   public class GxDeveloperMenu:GxMenu
   {
      public override void LoadMenu( )
      {
         IGxContext gxContext = new GxContext();
         System.Windows.Forms.TreeNode tnGlobalOptions, tnOptions;
         // The root caption comes from a message lookup by key rather than a literal.
         tnGlobalOptions = new System.Windows.Forms.TreeNode( gxContext.GetMessage( "GXM_devmenuscr", "") );
         this.Nodes.Add( tnGlobalOptions );

         tnOptions = new System.Windows.Forms.TreeNode( "Sobre DiaPaf" );
         // The Tag, not the display text, is the value ExecuteOption matches.
         tnOptions.Tag = "Sobre" ;
         tnGlobalOptions.Nodes.Add( tnOptions );
         tnOptions = new System.Windows.Forms.TreeNode( "Parametros" );
         tnOptions.Tag = "Parametros" ;
         tnGlobalOptions.Nodes.Add( tnOptions );
      }
      public override void ExecuteOption( string pgmName )
      {
         if (  StringUtil.StrCmp(pgmName, "Sobre") == 0 )
         {
            Class gxThread ;
            gxThread = Class.FromType(System.Type.GetType("GeneXus.Programs.sobre"));
            // The application is initialised with the procedure's class before the procedure is
            // constructed with a context built from that class.
            com.genexus.Application.init(gxThread);
            sobre newProc = new sobre (-1, new com.genexus.ModelContext(gxThread));
            com.genexus.Application.realMainProgram = this;
            newProc.execute();
         }
         else if (  StringUtil.StrCmp(pgmName, "Parametros") == 0 )
         {
            Class gxThread ;
            gxThread = Class.FromType(System.Type.GetType("GeneXus.Programs.parametros"));
            com.genexus.Application.init(gxThread);
            parametros newProc = new parametros (-1, new com.genexus.ModelContext(gxThread));
            com.genexus.Application.realMainProgram = this;
            newProc.execute();
         }
      }

      public static new void  Main( )
      {
         try
         {
            System.Windows.Forms.Application.Run( new GxDeveloperMenu() );
         }
         catch ( System.Exception e )
         {
            // Failures are logged under "Design" and then rethrown.
            GXUtil.SaveToEventLog( "Design", e);
            throw e;
         }
      }

   }

}
