// Stand-in for the SiTef-style TEF manager (request/response file exchange), written from the tef procedures that talk to it.
// "TefManager [request folder [response folder]]" (defaults C:\CLIENT\REQ\ and C:\CLIENT\RESP, Windows paths resolved
// as the program resolves them) takes each IntPos.001 from the request folder, deletes it, answers IntPos.Sts
// ("000-000" type and "001-000" identification, as validararquivostatustef checks them) and, for a transaction
// (sale, ADM, cancellation), writes the IntPos.001 response in "NNN-SSS = valor" records, as lerarquivorespostatef
// reads them: amount, NSU and authorization from its counter, network, card brand and the receipt copies built from
// the request. ATV, CNF and NCN get the status file only; CNF/NCN confirm or undo the transaction by its NSU.
// Its transactions are kept in TefManager.dat beside the request folder (the NSU counter and the ADM summary).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using GeneXus.Utils;

static class TefManager
{
	static readonly Encoding Latin1 = Encoding.GetEncoding( "ISO-8859-1" );
	static readonly CultureInfo PtBr = new CultureInfo( "pt-BR" );
	const int Largura = 40;
	const string RedePadrao = "CIELO";

	static string requisicao, resposta, arquivoTransacoes;

	static int Main( string[] args )
	{
		requisicao = GxPath.Resolve( args.Length > 0 ? args[0] : "C:\\CLIENT\\REQ\\" );
		resposta = GxPath.Resolve( args.Length > 1 ? args[1] : "C:\\CLIENT\\RESP" );
		Directory.CreateDirectory( requisicao );
		Directory.CreateDirectory( resposta );
		arquivoTransacoes = Path.Combine( Path.GetDirectoryName( requisicao ), "TefManager.dat" );
		Console.WriteLine( "Gerenciador TEF ativo. Requisição: " + requisicao + "  Resposta: " + resposta );
		while ( true )
		{
			// The program writes IntPos.Tmp and renames it, so IntPos.001 is complete when it appears.
			GxFileCollection pedidos = new GxDirectory( requisicao ).GetFiles( "IntPos.001" );
			for ( int i = 1; i <= pedidos.ItemCount; i++ )
			{
				Atender( pedidos.Item( i ).Source );
			}
			Thread.Sleep( 200 );
		}
	}

	static void Atender( string arquivo )
	{
		Dictionary<string, string> pedido;
		try
		{
			pedido = Ler( arquivo );
			if ( pedido == null )
			{
				return;
			}
			File.Delete( arquivo );
		}
		catch ( Exception e ) when ( e is IOException || e is UnauthorizedAccessException )
		{
			// The program clears the request folder on each activation; a request taken away is not answered.
			return;
		}
		string tipo = Campo( pedido, "000-000" );
		string identificacao = Campo( pedido, "001-000" );
		Console.WriteLine( DateTime.Now.ToString( "HH:mm:ss" ) + " " + tipo + " " + identificacao );
		try
		{
			Gravar( "IntPos.Sts", new List<string> { "000-000 = " + tipo, "001-000 = " + identificacao, "999-999 = 0" } );
			if ( tipo == "ATV" )
			{
				return;
			}
			if ( tipo == "CNF" || tipo == "NCN" )
			{
				Finalizar( pedido, tipo == "CNF" ? "CONFIRMADA" : "DESFEITA" );
				return;
			}
			Gravar( "IntPos.001", Transacao( pedido ) );
		}
		catch ( Exception e ) when ( e is IOException || e is UnauthorizedAccessException )
		{
			Console.WriteLine( "  Erro ao gravar a resposta: " + e.Message );
		}
	}

	// Records "NNN-SSS = valor": the key in columns 1-7, the value from column 11. Null until the 999-999 record is there.
	static Dictionary<string, string> Ler( string arquivo )
	{
		var campos = new Dictionary<string, string>();
		bool completo = false;
		foreach ( string linha in File.ReadAllLines( arquivo, Latin1 ) )
		{
			if ( linha.Length < 7 )
			{
				continue;
			}
			string chave = linha.Substring( 0, 7 );
			campos[chave] = linha.Length > 10 ? linha.Substring( 10 ).Trim() : "";
			completo |= chave == "999-999";
		}
		return completo ? campos : null;
	}

