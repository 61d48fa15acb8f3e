/*
 * Reads the status of a Bematech printer (Marca 0), turns the code into a description, logs both
 * through gerarlog and hands the code back. execute returns the code through an out parameter, and
 * executeUdp returns it as its return value. Both reset AV11Retorno to 0 and call initialize
 * before executePrivate. For any other Marca nothing is read, so the result stays 0. executeSubmit
 * queues the run on a fresh instance on a thread pool thread.
 */
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Metadata;
using GeneXus.Windows;
using System;
using System.Xml.Serialization;
using System.Web.Services;
using System.Threading;
using GeneXus.Programs;
using System.Drawing.Printing;
using System.Drawing.Imaging;
namespace GeneXus.Programs
{
	public class verificarstatusimpressora_wrapper : GXJWin
	{
		public verificarstatusimpressora_wrapper(int hnd, com.genexus.ModelContext jContext) : base (hnd, jContext)
		{
		}
	}
	public class verificarstatusimpressora : GXWinProcedure
	{
		/// <summary>
		/// Raw status code from le_status, cast to short; it stays 0 when the printer is not a
		/// Bematech.
		/// </summary>
		short AV11Retorno ;
		string AV17Pgmname ;
		string AV13TextoOpcional ;
		string AV12TextoLog ;
		string AV14DescrRetorno ;
		/// <summary>
		/// When this is set, executePrivate cleans up and returns right after S111, skipping the
		/// log line.
		/// </summary>
		bool returnInSub;
		SdtBematechNaofiscal AV9DllBematech ;
		Object[] args ;
		/// <summary>
		/// Copy of the result kept by executeUdp.
		/// </summary>
		short aP2_Retorno ;
		SdtImpressora AV10Impressora ;
		public verificarstatusimpressora( int hnd ,
										  com.genexus.ModelContext jContext ) : base(hnd, jContext)
		{
			this.IsMain = true;
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public verificarstatusimpressora( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			this.IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public verificarstatusimpressora( IGxContext context ) : base(-1, null)
		{
			this.context = context;
			IsMain = false;
		}

		public verificarstatusimpressora( IGxContext context ,
										  int hnd,
										  com.genexus.ModelContext jContext) : base(hnd, jContext)
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_TextoOpcional ,
							 SdtImpressora aP1_Impressora ,
							 out short aP2_Retorno )
		{
			this.AV13TextoOpcional = aP0_TextoOpcional;
			this.AV10Impressora = aP1_Impressora;
			this.AV11Retorno = 0 ;
			initialize();
			executePrivate();
			aP2_Retorno=this.AV11Retorno;
		}

		/// <summary>
		/// Performs the same run as execute but returns the status code instead of writing an out
		/// parameter.
		/// </summary>
		public short executeUdp( string aP0_TextoOpcional ,
								 SdtImpressora aP1_Impressora )
		{
			this.AV13TextoOpcional = aP0_TextoOpcional;
			this.AV10Impressora = aP1_Impressora;
			this.AV11Retorno = 0 ;
			initialize();
			executePrivate();
			aP2_Retorno=this.AV11Retorno;
			return AV11Retorno ;
		}

		/// <summary>
		/// The new instance gets its own context seeded from this one and is initialized before
		/// queueing, so only executePrivate runs on the pool thread.
		/// </summary>
		public void executeSubmit( string aP0_TextoOpcional ,
								   SdtImpressora aP1_Impressora ,
								   out short aP2_Retorno )
		{
			verificarstatusimpressora objverificarstatusimpressora;
			objverificarstatusimpressora = new verificarstatusimpressora();
			objverificarstatusimpressora.AV13TextoOpcional = aP0_TextoOpcional;
			objverificarstatusimpressora.AV10Impressora = aP1_Impressora;
			objverificarstatusimpressora.AV11Retorno = 0 ;
			objverificarstatusimpressora.context.SetSubmitInitialConfig(context);
			objverificarstatusimpressora.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objverificarstatusimpressora);
			aP2_Retorno=this.AV11Retorno;
		}

		/// <summary>
		/// Logs background exceptions under Design and rethrows them.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((verificarstatusimpressora)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			if ( AV10Impressora.gxTpr_Marca == 0 )
			{
				AV11Retorno = (short)(AV9DllBematech.le_status());
				// S111 must run before the log line is built because it fills AV14DescrRetorno
				// from the code just read.
				S111 ();
				if (returnInSub)
				{
					cleanup();
					return;
				}
				AV12TextoLog = "[" + AV17Pgmname + "]:";
				// With optional text X and code 9, the line becomes [VerificarStatusImpressora]:
				// (X) - Status da impressora = 9 [Tampa aberta]. With blank text, the (X) - part
				// is left out.
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV13TextoOpcional)) )
				{
					AV12TextoLog = StringUtil.Trim( AV12TextoLog) + " (" + StringUtil.Trim( AV13TextoOpcional) + ") -";
				}
				AV12TextoLog = StringUtil.Trim( AV12TextoLog) + " Status da impressora = " + StringUtil.Trim( StringUtil.Str( AV11Retorno, 4, 0)) + " [" + StringUtil.Trim( AV14DescrRetorno) + "]";
				args = new Object[] {AV12TextoLog} ;
				ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
				if ( (args != null) && (args.Length == 1 )) {
				}
			}
			else
			{
				if ( AV10Impressora.gxTpr_Marca == 1 )
				{
				}
				else
				{
					if ( AV10Impressora.gxTpr_Marca == 2 )
					{
					}
				}
			}
			cleanup();
		}

		/// <summary>
		/// Maps a status code to its Portuguese description by exact match. Codes 24 and 144 share
		/// one text and 40 and 68 share another. Any unlisted code leaves the description empty,
		/// which gives [] in the log.
		/// </summary>
		protected void S111( )
		{
			AV14DescrRetorno = "";
			if ( AV11Retorno == 0 )
			{
				AV14DescrRetorno = "Erro de comunicação/OFFLINE/sem papel";
			}
			else
			{
				if ( AV11Retorno == 5 )
				{
					AV14DescrRetorno = "Impressora com pouco papel";
				}
				else
				{
					if ( AV11Retorno == 9 )
					{
						AV14DescrRetorno = "Tampa aberta";
					}
					else
					{
						if ( AV11Retorno == 24 )
						{
							AV14DescrRetorno = "Impressora ONLINE e/ou pouco papel";
						}
						else
						{
							if ( AV11Retorno == 32 )
							{
								AV14DescrRetorno = "Impressora sem papel";
							}
							else
							{
								if ( AV11Retorno == 40 )
								{
									AV14DescrRetorno = "Erro de comunicação/OFFLINE";
								}
								else
								{
									if ( AV11Retorno == 68 )
									{
										AV14DescrRetorno = "Erro de comunicação/OFFLINE";
									}
									else
									{
										if ( AV11Retorno == 79 )
										{
											AV14DescrRetorno = "Impressora OFFLINE";
										}
										else
										{
											if ( AV11Retorno == 144 )
											{
												AV14DescrRetorno = "Impressora ONLINE e/ou pouco papel";
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
		}

		/// <summary>
		/// Connections are closed only when this instance owns its context (IsMain);
		/// exitApplication runs in every case.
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

		public override void initialize( )
		{
			AV9DllBematech = new SdtBematechNaofiscal( context);
			AV12TextoLog = "";
			AV17Pgmname = "";
			AV14DescrRetorno = "";
			/* GeneXus formulas. */
			AV17Pgmname = "VerificarStatusImpressora";
			AV17Pgmname = "VerificarStatusImpressora";
			context.Gx_err = 0;
		}

	}

}
