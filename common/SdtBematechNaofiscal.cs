/*
 * Reaches printer functions in mp2032.dll through P/Invoke. Each public method calls one private
 * extern with the same arguments and returns its int as is. The class keeps no state, so any order
 * the driver needs between port setup, configuration and printing is left to the caller.
 */
using System;
using System.Runtime.InteropServices;
using GeneXus.Application;
namespace GeneXus.Programs
{
	/// <summary>
	/// External object over the Bematech non-fiscal printer driver (mp2032.dll): each member
	/// forwards to the export of the same name and returns the driver's result unchanged.
	/// </summary>
	public class SdtBematechNaofiscal
	{
		/// <summary>
		/// The context is ignored; there are no fields to set up.
		/// </summary>
		public SdtBematechNaofiscal( IGxContext context )
		{
		}

		public int iniciaporta( string porta )
		{
			return IniciaPorta(porta);
		}

		public int fechaporta( )
		{
			return FechaPorta();
		}

		public int configuramodeloimpressora( int modelo )
		{
			return ConfiguraModeloImpressora(modelo);
		}

		public int configurataxaserial( int taxa )
		{
			return ConfiguraTaxaSerial(taxa);
		}

		public int le_status( )
		{
			return Le_Status();
		}

		public int bematechtx( string texto )
		{
			return BematechTX(texto);
		}

		public int acionaguilhotina( int modo )
		{
			return AcionaGuilhotina(modo);
		}

		/// <summary>
		/// CharSet.Ansi converts the managed string to single-byte text in the system code page
		/// before the call.
		/// </summary>
		[DllImport("mp2032.dll", CharSet = CharSet.Ansi)]
		static extern int IniciaPorta( string porta );

		[DllImport("mp2032.dll")]
		static extern int FechaPorta( );

		[DllImport("mp2032.dll")]
		static extern int ConfiguraModeloImpressora( int modelo );

		[DllImport("mp2032.dll")]
		static extern int ConfiguraTaxaSerial( int taxa );

		[DllImport("mp2032.dll")]
		static extern int Le_Status( );

		/// <summary>
		/// The text goes through the same ANSI conversion, so characters outside the system code
		/// page do not reach the driver as written.
		/// </summary>
		[DllImport("mp2032.dll", CharSet = CharSet.Ansi)]
		static extern int BematechTX( string texto );

		[DllImport("mp2032.dll")]
		static extern int AcionaGuilhotina( int modo );
	}
}
