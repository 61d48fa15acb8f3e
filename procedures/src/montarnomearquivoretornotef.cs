/*
 * Derives the path of the TEF return text file from the path of the XML call file. It prefixes the
 * file name with "retornotef_" and lowercases the whole path, and it logs the input and the result
 * through gerarlog, which is loaded by name from the util assembly. The file name comes from a
 * GxFile whose Source is set to the input path. Only the file-name part gets the prefix: the
 * directory keeps its position, and the extension is not changed here. initialize must run before
 * executePrivate because it creates that GxFile and sets the program name used in the log lines.
 */
using System;
using System.Drawing.Printing;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class montarnomearquivoretornotef_wrapper : GeneXus.Windows.GXJWin
   {
      public montarnomearquivoretornotef_wrapper( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
      }
   }
   /// <summary>
   /// Fields carry one call's input path, derived path and log text, so each concurrent call needs
   /// its own instance.
   /// </summary>
   public class montarnomearquivoretornotef : GeneXus.Windows.GXWinProcedure
   {
      public montarnomearquivoretornotef( int hnd ,	com.genexus.ModelContext jContext) : base ( hnd, jContext )
      {
         IsMain = true ;
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public montarnomearquivoretornotef( )
      {
         context = new GeneXus.Application.GxContext() ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme( "GeneXusXEv2") ;
      }

      public montarnomearquivoretornotef( GeneXus.Application.IGxContext context ) : base (-1,null )
      {
         this.context = context;
         IsMain = false;
      }
      
      public montarnomearquivoretornotef( GeneXus.Application.IGxContext context ,
                           int hnd ,
                           com.genexus.ModelContext jContext)
         : base ( hnd, jContext )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry point. The derived path comes back through the out parameter.
      /// </summary>
      public void execute( string aP0_ArqXMLChamadaTEF ,
                           out string aP1_ArqTXTRetornoTEF )
      {
         this.AV10ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         this.AV8ArqTXTRetornoTEF = "" ;
         initialize();
         executePrivate();
         aP1_ArqTXTRetornoTEF=this.AV8ArqTXTRetornoTEF;
      }

      /// <summary>
      /// Same as execute, but returns the derived path directly.
      /// </summary>
      public string executeUdp( string aP0_ArqXMLChamadaTEF )
      {
         this.AV10ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         this.AV8ArqTXTRetornoTEF = "" ;
         initialize();
         executePrivate();
         aP1_ArqTXTRetornoTEF=this.AV8ArqTXTRetornoTEF;
         return AV8ArqTXTRetornoTEF ;
      }

      /// <summary>
      /// Queues the work on a pool thread with a fresh instance. The out value is taken from this
      /// instance immediately after queuing.
      /// </summary>
      public void executeSubmit( string aP0_ArqXMLChamadaTEF ,
                                 out string aP1_ArqTXTRetornoTEF )
      {
         montarnomearquivoretornotef objmontarnomearquivoretornotef;
         objmontarnomearquivoretornotef = new montarnomearquivoretornotef();
         objmontarnomearquivoretornotef.AV10ArqXMLChamadaTEF = aP0_ArqXMLChamadaTEF;
         objmontarnomearquivoretornotef.AV8ArqTXTRetornoTEF = "" ;
         objmontarnomearquivoretornotef.context.SetSubmitInitialConfig(context);
         objmontarnomearquivoretornotef.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objmontarnomearquivoretornotef);
         aP1_ArqTXTRetornoTEF=this.AV8ArqTXTRetornoTEF;
      }

      /// <summary>
      /// Logs exceptions from the queued run to the event log and throws them again.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((montarnomearquivoretornotef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Trim only removes outer spaces of each piece, so the text inside the brackets is kept,
         // for example "[MontarNomeArquivoRetornoTEF]: Início - ArqXMLChamadaTEF =
         // [c:\tef\a.xml]".
         AV11TextoLog = StringUtil.Trim( "[" + AV14Pgmname + "]: Início - ArqXMLChamadaTEF = [") + StringUtil.Trim( AV10ArqXMLChamadaTEF) + StringUtil.Trim( "]") ;
         args = new object[] {AV11TextoLog} ;
         GeneXus.Metadata.ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,remoteHandle, jContext}, "execute", args);
         // Setting Source lets GetName return the file-name part of the input path, which is then
         // the text replaced below.
         AV9Arquivo.Source = AV10ArqXMLChamadaTEF;
         // For example, c:\TEF\Chamada.xml becomes c:\tef\retornotef_chamada.xml. The case of the
         // directory changes as well.
         AV8ArqTXTRetornoTEF = StringUtil.Lower( StringUtil.StringReplace( AV10ArqXMLChamadaTEF, AV9Arquivo.GetName(), "retornotef_" + AV9Arquivo.GetName( ))) ;
         AV11TextoLog = StringUtil.Trim( "[" + AV14Pgmname + "]: Fim - ArqTXTRetornoTEF = [") + StringUtil.Trim( AV8ArqTXTRetornoTEF) + StringUtil.Trim( "]") ;
         args = new object[] {AV11TextoLog} ;
         GeneXus.Metadata.ClassLoader.Execute("util","GeneXus.Programs.gerarlog", new object[] {context ,remoteHandle, jContext}, "execute", args);
         this.cleanup();
      }

      public override int getOutputType( )
      {
         return GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      public override void cleanup( )
      {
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
      /// Creates the GxFile used in executePrivate. Without this call, AV9Arquivo would be null
      /// when its Source is set.
      /// </summary>
      public override void initialize( )
      {
         AV11TextoLog = "" ;
         AV14Pgmname = "" ;
         AV9Arquivo = new GxFile( "") ;
         /* GeneXus formulas. */
         AV14Pgmname = "MontarNomeArquivoRetornoTEF";
         AV14Pgmname = "MontarNomeArquivoRetornoTEF";
         context.Gx_err = 0;
      }

      private string AV14Pgmname ;
      private string AV10ArqXMLChamadaTEF ;
      private string AV8ArqTXTRetornoTEF ;
      private string AV11TextoLog ;
      private object[] args ;
      private string aP1_ArqTXTRetornoTEF ;
      private GxFile AV9Arquivo ;
      
   }

}
