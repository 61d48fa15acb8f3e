using System;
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

		public virtual void Dispose( )
		{
			com.genexus.GXutil.Answer = null;
			Directory.SetCurrentDirectory( previous );
			Directory.Delete( work, true );
		}
	}
}
