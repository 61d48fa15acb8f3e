/*
 * Runs the whole sale flow end to end from the settings and request files it writes, then checks
 * the return file, the printed receipt and, for SiTef, the manager's data file. The constructor
 * records each GXutil.Answer text and creates the DMS folder. It writes the same mp2032.dll
 * content to the system folder and the reference folder, so the driver check finds no difference.
 * Setup must come first in each test: it writes BeltaroDMSTEF.ini with the chosen manager and a
 * Bematech model 7 on connection type 2. It then starts the SiTef manager, or writes DPOS.INI and
 * its folder for D-TEF.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.genexus;
using com.genexus.ui;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Tests
{
	// The program's main job as a user starts it: a request through the work panel, the manager
	// (TefManager stand-in or the DPOSDRV.dll stand-in), the receipt panel and the return file.
	public class SaleTests : WorkFolder
	{
		readonly List<string> messages = new List<string>();

		public SaleTests( )
		{
			GXutil.Answer = text => { messages.Add( text ); return true; };
			Folder( "C:\\DMS" );
			// The Bematech driver installed, and its reference copy for the version check.
			foreach ( string folder in new[] { "C:\\Windows\\System32", "C:\\Fornecedor Exemplo\\SistemaTEF\\bin" } )
			{
				File.WriteAllText( Path.Combine( Folder( folder ), "mp2032.dll" ), "mp2032" );
			}
		}


		void Setup( string gerenciador )
		{
			File.WriteAllText( Path.Combine( Folder( "C:\\BeltaroDMSTEF" ), "BeltaroDMSTEF.ini" ), "GERENCIADOR = " + gerenciador + "\r\nRETORNOTEFDMS = C:\\DMS\r\nIMPRESSORA = BEMATECH\r\nMODELO = 7\r\nTIPOCONEXAO = 2\r\n" );
			// StartManager runs only for SITEF; any other manager text gets DPOS.INI pointing the
			// receipts to C:\DPOS8\CUPONS, and the C:\DPOS8 folder.
			if ( gerenciador == "SITEF" )
			{
				StartManager();
			}
			else
			{
				File.WriteAllText( Path.Combine( Folder( "C:\\Windows" ), "DPOS.INI" ), "[DPOS]\r\nCupons=C:\\DPOS8\\CUPONS\r\nNumero PDV=1\r\n" );
				Folder( "C:\\DPOS8" );
			}
		}

		/// <summary>
		/// The file is read as ISO-8859-1, and a missing file reads as an empty string.
		/// </summary>
		static string Text( string path ) => File.Exists( path ) ? File.ReadAllText( path, System.Text.Encoding.GetEncoding( "ISO-8859-1" ) ) : "";

		// Cards are "type:amount"; a SiTef amount comes back with a comma, a D-TEF one with a point.
		[Theory]
		[InlineData( "SITEF", "CRT:150.00" )]
		[InlineData( "SITEF", "CRT:100.00", "CRT:50.00" )]
		[InlineData( "SITEF", "DEB:45.00" )]
		[InlineData( "D_TEF", "CRT:150.00" )]
		[InlineData( "D_TEF", "DEB:80.00" )]
		[InlineData( "D_TEF", "CRT:100.00", "DEB:50.00" )]
		public void RequestFromTheCommandLineIsPaidPrintedAndReturned( string gerenciador, params string[] cartoes )
		{
			Setup( gerenciador );
			// Each card splits into type and amount, e.g. "CRT:100.00" gives {"CRT","100.00"}.
			string[][] cards = cartoes.Select( c => c.Split( ':' ) ).ToArray();
			// The request takes its type from the first card and its total from the sum of all
			// amounts, written with a point: "CRT:100.00" and "DEB:50.00" give 150.00.
			File.WriteAllText( GxPath.Resolve( "C:\\DMS\\solicitacaotef_1.xml" ), "<SolicitacaoTEF>\r\n\t<TipoTransacao>" + cards[0][0] + "</TipoTransacao>\r\n\t<ValorTotal>" + cards.Sum( c => decimal.Parse( c[1], System.Globalization.CultureInfo.InvariantCulture ) ).ToString( "0.00", System.Globalization.CultureInfo.InvariantCulture ) + "</ValorTotal>\r\n\t<IntegracaoSAP>0</IntegracaoSAP>\r\n\t<VersaoDMS>v02.00.01</VersaoDMS>\r\n\t<NomeDMS>DMS</NomeDMS>\r\n\t<Cartoes>\r\n" + string.Concat( cards.Select( c => "\t\t<DadosCartao><TipoTransacao>" + c[0] + "</TipoTransacao><ValorCartao>" + c[1] + "</ValorCartao><QuantidadeParcelas>1</QuantidadeParcelas></DadosCartao>\r\n" ) ) + "\t</Cartoes>\r\n</SolicitacaoTEF>\r\n" );
			// Runs the built workpanel.exe under mono as a separate process from the work folder,
			// with the request path as its only argument.
			using ( Process run = Process.Start( new ProcessStartInfo( "mono", "\"" + Path.Combine( output, "workpanel.exe" ) + "\" 'C:\\DMS\\solicitacaotef_1.xml'" ) { WorkingDirectory = work, UseShellExecute = false } ) )
			{
				// A run still going after 90 seconds is killed, so the test does not wait on it.
				if ( !run.WaitForExit( 90000 ) )
				{
					run.Kill();
				}
				Assert.Equal( 1, run.ExitCode );
			}
			// Lines have the form name|value; blank lines are dropped.
			string[] retorno = Text( GxPath.Resolve( "C:\\DMS\\retornotef_solicitacaotef_1.xml" ) ).Split( new[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries );
			string impresso = Text( Path.Combine( work, "printer-output", "bematech.txt" ) );
			var nsus = new HashSet<string>();
			for ( int i = 0; i < cards.Length; i++ )
			{
				// The first card's fields have no suffix and later ones get _02, _03 and so on,
				// e.g. StatusTransacao_02 for the second card.
				string sufixo = i == 0 ? "" : "_" + ( i + 1 ).ToString( "00" );
				Assert.Contains( "StatusTransacao" + sufixo + "|0", retorno );
				Assert.Contains( "ValorFormaPagamento" + sufixo + "|" + ( gerenciador == "SITEF" ? cards[i][1].Replace( '.', ',' ) : cards[i][1] ), retorno );
				string nsu = retorno.Single( l => l.StartsWith( "NumeroNSU" + sufixo + "|" ) );
				// HashSet.Add returns false on a repeat, so each card must have its own NSU.
				Assert.True( nsus.Add( nsu ) );
				if ( gerenciador == "SITEF" )
				{
					// The manager keeps "NSU;date;time;type;cents;network;state;...".
					Assert.Contains( nsu.Split( '|' )[1] + ";", File.ReadAllLines( GxPath.Resolve( "C:\\CLIENT\\TefManager.dat" ) ).Where( l => l.Split( ';' )[6] == "CONFIRMADA" ).Select( l => l.Substring( 0, l.IndexOf( ';' ) + 1 ) ) );
				}
				// The receipt shows each amount with a comma, whatever the manager.
				Assert.Contains( "R$ " + cards[i][1].Replace( '.', ',' ), impresso );
			}
			// QuantidadeCartoes with the count appears only when more than one card was paid.
			Assert.Equal( cards.Length > 1, retorno.Contains( "QuantidadeCartoes|" + cards.Length ) );
		}

		[Fact]
		public void AdministrativoTefFromTheToolsWindowPrintsTheManagersReceipt( )
		{
			Setup( "SITEF" );
			var windows = new List<string>();
			// Each shown window is recorded, its Administrativo TEF button is clicked and then it
			// is closed.
			GXWorkpanel.OnShown = form =>
			{
				windows.Add( form.Text );
				All( form ).OfType<Button>().First( b => b.Text == "Administrativo TEF" ).PerformClick();
				form.Close();
			};
			// Starting with no arguments opens the tools window.
			new ulinxdmstef( -1, new ModelContext( java.lang.Class.FromType( typeof( ulinxdmstef ) ) ) ).executeCmdLine( new string[0] );
			Assert.Equal( new[] { "Beltaro DMS TEF" }, windows );
			Assert.Empty( messages );
			Assert.Contains( "ADMINISTRATIVO - RESUMO DO DIA", Text( Path.Combine( work, "printer-output", "bematech.txt" ) ) );
			// The settings folder holds only the ini file afterwards, so the run leaves no other
			// files there.
			Assert.Equal( new[] { "BeltaroDMSTEF.ini" }, Directory.GetFiles( GxPath.Resolve( "C:\\BeltaroDMSTEF" ) ).Select( Path.GetFileName ) );
		}

	}
}
