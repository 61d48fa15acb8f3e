/*
 * A serializable record with no behaviour. Most response values, including amounts, dates and
 * times, are kept as the strings they arrived as, while counts are shorts. The receipt text comes
 * in four variants, each a count next to a GxSimpleCollection of lines. The nested D-TEF block is
 * created along with the item, so it starts non-null.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// The outcome of one card: the fields of the TEF manager's response, the receipt lines and the D-TEF details.
	[XmlRoot( ElementName = "InfoPagamentoItem" )]
	public class SdtInfoPagamento_InfoPagamentoItem : GxUserType
	{
		public SdtInfoPagamento_InfoPagamentoItem( )
		{
		}

		public SdtInfoPagamento_InfoPagamentoItem( IGxContext context )
		{
		}

		[XmlElement( ElementName = "TipoTransacao" )]
		public string gxTpr_Tipotransacao { get; set; } = "";

		[XmlElement( ElementName = "CodigoTipoTransacaoTEF" )]
		public string gxTpr_Codigotipotransacaotef { get; set; } = "";

		[XmlElement( ElementName = "Identificacao" )]
		public string gxTpr_Identificacao { get; set; } = "";

		[XmlElement( ElementName = "StatusTransacao" )]
		public string gxTpr_Statustransacao { get; set; } = "";

		[XmlElement( ElementName = "TextoOperador" )]
		public string gxTpr_Textooperador { get; set; } = "";

		[XmlElement( ElementName = "TextoCliente" )]
		public string gxTpr_Textocliente { get; set; } = "";

		[XmlElement( ElementName = "NumeroNSU" )]
		public string gxTpr_Numeronsu { get; set; } = "";

		[XmlElement( ElementName = "NumeroCupom" )]
		public string gxTpr_Numerocupom { get; set; } = "";

		[XmlElement( ElementName = "CodigoTransacao" )]
		public string gxTpr_Codigotransacao { get; set; } = "";

		[XmlElement( ElementName = "CodigoAutorizacaoTransacao" )]
		public string gxTpr_Codigoautorizacaotransacao { get; set; } = "";

		[XmlElement( ElementName = "NumeroDocumentoTransacao" )]
		public string gxTpr_Numerodocumentotransacao { get; set; } = "";

		/// <summary>
		/// Date and time stay as text; nothing here parses or checks them.
		/// </summary>
		[XmlElement( ElementName = "DataTransacao" )]
		public string gxTpr_Datatransacao { get; set; } = "";

		[XmlElement( ElementName = "HoraTransacao" )]
		public string gxTpr_Horatransacao { get; set; } = "";

		/// <summary>
		/// A string, not a bool; any test on it compares text.
		/// </summary>
		[XmlElement( ElementName = "Finaliza" )]
		public string gxTpr_Finaliza { get; set; } = "";

		/// <summary>
		/// A short here, while the D-TEF details keep their counts and values as strings.
		/// </summary>
		[XmlElement( ElementName = "QuantidadeParcelas" )]
		public short gxTpr_Quantidadeparcelas { get; set; }

		[XmlElement( ElementName = "NomeAdministradora" )]
		public string gxTpr_Nomeadministradora { get; set; } = "";

		[XmlElement( ElementName = "NomeRede" )]
		public string gxTpr_Nomerede { get; set; } = "";

		/// <summary>
		/// The amounts are strings, unlike the decimals of SdtDadosCartao and SdtSolicitacaoTEF, so
		/// any arithmetic needs parsing first.
		/// </summary>
		[XmlElement( ElementName = "ValorFormaPagamento" )]
		public string gxTpr_Valorformapagamento { get; set; } = "";

		[XmlElement( ElementName = "ValorOriginal" )]
		public string gxTpr_Valororiginal { get; set; } = "";

		[XmlElement( ElementName = "ValorSaque" )]
		public string gxTpr_Valorsaque { get; set; } = "";

		[XmlElement( ElementName = "ValorDesconto" )]
		public string gxTpr_Valordesconto { get; set; } = "";

		/// <summary>
		/// Defaults to false when not set.
		/// </summary>
		[XmlElement( ElementName = "CancelamentoTEF" )]
		public bool gxTpr_Cancelamentotef { get; set; }

		[XmlElement( ElementName = "NumeroPagamento" )]
		public short gxTpr_Numeropagamento { get; set; }

		[XmlElement( ElementName = "IntegracaoComSAP" )]
		public short gxTpr_Integracaocomsap { get; set; }

		/// <summary>
		/// Nothing in this class keeps these counts equal to the number of lines in the collections
		/// below. Whoever fills one must update the other.
		/// </summary>
		[XmlElement( ElementName = "QuantidadeItens" )]
		public short gxTpr_Quantidadeitens { get; set; }

		[XmlElement( ElementName = "QuantidadeItensPrimeiraVia" )]
		public short gxTpr_Quantidadeitensprimeiravia { get; set; }

		/// <summary>
		/// Starts as an empty collection rather than null, so lines can be added without a null
		/// check.
		/// </summary>
		[XmlElement( ElementName = "ViaUnicaComprovante" )]
		public GxSimpleCollection gxTpr_Viaunicacomprovante { get; set; } = new GxSimpleCollection();

		/// <summary>
		/// Stored apart from ViaClienteComprovante; a mismatch between the two is not detected
		/// here.
		/// </summary>
		[XmlElement( ElementName = "QtdItensViaCliente" )]
		public short gxTpr_Qtditensviacliente { get; set; }

		[XmlElement( ElementName = "ViaClienteComprovante" )]
		public GxSimpleCollection gxTpr_Viaclientecomprovante { get; set; } = new GxSimpleCollection();

		/// <summary>
		/// Same pairing as the customer copy, with the same lack of a size check.
		/// </summary>
		[XmlElement( ElementName = "QtdItensViaEstabelec" )]
		public short gxTpr_Qtditensviaestabelec { get; set; }

		[XmlElement( ElementName = "ViaEstabelecComprovante" )]
		public GxSimpleCollection gxTpr_Viaestabeleccomprovante { get; set; } = new GxSimpleCollection();

		/// <summary>
		/// The count for the reduced receipt, stored apart from its lines like the others.
		/// </summary>
		[XmlElement( ElementName = "QtdItensCupomReduzido" )]
		public short gxTpr_Qtditenscupomreduzido { get; set; }

		[XmlElement( ElementName = "ViaCupomReduzido" )]
		public GxSimpleCollection gxTpr_Viacupomreduzido { get; set; } = new GxSimpleCollection();

		/// <summary>
		/// The property initializer builds the nested object, so its fields can be set right after
		/// construction.
		/// </summary>
		[XmlElement( ElementName = "DTEF_InformacoesAdic" )]
		public SdtInfoPagamento_InfoPagamentoItem_DTEF_InformacoesAdic gxTpr_Dtef_informacoesadic { get; set; } = new SdtInfoPagamento_InfoPagamentoItem_DTEF_InformacoesAdic();
	}
}
