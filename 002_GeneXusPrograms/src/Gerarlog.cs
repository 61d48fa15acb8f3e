using System;
using System.IO;
using GeneXus.XML;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Reorg;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class gerarlog_wrapper : GeneXus.Windows.GXJWin
	{
		public gerarlog_wrapper(int hnd, com.genexus.ModelContext jContext) : base( hnd,  jContext)
		{
		}


	}

	/// <summary>
	/// Appends one line to a per-day log file. A header block is written first when this call
	/// creates the file.
	/// </summary>
	public class gerarlog : GeneXus.Windows.GXWinProcedure
	{


		public gerarlog(int hnd,
						 com.genexus.ModelContext jContext )  : base( hnd,  jContext)
		{
			IsMain = true ;
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerarlog()
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerarlog( GeneXus.Application.IGxContext context )  : base(-1, null)
		{
			this.context = context ;
			IsMain = false ;
		}

		public gerarlog( GeneXus.Application.IGxContext context, int hnd, com.genexus.ModelContext jContext)
						 : base( hnd,  jContext)
		{
			this.context = context ;
			IsMain = false ;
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
			objgerarlog.context.SetSubmitInitialConfig(context);
			objgerarlog.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objgerarlog);
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gerarlog)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				throw e ;
			}
		}

		void executePrivate( )
		{
			AV9Hoje = context.localUtil.YMDToD( DateTimeUtil.Year( Gx_date), DateTimeUtil.Month( Gx_date), DateTimeUtil.Day( Gx_date));
			// Builds the date as year, two-digit month and two-digit day; month 3 and day 5 become
			// "03" and "05". This makes the daily file names sort by date.
			AV8DataCorrente_Str = StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Year( AV9Hoje)), 10, 0)) + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Month( AV9Hoje)), 10, 0)), 2, "0") + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Day( AV9Hoje)), 10, 0)), 2, "0");
			GXt_char1 = AV12NomeDoArquivo;
			new GeneXus.Programs.concatenapath(context, remoteHandle, jContext ).execute( "C:\\BeltaroDMSTEF", AV8DataCorrente_Str + "_BeltaroDMSTEF.log", out  GXt_char1) ;
			AV12NomeDoArquivo = GXt_char1;
			// Blank or whitespace-only text still writes an empty line. Other text has special
			// characters removed and is prefixed with the current time and " - ".
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV13Texto))) )
			{
				GXt_char1 = AV11Linha;
				new GeneXus.Programs.removercarateresespeciais(context, remoteHandle, jContext ).execute( AV13Texto, true, out  GXt_char1) ;
				AV11Linha = AV11Linha + Gx_time + " - " + GXt_char1;
			}
			else
			{
				AV11Linha = "";
			}

			AV10InfSistema = "-- BeltaroDMSTEF --" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "Razao Social: Beltaro Sistemas e Consultoria Ltda" + StringUtil.NewLine( ) + "Versao: v02.00.01";
			bool bNeedsHeader = false;
			// The file is created and closed first, so only the call that found it missing writes
			// the header. AppendText then reopens it for appending.
			if ( ! File.Exists(AV12NomeDoArquivo) )
			{
				File.Create(AV12NomeDoArquivo).Close();
				bNeedsHeader = true;
			}

			StreamWriter tw = File.AppendText(AV12NomeDoArquivo) ;
			if ( bNeedsHeader )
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
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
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
			/* GeneXus formulas. */
			Gx_time = context.localUtil.Time( );
			// The date and time are captured once here. A run that crosses midnight still writes
			// to the file of the day it started.
			Gx_date = DateTimeUtil.Today( context);
			Gx_time = context.localUtil.Time( );
			Gx_date = DateTimeUtil.Today( context);
			context.Gx_err = 0;
		}

		private DateTime AV9Hoje ;
		private DateTime Gx_date ;
		private string AV8DataCorrente_Str ;
		private string Gx_time ;
		private string GXt_char1 ;
		private string AV13Texto ;
		private string AV12NomeDoArquivo ;
		private string AV11Linha ;
		private string AV10InfSistema ;
	}

}
