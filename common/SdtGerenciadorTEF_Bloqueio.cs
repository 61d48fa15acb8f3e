using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// A lock on a TEF manager, decoded from one GerenciadoresTEF entry of the request.
	[XmlRoot( ElementName = "Bloqueio" )]
	public class SdtGerenciadorTEF_Bloqueio : GxUserType
	{
		public SdtGerenciadorTEF_Bloqueio( )
		{
		}

		public SdtGerenciadorTEF_Bloqueio( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Gerenciador" )]
		public short gxTpr_Gerenciador { get; set; }

		[XmlElement( ElementName = "Bloqueado" )]
		public string gxTpr_Bloqueado { get; set; } = "";

		[XmlElement( ElementName = "DatBloqueio" )]
		public DateTime gxTpr_Datbloqueio { get; set; } = DateTime.MinValue;
	}
}
