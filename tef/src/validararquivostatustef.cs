/*
 * Reads IntPos.sts from the response folder line by line and reports whether it belongs to the
 * expected transaction. Field 000 must equal the given transaction type, and when an
 * identification is given, field 001 must match it after zero-padding. Reading stops at the line
 * "999-999 = 0" or at the first failed read. Open and read errors are added to the message
 * collection through gerarmensageminconsistencia, and progress is logged through gerarlog. The
 * entry points store the inputs, call initialize and then executePrivate, and hand back the
 * messages and the validity flag; executePrivate ends with cleanup.
 */
using System;
using GeneXus.Data;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Metadata;
using GeneXus.Programs;
using com.genexus;
using System.Xml.Serialization;
namespace GeneXus.Programs {
	public class validararquivostatustef : GeneXus.Windows.GXWinProcedure
	{
		private IGxCollection aP3_Messages ;
		/// <summary>
		/// Out target for executeUdp, which returns AV12ArquivoValido rather than this copy.
		/// </summary>
		private bool aP4_ArquivoValido ;


		/// <summary>
		/// Constructors that build their own context set IsMain, while those that receive a
		/// caller's context leave it false; cleanup closes connections only in the first case.
		/// </summary>
		public validararquivostatustef( int hnd ,ModelContext jContext ) : base( hnd, jContext)
		{
			this.IsMain = true;
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			context.SetDefaultTheme("GeneXusXEv2") ;
		}

		public validararquivostatustef( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			this.IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2") ;
		}

		public validararquivostatustef( IGxContext context ) : base( -1, null)
		{
			this.context = context;
			this.IsMain = false;
		}

