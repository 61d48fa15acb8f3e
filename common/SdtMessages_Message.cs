/*
 * Message record: a string Id, a short Type and a string Description, serialized as Message. It
 * holds no logic, and Type's values carry no meaning here.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	[XmlRoot( ElementName = "Message" )]
	public class SdtMessages_Message : GxUserType
	{
		public SdtMessages_Message( )
		{
		}

		public SdtMessages_Message( IGxContext context )
		{
		}

		[XmlElement( ElementName = "Id" )]
		public string gxTpr_Id { get; set; } = "";

		[XmlElement( ElementName = "Type" )]
		public short gxTpr_Type { get; set; }

		[XmlElement( ElementName = "Description" )]
		public string gxTpr_Description { get; set; } = "";
	}
}
