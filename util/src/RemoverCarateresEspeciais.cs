/*
 * Normalizes a text by replacing accented Latin letters with their plain base letters and
 * stripping standalone accent marks, optionally also stripping single and double quotes. Callers
 * pass the text and a flag to execute, executeUdp or executeSubmit. Each stores them in fields,
 * resets the error code through initialize, and runs executePrivate, which rewrites the text one
 * replacement at a time and then calls cleanup. The constructor used sets IsMain, which decides
 * whether cleanup closes the context's connections.
 */
using System;
using System.Threading;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	/// <summary>
	/// Adds nothing beyond passing the remote handle and model context to its base constructor.
	/// </summary>
	public class removercarateresespeciais_wrapper : GXJWin
	{
		public removercarateresespeciais_wrapper( int remoteHandle ,  ModelContext context ) : base( remoteHandle ,  context )
		{
		}
	}

	public class removercarateresespeciais : GXWinProcedure
	{
		/// <summary>
		/// Creates its own GxContext with loaded data stores and the default theme; IsMain set to
		/// true makes cleanup close this context's connections.
		/// </summary>
		public removercarateresespeciais( int remoteHandle ,
		                                  ModelContext context ) :base(remoteHandle,context)
		{
			IsMain = true;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(this.context);
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public removercarateresespeciais( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Runs inside a context supplied by the caller; IsMain set to false keeps cleanup from
		/// closing that context's connections.
		/// </summary>
		public removercarateresespeciais( IGxContext context ) :base( -1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public removercarateresespeciais( IGxContext context ,
		                                  int remoteHandle ,
		                                  ModelContext modelContext ) :base( remoteHandle, modelContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Synchronous entry point: the result comes back through the out parameter only after
		/// executePrivate, including its cleanup, has finished.
		/// </summary>
		public void execute( string aP0_TextoOriginal ,
		                     bool aP1_ChamadaLog ,
		                     out string aP2_TextoAlterado )
		{
			this.AV8TextoOriginal = aP0_TextoOriginal;
			this.AV10ChamadaLog = aP1_ChamadaLog;
			this.AV9TextoAlterado = "" ;
			initialize();
			executePrivate();
			aP2_TextoAlterado=this.AV9TextoAlterado;
		}

		/// <summary>
		/// Performs the same run as execute but returns the converted text instead of using an out
		/// parameter.
		/// </summary>
		public string executeUdp( string aP0_TextoOriginal ,
		                          bool aP1_ChamadaLog )
		{
			this.AV8TextoOriginal = aP0_TextoOriginal;
			this.AV10ChamadaLog = aP1_ChamadaLog;
			this.AV9TextoAlterado = "" ;
			initialize();
			executePrivate();
			aP2_TextoAlterado=this.AV9TextoAlterado;
			return AV9TextoAlterado ;
		}

		/// <summary>
		/// Copies the inputs onto a separate instance whose context takes this one's submit
		/// configuration, queues its conversion on a thread-pool thread, and returns without
		/// waiting for it.
		/// </summary>
		public void executeSubmit( string aP0_TextoOriginal ,
		                           bool aP1_ChamadaLog ,
		                           out string aP2_TextoAlterado )
		{
			removercarateresespeciais objremovercarateresespeciais;
			objremovercarateresespeciais = new removercarateresespeciais();
			objremovercarateresespeciais.AV8TextoOriginal = aP0_TextoOriginal;
			objremovercarateresespeciais.AV10ChamadaLog = aP1_ChamadaLog;
			objremovercarateresespeciais.AV9TextoAlterado = "" ;
			objremovercarateresespeciais.context.SetSubmitInitialConfig(context);
			objremovercarateresespeciais.initialize();
			ThreadPool.QueueUserWorkItem( new WaitCallback( executePrivateCatch), objremovercarateresespeciais);
			aP2_TextoAlterado=this.AV9TextoAlterado;
		}

		/// <summary>
		/// Thread-pool callback that writes any exception from the queued run to the event log
		/// under "Design" and then rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((removercarateresespeciais)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			// Uppercase and lowercase letters need separate replacements because each call matches
			// exactly one character; for example, "Ação" becomes "Acao" through the ç-to-c and
			// ã-to-a steps.
			AV9TextoAlterado = AV8TextoOriginal;
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Á", "A");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "À", "A");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Â", "A");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ã", "A");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ä", "A");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "É", "E");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "È", "E");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ê", "E");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ë", "E");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Í", "I");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ì", "I");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Î", "I");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ï", "I");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ó", "O");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ò", "O");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ô", "O");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Õ", "O");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ö", "O");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ú", "U");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ù", "U");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Û", "U");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ü", "U");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ç", "C");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "Ñ", "N");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "á", "a");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "à", "a");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "â", "a");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ã", "a");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ä", "a");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "é", "e");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "è", "e");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ê", "e");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ë", "e");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "í", "i");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ì", "i");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "î", "i");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ï", "i");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ó", "o");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ò", "o");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ô", "o");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "õ", "o");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ö", "o");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ú", "u");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ù", "u");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "û", "u");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ü", "u");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ç", "c");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "ñ", "n");
			// Quotes are stripped only when the flag is false: input 'Ação' becomes Acao, while
			// with the flag true it becomes 'Acao'.
			if ( ! AV10ChamadaLog )
			{
				AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "\'", "");
				AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "\"", "");
			}
			// These spacing accent marks are removed after the letter replacements, so they only
			// affect marks standing on their own, not accented letters, which are already replaced
			// by this point.
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "´", "");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "`", "");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "^", "");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "~", "");
			AV9TextoAlterado = StringUtil.StringReplace( AV9TextoAlterado, "¨", "");
			// Every entry point reaches this call, so each conversion ends by closing cursors,
			// closing connections when IsMain is true, and calling exitApplication.
			cleanup();
		}

		public override  int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		public override  void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected  void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets the context error code to zero; every entry point calls this before
		/// executePrivate runs.
		/// </summary>
		public override  void initialize( )
		{
			context.Gx_err = 0;
		}

		/// <summary>
		/// Caller's flag; when true, single and double quotes stay in the output.
		/// </summary>
		private  bool AV10ChamadaLog ;
		private  string AV8TextoOriginal ;
		private  string AV9TextoAlterado ;
		private  string aP2_TextoAlterado ;
	}

}
