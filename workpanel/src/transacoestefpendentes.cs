/*
 * Lists pending card-payment (TEF) requests found in a return folder and lets the operator process
 * one of them in a modal panel. At start, and whenever Atualizar is pressed, S112 scans the
 * folder. For each ".tmp" marker it has S132 write a "not finished" return file. Each request that
 * has no "retornotef_" return file beside it is added by S142 to AV28TransacoesPendentes, which
 * the grid shows through the load and flow adapter classes. Processar (E14) reads the selected
 * request and runs S122, which requests each card, confirms or undoes the cards, writes the return
 * file and then rescans. All routines share state through instance fields, and each external call
 * reuses the single args array.
 */
using System;

namespace GeneXus.Programs
{
  using System;
  using GeneXus.Application;
  using GeneXus.Data.NTier;
  using GeneXus.Metadata;
  using GeneXus.Utils;
  using GeneXus.Windows;
  using com.genexus;
  using com.genexus.ui;
  using com.genexus.uifactory;

  /// <summary>
  /// Event handlers (E1x) and subroutines (S1x) pass nothing as parameters: they read and write the
  /// AV fields directly. Each dynamic call through ClassLoader.Execute fills args and copies
  /// outputs back only when the array still has the expected length, so any output that is not read
  /// back keeps its earlier value.
  /// </summary>
  public class transacoestefpendentes : GXWorkpanel
  {
    /// <summary>
    /// Standalone entry. The panel builds its own GxContext and loads data stores, and IsMain is
    /// set so that cleanup also closes the connections this context opened.
    /// </summary>
    public transacoestefpendentes( int hnd ,
                                   ModelContext jContext ) : base(hnd, jContext)
    {
       context = new GxContext();
       DataStoreUtil.LoadDataStores( context);
       IsMain = true;
       context.SetDefaultTheme("GeneXusXEv2");
    }

    /// <summary>
    /// Embedded entry that reuses the caller's context. IsMain is false, so cleanup leaves the
    /// caller's connections open.
    /// </summary>
    public transacoestefpendentes( IGxContext context ) : base(-1, null)
    {
       this.context = context;
       IsMain = false;
    }

    /// <summary>
    /// Same as the previous constructor, but it also passes the window handle and model context to
    /// the base panel.
    /// </summary>
    public transacoestefpendentes( IGxContext context ,
                                   int hnd ,
                                   ModelContext jContext ) : base(hnd, jContext)
    {
       this.context = context;
       IsMain = false;
    }

    public override string getObjectName( )
    {
       return "TransacoesTEFPendentes";
    }

    public override string getFrmTitle( )
    {
       return "Transações TEF Pendentes";
    }

    public override GXMenuBar getMenuBar( )
    {
       return null;
    }

    public override int getFrmTop( )
    {
       return 0;
    }

    public override int getFrmLeft( )
    {
       return 0;
    }

    /// <summary>
    /// The width and height match the GXPanel created in screen (936 by 416).
    /// </summary>
    public override int getFrmWidth( )
    {
       return 936;
    }

    public override int getFrmHeight( )
    {
       return 416;
    }

    public override String getHelpId( )
    {
       return "HLP_TransacoesTEFPendentes.htm";
    }

    public override int getFrmBackground( )
    {
       return UIFactory.getColor( 220, 220, 220);
    }

    public override int getFrmForeground( )
    {
       return UIFactory.getColor( 8);
    }

    /// <summary>
    /// The value comes from the constructor that built the panel. Only the standalone constructor
    /// reports this panel as the main program.
    /// </summary>
    public override bool isMainProgram( )
    {
       return IsMain;
    }

    public override bool isModal( )
    {
       return true ;
    }

    protected bool hasDBAccess( )
    {
       return false ;
    }

    public override int getRefreshTimeout( )
    {
       return 0 ;
    }

    public override bool getRefreshTimeoutAlways( )
    {
       return true ;
    }

    public override bool getPaintAfterStart( )
    {
       return false ;
    }

    public override int getBorderStyle( )
    {
       return 3 ;
    }

    public override bool getMaxButton( )
    {
       return false ;
    }

    public override bool getMinButton( )
    {
       return false ;
    }

    public override bool getCtrlBox( )
    {
       return true ;
    }

    public override bool getShowInTaskbar( )
    {
       return false ;
    }

    public override string getFormIcon( )
    {
       return "" ;
    }

    public override bool getAutocenter( )
    {
       return true ;
    }

    public override bool hasStatusBar( )
    {
       return true ;
    }

    /// <summary>
    /// The parameters object is copied in, used for the whole run and copied back out. Changes made
    /// during the run reach the caller, such as the return folder read back from the screen or the
    /// object replaced by the call in S162.
    /// </summary>
    public void execute( ref SdtParametrosDoSistema aP0_ParametrosDoSistema )
    {
       this.AV20ParametrosDoSistema = aP0_ParametrosDoSistema;
       executePrivate();
       aP0_ParametrosDoSistema=this.AV20ParametrosDoSistema;
    }

    /// <summary>
    /// start comes from the base panel. The Start event logic is in GXStart and E12V0C2 below.
    /// </summary>
    void executePrivate( )
    {
       start();
    }

    public override void standAlone( )
    {
    }

    /// <summary>
    /// Called by the load producer only while the panel is not disposed. After cleanup has set
    /// exitExecuted, it returns before any row is built. Otherwise it resets the current row
    /// element and lets E11V0C2 push one grid row per listed transaction.
    /// </summary>
    public void runLoad_load12( )
    {
       if ( exitExecuted )
      {
         return ;
      }
      subtransacoestefpendentes12 = new subtransacoestefpendentes12();
      E11V0C2 ();
    }

    /// <summary>
    /// Screen values are read into the variables first, so the refresh works on what the operator
    /// currently sees.
    /// </summary>
    public override void GXRefresh( )
    {
      this.ControlsToVariables();
      GXRefreshCommand();
    }

    /// <summary>
    /// gxIsRefreshing stops a nested refresh. The grid refresh below can lead back here, and
    /// without the flag it would start another full refresh cycle.
    /// </summary>
    protected void GXRefreshCommand( )
    {
      if ( ! gxIsRefreshing )
      {
        gxIsRefreshing = true;
        this.ControlsToVariables();
        standAlone();
        this.VariablesToControls();
        subGridpendencias.refresh();
        gxIsRefreshing = false;
      }
    }

    public override void refreshEvent( )
    {
    }

    /* Subfile flow methods */
    public bool isLoadAtStartup_flow12( )
    {
      // Because this returns true, the second clause of the condition in autoRefresh_flow12 is
      // always false. Only a change to one of the three watched values reloads the grid.
      return true;
    }

    public void autoRefresh_flow12( GXSubfile subfile ,
                                    bool loadedFirstTime )
    {
      // The grid reloads when the seller or customer message, or the return folder, has changed
      // since the last load, or on a first load that is not set to run at startup.
      if ( ! ( StringUtil.StrCmp(AV17MensagemVendedor, cV17MensagemVendedor) == 0 && StringUtil.StrCmp(AV16MensagemCliente, cV16MensagemCliente) == 0 && StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Retornotefdms, cV50GXV90K) == 0 ) || ! ( loadedFirstTime || isLoadAtStartup_flow12() ) )
      {
        // The snapshot is taken right after the reload, so the next check compares against the
        // values this load used.
        subfile.refresh();
        resetSubfileConditions_flow12();
      }
    }

    public bool getSearch_flow12( )
    {
      return false;
    }

    public void resetSubfileConditions_flow12( )
    {
      // The cV fields start as empty strings in initialize. A first check with a non-empty return
      // folder therefore differs from the snapshot and triggers a load.
      cV17MensagemVendedor = AV17MensagemVendedor;
      cV16MensagemCliente = AV16MensagemCliente;
      cV50GXV90K = AV20ParametrosDoSistema.gxTpr_Retornotefdms;
    }

    public void resetSearchConditions_flow12( bool defaults )
    {
    }

    public GXSubfileElement getNewSubfileElement_flow12( )
    {
      // Each grid row is a fresh subtransacoestefpendentes12 element, and loadToBuffer12 binds it
      // to one transaction item.
      return new subtransacoestefpendentes12();
    }

    public bool getSearch_flow12( GXSubfileElement subfileElement )
    {
       return true ;
    }

    public void setConditionalColor_flow12( GUIObject comp ,
                                            GXSubfileElement element )
    {
    }

    public bool getNoaccept_flow12( int col ,
                                    GXSubfileElement element ,
                                    bool enabled )
    {
      // A column accepts input only while enabled. S112 disables the first four columns on every
      // scan, so those are read-only.
      return !enabled ;
    }

    public void refresh_flow12( )
    {
      // Only screen values are pulled into variables here. Reloading rows is left to
      // autoRefresh_flow12 and S112.
      GXRefreshCommand12();
    }

    protected void GXRefreshCommand12( )
    {
      this.ControlsToVariables();
    }

    /// <summary>
    /// returnInSub marks that a subroutine asked to leave. The panel cleans up only when canCleanup
    /// allows it, and the flag is set again so that later checks also see the exit.
    /// </summary>
    public override void GXStart( )
    {
       /* Execute user event: Start */
       E12V0C2 ();
       if ( returnInSub )
       {
          if ( canCleanup() )
          {
             returnInSub = true;
             cleanup();
          }
          return ;
       }
    }