		public validararquivostatustef( IGxContext context, int hnd ,ModelContext jContext) : base( hnd, jContext)
		{
			this.context = context;
			this.IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Creates a new message collection on each call, so messages from earlier calls are not
		/// carried over. initialize touches neither this collection nor the inputs.
		/// </summary>
		public void execute( string aP0_TipoTransacao ,
				SdtDiretoriosTEF aP1_DiretoriosTEF ,
				string aP2_Identificacao ,
				out IGxCollection aP3_Messages ,
				out bool aP4_ArquivoValido )
		{
			this.AV9TipoTransacao = aP0_TipoTransacao;
			this.AV23DiretoriosTEF = aP1_DiretoriosTEF;
			this.AV14Identificacao = aP2_Identificacao;
			this.AV8Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			this.AV12ArquivoValido = false ;
			initialize();
			executePrivate();
			aP3_Messages=this.AV8Messages;
			aP4_ArquivoValido=this.AV12ArquivoValido;
		}

		public bool executeUdp( string aP0_TipoTransacao ,
				SdtDiretoriosTEF aP1_DiretoriosTEF ,
				string aP2_Identificacao ,
				out IGxCollection aP3_Messages )
		{
			execute(aP0_TipoTransacao, aP1_DiretoriosTEF, aP2_Identificacao, out aP3_Messages, out aP4_ArquivoValido);
			return AV12ArquivoValido ;
		}

		/// <summary>
		/// The worker instance gets its own inputs and its own collection. The out values come from
		/// this instance's fields at the moment of queuing, not from the background run.
		/// </summary>
		public void executeSubmit( string aP0_TipoTransacao ,
				SdtDiretoriosTEF aP1_DiretoriosTEF ,
				string aP2_Identificacao ,
				out IGxCollection aP3_Messages ,
				out bool aP4_ArquivoValido )
		{
			validararquivostatustef objvalidararquivostatustef;
			objvalidararquivostatustef = new validararquivostatustef();
			objvalidararquivostatustef.AV9TipoTransacao = aP0_TipoTransacao;
			objvalidararquivostatustef.AV23DiretoriosTEF = aP1_DiretoriosTEF;
			objvalidararquivostatustef.AV14Identificacao = aP2_Identificacao;
			objvalidararquivostatustef.AV8Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			objvalidararquivostatustef.AV12ArquivoValido = false ;
			objvalidararquivostatustef.context.SetSubmitInitialConfig(context);
			objvalidararquivostatustef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ),objvalidararquivostatustef);
			aP3_Messages=this.AV8Messages;
			aP4_ArquivoValido=this.AV12ArquivoValido;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((validararquivostatustef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV20TextoLog = "[" + StringUtil.Trim( AV26Pgmname) + "]: Inicio";
			args = new Object[] {AV20TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			AV12ArquivoValido = false;
			AV21TransacaoValida = false;
			// A blank identification counts as valid from the start, so with no identification
			// only field 000 decides the result.
			AV15IdentificValida = StringUtil.StrCmp(StringUtil.RTrim( StringUtil.Trim( AV14Identificacao)), "")==0;
			GXt_char1 = AV10ArquivoSts;
			// As in the other concatenapath calls, the joined path comes back in the third slot of
			// args.
			args = new Object[] {AV23DiretoriosTEF.gxTpr_Resposta, "IntPos.sts", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)(args[2]) ;
			}
			AV10ArquivoSts = GXt_char1;
			AV11ArquivoTef.Source = AV10ArquivoSts;
			// Closes whatever this context's delimited reader had open before the status file is
			// opened. The return code of this close is overwritten at once.
			AV17Retorno = context.FileIOInstance.dfrclose();
			// Opens the file as ISO-8859-1 with 1024 as the record size argument; a nonzero result
			// means the file could not be opened.
			AV17Retorno = context.FileIOInstance.dfropen(AV10ArquivoSts, 1024, "", "", "ISO-8859-1");
			if ( AV17Retorno != 0 )
			{
				// On this path AV21TransacaoValida stays false, so the result is false whatever
				// the identification.
				AV19TextoErro = "Erro ao abrir o arquivo \"" + AV10ArquivoSts + "\".";
				// gerarmensageminconsistencia gets the collection in the fourth slot and may hand
				// back a different one there, which is why that slot is read back.
				args = new Object[] {"ERRO", (short)1, AV19TextoErro, AV8Messages} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 4 ) )
				{
					AV8Messages = (IGxCollection)(args[3]) ;
				}
				AV20TextoLog = "[" + StringUtil.Trim( AV26Pgmname) + "]: ERRO = " + StringUtil.Trim( AV19TextoErro);
				args = new Object[] {AV20TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			}
			else
			{
				AV16Linha = "";
				// Moves to the first record and fetches up to 100 characters of it. The check
				// below uses the code from dfrgtxt, which replaces the one from dfrnext.
				AV17Retorno = context.FileIOInstance.dfrnext();
				GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV16Linha, 100);
				AV17Retorno = GXt_int2;
				// The loop ends only on the terminator line "999-999 = 0" or, through the break,
				// on a nonzero read code.
				while ( StringUtil.StrCmp(StringUtil.Trim( AV16Linha), "999-999 = 0") != 0 )
				{
					if ( AV17Retorno != 0 )
					{
						AV19TextoErro = "Erro ao consultar o arquivo \"" + AV10ArquivoSts + "\".";
						args = new Object[] {"ERRO", (short)1, AV19TextoErro, AV8Messages} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context ,remoteHandle, jContext }, "execute", args);
						if ( ( args != null ) && ( args.Length == 4 ) )
						{
							AV8Messages = (IGxCollection)(args[3]) ;
						}
						break;
					}
					// Lines are read as "NNN-NNN = value": the first three characters name the
					// field and the value starts at position 11. For example, "000-000 = ATV" has
					// 13 characters, so the value length is 13 - 10 = 3 and Valor is "ATV".
					AV13Campo = StringUtil.Trim( StringUtil.Substring( AV16Linha, 1, 3));
					AV18TamVlr = (short)(StringUtil.Len( AV16Linha)-10);
					AV22Valor = StringUtil.Trim( StringUtil.Substring( AV16Linha, 11, AV18TamVlr));
					if ( AV13Campo .Equals( "000") )
					{
						// If field 000 appears more than once, the last occurrence decides.
						AV21TransacaoValida = StringUtil.StrCmp(AV22Valor, AV9TipoTransacao)==0;
					}
					else if ( AV13Campo .Equals( "001") )
					{
						if ( !(StringUtil.StrCmp(StringUtil.RTrim( StringUtil.Trim( AV14Identificacao)), "")==0) )
						{
							// Both sides are left-padded with '0' to 10 characters. For example, a
							// value "123" and an identification " 123 " both become "0000000123"
							// and match.
							AV15IdentificValida = StringUtil.StrCmp(StringUtil.PadL( AV22Valor, 10, "0"), StringUtil.PadL( StringUtil.Trim( AV14Identificacao), 10, "0"))==0;
						}
					}
					// Lines with any other field code are skipped, and the next record is read the
					// same way as the first.
					AV17Retorno = context.FileIOInstance.dfrnext();
					GXt_int2 = context.FileIOInstance.dfrgtxt( out  AV16Linha, 100);
					AV17Retorno = GXt_int2;
				}
				// The file is closed only on the path where it was opened.
				AV17Retorno = context.FileIOInstance.dfrclose();
			}
			// Both checks must hold; for example, a matching 000 with a mismatching 001 gives
			// false.
			AV12ArquivoValido = AV21TransacaoValida && AV15IdentificValida;
			AV20TextoLog = "[" + StringUtil.Trim( AV26Pgmname) + "]: ArquivoValido = " + StringUtil.BoolToStr( AV12ArquivoValido);
			args = new Object[] {AV20TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle, jContext }, "execute", args);
			cleanup();
		}

		public override int getOutputType( )
		{
			return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL ;
		}

		public override void cleanup( )
		{
			// Closes connections only for an instance that owns its context (IsMain);
			// exitApplication runs in either case.
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets the working strings and the file object, and sets AV26Pgmname, which prefixes
		/// each log line.
		/// </summary>
		public override void initialize( )
		{
			AV20TextoLog = "";
			AV26Pgmname = "";
			AV10ArquivoSts = "";
			GXt_char1 = "";
			AV11ArquivoTef = new GxFile("");
			AV19TextoErro = "";
			AV16Linha = "";
			AV13Campo = "";
			AV22Valor = "";
			AV26Pgmname = "ValidarArquivoStatusTEF";
			AV26Pgmname = "ValidarArquivoStatusTEF";
			context.Gx_err = 0;
		}

		private short AV17Retorno ;
		private short AV18TamVlr ;
		private short GXt_int2 ;
		private string AV9TipoTransacao ;
		private string AV26Pgmname ;
		private string GXt_char1 ;
		private string AV13Campo ;
		private bool AV12ArquivoValido ;
		private bool AV21TransacaoValida ;
		private bool AV15IdentificValida ;
		private string AV14Identificacao ;
		private string AV20TextoLog ;
		private string AV10ArquivoSts ;
		private string AV19TextoErro ;
		private string AV16Linha ;
		private string AV22Valor ;
		private Object[] args ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV8Messages ;
		private GxFile AV11ArquivoTef ;
		private SdtDiretoriosTEF AV23DiretoriosTEF ;
	}

}
