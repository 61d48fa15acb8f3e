/*
 * Appends one line of text to a daily log file in a fixed folder, named with today's date as year,
 * month and day followed by a fixed suffix. execute stores the text and runs initialize, which
 * captures the current date and time, before executePrivate builds the path, cleans the text,
 * writes the line and calls cleanup. When executePrivate has to create the file, it first writes a
 * banner block. executeSubmit runs the same steps on a thread-pool thread, using a new instance.
 */
using System;
using System.IO;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	public class gerarlog : GXWinProcedure
	{
		public gerarlog( int remoteHandle ,
							ModelContext context )
			: base( remoteHandle , context )
		{
			// Only instances that own a new context set IsMain, so cleanup closes connections only
			// for those.
			IsMain = true ;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( this.context ) ;
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerarlog( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context ) ;
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Takes the caller's context, so IsMain stays false and cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public gerarlog( IGxContext context )
			: base( -1 , null )
		{
			this.context = context;
			IsMain = false;
		}

		public gerarlog( IGxContext context , int remoteHandle ,
							ModelContext contextPar )
			: base( remoteHandle , contextPar )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_Texto )
		{
			this.AV13Texto = aP0_Texto;
			initialize();
			executePrivate();
		}

		public void executeSubmit( string aP0_Texto )
		{
			gerarlog objgerarlog;
			objgerarlog = new gerarlog();
			objgerarlog.AV13Texto = aP0_Texto;
			// The new instance made its own context in the parameterless constructor, and here it
			// takes the caller's submit settings.
			objgerarlog.context.SetSubmitInitialConfig(context);
			objgerarlog.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ), objgerarlog );
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((gerarlog)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV9Hoje = context.localUtil.YMDToD( DateTimeUtil.Year( Gx_date), DateTimeUtil.Month( Gx_date), DateTimeUtil.Day( Gx_date)) ;
			// Month and day are left-padded to two digits, so month 3 becomes "03" and file names
			// sort by date.
			AV8DataCorrente_Str = StringUtil.Trim( StringUtil.Str( DateTimeUtil.Year( AV9Hoje), 10, 0)) + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( DateTimeUtil.Month( AV9Hoje), 10, 0)), 2, "0") + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( DateTimeUtil.Day( AV9Hoje), 10, 0)), 2, "0") ;
			// GXt_char1 is a scratch out target; each result is copied from it into its own
			// variable.
			GXt_char1 = AV12NomeDoArquivo;
			new concatenapath(context , remoteHandle , jContext ).execute(  "C:\\BeltaroDMSTEF", AV8DataCorrente_Str+"_BeltaroDMSTEF.log", out  GXt_char1) ;
			AV12NomeDoArquivo = GXt_char1;
			// Text that is empty or only whitespace still produces a write, of an empty line.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV13Texto))) )
			{
				GXt_char1 = AV11Linha;
				new removercarateresespeciais(context , remoteHandle , jContext ).execute(  AV13Texto,  true, out  GXt_char1) ;
				// initialize reset AV11Linha to "", so the line is the time, " - ", then the
				// cleaned text.
				AV11Linha = AV11Linha + Gx_time + " - " + GXt_char1;
			}
			else
			{
				AV11Linha = "";
			}
			bool newfile;
			newfile = false;
			AV10InfSistema = "-- BeltaroDMSTEF --" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "Razao Social: Beltaro Sistemas e Consultoria Ltda" + StringUtil.NewLine( ) + "Versao: v02.00.01";
			// The file is created separately so that newfile records that the banner is still
			// needed.
			if ( ! File.Exists(AV12NomeDoArquivo) )
			{
				File.Create(AV12NomeDoArquivo).Close();
				newfile = true;
			}
			TextWriter tw = File.AppendText(AV12NomeDoArquivo);
			if ( newfile )
			{
				tw.WriteLine("*******************************************");
				tw.WriteLine(AV10InfSistema);
				tw.WriteLine("*******************************************");
			}
			tw.WriteLine(AV11Linha);
			tw.Close();
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Closing connections here would break a caller that shares this context.
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV9Hoje = DateTime.MinValue;
			Gx_date = DateTime.MinValue;
			AV8DataCorrente_Str = "";
			AV12NomeDoArquivo = "";
			AV11Linha = "";
			Gx_time = "";
			GXt_char1 = "";
			AV10InfSistema = "";
			Gx_time = context.localUtil.Time( );
			// The date and time are fixed here, so the logged time is when initialize ran, not
			// when the line is written.
			Gx_date = DateTimeUtil.Today( context);
			/* GeneXus formulas. */
			Gx_time = context.localUtil.Time( );
			Gx_date = DateTimeUtil.Today( context);
			context.Gx_err = 0;
		}

		private string AV8DataCorrente_Str ;
		private string Gx_time ;
		private string GXt_char1 ;
		private DateTime AV9Hoje ;
		private DateTime Gx_date ;
		private string AV13Texto ;
		private string AV12NomeDoArquivo ;
		private string AV11Linha ;
		private string AV10InfSistema ;
	}

}