	static string Campo( Dictionary<string, string> campos, string chave )
	{
		string valor;
		return campos.TryGetValue( chave, out valor ) ? valor : "";
	}

	// Written under a temporary name and renamed, so the program never reads half a file.
	static void Gravar( string nome, List<string> linhas )
	{
		string temporario = Path.Combine( resposta, "IntPos.tmp" );
		File.WriteAllText( temporario, string.Join( "\r\n", linhas ) + "\r\n", Latin1 );
		GxFileCollection anteriores = new GxDirectory( resposta ).GetFiles( nome );
		for ( int i = 1; i <= anteriores.ItemCount; i++ )
		{
			File.Delete( anteriores.Item( i ).Source );
		}
		File.Move( temporario, Path.Combine( resposta, nome ) );
		Console.WriteLine( "  -> " + nome );
	}

	static List<string> Transacao( Dictionary<string, string> pedido )
	{
		string tipo = Campo( pedido, "000-000" );
		var linhas = new List<string> { "000-000 = " + tipo, "001-000 = " + Campo( pedido, "001-000" ) };
		Copiar( pedido, linhas, "002-000" );
		Copiar( pedido, linhas, "003-000" );
		long centavos = Centavos( Campo( pedido, "003-000" ) );
		if ( tipo != "ADM" && centavos <= 0 )
		{
			string motivo = Campo( pedido, "003-000" ).Length == 0 ? "valor não informado" : "valor inválido";
			linhas.Add( "009-000 = 05" );
			linhas.Add( "028-000 = 0" );
			linhas.Add( "030-000 = Transação não autorizada: " + motivo );
			linhas.Add( "999-999 = 0" );
			Console.WriteLine( "  negada: " + motivo );
			return linhas;
		}
		List<string[]> transacoes = Transacoes();
		long numero = 1;
		foreach ( string[] t in transacoes )
		{
			numero = Math.Max( numero, long.Parse( t[0] ) + 1 );
		}
		DateTime agora = DateTime.Now;
		string nsu = numero.ToString( "D6" );
		string autorizacao = ( numero * 7919 % 1000000 ).ToString( "D6" );
		string rede = Campo( pedido, "010-000" ).Length > 0 ? Campo( pedido, "010-000" ) : RedePadrao;
		int parcelas;
		if ( !int.TryParse( Campo( pedido, "018-000" ), out parcelas ) || parcelas < 1 )
		{
			parcelas = 1;
		}
		string bandeira = Bandeira( tipo );
		var dados = new Comprovante { Tipo = tipo, Pedido = pedido, Agora = agora, Nsu = nsu, Autorizacao = autorizacao, Rede = rede, Parcelas = parcelas, Centavos = centavos };
		if ( tipo == "CNC" )
		{
			// The cancellation names the original sale by its NSU (012-000); that sale is marked cancelled.
			string[] original = transacoes.Find( t => t[0] == Campo( pedido, "012-000" ) );
			if ( original != null )
			{
				original[6] = "CANCELADA";
				bandeira = original[8];
			}
		}
		else if ( tipo == "ADM" )
		{
			dados.Transacoes = transacoes;
		}
		dados.Bandeira = bandeira;
		transacoes.Add( new[] { nsu, agora.ToString( "dd/MM/yyyy" ), agora.ToString( "HH:mm:ss" ), tipo, centavos.ToString(), rede, "PENDENTE", Campo( pedido, "001-000" ), bandeira } );
		Salvar( transacoes );

		linhas.Add( "009-000 = 0" );
		linhas.Add( "010-000 = " + rede );
		linhas.Add( "012-000 = " + nsu );
		if ( tipo != "ADM" )
		{
			linhas.Add( "013-000 = " + autorizacao );
		}
		Copiar( pedido, linhas, "018-000" );
		linhas.Add( "022-000 = " + agora.ToString( "ddMMyyyy" ) );
		linhas.Add( "023-000 = " + agora.ToString( "HHmmss" ) );
		// The program sends this value back in 027-000 of the CNF/NCN request.
		linhas.Add( "027-000 = " + agora.ToString( "yyyyMMdd" ) + nsu );
		Vias( linhas, "028", "029", dados.Linhas( "" ) );
		linhas.Add( "030-000 = " + ( tipo == "CNC" ? "Cancelamento aprovado" : "Transação aprovada" ) );
		if ( bandeira.Length > 0 )
		{
			linhas.Add( "040-000 = " + bandeira );
		}
		if ( tipo != "ADM" )
		{
			Vias( linhas, "712", "713", dados.Linhas( "VIA CLIENTE" ) );
			Vias( linhas, "714", "715", dados.Linhas( "VIA ESTABELECIMENTO" ) );
		}
		linhas.Add( "999-999 = 0" );
		Console.WriteLine( "  aprovada: NSU " + nsu + ( tipo == "ADM" ? "" : " AUT " + autorizacao + " valor " + Valor( centavos ) ) );
		return linhas;
	}

