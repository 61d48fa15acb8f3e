/*
 * Loads a TEF request from an XML file into the caller's request object, aligns its amounts and
 * card list, and checks it before returning a success flag. execute copies the arguments into
 * fields, initialize resets working state, and executePrivate runs S111 between a start and an end
 * log entry, then calls cleanup. S111 stops early by clearing the result flag and setting
 * returnInSub, which makes executePrivate skip the end entry. executeSubmit runs the same steps on
 * a new instance on a thread pool thread.
 */
using System;
using GeneXus.Procedure;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using com.genexus;

namespace GeneXus.Programs
{
	/// <summary>
	/// Only forwards the window handle and model context to its base.
	/// </summary>
	public class lerconteudoarquivoxml_wrapper : GeneXus.Windows.GXJWin
	{
		public lerconteudoarquivoxml_wrapper(int hnd, com.genexus.ModelContext jContext) : base ( hnd, jContext)
		{
		}	
	}
	public class lerconteudoarquivoxml : GeneXus.Windows.GXWinProcedure
	{
		/// <summary>
		/// Standalone entry: creates its own context and loads the data stores. IsMain true makes
		/// cleanup close that context's connections.
		/// </summary>
		public lerconteudoarquivoxml( int hnd ,  com.genexus.ModelContext jContext) : base(hnd, jContext)
		{
			IsMain = true ;
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public lerconteudoarquivoxml()
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Used when called from another program: it shares the caller's context, so IsMain is
		/// false and cleanup leaves the caller's connections open.
		/// </summary>
		public lerconteudoarquivoxml(GeneXus.Application.IGxContext context) : base(-1, null)
		{
			this.context = context;	
			IsMain = false ;
		}

		public lerconteudoarquivoxml(GeneXus.Application.IGxContext context, int hnd,  com.genexus.ModelContext jContext) : base(hnd, jContext)
		{
			this.context = context;	
			IsMain = false ;
		}

		public void release( )
		{
		}
		/// <summary>
		/// Arguments are copied into fields before initialize, which does not reset them. The file
		/// name and request are written back after the run, so a bare name comes back with the
		/// folder prefix added.
		/// </summary>
		public  void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
							  ref string aP1_ArqXMLChamadaTEF ,
							  bool aP2_ConsistirArquivo ,
							  ref SdtSolicitacaoTEF aP3_SolicitacaoTEF ,
							  out bool aP4_RetornoOk )
		{
			AV13ParametrosDoSistema = aP0_ParametrosDoSistema;
			AV9ArqXMLChamadaTEF = aP1_ArqXMLChamadaTEF;
			AV10ConsistirArquivo = aP2_ConsistirArquivo;
			AV15SolicitacaoTEF = aP3_SolicitacaoTEF;
			// Starts false; S111 sets it true first and clears it again on each rejection.
			AV14RetornoOk = false;
			initialize();
			executePrivate();
			aP1_ArqXMLChamadaTEF=this.AV9ArqXMLChamadaTEF;
			aP3_SolicitacaoTEF=this.AV15SolicitacaoTEF;
			aP4_RetornoOk=this.AV14RetornoOk;
		}

		/// <summary>
		/// Returns the result flag directly. The out value lands in the aP4_RetornoOk field.
		/// </summary>
		public bool executeUdp( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
								ref string aP1_ArqXMLChamadaTEF ,
								bool aP2_ConsistirArquivo ,
								ref SdtSolicitacaoTEF aP3_SolicitacaoTEF )
		{
			execute(aP0_ParametrosDoSistema, ref aP1_ArqXMLChamadaTEF, aP2_ConsistirArquivo, ref aP3_SolicitacaoTEF, out aP4_RetornoOk);
			return AV14RetornoOk ;
		}

