/*
 * Holds one field and its value as two strings, written by XmlSerializer as a Linha element with
 * Campo and Valor children. Both start empty rather than null.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// One "NNN-SSS = value" record of the TEF manager's response file.
	[XmlRoot( ElementName = "Linha" )]
	public class SdtArqRetornoTEF_Linha : GxUserType
	{
		public SdtArqRetornoTEF_Linha( )
		{
		}

		public SdtArqRetornoTEF_Linha( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Campo" )]
		public string gxTpr_Campo { get; set; } = "";

		[XmlElement( ElementName = "Valor" )]
		public string gxTpr_Valor { get; set; } = "";
	}
}