	static void Copiar( Dictionary<string, string> pedido, List<string> linhas, string chave )
	{
		if ( pedido.ContainsKey( chave ) )
		{
			linhas.Add( chave + " = " + pedido[chave] );
		}
	}

	// A count record (NNN-000) and one quoted record per line (NNN-001, NNN-002, ...); the quotes keep the spacing.
	static void Vias( List<string> linhas, string quantidade, string linha, List<string> texto )
	{
		linhas.Add( quantidade + "-000 = " + texto.Count );
		for ( int i = 0; i < texto.Count; i++ )
		{
			linhas.Add( linha + "-" + ( i + 1 ).ToString( "D3" ) + " = \"" + texto[i].Replace( "\"", "" ) + "\"" );
		}
	}

	static string Bandeira( string tipo )
	{
		switch ( tipo )
		{
			case "CRT": return "VISA";
			case "DEB": return "MAESTRO";
			case "CVO": return "TICKET";
			case "CRE": return "CREDIARIO";
			case "CHQ": return "CHEQUE";
			default: return "";
		}
	}

	// "1500,50" (SITEF) or "1500.50" as written; digits alone are cents ("150050"), as the other managers get them.
	static long Centavos( string valor )
	{
		decimal numero;
		valor = valor.Trim();
		if ( valor.Length == 0 )
		{
			return 0;
		}
		if ( valor.IndexOf( ',' ) >= 0 || valor.IndexOf( '.' ) >= 0 )
		{
			return decimal.TryParse( valor.Replace( ",", "." ), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out numero ) ? (long)Math.Round( numero * 100 ) : -1;
		}
		return decimal.TryParse( valor, NumberStyles.None, CultureInfo.InvariantCulture, out numero ) ? (long)numero : -1;
	}

	static string Valor( long centavos )
	{
		return "R$ " + ( centavos / 100m ).ToString( "N2", PtBr );
	}

	static List<string[]> Transacoes( )
	{
		var transacoes = new List<string[]>();
		if ( File.Exists( arquivoTransacoes ) )
		{
			foreach ( string linha in File.ReadAllLines( arquivoTransacoes, Latin1 ) )
			{
				string[] t = linha.Split( ';' );
				if ( t.Length == 9 )
				{
					transacoes.Add( t );
				}
			}
		}
		return transacoes;
	}

	static void Salvar( List<string[]> transacoes )
	{
		var linhas = new List<string>();
		foreach ( string[] t in transacoes )
		{
			linhas.Add( string.Join( ";", t ) );
		}
		File.WriteAllLines( arquivoTransacoes, linhas, Latin1 );
	}

	// CNF/NCN carry the transaction's network (010-000) and NSU (012-000).
	static void Finalizar( Dictionary<string, string> pedido, string situacao )
	{
		List<string[]> transacoes = Transacoes();
		string[] transacao = transacoes.Find( t => t[0] == Campo( pedido, "012-000" ) && t[6] == "PENDENTE" );
		if ( transacao == null )
		{
			Console.WriteLine( "  nenhuma transação pendente com NSU \"" + Campo( pedido, "012-000" ) + "\"" );
			return;
		}
		transacao[6] = situacao;
		Salvar( transacoes );
		Console.WriteLine( "  NSU " + transacao[0] + " " + situacao );
	}

	class Comprovante
	{
		public string Tipo, Nsu, Autorizacao, Rede, Bandeira;
		public Dictionary<string, string> Pedido;
		public DateTime Agora;
		public int Parcelas;
		public long Centavos;
		public List<string[]> Transacoes;

