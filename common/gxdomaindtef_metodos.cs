/*
 * Maps D-TEF method codes to their Portuguese display names in a table that the static constructor
 * fills once. getDescription looks a code up, ignores its context argument, and returns the empty
 * string for any code that is not listed, such as 20.
 */
using System;
using System.Collections;
using GeneXus.Application;
namespace GeneXus.Programs
{
	// The D-TEF driver actions that controledposdlltef runs, by method code.
	public class gxdomaindtef_metodos
	{
		private static Hashtable domain = new Hashtable();

		static gxdomaindtef_metodos( )
		{
			// Keys are boxed as short, so a lookup must use a short. A boxed int 13 never equals a
			// boxed short 13, and would miss.
			domain[(short)13] = "Transação Cartão Crédito";
			domain[(short)14] = "Transação Cartão Débito";
			domain[(short)15] = "Transação Cartão Voucher";
			domain[(short)16] = "Transação Cartão Crediário";
			domain[(short)17] = "Confirma Cartão Crédito";
			domain[(short)18] = "Confirma Cartão Débito";
			domain[(short)19] = "Confirma Cartão Voucher";
			domain[(short)32] = "Finaliza Transação";
			domain[(short)33] = "Obtém Log Última Transação";
			domain[(short)35] = "Transação Funções Administrativas";
			domain[(short)36] = "Inicializa DPOS";
			domain[(short)37] = "Finaliza DPOS";
			domain[(short)38] = "Configura DPOS";
			domain[(short)39] = "Versão DPOS";
			domain[(short)40] = "Transação Resgate Prêmio";
			domain[(short)41] = "Desfaz Cartão";
			domain[(short)42] = "Configura Modo Desfazimento";
			domain[(short)43] = "Define Parâmetro Transação Queda de Energia";
		}

		public static string getDescription( IGxContext context, short key )
		{
			return (string)domain[key] ?? "";
		}
	}
}
