/*
 * Tests the pending-transactions window by hooking GXWorkpanel.OnShown. Open's callback hands the
 * form titled "Transações TEF Pendentes" and its only grid to the test, then closes the form.
 * Request writes one-card request XML files into C:\DMS. Parametros builds SITEF settings with
 * request and response folders under C:\CLIENT and a backup folder. The tests check the listed
 * rows, header sorting, the Processar and Atualizar buttons, the return files written, and the
 * messages captured through GXutil.Answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.genexus;
using com.genexus.ui;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Tests
{
	// The pending-transactions window (transacoestefpendentes and its grid rows) over the return
	// folder C:\DMS, run as the tools window runs it.
	public class PendingTests : WorkFolder
	{
		readonly List<string> messages = new List<string>();
		/// <summary>
		/// Titles of every window shown, in order, so a test can check which windows opened.
		/// </summary>
		readonly List<string> windows = new List<string>();

		public PendingTests( )
		{
			GXutil.Answer = text => { messages.Add( text ); return true; };
			Folder( "C:\\DMS" );
			Folder( "C:\\CLIENT\\REQ" );
			Folder( "C:\\CLIENT\\RESP" );
			Folder( "C:\\BeltaroDMSTEF\\TEF\\SITEF" );
		}


		static string Dms( string name ) => GxPath.Resolve( "C:\\DMS\\" + name );

		static void Request( string name, string tipo = "CRT", string cliente = "JOAO", string valor = "150.00", int parcelas = 2 )
		{
			// Each request carries a single card with the same type, amount and instalments as the
			// total.
			File.WriteAllText( Path.Combine( GxPath.Resolve( "C:\\DMS" ), name ), "<SolicitacaoTEF><TipoTransacao>" + tipo + "</TipoTransacao><Cliente>" + cliente + "</Cliente><ValorTotal>" + valor + "</ValorTotal><ValorCartao>" + valor + "</ValorCartao><QuantidadeParcelas>" + parcelas + "</QuantidadeParcelas><NroCartoes>1</NroCartoes><Cartoes><DadosCartao><TipoTransacao>" + tipo + "</TipoTransacao><ValorCartao>" + valor + "</ValorCartao><QuantidadeParcelas>" + parcelas + "</QuantidadeParcelas></DadosCartao></Cartoes></SolicitacaoTEF>" );
		}

		static SdtParametrosDoSistema Parametros( )
		{
			// Each call builds new settings on a new context, so a test's changes do not carry
			// over.
			var parametros = new SdtParametrosDoSistema( new GxContext() ) { gxTpr_Gerenciadorpadrao = "SITEF", gxTpr_Retornotefdms = "C:\\DMS" };
			parametros.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\CLIENT\\REQ\\";
			parametros.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\CLIENT\\RESP";
			parametros.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\SITEF";
			// A Daruma printer, which needs no port.
			parametros.gxTpr_Impressora.gxTpr_Marca = 1;
			return parametros;
		}

		// Opens the window; act gets it once shown, and the window is closed after it.
		void Open( Action<Form, DataGridView> act )
		{
			GXWorkpanel.OnShown = form =>
			{
				windows.Add( form.Text );
				if ( form.Text == "Transações TEF Pendentes" )
				{
					act( form, All( form ).OfType<DataGridView>().Single() );
					form.Close();
				}
			};
			ClassLoader.Execute( "workpanel", "GeneXus.Programs.transacoestefpendentes", new object[] { new GxContext(), -1, new ModelContext() }, "execute", new object[] { Parametros() } );
		}

		static void Click( Form form, string caption ) => All( form ).OfType<Button>().First( b => b.Text == caption ).PerformClick();
		/// <summary>
		/// Each row's cells are read as strings: client, date, instalments, amount and card count,
		/// with an empty client shown as "Não informado".
		/// </summary>
		static string[][] Rows( DataGridView grid ) => grid.Rows.Cast<DataGridViewRow>().Select( r => r.Cells.Cast<DataGridViewCell>().Select( c => (string)c.Value ).ToArray() ).ToArray();

		[Fact]
		public void ListsRequestsWithoutReturnAndSortsOnHeaderClick( )
		{
			Request( "solicitacaotef_20240131_142530.xml", "CRT", "JOAO", "150.00", 2 );
			Request( "solicitacaotef_20240205_091500.xml", "DEB", "", "89.90", 1 );
			string[][] listed = null, sorted = null, refreshed = null;
			Open( ( form, grid ) =>
			{
				listed = Rows( grid );
				// The protected header-click handler is invoked by reflection on column 0 with row
				// -1, the header, which sorts by client.
				typeof( DataGridView ).GetMethod( "OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( grid, new object[] { new DataGridViewCellMouseEventArgs( 0, -1, 0, 0, new MouseEventArgs( MouseButtons.Left, 1, 0, 0, 0 ) ) } );
				sorted = Rows( grid );
				Request( "solicitacaotef_20240301_100000.xml", "CVO", "ANA", "10.00", 1 );
				Click( form, "Atualizar" );
				refreshed = Rows( grid );
			} );
			Assert.Equal( new[] { new[] { "Não informado", "05/02/2024 09:15:00", "1", "89.90", "1" }, new[] { "JOAO", "31/01/2024 14:25:30", "2", "150.00", "1" } }, listed );
			Assert.Equal( new[] { "JOAO", "Não informado" }, sorted.Select( r => r[0] ) );
			Assert.Equal( new[] { "ANA", "Não informado", "JOAO" }, refreshed.Select( r => r[0] ) );
		}

		[Fact]
		public void ProcessarRunsTheSelectedRequestThroughTheManager( )
		{
			StartManager();
			Request( "solicitacaotef_20240131_142530.xml", "CRT", "JOAO", "150.00", 2 );
			Request( "solicitacaotef_20240205_091500.xml", "DEB", "MARIA", "89.90", 1 );
			string[][] left = null;
			Open( ( form, grid ) =>
			{
				// grid[0, 1] is column 0 of the second row, the credit request as listed, so
				// Processar runs that one and leaves the debit request.
				grid.CurrentCell = grid[0, 1];
				Click( form, "Processar" );
				left = Rows( grid );
				// An empty .tmp marker with no request beside it; Atualizar gives it a return file
				// with no NSU line.
				File.WriteAllText( Dms( "solicitacaotef_20240301_100000.tmp" ), "" );
				Click( form, "Atualizar" );
			} );
			Assert.DoesNotContain( File.ReadAllLines( Dms( "retornotef_solicitacaotef_20240301_100000.xml" ) ), l => l.StartsWith( "NumeroNSU|" ) );
			string[] retorno = File.ReadAllLines( Dms( "retornotef_solicitacaotef_20240131_142530.xml" ) );
			Assert.Contains( "StatusTransacao|0", retorno );
			// This return writes the amount with a decimal comma, unlike the D-TEF return files.
			Assert.Contains( "ValorFormaPagamento|150,00", retorno );
			// The manager's record of the CRT sale has "CONFIRMADA" in its seventh field.
			Assert.Equal( "CONFIRMADA", File.ReadAllLines( GeneXus.Utils.GxPath.Resolve( "C:\\CLIENT\\TefManager.dat" ) ).Single( l => l.Contains( ";CRT;" ) ).Split( ';' )[6] );
			Assert.False( File.Exists( Dms( "solicitacaotef_20240131_142530.tmp" ) ) );
			Assert.Equal( new[] { "MARIA" }, left.Select( r => r[0] ) );
			Assert.Contains( "Retorne ao Cyrinia para concluir o processamento!", messages );
		}

		[Fact]
		public void ProcessarWithAnEmptyListSaysSo( )
		{
			Open( ( form, grid ) => Click( form, "Processar" ) );
			Assert.Equal( new[] { "Nenhuma pendências de TEF encontrada." }, messages );
		}

		[Fact]
		public void MarkerOfAnInterruptedRunGetsTheNotFinishedReturn( )
		{
			Request( "solicitacaotef_20240131_142530.xml" );
			// A .tmp marker beside a request marks an interrupted run: the request gets a status
			// 11 return, the marker is removed and nothing is listed.
			File.WriteAllText( Dms( "solicitacaotef_20240131_142530.tmp" ), "" );
			string[][] listed = null;
			Open( ( form, grid ) => listed = Rows( grid ) );
			Assert.Equal( new[] { "TipoTransacao|CRT", "StatusTransacao|11", "TextoOperador|Operação não Finalizada", "NumeroCupom|000000", "TipoOperacao|AV", "QuantidadeParcelas|0", "ValorFormaPagamento|0.00", "CancelamentoTEF|false" }, File.ReadAllLines( Dms( "retornotef_solicitacaotef_20240131_142530.xml" ), System.Text.Encoding.GetEncoding( "ISO-8859-1" ) ) );
			Assert.False( File.Exists( Dms( "solicitacaotef_20240131_142530.tmp" ) ) );
			Assert.Empty( listed );
		}

		[Fact]
		public void SairGoesBackToTheToolsWindow( )
		{
			// An ini with no manager; the callback clicks "Transação TEF" on the tools window, and
			// Sair on the pending window must bring the tools window back visible.
			File.WriteAllText( GxPath.Resolve( "C:\\BeltaroDMSTEF\\BeltaroDMSTEF.ini" ), "GERENCIADOR = \r\nRETORNOTEFDMS = C:\\DMS\r\n" );
			bool toolsOpen = false;
			GXWorkpanel.OnShown = form =>
			{
				windows.Add( form.Text );
				if ( form.Text == "Transações TEF Pendentes" )
				{
					Click( form, "Sair" );
					return;
				}
				Click( form, "Transação TEF" );
				toolsOpen = form.Visible;
				form.Close();
			};
			new ulinxdmstef( -1, new ModelContext( java.lang.Class.FromType( typeof( ulinxdmstef ) ) ) ).executeCmdLine( new string[0] );
			Assert.Equal( new[] { "Beltaro DMS TEF", "Transações TEF Pendentes" }, windows );
			Assert.True( toolsOpen );
		}

		// Which files are listed, and the date: from a name "solicitacaotef_AAAAMMDD_HHMMSS", else the file's.
		[Theory]
		[InlineData( "solicitacaotef_20240131_142530.xml", "CRT", false, "31/01/2024 14:25:30" )]
		[InlineData( "solicitacaotef_1.xml", "DEB", false, "10/02/2024 12:34:56" )]
		[InlineData( "intpos.001", "CVO", false, "10/02/2024 12:34:56" )]
		[InlineData( "solicitacaotef_20240131_142530.xml", "CRT", true, null )]
		[InlineData( "solicitacaotef_20240131_142530.xml", "ADM", false, null )]
		[InlineData( "pedido_20240131_142530.xml", "CRT", false, null )]
		public void ListingRules( string name, string tipo, bool returned, string date )
		{
			Request( name, tipo );
			// The last write time gives the expected date for names that carry no date of their
			// own.
			File.SetLastWriteTime( Dms( name ), new DateTime( 2024, 2, 10, 12, 34, 56 ) );
			if ( returned )
			{
				// An existing return file beside the request removes it from the list.
				File.WriteAllText( Dms( "retornotef_" + name ), "" );
			}
			string[][] listed = null;
			Open( ( form, grid ) => listed = Rows( grid ) );
			Assert.Equal( date == null ? new string[0] : new[] { date }, listed.Select( r => r[1] ) );
		}
	}
}
