/*
 * Runs the utility procedures of the util assembly by class name through ClassLoader. It checks
 * what they write back into the argument array and into the log file, the settings ini and the
 * folders. Run returns the same array it was given, so an out parameter at position n is read as
 * element n of the result. The tests cover log writing, saving and loading the settings, path
 * joining, text cleaning, message building, the single-instance check and the keyboard lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Tests
{
	public class UtilTests : WorkFolder
	{
		/// <summary>
		/// One context is shared by every Run call within a test.
		/// </summary>
		readonly IGxContext context = new GxContext();

		object[] Run( string className, params object[] args )
		{
			// The constructor gets the context, -1 and null; execute fills the out slots of args
			// in place.
			ClassLoader.Execute( "util", "GeneXus.Programs." + className, new object[] { context, -1, null }, "execute", args );
			return args;
		}

		[Fact]
		public void LogAppendsLinesWithTheHeaderOnlyInANewFile( )
		{
			// The accented text is logged without accents, as the EndsWith check on "Inicio da
			// transacao" shows.
			Run( "gerarlog", "Início da transação" );
			Run( "gerarlog", "Segunda linha" );
			string[] lines = File.ReadAllLines( LogFile );
			// Two writes to the same file give one header line, so the header is written only when
			// the file is new.
			Assert.Equal( 1, Array.FindAll( lines, l => l == "-- BeltaroDMSTEF --" ).Length );
			Assert.EndsWith( " - Inicio da transacao", lines[lines.Length - 2] );
			Assert.EndsWith( " - Segunda linha", lines[lines.Length - 1] );
		}

		[Fact]
		public void SavedSettingsComeBackEqual( )
		{
			Folder( "C:\\BeltaroDMSTEF" );
			var saved = new SdtParametrosDoSistema( context );
			saved.gxTpr_Gerenciadorpadrao = "SITEF";
			saved.gxTpr_Retornotefdms = "C:\\DMS\\Retorno";
			saved.gxTpr_Cielopremia = 1;
			saved.gxTpr_Impressora.gxTpr_Marca = 1;
			saved.gxTpr_Impressora.gxTpr_Modelo = 7;
			saved.gxTpr_Impressora.gxTpr_Porta = "COM2";
			saved.gxTpr_Impressora.gxTpr_Taxatransmissao = 9600;
			saved.gxTpr_Impressora.gxTpr_Tipoconexao = 1;
			saved.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao = "S";
			saved.gxTpr_Impressora.gxTpr_Descricaoimpressorawindows = "Balcao";
			Run( "gravarparametrosdosistema", saved );

			// The null slot receives the loaded settings, and true is replaced by the flag that
			// says whether parametrization is needed, here false.
			object[] loaded = Run( "carregarparametrosdosistema", null, true );
			var back = (SdtParametrosDoSistema)loaded[0];
			Assert.False( (bool)loaded[1] );
			// The saved settings left the SiTef folders empty; loading fills request, response and
			// backup for SITEF, so the expected XML is the saved one with those three values put
			// in.
			Assert.Equal( saved.ToXml( false, true, "", "" ).Replace( "<Requisicao></Requisicao><Resposta></Resposta><Backup></Backup>", "<Requisicao>C:\\CLIENT\\REQ\\</Requisicao><Resposta>C:\\CLIENT\\RESP</Resposta><Backup>C:\\BeltaroDMSTEF\\TEF\\SITEF</Backup>" ), back.ToXml( false, true, "", "" ) );
			// Loading also creates the backup folder and the return folder.
			Assert.True( new GxDirectory( "C:\\BeltaroDMSTEF\\TEF\\SITEF" ).Exists() );
			Assert.True( new GxDirectory( "C:\\DMS\\Retorno" ).Exists() );
		}

		[Fact]
		public void LoadWithoutIniAsksForParametrization( )
		{
			var shown = new List<string>();
			com.genexus.GXutil.Answer = text => { shown.Add( text ); return true; };
			// With no ini, the flag comes back true and exactly one message is shown.
			object[] loaded = Run( "carregarparametrosdosistema", null, false );
			Assert.True( (bool)loaded[1] );
			Assert.Contains( "BeltaroDMSTEF.ini não encontrado", Assert.Single( shown ) );
		}

		[Fact]
		public void IniValuesAreMappedPerManager( )
		{
			Folder( "C:\\BeltaroDMSTEF" );
			// TEF_DISC puts the request folder under C:\TEF_DISC, and an empty IMPRESSORAPADRAO
			// loads as "N".
			File.WriteAllText( GxPath.Resolve( "C:\\BeltaroDMSTEF\\BeltaroDMSTEF.ini" ), "[GERAL]\r\nGERENCIADOR = TEF_DISC\r\nMARCA = OUTRA\r\nIMPRESSORAPADRAO = \r\n" );
			var loaded = (SdtParametrosDoSistema)Run( "carregarparametrosdosistema", null, false )[0];
			Assert.Equal( "C:\\TEF_DISC\\REQ", loaded.gxTpr_Diretoriostef.gxTpr_Requisicao );
			Assert.Equal( "N", loaded.gxTpr_Impressora.gxTpr_Diretoimpressorapadrao );
		}

		[Theory]
		[InlineData( "C:\\BeltaroDMSTEF", "arq.txt", "C:\\BeltaroDMSTEF\\arq.txt" )]
		[InlineData( "C:\\BeltaroDMSTEF\\", "\\arq.txt", "C:\\BeltaroDMSTEF\\arq.txt" )]
		[InlineData( "", "arq.txt", "\\arq.txt" )]
		public void ConcatenaPathJoinsWithOneSeparator( string path1, string path2, string expected )
		{
			// Slot 2 holds the joined path; a separator on both sides is kept once, and an empty
			// first part still yields a leading one, so "" and "arq.txt" give "\arq.txt".
			Assert.Equal( expected, Run( "concatenapath", path1, path2, null )[2] );
		}

		[Theory]
		[InlineData( "São João d'Ávila", false, "Sao Joao dAvila" )]
		[InlineData( "São João d'Ávila", true, "Sao Joao d'Avila" )]
		public void SpecialCharactersAreReplaced( string text, bool forLog, string expected )
		{
			// Accents are removed in both cases; the apostrophe is kept only when forLog is true.
			Assert.Equal( expected, Run( "removercarateresespeciais", text, forLog, null )[2] );
		}

		[Fact]
		public void InconsistencyMessageIsAdded( )
		{
			IGxCollection messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs" );
			// The collection comes back in slot 3, and the added message is read with Item(1).
			messages = (IGxCollection)Run( "gerarmensageminconsistencia", "ERRO", (short)1, "Falha", messages )[3];
			var message = (SdtMessages_Message)messages.Item( 1 );
			Assert.Equal( "ERRO", message.gxTpr_Id );
			Assert.Equal( 1, message.gxTpr_Type );
			Assert.Equal( "Falha", message.gxTpr_Description );
		}

		[Fact]
		public void SingleInstanceAllowsTheOnlyProcessWhileOthersComeAndGo( )
		{
			bool running = true;
			// Keeps starting and awaiting short-lived processes while the checks run, so processes
			// appear and exit during each check.
			var churn = new System.Threading.Thread( () =>
			{
				while ( running )
				{
					System.Diagnostics.Process.Start( new System.Diagnostics.ProcessStartInfo( "true" ) { UseShellExecute = false } ).WaitForExit();
				}
			} );
			churn.Start();
			try
			{
				for ( int i = 0; i < 100; i++ )
				{
					// Slot 0 holds the result, and each of the 100 checks must allow this process.
					Assert.True( (bool)Run( "verificarseaplicacaopodeserexecutada", false )[0] );
				}
			}
			finally
			{
				// Stopping the loop and joining in finally ends the process loop even when an
				// assert fails.
				running = false;
				churn.Join();
			}
		}

		[Fact]
		public void KeyboardLockReachesTheStandIn( )
		{
			// Lock, then unlock; each call is expected to log its result as true.
			Run( "travardestravarteclado", true );
			Run( "travardestravarteclado", false );
			string log = File.ReadAllText( LogFile );
			Assert.Contains( "Travar teclado = true", log );
			Assert.Contains( "Destravar teclado = true", log );
		}
	}
}
