/*
 * Joins two path strings into one with a single backslash between them, as a GeneXus procedure.
 * The execute, executeUdp and executeSubmit entry points each load Path1 and Path2 into fields,
 * clear the result and call initialize before executePrivate builds the result. executeSubmit does
 * this on a fresh instance queued to the thread pool. Constructors that make their own context set
 * IsMain, which decides whether cleanup closes connections.
 */
using System;
using System.Threading;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	/// <summary>
	/// Exposes concatenapath to the host runtime and adds no behaviour.
	/// </summary>
	public class concatenapath_wrapper : GXJWin
	{
		public concatenapath_wrapper( int remoteHandle ,  ModelContext context ) : base( remoteHandle ,  context )
		{
		}
	}

	/// <summary>
	/// Joins Path1 and Path2 with a backslash between them. "C:\dados" + "\arq.txt" gives
	/// "C:\dados\arq.txt".
	/// </summary>
	public class concatenapath : GXWinProcedure
	{
		public concatenapath( int remoteHandle ,
		                      ModelContext context ) :base(remoteHandle,context)
		{
			// Marks this instance as owner of the context it creates, so cleanup closes that
			// context's connections.
			IsMain = true;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(this.context);
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public concatenapath( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public concatenapath( IGxContext context ) :base( -1, null)
		{
			// Reuses the caller's context and leaves IsMain false, so cleanup will not close
			// connections the caller still needs.
			this.context = context;
			IsMain = false;
		}

		public concatenapath( IGxContext context ,
		                      int remoteHandle ,
		                      ModelContext modelContext ) :base( remoteHandle, modelContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_Path1 ,
		                     string aP1_Path2 ,
		                     out string aP2_PathRetorno )
		{
			this.AV8Path1 = aP0_Path1;
			this.AV10Path2 = aP1_Path2;
			this.AV9PathRetorno = "" ;
			initialize();
			executePrivate();
			aP2_PathRetorno=this.AV9PathRetorno;
		}

		public string executeUdp( string aP0_Path1 ,
		                          string aP1_Path2 )
		{
			this.AV8Path1 = aP0_Path1;
			this.AV10Path2 = aP1_Path2;
			this.AV9PathRetorno = "" ;
			initialize();
			executePrivate();
			aP2_PathRetorno=this.AV9PathRetorno;
			return AV9PathRetorno ;
		}

		public void executeSubmit( string aP0_Path1 ,
		                           string aP1_Path2 ,
		                           out string aP2_PathRetorno )
		{
			concatenapath objconcatenapath;
			objconcatenapath = new concatenapath();
			objconcatenapath.AV8Path1 = aP0_Path1;
			objconcatenapath.AV10Path2 = aP1_Path2;
			objconcatenapath.AV9PathRetorno = "" ;
			// The queued instance carries its own new context, configured from this one's, before
			// it runs on another thread.
			objconcatenapath.context.SetSubmitInitialConfig(context);
			objconcatenapath.initialize();
			ThreadPool.QueueUserWorkItem( new WaitCallback( executePrivateCatch), objconcatenapath);
			aP2_PathRetorno=this.AV9PathRetorno;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((concatenapath)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Failures on the pool thread are logged under "Design" before being rethrown.
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			// Starting from Path1 keeps a backslash it already ends with, so "C:\dados\" + "arq"
			// gives "C:\dados\arq" rather than a doubled separator.
			AV9PathRetorno = AV8Path1;
			// StringUtil positions are 1-based, so position Len is the last character. Only "\"
			// counts as a separator, so "C:/a/" becomes "C:/a/\".
			if ( StringUtil.StrCmp(StringUtil.Substring( AV9PathRetorno, StringUtil.Len( AV9PathRetorno), 1), "\\") != 0 )
			{
				AV9PathRetorno = AV9PathRetorno + "\\";
			}
			// Only one leading backslash of Path2 is dropped. "C:\a" + "\\b" gives "C:\a\\b".
			if ( StringUtil.StrCmp(StringUtil.Substring( AV10Path2, 1, 1), "\\") == 0 )
			{
				// Starting at position 2 and taking Len-1 characters gives everything after the
				// first character. "\arq" (length 4) yields "arq".
				AV9PathRetorno = AV9PathRetorno + StringUtil.Substring( AV10Path2, 2, StringUtil.Len( AV10Path2)-1);
			}
			else
			{
				// A Path2 that does not start with "\" is appended whole: "C:\dados" + "arq.txt"
				// gives "C:\dados\arq.txt".
				AV9PathRetorno = AV9PathRetorno + AV10Path2;
			}
			// Every entry point reaches cleanup here, after the result field is set.
			cleanup();
		}

		public override  int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		public override  void cleanup( )
		{
			CloseOpenCursors();
			// Connections are closed only when this instance created its own context.
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected  void CloseOpenCursors( )
		{
		}

		public override  void initialize( )
		{
			// Clears the context's error code before each run, so an earlier error value does not
			// carry over.
			context.Gx_err = 0;
		}

		private  string AV8Path1 ;
		private  string AV10Path2 ;
		private  string AV9PathRetorno ;
		private  string aP2_PathRetorno ;
	}

}
