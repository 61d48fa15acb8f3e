// Stand-in for the GeneXus runtime: the context's images, theme and message texts, the data store
// handle and the developer menu form (a tree of options), written from the project's callers.
using System;
using System.IO;
using System.Windows.Forms;

namespace GeneXus.Data.NTier
{
	public interface IGxDataStore
	{
	}

	// The program has no database: a data store holds nothing.
	class GxDataStore : IGxDataStore
	{
	}
}

namespace GeneXus.Application
{
	public partial interface IGxContext
	{
		GeneXus.Data.NTier.IGxDataStore GetDataStore( string id );
		string GetImagePath( string imageId, string name, string theme );
		string GetTheme( );
		string GetMessage( string key, string language );
	}

	public partial class GxContext
	{
		static readonly System.Resources.ResourceManager messages = new System.Resources.ResourceManager( "GxRuntime.Messages", typeof( GxContext ).Assembly );

		public GeneXus.Data.NTier.IGxDataStore GetDataStore( string id ) => new GeneXus.Data.NTier.GxDataStore();

		// An image is a file named by its id beside the program; one the program lacks gives "".
		public string GetImagePath( string imageId, string name, string theme )
		{
			string[] files = Directory.GetFiles( AppDomain.CurrentDomain.BaseDirectory, imageId + ".*" );
			return files.Length > 0 ? files[0] : "";
		}

		public string GetTheme( ) => theme;

		// A text missing from the messages comes back as its key.
		public string GetMessage( string key, string language ) => messages.GetString( key ) ?? key;
	}
}

namespace GeneXus.Forms
{
	// A window with a tree of options: choosing a node (double click or Enter) runs its Tag.
	public class GxMenu : Form
	{
		readonly TreeView tree = new TreeView { Dock = DockStyle.Fill };

		public GxMenu( )
		{
			Text = GetType().Name;
			ClientSize = new System.Drawing.Size( 320, 240 );
			Controls.Add( tree );
			tree.NodeMouseDoubleClick += ( s, e ) => Run( e.Node );
			tree.KeyDown += ( s, e ) =>
			{
				if ( e.KeyCode == Keys.Enter )
				{
					Run( tree.SelectedNode );
				}
			};
			Load += ( s, e ) =>
			{
				LoadMenu();
				tree.ExpandAll();
			};
		}

		public TreeNodeCollection Nodes => tree.Nodes;

		public virtual void LoadMenu( )
		{
		}

		public virtual void ExecuteOption( string pgmName )
		{
		}

		void Run( TreeNode node )
		{
			if ( node?.Tag is string option )
			{
				ExecuteOption( option );
			}
		}
	}
}