		public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
							  ref string aP1_ArqXMLChamadaTEF ,
							  bool aP2_ConsistirArquivo ,
							  ref SdtSolicitacaoTEF aP3_SolicitacaoTEF ,
							  out bool aP4_RetornoOk )
		{
			lerconteudoarquivoxml objlerconteudoarquivoxml;
			objlerconteudoarquivoxml = new lerconteudoarquivoxml();
			objlerconteudoarquivoxml.AV13ParametrosDoSistema = aP0_ParametrosDoSistema;
			objlerconteudoarquivoxml.AV9ArqXMLChamadaTEF = aP1_ArqXMLChamadaTEF;
			objlerconteudoarquivoxml.AV10ConsistirArquivo = aP2_ConsistirArquivo;
			objlerconteudoarquivoxml.AV15SolicitacaoTEF = aP3_SolicitacaoTEF;
			objlerconteudoarquivoxml.AV14RetornoOk = false;
			objlerconteudoarquivoxml.context.SetSubmitInitialConfig(context);
			objlerconteudoarquivoxml.initialize();
			// The work runs on a thread pool thread using a separate instance. The request object
			// handed back is the queued one's; the other values come from this instance.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objlerconteudoarquivoxml);
			aP1_ArqXMLChamadaTEF=this.AV9ArqXMLChamadaTEF;
			aP3_SolicitacaoTEF=objlerconteudoarquivoxml.AV15SolicitacaoTEF;
			aP4_RetornoOk=this.AV14RetornoOk;
		}

