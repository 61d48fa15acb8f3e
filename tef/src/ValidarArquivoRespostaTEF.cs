/*
 * Checks whether the file IntPos.001 in the response directory carries the expected
 * identification, and deletes the file when it does not. executePrivate builds the path through
 * concatenapath, calls aguardararquivotef, opens the file as text and reads lines until it finds
 * field 001 or reaches the line "999-999 = 0". Both identifications are left-padded with zeros to
 * 10 characters before they are compared. Errors go into the Messages collection returned to the
 * caller and are also logged through gerarlog. The boolean result is the opposite of the mismatch
 * flag.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	public class validararquivorespostatef_wrapper : GXJWin
	{
		public validararquivorespostatef_wrapper( int hnd ,  com.genexus.ModelContext jContext ): base(hnd, jContext)
		{
		}
	}

	public class validararquivorespostatef : GXWinProcedure
	{
		/// <summary>
		/// Constructors that create their own GxContext mark the instance as main; those that take
		/// a context mark it as not main, which controls whether cleanup closes connections.
		/// </summary>
		public validararquivorespostatef( int hnd ,  com.genexus.ModelContext jContext ):base(hnd,  jContext)
		{
			IsMain = true;
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public validararquivorespostatef( ) : base()
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public validararquivorespostatef( IGxContext context ) : base(-1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public validararquivorespostatef( IGxContext context ,  int hnd ,  com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// A fresh Messages collection is built on every call, so messages from earlier runs never
		/// carry over into the returned collection.
		/// </summary>
		public void execute( SdtDiretoriosTEF aP0_DiretoriosTEF ,
							 String aP1_Identificacao ,
							 out IGxCollection aP2_Messages ,
							 out bool aP3_ArquivoValido )
		{
			this.AV12DiretoriosTEF = aP0_DiretoriosTEF;
			this.AV13Identificacao = aP1_Identificacao;
			this.AV16Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			this.AV10ArquivoValido = false ;
			initialize();
			executePrivate();
			aP2_Messages=this.AV16Messages;
			aP3_ArquivoValido=this.AV10ArquivoValido;
		}

		/// <summary>
		/// Same flow as execute, but the validity flag is the return value and only Messages is
		/// passed out.
		/// </summary>
		public bool executeUdp( SdtDiretoriosTEF aP0_DiretoriosTEF ,
								String aP1_Identificacao ,
								out IGxCollection aP2_Messages )
		{
			this.AV12DiretoriosTEF = aP0_DiretoriosTEF;
			this.AV13Identificacao = aP1_Identificacao;
			this.AV16Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			this.AV10ArquivoValido = false ;
			initialize();
			executePrivate();
			aP2_Messages=this.AV16Messages;
			aP3_ArquivoValido=this.AV10ArquivoValido;
			return AV10ArquivoValido ;
		}

		/// <summary>
		/// The new instance runs on a thread-pool thread. The out values come from this instance's
		/// own fields, not from the queued run, so they do not reflect its result.
		/// </summary>
		public void executeSubmit( SdtDiretoriosTEF aP0_DiretoriosTEF ,
								   String aP1_Identificacao ,
								   out IGxCollection aP2_Messages ,
								   out bool aP3_ArquivoValido )
		{
			validararquivorespostatef objvalidararquivorespostatef;
			objvalidararquivorespostatef = new validararquivorespostatef();
			objvalidararquivorespostatef.AV12DiretoriosTEF = aP0_DiretoriosTEF;
			objvalidararquivorespostatef.AV13Identificacao = aP1_Identificacao;
			objvalidararquivorespostatef.AV16Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			objvalidararquivorespostatef.AV10ArquivoValido = false ;
			objvalidararquivorespostatef.context.SetSubmitInitialConfig(context);
			objvalidararquivorespostatef.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch),objvalidararquivorespostatef);
			aP2_Messages=this.AV16Messages;
			aP3_ArquivoValido=this.AV10ArquivoValido;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((validararquivorespostatef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// Every log line is prefixed with "[ValidarArquivoRespostaTEF]", which is set by
			// initialize, so initialize must run before this method.
			AV20TextoLog = "[" + AV24Pgmname + "]: Inicio" ;
			args = new Object[] {AV20TextoLog} ;
			// ClassLoader.Execute passes the args array by reference, and output parameters are
			// read back from their slot when the array still has the expected length.
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog",new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 1 ) )
			{
			}
			// The flag starts false and only the field-001 comparison sets it. An open failure, a
			// read failure or a file without field 001 therefore all end with ArquivoValido true,
			// while Messages holds any error.
			AV14IdentificInvalida = false ;
			GXt_char1 = AV8Arquivo001 ;
			args = new Object[] {StringUtil.Trim( AV12DiretoriosTEF.gxTpr_Resposta), "IntPos.001", GXt_char1} ;
			// concatenapath writes the joined path into slot 2, which is copied back into
			// GXt_char1 and then into AV8Arquivo001.
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath",new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (string)args[2] ;
			}
			AV8Arquivo001 = GXt_char1 ;
			AV9ArquivoTef.Source = AV8Arquivo001;
			GXt_int2 = Convert.ToInt16(AV10ArquivoValido);
			// aguardararquivotef is called with the path and 5 before the file is opened; the flag
			// it fills in is reset right after, and the final result is decided only by the
			// identification check.
			new aguardararquivotef(context, remoteHandle, jContext ).execute(  AV8Arquivo001,  5, out  GXt_int2) ;
			AV10ArquivoValido = Convert.ToBoolean(GXt_int2);
			AV10ArquivoValido = false ;
			// Closes any reader still open in this context before opening the response file.
			AV17Retorno = context.FileIOInstance.dfrclose();
			// Opens the file with record length 1024 and ISO-8859-1 encoding; a nonzero return
			// means the open failed, and that case only records and logs the error.
			AV17Retorno = context.FileIOInstance.dfropen(AV8Arquivo001, 1024, "", "", "ISO-8859-1");
			if ( AV17Retorno != 0 )
			{
				AV19TextoErro = "Erro ao abrir arquivo \"" + AV8Arquivo001 + "\"." ;
				args = new Object[] {"ERRO", (short)(1), AV19TextoErro, AV16Messages} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia",new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 4 ) )
				{
					AV16Messages = (GeneXus.Utils.IGxCollection)args[3] ;
				}
				AV20TextoLog = "[" + AV24Pgmname + "]: ERRO = " + AV19TextoErro ;
				args = new Object[] {AV20TextoLog} ;
				ClassLoader.Execute("util","GeneXus.Programs.gerarlog",new Object[] {context, remoteHandle, jContext }, "execute", args);
				if ( ( args != null ) && ( args.Length == 1 ) )
				{
				}
			}
			else
			{
				AV15Linha = "" ;
				AV17Retorno = context.FileIOInstance.dfrnext();
				GXt_int2 = context.FileIOInstance.dfrgtxt(out  AV15Linha, 100);
				AV17Retorno = GXt_int2 ;
				// The loop stops at the terminator line "999-999 = 0", on the first read error, or
				// at field 001, whichever comes first.
				while ( StringUtil.StrCmp(StringUtil.Trim( AV15Linha), "999-999 = 0") != 0 )
				{
					if ( AV17Retorno != 0 )
					{
						AV19TextoErro = "Erro ao consultar o arquivo \"" + AV8Arquivo001 + "\"." ;
						args = new Object[] {"ERRO", (short)(1), AV19TextoErro, AV16Messages} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia",new Object[] {context, remoteHandle, jContext }, "execute", args);
						if ( ( args != null ) && ( args.Length == 4 ) )
						{
							AV16Messages = (GeneXus.Utils.IGxCollection)args[3] ;
						}
						AV20TextoLog = "[" + AV24Pgmname + "]: ERRO = " + AV19TextoErro ;
						args = new Object[] {AV20TextoLog} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarlog",new Object[] {context, remoteHandle, jContext }, "execute", args);
						if ( ( args != null ) && ( args.Length == 1 ) )
						{
						}
						break ;
					}
					// Lines have the form "CCC-NNN = value": the first 3 characters are the field
					// code and the value starts at character 11. For "001-000 = 12345" (length
					// 15), TamVlr is 5 and Valor is "12345".
					AV11Campo = StringUtil.Trim( StringUtil.Substring( AV15Linha, 1, 3)) ;
					AV18TamVlr = (short)(StringUtil.Len( AV15Linha)-10) ;
					AV21Valor = StringUtil.Trim( StringUtil.Substring( AV15Linha, 11, AV18TamVlr)) ;
					if ( StringUtil.StrCmp(AV11Campo, "001") == 0 )
					{
						AV20TextoLog = "[" + AV24Pgmname + "]: Comparação da identificação = " + StringUtil.PadL( AV21Valor, 10, "0") + " e " + StringUtil.PadL( StringUtil.Trim( AV13Identificacao), 10, "0") ;
						args = new Object[] {AV20TextoLog} ;
						ClassLoader.Execute("util","GeneXus.Programs.gerarlog",new Object[] {context, remoteHandle, jContext }, "execute", args);
						if ( ( args != null ) && ( args.Length == 1 ) )
						{
						}
						// Both sides are padded to 10 characters, so "12345" matches an
						// identification of "012345" because both become "0000012345". A value
						// longer than 10 characters is not cut by the padding.
						AV14IdentificInvalida = !( StringUtil.StrCmp(StringUtil.PadL( AV21Valor, 10, "0"), StringUtil.PadL( StringUtil.Trim( AV13Identificacao), 10, "0")) == 0 ) ;
						break ;
					}
					AV17Retorno = context.FileIOInstance.dfrnext();
					GXt_int2 = context.FileIOInstance.dfrgtxt(out  AV15Linha, 100);
					AV17Retorno = GXt_int2 ;
				}
				// Closes the reader on the success path; the failed-open branch does not reach
				// this line.
				AV17Retorno = context.FileIOInstance.dfrclose();
			}
			if ( AV14IdentificInvalida )
			{
				// Only a mismatched file is deleted. A nonzero ErrCode after Delete means the file
				// is still there.
				AV9ArquivoTef.Delete();
				if ( AV9ArquivoTef.ErrCode != 0 )
				{
					args = new Object[] {false} ;
					// Before the error dialog, travardestravarteclado is called with false; the
					// message is then shown, added to Messages and logged.
					ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado",new Object[] {context, remoteHandle, jContext }, "execute", args);
					if ( ( args != null ) && ( args.Length == 1 ) )
					{
					}
					AV19TextoErro = "Erro ao apagar o arquivo \"" + AV8Arquivo001 + "\" inválido." ;
					com.genexus.GXutil.msg( this, AV19TextoErro);
					args = new Object[] {"ERRO", (short)(1), AV19TextoErro, AV16Messages} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia",new Object[] {context, remoteHandle, jContext }, "execute", args);
					if ( ( args != null ) && ( args.Length == 4 ) )
					{
						AV16Messages = (GeneXus.Utils.IGxCollection)args[3] ;
					}
					AV20TextoLog = "[" + AV24Pgmname + "]: ERRO = " + AV19TextoErro ;
					args = new Object[] {AV20TextoLog} ;
					ClassLoader.Execute("util","GeneXus.Programs.gerarlog",new Object[] {context, remoteHandle, jContext }, "execute", args);
					if ( ( args != null ) && ( args.Length == 1 ) )
					{
					}
				}
			}
			// The result is fixed here, after any deletion attempt, and is logged as a boolean
			// string.
			AV10ArquivoValido = !( AV14IdentificInvalida ) ;
			AV20TextoLog = "[" + AV24Pgmname + "]: ArquivoValido = " + StringUtil.BoolToStr( AV10ArquivoValido) ;
			args = new Object[] {AV20TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog",new Object[] {context, remoteHandle, jContext }, "execute", args);
			if ( ( args != null ) && ( args.Length == 1 ) )
			{
			}
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only for an instance that owns its context; exitApplication is
		/// called in every case.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV20TextoLog = "" ;
			AV24Pgmname = "" ;
			AV8Arquivo001 = "" ;
			GXt_char1 = "" ;
			// A new GxFile is created on every initialize, and executePrivate later points it at
			// the response path before Delete can be used.
			AV9ArquivoTef = new GxFile("") ;
			AV19TextoErro = "" ;
			AV15Linha = "" ;
			AV11Campo = "" ;
			AV21Valor = "" ;
			AV24Pgmname = "ValidarArquivoRespostaTEF" ;
			AV24Pgmname = "ValidarArquivoRespostaTEF" ;
			context.Gx_err = 0 ;
		}

		private short AV17Retorno ;
		private short AV18TamVlr ;
		private short GXt_int2 ;
		private String AV24Pgmname ;
		private String GXt_char1 ;
		private String AV11Campo ;
		private bool AV10ArquivoValido ;
		private bool AV14IdentificInvalida ;
		private String AV13Identificacao ;
		private String AV20TextoLog ;
		private String AV8Arquivo001 ;
		private String AV19TextoErro ;
		private String AV15Linha ;
		private String AV21Valor ;
		private Object[] args ;
		private GeneXus.Utils.IGxCollection aP2_Messages ;
		private bool aP3_ArquivoValido ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV16Messages ;
		private GxFile AV9ArquivoTef ;
		private SdtDiretoriosTEF AV12DiretoriosTEF ;
	}

}
