/*
 * Printer settings as a plain serializable record with no logic or validation. Marca, Modelo and
 * TipoConexao are bare shorts with no meaning attached here.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	[XmlRoot( ElementName = "Impressora" )]
	public class SdtImpressora : GxUserType
	{
		public SdtImpressora( )
		{
		}

		public SdtImpressora( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Marca" )]
		public short gxTpr_Marca { get; set; }

		[XmlElement( ElementName = "Modelo" )]
		public short gxTpr_Modelo { get; set; }

		/// <summary>
		/// A string, the same type as SdtBematechNaofiscal.iniciaporta's argument.
		/// </summary>
		[XmlElement( ElementName = "Porta" )]
		public string gxTpr_Porta { get; set; } = "";

		/// <summary>
		/// An int, matching SdtBematechNaofiscal.configurataxaserial's argument, so it passes
		/// without conversion.
		/// </summary>
		[XmlElement( ElementName = "TaxaTransmissao" )]
		public int gxTpr_Taxatransmissao { get; set; }

		[XmlElement( ElementName = "TipoConexao" )]
		public short gxTpr_Tipoconexao { get; set; }

		[XmlElement( ElementName = "DiretoImpressoraPadrao" )]
		public string gxTpr_Diretoimpressorapadrao { get; set; } = "";

		[XmlElement( ElementName = "DescricaoImpressoraWindows" )]
		public string gxTpr_Descricaoimpressorawindows { get; set; } = "";
	}
}
