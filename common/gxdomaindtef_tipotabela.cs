using System;
using System.Collections;
using GeneXus.Application;
namespace GeneXus.Programs
{
	// The D-TEF description tables fetched into the backup folder: 1 TblREDES.txt, 2 TblOPERADORAS.txt,
	// 3 TblBANDEIRAS.txt, 5 TblPRODREDES.txt.
	public class gxdomaindtef_tipotabela
	{
		private static Hashtable domain = new Hashtable();

		static gxdomaindtef_tipotabela( )
		{
			domain[(short)1] = "Tabela de Redes";
			domain[(short)2] = "Tabela de Operadoras";
			domain[(short)3] = "Tabela de Bandeiras";
			domain[(short)5] = "Tabela de Produtos das Redes";
		}

		public static string getDescription( IGxContext context, short key )
		{
			return (string)domain[key] ?? "";
		}
	}
}