    protected void E12V0C2( )
    {
       // The Start event runs before any row is selected, so it reads only the panel's own
       // controls and no grid row context.
       eventNoLevelContext();
       /* Start Routine */
       AV24TextoLog = "[" + AV51Pgmname + "]: Início";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       // AV36Ind is the 1-based position of the card being handled. S122 resets it for each
       // payment.
       AV36Ind = 1;
       // Page 2 is used while the list is shown. E14V0C2 switches to page 1, with the seller and
       // customer messages, while a payment runs.
       tctrlTabcontrol.setActivePage(2);
       // Under SITEF the decimal point in card values becomes a comma. Otherwise it is replaced by
       // an empty string, so "12.50" is sent as "1250".
       AV11ChrSepDecimaisTEF = (StringUtil.StrCmp(AV20ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF")==0) ? "," : "";
       // The first folder scan fills the list before the grid is displayed.
       S112 ();
       if ( returnInSub )
       {
          if ( canCleanup() )
          {
             returnInSub = true;
             cleanup();
          }
          return ;
       }
    }

    protected void E13V0C2( )
    {
       // Reads the screen and binds AV28TransacoesPendentes.CurrentItem to the selected grid row
       // before the rescan.
       eventLevelContext();
       /* Execute user subroutine: S112 */
       S112 ();
       if ( returnInSub )
       {
          if ( canCleanup() )
          {
             returnInSub = true;
             cleanup();
          }
       }
       else
       {
          // After a successful rescan, focus returns to the grid. eventLevelResetContext then
          // redraws it, because S112 left gx_BV12 set.
          this.setFocus(subGridpendencias);
          eventLevelResetContext();
       }
    }

    protected void E14V0C2( )
    {
       eventLevelContext();
       // The selected row is not examined when the list is empty. Only a message is shown.
       if ( AV28TransacoesPendentes.Count == 0 )
       {
          GXutil.msg( me(), "Nenhuma pendências de TEF encontrada.");
       }
       else
       {
          // The selected item is serialized to XML and read back into AV27TransacaoPendente. This
          // gives a separate working copy, so later changes do not alter the listed item.
          AV27TransacaoPendente.FromXml(((SdtTransacoesPendentes_Item)AV28TransacoesPendentes.CurrentItem).ToXml(false, true, "", "BeltaroDMSTEF"), "");
          AV24TextoLog = "[" + AV51Pgmname + "]: Transacao pendente selecionada = [" + StringUtil.RTrim( AV27TransacaoPendente.gxTpr_Arquivo) + "]";
          this.args = new object[] {AV24TextoLog};
          ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
          AV8ArqXMLChamadaTEF = AV27TransacaoPendente.gxTpr_Arquivo;
          // The third argument is true here, while S142 passes false for the same call. The
          // request read here replaces AV23SolicitacaoTEF, which S122 then uses for its card list.
          this.args = new object[] {AV20ParametrosDoSistema, AV8ArqXMLChamadaTEF, true, AV23SolicitacaoTEF, AV22RetornoOk} ;
          ClassLoader.Execute("procedures","GeneXus.Programs.lerconteudoarquivoxml", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
          if ( args != null && args.Length == 5 )
          {
             AV8ArqXMLChamadaTEF = (string)args[1];
             AV23SolicitacaoTEF = (SdtSolicitacaoTEF)args[3];
             AV22RetornoOk = (bool)args[4];
          }
          // If the request cannot be read, no marker is created and no payment runs. The panel
          // goes straight back to the list and rescans.
          if ( AV22RetornoOk )
          {
             tctrlTabcontrol.setActivePage(1);
             // A ".tmp" file is created next to the XML while the payment runs. If the process is
             // interrupted, the next refresh finds it and S132 writes a "not finished" return for
             // it.
             AV32ArquivoPendencia.Source = StringUtil.StringReplace( AV8ArqXMLChamadaTEF, ".xml", ".tmp");
             AV32ArquivoPendencia.Create();
             /* Execute user subroutine: S122 */
             S122 ();
             if ( returnInSub )
             {
                if ( canCleanup() )
                {
                   returnInSub = true;
                   cleanup();
                }
                return  ;
             }
             // This line is reached only when S122 completes without returnInSub, so an
             // interrupted run leaves the marker in place for S132.
             AV32ArquivoPendencia.Delete();
          }
          // The rescan after processing picks up the return file that S122 wrote, so S142 drops
          // this request from the list.
          tctrlTabcontrol.setActivePage(2);
          /* Execute user subroutine: S112 */
          S112 ();
          if ( returnInSub )
          {
             if ( canCleanup() )
             {
                returnInSub = true;
                cleanup();
             }
             return  ;
          }
       }
       // Pushes the row and the refreshed parameters back to the screen. Since gx_BV12 is still
       // set, refreshSDT also redraws the grid.
       eventLevelResetContext();
    }

    protected void E15V0C2( )
    {
       // The Sair button logs the end and closes the panel. setting returnInSub first makes any
       // routine still checking the flag stop.
       eventLevelContext();
       /* 'Fechar' Routine */
       AV24TextoLog = "[" + AV51Pgmname + "]: Fim";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       if ( canCleanup() )
       {
          returnInSub = true;
          cleanup();
       }
    }

    /// <summary>
    /// Rebuilds the pending list from scratch on every call.
    /// </summary>
    protected void S112( )
    {
       /* 'REFRESH' Routine */
       subGridpendencias.getColumn(0).setEnabled(0);
       subGridpendencias.getColumn(1).setEnabled(0);
       subGridpendencias.getColumn(2).setEnabled(0);
       subGridpendencias.getColumn(3).setEnabled(0);
       // gx_BV12 tells refreshSDT that the grid content changed and must be redrawn.
       AV28TransacoesPendentes.Clear();
       gx_BV12 = true ;
       // The folder comes from the parameters object. ControlsToVariables may have refreshed it
       // from the read-only field on screen.
       AV12Diretorio.Source = AV20ParametrosDoSistema.gxTpr_Retornotefdms;
       AV24TextoLog = "[" + AV51Pgmname + "]: Verificando pendências em [" + AV12Diretorio.GetAbsoluteName( ) + "]";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       // If the folder does not exist, the scan is skipped and only logged. The list stays empty,
       // and the grid shows no rows.
       if ( AV12Diretorio.Exists() )
       {
          // Files are handled in this order: interrupted ".tmp" markers first, then XML requests,
          // then "intpos.001". S132 writes the return file for each marker, so S142 then sees that
          // request as processed and leaves it out of the list.
          AV52GXV2 = AV12Diretorio.GetFiles("solicitacaotef_*.tmp");
          // GetFiles collections are 1-based, so each loop runs from 1 to ItemCount inclusive.
          AV53GXV3 = 1;
          while ( AV53GXV3 <= AV52GXV2.ItemCount )
          {
             AV6ArquivoSol = AV52GXV2.Item(AV53GXV3);
             // An error in one interrupted marker is reported and skipped, so the remaining files
             // are still scanned.
             try
             {
                /* Execute user subroutine: S132 */
                S132 ();
                // A subroutine that set returnInSub ends the scan at once. The remaining files are
                // not handled, and the list is not sorted.
                if (returnInSub) return;
             }
             catch ( Exception )
             {
                GXutil.msg( me(), "Arquivo com erro" + AV6ArquivoSol.GetName( ));
             }
             AV53GXV3 = AV53GXV3+1;
          }
          // Only names that match "solicitacaotef_*.xml" are treated as requests here. The fixed
          // name "intpos.001" is handled by the next loop.
          AV54GXV4 = AV12Diretorio.GetFiles("solicitacaotef_*.xml");
          AV55GXV5 = 1;
          while ( AV55GXV5 <= AV54GXV4.ItemCount )
          {
             AV6ArquivoSol = AV54GXV4.Item(AV55GXV5);
             /* Execute user subroutine: S142 */
             S142 ();
             if (returnInSub) return;
             AV55GXV5 = AV55GXV5+1;
          }
          AV56GXV6 = AV12Diretorio.GetFiles("intpos.001");
          AV57GXV7 = 1;
          while ( AV57GXV7 <= AV56GXV6.ItemCount )
          {
             AV6ArquivoSol = AV56GXV6.Item(AV57GXV7);
             /* Execute user subroutine: S142 */
             S142 ();
             if (returnInSub) return;
             AV57GXV7 = AV57GXV7+1;
          }
       }
       else
       {
          AV24TextoLog = "[" + AV51Pgmname + "]: Diretório inválido!";
          this.args = new object[] {AV24TextoLog};
          ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
       }
       // The list is sorted by DataHora after every scan, so the grid order does not depend on the
       // order in which the directory returns its files.
       AV28TransacoesPendentes.Sort("[DataHora]");
       gx_BV12 = true ;
    }

    /// <summary>
    /// Decides whether one request file is still pending and, if so, appends a row for it to
    /// AV28TransacoesPendentes.
    /// </summary>
    protected void S142( )
    {
       /* 'PROCESSARSOLICITACAO' Routine */
       AV19NomArquivo = "retornotef_" + AV6ArquivoSol.GetName( );
       GXt_char1 = "";
       this.args = new object[] {AV20ParametrosDoSistema.gxTpr_Retornotefdms,AV19NomArquivo,GXt_char1} ;
       // concatenapath joins the return folder and the return file name. If its output is not read
       // back, GXt_char1 stays empty.
       ClassLoader.Execute("util","GeneXus.Programs.concatenapath", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       if ( args != null && args.Length == 3 )
       {
          GXt_char1 = (string)args[2];
       }
       AV5ArquivoRet.Source = GXt_char1;
       // A request that already has a "retornotef_" file beside it is treated as finished and only
       // logged. It is never shown again.
       AV29TrnProcessada = AV5ArquivoRet.Exists();
       AV24TextoLog = "[" + AV51Pgmname + "]: Transação [" + AV6ArquivoSol.GetName( ) + "] " + ( AV29TrnProcessada ? "processada" : "não processada" );
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       if ( ! AV29TrnProcessada )
       {
          // Only the bare file name is passed. The folder comes from the parameters object given
          // with it.
          AV19NomArquivo = AV6ArquivoSol.GetName( );
          this.args = new object[] {AV20ParametrosDoSistema, AV19NomArquivo, false, AV23SolicitacaoTEF, AV22RetornoOk} ;
          ClassLoader.Execute("procedures","GeneXus.Programs.lerconteudoarquivoxml", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
          if ( args != null && args.Length == 5 )
          {
             AV19NomArquivo = (string)args[1];
             AV23SolicitacaoTEF = (SdtSolicitacaoTEF)args[3];
             AV22RetornoOk = (bool)args[4];
          }
          if ( AV22RetornoOk )
          {
             // Only credit, debit, voucher and "CRE" requests are listed. Any other transaction
             // type, or a file that cannot be read, is silently left out.
             if ( StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "CRT") == 0 || StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "DEB") == 0 || StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "CVO") == 0 || StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "CRE") == 0 )
             {
                // An empty or blank customer name is shown as "Não informado" so that the Cliente
                // column is never empty.
                AV27TransacaoPendente.gxTpr_Cliente = (String.IsNullOrEmpty(StringUtil.RTrim( AV23SolicitacaoTEF.gxTpr_Cliente))) ? "Não informado" : AV23SolicitacaoTEF.gxTpr_Cliente ;
                // The file name must start with a 15-character prefix, so the 15 characters from
                // position 16 are the timestamp. Positions 1-4 are the year, 5-6 the month and 7-8
                // the day, position 9 is skipped as a separator, and 10-15 are hour, minute and
                // second. For example, "20240131_142530" gives 2024-01-31 14:25:30.
                AV10AuxDataHora = StringUtil.Substring( AV6ArquivoSol.GetName( ), 16, 15);
                // A name too short to hold the full timestamp falls back to the file's
                // last-modified time, so the grid's Data/Hora column and the sort in S112 always
                // have a value.
                if ( StringUtil.Len( AV10AuxDataHora) == 15 )
                {
                   AV27TransacaoPendente.gxTpr_Datahora = context.localUtil.YMDHMSToT( (short)(NumberUtil.Val( StringUtil.Substring( AV10AuxDataHora, 1, 4), ".")), (short)(NumberUtil.Val( StringUtil.Substring( AV10AuxDataHora, 5, 2), ".")), (short)(NumberUtil.Val( StringUtil.Substring( AV10AuxDataHora, 7, 2), ".")), (short)(NumberUtil.Val( StringUtil.Substring( AV10AuxDataHora, 10, 2), ".")), (short)(NumberUtil.Val( StringUtil.Substring( AV10AuxDataHora, 12, 2), ".")), (short)(NumberUtil.Val( StringUtil.Substring( AV10AuxDataHora, 14, 2), ".")));
                }
                else
                {
                   // "intpos.001" has only ten characters, so the substring is shorter than 15 and
                   // the file date is used.
                   AV30AuxData = AV6ArquivoSol.GetLastModified( );
                   AV27TransacaoPendente.gxTpr_Datahora = AV30AuxData;
                }
                // The installments, total value and card count come from the request itself. The
                // Arquivo field keeps the file name that E14V0C2 reads back later.
                AV27TransacaoPendente.gxTpr_Parcelas = AV23SolicitacaoTEF.gxTpr_Quantidadeparcelas;
                AV27TransacaoPendente.gxTpr_Valor = AV23SolicitacaoTEF.gxTpr_Valortotal;
                AV27TransacaoPendente.gxTpr_Arquivo = AV6ArquivoSol.GetName( );
                AV27TransacaoPendente.gxTpr_Nrocartoes = AV23SolicitacaoTEF.gxTpr_Nrocartoes;
                // The item is added by reference and then replaced with a new instance, so each
                // grid row keeps its own object.
                AV28TransacoesPendentes.Add(AV27TransacaoPendente, 0);
                gx_BV12 = true ;
                AV27TransacaoPendente = new SdtTransacoesPendentes_Item(context);
             }
          }
       }
    }

    /// <summary>
    /// Runs the whole payment for the request in AV23SolicitacaoTEF. Cards are requested one by
    /// one, then either all are confirmed and printed, or the approved ones are undone. The screen
    /// is then cleared and the return file written. AV15InfoPagamento holds one item per card
    /// attempted.
    /// </summary>
    protected void S122( )
    {
       /* 'PROCESSARTRANSACAO' Routine */
       AV15InfoPagamento.Clear();
       // The first slot of the collection is the shared item field. S132 may have filled it
       // earlier, and this routine overwrites it with the first card's data.
       AV15InfoPagamento.Add(AV37InfoPagamentoItem, 0);
       AV36Ind = 1;
       AV35ErroStatusTransacao = false;
       // With no cards the loop body never runs and the error flag stays false. The confirmation
       // path then runs over the single item added above.
       AV39QuantidadeCartoes = (short)(AV23SolicitacaoTEF.gxTpr_Cartoes.Count);
       // The multiple-card flag controls whether a failed card offers a retry, and whether the
       // final finalize and receipt calls run.
       AV38MultiplosCartoes = AV39QuantidadeCartoes > 1;
       AV24TextoLog = "[" + AV51Pgmname + "]: MultiplosCartoes= " + StringUtil.BoolToStr( AV38MultiplosCartoes);
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       AV58GXV8 = 1;
       while ( AV58GXV8 <= AV23SolicitacaoTEF.gxTpr_Cartoes.Count )
       {
          AV33Cartao = (SdtDadosCartao)AV23SolicitacaoTEF.gxTpr_Cartoes.Item(AV58GXV8);
          AV24TextoLog = "[" + AV51Pgmname + "]: Cartão_" + StringUtil.Trim( StringUtil.Str( AV36Ind, 4, 0)) + ":  " + AV33Cartao.ToJSonString(false);
          this.args = new object[] {AV24TextoLog};
          ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
          // The request type chosen here is stored on the item for the current position AV36Ind,
          // which points at the last item added to AV15InfoPagamento.
          if ( StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "CRT") == 0 )
          {
             ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = "CRT";
          }
          else if ( StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "DEB") == 0 )
          {
             ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = "DEB";
          }
          else if ( StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "CVO") == 0 )
          {
             ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = "CVO";
          }
          else if ( StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "CRE") == 0 )
          {
             ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = "CRE";
          }
          else if ( StringUtil.StrCmp(AV23SolicitacaoTEF.gxTpr_Tipotransacao, "RPC") == 0 )
          {
             ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = "RPC";
          }
          else
          {
             ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = "CRT";
          }
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Integracaocomsap = AV23SolicitacaoTEF.gxTpr_Integracaosap;
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Quantidadeparcelas = AV33Cartao.gxTpr_Quantidadeparcelas;
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Numeropagamento = 1;
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Valorformapagamento = StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV33Cartao.gxTpr_Valorcartao, 12, 2)), ".", AV11ChrSepDecimaisTEF);
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Valortransacao = StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV33Cartao.gxTpr_Valorcartao, 12, 2)), ".", AV11ChrSepDecimaisTEF);
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Valortaxaservico = StringUtil.StringReplace( StringUtil.Trim( StringUtil.Str( AV33Cartao.gxTpr_Valortaxaservico, 12, 2)), ".", AV11ChrSepDecimaisTEF);
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Permitealteracaovenda = (AV33Cartao.gxTpr_Permitealteracao ? "S" : "N");
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = AV33Cartao.gxTpr_Tipooperacao;
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Tipotransacao = AV33Cartao.gxTpr_Tipotransacao;
          ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind)).gxTpr_Dtef_informacoesadic.gxTpr_Datadebito = AV33Cartao.gxTpr_Datadebito;
          // This item is what the request call below receives, and what the retry loop sends again
          // when the operator confirms.
          AV37InfoPagamentoItem = ((SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV36Ind));
          AV40ContinuaRecebimento = true;
          // Each pass asks the TEF side for one card. The loop ends on success, on a single-card
          // failure, or when the operator declines a retry.
          while ( AV40ContinuaRecebimento )
          {
             AV24TextoLog = "[" + AV51Pgmname + "]: Solicitando Recebimento do Cartão TEF: " + StringUtil.Trim( StringUtil.Str( AV36Ind, 4, 0));
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             AV24TextoLog = "[" + AV51Pgmname + "]" + ":" + "&InfoPagamentoItem: " + AV37InfoPagamentoItem.ToJSonString(false);
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             this.args = new object[] {AV20ParametrosDoSistema, AV37InfoPagamentoItem.gxTpr_Tipotransacao, AV37InfoPagamentoItem, AV9AtualizaValor, AV7ArquivoTXT, AV18Messages} ;
             // Outputs are read back only when six arguments return. The updated item then
             // supplies the status and the operator and customer texts used below.
             ClassLoader.Execute("tef","GeneXus.Programs.gerararquivosolicitacaotef", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             if ( args != null && args.Length == 6 )
             {
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
                AV9AtualizaValor = (bool)args[3];
                AV7ArquivoTXT = (string)args[4];
                AV18Messages = (IGxCollection)args[5];
             }
             AV24TextoLog = "[" + AV51Pgmname + "]: Status Transação: " + StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Statustransacao);
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             // The operator text is kept in AV25TextoOperador because later steps may leave the
             // seller message empty, and this value is the fallback.
             AV25TextoOperador = StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Textooperador);
             AV17MensagemVendedor = AV25TextoOperador;
             edtavMensagemvendedor.setValue( AV17MensagemVendedor );
             AV16MensagemCliente = StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Textocliente);
             edtavMensagemcliente.setValue( AV16MensagemCliente );
             // The seller message is shown both in its field and in the status bar while the card
             // is being handled.
             base.context.msgStatus( AV17MensagemVendedor );
             // A non-zero status only offers a retry when a sale has several cards and at least
             // one item has been added. With a single card, a failure ends the loop at once, with
             // no prompt and no undo.
             if ( StringUtil.StrCmp(StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Statustransacao), "0") != 0 && AV15InfoPagamento.Count > 1 && AV38MultiplosCartoes )
             {
                AV35ErroStatusTransacao = true;
                AV24TextoLog = "[" + AV51Pgmname + "]: Erro em Recebimento do cartão...  Valor: " + AV37InfoPagamentoItem.gxTpr_Valorformapagamento;
                this.args = new object[] {AV24TextoLog};
                ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                   remoteHandle, base.context}, "execute", args);
                /* Execute user subroutine: S152 */
                S152 ();
                if (returnInSub) return;
                // S152 sets the flag to false unless the operator confirms. When it stays false,
                // the retry loop ends and the outer loop stops just below, leaving the error flag
                // set so the undo in S162 runs.
                if ( ! AV40ContinuaRecebimento )
                {
                   break;
                }
                // After a confirmed retry, the flag is cleared so that a later success is not
                // treated as a failure. The next pass then requests the same card again with the
                // same item.
                AV35ErroStatusTransacao = false;
             }
             else
             {
                // A zero status means approval and moves on to the next card. A non-zero status on
                // a single-card sale stops every card loop and skips the confirmation path.
                if ( StringUtil.StrCmp(StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Statustransacao), "0") != 0 )
                {
                   AV40ContinuaRecebimento = false;
                   AV35ErroStatusTransacao = true;
                }
                break;
             }
          }
          // A stopped retry loop also stops the card loop, so no further cards are requested.
          if ( ! AV40ContinuaRecebimento )
          {
             break;
          }
          // Both counts go through a string round-trip of width 4, so this is a plain numeric
          // comparison of Ind and the card count. A new empty item is added only while cards
          // remain, so the collection ends with exactly one item per card that was attempted.
          if ( NumberUtil.Val( StringUtil.Str( AV36Ind, 4, 0), ".") < NumberUtil.Val( StringUtil.Str( AV39QuantidadeCartoes, 4, 0), ".") )
          {
             AV36Ind = (short)(AV36Ind+1);
             AV37InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
             AV15InfoPagamento.Add(AV37InfoPagamentoItem, 0);
          }
          // AV58GXV8 runs over the request's cards, while AV36Ind runs over the payment items.
          // Both advance by one per approved card.
          AV58GXV8 = AV58GXV8+1;
       }
       // On error, cards already approved are undone only when more than one item exists. A single
       // failed card goes straight to writing the return file with its failure status.
       if ( AV35ErroStatusTransacao )
       {
          if ( AV15InfoPagamento.Count > 1 )
          {
             AV24TextoLog = "[" + AV51Pgmname + "]:Realizando Desfazimento de cartões...";
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             /* Execute user subroutine: S162 */
             S162 ();
             if (returnInSub) return;
          }
       }
       else
       {
          AV24TextoLog = "[" + AV51Pgmname + "]: Processando e confirmando as solicitações dos cartões TEF recebidos.";
          this.args = new object[] {AV24TextoLog};
          ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
          AV59GXV9 = 1;
          // Each item is first processed, which sets the confirm and not-confirm flags and the
          // error type. It is then finalized with those flags, and the seller message is updated
          // for each card.
          while ( AV59GXV9 <= AV15InfoPagamento.Count )
          {
             AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV59GXV9);
             this.args = new object[] {AV20ParametrosDoSistema, AV37InfoPagamentoItem, AV7ArquivoTXT, AV38MultiplosCartoes, AV13GerarConfirmacaoTEF, AV14GerarNaoConfirmacaoTEF, AV17MensagemVendedor, AV18Messages, AV26TipoDeErro} ;
             ClassLoader.Execute("tef","GeneXus.Programs.processarsolicitacaotef", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             if ( args != null && args.Length == 9 )
             {
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[1];
                AV13GerarConfirmacaoTEF = (bool)args[4];
                AV14GerarNaoConfirmacaoTEF = (bool)args[5];
                AV17MensagemVendedor = (string)args[6];
                AV18Messages = (IGxCollection)args[7];
                AV26TipoDeErro = (string)args[8];
             }
             // The confirm or not-confirm decision of each card is handed on.
             this.args = new object[] {AV20ParametrosDoSistema, AV37InfoPagamentoItem, AV13GerarConfirmacaoTEF, AV14GerarNaoConfirmacaoTEF, AV17MensagemVendedor, AV18Messages, AV31MensagemAdicUsuario} ;
             ClassLoader.Execute("tef","GeneXus.Programs.finalizarsolicitacaotef", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             if ( args != null && args.Length == 7 )
             {
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[1];
                AV17MensagemVendedor = (string)args[4];
                AV18Messages = (IGxCollection)args[5];
                AV31MensagemAdicUsuario = (string)args[6];
             }
             edtavMensagemvendedor.setValue( AV17MensagemVendedor );
             AV59GXV9 = AV59GXV9+1;
          }
          // If the confirmation step left the seller message blank, the last operator text from
          // the card request is shown instead, so the status bar is never left empty.
          AV17MensagemVendedor = (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV17MensagemVendedor))) ? AV25TextoOperador : StringUtil.Trim( AV17MensagemVendedor));
          edtavMensagemvendedor.setValue( AV17MensagemVendedor );
          base.context.msgStatus( AV17MensagemVendedor );
          // For a sale with several cards, the finalize call runs once after the per-card loop. It
          // receives the last item handled there.
          if ( AV38MultiplosCartoes )
          {
             AV24TextoLog = "[" + AV51Pgmname + "]: Finalizando as Transações TEF para Multiplos cartões: FinalizarTransacaoTEF.Call ";
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             this.args = new object[] {AV20ParametrosDoSistema, AV37InfoPagamentoItem} ;
             ClassLoader.Execute("tef","GeneXus.Programs.finalizartransacaotef", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             if ( args != null && args.Length == 2 )
             {
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[1];
             }
             edtavMensagemvendedor.setValue( AV17MensagemVendedor );
             AV24TextoLog = "[" + AV51Pgmname + "]: Fazendo a impressão dos Comprovantes dos Cartões TEF para multiplos cartões: GerarRelatorioTEF.Call ";
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             AV60GXV10 = 1;
             // One receipt report is generated per item. The error type from the previous call is
             // passed into each report call.
             while ( AV60GXV10 <= AV15InfoPagamento.Count )
             {
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV60GXV10);
                this.args = new object[] {AV20ParametrosDoSistema, "", AV37InfoPagamentoItem, AV26TipoDeErro} ;
                ClassLoader.Execute("tef","GeneXus.Programs.gerarrelatoriotef", new object[] {context ,
                   remoteHandle, base.context}, "execute", args);
                if ( args != null && args.Length == 4 )
                {
                   AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
                   AV26TipoDeErro = (string)args[3];
                }
                AV60GXV10 = AV60GXV10+1;
             }
          }
          // The finalize and print steps may have changed the seller message, so the fallback to
          // the operator text is applied again.
          AV17MensagemVendedor = (String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV17MensagemVendedor))) ? AV25TextoOperador : StringUtil.Trim( AV17MensagemVendedor));
          edtavMensagemvendedor.setValue( AV17MensagemVendedor );
          base.context.msgStatus( AV17MensagemVendedor );
          if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV31MensagemAdicUsuario)) )
          {
             // An extra user message, if one was returned by the finalize step, is shown through
             // mensagemusuario.
             new mensagemusuario(context, remoteHandle, base.context ).execute(  AV31MensagemAdicUsuario) ;
          }
          // The two-second pause keeps the final seller message on screen before S172 clears it.
          AV21Retorno = GXUtil.Sleep( 2);
       }
       /* Execute user subroutine: 'LIMPATELATEF' */
       S172 ();
       if (returnInSub) return;
       // The return file is always written, whether the cards were approved or undone. It is named
       // from the request XML that was selected, which gives the caller the final status of every
       // card.
       this.args = new object[] {AV20ParametrosDoSistema, AV15InfoPagamento, AV8ArqXMLChamadaTEF} ;
       // criararquivoretornotrntef gets the whole AV15InfoPagamento collection, including any
       // cards marked NCN by S162.
       ClassLoader.Execute("procedures","GeneXus.Programs.criararquivoretornotrntef", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       // This passes false to the keyboard lock and unlock routine after the return file is
       // written, so it runs on both the success path and the error path.
       this.args = new object[] {false} ;
       ClassLoader.Execute("util","GeneXus.Programs.travardestravarteclado", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       // Only requests read from a "solicitacaotef_" file tell the operator to go back to the
       // calling application. The search is done on the lower-cased name, so "intpos.001" requests
       // never show this message.
       if ( StringUtil.StringSearch( StringUtil.Lower( AV8ArqXMLChamadaTEF), "solicitacaotef_", 1) > 0 )
       {
          GXutil.msg( me(), "Retorne ao Cyrinia para concluir o processamento!");
       }
    }

    /// <summary>
    /// Empties both message fields and the status bar. The snapshot check in autoRefresh_flow12
    /// sees these changes on the next refresh.
    /// </summary>
    protected void S172( )
    {
       /* 'LIMPATELATEF' Routine */
       AV17MensagemVendedor = "";
       edtavMensagemvendedor.setValue( AV17MensagemVendedor );
       AV16MensagemCliente = "";
       edtavMensagemcliente.setValue( AV16MensagemCliente );
       base.context.msgStatus( AV17MensagemVendedor );
    }

    /// <summary>
    /// Writes the return file for one interrupted request found through its ".tmp" marker.
    /// </summary>
    protected void S132( )
    {
       /* 'GERARARQUIVORETORNO' Routine */
       AV19NomArquivo = AV20ParametrosDoSistema.gxTpr_Retornotefdms + "\\" + StringUtil.StringReplace( AV6ArquivoSol.GetName( ), ".tmp", ".xml");
       AV24TextoLog = "[" + AV51Pgmname + "]: gerando arquivo Retorno de [ " + AV6ArquivoSol.GetName( ) + " ]";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       // A new item is stamped as an unfinished credit with status "11" and zero value, and
       // written as the only item of AV15InfoPagamento.
       AV37InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
       AV37InfoPagamentoItem.gxTpr_Tipotransacao = "CRT";
       AV37InfoPagamentoItem.gxTpr_Statustransacao = "11";
       AV37InfoPagamentoItem.gxTpr_Textooperador = "Operação não Finalizada";
       AV37InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao = "AV";
       AV37InfoPagamentoItem.gxTpr_Numerocupom = "000000";
       AV37InfoPagamentoItem.gxTpr_Quantidadeparcelas = 0;
       AV37InfoPagamentoItem.gxTpr_Valorformapagamento = "0.00";
       AV37InfoPagamentoItem.gxTpr_Cancelamentotef = false;
       // AV15InfoPagamento is the same collection that S122 fills, so any earlier payment items
       // are dropped here.
       AV15InfoPagamento.Clear();
       AV15InfoPagamento.Add(AV37InfoPagamentoItem, 0);
       this.args = new object[] {AV20ParametrosDoSistema, AV15InfoPagamento, AV19NomArquivo} ;
       ClassLoader.Execute("procedures","GeneXus.Programs.criararquivoretornotrntef", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       AV24TextoLog = "[" + AV51Pgmname + "]: Arquivo de Retorno Gerado";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       // The marker is deleted only after the return file has been written, so a failure while
       // writing leaves the marker for the next scan.
       AV32ArquivoPendencia.Source = StringUtil.StringReplace( AV19NomArquivo, ".xml", ".tmp");
       AV32ArquivoPendencia.Delete();
    }

    /// <summary>
    /// Undoes a sale with several cards after a failure. The operator first sees which approved
    /// cards will be undone, then each item is sent to controledposdlltef, with command 41 for
    /// approved cards and 32 for the others.
    /// </summary>
    protected void S162( )
    {
       /* 'PROCESSARDESFAZIMENTOCARTAOTEF' Routine */
       AV24TextoLog = "[" + AV51Pgmname + "]: ProcessarDesfazimentoCartaoTEF - Inicio";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
       /* Execute user subroutine: 'MONTATEXTOCARTOESDESFEITOS' */
       S182 ();
       if (returnInSub) return;
       AV61GXV11 = 1;
       while ( AV61GXV11 <= AV15InfoPagamento.Count )
       {
          AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV61GXV11);
          // Both "0" and "00" count as approved. Approved cards are undone with command 41 and
          // renamed to "NCN".
          if ( StringUtil.StrCmp(AV37InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 || StringUtil.StrCmp(AV37InfoPagamentoItem.gxTpr_Statustransacao, "00") == 0 )
          {
             AV24TextoLog = "[" + AV51Pgmname + "]: Realizando Desfazimento Cartão ";
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             // controledposdlltef may return a new parameters object and a new item. Both are read
             // back when three arguments return.
             this.args = new object[] {AV20ParametrosDoSistema, (short)(41), AV37InfoPagamentoItem} ;
             ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             if ( args != null && args.Length == 3 )
             {
                AV20ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
             }
             AV24TextoLog = "[" + AV51Pgmname + "]: Desfazimento Cartão Realizado StatusTransação: " + StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Statustransacao);
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             // The NCN type is set on the item returned by the undo call. The return file then
             // shows this card as undone.
             AV37InfoPagamentoItem.gxTpr_Tipotransacao = "NCN";
          }
          else
          {
             AV24TextoLog = "[" + AV51Pgmname + "]: Realizando FinalizaTransacao TEF";
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             // Any card that was not approved is finalized with command 32. It stays in the
             // collection with the undone cards, so the return file lists them all.
             this.args = new object[] {AV20ParametrosDoSistema, (short)(32), AV37InfoPagamentoItem} ;
             ClassLoader.Execute("procedures","GeneXus.Programs.controledposdlltef", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
             if ( args != null && args.Length == 3 )
             {
                AV20ParametrosDoSistema = (SdtParametrosDoSistema)args[0];
                AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)args[2];
             }
             AV24TextoLog = "[" + AV51Pgmname + "]: FinalizaTransacao Realizado StatusTransação: " + StringUtil.Trim( AV37InfoPagamentoItem.gxTpr_Statustransacao);
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
          }
          // The status value 11 is the same "not finished" code that S132 uses, and here it is
          // only logged.
          if ( AV37InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Status == 11 )
          {
             AV24TextoLog = "[" + AV51Pgmname + "]: Erro na operação ";
             this.args = new object[] {AV24TextoLog};
             ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
                remoteHandle, base.context}, "execute", args);
          }
          AV61GXV11 = AV61GXV11+1;
       }
       AV24TextoLog = "[" + AV51Pgmname + "]: ProcessarDesfazimentoCartaoTEF - Fim";
       this.args = new object[] {AV24TextoLog};
       ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
          remoteHandle, base.context}, "execute", args);
    }

    /// <summary>
    /// Builds the warning about which approved cards will be undone and shows it to the operator.
    /// Each approved card adds its NSU and value on its own line, separated by carriage returns.
    /// </summary>
    protected void S182( )
    {
       /* 'MONTATEXTOCARTOESDESFEITOS' Routine */
       AV24TextoLog = "Cartões já recebidos abaixo terão suas transações desfeitas: " + StringUtil.Chr( 13) + StringUtil.Chr( 13);
       AV62GXV12 = 1;
       while ( AV62GXV12 <= AV15InfoPagamento.Count )
       {
          AV37InfoPagamentoItem = (SdtInfoPagamento_InfoPagamentoItem)AV15InfoPagamento.Item(AV62GXV12);
          // The warning lists only approved cards, the same test that S162 applies. It is shown
          // before any undo is performed.
          if ( StringUtil.StrCmp(AV37InfoPagamentoItem.gxTpr_Statustransacao, "0") == 0 || StringUtil.StrCmp(AV37InfoPagamentoItem.gxTpr_Statustransacao, "00") == 0 )
          {
             AV24TextoLog = AV24TextoLog + "Numero do NSU: " + AV37InfoPagamentoItem.gxTpr_Numeronsu + " -  Valor : R$ " + AV37InfoPagamentoItem.gxTpr_Valorformapagamento + StringUtil.Chr( 13);
          }
          AV62GXV12 = AV62GXV12+1;
       }
       GXutil.msg( me(), AV24TextoLog);
    }

    /// <summary>
    /// Asks the operator whether to retry the failed card. The answer is returned through
    /// AV40ContinuaRecebimento.
    /// </summary>
    protected void S152( )
    {
       /* 'RECEBERCARTAONOVAMENTE' Routine */
       AV40ContinuaRecebimento = false;
       AV24TextoLog = "Ocorreu erro no recebimento do cartão. " + StringUtil.Chr( 13) + "Deseja tentar receber o cartão novamente?" + StringUtil.Chr( 13) + StringUtil.Chr( 13) + "OBS: Se optar por não receber esse cartão, demais cartões já recebidos," + StringUtil.Chr( 13) + "terão suas transações canceladas e seus recebimentos desfeitos automaticamente.";
       // Only a confirmation keeps ContinuaRecebimento true. Declining or closing the dialog leads
       // to undoing the cards already approved.
       GXutil.confirm( me(), AV24TextoLog, true);
       if ( GXutil.Confirmed )
       {
          AV40ContinuaRecebimento = true;
          AV24TextoLog = "[" + AV51Pgmname + "]: ReceberCartaoNovamente - Usuário optou por tentar receber novamente o cartão....";
          this.args = new object[] {AV24TextoLog};
          ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
       }
       else
       {
          AV24TextoLog = "[" + AV51Pgmname + "]: ReceberCartaoNovamente - Usuário optou por não receber mais o cartão. Desfazimento dos cartões já recebidos serão desfeitos....";
          this.args = new object[] {AV24TextoLog};
          ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,
             remoteHandle, base.context}, "execute", args);
       }
    }

    public void loadToBuffer12( )
    {
       subtransacoestefpendentes12 CmpContext = subtransacoestefpendentes12;
       // A new row element is built for each entry, and the one being edited is put back
       // afterwards, so loading rows does not replace the current selection.
       subtransacoestefpendentes12 = new subtransacoestefpendentes12();
       // The row is bound to whatever item E11V0C2 made current just before calling loadCommand.
       subtransacoestefpendentes12.setVcolItem((SdtTransacoesPendentes_Item)(AV28TransacoesPendentes.CurrentItem));
       variablesToSubfile12();
       subGridpendencias.addElement(subtransacoestefpendentes12);
       subtransacoestefpendentes12 = CmpContext;
    }

    /// <summary>
    /// Feeds the grid one row per listed transaction, in the list's current order, which S112
    /// sorted by DataHora.
    /// </summary>
    private void E11V0C2( )
    {
       AV44GXV1 = 1;
       while ( AV44GXV1 <= AV28TransacoesPendentes.Count )
       {
          // Setting CurrentItem before each loadCommand is what lets loadToBuffer12 bind each grid
          // row to its own transaction.
          AV28TransacoesPendentes.CurrentItem = (SdtTransacoesPendentes_Item)AV28TransacoesPendentes.Item(AV44GXV1);
          subGridpendencias.loadCommand() ;
          AV44GXV1 = (short)(AV44GXV1+1);
       }
    }

    protected void closeCursors12( )
    {
    }

    /// <summary>
    /// Builds the form: a TEF tab with the seller and customer message fields and an image, and a
    /// Transações tab with the read-only folder field, the grid and three buttons.
    /// actionEventDispatch maps the buttons to their handlers.
    /// </summary>
    public override void screen( )
    {
       GXPanel1 = new GXPanel(this, 10, 10, 936, 416);
       setIBackground(UIFactory.getColor( 220, 220, 220));
       setIForeground(UIFactory.getColor( 8));
       GXPanel1.setPixelsPerInch(96, 96);
       GXPanel1.refreshFrame();
       tctrlTabcontrol = new GXTabControl(this, GXPanel1, 7, 12, 910, 402, UIFactory.getColor( 255, 255, 255), UIFactory.getColor( 0, 0, 0), 0, 0, 0, true);
       tpageTabtef = new GXTabPage(tctrlTabcontrol, "TEF", 5, 29, 905, 373, UIFactory.getColor( 220, 220, 220), UIFactory.getColor( 0, 0, 0), 0, 0);
       edtavMensagemvendedor = new GUIObjectString ( new GXEdit(100, "", UIFactory.getFont("Arial", 0, 12), 198, 180, 430, 25, tpageTabtef.getGXPanel(), false, 2, GXTypeConstants.VARCHAR, false, true), tpageTabtef.getGXPanel(), 198, 180, 430, 25, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Arial", 0, 12), true, "AV17MensagemVendedor");
       ((GXEdit) edtavMensagemvendedor.getGXComponent()).setAlignment(0);
       edtavMensagemvendedor.addFocusListener(this);
       edtavMensagemvendedor.getGXComponent().setHelpId("HLP_TransacoesTEFPendentes.htm");
       edtavMensagemcliente = new GUIObjectString ( new GXEdit(100, "", UIFactory.getFont("Arial", 0, 12), 198, 264, 430, 25, tpageTabtef.getGXPanel(), false, 2, GXTypeConstants.VARCHAR, false, true), tpageTabtef.getGXPanel(), 198, 264, 430, 25, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Arial", 0, 12), true, "AV16MensagemCliente");
       ((GXEdit) edtavMensagemcliente.getGXComponent()).setAlignment(0);
       edtavMensagemcliente.addFocusListener(this);
       edtavMensagemcliente.getGXComponent().setHelpId("HLP_TransacoesTEFPendentes.htm");
       lblLabelcontrol5 = UIFactory.getLabel( tpageTabtef.getGXPanel(), "Informação ao Vendedor", 0, Integer.MAX_VALUE, UIFactory.getColor(1), UIFactory.getFont("Tahoma", 1, 11), false, 0, 198, 155, 183, 18);
       lblLabelcontrol8 = UIFactory.getLabel( tpageTabtef.getGXPanel(), "Informação ao Cliente", 0, Integer.MAX_VALUE, UIFactory.getColor(1), UIFactory.getFont("Tahoma", 1, 11), false, 0, 198, 239, 165, 18);
       imgImagecontrol3 = UIFactory.getGXImage( tpageTabtef.getGXPanel(), context.GetImagePath( "ced77078-fd9f-4704-9f4f-66f070974d3d", "", context.GetTheme( )), 198, 66, 59, 59);
       tpageTabtransacoes = new GXTabPage(tctrlTabcontrol, "Transações", 5, 29, 905, 373, UIFactory.getColor( 220, 220, 220), UIFactory.getColor( 0, 0, 0), 0, 0);
       edtavParametrosdosistema = new GUIObjectString ( new GXEdit(256, "", UIFactory.getFont("Microsoft Sans Serif", 0, 11), 63, 10, 658, 26, tpageTabtransacoes.getGXPanel(), false, 2, GXTypeConstants.VARCHAR, false, true), tpageTabtransacoes.getGXPanel(), 63, 10, 658, 26, UIFactory.getColor(22), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 11), true, "AV20ParametrosDoSistema.gxTpr_Retornotefdms");
       ((GXEdit) edtavParametrosdosistema.getGXComponent()).setAlignment(0);
       edtavParametrosdosistema.addFocusListener(this);
       edtavParametrosdosistema.getGXComponent().setHelpId("HLP_TransacoesTEFPendentes.htm");
       // The five grid columns are bound by expressions that index the list with AV44GXV1, the
       // counter that E11V0C2 advances. The formats are "99/99/9999 99:99:99" for the date, "Z9"
       // for installments and card count, and "ZZZZZZZZ9.99" for the value.
       addSubfile(subGridpendencias = new GXSubfile(new TransacoesTEFPendentes_load12( this), new TransacoesTEFPendentes_flow12( this), false, new GXColumnDefinition[]{new GXColumnDefinition( new GUIObjectString ( new GXEdit(50, "", UIFactory.getFont("Microsoft Sans Serif", 0, 11), 10, 10, 389, 17, tpageTabtransacoes.getGXPanel(), false, 0, GXTypeConstants.VARCHAR,  false, false), null, 0, 0, 389, 21, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 11), true, "((SdtTransacoesPendentes_Item)AV28TransacoesPendentes.Item(AV44GXV1)).gxTpr_Cliente"), "Cliente", UIFactory.getColor(8), UIFactory.getColor(15), 389, UIFactory.getFont("Microsoft Sans Serif", 1, 11), true, true), new GXColumnDefinition( new GUIObjectDatetime ( new GXEdit(10, "99/99/9999 99:99:99", UIFactory.getFont("Microsoft Sans Serif", 0, 11), 10, 10, 147, 17, tpageTabtransacoes.getGXPanel(), false, 0, GXTypeConstants.DATETIME,  false, false), null, 0, 0, 147, 21, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 11), true, "((SdtTransacoesPendentes_Item)AV28TransacoesPendentes.Item(AV44GXV1)).gxTpr_Datahora"), "Data/Hora", UIFactory.getColor(8), UIFactory.getColor(15), 147, UIFactory.getFont("Microsoft Sans Serif", 1, 11), true, true), new GXColumnDefinition( new GUIObjectShort ( new GXEdit(2, "Z9", UIFactory.getFont("Microsoft Sans Serif", 0, 11), 10, 10, 91, 17, tpageTabtransacoes.getGXPanel(), false, 0, GXTypeConstants.NUMERIC,  false, false), null, 0, 0, 91, 21, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 11), true, "((SdtTransacoesPendentes_Item)AV28TransacoesPendentes.Item(AV44GXV1)).gxTpr_Parcelas"), "Parcelas", UIFactory.getColor(8), UIFactory.getColor(15), 91, UIFactory.getFont("Microsoft Sans Serif", 1, 11), true, true), new GXColumnDefinition( new GUIObjectDecimal2 ( new GXEdit(12, "ZZZZZZZZ9.99", UIFactory.getFont("Microsoft Sans Serif", 0, 11), 10, 10, 110, 17, tpageTabtransacoes.getGXPanel(), false, 0, GXTypeConstants.NUMERIC,  false, false), null, 0, 0, 110, 21, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 11), true, "((SdtTransacoesPendentes_Item)AV28TransacoesPendentes.Item(AV44GXV1)).gxTpr_Valor"), "Valor", UIFactory.getColor(8), UIFactory.getColor(15), 110, UIFactory.getFont("Microsoft Sans Serif", 1, 11), true, true), new GXColumnDefinition( new GUIObjectShort ( new GXEdit(2, "Z9", UIFactory.getFont("Microsoft Sans Serif", 0, 11), 10, 10, 102, 17, tpageTabtransacoes.getGXPanel(), false, 0, GXTypeConstants.NUMERIC,  false, false), null, 0, 0, 102, 21, UIFactory.getColor(5), UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 0, 11), true, "((SdtTransacoesPendentes_Item)AV28TransacoesPendentes.Item(AV44GXV1)).gxTpr_Nrocartoes"), "Nro Cartões", UIFactory.getColor(8), UIFactory.getColor(15), 102, UIFactory.getFont("Microsoft Sans Serif", 1, 11), true, true)}, 11, 23, tpageTabtransacoes.getGXPanel(), 15, 60, 888, 259, 21));
       subGridpendencias.addActionListener(this);
       subGridpendencias.addFocusListener(this);
       // Clicking a column header re-sorts the rows on screen. The next scan restores the DataHora
       // order.
       subGridpendencias.setSortOnClick(true);
       subGridpendencias.addItemListener(this);
       bttButtoncontrol3 = UIFactory.getGXButton( tpageTabtransacoes.getGXPanel(), "Atualizar", 739, 9, 76, 28, UIFactory.getFont("Microsoft Sans Serif", 0, 11));
       bttButtoncontrol3.setTooltip("Atualizar");
       bttButtoncontrol3.addActionListener(this);
       bttButtoncontrol3.setFiresEvents(false);
       bttButtoncontrol2 = UIFactory.getGXButton( tpageTabtransacoes.getGXPanel(), "Processar", 389, 335, 102, 36, UIFactory.getFont("Microsoft Sans Serif", 0, 11));
       bttButtoncontrol2.setTooltip("Processar");
       bttButtoncontrol2.addActionListener(this);
       bttButtoncontrol2.setFiresEvents(false);
       bttButtoncontrol1 = UIFactory.getGXButton( tpageTabtransacoes.getGXPanel(), "Sair", 499, 335, 102, 36, UIFactory.getFont("Microsoft Sans Serif", 0, 11));
       bttButtoncontrol1.setTooltip("Sair");
       bttButtoncontrol1.addActionListener(this);
       bttButtoncontrol1.setFiresEvents(false);
       lblLabelcontrol2 = UIFactory.getLabel( tpageTabtransacoes.getGXPanel(), "Local", 0, Integer.MAX_VALUE, UIFactory.getColor(8), UIFactory.getFont("Microsoft Sans Serif", 1, 11), false, 0, 15, 14, 41, 18);
       // Tab order runs through the message fields, the folder field, the grid, then Atualizar,
       // Processar and Sair.
       focusManager.setControlList(new IFocusableControl[] {edtavMensagemvendedor, edtavMensagemcliente, edtavParametrosdosistema, subGridpendencias, bttButtoncontrol3, bttButtoncontrol2, bttButtoncontrol1});
    }

    public override void setFocusFirst( )
    {
       this.setFocus(subGridpendencias, true);
    }

    public override void reloadDynamicLists( int id )
    {
    }

    /* Independent variables and subfile methods */
    protected void variablesToSubfile12( )
    {
    }

    protected void subfileToVariables12( )
    {
       // This is how events learn the selected row: the element's bound item becomes the
       // collection's CurrentItem, which E14V0C2 reads.
       AV28TransacoesPendentes.CurrentItem = (((subtransacoestefpendentes12)(GXSubfileElement)subGridpendencias.getCurrentElement())).getVcolItem();
    }

    public override void VariablesToControls( )
    {
       // After cleanup the controls may be gone, so the copy between controls and variables is
       // skipped once cleanedUp is set.
       if ( ! cleanedUp )
       {
         edtavMensagemvendedor.setValue( AV17MensagemVendedor );
         edtavMensagemcliente.setValue( AV16MensagemCliente );
         edtavParametrosdosistema.setValue( AV20ParametrosDoSistema.gxTpr_Retornotefdms );
       }
    }

    public override void ControlsToVariables( )
    {
       if ( ! cleanedUp )
       {
         AV17MensagemVendedor = edtavMensagemvendedor.getValue();
         // Each value is written back to its own field right after it is read.
         edtavMensagemvendedor.setValue( AV17MensagemVendedor );
         AV16MensagemCliente = edtavMensagemcliente.getValue();
         edtavMensagemcliente.setValue( AV16MensagemCliente );
         // The return folder is read back from its read-only field, so the value kept is the one
         // currently on screen.
         AV20ParametrosDoSistema.gxTpr_Retornotefdms = edtavParametrosdosistema.getValue();
       }
    }

    protected void eventNoLevelContext( )
    {
       this.ControlsToVariables();
    }

    /// <summary>
    /// Prepares an event that needs the grid row. If no valid row is selected, a new empty element
    /// stands in, and its item becomes CurrentItem.
    /// </summary>
    public override void eventLevelContext( )
    {
       this.ControlsToVariables();
       if ( subGridpendencias.inValidElement() )
       {
          subtransacoestefpendentes12 = (subtransacoestefpendentes12)subGridpendencias.getCurrentElement();
       }
       else
       {
          subtransacoestefpendentes12 = new subtransacoestefpendentes12();
       }
       subfileToVariables12();
    }

    /// <summary>
    /// Writes the row back and redraws it. It then refreshes the folder field and, if gx_BV12 is
    /// set, the whole grid.
    /// </summary>
    protected void eventLevelResetContext( )
    {
       variablesToSubfile12();
       subGridpendencias.refreshLineValue(subtransacoestefpendentes12);
       refreshSDT("Transacoespendentes");
       refreshSDT("Parametrosdosistema");
    }

    /* Load Subfile Methods */
    protected void reloadGridRow( )
    {
       // Same row binding as eventLevelContext, but without reading the other screen controls.
       if ( subGridpendencias.inValidElement() )
       {
          subtransacoestefpendentes12 = (subtransacoestefpendentes12)subGridpendencias.getCurrentElement();
       }
       else
       {
          subtransacoestefpendentes12 = new subtransacoestefpendentes12();
       }
       subfileToVariables12();
    }

    public override void actionEventDispatch( Object eventSource )
    {
       // Sair runs E15V0C2, Processar runs E14V0C2 and Atualizar runs E13V0C2.
       if ( bttButtoncontrol1.isEventSource(eventSource) ) {
          E15V0C2 ();
       }
       else if ( bttButtoncontrol2.isEventSource(eventSource) ) {
          E14V0C2 ();
       }
       else if ( bttButtoncontrol3.isEventSource(eventSource) ) {
          E13V0C2 ();
       }
    }

    public override void setCurrentGXCursor( Object eventSource )
    {
       if ( edtavMensagemvendedor.isEventSource(eventSource) ) {
          setGXCursor( edtavMensagemvendedor.getGXCursor() );
       }
       else if ( edtavMensagemcliente.isEventSource(eventSource) ) {
          setGXCursor( edtavMensagemcliente.getGXCursor() );
       }
       else if ( edtavParametrosdosistema.isEventSource(eventSource) ) {
          setGXCursor( edtavParametrosdosistema.getGXCursor() );
       }
    }

    public override void gotFocusEventDispatch( Object eventSource )
    {
    }

    public override void focusEventDispatch( Object eventSource )
    {
    }

    public override void updateAttributes( Object eventSource )
    {
       // Keeps the variable for a single edited field in step with the screen as the operator
       // types.
       if ( edtavMensagemvendedor.isEventSource(eventSource) ) {
          AV17MensagemVendedor = edtavMensagemvendedor.getValue();
       }
       else if ( edtavMensagemcliente.isEventSource(eventSource) ) {
          AV16MensagemCliente = edtavMensagemcliente.getValue();
       }
       else if ( edtavParametrosdosistema.isEventSource(eventSource) ) {
          AV20ParametrosDoSistema.gxTpr_Retornotefdms = edtavParametrosdosistema.getValue();
       }
    }

    public override void itemEventDispatch( Object eventSource )
    {
    }

    public override void mouseEventDispatch( Object eventSource ,
                                             int modifier )
    {
    }

    public override bool keyEventDispatch( Object eventSource ,
                                           int keyCode )
    {
       // Enter is handled by the base panel's triggerEventEnter. Any other key is reported as not
       // handled.
       if ( triggerEventEnter(eventSource, keyCode) )
       {
          return true ;
       }
       return false ;
    }

    public override bool contextItemDispatch( Object eventSource ,
                                              String action )
    {
       return false ;
    }

    public override bool menuActionPerformed( string action )
    {
       return false ;
    }

    public  void refreshArray( string array )
    {
    }

    public void refreshSDT( string name )
    {
       // Both list and parameter refreshes update the folder field. Any other name only reaches
       // the grid check below.
       if ( ( name.Equals("Transacoespendentes") ) || ( name.Equals("Parametrosdosistema") ) )
       {
          edtavParametrosdosistema.setValue( AV20ParametrosDoSistema.gxTpr_Retornotefdms );
       }
       if ( gx_BV12 )
       {
          // The flag is cleared before the redraw, so a second call with no new change does not
          // redraw again.
          gx_BV12 = false ;
          subGridpendencias.refreshKeep();
       }
    }

    public override void cleanup( )
    {
       if ( ! exitExecuted )
       {
          // exitExecuted makes runLoad_load12 return at once from then on, so no rows are loaded
          // after the panel starts closing.
          exitExecuted = true;
       }
       stopThreads();
       CloseOpenCursors();
       com.genexus.Application.cleanup(base.context, this, remoteHandle);
       base.cleanup();
       // Only a panel started as the main program closes connections. An embedded one leaves them
       // to its caller.
       if ( IsMain )
       {
          context.CloseConnections();
       }
    }

    protected void CloseOpenCursors( )
    {
    }

    public override void initialize( )
    {
       // All fields start empty or freshly built, so S112 and S122 never meet a null collection,
       // file or parameter item.
       subtransacoestefpendentes12 = new subtransacoestefpendentes12();
       cV17MensagemVendedor = "";
       cV16MensagemCliente = "";
       cV50GXV90K = "";
       AV24TextoLog = "";
       AV51Pgmname = "";
       AV11ChrSepDecimaisTEF = "";
       AV28TransacoesPendentes = new GxObjectCollection( context, "TransacoesPendentes.Item", "BeltaroDMSTEF", "SdtTransacoesPendentes_Item", "GeneXus.Programs");
       AV27TransacaoPendente = new SdtTransacoesPendentes_Item(context);
       AV8ArqXMLChamadaTEF = "";
       AV23SolicitacaoTEF = new SdtSolicitacaoTEF(context);
       AV32ArquivoPendencia = new GxFile("");
       AV12Diretorio = new GxDirectory("");
       AV52GXV2 = new GxFileCollection();
       AV6ArquivoSol = new GxFile("");
       AV54GXV4 = new GxFileCollection();
       AV56GXV6 = new GxFileCollection();
       AV19NomArquivo = "";
       AV5ArquivoRet = new GxFile("");
       GXt_char1 = "";
       AV10AuxDataHora = "";
       AV30AuxData = DateTime.MinValue;
       AV15InfoPagamento = new GxObjectCollection( context, "InfoPagamento.InfoPagamentoItem", "BeltaroDMSTEF", "SdtInfoPagamento_InfoPagamentoItem", "GeneXus.Programs");
       AV37InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
       AV33Cartao = new SdtDadosCartao(context);
       AV7ArquivoTXT = "";
       AV18Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
       AV25TextoOperador = "";
       AV17MensagemVendedor = "";
       AV16MensagemCliente = "";
       AV26TipoDeErro = "";
       AV31MensagemAdicUsuario = "";
       reloadDynamicLists(0);
       // AV51Pgmname is the bracketed prefix of every log line this panel writes.
       AV51Pgmname = "TransacoesTEFPendentes";
       AV51Pgmname = "TransacoesTEFPendentes";
       context.Gx_err = 0;
       // The folder field is shown but disabled. The value can only come from the parameters
       // passed to execute.
       edtavParametrosdosistema.setEnabled( 0 );
    }

    /// <summary>
    /// Adapter that lets the grid ask the panel for its rows. Each call is forwarded to the
    /// matching *12 method of the panel.
    /// </summary>
    public class TransacoesTEFPendentes_load12 : GXLoadProducer
    {
       private transacoestefpendentes _sf ;

       public TransacoesTEFPendentes_load12( transacoestefpendentes uType )
       {
          _sf = uType;
       }

       public override void loadToBuffer( )
       {
          _sf.loadToBuffer12();
       }

       public override void runLoad( )
       {
          // When the panel window is already disposed, no load is attempted.
          if ( ! UIFactory.isDisposed(_sf.getIPanel()) )
          {
             _sf.runLoad_load12();
          }
       }

       public override void closeCursors( )
       {
          _sf.closeCursors12();
       }

    }

    /// <summary>
    /// Adapter that forwards each grid flow callback to the panel's matching *_flow12 method.
    /// refreshScreen goes to VariablesToControls instead.
    /// </summary>
    public class TransacoesTEFPendentes_flow12 : GXSubfileFlow
    {
       private transacoestefpendentes _sf ;

       public TransacoesTEFPendentes_flow12( transacoestefpendentes uType )
       {
          _sf = uType;
       }

       public bool isLoadAtStartup( )
       {
          return _sf.isLoadAtStartup_flow12();
       }

       public void autoRefresh( GXSubfile subfile ,
                                bool loadedFirstTime )
       {
          _sf.autoRefresh_flow12(subfile, loadedFirstTime);
       }

       public bool getSearch( )
       {
          return _sf.getSearch_flow12();
       }

       public void resetSubfileConditions( )
       {
          _sf.resetSubfileConditions_flow12();
       }

       public void resetSearchConditions( bool defaults )
       {
          _sf.resetSearchConditions_flow12(defaults);
       }

       public GXSubfileElement getNewSubfileElement( )
       {
          return _sf.getNewSubfileElement_flow12();
       }

       public void refreshScreen( )
       {
          _sf.VariablesToControls();
       }

       public bool getSearch( GXSubfileElement subfileElement )
       {
          return _sf.getSearch_flow12(subfileElement);
       }

       public void setConditionalColor( GUIObject comp ,
                                        GXSubfileElement element )
       {
          _sf.setConditionalColor_flow12(comp, element);
       }

       public bool getNoaccept( int col ,
                                GXSubfileElement element ,
                                bool enabled )
       {
          return _sf.getNoaccept_flow12(col, element, enabled);
       }

       public void refresh( )
       {
          _sf.refresh_flow12();
       }

    }

    /// <summary>
    /// Loop counters for the folder scans (GXV3, GXV5, GXV7), the card loop (GXV8), the confirm and
    /// print loops (GXV9, GXV10), and the undo and warning loops (GXV11, GXV12).
    /// </summary>
    private int AV53GXV3 ;
    private int AV55GXV5 ;
    private int AV57GXV7 ;
    private int AV58GXV8 ;
    private int AV59GXV9 ;
    private int AV60GXV10 ;
    private int AV61GXV11 ;
    private int AV62GXV12 ;
    private short AV36Ind ;
    private short AV44GXV1 ;
    private short AV39QuantidadeCartoes ;
    private short AV21Retorno ;
    private String AV51Pgmname ;
    /// <summary>
    /// Snapshots of the seller message, customer message and return folder from the last grid load.
    /// autoRefresh_flow12 compares against them.
    /// </summary>
    private String cV17MensagemVendedor ;
    private String cV16MensagemCliente ;
    private String cV50GXV90K ;
    private String AV24TextoLog ;
    private String AV11ChrSepDecimaisTEF ;
    private String GXt_char1 ;
    private String AV10AuxDataHora ;
    private String AV26TipoDeErro ;
    private DateTime AV30AuxData ;
    /// <summary>
    /// Set only for the duration of GXRefreshCommand.
    /// </summary>
    private bool gxIsRefreshing ;
    /// <summary>
    /// Once set, every subroutine and event checks this flag after each nested call and returns at
    /// once.
    /// </summary>
    private bool returnInSub ;
    private bool AV22RetornoOk ;
    /// <summary>
    /// Set whenever AV28TransacoesPendentes changes, and cleared by refreshSDT after the grid
    /// redraw.
    /// </summary>
    private bool gx_BV12 ;
    private bool AV29TrnProcessada ;
    private bool AV35ErroStatusTransacao ;
    private bool AV38MultiplosCartoes ;
    private bool AV40ContinuaRecebimento ;
    private bool AV9AtualizaValor ;
    private bool AV13GerarConfirmacaoTEF ;
    private bool AV14GerarNaoConfirmacaoTEF ;
    private String AV8ArqXMLChamadaTEF ;
    private String AV19NomArquivo ;
    private String AV7ArquivoTXT ;
    private String AV25TextoOperador ;
    private String AV17MensagemVendedor ;
    private String AV16MensagemCliente ;
    private String AV31MensagemAdicUsuario ;
    protected IGxContext context ;
    protected bool IsMain ;
    /// <summary>
    /// A single argument array that every external call shares. Each call overwrites it, so its
    /// outputs must be read back before the next call.
    /// </summary>
    protected object[] args ;
    private GXPanel GXPanel1 ;
    private GXTabControl tctrlTabcontrol ;
    private GXTabPage tpageTabtef ;
    private GUIObjectString edtavMensagemvendedor ;
    private GUIObjectString edtavMensagemcliente ;
    private ILabel lblLabelcontrol5 ;
    private ILabel lblLabelcontrol8 ;
    private IGXImage imgImagecontrol3 ;
    private GXTabPage tpageTabtransacoes ;
    private GUIObjectString edtavParametrosdosistema ;
    private GXSubfile subGridpendencias ;
    private IGXButton bttButtoncontrol3 ;
    private IGXButton bttButtoncontrol2 ;
    private IGXButton bttButtoncontrol1 ;
    private ILabel lblLabelcontrol2 ;
    [ObjectCollection(ItemType=typeof( SdtInfoPagamento_InfoPagamentoItem ))]
    private IGxCollection AV15InfoPagamento ;
    [ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
    private IGxCollection AV18Messages ;
    [ObjectCollection(ItemType=typeof( SdtTransacoesPendentes_Item ))]
    private IGxCollection AV28TransacoesPendentes ;
    /// <summary>
    /// The ".tmp" marker beside the request being processed. It is created in E14V0C2 and deleted
    /// there or in S132.
    /// </summary>
    private GxFile AV32ArquivoPendencia ;
    private GxFile AV6ArquivoSol ;
    private GxFile AV5ArquivoRet ;
    private GxDirectory AV12Diretorio ;
    private GxFileCollection AV52GXV2 ;
    private GxFileCollection AV54GXV4 ;
    private GxFileCollection AV56GXV6 ;
    private SdtDadosCartao AV33Cartao ;
    private SdtInfoPagamento_InfoPagamentoItem AV37InfoPagamentoItem ;
    private SdtParametrosDoSistema AV20ParametrosDoSistema ;
    private SdtSolicitacaoTEF AV23SolicitacaoTEF ;
    private SdtTransacoesPendentes_Item AV27TransacaoPendente ;
    private SdtParametrosDoSistema aP0_ParametrosDoSistema ;
    /// <summary>
    /// The grid row element currently bound to events. loadToBuffer12 swaps it out temporarily and
    /// restores it afterwards.
    /// </summary>
    private subtransacoestefpendentes12 subtransacoestefpendentes12 = null;
  }

}
