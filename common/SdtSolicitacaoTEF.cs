/*
 * A serializable record with no behaviour. It keeps sale-level amounts as decimals and holds three
 * lists: raw GerenciadoresTEF strings, typed GerenciadoresBloqueados entries and the Cartoes
 * items. Nothing here converts the raw strings into the typed entries, or checks that NroCartoes
 * matches the number of items in Cartoes.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// The dealer system's request file: <SolicitacaoTEF> with the sale data, the manager locks
	// (GerenciadoresTEF) and the cards (Cartoes, one <DadosCartao> per card).
	[XmlRoot( ElementName = "SolicitacaoTEF" )]
	public class SdtSolicitacaoTEF : GxUserType
	{
		public SdtSolicitacaoTEF( )
		{
		}

		public SdtSolicitacaoTEF( IGxContext context )
		{
		}

		[XmlElement( ElementName = "TipoTransacao" )]
		public string gxTpr_Tipotransacao { get; set; } = "";

		[XmlElement( ElementName = "TipoOperacao" )]
		public string gxTpr_Tipooperacao { get; set; } = "";

		[XmlElement( ElementName = "Cliente" )]
		public string gxTpr_Cliente { get; set; } = "";

		/// <summary>
		/// The totals are decimals that start at zero. Nothing here checks that ValorCartao plus
		/// ValorDinheiro equals ValorTotal.
		/// </summary>
		[XmlElement( ElementName = "ValorTotal" )]
		public decimal gxTpr_Valortotal { get; set; }

		[XmlElement( ElementName = "ValorCartao" )]
		public decimal gxTpr_Valorcartao { get; set; }

		[XmlElement( ElementName = "ValorDinheiro" )]
		public decimal gxTpr_Valordinheiro { get; set; }

		[XmlElement( ElementName = "ValorTaxaServico" )]
		public decimal gxTpr_Valortaxaservico { get; set; }

		[XmlElement( ElementName = "PermiteAlteracao" )]
		public bool gxTpr_Permitealteracao { get; set; }

		/// <summary>
		/// The request has its own instalment count, alongside the one each SdtDadosCartao item
		/// carries.
		/// </summary>
		[XmlElement( ElementName = "QuantidadeParcelas" )]
		public short gxTpr_Quantidadeparcelas { get; set; }

		[XmlElement( ElementName = "DataDebito" )]
		public string gxTpr_Datadebito { get; set; } = "";

		/// <summary>
		/// A count stored apart from Cartoes, so it can disagree with the collection's size.
		/// </summary>
		[XmlElement( ElementName = "NroCartoes" )]
		public short gxTpr_Nrocartoes { get; set; }

		[XmlElement( ElementName = "IntegracaoSAP" )]
		public short gxTpr_Integracaosap { get; set; }

		[XmlElement( ElementName = "VersaoDMS" )]
		public string gxTpr_Versaodms { get; set; } = "";

		[XmlElement( ElementName = "NomeDMS" )]
		public string gxTpr_Nomedms { get; set; } = "";

		// Positional entries, e.g. "0S20250131": manager code, locked flag, lock date.
		[XmlElement( ElementName = "GerenciadoresTEF" )]
		public GxSimpleCollection gxTpr_Gerenciadorestef { get; set; } = new GxSimpleCollection();

		/// <summary>
		/// The item type is named by strings, so renaming SdtGerenciadorTEF_Bloqueio or moving its
		/// namespace leaves these strings stale. The context argument is null.
		/// </summary>
		[XmlElement( ElementName = "GerenciadoresBloqueados" )]
		public GxObjectCollection gxTpr_Gerenciadoresbloqueados { get; set; } = new GxObjectCollection( null, "GerenciadorTEF.Bloqueio", "BeltaroDMSTEF", "SdtGerenciadorTEF_Bloqueio", "GeneXus.Programs" );

		/// <summary>
		/// Built the same way for SdtDadosCartao items, so the same strings must follow any rename
		/// of that class.
		/// </summary>
		[XmlElement( ElementName = "Cartoes" )]
		public GxObjectCollection gxTpr_Cartoes { get; set; } = new GxObjectCollection( null, "DadosCartao", "BeltaroDMSTEF", "SdtDadosCartao", "GeneXus.Programs" );
	}
}