		/// <summary>
		/// Thread pool callback that runs the queued instance's work. Any exception is written to
		/// the event log under "Design" and thrown again.
		/// </summary>
		void executePrivateCatch(object stateInfo)
		{
			try
			{
				((lerconteudoarquivoxml)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw e;
			}
		}
		/// <summary>
		/// An early stop in S111 skips the end log entry but still reaches cleanup.
		/// </summary>
		void executePrivate()
		{
			AV16TextoLog = "["+AV25Pgmname+"]: Início";
			new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
			S111 ();
			if (returnInSub) 
			{
				cleanup();
				return;
			}
			AV16TextoLog = "["+AV25Pgmname+"]: Fim";
			new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
			cleanup();
		}

		protected void S111( )
		{
			// Only the checks below clear this flag. A missing file records a message but leaves
			// the flag true, so the checks still run on the emptied request.
			AV14RetornoOk = true;
			AV11DescrErro = "";
			// Both lists are emptied before the import, so entries from an earlier call are not
			// kept. On a missing file they stay empty.
			AV15SolicitacaoTEF.gxTpr_Gerenciadoresbloqueados.Clear();
			AV15SolicitacaoTEF.gxTpr_Cartoes.Clear();
			// A name with no backslash is taken as relative and joined to the Retornotefdms folder
			// from the system parameters. A name containing any backslash is used as given.
			if ( StringUtil.StringSearch( AV9ArqXMLChamadaTEF, "\\", 1) == 0 )
			{
				GXt_char1 = AV9ArqXMLChamadaTEF;
				new GeneXus.Programs.concatenapath(context ).execute(  AV13ParametrosDoSistema.gxTpr_Retornotefdms, AV9ArqXMLChamadaTEF, out  GXt_char1) ;
				AV9ArqXMLChamadaTEF = GXt_char1;
			}
			AV8Arquivo.Source = AV9ArqXMLChamadaTEF;
			if ( ! AV8Arquivo.Exists() )
			{
				AV11DescrErro = "Arquivo [" + AV9ArqXMLChamadaTEF + "] não encontrado.";
			}
			else
			{
				AV16TextoLog = "["+AV25Pgmname+"]: Importando XML";
				new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
				// Reset before loading so these fields start from known values: empty client, zero
				// amounts and one instalment.
				AV15SolicitacaoTEF.gxTpr_Cliente = "";
				AV15SolicitacaoTEF.gxTpr_Valorcartao = 0;
				AV15SolicitacaoTEF.gxTpr_Valordinheiro = 0;
				AV15SolicitacaoTEF.gxTpr_Quantidadeparcelas = 1;
				AV15SolicitacaoTEF.FromXmlFile(AV8Arquivo);
				AV16TextoLog = "["+AV25Pgmname+"]: XML importado = "+AV15SolicitacaoTEF.ToJSonString(false);
				new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
				AV26GXV1 = 1;
				// Each manager string is decoded by position. Character 1 is the manager number.
				// Character 2 is S for blocked, and anything else means N. Characters 3 to 10 are
				// year, month and day, read only when the string is exactly 10 long. For example
				// "3N" gives manager 3, not blocked, no date. "1S" followed by eight digits gives
				// manager 1, blocked, with that date.
				while ( AV26GXV1 <= AV15SolicitacaoTEF.gxTpr_Gerenciadorestef.Count )
				{
					AV19Gerenciador = ((string)AV15SolicitacaoTEF.gxTpr_Gerenciadorestef.Item(AV26GXV1));
					if ( StringUtil.Len( AV19Gerenciador) > 0 )
					{
						AV12GerenciadorTEF_Bloqueio.gxTpr_Gerenciador = (short)(NumberUtil.Val( StringUtil.Substring( AV19Gerenciador, 1, 1), "."));
					}
					if ( StringUtil.Len( AV19Gerenciador) > 1 )
					{
						AV12GerenciadorTEF_Bloqueio.gxTpr_Bloqueado = (StringUtil.StrCmp(StringUtil.Substring( AV19Gerenciador, 2, 1), "S")==0 ? "S" : "N");
					}
					if ( StringUtil.Len( AV19Gerenciador) == 10 )
					{
						AV12GerenciadorTEF_Bloqueio.gxTpr_Datbloqueio = context.localUtil.YMDToD((int)(NumberUtil.Val( StringUtil.Substring( AV19Gerenciador, 3, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV19Gerenciador, 7, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV19Gerenciador, 9, 2), ".")));
					}
					AV15SolicitacaoTEF.gxTpr_Gerenciadoresbloqueados.Add(AV12GerenciadorTEF_Bloqueio, 0);
					// A new object after each Add means the next entry is filled on a fresh object
					// rather than on the one just added.
					AV12GerenciadorTEF_Bloqueio = new SdtGerenciadorTEF_Bloqueio(context);
					AV26GXV1 = AV26GXV1+1;
				}
				// A request with no cards, other than ADM, gets one card built from its own
				// fields. The card value is Valortotal as read from the file, before the amount
				// sync below.
				if ( AV15SolicitacaoTEF.gxTpr_Cartoes.Count < 1 && StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "ADM") != 0 )
				{
					AV15SolicitacaoTEF.gxTpr_Nrocartoes = 1;
					AV18DadosCartao.gxTpr_Tipotransacao = AV15SolicitacaoTEF.gxTpr_Tipotransacao;
					AV18DadosCartao.gxTpr_Tipooperacao = AV15SolicitacaoTEF.gxTpr_Tipooperacao;
					AV18DadosCartao.gxTpr_Valorcartao = AV15SolicitacaoTEF.gxTpr_Valortotal;
					AV18DadosCartao.gxTpr_Valorpagamento = AV15SolicitacaoTEF.gxTpr_Valortotal;
					AV18DadosCartao.gxTpr_Valordinheiro = AV15SolicitacaoTEF.gxTpr_Valordinheiro;
					AV18DadosCartao.gxTpr_Valortaxaservico = AV15SolicitacaoTEF.gxTpr_Valortaxaservico;
					AV18DadosCartao.gxTpr_Permitealteracao = AV15SolicitacaoTEF.gxTpr_Permitealteracao;
					AV18DadosCartao.gxTpr_Quantidadeparcelas = AV15SolicitacaoTEF.gxTpr_Quantidadeparcelas;
					AV18DadosCartao.gxTpr_Datadebito = AV15SolicitacaoTEF.gxTpr_Datadebito;
					AV15SolicitacaoTEF.gxTpr_Cartoes.Add(AV18DadosCartao, 0);
				}
			}
			// Card value and total are made equal. A zero card value takes the total; otherwise
			// the total takes the card value. E.g. total 100 with card 0 gives card 100; total 100
			// with card 60 gives total 60.
			if ( AV15SolicitacaoTEF.gxTpr_Valorcartao == System.Convert.ToDecimal(0) )
			{
				AV15SolicitacaoTEF.gxTpr_Valorcartao = AV15SolicitacaoTEF.gxTpr_Valortotal;
			}
			else
			{
				AV15SolicitacaoTEF.gxTpr_Valortotal = AV15SolicitacaoTEF.gxTpr_Valorcartao;
			}
			AV16TextoLog = "["+AV25Pgmname+"]: SolicitacaoTEF = "+AV15SolicitacaoTEF.ToJSonString(false);
			new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
			// A missing-file message is logged and is shown only when checking is on. It does not
			// stop processing.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11DescrErro)) )
			{
				AV16TextoLog = "["+AV25Pgmname+"]: ERRO = "+StringUtil.Trim( AV11DescrErro);
				new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
				if ( AV10ConsistirArquivo )
				{
					GXutil.msg( this, AV11DescrErro);
				}
			}
			// Sale checks run only when checking is on and the type is CRT, DEB, CVO or CRE. The
			// first failing check shows its message, clears the flag and stops.
			if ( AV10ConsistirArquivo && ( StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "CRT") == 0 || StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "DEB") == 0 || StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "CVO") == 0 || StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "CRE") == 0 ) )
			{
				if ( AV15SolicitacaoTEF.gxTpr_Quantidadeparcelas <= 0 )
				{
					GXutil.msg( this, "Venda não permitida!" + StringUtil.NewLine( ) + "Número de parcelas deve ser maior ou igual a 1.");
					AV14RetornoOk = false;
					returnInSub = true;
					if (true) return;
				}
				if ( AV15SolicitacaoTEF.gxTpr_Valortotal <= System.Convert.ToDecimal(0) )
				{
					GXutil.msg( this, "Venda não permitida!" + StringUtil.NewLine( ) + "Valor deve ser maior que 0.");
					AV14RetornoOk = false;
					returnInSub = true;
					if (true) return;
				}
				if ( AV15SolicitacaoTEF.gxTpr_Valorcartao > AV15SolicitacaoTEF.gxTpr_Valortotal )
				{
					GXutil.msg( this, "Venda não permitida!" + StringUtil.NewLine( ) + "Valor em cartão superior ao total informado para a venda." + StringUtil.NewLine( ) + "Valor Total:        " + StringUtil.Trim( StringUtil.Str( AV15SolicitacaoTEF.gxTpr_Valortotal, 12, 2)) + StringUtil.NewLine( ) + "Valor Total Cartão: " + StringUtil.Trim( StringUtil.Str( AV15SolicitacaoTEF.gxTpr_Valorcartao, 12, 2)));
					AV14RetornoOk = false;
					returnInSub = true;
					if (true) return;
				}
				if ( AV15SolicitacaoTEF.gxTpr_Valortotal - AV15SolicitacaoTEF.gxTpr_Valorcartao > AV15SolicitacaoTEF.gxTpr_Valordinheiro )
				{
					GXutil.msg( this, "Venda não permitida!" + StringUtil.NewLine( ) + "Valor em dinheiro não informado para a diferença entre o total e o valor em cartão.");
					AV14RetornoOk = false;
					returnInSub = true;
					if (true) return;
				}
			}
			// With any default manager other than D_TEF_DLL, DEB, CVO and CRE become CRT. This
			// runs after the sale checks, which therefore see the type from the file.
			if ( StringUtil.StrCmp(AV13ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
			{
				if ( StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "DEB") == 0 || StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "CVO") == 0 || StringUtil.StrCmp(AV15SolicitacaoTEF.gxTpr_Tipotransacao, "CRE") == 0 )
				{
					AV15SolicitacaoTEF.gxTpr_Tipotransacao = "CRT";
				}
			}
			// Runs whether or not checking is on. Card values must add up to total plus cash. E.g.
			// total 100 and cash 20 need cards summing to 120, or the sale is refused.
			if ( AV15SolicitacaoTEF.gxTpr_Cartoes.Count > 0 )
			{
				AV20TotalCartoes = 0;
				AV27GXV2 = 1;
				while ( AV27GXV2 <= AV15SolicitacaoTEF.gxTpr_Cartoes.Count )
				{
					AV18DadosCartao = ((SdtDadosCartao)AV15SolicitacaoTEF.gxTpr_Cartoes.Item(AV27GXV2));
					AV20TotalCartoes = AV20TotalCartoes+AV18DadosCartao.gxTpr_Valorcartao;
					AV27GXV2 = AV27GXV2+1;
				}
				if ( AV20TotalCartoes != AV15SolicitacaoTEF.gxTpr_Valortotal + AV15SolicitacaoTEF.gxTpr_Valordinheiro )
				{
					AV22SomaCartaoDinheiro = AV15SolicitacaoTEF.gxTpr_Valortotal+AV15SolicitacaoTEF.gxTpr_Valordinheiro;
					GXutil.msg( this, "Venda não permitida!" + StringUtil.NewLine( ) + "Valor da soma dos cartões diferente do valor total informado para a operação TEF." + StringUtil.NewLine( ) + "Valor Total : " + StringUtil.Trim( StringUtil.Str( AV22SomaCartaoDinheiro, 13, 2)) + StringUtil.NewLine( ) + "Soma Cartões: " + StringUtil.Trim( StringUtil.Str( AV20TotalCartoes, 13, 2)));
					AV14RetornoOk = false;
					returnInSub = true;
					if (true) return;
				}
			}
			// A block entry matters only when checking is on and the entry is S for the manager
			// number matching the default manager: 0 for D_TEF_DLL, 1 for SITEF, 3 for TEF_DIAL.
			if ( AV10ConsistirArquivo && AV15SolicitacaoTEF.gxTpr_Gerenciadoresbloqueados.Count > 0 )
			{
				AV28GXV3 = 1;
				while ( AV28GXV3 <= AV15SolicitacaoTEF.gxTpr_Gerenciadoresbloqueados.Count )
				{
					AV12GerenciadorTEF_Bloqueio = ((SdtGerenciadorTEF_Bloqueio)AV15SolicitacaoTEF.gxTpr_Gerenciadoresbloqueados.Item(AV28GXV3));
					if ( StringUtil.StrCmp(AV12GerenciadorTEF_Bloqueio.gxTpr_Bloqueado, "S") == 0 && ( AV12GerenciadorTEF_Bloqueio.gxTpr_Gerenciador == 0 && StringUtil.StrCmp(AV13ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") == 0 || AV12GerenciadorTEF_Bloqueio.gxTpr_Gerenciador == 1 && StringUtil.StrCmp(AV13ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 || AV12GerenciadorTEF_Bloqueio.gxTpr_Gerenciador == 3 && StringUtil.StrCmp(AV13ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "TEF_DIAL") == 0 ) )
					{
						// An unset date, or one earlier than now, blocks use. The stored date has
						// no time part while now does, so the block already applies on the stored
						// day itself. A later date only warns.
						if ( (DateTime.MinValue==AV12GerenciadorTEF_Bloqueio.gxTpr_Datbloqueio) || ( AV12GerenciadorTEF_Bloqueio.gxTpr_Datbloqueio < DateTimeUtil.Now( context) ) )
						{
							AV16TextoLog = "Operação não permitida!" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "Uso do Gerenciador Padrão " + gxdomaingerenciadortef_ctrlbloq.getDescription(context,AV12GerenciadorTEF_Bloqueio.gxTpr_Gerenciador) + " bloqueado." + StringUtil.NewLine( ) + "Entre em contato com o suporte Beltaro.";
							GXutil.msg( this, AV16TextoLog);
							AV16TextoLog = "["+AV25Pgmname+"]: " + StringUtil.Trim( AV16TextoLog);
							new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
							AV14RetornoOk = false;
							returnInSub = true;
							if (true) return;
						}
						else
						{
							AV16TextoLog = "Atenção!" + StringUtil.NewLine( ) + StringUtil.NewLine( ) + "Uso do Gerenciador Padrão " + gxdomaingerenciadortef_ctrlbloq.getDescription(context,AV12GerenciadorTEF_Bloqueio.gxTpr_Gerenciador) + " será bloqueado a partir de " + context.localUtil.DToC( AV12GerenciadorTEF_Bloqueio.gxTpr_Datbloqueio, 2, "/") + "." + StringUtil.NewLine( ) + "Entre em contato com o suporte Beltaro.";
							GXutil.msg( this, AV16TextoLog);
							AV16TextoLog = "["+AV25Pgmname+"]: " + StringUtil.Trim( AV16TextoLog);
							new GeneXus.Programs.gerarlog(context ).execute(  AV16TextoLog) ;
						}
						// Only the first matching entry is acted on, whether it blocks or warns.
						if (true) break;
					}
					AV28GXV3 = AV28GXV3+1;
				}
			}
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only for a standalone run, and exitApplication is called in both
		/// cases.
		/// </summary>
		public override void cleanup( )
		{
			 CloseOpenCursors();
			if (IsMain)
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets working fields and creates new file, block and card objects. The program name set
		/// here prefixes every log entry this procedure writes.
		/// </summary>
		public override void initialize( )
		{
			AV16TextoLog = "";
			AV25Pgmname = "";
			AV11DescrErro = "";
			GXt_char1 = "";
			AV8Arquivo = new GxFile("");
			AV19Gerenciador = "";
			AV12GerenciadorTEF_Bloqueio = new SdtGerenciadorTEF_Bloqueio(context);
			AV18DadosCartao = new SdtDadosCartao(context);
			AV25Pgmname = "LerConteudoArquivoXML";
			/* GeneXus formulas. */
			AV25Pgmname = "LerConteudoArquivoXML";
			context.Gx_err = 0;
		}
		private int AV26GXV1 ;
		private int AV27GXV2 ;
		private int AV28GXV3 ;
		/// <summary>
		/// Running sum of card values, compared with total plus cash.
		/// </summary>
		private decimal AV20TotalCartoes ;
		private decimal AV22SomaCartaoDinheiro ;
		private string AV25Pgmname ;
		private string GXt_char1 ;
		private bool AV10ConsistirArquivo ;
		private bool AV14RetornoOk ;
		/// <summary>
		/// Set by S111 on rejection so executePrivate returns without the end log entry.
		/// </summary>
		private bool returnInSub ;
		private string AV9ArqXMLChamadaTEF ;
		private string AV16TextoLog ;
		private string AV11DescrErro ;
		private string AV19Gerenciador ;
		private string aP1_ArqXMLChamadaTEF ;
		private SdtSolicitacaoTEF aP3_SolicitacaoTEF ;
		private object[] args ;
		private bool aP4_RetornoOk ;
		private GxFile AV8Arquivo ;
		private SdtDadosCartao AV18DadosCartao ;
		private SdtGerenciadorTEF_Bloqueio AV12GerenciadorTEF_Bloqueio ;
		private SdtParametrosDoSistema AV13ParametrosDoSistema ;
		private SdtSolicitacaoTEF AV15SolicitacaoTEF ;
	}
}
