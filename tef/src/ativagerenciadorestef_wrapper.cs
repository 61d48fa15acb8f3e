/*
 * Defines a window class that adds no behaviour of its own beyond its GXJWin base.
 */
using System.Xml.Serialization;
using com.genexus;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	public class ativagerenciadorestef_wrapper : GXJWin
	{
		/// <summary>
		/// Passes hnd and jContext unchanged to the GXJWin constructor and does nothing else.
		/// </summary>
		public ativagerenciadorestef_wrapper( int hnd ,
                                           ModelContext jContext ) : base( hnd,
					      jContext)
		{
		}
	}
}
