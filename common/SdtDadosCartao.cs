/*
 * A serializable record with no logic. XmlSerializer writes each property as the child element
 * named in its attribute. Strings start empty, amounts and the instalment count zero, and the flag
 * false.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// One card of a request (an item of SolicitacaoTEF's Cartoes).
	[XmlRoot( ElementName = "DadosCartao" )]
	public class SdtDadosCartao : GxUserType
	{
		public SdtDadosCartao( )
		{
		}

		public SdtDadosCartao( IGxContext context )
		{
		}

		[XmlElement( ElementName = "TipoTransacao" )]
		public string gxTpr_Tipotransacao { get; set; } = "";

		[XmlElement( ElementName = "TipoOperacao" )]
		public string gxTpr_Tipooperacao { get; set; } = "";

		/// <summary>
		/// The amounts are decimal here, while SdtDTEF's transaction methods take amounts as
		/// strings, so a conversion is needed between them.
		/// </summary>
		[XmlElement( ElementName = "ValorCartao" )]
		public decimal gxTpr_Valorcartao { get; set; }

		[XmlElement( ElementName = "ValorPagamento" )]
		public decimal gxTpr_Valorpagamento { get; set; }

		[XmlElement( ElementName = "ValorDinheiro" )]
		public decimal gxTpr_Valordinheiro { get; set; }

		[XmlElement( ElementName = "ValorTaxaServico" )]
		public decimal gxTpr_Valortaxaservico { get; set; }

		[XmlElement( ElementName = "PermiteAlteracao" )]
		public bool gxTpr_Permitealteracao { get; set; }

		/// <summary>
		/// A short, whereas the D-TEF calls take the instalment count as a string.
		/// </summary>
		[XmlElement( ElementName = "QuantidadeParcelas" )]
		public short gxTpr_Quantidadeparcelas { get; set; }

		/// <summary>
		/// Kept as text; no date parsing or validation happens here.
		/// </summary>
		[XmlElement( ElementName = "DataDebito" )]
		public string gxTpr_Datadebito { get; set; } = "";
	}
}
