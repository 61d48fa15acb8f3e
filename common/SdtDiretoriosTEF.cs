/*
 * Keeps three directory paths as strings, serialized as DiretoriosTEF with Requisicao, Resposta
 * and Backup children. Nothing here checks that the paths exist or end with a separator.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	[XmlRoot( ElementName = "DiretoriosTEF" )]
	public class SdtDiretoriosTEF : GxUserType
	{
		public SdtDiretoriosTEF( )
		{
		}

		public SdtDiretoriosTEF( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Requisicao" )]
		public string gxTpr_Requisicao { get; set; } = "";

		[XmlElement( ElementName = "Resposta" )]
		public string gxTpr_Resposta { get; set; } = "";

		[XmlElement( ElementName = "Backup" )]
		public string gxTpr_Backup { get; set; } = "";
	}
}
