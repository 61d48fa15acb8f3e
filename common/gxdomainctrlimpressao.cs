using System;
using System.Collections;
using GeneXus.Application;
namespace GeneXus.Programs
{
	// What tratarcontroleimpressaocomprovantetef does with the receipt-printing control file:
	// 0 creates it, 1 checks that it exists, 2 deletes it.
	public class gxdomainctrlimpressao
	{
		private static Hashtable domain = new Hashtable();

		static gxdomainctrlimpressao( )
		{
			domain[(short)0] = "Criar arquivo de controle";
			domain[(short)1] = "Verificar arquivo de controle";
			domain[(short)2] = "Excluir arquivo de controle";
		}

		public static string getDescription( IGxContext context, short key )
		{
			return (string)domain[key] ?? "";
		}
	}
}
