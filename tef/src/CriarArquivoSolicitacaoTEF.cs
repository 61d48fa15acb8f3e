/*
 * Builds a transaction request file of "key = value" lines from the system parameters, the
 * transaction type and a payment item, and writes it under a temporary name in the configured
 * request directory. It renames the file to its final name only when the write succeeded and no
 * error message was recorded. The execute entry points copy their inputs into fields, call
 * initialize, then run executePrivate, which calls S111 to build and write the file and then S121
 * to rename it. The subroutines share state only through these fields. Errors go to RegistrarErro,
 * which adds to the returned message collection and logs through GerarLog.
 */
using System;
using System.Threading;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class criararquivosolicitacaotef : GeneXus.Windows.GXWinProcedure
	{
		public criararquivosolicitacaotef( int hnd ,
		                                   ModelContext jContext )
			: base( hnd , jContext)
		{
			// Standalone use: a fresh context is created and IsMain is true, so cleanup also
			// closes the context's connections.
			IsMain = true ;
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public criararquivosolicitacaotef( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public criararquivosolicitacaotef( IGxContext context )
			: base( -1 , null)
		{
			// Called from another program: the caller's context is reused and IsMain is false, so
			// cleanup leaves the shared connections open.
			this.context = context;
			IsMain = false ;
		}

		public criararquivosolicitacaotef( IGxContext context ,
		                                   int hnd ,
		                                   ModelContext jContext )
			: base( hnd , jContext)
		{
			this.context = context;
			IsMain = false ;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Synchronous entry: the payment item comes back with its Identificacao set by S111, and
		/// aP3_Messages holds every error recorded during the run, empty on success.
		/// </summary>
		public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                     String aP1_TipoTransacao ,
		                     ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
		                     out IGxCollection aP3_Messages )
		{
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV21TipoTransacao = aP1_TipoTransacao;
			this.AV22InfoPagamentoItem = aP2_InfoPagamentoItem;
			this.AV15Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			initialize();
			executePrivate();
			aP2_InfoPagamentoItem = this.AV22InfoPagamentoItem;
			aP3_Messages = this.AV15Messages;
		}

		/// <summary>
		/// Same flow as execute, but the message collection is returned instead of passed out.
		/// </summary>
		public IGxCollection executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                                 String aP1_TipoTransacao ,
		                                 ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem )
		{
			this.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			this.AV21TipoTransacao = aP1_TipoTransacao;
			this.AV22InfoPagamentoItem = aP2_InfoPagamentoItem;
			this.AV15Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			initialize();
			executePrivate();
			aP2_InfoPagamentoItem = this.AV22InfoPagamentoItem;
			this.aP3_Messages = this.AV15Messages;
			return AV15Messages ;
		}

		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
		                           String aP1_TipoTransacao ,
		                           ref SdtInfoPagamento_InfoPagamentoItem aP2_InfoPagamentoItem ,
		                           out IGxCollection aP3_Messages )
		{
			criararquivosolicitacaotef objcriararquivosolicitacaotef ;
			objcriararquivosolicitacaotef = new criararquivosolicitacaotef();
			objcriararquivosolicitacaotef.AV16ParametrosDoSistema = aP0_ParametrosDoSistema;
			objcriararquivosolicitacaotef.AV21TipoTransacao = aP1_TipoTransacao;
			objcriararquivosolicitacaotef.AV22InfoPagamentoItem = aP2_InfoPagamentoItem;
			objcriararquivosolicitacaotef.AV15Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs") ;
			objcriararquivosolicitacaotef.context.SetSubmitInitialConfig(context);
			objcriararquivosolicitacaotef.initialize();
			// A new instance does the work on a thread-pool thread; this method returns without
			// waiting for that run to finish.
			ThreadPool.QueueUserWorkItem( new WaitCallback( executePrivateCatch ), objcriararquivosolicitacaotef);
			aP2_InfoPagamentoItem = objcriararquivosolicitacaotef.AV22InfoPagamentoItem;
			aP3_Messages = this.AV15Messages;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((criararquivosolicitacaotef)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw e ;
			}
		}

		/// <summary>
		/// The rename step runs only after S111 and only under the condition below, so a failed
		/// write leaves the file under its temporary name.
		/// </summary>
		private void executePrivate( )
		{
			AV19TextoLog = "[" + AV25Pgmname + "]: Inicio";
			GerarLog ();
			/* Execute user subroutine: 'PREENCHER ARQUIVO' */
			S111 ();
			if ( returnInSub )
			{
				cleanup();
				return;
			}
			// Retorno holds the result of the last file operation in S111. The file is renamed
			// only when the open and the close returned 0 and no line failed.
			if ( ( AV17Retorno == 0 ) && ( AV15Messages.Count == 0 ) )
			{
				/* Execute user subroutine: 'RENOMEAR ARQUIVO' */
				S121 ();
				if ( returnInSub )
				{
					cleanup();
					return;
				}
			}
			AV19TextoLog = "[" + AV25Pgmname + "]: Fim";
			GerarLog ();
			cleanup();
		}

		/// <summary>
		/// Fills AV14LinhasArq in a fixed key order and logs its content. It then opens the
		/// temporary file, writes one text line per item and closes the file. Only after a clean
		/// close does it wait on the written file.
		/// </summary>
		protected void S111( )
		{
			/* 'PREENCHER ARQUIVO' Routine */
			GXt_char1 = "";
			new geraridentificacaotef(context, remoteHandle, jContext).execute( out  GXt_char1) ;
			AV22InfoPagamentoItem.gxTpr_Identificacao = GXt_char1;
			AV14LinhasArq.Clear();
			// These two lines and the closing 999-999 line are written for every transaction type;
			// the identification is generated fresh on each run.
			AV14LinhasArq.Add("000-000 = " + AV21TipoTransacao, 0);
			AV14LinhasArq.Add("001-000 = " + AV22InfoPagamentoItem.gxTpr_Identificacao, 0);
			// StringSearch returns a position above 0 when the type is found in the pipe-separated
			// list. For "CRT", the coupon line is added only when the coupon number is not blank
			// after trimming.
			if ( ( StringUtil.StringSearch( "CHQ|CRT|CNC|CNF|NCN", AV21TipoTransacao, 1) > 0 ) && ! String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Numerocupom))) )
			{
				AV14LinhasArq.Add("002-000 = " + StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Numerocupom), 0);
			}
			if ( StringUtil.StringSearch( "CHQ|CRT|CNC", AV21TipoTransacao, 1) > 0 )
			{
				// Example: a value of "12.50" is written as "12,50" when the default manager is
				// SITEF, and as "1250" otherwise.
				if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
				{
					AV14LinhasArq.Add("003-000 = " + StringUtil.StringReplace( StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Valorformapagamento), ".", ","), 0);
				}
				else
				{
					AV14LinhasArq.Add("003-000 = " + StringUtil.StringReplace( StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Valorformapagamento), ".", ""), 0);
				}
				AV14LinhasArq.Add("004-000 = 0", 0);
			}
			if ( StringUtil.StringSearch( "CNC|CNF|NCN", AV21TipoTransacao, 1) > 0 )
			{
				AV14LinhasArq.Add("010-000 = " + StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Nomerede), 0);
				AV14LinhasArq.Add("012-000 = " + StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Numeronsu), 0);
			}
			if ( StringUtil.StringSearch( "CRT", AV21TipoTransacao, 1) > 0 )
			{
				// Str pads the count to width 3, so 3 becomes "  3", and Trim turns it into "3".
				AV14LinhasArq.Add("018-000 = " + StringUtil.Trim( StringUtil.Str( AV22InfoPagamentoItem.gxTpr_Quantidadeparcelas, 3, 0)), 0);
			}
			if ( StringUtil.StringSearch( "CNC", AV21TipoTransacao, 1) > 0 )
			{
				AV14LinhasArq.Add("022-000 = " + StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Datatransacao), 0);
				AV14LinhasArq.Add("023-000 = " + StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Horatransacao), 0);
			}
			if ( StringUtil.StringSearch( "CNF|NCN", AV21TipoTransacao, 1) > 0 )
			{
				AV14LinhasArq.Add("027-000 = " + StringUtil.Trim( AV22InfoPagamentoItem.gxTpr_Finaliza), 0);
			}
			// This check and the matching one before 701-034 add two extra lines only when the
			// request directory exactly equals this literal path, trailing backslash included.
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao, "C:\\CLIENT\\REQ\\") == 0 )
			{
				// The value is the first 8 characters of the literal, then a one-character form of
				// the parameter, then "0".
				AV14LinhasArq.Add("210-084 = " + StringUtil.Substring( "BeltaroDMSTEF", 1, 8) + StringUtil.Str( AV16ParametrosDoSistema.gxTpr_Cielopremia, 1, 0) + "0", 0);
			}
			if ( StringUtil.StrCmp(AV21TipoTransacao, "ATV") != 0 )
			{
				// Substring keeps the first 6 characters of the literal, "v02.00". ATV requests
				// skip this line and the 706/716 lines.
				AV14LinhasArq.Add("701-000 = " + StringUtil.Substring( "v02.00.01", 1, 6), 0);
			}
			if ( StringUtil.StrCmp(AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao, "C:\\CLIENT\\REQ\\") == 0 )
			{
				AV14LinhasArq.Add("701-034 = 4", 0);
			}
			if ( StringUtil.StrCmp(AV21TipoTransacao, "ATV") != 0 )
			{
				AV14LinhasArq.Add("706-000 = 2", 0);
				AV14LinhasArq.Add("716-000 = Beltaro Sistemas e Consultoria Ltda", 0);
			}
			AV14LinhasArq.Add("999-999 = 0", 0);
			AV19TextoLog = "[" + AV25Pgmname + "]: Conteúdo do arquivo de solicitação (Req\\IntPos.001) = " + StringUtil.NewLine( ) + AV14LinhasArq.ToXml(false, true, "Collection", "");
			GerarLog ();
			GXt_char1 = AV10ArquivoTmp;
			// The path helper is loaded by name and given an argument array. Its third element
			// carries the result back, and the previous value is kept if the array no longer has
			// three elements.
			args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao), "IntPos.Tmp", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (String)(args[2]) ;
			}
			AV10ArquivoTmp = GXt_char1;
			AV9ArquivoTef.Source = AV10ArquivoTmp;
			// The file is opened with a comma delimiter. On failure nothing is written, and the
			// nonzero Retorno keeps executePrivate from renaming.
			AV17Retorno = context.FileIOInstance.dfwopen( AV10ArquivoTmp, ",", "", 0, "");
			if ( AV17Retorno != 0 )
			{
				DestravarTeclado ();
				AV18TextoErro = "Erro ao criar o arquivo \"" + AV10ArquivoTmp + "\".";
				com.genexus.GXutil.msg( this, AV18TextoErro);
				AV20TipoErro = "ERRO";
				RegistrarErro ();
			}
			else
			{
				AV26GXV1 = 1;
				// The collection is 1-based, so the counter runs from 1 to Count inclusive.
				while ( AV26GXV1 <= AV14LinhasArq.Count )
				{
					AV13Linha = (String)(AV14LinhasArq.Item(AV26GXV1));
					AV17Retorno = context.FileIOInstance.dfwptxt( AV13Linha, 0);
					AV17Retorno = context.FileIOInstance.dfwnext( );
					if ( AV17Retorno != 0 )
					{
						AV18TextoErro = "Erro ao gravar \"" + AV13Linha + "\".";
						RegistrarErro ();
						// After a failed line the remaining lines are skipped, but the file is
						// still closed below. The recorded message then blocks the rename.
						break;
					}
					AV26GXV1 = AV26GXV1+1;
				}
				AV17Retorno = context.FileIOInstance.dfwclose( );
				if ( AV17Retorno != 0 )
				{
					DestravarTeclado ();
					AV18TextoErro = "Erro ao salvar o arquivo \"" + AV10ArquivoTmp + "\".";
					com.genexus.GXutil.msg( this, AV18TextoErro);
					AV20TipoErro = "ERRO";
					RegistrarErro ();
				}
				else
				{
					GXt_int2 = Convert.ToInt16(AV11ArquivoValido);
					// The wait runs only after a successful close; its flag result is stored in
					// AV11ArquivoValido.
					new aguardararquivotef(context, remoteHandle, jContext).execute(  AV10ArquivoTmp,  8, out  GXt_int2) ;
					AV11ArquivoValido = Convert.ToBoolean(GXt_int2);
				}
			}
		}

		/// <summary>
		/// Renames the temporary file to IntPos.001 in the same request directory. It relies on
		/// S111 having set AV9ArquivoTef.Source to the temporary path.
		/// </summary>
		protected void S121( )
		{
			/* 'RENOMEAR ARQUIVO' Routine */
			GXt_char1 = AV8Arquivo001;
			args = new Object[] {StringUtil.Trim( AV16ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Requisicao), "IntPos.001", GXt_char1} ;
			ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args);
			if ( ( args != null ) && ( args.Length == 3 ) )
			{
				GXt_char1 = (String)(args[2]) ;
			}
			AV8Arquivo001 = GXt_char1;
			// A nonzero ErrCode after the rename records an error in the returned messages.
			AV9ArquivoTef.Rename(AV8Arquivo001);
			if ( AV9ArquivoTef.ErrCode != 0 )
			{
				DestravarTeclado ();
				AV18TextoErro = "Erro ao salvar o arquivo \"" + AV8Arquivo001 + "\".";
				com.genexus.GXutil.msg( this, AV18TextoErro);
				AV20TipoErro = "ERRO";
				RegistrarErro ();
			}
		}

		/// <summary>
		/// Writes AV19TextoLog through a logger loaded by name, so callers must set AV19TextoLog
		/// first.
		/// </summary>
		private void GerarLog( )
		{
			args = new Object[] {AV19TextoLog} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
		}

		private void DestravarTeclado( )
		{
			args = new Object[] {false} ;
			ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext}, "execute", args);
		}

		private void RegistrarErro( )
		{
			// The message collection goes in as the fourth argument and is taken back from the
			// array, so the added error shows up in AV15Messages. Callers must set AV18TextoErro
			// first.
			args = new Object[] {"ERRO", (short)1, AV18TextoErro, AV15Messages} ;
			ClassLoader.Execute("util","GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args);
			if ( ( args != null ) && ( args.Length == 4 ) )
			{
				AV15Messages = (IGxCollection)(args[3]) ;
			}
			AV19TextoLog = "[" + AV25Pgmname + "]: ERRO = " + AV18TextoErro;
			GerarLog ();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL ;
		}

		/// <summary>
		/// Every path through executePrivate ends here, and exitApplication is always called after
		/// the cursors are closed.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets the working fields so each execute starts with an empty line list and a new file
		/// object, and sets the program name used as the log prefix.
		/// </summary>
		public override void initialize( )
		{
			AV19TextoLog = "";
			AV25Pgmname = "";
			AV14LinhasArq = new GxSimpleCollection();
			AV10ArquivoTmp = "";
			AV9ArquivoTef = new GxFile("");
			AV18TextoErro = "";
			AV20TipoErro = "";
			AV13Linha = "";
			AV8Arquivo001 = "";
			GXt_char1 = "";
			/* GeneXus formulas. */
			AV25Pgmname = "CriarArquivoSolicitacaoTEF";
			AV25Pgmname = "CriarArquivoSolicitacaoTEF";
			context.Gx_err = 0;
		}

		private short AV17Retorno ;
		private short GXt_int2 ;
		private int AV26GXV1 ;
		private String AV21TipoTransacao ;
		private String AV25Pgmname ;
		private String AV20TipoErro ;
		private String GXt_char1 ;
		private bool returnInSub ;
		private bool AV11ArquivoValido ;
		private String AV19TextoLog ;
		private String AV10ArquivoTmp ;
		private String AV18TextoErro ;
		private String AV13Linha ;
		private String AV8Arquivo001 ;
		private Object[] args ;
		private IGxCollection aP3_Messages ;
		[ObjectCollection(ItemType=typeof( String ))]
		private IGxCollection AV14LinhasArq ;
		[ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
		private IGxCollection AV15Messages ;
		private GxFile AV9ArquivoTef ;
		private SdtInfoPagamento_InfoPagamentoItem AV22InfoPagamentoItem ;
		private SdtParametrosDoSistema AV16ParametrosDoSistema ;
	}

}
