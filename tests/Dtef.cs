/*
 * Exercises the D-TEF flow against a work folder. Start loads the settings, activates the manager
 * and treats pendencies. Venda runs a sale through gerararquivosolicitacaotef, and each test then
 * confirms sales, reads the driver's journal or writes a return file. Run passes an argument array
 * to ClassLoader.Execute and returns that same array, so out and ref results are read by index.
 * The constructor replaces GXutil.Answer, so every shown message is captured and answered yes.
 * Start must run before the helpers that use parametros, because only Start sets it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Tests
{
	// The D-TEF manager: the flow's procedures drive controledposdlltef, which reaches the
	// DPOSDRV.dll stand-in (out/libDPOSDRV.so) through SdtDTEF and DTEF_DLL.
	public class DtefTests : WorkFolder
	{
		/// <summary>
		/// One context is shared by every procedure a test runs.
		/// </summary>
		readonly IGxContext context = new GxContext();
		readonly List<string> messages = new List<string>();
		SdtParametrosDoSistema parametros;

		// Settings with manager D_TEF and the driver installed: C:\Windows\DPOS.INI and C:\DPOS8.
		public DtefTests( )
		{
			com.genexus.GXutil.Answer = text => { messages.Add( text ); return true; };
			Write( "C:\\BeltaroDMSTEF\\BeltaroDMSTEF.ini", "[GERAL]\r\nGERENCIADOR = D_TEF\r\n" );
			Write( "C:\\Windows\\DPOS.INI", "[DPOS]\r\nCupons=C:\\DPOS8\\CUPONS\r\nNumero PDV=1\r\n" );
			Folder( "C:\\DPOS8" );
			Folder( "C:\\DMS" );
		}

		void Write( string windowsPath, string text )
		{
			// The parent folder is created first; the text is written as ISO-8859-1, like the
			// driver's own files.
			Folder( windowsPath.Substring( 0, windowsPath.LastIndexOf( '\\' ) ) );
			File.WriteAllText( GxPath.Resolve( windowsPath ), text, System.Text.Encoding.GetEncoding( "ISO-8859-1" ) );
		}

		object[] Run( string assembly, string className, params object[] args )
		{
			// ClassLoader writes out and ref results back into args. For example, Start reads
			// index 0 of carregarparametrosdosistema and index 1 of ativagerenciadorestef.
			ClassLoader.Execute( assembly, "GeneXus.Programs." + className, new object[] { context, -1, new com.genexus.ModelContext() }, "execute", args );
			return args;
		}

		// Start as ulinxdmstef runs it: settings, the manager activated (36), pendencies treated.
		string Start( )
		{
			parametros = (SdtParametrosDoSistema)Run( "util", "carregarparametrosdosistema", null, false )[0];
			string mensagem = (string)Run( "tef", "ativagerenciadorestef", parametros, "" )[1];
			Run( "tef", "tratarpendenciastef", parametros, "", "" );
			return mensagem;
		}

		// The driver's journal line of a transaction: T|control|type|state|cents|...
		static string[] Diario( string nsu ) => File.ReadAllLines( GxPath.Resolve( "C:\\DPOS8\\DPOSDRV.DAT" ) ).Select( l => l.Split( '|' ) ).Last( c => c[0] == "T" && c[1] == nsu.TrimStart( '0' ) );

		SdtInfoPagamento_InfoPagamentoItem Venda( string tipo, string centavos )
		{
			// Amounts are in cents as strings: "15000" shows up as 150.00 in the return file.
			var item = new SdtInfoPagamento_InfoPagamentoItem( context ) { gxTpr_Tipotransacao = tipo, gxTpr_Valorformapagamento = centavos, gxTpr_Quantidadeparcelas = 1, gxTpr_Numeropagamento = 1, gxTpr_Numerocupom = "4455" };
			item.gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = centavos;
			// Arguments in order: settings, type, item, AtualizaValor, ArquivoTXT and Messages, so
			// index 5 holds the messages after the run.
			object[] args = Run( "tef", "gerararquivosolicitacaotef", parametros, tipo, item, false, "", new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs" ) );
			// Venda returns the item it built, not args[2], so its checks rely on the procedure
			// filling that same object.
			Assert.Equal( 0, ( (IGxCollection)args[5] ).Count );
			Assert.Equal( "0", item.gxTpr_Statustransacao );
			return item;
		}

		/// <summary>
		/// gerarconfirmacaotef's result comes back at index 3.
		/// </summary>
		bool Confirmar( SdtInfoPagamento_InfoPagamentoItem item, bool multiplos ) => (bool)Run( "tef", "gerarconfirmacaotef", parametros, item, multiplos, false )[3];

		string[] Retorno( params SdtInfoPagamento_InfoPagamentoItem[] cartoes )
		{
			var infoPagamento = new GxObjectCollection( context, "InfoPagamento.InfoPagamentoItem", "BeltaroDMSTEF", "SdtInfoPagamento_InfoPagamentoItem", "GeneXus.Programs" );
			foreach ( var cartao in cartoes )
			{
				infoPagamento.Add( cartao, 0 );
			}
			// The return file's name comes from the request's: SolicitacaoTEF_2.xml gives
			// retornotef_solicitacaotef_2.xml in the same folder.
			Run( "procedures", "criararquivoretornotrntef", parametros, infoPagamento, "C:\\DMS\\SolicitacaoTEF_2.xml" );
			return File.ReadAllLines( GxPath.Resolve( "C:\\DMS\\retornotef_solicitacaotef_2.xml" ) );
		}

		[Fact]
		public void StartInitialisesTheDriverAndFetchesItsTables( )
		{
			// The ini names D_TEF, but the active manager reported is D_TEF_DLL.
			Assert.Equal( "Gerenciador Padrão D_TEF_DLL ativo.", Start() );
			Assert.Equal( "8.23.01.00", parametros.gxTpr_Versaodpos_dtef );
			Assert.Contains( "0001|VISA", File.ReadAllLines( GxPath.Resolve( "C:\\BeltaroDMSTEF\\TEF\\DIRECAO\\TblBANDEIRAS.txt" ) ) );
			// An empty CUPONS folder shows that no receipt was left pending by the driver.
			Assert.Empty( Directory.GetFiles( GxPath.Resolve( "C:\\DPOS8\\CUPONS" ) ) );
			Assert.Empty( messages );
		}

		[Fact]
		public void CreditSaleIsConfirmedFinalisedAndItsLogFillsTheReturnFile( )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem item = Venda( "CRT", "15000" );
			Assert.Contains( "(NSU D-TEF   : " + item.gxTpr_Numeronsu + ")", item.gxTpr_Viaunicacomprovante.ToJSonString( false ) );
			Assert.True( Confirmar( item, false ) );
			string[] diario = Diario( item.gxTpr_Numeronsu );
			// Journal columns 2 to 4 are the type, state and cents: a credit sale confirmed for
			// 15000.
			Assert.Equal( new[] { "CCR", "C", "15000" }, diario.Skip( 2 ).Take( 3 ) );
			Assert.Empty( Directory.GetFiles( GxPath.Resolve( "C:\\DPOS8\\CUPONS" ) ) );
			string[] linhas = Retorno( item );
			// The network control number is padded to nine digits, so journal value 1234 would
			// read 000001234; the authorization code is journal column 12.
			Assert.Subset( new HashSet<string>( linhas ), new HashSet<string> { "TipoTransacao|CRT", "CodigoTipoTransacaoTEF|10", "StatusTransacao|0", "NumeroNSU|" + item.gxTpr_Numeronsu, "CodigoAutorizacaoTransacao|" + diario[12], "NumeroControleRede|" + diario[13].PadLeft( 9, '0' ), "NomeRede|VISA", "NomeAdministradora|ADMINISTRADORA VISA", "DescricaoBandeira|VISA", "DescricaoProdutoRede|CIELO CREDITO A VISTA", "ValorFormaPagamento|150.00", "NumeroCartao|411111******1111" } );
		}

		[Fact]
		public void DebitSaleIsConfirmedAsDebit( )
		{
			Start();
			// CARTAO.TXT gives the driver the card read for the next sale; here it is a debit
			// card.
			Write( "C:\\DPOS8\\CARTAO.TXT", "5500000000000004\r\n1239\r\nJOSE DA SILVA\r\n" );
			SdtInfoPagamento_InfoPagamentoItem item = Venda( "DEB", "8000" );
			Confirmar( item, false );
			Assert.Equal( new[] { "CDB", "C" }, Diario( item.gxTpr_Numeronsu ).Skip( 2 ).Take( 2 ) );
			Assert.Equal( "20", item.gxTpr_Codigotipotransacaotef );
			Assert.Equal( new[] { "MASTERCARD", "JOSE DA SILVA", "REDE DEBITO A VISTA", "80.00" }, new[] { item.gxTpr_Nomerede, item.gxTpr_Dtef_informacoesadic.gxTpr_Nomeportador.Trim(), item.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoprodutorede, item.gxTpr_Valorformapagamento.Trim() } );
		}

		[Fact]
		public void TwoCardSaleConfirmsBothAndReturnsBoth( )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem credito = Venda( "CRT", "10000" ), debito = Venda( "DEB", "5000" );
			// Each card is confirmed with multiplos true; the journal checks come after
			// finalizartransacaotef runs on the last card.
			Confirmar( credito, true );
			Confirmar( debito, true );
			Run( "tef", "finalizartransacaotef", parametros, debito );
			Assert.Equal( "C", Diario( credito.gxTpr_Numeronsu )[3] );
			Assert.Equal( "C", Diario( debito.gxTpr_Numeronsu )[3] );
			string[] linhas = Retorno( credito, debito );
			Assert.Contains( "QuantidadeCartoes|2", linhas );
			Assert.Contains( "NumeroNSU|" + credito.gxTpr_Numeronsu, linhas );
			Assert.Contains( "NumeroNSU_02|" + debito.gxTpr_Numeronsu, linhas );
			Assert.Contains( "ValorFormaPagamento_02|50.00", linhas );
		}

		[Fact]
		public void AdmCancelsTheLastConfirmedSale( )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem venda = Venda( "CRT", "15000" );
			Confirmar( venda, false );
			var item = new SdtInfoPagamento_InfoPagamentoItem( context ) { gxTpr_Tipotransacao = "ADM" };
			// iniciarsolicitacaoadmtef returns the item at index 1 and the messages at index 3.
			object[] args = Run( "tef", "iniciarsolicitacaoadmtef", parametros, item, "", null );
			item = (SdtInfoPagamento_InfoPagamentoItem)args[1];
			Assert.Equal( 0, ( (IGxCollection)args[3] ).Count );
			Assert.True( item.gxTpr_Cancelamentotef );
			Assert.Equal( "ULTIMO.PRN", item.gxTpr_Dtef_informacoesadic.gxTpr_Nomarquivoretorno );
			Assert.Contains( "TRANSACAO CANCELADA: " + venda.gxTpr_Numeronsu, item.gxTpr_Viaunicacomprovante.ToJSonString( false ) );
			Confirmar( item, false );
			Assert.Equal( "C", Diario( item.gxTpr_Numeronsu )[3] );
			// The cancelling transaction is confirmed (C), and the sale it cancelled is marked X.
			Assert.Equal( "X", Diario( venda.gxTpr_Numeronsu )[3] );
		}

		[Fact]
		public void SalesLeftUnconfirmedAreReadAndUndoneByTheNextStart( )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem[] itens = { Venda( "CRT", "10000" ), Venda( "DEB", "5000" ) };
			// The second Start treats the two unconfirmed sales left by the first, which the
			// journal then marks D.
			Start();
			Assert.Empty( messages );
			string log = Log();
			Assert.DoesNotContain( "ERRO", log );
			foreach ( var item in itens )
			{
				Assert.Contains( "[IdentificarArquivoBackupTEF]: Fim - " + item.gxTpr_Numeronsu, log );
				Assert.Equal( "D", Diario( item.gxTpr_Numeronsu )[3] );
			}
			Assert.Empty( Directory.GetFiles( GxPath.Resolve( "C:\\DPOS8\\CUPONS" ) ) );
		}

		string Log( ) => File.ReadAllText( LogFile );

		// The queued form hands the caller's item back; the short form runs on an item of its own.
		[Fact]
		public void QueuedAndShortFormsKeepTheItem( )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem item = Venda( "CRT", "10000" ), entregue = item;
			Confirmar( item, true );
			// The queued form must hand back the same item object it was given, which Assert.Same
			// checks.
			new finalizartransacaotef( context ).executeSubmit( parametros, ref entregue );
			Assert.Same( item, entregue );
			// The run is on a pool thread, so the log is polled up to 100 times at 100 ms, about
			// ten seconds, for its closing line.
			for ( int i = 0; i < 100 && !Log().Contains( "[FinalizarTransacaoTEF]: Fim" ); i++ )
			{
				System.Threading.Thread.Sleep( 100 );
			}
			Assert.Contains( "[FinalizarTransacaoTEF]: Fim", Log() );
			Assert.NotNull( new controledposdlltef( context ).executeUdp( ref parametros, 32 ) );
		}

		// A two-card request from the pending window whose second card is refused and given up:
		// the first is undone and both stay in the return file.
		[Fact]
		public void GivenUpCardUndoesTheFirstAndReturnsBoth( )
		{
			Start();
			parametros.gxTpr_Retornotefdms = "C:\\DMS";
			parametros.gxTpr_Impressora.gxTpr_Marca = 1;
			// The second card carries TipoOperacao XX; it is the card refused in this flow.
			File.WriteAllText( GxPath.Resolve( "C:\\DMS\\solicitacaotef_3.xml" ), "<SolicitacaoTEF><TipoTransacao>CRT</TipoTransacao><ValorTotal>150.00</ValorTotal><Cartoes><DadosCartao><TipoTransacao>CRT</TipoTransacao><ValorCartao>100.00</ValorCartao><QuantidadeParcelas>1</QuantidadeParcelas></DadosCartao><DadosCartao><TipoTransacao>CRT</TipoTransacao><ValorCartao>50.00</ValorCartao><QuantidadeParcelas>1</QuantidadeParcelas><TipoOperacao>XX</TipoOperacao></DadosCartao></Cartoes></SolicitacaoTEF>" );
			// Only the retry question is answered no, so the refused card is given up; any other
			// question gets yes.
			com.genexus.GXutil.Answer = text => !text.Contains( "Deseja tentar receber o cartão novamente?" );
			com.genexus.ui.GXWorkpanel.OnShown = form =>
			{
				All( form ).OfType<System.Windows.Forms.Button>().First( b => b.Text == "Processar" ).PerformClick();
				form.Close();
			};
			ClassLoader.Execute( "workpanel", "GeneXus.Programs.transacoestefpendentes", new object[] { context, -1, new com.genexus.ModelContext() }, "execute", new object[] { parametros } );
			string[] linhas = File.ReadAllLines( GxPath.Resolve( "C:\\DMS\\retornotef_solicitacaotef_3.xml" ) );
			Assert.Contains( "QuantidadeCartoes|2", linhas );
			Assert.Contains( "TipoTransacao|NCN", linhas );
			// The only NumeroNSU line is the first card's; Substring(10) drops "NumeroNSU|", which
			// is ten characters long.
			Assert.Equal( "D", Diario( linhas.Single( l => l.StartsWith( "NumeroNSU|" ) ).Substring( 10 ) )[3] );
		}

		[Fact]
		public void StartWithoutDposIniShowsTheInstallationMessage( )
		{
			File.Delete( GxPath.Resolve( "C:\\Windows\\DPOS.INI" ) );
			Start();
			// Both messages must appear, in this order and with no others.
			Assert.Equal( new[] { "Arquivo C:\\Windows\\DPOS.INI não encontrado ou com restrição de acesso!", "Instalação do D-TEF incorreta! Verifique a instalação." }, messages );
		}

		// The log-field cutter: the cursor moves by the full width even at and past the end.
		[Theory]
		[InlineData( 1, 4, "0012", 5 )]
		[InlineData( 5, 3, "ABC", 8 )]
		[InlineData( 6, 5, "BC", 11 )]
		[InlineData( 8, 2, "", 10 )]
		public void LogFieldCutter( short posicao, short tamanho, string valor, short proxima )
		{
			string campo;
			// On "0012ABC", position 6 with width 5 yields "BC" and moves to 11; position 8 is
			// past the end, so it yields "" and moves to 10.
			new dtef_obtemvalorcampolog( context ).execute( "0012ABC", ref posicao, tamanho, out campo );
			Assert.Equal( new object[] { valor, proxima }, new object[] { campo, posicao } );
		}

		// The table lookup: keys compared as numbers, an optional second key, the first match wins.
		[Theory]
		[InlineData( 12, 0, "3|Cartão" )]
		[InlineData( 12, 3, "Cartão" )]
		[InlineData( 12, 4, "Outro" )]
		[InlineData( 7, 0, "" )]
		public void TableLookup( int numero, int complemento, string descricao )
		{
			Start();
			// The line without a separator matches nothing, "012" matches 12 as a number, and the
			// later "12|3" line is never reached because the first match wins.
			Write( "C:\\BeltaroDMSTEF\\TEF\\DIRECAO\\TblTESTE.txt", "sem separador\r\n012|3|Cartão\r\n12|4|Outro\r\n12|3|Repetido\r\n" );
			string resultado;
			new dtef_descricaoregistrotabela( context ).execute( parametros, "TblTESTE.txt", numero, complemento, out resultado );
			Assert.Equal( descricao, resultado );
		}

		// The method dispatch: each transaction type reaches its own driver export.
		[Theory]
		[InlineData( "CVO", "CCV" )]
		[InlineData( "CRE", "CCD" )]
		[InlineData( "OUT", "CCR" )]
		public void SaleMethodPerTransactionType( string tipo, string registro )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem item = Venda( tipo, "2000" );
			// "OUT" is none of DEB, CVO or CRE, so it falls to method 13, the credit export, whose
			// journal type is CCR.
			Assert.Equal( registro, Diario( item.gxTpr_Numeronsu )[2] );
			Assert.Equal( registro, item.gxTpr_Dtef_informacoesadic.gxTpr_Tiporegistro );
		}

		// The undo mode: unset (9) follows the driver version, and only mode 1 undoes a card (41).
		[Theory]
		[InlineData( "8.22.02.06", 9, 0, "P" )]
		[InlineData( "8.22.02.07", 9, 1, "D" )]
		[InlineData( "8.23.01.00", 0, 0, "P" )]
		public void UndoModeChoice( string versao, short modo, short escolhido, string estado )
		{
			Start();
			SdtInfoPagamento_InfoPagamentoItem item = Venda( "CRT", "15000" );
			// The control number is set to the sale's NSU so that method 41 addresses that sale.
			item.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrole = item.gxTpr_Numeronsu;
			parametros.gxTpr_Versaodpos_dtef = versao;
			parametros.gxTpr_Mododesfazimento_dtef = modo;
			Run( "procedures", "controledposdlltef", parametros, (short)41, item );
			Assert.Equal( escolhido, parametros.gxTpr_Mododesfazimento_dtef );
			Assert.Equal( estado, Diario( item.gxTpr_Numeronsu )[3] );
		}
	}
}
