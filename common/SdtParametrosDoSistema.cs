/*
 * Holds system settings as a serializable record that nests a DiretoriosTEF and an Impressora.
 * Both constructors leave those two children non-null. The remaining settings are scalars with no
 * validation.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	[XmlRoot( ElementName = "ParametrosDoSistema" )]
	public class SdtParametrosDoSistema : GxUserType
	{
		public SdtParametrosDoSistema( )
		{
		}

		/// <summary>
		/// Property initializers run before this body, so the children they built are replaced here
		/// by instances made with the context. Removing these lines would still leave non-null
		/// children, just without the context.
		/// </summary>
		public SdtParametrosDoSistema( IGxContext context )
		{
			gxTpr_Diretoriostef = new SdtDiretoriosTEF( context );
			gxTpr_Impressora = new SdtImpressora( context );
		}

		[XmlElement( ElementName = "GerenciadorPadrao" )]
		public string gxTpr_Gerenciadorpadrao { get; set; } = "";

		[XmlElement( ElementName = "DiretoriosTEF" )]
		public SdtDiretoriosTEF gxTpr_Diretoriostef { get; set; } = new SdtDiretoriosTEF();

		[XmlElement( ElementName = "CieloPremia" )]
		public short gxTpr_Cielopremia { get; set; }

		[XmlElement( ElementName = "RetornoTEFDMS" )]
		public string gxTpr_Retornotefdms { get; set; } = "";

		[XmlElement( ElementName = "Impressora" )]
		public SdtImpressora gxTpr_Impressora { get; set; } = new SdtImpressora();

		/// <summary>
		/// A short that starts at zero when not set.
		/// </summary>
		[XmlElement( ElementName = "NumeroPDV_DTEF" )]
		public short gxTpr_Numeropdv_dtef { get; set; }

		/// <summary>
		/// A string, the same type SdtDTEF.versaodpos fills through its ref argument.
		/// </summary>
		[XmlElement( ElementName = "VersaoDPOS_DTEF" )]
		public string gxTpr_Versaodpos_dtef { get; set; } = "";

		[XmlElement( ElementName = "ModoDesfazimento_DTEF" )]
		public short gxTpr_Mododesfazimento_dtef { get; set; }
	}
}
