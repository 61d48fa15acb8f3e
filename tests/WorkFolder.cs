using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	// Each test runs in a fresh working folder, since the drive C: is a folder under it.
	public class WorkFolder : IDisposable
	{
		protected readonly string work = Path.Combine( Path.GetTempPath(), "tef-tests-" + Guid.NewGuid().ToString( "N" ) );
		readonly string previous = Directory.GetCurrentDirectory();

		public WorkFolder( )
		{
			Directory.CreateDirectory( work );
			Directory.SetCurrentDirectory( work );
		}

		protected string Folder( string windowsPath ) => Directory.CreateDirectory( GeneXus.Utils.GxPath.Resolve( windowsPath ) ).FullName;

		protected static readonly string output = Path.GetDirectoryName( typeof( WorkFolder ).Assembly.Location );
		Process manager;

		// The TEF manager stand-in, started from this working folder as a user starts it.
		protected void StartManager( )
		{
			manager = Process.Start( new ProcessStartInfo( "mono", "\"" + Path.Combine( output, "TefManager.exe" ) + "\"" ) { WorkingDirectory = work, UseShellExecute = false } );
		}

		public virtual void Dispose( )
		{
			com.genexus.ui.GXWorkpanel.OnShown = null;
			if ( manager != null )
			{
				manager.Kill();
				manager.WaitForExit();
			}
			com.genexus.GXutil.Answer = null;
			Directory.SetCurrentDirectory( previous );
			Directory.Delete( work, true );
		}
	}
}
