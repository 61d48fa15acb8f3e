/*
 * Writes a text file that returns the results of one or more card (TEF) payment transactions, one
 * "Key|Value" line per field that is filled in. A caller passes system parameters, a collection of
 * payment items and the name of the XML file that requested the transaction; the procedure derives
 * the output file name from that XML name, opens it and walks the collection in order. Each
 * non-blank field of each item becomes one record, and items after the first get a numbered suffix
 * on every key. Start and end messages, per-card summaries and open failures go to the shared log
 * through the gerarlog procedure, and cleanup ends the run.
 */
using System;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Windows;
using com.genexus;
namespace GeneXus.Programs {
   /// <summary>
   /// Procedure class; it runs synchronously through execute or on a thread-pool thread through
   /// executeSubmit, and it keeps all working state in instance fields that execute and initialize
   /// set up before each run.
   /// </summary>
   public class criararquivoretornotrntef : GXWinProcedure
   {
      /// <summary>
      /// Used when the procedure is the program's entry point. It builds its own context and loads
      /// the data stores into it, so IsMain is true and cleanup closes the connections.
      /// </summary>
      public criararquivoretornotrntef( int hnd ,
                                        ModelContext jContext ) : base(hnd , jContext)
      {
         // IsMain decides in cleanup whether this instance owns, and so must close, the
         // connections of its context.
         IsMain = true;
         context = new GeneXus.Application.GxContext();
         // The data stores must be loaded into the new context before any work that uses it.
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Parameterless form, also used by executeSubmit to create a separate instance for
      /// background runs. Like the entry-point form, it owns a fresh context.
      /// </summary>
      public criararquivoretornotrntef( )
      {
         /* Constructor for non modal type procedure */
         context = new GeneXus.Application.GxContext();
         // Loads the data stores before IsMain and the theme are set; nothing in between depends
         // on them.
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Used when another program calls this procedure and shares its context. IsMain is false, so
      /// cleanup leaves the caller's connections open.
      /// </summary>
      public criararquivoretornotrntef( IGxContext context ) : base(-1 , null)
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Same as the shared-context form, but it also passes the window handle and model context to
      /// the base class.
      /// </summary>
      public criararquivoretornotrntef( IGxContext context ,
                                        int hnd ,
                                        ModelContext jContext ) : base(hnd , jContext)
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Nothing to release; every resource is closed in S111 or cleanup.
      /// </summary>
      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry point. The three arguments are kept in fields before initialize runs,
      /// and the whole file is written before the call returns. Results go only to the file and the
      /// log; nothing is returned.
      /// </summary>
      public void execute( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                           GeneXus.Utils.IGxCollection aP1_InfoPagamento ,
                           string aP2_ArqXMLChamadaTEF )
      {
         // Keeps a reference to the caller's parameters; the field is read only to pick the amount
         // format for the default manager.
         this.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
         this.AV10InfoPagamento = aP1_InfoPagamento;
         this.AV9ArqXMLChamadaTEF = aP2_ArqXMLChamadaTEF;
         // initialize must run before executePrivate because it sets AV21Pgmname, the prefix of
         // every log line, and a fresh item object; without it the prefixes would be empty.
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Asynchronous entry point. It fills a new instance with the arguments and the caller's
      /// submit settings, then queues that instance on the thread pool and returns at once, so the
      /// caller gets no sign of when or whether the file was written.
      /// </summary>
      public void executeSubmit( SdtParametrosDoSistema aP0_ParametrosDoSistema ,
                                 GeneXus.Utils.IGxCollection aP1_InfoPagamento ,
                                 string aP2_ArqXMLChamadaTEF )
      {
         criararquivoretornotrntef objcriararquivoretornotrntef;
         // A separate instance is used so the queued work has its own fields and context and does
         // not share state with the calling object.
         objcriararquivoretornotrntef = new criararquivoretornotrntef();
         objcriararquivoretornotrntef.AV11ParametrosDoSistema = aP0_ParametrosDoSistema;
         objcriararquivoretornotrntef.AV10InfoPagamento = aP1_InfoPagamento;
         objcriararquivoretornotrntef.AV9ArqXMLChamadaTEF = aP2_ArqXMLChamadaTEF;
         // Copies the caller's submit configuration into the new instance's context before it runs
         // on another thread.
         objcriararquivoretornotrntef.context.SetSubmitInitialConfig(context);
         // As in execute, initialize comes before the run so the log prefix and item object are
         // set.
         objcriararquivoretornotrntef.initialize();
         // The new instance is passed as the thread-pool state; executePrivateCatch casts it back
         // and runs it. The delegate itself is bound to this object, but the work runs on the new
         // one.
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objcriararquivoretornotrntef);
      }

      /// <summary>
      /// Thread-pool callback. Any exception from the run is written to the event log under
      /// "Design" and then rethrown on the worker thread.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((criararquivoretornotrntef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Records the exception before it leaves the callback, because no caller is waiting on
            // this thread to catch it.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Logs a start message, writes the file in S111, logs an end message and calls cleanup. If
      /// returnInSub is set the end message is skipped, but cleanup still runs on both paths.
      /// </summary>
      private void executePrivate( )
      {
         // The log text is built in the AV13TextoLog field and passed through args, the same
         // pattern used for every log call in this class.
         AV13TextoLog = "[" + AV21Pgmname + "]: Início - Criando arquivo de retorno da transação";
         args = new Object[] {AV13TextoLog} ;
         // Calls gerarlog by reflection: it loads the "util" assembly, builds the class with this
         // context, handle and model context, and calls execute with args.
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext }, "execute", args);
         // S111 does all the file work; it signals an early exit only through returnInSub.
         S111 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         // This end message is logged even when the file could not be opened, because S111 reports
         // that case itself and returns normally.
         AV13TextoLog = "[" + AV21Pgmname + "]: Fim - Arquivo de retorno criado";
         args = new Object[] {AV13TextoLog} ;
         ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext }, "execute", args);
         // cleanup closes the connections only for an owning instance and then calls
         // exitApplication.
         cleanup();
      }

      /// <summary>
      /// Builds the return file. The output name comes from montarnomearquivoretornotef, using the
      /// XML call file name. A failed open is reported to the user and the log. Otherwise each
      /// payment item is written as key lines in a fixed order, numbered keys separate the items,
      /// and the file is closed at the end.
      /// </summary>
      protected void S111( )
      {
         /* 'CRIARARQUIVOS' Routine */
         new GeneXus.Programs.montarnomearquivoretornotef(context ,remoteHandle ,jContext ).execute(  AV9ArqXMLChamadaTEF, out  AV8ArqTXTRetornoTEF) ;
         // Opens the derived file for delimited writing with "," as the delimiter. A non-zero
         // return code means the file could not be opened.
         AV12Retorno = context.FileIOInstance.dfwopen( AV8ArqTXTRetornoTEF,",", "", 0, "");
         // On failure nothing is written and dfwclose is not called. Only the open's return code
         // is tested; the later write codes are stored in AV12Retorno and then overwritten.
         if ( (AV12Retorno!=0) )
         {
            // The message is first shown to the user unprefixed; it is then reused with the
            // program name and "ERRO = " for the log.
            AV13TextoLog = "Erro ao criar o arquivo \"" + StringUtil.Trim( AV8ArqTXTRetornoTEF) + "\".";
            GXutil.msg( this, AV13TextoLog);
            AV13TextoLog = "[" + AV21Pgmname + "]: ERRO = " + AV13TextoLog;
            args = new Object[] {AV13TextoLog} ;
            ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext }, "execute", args);
         }
         else
         {
            // Key suffix. It stays empty for the first item, so a single-item file has plain keys
            // such as "NumeroNSU".
            AV17IndCar = "";
            /* Start For Each Line */
            AV15Indice = 1;
            // Ensures that QuantidadeCartoes is written only once, after the first item, when
            // there are several items.
            AV18ImprimeNumeroCartoes = false;
            // 1-based loop index into the collection; items are read with Item(index) from 1 to
            // Count. An empty collection gives a file that is opened and closed with no lines.
            AV22GXV1 = 1;
            while ( AV22GXV1 <= AV10InfoPagamento.Count )
            {
               // The current item is cast to the payment item type; the rest of the loop body
               // reads only from this reference.
               AV16InfoPagamentoItem = ((SdtInfoPagamento_InfoPagamentoItem)AV10InfoPagamento.Item(AV22GXV1));
               // Every field follows the same pattern: if the trimmed value is blank, no line is
               // written; otherwise dfwptxt writes "Key" + suffix + "|" + trimmed value and
               // dfwnext ends the record. For example, NSU "123" on the second item gives
               // "NumeroNSU_02|123".
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Tipotransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "TipoTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Tipotransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigotipotransacaotef), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoTipoTransacaoTEF" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigotipotransacaotef), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Identificacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "Identificacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Identificacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Statustransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "StatusTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Statustransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Textooperador), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "TextoOperador" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Textooperador), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numeronsu), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NumeroNSU" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numeronsu), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numerocupom), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NumeroCupom" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numerocupom), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigotransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigotransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoAutorizacaoTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numerodocumentotransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NumeroDocumentoTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numerodocumentotransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "TipoOperacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Tipooperacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Datatransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "DataTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Datatransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Horatransacao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "HoraTransacao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Horatransacao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Finaliza), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "Finaliza" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Finaliza), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // The quantity is numeric and is formatted as a 3-wide string, so the trimmed text
               // (for example "0") is never blank and this line is written for every item.
               if ( StringUtil.StrCmp(StringUtil.Trim( StringUtil.Str( AV16InfoPagamentoItem.gxTpr_Quantidadeparcelas, 3, 0)), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "QuantidadeParcelas" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV16InfoPagamentoItem.gxTpr_Quantidadeparcelas, 3, 0)), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Textocliente), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "TextoCliente" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Textocliente), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Nomeadministradora), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NomeAdministradora" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Nomeadministradora), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Nomerede), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NomeRede" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Nomerede), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // Amount fields take two paths. With the SITEF manager the raw text is written
               // unchanged. Otherwise the text is parsed and written with two decimals.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valorformapagamento), "") != 0 )
               {
                  // The comparison is exact and untrimmed, so the manager value must be exactly
                  // "SITEF" to keep the raw text.
                  if ( StringUtil.StrCmp(AV11ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorFormaPagamento" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valorformapagamento), 0);
                  }
                  else
                  {
                     // A value with neither '.' nor ',' is taken as whole cents. For example,
                     // "1234" parses to 1234 and is divided by 100, giving 12.34.
                     if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valorformapagamento, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valorformapagamento, ",", 1) == 0 ) )
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valorformapagamento, ".")/ 100;
                     }
                     else
                     {
                        // A value that already contains a separator is parsed with '.' as the
                        // decimal point and is not scaled. For example, "12.34" stays 12.34.
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valorformapagamento, ".");
                     }
                     // The value is formatted at width 10 with 2 decimals and then trimmed, so
                     // 12.34 is written as "ValorFormaPagamento|12.34", and 5 as "5.00".
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorFormaPagamento" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  }
                  // dfwnext runs once after either branch, so both formats end as a single record.
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // Same SITEF-or-parsed handling as the payment amount, applied to the original
               // value.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valororiginal), "") != 0 )
               {
                  if ( StringUtil.StrCmp(AV11ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorOriginal" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valororiginal), 0);
                  }
                  else
                  {
                     // A value without separators is whole cents here too; "500" becomes 5.00.
                     if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valororiginal, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valororiginal, ",", 1) == 0 ) )
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valororiginal, ".")/ 100;
                     }
                     else
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valororiginal, ".");
                     }
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorOriginal" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  }
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valorsaque), "") != 0 )
               {
                  if ( StringUtil.StrCmp(AV11ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorSaque" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valorsaque), 0);
                  }
                  else
                  {
                     if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valorsaque, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valorsaque, ",", 1) == 0 ) )
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valorsaque, ".")/ 100;
                     }
                     else
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valorsaque, ".");
                     }
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorSaque" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  }
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valordesconto), "") != 0 )
               {
                  if ( StringUtil.StrCmp(AV11ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "SITEF") == 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorDesconto" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valordesconto), 0);
                  }
                  else
                  {
                     if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valordesconto, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Valordesconto, ",", 1) == 0 ) )
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valordesconto, ".")/ 100;
                     }
                     else
                     {
                        AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Valordesconto, ".");
                     }
                     AV12Retorno = context.FileIOInstance.dfwptxt( "ValorDesconto" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  }
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // Cheque, down-payment and final amounts come from the additional-information
               // object. They are always parsed and formatted with two decimals, whatever the
               // manager setting.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorcheque), "") != 0 )
               {
                  // Same cents rule: "2500" becomes 25.00, while "25.00" is read as written.
                  if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorcheque, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorcheque, ",", 1) == 0 ) )
                  {
                     AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorcheque, ".")/ 100;
                  }
                  else
                  {
                     AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorcheque, ".");
                  }
                  AV12Retorno = context.FileIOInstance.dfwptxt( "ValorCheque" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada), "") != 0 )
               {
                  if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada, ",", 1) == 0 ) )
                  {
                     AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada, ".")/ 100;
                  }
                  else
                  {
                     AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorentrada, ".");
                  }
                  AV12Retorno = context.FileIOInstance.dfwptxt( "ValorEntrada" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal), "") != 0 )
               {
                  if ( ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal, ".", 1) == 0 ) && ( StringUtil.StringSearch( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal, ",", 1) == 0 ) )
                  {
                     AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal, ".")/ 100;
                  }
                  else
                  {
                     AV14Valor = NumberUtil.Val( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Valorfinal, ".");
                  }
                  AV12Retorno = context.FileIOInstance.dfwptxt( "ValorFinal" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.Str( AV14Valor, 10, 2)), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // BoolToStr always yields a non-blank text for a boolean, so the cancellation flag
               // is written for every item.
               if ( StringUtil.StrCmp(StringUtil.Trim( StringUtil.BoolToStr( AV16InfoPagamentoItem.gxTpr_Cancelamentotef)), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CancelamentoTEF" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( StringUtil.BoolToStr( AV16InfoPagamentoItem.gxTpr_Cancelamentotef)), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // A description line is written only when its code line was written. A description
               // with a blank code is left out.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeira), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoBandeira" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeira), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
                  // Nested inside the code check, so DescricaoBandeira is written only after
                  // CodigoBandeira.
                  if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeira), "") != 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "DescricaoBandeira" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeira), 0);
                     AV12Retorno = context.FileIOInstance.dfwnext();
                  }
               }
               // Same code-then-description rule for the network brand.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirarede), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoBandeiraRede" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirarede), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
                  if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeirarede), "") != 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "DescricaoBandeiraRede" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeirarede), 0);
                     AV12Retorno = context.FileIOInstance.dfwnext();
                  }
               }
               // Same code-then-description rule for the third-party brand.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeiraterceiro), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoBandeiraTerceiro" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeiraterceiro), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
                  if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeiraterceiro), "") != 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "DescricaoBandeiraTerceiro" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeiraterceiro), 0);
                     AV12Retorno = context.FileIOInstance.dfwnext();
                  }
               }
               // Same code-then-description rule for the third-party network.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoredeterceiro), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoRedeTerceiro" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoredeterceiro), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
                  if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoredeterceiro), "") != 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "DescricaoRedeTerceiro" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoredeterceiro), 0);
                     AV12Retorno = context.FileIOInstance.dfwnext();
                  }
               }
               // Same code-then-description rule for the network product.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoprodutorede), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoProdutoRede" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigoprodutorede), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
                  if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoprodutorede), "") != 0 )
                  {
                     AV12Retorno = context.FileIOInstance.dfwptxt( "DescricaoProdutoRede" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaoprodutorede), 0);
                     AV12Retorno = context.FileIOInstance.dfwnext();
                  }
               }
               // The control number is written alone; it is also shown in the NSU log line below.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NumeroControleRede" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // Logs the card number (AV15Indice before it is incremented) and the raw,
               // untrimmed-format original value. The log text does not depend on the SITEF
               // setting.
               AV13TextoLog = "[" + AV21Pgmname + "]: Dados Retornados do cartão de número: [ " + StringUtil.Trim( StringUtil.Str( AV15Indice, 4, 0)) + " ] | Valor: [R$ " + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Valororiginal) + " ]";
               args = new Object[] {AV13TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext }, "execute", args);
               // Each identifier is left-padded with zeros to 12 characters for the log only. For
               // example, NSU "123" is logged as "000000000123". The file keeps the unpadded
               // values.
               AV13TextoLog = "[" + AV21Pgmname + "]: Verificando NSU: NumeroNSU = [" + StringUtil.PadL( StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Numeronsu), 12, "0") + "] - NumeroControleRede = [" + StringUtil.PadL( StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontrolerede), 12, "0") + "] - CodigoAutorizacaoTransacao = [" + StringUtil.PadL( StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Codigoautorizacaotransacao), 12, "0") + "]";
               args = new Object[] {AV13TextoLog} ;
               ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new Object[] {context ,remoteHandle ,jContext }, "execute", args);
               // These fields are written after the log lines, but they still belong to the
               // current item and use the same suffix.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigotefterceiro), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoTEFTerceiro" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigotefterceiro), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Cnpjredeadquirente), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CNPJRedeAdquirente" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Cnpjredeadquirente), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontroleredeadicional), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NumeroControleRedeAdicional" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocontroleredeadicional), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // Card number and expiry are written as given, like the other text fields.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NumeroCartao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Numerocartao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "VencimentoCartao" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Vencimentocartao), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // The Sefaz brand code and description are checked separately, so either one can
               // appear without the other.
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirasefaz), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "CodigoBandeiraSefaz" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Codigobandeirasefaz), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeirasefaz), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "DescricaoBandeiraSefaz" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Descricaobandeirasefaz), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               if ( StringUtil.StrCmp(StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomeportador), "") != 0 )
               {
                  AV12Retorno = context.FileIOInstance.dfwptxt( "NomePortador" + StringUtil.Trim( AV17IndCar) + "|" + StringUtil.Trim( AV16InfoPagamentoItem.gxTpr_Dtef_informacoesadic.gxTpr_Nomeportador), 0);
                  AV12Retorno = context.FileIOInstance.dfwnext();
               }
               // Suffixes and the card count are used only when the collection has more than one
               // item. With a single item the keys stay plain and QuantidadeCartoes is not
               // written.
               if ( AV10InfoPagamento.Count > 1 )
               {
                  // The flag makes the count appear exactly once, right after the first item's
                  // fields.
                  if ( ! ( AV18ImprimeNumeroCartoes ) )
                  {
                     // The count has no suffix. For three items it is written as
                     // "QuantidadeCartoes|3", between the first item's lines and the "_02" lines.
                     AV12Retorno = context.FileIOInstance.dfwptxt( "QuantidadeCartoes|" + StringUtil.Trim( StringUtil.Str( AV10InfoPagamento.Count, 9, 0)), 0);
                     AV12Retorno = context.FileIOInstance.dfwnext();
                     AV18ImprimeNumeroCartoes = true;
                  }
                  // Moves the card number on for the next item; it is a short, so it counts up to
                  // 32767.
                  AV15Indice = (short)(AV15Indice+1);
                  // Builds the next suffix as "_" plus the number zero-padded to two digits: 2
                  // gives "_02" and 10 gives "_10". It is also computed after the last item, but
                  // it is not used then.
                  AV17IndCar = "_" + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( AV15Indice, 4, 0)), 2, "0");
               }
               // Advances to the next collection item; the loop ends when the index passes Count.
               AV22GXV1 = AV22GXV1+1;
            }
            /* End For Each Line */
            AV12Retorno = context.FileIOInstance.dfwclose();
         }
      }

      /// <summary>
      /// Output type required by the base report/procedure class.
      /// </summary>
      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Runs at the end of every executePrivate path. It closes cursors, closes connections only
      /// when this instance owns its context, and then calls exitApplication.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         // A caller that passed its own context keeps its connections, because IsMain is false in
         // that case.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      /// <summary>
      /// No cursors are opened by this procedure, so there is nothing to close.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets the working fields before a run. It leaves the three argument fields alone, which
      /// is why execute and executeSubmit can set them first.
      /// </summary>
      public override void initialize( )
      {
         AV13TextoLog = "";
         AV21Pgmname = "";
         AV8ArqTXTRetornoTEF = "";
         AV17IndCar = "";
         // A fresh item object bound to the current context. Each loop pass replaces it with the
         // collection's item.
         AV16InfoPagamentoItem = new SdtInfoPagamento_InfoPagamentoItem(context);
         // Program name used as the "[...]" prefix of every log line.
         AV21Pgmname = "CriarArquivoRetornoTrnTEF";
         AV21Pgmname = "CriarArquivoRetornoTrnTEF";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      /// <summary>
      /// Return code of the last file operation; only the dfwopen result is tested.
      /// </summary>
      private short AV12Retorno ;
      /// <summary>
      /// 1-based card number; it drives both the log text and the key suffix.
      /// </summary>
      private short AV15Indice ;
      /// <summary>
      /// 1-based loop index over AV10InfoPagamento.
      /// </summary>
      private int AV22GXV1 ;
      /// <summary>
      /// Parsed amount for the current field; it is reused for each amount and overwritten before
      /// every write.
      /// </summary>
      private decimal AV14Valor ;
      private string AV21Pgmname ;
      /// <summary>
      /// Early-exit flag checked by executePrivate after S111; initialize does not reset it.
      /// </summary>
      private bool returnInSub ;
      /// <summary>
      /// Set after QuantidadeCartoes is written so it is not repeated for later items.
      /// </summary>
      private bool AV18ImprimeNumeroCartoes ;
      /// <summary>
      /// Name of the XML call file; it is used only to derive the output file name.
      /// </summary>
      private string AV9ArqXMLChamadaTEF ;
      private string AV13TextoLog ;
      /// <summary>
      /// Output file name returned by montarnomearquivoretornotef and used for dfwopen and the
      /// error message.
      /// </summary>
      private string AV8ArqTXTRetornoTEF ;
      /// <summary>
      /// Key suffix: empty for the first item, then "_02", "_03" and so on when there are several
      /// items.
      /// </summary>
      private string AV17IndCar ;
      /// <summary>
      /// Argument array for the reflective gerarlog calls; it is rebuilt before each call.
      /// </summary>
      private Object[] args ;
      /// <summary>
      /// Payment items supplied by the caller; they are read in order, and the collection is not
      /// changed.
      /// </summary>
      [ObjectCollection(ItemType=typeof( SdtInfoPagamento_InfoPagamentoItem ))]
      private GeneXus.Utils.IGxCollection AV10InfoPagamento ;
      private SdtInfoPagamento_InfoPagamentoItem AV16InfoPagamentoItem ;
      /// <summary>
      /// System parameters; only the default manager value is read, to choose the amount format.
      /// </summary>
      private SdtParametrosDoSistema AV11ParametrosDoSistema ;
   }

   /// <summary>
   /// Window wrapper that passes the handle and model context to the GXJWin base and adds no
   /// behavior.
   /// </summary>
   public class criararquivoretornotrntef_wrapper : GeneXus.Windows.GXJWin
   {
      public criararquivoretornotrntef_wrapper(int hnd, com.genexus.ModelContext jContext) : base ( hnd, jContext)
      {
      }	
   }

}
