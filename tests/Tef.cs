using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Tests
{
	// The card flow's procedures (tef, procedures) with the TEF manager stand-in as the peer.
	public class TefTests : WorkFolder
	{
		/// <summary>
		/// Shared by every procedure run in one test and by the collections that Messages and
		/// Retorno build.
		/// </summary>
		readonly IGxContext context = new GxContext();
		/// <summary>
		/// Passed as the third constructor argument to each procedure.
		/// </summary>
		readonly com.genexus.ModelContext model = new com.genexus.ModelContext();
		/// <summary>
		/// Gathers each text sent to GXutil.Answer, and RequestReaderRefusesWhatTheChecksDoNotAllow
		/// expects exactly one there.
		/// </summary>
		readonly List<string> messages = new List<string>();

		public TefTests( )
		{
			// The static dialog hook is replaced on every construction with one that records the
			// text and answers true. Prompts therefore return at once, and the tests can assert
			// what would have been shown.
			com.genexus.GXutil.Answer = text => { messages.Add( text ); return true; };
			// These are the three folders Parametros points at, plus the folder for request and
			// return XML files.
			Folder( "C:\\CLIENT\\REQ" );
			Folder( "C:\\CLIENT\\RESP" );
			Folder( "C:\\BeltaroDMSTEF\\TEF\\SITEF" );
			Folder( "C:\\DMS" );
		}


		/// <summary>
		/// Defaults the manager to SITEF, and the backup folder set here is where the sale test
		/// expects "&lt;NSU&gt;.txt".
		/// </summary>
		static SdtParametrosDoSistema Parametros( string gerenciador = "SITEF" )
		{
			var parametros = new SdtParametrosDoSistema( new GxContext() ) { gxTpr_Gerenciadorpadrao = gerenciador };
			parametros.gxTpr_Diretoriostef.gxTpr_Requisicao = "C:\\CLIENT\\REQ\\";
			parametros.gxTpr_Diretoriostef.gxTpr_Resposta = "C:\\CLIENT\\RESP";
			parametros.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\BeltaroDMSTEF\\TEF\\SITEF";
			return parametros;
		}

		/// <summary>
		/// An empty message collection, passed where a procedure reports its errors.
		/// </summary>
		IGxCollection Messages( ) => new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs" );

		/// <summary>
		/// Calls "execute" on GeneXus.Programs.&lt;className&gt; built with (context, -1, model)
		/// and returns the same args array. Callers read each output parameter from its position,
		/// so Venda takes the file path from slot 4 and the errors from slot 5.
		/// </summary>
		object[] Run( string assembly, string className, params object[] args )
		{
			ClassLoader.Execute( assembly, "GeneXus.Programs." + className, new object[] { context, -1, model }, "execute", args );
			return args;
		}

		/// <summary>
		/// Reads as ISO-8859-1 so that accented text compares as written.
		/// </summary>
		static string Text( string windowsPath ) => File.ReadAllText( GxPath.Resolve( windowsPath ), System.Text.Encoding.GetEncoding( "ISO-8859-1" ) );

		/// <summary>
		/// Turns "\n" into "\r\n", so test files have CRLF lines, and writes them as ISO-8859-1.
		/// </summary>
		static void Write( string windowsPath, string text ) => File.WriteAllText( GxPath.Resolve( windowsPath ), text.Replace( "\n", "\r\n" ), System.Text.Encoding.GetEncoding( "ISO-8859-1" ) );

		// The manager records each transaction as "NSU;date;time;type;cents;network;state;...".
		static string Situacao( string nsu )
		{
			// Makes 50 tries, 100 ms apart, for about five seconds in all, and returns the first
			// state in field 6 that is not PENDENTE. If the line is missing or still pending after
			// the last try, the result is "PENDENTE".
			for ( int i = 0; i < 50; i++ )
			{
				string dat = GxPath.Resolve( "C:\\CLIENT\\TefManager.dat" );
				// Appending ';' stops an NSU from matching a longer one that shares its prefix,
				// such as "00001" against "000012".
				string linha = File.Exists( dat ) ? File.ReadAllLines( dat ).FirstOrDefault( l => l.StartsWith( nsu + ";" ) ) : null;
				if ( linha != null && linha.Split( ';' )[6] != "PENDENTE" )
				{
					return linha.Split( ';' )[6];
				}
				Thread.Sleep( 100 );
			}
			return "PENDENTE";
		}

		/// <summary>
		/// Starts a one-installment CRT sale of 150,00 and fails if any error comes back. It
		/// returns the item from slot 2 as the procedure left it, and gives back the backup file
		/// path from slot 4.
		/// </summary>
		SdtInfoPagamento_InfoPagamentoItem Venda( SdtParametrosDoSistema parametros, out string arquivoTxt )
		{
			var item = new SdtInfoPagamento_InfoPagamentoItem( context ) { gxTpr_Tipotransacao = "CRT", gxTpr_Valorformapagamento = "150,00", gxTpr_Quantidadeparcelas = 1, gxTpr_Numeropagamento = 1 };
			object[] args = Run( "tef", "gerararquivosolicitacaotef", parametros, item.gxTpr_Tipotransacao, item, false, "", Messages() );
			arquivoTxt = (string)args[4];
			Assert.Equal( 0, ( (IGxCollection)args[5] ).Count );
			return (SdtInfoPagamento_InfoPagamentoItem)args[2];
		}

		[Fact]
		public void CreditSaleGoesThroughTheManagerAndIsConfirmed( )
		{
			StartManager();
			SdtParametrosDoSistema parametros = Parametros();
			string arquivoTxt;
			SdtInfoPagamento_InfoPagamentoItem item = Venda( parametros, out arquivoTxt );
			Assert.Equal( "0", item.gxTpr_Statustransacao );
			Assert.Equal( "150,00", item.gxTpr_Valorformapagamento );
			Assert.Equal( "CIELO", item.gxTpr_Nomerede );
			Assert.Equal( 6, item.gxTpr_Numeronsu.Length );
			// The backup copy is named after the NSU and must hold the manager's 012-000 field
			// with that same NSU.
			Assert.Equal( "C:\\BeltaroDMSTEF\\TEF\\SITEF\\" + item.gxTpr_Numeronsu + ".txt", arquivoTxt );
			Assert.Contains( "012-000 = " + item.gxTpr_Numeronsu, Text( arquivoTxt ) );

			bool confirmado;
			// Confirming the sale must make the manager record CONFIRMADA and must clear
			// IntPos.001 from the reply folder.
			new gerarconfirmacaotef( context, -1, model ).execute( ref parametros, item, false, out confirmado );
			Assert.True( confirmado );
			Assert.Equal( "CONFIRMADA", Situacao( item.gxTpr_Numeronsu ) );
			Assert.False( File.Exists( GxPath.Resolve( "C:\\CLIENT\\RESP\\IntPos.001" ) ) );
		}

		[Fact]
		public void AdmRequestBringsTheReceiptAndBacksItUp( )
		{
			StartManager();
			var item = new SdtInfoPagamento_InfoPagamentoItem( context );
			string arquivoTxt;
			IGxCollection erros;
			// The ADM request fills in the type and the receipt, and the same receipt text must
			// also be in the file named by arquivoTxt.
			new iniciarsolicitacaoadmtef( context, -1, model ).execute( Parametros(), ref item, out arquivoTxt, out erros );
			Assert.Equal( 0, erros.Count );
			Assert.Equal( "ADM", item.gxTpr_Tipotransacao );
			Assert.Equal( "0", item.gxTpr_Statustransacao );
			Assert.Contains( "ADMINISTRATIVO - RESUMO DO DIA", item.gxTpr_Viaunicacomprovante.ToJSonString( false ) );
			Assert.Contains( "ADMINISTRATIVO - RESUMO DO DIA", Text( arquivoTxt ) );
		}

		[Fact]
		public void PendingSaleLeftInTheResponseFolderIsUndone( )
		{
			StartManager();
			SdtParametrosDoSistema parametros = Parametros();
			string arquivoTxt, mensagem, tipoDeErro;
			SdtInfoPagamento_InfoPagamentoItem item = Venda( parametros, out arquivoTxt );
			// Here the sale is never confirmed, so handling the pending reply must undo it
			// (DESFEITA) and show the keep-the-receipt notice.
			new tratarpendenciastef( context, -1, model ).execute( ref parametros, out mensagem, out tipoDeErro );
			Assert.Equal( "DESFEITA", Situacao( item.gxTpr_Numeronsu ) );
			Assert.Contains( "Transação TEF não efetuada.\r\nFavor reter o cupom.", messages );
			Assert.False( File.Exists( GxPath.Resolve( "C:\\CLIENT\\RESP\\IntPos.001" ) ) );
		}

		/// <summary>
		/// An approved one-installment credit card with the given NSU and amount.
		/// </summary>
		static SdtInfoPagamento_InfoPagamentoItem Cartao( string nsu, string valor ) => new SdtInfoPagamento_InfoPagamentoItem( new GxContext() ) { gxTpr_Tipotransacao = "CRT", gxTpr_Statustransacao = "0", gxTpr_Numeronsu = nsu, gxTpr_Valorformapagamento = valor, gxTpr_Quantidadeparcelas = 1 };

		/// <summary>
		/// Puts the cards in one InfoPagamento collection, builds the return file for request
		/// SolicitacaoTEF_1.xml and gives back its "key|value" lines.
		/// </summary>
		string[] Retorno( string gerenciador, params SdtInfoPagamento_InfoPagamentoItem[] cartoes )
		{
			var infoPagamento = new GxObjectCollection( context, "InfoPagamento.InfoPagamentoItem", "BeltaroDMSTEF", "SdtInfoPagamento_InfoPagamentoItem", "GeneXus.Programs" );
			foreach ( var cartao in cartoes )
			{
				infoPagamento.Add( cartao, 0 );
			}
			Run( "procedures", "criararquivoretornotrntef", Parametros( gerenciador ), infoPagamento, "C:\\DMS\\SolicitacaoTEF_1.xml" );
			return File.ReadAllLines( GxPath.Resolve( "C:\\DMS\\retornotef_solicitacaotef_1.xml" ) );
		}

		[Fact]
		public void ReturnFileForOneCardHasUnsuffixedKeys( )
		{
			string[] linhas = Retorno( "SITEF", Cartao( "000001", "150,00" ) );
			// With a single card there are six unsuffixed keys and no QuantidadeCartoes line.
			Assert.Equal( new[] { "TipoTransacao|CRT", "StatusTransacao|0", "NumeroNSU|000001", "QuantidadeParcelas|1", "ValorFormaPagamento|150,00", "CancelamentoTEF|false" }, linhas );
		}

		[Fact]
		public void ReturnFileForTwoCardsCountsThemAndSuffixesTheSecond( )
		{
			string[] linhas = Retorno( "SITEF", Cartao( "000001", "100,00" ), Cartao( "000002", "50,00" ) );
			Assert.Equal( "CancelamentoTEF|false", linhas[5] );
			Assert.Equal( "QuantidadeCartoes|2", linhas[6] );
			Assert.Equal( new[] { "TipoTransacao_02|CRT", "StatusTransacao_02|0", "NumeroNSU_02|000002", "QuantidadeParcelas_02|1", "ValorFormaPagamento_02|50,00", "CancelamentoTEF_02|false" }, linhas.Skip( 7 ) );
		}

		// The request reader's checks, in the order the code runs them; a missing file is only reported.
		[Theory]
		[InlineData( "<ValorTotal>150</ValorTotal><Cartoes><DadosCartao><TipoTransacao>CRT</TipoTransacao><ValorCartao>200</ValorCartao></DadosCartao></Cartoes>", "Valor da soma dos cartões diferente do valor total", false )]
		[InlineData( "<ValorTotal>150</ValorTotal><ValorCartao>200</ValorCartao>", "Valor da soma dos cartões diferente do valor total", false )]
		[InlineData( "<ValorTotal>150</ValorTotal><QuantidadeParcelas>0</QuantidadeParcelas>", "Número de parcelas deve ser maior ou igual a 1.", false )]
		[InlineData( "<ValorTotal>0</ValorTotal>", "Valor deve ser maior que 0.", false )]
		[InlineData( "<ValorTotal>150</ValorTotal><GerenciadoresTEF><item>1S</item></GerenciadoresTEF>", "bloqueado.", false )]
		[InlineData( null, "Arquivo [C:\\DMS\\solicitacaotef_1.xml] não encontrado.", true )]
		public void RequestReaderRefusesWhatTheChecksDoNotAllow( string conteudo, string mensagem, bool retornoOk )
		{
			// A null content leaves the file absent, and for that case the reader reports "not
			// found" yet still sets the slot 4 flag to true.
			if ( conteudo != null )
			{
				Write( "C:\\DMS\\solicitacaotef_1.xml", "<SolicitacaoTEF><TipoTransacao>CRT</TipoTransacao>" + conteudo + "</SolicitacaoTEF>" );
			}
			// Slot 4 is the flag the assertion reads after the call.
			object[] args = Run( "procedures", "lerconteudoarquivoxml", Parametros(), "C:\\DMS\\solicitacaotef_1.xml", true, new SdtSolicitacaoTEF( context ), false );
			Assert.Equal( retornoOk, (bool)args[4] );
			Assert.Contains( mensagem, Assert.Single( messages ) );
		}

		// The parser: records sorted by key; 002 decides whether 003 replaces the amount; 009 "00" is success.
		[Theory]
		[InlineData( "4455", "150,00" )]
		[InlineData( "99", "10,00" )]
		public void ResponseParserFillsTheItem( string cupom, string valor )
		{
			// Records are out of key order, and 029-002 comes before 029-001, yet the receipt must
			// come out as LINHA 1 and then LINHA 2. 002 holds 0000004455, so coupon "4455" matches
			// and 003 replaces 10,00 with 150,00, while "99" does not match and keeps 10,00.
			Write( "C:\\CLIENT\\RESP\\IntPos.001", "000-000 = CRT\n029-002 = \"LINHA 2\"\n001-000 = 123\n002-000 = 0000004455\n003-000 = 150,00\n009-000 = 00\n010-000 = REDECARD\n011-000 = 21\n012-000 = 000777\n013-000 = 998877\n018-000 = 3\n028-000 = 2\n029-001 = \"LINHA 1\"\n030-000 = Transacao aprovada\n040-000 = VISA\n999-999 = 0\n" );
			var item = new SdtInfoPagamento_InfoPagamentoItem( context ) { gxTpr_Numerocupom = cupom, gxTpr_Valorformapagamento = "10,00" };
			bool salva;
			IGxCollection erros;
			new lerarquivorespostatef( context, -1, model ).execute( Parametros(), "", ref item, out salva, out erros );
			Assert.Equal( 0, erros.Count );
			Assert.True( salva );
			Assert.Equal( valor, item.gxTpr_Valorformapagamento );
			// 009 "00" becomes status "0", 018 gives 3 installments, and the receipt lines lose
			// their surrounding quotes.
			Assert.Equal( new object[] { "CRT", "0", "REDECARD", "000777", "998877", (short)3, true, "Transacao aprovada", "" }, new object[] { item.gxTpr_Tipotransacao, item.gxTpr_Statustransacao, item.gxTpr_Nomerede, item.gxTpr_Numeronsu, item.gxTpr_Codigoautorizacaotransacao, item.gxTpr_Quantidadeparcelas, item.gxTpr_Cancelamentotef, item.gxTpr_Textooperador, item.gxTpr_Nomeadministradora } );
			Assert.Equal( new object[] { "LINHA 1", "LINHA 2" }, new[] { item.gxTpr_Viaunicacomprovante.Item( 1 ), item.gxTpr_Viaunicacomprovante.Item( 2 ) } );
		}

		// IntPos.Sts is valid when 000 is the type asked for and 001 the identification (zero-padded; blank skips it).
		[Theory]
		[InlineData( true, "CRT", "123", true )]
		[InlineData( true, "CRT", "0000000123", true )]
		[InlineData( true, "CRT", "", true )]
		[InlineData( true, "CRT", "124", false )]
		[InlineData( true, "ATV", "123", false )]
		[InlineData( false, "CRT", "123", false )]
		public void StatusFileCheck( bool existe, string tipo, string identificacao, bool valido )
		{
			if ( existe )
			{
				// The file holds CRT and 123. So "0000000123" matches after padding and "" skips
				// the identification, while "124" or ATV is simply invalid with no error. Only
				// when no file exists is one error raised.
				Write( "C:\\CLIENT\\RESP\\IntPos.Sts", "000-000 = CRT\n001-000 = 123\n999-999 = 0\n" );
			}
			IGxCollection erros;
			bool resultado;
			new validararquivostatustef( context, -1, model ).execute( tipo, Parametros().gxTpr_Diretoriostef, identificacao, out erros, out resultado );
			Assert.Equal( valido, resultado );
			Assert.Equal( existe ? 0 : 1, erros.Count );
		}

		// SiTef gets and gives amounts with a comma; the other managers get cents and return two decimals.
		[Theory]
		[InlineData( "SITEF", "12.50", "003-000 = 12,50", "ValorFormaPagamento|12.50" )]
		[InlineData( "SITEF", "12,50", "003-000 = 12,50", "ValorFormaPagamento|12,50" )]
		[InlineData( "TEF_DIAL", "12.50", "003-000 = 1250", "ValorFormaPagamento|12.50" )]
		[InlineData( "TEF_DIAL", "1250", "003-000 = 1250", "ValorFormaPagamento|12.50" )]
		public void AmountFormatPerManager( string gerenciador, string valor, string pedido, string retorno )
		{
			// The request's 003 line shows the amount sent, and the return file is built from the
			// item as the request call left it. Under SITEF "12.50" is sent as 12,50 but returned
			// as 12.50. Under TEF_DIAL "1250" is sent as 1250 and returned as 12.50.
			var item = Cartao( "000001", valor );
			IGxCollection erros;
			new criararquivosolicitacaotef( context, -1, model ).execute( Parametros( gerenciador ), "CRT", ref item, out erros );
			Assert.Contains( pedido, File.ReadAllLines( GxPath.Resolve( "C:\\CLIENT\\REQ\\IntPos.001" ) ) );
			Assert.Contains( retorno, Retorno( gerenciador, item ) );
		}

		[Fact]
		public void RefusedReplyShowsEveryQueuedMessageOfAType( )
		{
			IGxCollection mensagens = Messages();
			// Queues two AVISO messages of type code 1 into the same collection.
			foreach ( string texto in new[] { "Primeiro aviso", "Segundo aviso" } )
			{
				new gerarmensageminconsistencia( context ).execute( "AVISO", 1, texto, ref mensagens );
			}
			// A status of "5", anything but "0", makes the reply count as refused, and both queued
			// texts must then appear in one shown message.
			var item = new SdtInfoPagamento_InfoPagamentoItem( context ) { gxTpr_Statustransacao = "5" };
			bool confirmar, naoConfirmar;
			string vendedor, tipoDeErro;
			new processarsolicitacaotef( context, -1, model ).execute( Parametros(), ref item, "", false, out confirmar, out naoConfirmar, out vendedor, ref mensagens, out tipoDeErro );
			Assert.Contains( messages, m => m.Contains( "Primeiro aviso" ) && m.Contains( "Segundo aviso" ) );
		}

		[Fact]
		public void PrintControlFileThatCannotBeCreatedIsNotReportedAsCreated( )
		{
			SdtParametrosDoSistema parametros = Parametros( "D_TEF_DLL" );
			// The constructor never creates C:\SemPasta, so "123.imp" cannot be written there. The
			// status must then be false, and the error must name the full path.
			parametros.gxTpr_Diretoriostef.gxTpr_Backup = "C:\\SemPasta";
			bool status;
			new tratarcontroleimpressaocomprovantetef( context, -1, model ).execute( 0, parametros, "123", out status );
			Assert.False( status );
			Assert.Contains( "Erro ao criar o arquivo \"C:\\SemPasta\\123.imp\".", messages );
		}
	}
}
