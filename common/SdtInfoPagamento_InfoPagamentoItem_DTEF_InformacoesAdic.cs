/*
 * Holds the D-TEF details of one card as a flat serializable record with no logic. Every field is
 * a string that starts empty, except Status, a short that starts at zero. Because of that, an
 * absent value and an empty one look the same. Values are stored as given: nothing here validates,
 * parses, trims or pads them. Renaming a property leaves the XML unchanged, but changing an
 * ElementName changes the element the serializer writes and reads.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// The D-TEF details of a card: the fields read from the driver's transaction log and the names of its receipt files.
	[XmlRoot( ElementName = "DTEF_InformacoesAdic" )]
	public class SdtInfoPagamento_InfoPagamentoItem_DTEF_InformacoesAdic : GxUserType
	{
		public SdtInfoPagamento_InfoPagamentoItem_DTEF_InformacoesAdic( )
		{
		}

		public SdtInfoPagamento_InfoPagamentoItem_DTEF_InformacoesAdic( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Versao" )]
		public string gxTpr_Versao { get; set; } = "";

		/// <summary>
		/// The only non-string field, defaulting to zero when not set.
		/// </summary>
		[XmlElement( ElementName = "Status" )]
		public short gxTpr_Status { get; set; }

		/// <summary>
		/// These type fields are free text with no enum behind them, so any value read is accepted
		/// as is.
		/// </summary>
		[XmlElement( ElementName = "TipoRegistro" )]
		public string gxTpr_Tiporegistro { get; set; } = "";

		[XmlElement( ElementName = "TipoTransacao" )]
		public string gxTpr_Tipotransacao { get; set; } = "";

		[XmlElement( ElementName = "TipoOperacao" )]
		public string gxTpr_Tipooperacao { get; set; } = "";

		[XmlElement( ElementName = "TipoColetaCartao" )]
		public string gxTpr_Tipocoletacartao { get; set; } = "";

		[XmlElement( ElementName = "TipoDocumento" )]
		public string gxTpr_Tipodocumento { get; set; } = "";

		[XmlElement( ElementName = "FormaPagamento" )]
		public string gxTpr_Formapagamento { get; set; } = "";

		[XmlElement( ElementName = "PlanoPagamento" )]
		public string gxTpr_Planopagamento { get; set; } = "";

		/// <summary>
		/// A string, the same type as the pNumeroControle that SdtDTEF's confirm and undo methods
		/// take, so it can be handed to them directly.
		/// </summary>
		[XmlElement( ElementName = "NumeroControle" )]
		public string gxTpr_Numerocontrole { get; set; } = "";

		[XmlElement( ElementName = "NumeroControleRede" )]
		public string gxTpr_Numerocontrolerede { get; set; } = "";

		[XmlElement( ElementName = "NumeroControleRedeAdicional" )]
		public string gxTpr_Numerocontroleredeadicional { get; set; } = "";

		/// <summary>
		/// The identifiers of an earlier transaction are kept as separate strings; nothing here
		/// links them to another record.
		/// </summary>
		[XmlElement( ElementName = "NumeroControleCancelado" )]
		public string gxTpr_Numerocontrolecancelado { get; set; } = "";

		[XmlElement( ElementName = "NumeroControlePreAutorizacao" )]
		public string gxTpr_Numerocontrolepreautorizacao { get; set; } = "";

		[XmlElement( ElementName = "NSUCancelado" )]
		public string gxTpr_Nsucancelado { get; set; } = "";

		[XmlElement( ElementName = "NumeroDocumento" )]
		public string gxTpr_Numerodocumento { get; set; } = "";

		/// <summary>
		/// Kept as a string, so leading zeros survive, which a numeric type would drop.
		/// </summary>
		[XmlElement( ElementName = "NumeroCartao" )]
		public string gxTpr_Numerocartao { get; set; } = "";

		[XmlElement( ElementName = "VencimentoCartao" )]
		public string gxTpr_Vencimentocartao { get; set; } = "";

		/// <summary>
		/// The customer data are plain strings; no format is checked or imposed.
		/// </summary>
		[XmlElement( ElementName = "NomePortador" )]
		public string gxTpr_Nomeportador { get; set; } = "";

		[XmlElement( ElementName = "DataNascimentoCliente" )]
		public string gxTpr_Datanascimentocliente { get; set; } = "";

		[XmlElement( ElementName = "TelefoneCliente" )]
		public string gxTpr_Telefonecliente { get; set; } = "";

		/// <summary>
		/// Both authorizer fields are stored independently; nothing copies one into the other.
		/// </summary>
		[XmlElement( ElementName = "NumeroAutorizador" )]
		public string gxTpr_Numeroautorizador { get; set; } = "";

		[XmlElement( ElementName = "NumeroAutorizador8" )]
		public string gxTpr_Numeroautorizador8 { get; set; } = "";

		[XmlElement( ElementName = "DescricaoAutorizador" )]
		public string gxTpr_Descricaoautorizador { get; set; } = "";

		[XmlElement( ElementName = "NumeroAutorizacaoRede" )]
		public string gxTpr_Numeroautorizacaorede { get; set; } = "";

		/// <summary>
		/// As a string it keeps leading zeros and any punctuation exactly as supplied.
		/// </summary>
		[XmlElement( ElementName = "CNPJRedeAdquirente" )]
		public string gxTpr_Cnpjredeadquirente { get; set; } = "";

		/// <summary>
		/// The response code is text, so any success test compares strings rather than numbers.
		/// </summary>
		[XmlElement( ElementName = "CodigoResposta" )]
		public string gxTpr_Codigoresposta { get; set; } = "";

		[XmlElement( ElementName = "MensagemErro" )]
		public string gxTpr_Mensagemerro { get; set; } = "";

		/// <summary>
		/// From here on, each code and its description are separate properties; nothing keeps a
		/// description in step with its code.
		/// </summary>
		[XmlElement( ElementName = "CodigoOperadora" )]
		public string gxTpr_Codigooperadora { get; set; } = "";

		[XmlElement( ElementName = "DescricaoOperadora" )]
		public string gxTpr_Descricaooperadora { get; set; } = "";

		[XmlElement( ElementName = "CodigoBandeira" )]
		public string gxTpr_Codigobandeira { get; set; } = "";

		[XmlElement( ElementName = "DescricaoBandeira" )]
		public string gxTpr_Descricaobandeira { get; set; } = "";

		[XmlElement( ElementName = "CodigoBandeiraRede" )]
		public string gxTpr_Codigobandeirarede { get; set; } = "";

		[XmlElement( ElementName = "DescricaoBandeiraRede" )]
		public string gxTpr_Descricaobandeirarede { get; set; } = "";

		[XmlElement( ElementName = "CodigoBandeiraSefaz" )]
		public string gxTpr_Codigobandeirasefaz { get; set; } = "";

		[XmlElement( ElementName = "DescricaoBandeiraSefaz" )]
		public string gxTpr_Descricaobandeirasefaz { get; set; } = "";

		[XmlElement( ElementName = "CodigoBandeiraTerceiro" )]
		public string gxTpr_Codigobandeiraterceiro { get; set; } = "";

		[XmlElement( ElementName = "DescricaoBandeiraTerceiro" )]
		public string gxTpr_Descricaobandeiraterceiro { get; set; } = "";

		[XmlElement( ElementName = "CodigoProdutoRede" )]
		public string gxTpr_Codigoprodutorede { get; set; } = "";

		[XmlElement( ElementName = "DescricaoProdutoRede" )]
		public string gxTpr_Descricaoprodutorede { get; set; } = "";

		[XmlElement( ElementName = "CodigoRedeTerceiro" )]
		public string gxTpr_Codigoredeterceiro { get; set; } = "";

		[XmlElement( ElementName = "DescricaoRedeTerceiro" )]
		public string gxTpr_Descricaoredeterceiro { get; set; } = "";

		/// <summary>
		/// Third-party codes are stored as given, with no lookup.
		/// </summary>
		[XmlElement( ElementName = "CodigoTEFTerceiro" )]
		public string gxTpr_Codigotefterceiro { get; set; } = "";

		[XmlElement( ElementName = "CodigoItem" )]
		public string gxTpr_Codigoitem { get; set; } = "";

		[XmlElement( ElementName = "CodigoSupervisor" )]
		public string gxTpr_Codigosupervisor { get; set; } = "";

		/// <summary>
		/// The amounts are strings, so sums or comparisons need parsing in whatever decimal format
		/// the text uses.
		/// </summary>
		[XmlElement( ElementName = "ValorTransacao" )]
		public string gxTpr_Valortransacao { get; set; } = "";

		[XmlElement( ElementName = "ValorTaxaServico" )]
		public string gxTpr_Valortaxaservico { get; set; } = "";

		[XmlElement( ElementName = "ValorTaxaEmbarque" )]
		public string gxTpr_Valortaxaembarque { get; set; } = "";

		[XmlElement( ElementName = "ValorEntrada" )]
		public string gxTpr_Valorentrada { get; set; } = "";

		[XmlElement( ElementName = "ValorParcela" )]
		public string gxTpr_Valorparcela { get; set; } = "";

		[XmlElement( ElementName = "ValorFinal" )]
		public string gxTpr_Valorfinal { get; set; } = "";

		[XmlElement( ElementName = "ValorCheque" )]
		public string gxTpr_Valorcheque { get; set; } = "";

		/// <summary>
		/// Sequence and debit date stay textual, as DataDebito does in SdtDadosCartao.
		/// </summary>
		[XmlElement( ElementName = "SequenciaParcela" )]
		public string gxTpr_Sequenciaparcela { get; set; } = "";

		[XmlElement( ElementName = "DataDebito" )]
		public string gxTpr_Datadebito { get; set; } = "";

		[XmlElement( ElementName = "VencimentoSaPular" )]
		public string gxTpr_Vencimentosapular { get; set; } = "";

		/// <summary>
		/// A string here, while SdtDadosCartao's PermiteAlteracao is a bool, so moving the value
		/// between them needs an explicit conversion.
		/// </summary>
		[XmlElement( ElementName = "PermiteAlteracaoVenda" )]
		public string gxTpr_Permitealteracaovenda { get; set; } = "";

		/// <summary>
		/// Points and purchase factor are kept as text; no numeric conversion happens here.
		/// </summary>
		[XmlElement( ElementName = "PontosAdquiridos" )]
		public string gxTpr_Pontosadquiridos { get; set; } = "";

		[XmlElement( ElementName = "FatorCompra" )]
		public string gxTpr_Fatorcompra { get; set; } = "";

		/// <summary>
		/// The bank account data are strings, which keeps leading zeros in bank, branch and account
		/// numbers.
		/// </summary>
		[XmlElement( ElementName = "NumeroBanco" )]
		public string gxTpr_Numerobanco { get; set; } = "";

		[XmlElement( ElementName = "NumeroAgencia" )]
		public string gxTpr_Numeroagencia { get; set; } = "";

		[XmlElement( ElementName = "NumeroContaCorrente" )]
		public string gxTpr_Numerocontacorrente { get; set; } = "";

		[XmlElement( ElementName = "NumeroCheque" )]
		public string gxTpr_Numerocheque { get; set; } = "";

		[XmlElement( ElementName = "SequenciaCheque" )]
		public string gxTpr_Sequenciacheque { get; set; } = "";

		/// <summary>
		/// A count stored as a string, unlike Status; code that adds or compares it has to parse it
		/// first.
		/// </summary>
		[XmlElement( ElementName = "QuantidadeCheques" )]
		public string gxTpr_Quantidadecheques { get; set; } = "";

		[XmlElement( ElementName = "CamaraCompensacao" )]
		public string gxTpr_Camaracompensacao { get; set; } = "";

		[XmlElement( ElementName = "CMC7" )]
		public string gxTpr_Cmc7 { get; set; } = "";

		[XmlElement( ElementName = "DataDeposito" )]
		public string gxTpr_Datadeposito { get; set; } = "";

		/// <summary>
		/// Store and equipment identifiers are strings, kept exactly as received.
		/// </summary>
		[XmlElement( ElementName = "NumeroEmpresa" )]
		public string gxTpr_Numeroempresa { get; set; } = "";

		[XmlElement( ElementName = "NumeroLoja" )]
		public string gxTpr_Numeroloja { get; set; } = "";

		[XmlElement( ElementName = "NumeroEquipamento" )]
		public string gxTpr_Numeroequipamento { get; set; } = "";

		[XmlElement( ElementName = "NumeroFiscalEquipamento" )]
		public string gxTpr_Numerofiscalequipamento { get; set; } = "";

		[XmlElement( ElementName = "MotivoReinicio" )]
		public string gxTpr_Motivoreinicio { get; set; } = "";

		/// <summary>
		/// Only the file names are stored; nothing here opens, creates or checks these files.
		/// </summary>
		[XmlElement( ElementName = "NomArquivoRetorno" )]
		public string gxTpr_Nomarquivoretorno { get; set; } = "";

		[XmlElement( ElementName = "NomArquivoReduzRetorno" )]
		public string gxTpr_Nomarquivoreduzretorno { get; set; } = "";
	}
}
