/*
 * Drives the printer procedures directly with a GxContext and checks what they leave in the
 * printer-output folder under the work folder and in the application log. Each text passed to
 * GXutil.Answer is recorded and answered true, so a warning lands in messages instead of waiting
 * for a user. Impressora builds the printer settings and Driver plants mp2032.dll files. Most
 * Bematech tests call Inicializar first, so the port is open before status, cut or close is asked
 * for. The Daruma receipt tests run the receipt panel through ClassLoader on a background thread
 * and bound it with a join timeout.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Programs;
using Xunit;

namespace Tests
{
	// Receipt printing: the printer procedures of impressora on the driver stand-ins, and the two
	// Windows printing procedures.
	public class PrintingTests : WorkFolder
	{
		/// <summary>
		/// Texts passed to GXutil.Answer during the test, in order; tests assert that it is empty
		/// or that it holds a given warning.
		/// </summary>
		readonly List<string> messages = new List<string>();

		public PrintingTests( )
		{
			// GXutil.Answer is set through the type, so this hook holds for the whole test until
			// another constructor sets it again.
			com.genexus.GXutil.Answer = text => { messages.Add( text ); return true; };
		}

		/// <summary>
		/// Model 7 and rate 115200 are fixed; the tests expect both to come back in the opened-port
		/// line, as in "[porta aberta COM1 modelo 7 taxa 115200]".
		/// </summary>
		static SdtImpressora Impressora( short marca, short tipoConexao = 0, string porta = "COM1" )
		{
			return new SdtImpressora { gxTpr_Marca = marca, gxTpr_Modelo = 7, gxTpr_Porta = porta, gxTpr_Taxatransmissao = 115200, gxTpr_Tipoconexao = tipoConexao };
		}

		/// <summary>
		/// A missing file reads as an empty string, so DoesNotContain and Equal with "" also hold
		/// when nothing was printed.
		/// </summary>
		string Printed( string name )
		{
			string file = Path.Combine( work, "printer-output", name );
			return File.Exists( file ) ? File.ReadAllText( file ) : "";
		}

		/// <summary>
		/// Joins every log file ending in _BeltaroDMSTEF.log anywhere under the work folder, so
		/// asserts need not know which folder or prefix the log got.
		/// </summary>
		string Log( ) => string.Concat( Directory.GetFiles( work, "*_BeltaroDMSTEF.log", SearchOption.AllDirectories ).Select( File.ReadAllText ) );

		/// <summary>
		/// The content matters only where the installed copy is compared with the reference copy,
		/// as in InicializarImpressoraComparesTheDriverWithTheReferenceCopy.
		/// </summary>
		void Driver( string folder, string content = "driver" )
		{
			File.WriteAllText( Path.Combine( Folder( folder ), "mp2032.dll" ), content );
		}

		/// <summary>
		/// validarVersao true also asks for the driver comparison with the reference copy.
		/// </summary>
		void Inicializar( SdtImpressora impressora, bool validarVersao = false )
		{
			new inicializarimpressora( new GxContext() ).execute( impressora, validarVersao );
		}

		/// <summary>
		/// texto shows up in parentheses in the log line, e.g. "(Teste)".
		/// </summary>
		short Status( SdtImpressora impressora, string texto = "" )
		{
			short retorno;
			new verificarstatusimpressora( new GxContext() ).execute( texto, impressora, out retorno );
			return retorno;
		}

		[Fact]
		public void InicializarImpressoraOpensTheBematechPort( )
		{
			Driver( "C:\\Windows\\System32" );
			Inicializar( Impressora( 0 ) );
			Assert.Contains( "[porta aberta COM1 modelo 7 taxa 115200]", Printed( "bematech.txt" ) );
			Assert.Contains( "Retorno da porta =    1 [ Porta Inicializada ]", Log() );
			Assert.Empty( messages );
		}

		[Fact]
		public void InicializarImpressoraWarnsWhenTheDriverIsMissing( )
		{
			// No Driver call here, so no mp2032.dll exists in either system folder.
			Inicializar( Impressora( 0 ) );
			Assert.Contains( messages, m => m.Contains( "\"mp2032.dll\" da impressora Bematech" ) );
			Assert.DoesNotContain( "porta aberta", Printed( "bematech.txt" ) );
		}

		[Fact]
		public void VerificarStatusImpressoraReturnsAndLogsTheDriverStatus( )
		{
			Driver( "C:\\Windows\\System32" );
			Inicializar( Impressora( 0 ) );
			Assert.Equal( 24, Status( Impressora( 0 ), "Teste" ) );
			Assert.Contains( "[VerificarStatusImpressora]: (Teste) - Status da impressora = 24 [Impressora ONLINE e/ou pouco papel]", Log() );
		}

		[Fact]
		public void FinalizarImpressoraClosesThePort( )
		{
			Driver( "C:\\Windows\\System32" );
			Inicializar( Impressora( 0 ) );
			new finalizarimpressora( new GxContext() ).execute( Impressora( 0 ) );
			Assert.EndsWith( "[porta fechada]\n", Printed( "bematech.txt" ) );
			// After the close, the status reads 0 and the log gives its meaning.
			Assert.Equal( 0, Status( Impressora( 0 ) ) );
			Assert.Contains( "Status da impressora = 0 [Erro de comunicacao/OFFLINE/sem papel]", Log() );
		}

		[Fact]
		public void AcionarGuilhotinaFeedsAndCutsOnBematech( )
		{
			Driver( "C:\\Windows\\System32" );
			Inicializar( Impressora( 0 ) );
			new acionarguilhotinaimpressora( new GxContext() ).execute( Impressora( 0 ) );
			// Bematech gets two line breaks before the cut marker.
			Assert.EndsWith( "\r\n\r\n[guilhotina 0]\n", Printed( "bematech.txt" ) );
		}

		[Fact]
		public void AcionarGuilhotinaSendsTheMarkupToDaruma( )
		{
			// Daruma needs no driver file and no Inicializar; the markup goes straight to
			// daruma.txt and bematech.txt is never written.
			new acionarguilhotinaimpressora( new GxContext() ).execute( Impressora( 1 ) );
			Assert.Equal( "<sl>02<sl><gui></gui>", Printed( "daruma.txt" ) );
			Assert.Equal( "", Printed( "bematech.txt" ) );
		}

		[Fact]
		public void ImprimirWindowsPadraoPrintsTheTextOnTheNamedPrinter( )
		{
			string bin = Folder( "C:\\Beltaro Sistemas\\BeltaroDMSTEF\\bin" );
			// TextFilePrn.exe goes into this bin folder with GxRuntime.dll beside it.
			File.Copy( Path.Combine( output, "TextFilePrn.exe" ), Path.Combine( bin, "TextFilePrn.exe" ) );
			File.Copy( Path.Combine( output, "GxRuntime.dll" ), Path.Combine( bin, "GxRuntime.dll" ) );
			Folder( "C:\\BeltaroDMSTEF" );
			var parametros = new SdtParametrosDoSistema();
			// The output file name shows that the quotes in the printer name are dropped; the text
			// loses its trailing spaces and gains a blank line.
			parametros.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows = "Impressora \"Balcao\"";
			new imprimirwindowspadraoviatef( new GxContext() ).execute( parametros, "COMPROVANTE TEF\r\nTOTAL 10,00   " );
			Assert.Equal( "COMPROVANTE TEF\r\nTOTAL 10,00\r\n\r\n", Printed( "TextFilePrn/Impressora Balcao.txt" ) );
		}

		[Fact]
		public void ImprimirWindowsPadraoWarnsWhenTheUtilityIsMissing( )
		{
			Folder( "C:\\BeltaroDMSTEF" );
			new imprimirwindowspadraoviatef( new GxContext() ).execute( new SdtParametrosDoSistema(), "COMPROVANTE" );
			Assert.Contains( messages, m => m.Contains( "'TextFilePrn.exe'" ) );
			// Nothing was printed, so the printer-output folder was never created.
			Assert.False( Directory.Exists( Path.Combine( work, "printer-output" ) ) );
		}

		[Fact]
		public void ImprimirWindowsViaTefDrawsTheText( )
		{
			new imprimirwindowsviatef( new GxContext() ).execute( "COMPROVANTE TEF\r\nTOTAL 10,00   " );
			// The drawn text ends with the platform newline and a form feed.
			Assert.Equal( "COMPROVANTE TEF\r\nTOTAL 10,00" + System.Environment.NewLine + "\f", Printed( "relatorio.txt" ) );
		}

		// Brand 0 is Bematech, 1 Daruma and 2 a Windows printer: only 0 checks the driver and opens
		// the port; 1 and 2 go on to the final steps; any other brand stops.
		[Theory]
		[InlineData( 1, true )]
		[InlineData( 2, true )]
		[InlineData( 3, false )]
		public void InicializarImpressoraGoesOnOnlyForKnownBrands( short marca, bool segue )
		{
			Inicializar( Impressora( marca ) );
			// The FinalizarImpressora start line in the log marks that the procedure reached its
			// final steps.
			Assert.Equal( segue, Log().Contains( "[FinalizarImpressora]: Inicio" ) );
			Assert.Empty( messages );
			Assert.Equal( "", Printed( "bematech.txt" ) );
		}

		[Fact]
		public void UsbConnectionOpensUsbWithoutSerialSpeed( )
		{
			Driver( "C:\\Windows\\System32" );
			// Connection type 2 replaces the given port COM3 with "USB" in the settings object
			// itself, and no serial rate step is logged.
			var impressora = Impressora( 0, 2, "COM3" );
			Inicializar( impressora );
			Assert.Equal( "USB", impressora.gxTpr_Porta );
			Assert.Contains( "[porta aberta USB", Printed( "bematech.txt" ) );
			Assert.DoesNotContain( "Configurando taxa serial", Log() );
		}

		// The installed driver (SysWOW64 before System32) is compared through FileCtrl with the
		// reference copy; a difference warns but the port still opens.
		[Theory]
		[InlineData( "driver", false )]
		[InlineData( "outra versao", true )]
		public void InicializarImpressoraComparesTheDriverWithTheReferenceCopy( string referencia, bool avisa )
		{
			// Only SysWOW64 holds the installed copy; the reference copy in the vendor folder gets
			// the content under test.
			Driver( "C:\\Windows\\SysWOW64" );
			Driver( "C:\\Fornecedor Exemplo\\SistemaTEF\\bin", referencia );
			Inicializar( Impressora( 0 ), true );
			Assert.Equal( avisa, messages.Any( m => m.Contains( "não está na versão correta" ) && m.Contains( "C:\\Windows\\SysWOW64\\mp2032.dll" ) ) );
			Assert.Contains( "[porta aberta COM1", Printed( "bematech.txt" ) );
		}

		// The receipt panel on Daruma, run on a thread of its own so that a hang fails the test.
		Thread Imprimir( object[] args )
		{
			// The args array is passed to execute, so the out value the panel writes into its last
			// element is read by the caller after Join.
			var thread = new Thread( ( ) => ClassLoader.Execute( "workpanel", "GeneXus.Programs.imprimirviastef", new object[] { new GxContext(), -1, new com.genexus.ModelContext() }, "execute", args ) ) { IsBackground = true };
			thread.Start();
			return thread;
		}

		static object[] Via( params string[] linhas )
		{
			// Daruma settings with D_TEF_DLL as manager and an ADM transaction; each line goes
			// into the single-copy receipt collection.
			var parametros = new SdtParametrosDoSistema( new GxContext() ) { gxTpr_Gerenciadorpadrao = "D_TEF_DLL", gxTpr_Impressora = Impressora( 1 ) };
			var item = new SdtInfoPagamento_InfoPagamentoItem( new GxContext() ) { gxTpr_Tipotransacao = "ADM" };
			foreach ( string linha in linhas )
			{
				item.gxTpr_Viaunicacomprovante.Add( linha, 0 );
			}
			// The third element is the out value, expected to come back as "OK".
			return new object[] { parametros, item, "" };
		}

		[Fact]
		public void ReceiptWithNoLinesEndsOk( )
		{
			object[] args = Via();
			// Join returns false if the panel is still running after 30 seconds.
			Assert.True( Imprimir( args ).Join( 30000 ) );
			Assert.Equal( "OK", args[2] );
		}

		[Fact]
		public void ReceiptLineIsRetriedUntilThePrinterTakesIt( )
		{
			// A directory in place of daruma.txt makes the printer writes fail; it is removed
			// after a second so that the retried line can get through.
			Directory.CreateDirectory( Path.Combine( work, "printer-output", "daruma.txt" ) );
			object[] args = Via( "LINHA UM", "LINHA DOIS" );
			Thread impressao = Imprimir( args );
			Thread.Sleep( 1000 );
			Directory.Delete( Path.Combine( work, "printer-output", "daruma.txt" ) );
			Assert.True( impressao.Join( 30000 ) );
			// The text starts with both lines in order, so the retries did not repeat the first
			// line.
			Assert.StartsWith( "LINHA UM\r\nLINHA DOIS\r\n", Printed( "daruma.txt" ) );
		}
	}
}
