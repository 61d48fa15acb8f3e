/*
 * Runs the application's windows the way a user would and drives each one through its controls
 * from the GXWorkpanel.OnShown hook. OnWindow sets that hook so each shown window's title is
 * recorded in order and the window is then handed to the test's action, which answers it and
 * closes it. Messages passed to GXutil.Answer are recorded in messages and answered true. Panels
 * start by name through ClassLoader with RunPanel, or as the whole program with Start. Most tests
 * first write a settings file for the manager under test with WriteIni.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.genexus;
using com.genexus.ui;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Tests
{
	// The windows run as a user runs them; each shown window is handed to the test, which answers
	// it through its controls.
	public class WindowTests : WorkFolder
	{
		readonly List<string> messages = new List<string>();
		readonly List<string> windows = new List<string>();
		/// <summary>
		/// Resolved through GxPath, like the paths the program itself uses.
		/// </summary>
		string Ini => GxPath.Resolve( "C:\\BeltaroDMSTEF\\BeltaroDMSTEF.ini" );

		public WindowTests( )
		{
			GXutil.Answer = text => { messages.Add( text ); return true; };
		}

		void OnWindow( Action<Form> act )
		{
			GXWorkpanel.OnShown = form =>
			{
				windows.Add( form.Text );
				act( form );
			};
		}

		/// <summary>
		/// Finds the first control of type T anywhere in the form that matches; First throws when
		/// none does, which fails the test.
		/// </summary>
		static T Find<T>( Form form, Func<T, bool> match ) where T : Control => All( form ).OfType<T>().First( match );
		static void Click( Form form, string caption ) => Find<Button>( form, b => b.Text == caption ).PerformClick();

		/// <summary>
		/// Picks the combo box whose items include the caption and selects that item; a caption
		/// found in no combo throws.
		/// </summary>
		static void Choose( Form form, string caption )
		{
			var combo = Find<ComboBox>( form, c => c.Items.Contains( caption ) );
			combo.SelectedIndex = combo.Items.IndexOf( caption );
		}

		void WriteIni( string manager )
		{
			Folder( "C:\\BeltaroDMSTEF" );
			// Bematech model 7 on connection type 2 with C:\DMS as the return folder; an empty
			// manager leaves GERENCIADOR without a value.
			File.WriteAllText( Ini, "GERENCIADOR = " + manager + "\r\nRETORNOTEFDMS = C:\\DMS\r\nIMPRESSORA = BEMATECH\r\nMODELO = 7\r\nTIPOCONEXAO = 2\r\n" );
		}

		static void RunPanel( string name, params object[] args )
		{
			// The panel's constructor gets a fresh context, -1 and a new ModelContext, and args go
			// to execute.
			ClassLoader.Execute( "workpanel", "GeneXus.Programs." + name, new object[] { new GxContext(), -1, new ModelContext() }, "execute", args );
		}

		static void Start( params string[] args )
		{
			// Runs the program's command-line entry in this process, so the hooks set by the test
			// apply to it.
			new ulinxdmstef( -1, new ModelContext( java.lang.Class.FromType( typeof( ulinxdmstef ) ) ) ).executeCmdLine( args );
		}

		[Fact]
		public void StartWithoutIniSavesDefaultsOpensParametrosThenTools( )
		{
			string activePage = null;
			OnWindow( form =>
			{
				if ( form.Text == "Parâmetros" )
				{
					// Cancelling Parâmetros lets the start go on to the tools window.
					Click( form, "Cancelar" );
					return;
				}
				activePage = Find<TabControl>( form, t => true ).SelectedTab.Text;
				form.Close();
			} );
			Start();
			Assert.Contains( messages, m => m.Contains( "BeltaroDMSTEF.ini não encontrado" ) );
			Assert.Equal( new[] { "Parâmetros", "Beltaro DMS TEF" }, windows );
			Assert.Equal( "Ferramentas", activePage );
			// The defaults were saved anyway: return folder C:\ and model 7.
			string ini = File.ReadAllText( Ini );
			Assert.Contains( "RETORNOTEFDMS = C:\\\r\n", ini );
			Assert.Contains( "MODELO = 7\r\n", ini );
		}

		[Fact]
		public void PendingOnlyRunWithoutManagerEndsWithoutWindow( )
		{
			WriteIni( "" );
			OnWindow( form => form.Close() );
			Start( "TRATARPENDENCIA" );
			// With no manager, TRATARPENDENCIA ends before any window is shown.
			Assert.Empty( windows );
		}

		[Fact]
		public void ParametrosSavesWhatWasChosen( )
		{
			WriteIni( "" );
			OnWindow( form =>
			{
				// The D-TEF caption is saved as D_TEF_DLL.
				Choose( form, "D-TEF" );
				Find<TextBox>( form, t => t.Name == "AV6DirRetornoTef" ).Text = "C:\\TEF\\Retorno";
				Click( form, "Confirmar" );
			} );
			RunPanel( "parametros" );
			string ini = File.ReadAllText( Ini );
			Assert.Contains( "GERENCIADOR = D_TEF_DLL\r\n", ini );
			Assert.Contains( "RETORNOTEFDMS = C:\\TEF\\Retorno\r\n", ini );
		}

		[Theory]
		[InlineData( "TEF_DISC", "C:\\DMS", "Confirmar", "Sistema liberado somente para D-TEF e SiTef!" )]
		[InlineData( "SITEF", "  ", "Confirmar", "Selecione o diretório de retorno TEF!" )]
		[InlineData( "SITEF", " c:\\ ", "Confirmar", "O diretório de retorno TEF não pode ser o 'C:\\'!" )]
		[InlineData( "SITEF", "C:\\DMS TEF", "Confirmar", "O diretório de retorno TEF não pode conter espaços!" )]
		[InlineData( "SITEF", "C:\\Outro", "Cancelar", null )]
		public void ParametrosRefusesAndCancelsWithoutSaving( string manager, string directory, string button, string refusal )
		{
			WriteIni( "" );
			string before = File.ReadAllText( Ini );
			OnWindow( form =>
			{
				// The directory cases are refused as blank, as the root even in lower case with
				// spaces around it, or as containing a space.
				Choose( form, manager );
				Find<TextBox>( form, t => t.Name == "AV6DirRetornoTef" ).Text = directory;
				Click( form, button );
				// A refused Confirmar leaves the form open, so it is cancelled; after Cancelar the
				// form is no longer visible and this step is skipped.
				if ( form.Visible )
				{
					Click( form, "Cancelar" );
				}
			} );
			RunPanel( "parametros" );
			// The ini is unchanged and only one window was shown.
			Assert.Equal( before, File.ReadAllText( Ini ) );
			if ( refusal != null )
			{
				Assert.Contains( refusal, messages );
			}
			Assert.Single( windows );
		}

		[Fact]
		public void TestPrintThenCancelKeepsTheStoredSettings( )
		{
			WriteIni( "SITEF" );
			OnWindow( form =>
			{
				Find<TextBox>( form, t => t.Name == "AV6DirRetornoTef" ).Text = "C:\\Outro";
				// Test printing followed by Cancelar must not store the edited folder.
				Click( form, "Testar Impressão" );
				Click( form, "Cancelar" );
			} );
			RunPanel( "parametros" );
			Assert.Contains( "RETORNOTEFDMS = C:\\DMS\r\n", File.ReadAllText( Ini ) );
		}

		[Fact]
		public void DeveloperMenuListsAndOpensSobreAndParametros( )
		{
			WriteIni( "" );
			var labels = new List<string>();
			OnWindow( form =>
			{
				labels.AddRange( All( form ).OfType<Label>().Select( l => l.Text ) );
				if ( form.Text == "Parâmetros" )
				{
					Click( form, "Cancelar" );
				}
				else
				{
					form.Close();
				}
			} );
			// LoadMenu builds a single root, and each child option's Tag holds the name passed to
			// ExecuteOption.
			var menu = new GxDeveloperMenu();
			menu.LoadMenu();
			TreeNode root = Assert.Single( menu.Nodes.Cast<TreeNode>() );
			Assert.Equal( "Menu do Desenvolvedor", root.Text );
			foreach ( TreeNode option in root.Nodes )
			{
				menu.ExecuteOption( (string)option.Tag );
			}
			Assert.Equal( new[] { "Sobre", "Parâmetros" }, windows );
			Assert.Contains( "v02.00.01", labels );
			Assert.Contains( "Copyright © " + DateTime.Today.Year + " - Todos os direitos reservados.", labels );
		}

		[Fact]
		public void LauncherStartsTheToolsWindowFromWorkpanel( )
		{
			WriteIni( "" );
			OnWindow( form => form.Close() );
			// Main with no arguments opens the tools window, and closing it logs the EXIT event.
			call_linxdmstef.Main( new string[0] );
			Assert.Equal( new[] { "Beltaro DMS TEF" }, windows );
			Assert.Contains( "Acionado evento EXIT", File.ReadAllText( LogFile ) );
		}

		[Fact]
		public void SecondInstanceIsRefused( )
		{
			WriteIni( "" );
			// Another process of this one's name stands for the instance already running.
			string twin = Path.Combine( work, Process.GetCurrentProcess().ProcessName );
			// Copying the sleep binary gives a process with the wanted name that stays up for 30
			// seconds.
			File.Copy( "/bin/sleep", twin );
			using ( Process other = Process.Start( twin, "30" ) )
			{
				OnWindow( form => form.Close() );
				Start();
				// The other process is killed as soon as Start returns, before the asserts.
				other.Kill();
			}
			// The refusal is the only message, and no window opens.
			Assert.Equal( new[] { "Já existe uma instância da aplicação em execução." }, messages );
			Assert.Empty( windows );
		}

		[Theory]
		[InlineData( "aviso", "Cartão recusado." )]
		[InlineData( "gerencpadrao", "D_TEF_DLL", "Erro na inicialização do gerenciador D_TEF_DLL." )]
		[InlineData( "gerencpadrao", "SITEF ", "Gerenciador Padrão SITEF não está ativo." )]
		[InlineData( "mensagemusuario", "Transação aprovada." )]
		public void NoticeShowsItsTextAndClosesOnOk( string panel, string text, string shown = null )
		{
			string caption = null;
			OnWindow( form =>
			{
				// shown is the label text when it differs from the argument: the manager name is
				// set into a sentence, and "SITEF " loses its trailing space there.
				caption = Find<Label>( form, l => l.Text == ( shown ?? text ) ).Text;
				Click( form, "OK" );
			} );
			RunPanel( panel, text );
			Assert.Equal( shown ?? text, caption );
		}
	}
}