		public List<string> Linhas( string via )
		{
			var texto = new List<string>();
			if ( via.Length > 0 )
			{
				texto.Add( Centro( via ) );
			}
			if ( Tipo == "ADM" )
			{
				texto.Add( Centro( "ADMINISTRATIVO - RESUMO DO DIA" ) );
			}
			else if ( Tipo == "CNC" )
			{
				texto.Add( Centro( "CANCELAMENTO DE VENDA" ) );
			}
			else
			{
				texto.Add( Centro( Bandeira.Length > 0 ? Bandeira : Tipo ) );
				texto.Add( Centro( Modalidade() ) );
			}
			texto.Add( Centro( Rede ) );
			texto.Add( "" );
			texto.Add( Par( "DATA: " + Agora.ToString( "dd/MM/yyyy" ), "HORA: " + Agora.ToString( "HH:mm:ss" ) ) );
			texto.Add( Tipo == "ADM" ? "DOC:" + Nsu : Par( "DOC:" + Nsu, "AUT:" + Autorizacao ) );
			if ( Campo( Pedido, "002-000" ).Length > 0 )
			{
				texto.Add( "CUPOM: " + Campo( Pedido, "002-000" ) );
			}
			if ( Tipo == "CNC" )
			{
				string data = Campo( Pedido, "022-000" );
				texto.Add( "NSU ORIGINAL: " + Campo( Pedido, "012-000" ) );
				texto.Add( "DATA ORIGINAL: " + ( data.Length == 8 ? data.Substring( 0, 2 ) + "/" + data.Substring( 2, 2 ) + "/" + data.Substring( 4 ) : data ) );
			}
			if ( Tipo == "ADM" )
			{
				Resumo( texto );
			}
			else
			{
				if ( Parcelas > 1 )
				{
					texto.Add( Par( "PARCELAS: " + Parcelas, Valor( Centavos / Parcelas ) ) );
				}
				texto.Add( Par( Tipo == "CNC" ? "VALOR CANCELADO:" : "VALOR:", Valor( Centavos ) ) );
			}
			texto.Add( "IDENT. TEF: " + Campo( Pedido, "001-000" ) );
			texto.Add( "" );
			texto.Add( Centro( Tipo == "ADM" ? "FIM DO RESUMO" : "TRANSACAO AUTORIZADA" ) );
			return texto;
		}

		string Modalidade( )
		{
			switch ( Tipo )
			{
				case "CRT": return Parcelas > 1 ? "CREDITO PARCELADO LOJA " + Parcelas + "X" : "CREDITO A VISTA";
				case "DEB": return "DEBITO A VISTA";
				case "CVO": return "VOUCHER";
				case "CRE": return "CREDIARIO";
				default: return Tipo;
			}
		}

		// Today's transactions as the manager has them: confirmed sales, cancellations, undone and pending ones.
		void Resumo( List<string> texto )
		{
			string hoje = Agora.ToString( "dd/MM/yyyy" );
			int vendas = 0, canceladas = 0, desfeitas = 0, pendentes = 0;
			long totalVendas = 0, totalCanceladas = 0;
			foreach ( string[] t in Transacoes )
			{
				if ( t[1] != hoje || t[3] == "ADM" || t[3] == "CNC" )
				{
					continue;
				}
				long valor = long.Parse( t[4] );
				switch ( t[6] )
				{
					case "CONFIRMADA": vendas++; totalVendas += valor; break;
					case "CANCELADA": canceladas++; totalCanceladas += valor; break;
					case "DESFEITA": desfeitas++; break;
					default: pendentes++; break;
				}
			}
			texto.Add( Par( "VENDAS CONFIRMADAS: " + vendas, Valor( totalVendas ) ) );
			texto.Add( Par( "VENDAS CANCELADAS: " + canceladas, Valor( totalCanceladas ) ) );
			texto.Add( "VENDAS DESFEITAS: " + desfeitas );
			texto.Add( "VENDAS PENDENTES: " + pendentes );
		}

		static string Centro( string texto )
		{
			return texto.Length >= Largura ? texto : new string( ' ', ( Largura - texto.Length ) / 2 ) + texto;
		}

		static string Par( string esquerda, string direita )
		{
			int espacos = Math.Max( 1, Largura - esquerda.Length - direita.Length );
			return esquerda + new string( ' ', espacos ) + direita;
		}
	}
}
