/*
 * One pending request as a plain serializable record with no logic. It holds the client, time,
 * instalment count, amount, card count and file name.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	// A pending request file listed in the pending-transactions window.
	[XmlRoot( ElementName = "Item" )]
	public class SdtTransacoesPendentes_Item : GxUserType
	{
		public SdtTransacoesPendentes_Item( )
		{
		}

		public SdtTransacoesPendentes_Item( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Cliente" )]
		public string gxTpr_Cliente { get; set; } = "";

		/// <summary>
		/// Starts at DateTime.MinValue, which is the value left when no time was set.
		/// </summary>
		[XmlElement( ElementName = "DataHora" )]
		public DateTime gxTpr_Datahora { get; set; } = DateTime.MinValue;

		[XmlElement( ElementName = "Parcelas" )]
		public short gxTpr_Parcelas { get; set; }

		[XmlElement( ElementName = "Valor" )]
		public decimal gxTpr_Valor { get; set; }

		[XmlElement( ElementName = "NroCartoes" )]
		public short gxTpr_Nrocartoes { get; set; }

		/// <summary>
		/// Holds only the file name as a string; nothing here checks that the file still exists.
		/// </summary>
		[XmlElement( ElementName = "Arquivo" )]
		public string gxTpr_Arquivo { get; set; } = "";
	}
}
