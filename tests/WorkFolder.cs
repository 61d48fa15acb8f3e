using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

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

		// A window's controls, nested ones included.
		protected static IEnumerable<Control> All( Control parent ) => parent.Controls.Cast<Control>().SelectMany( c => new[] { c }.Concat( All( c ) ) );

		// The day's log, a file named literally with its Windows path (the log writer calls System.IO).
		protected static string LogFile => "C:\\BeltaroDMSTEF\\" + DateTime.Today.ToString( "yyyyMMdd" ) + "_BeltaroDMSTEF.log";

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
