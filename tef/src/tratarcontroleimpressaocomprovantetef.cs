/*
 * Creates, checks or deletes a control file named after a TEF identification with the .imp
 * extension, placed in the backup directory taken from the system parameters. It acts only when
 * the default manager is D_TEF_DLL. TipoCtrl 0 writes the file and sets Status true on success, 1
 * sets Status to whether the file exists, and 2 removes the file. Helper procedures such as
 * gerarlog and concatenapath are called by name through ClassLoader, and their outputs are read
 * back from the args array. The subroutine S111 signals failure through returnInSub, which makes
 * executePrivate skip its final log line.
 */
namespace GeneXus.Programs {
   using System;
   using System.Threading;
   using GeneXus.Procedure;
   using GeneXus.Application;
   using GeneXus.Metadata;
   using GeneXus.Utils;
   using GeneXus.Data;
   using GeneXus.Windows;
   public class tratarcontroleimpressaocomprovantetef_wrapper : GeneXus.Windows.GXJWin
   {
      public tratarcontroleimpressaocomprovantetef_wrapper( int hnd ,
                                                             com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
      }

   }

   public class tratarcontroleimpressaocomprovantetef : GeneXus.Windows.GXWinProcedure
   {
      /// <summary>
      /// The two constructors without an IGxContext create and own a context, so cleanup closes its
      /// connections. The two that receive a context reuse the caller's and leave it open.
      /// </summary>
      public tratarcontroleimpressaocomprovantetef( int hnd ,
                                                    com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
         IsMain = true ;
         context = new GxContext() ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public tratarcontroleimpressaocomprovantetef( )
      {
         context = new GxContext() ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public tratarcontroleimpressaocomprovantetef( IGxContext context ) : base( -1, null)
      {
         this.context = context;
         IsMain = false;
      }

      public tratarcontroleimpressaocomprovantetef( IGxContext context ,
                                                    int hnd ,
                                                    com.genexus.ModelContext jContext ) : base( hnd, jContext)
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// TipoCtrl selects the action: 0 creates the file, 1 checks it and 2 deletes it. Status
      /// starts false and is set only by a successful create or by the check.
      /// </summary>
      public void execute( short aP0_TipoCtrl ,
                           SdtParametrosDoSistema aP1_ParametrosDoSistema ,
                           string aP2_IdentificacaoTEF ,
                           out bool aP3_Status )
      {
         this.AV17TipoCtrl = aP0_TipoCtrl;
         this.AV12ParametrosDoSistema = aP1_ParametrosDoSistema;
         this.AV9IdentificacaoTEF = aP2_IdentificacaoTEF;
         this.AV14Status = false ;
         initialize();
         executePrivate();
         aP3_Status=this.AV14Status;
      }

      public bool executeUdp( short aP0_TipoCtrl ,
                              SdtParametrosDoSistema aP1_ParametrosDoSistema ,
                              string aP2_IdentificacaoTEF )
      {
         this.AV17TipoCtrl = aP0_TipoCtrl;
         this.AV12ParametrosDoSistema = aP1_ParametrosDoSistema;
         this.AV9IdentificacaoTEF = aP2_IdentificacaoTEF;
         this.AV14Status = false ;
         initialize();
         executePrivate();
         aP3_Status=this.AV14Status;
         return AV14Status ;
      }

      public void executeSubmit( short aP0_TipoCtrl ,
                                 SdtParametrosDoSistema aP1_ParametrosDoSistema ,
                                 string aP2_IdentificacaoTEF ,
                                 out bool aP3_Status )
      {
         tratarcontroleimpressaocomprovantetef objtratarcontroleimpressaocomprovantetef;
         objtratarcontroleimpressaocomprovantetef = new tratarcontroleimpressaocomprovantetef();
         objtratarcontroleimpressaocomprovantetef.AV17TipoCtrl = aP0_TipoCtrl;
         objtratarcontroleimpressaocomprovantetef.AV12ParametrosDoSistema = aP1_ParametrosDoSistema;
         objtratarcontroleimpressaocomprovantetef.AV9IdentificacaoTEF = aP2_IdentificacaoTEF;
         objtratarcontroleimpressaocomprovantetef.AV14Status = false ;
         objtratarcontroleimpressaocomprovantetef.context.SetSubmitInitialConfig(context);
         objtratarcontroleimpressaocomprovantetef.initialize();
         // The queued instance runs executePrivate on a pool thread with its own context, after
         // this method has returned.
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objtratarcontroleimpressaocomprovantetef);
         aP3_Status=this.AV14Status;
      }

      /// <summary>
      /// Exceptions from the queued run are saved to the event log under the Design source and then
      /// rethrown on the pool thread.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((tratarcontroleimpressaocomprovantetef)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         AV14Status = false ;
         // For any manager other than D_TEF_DLL, the procedure returns at once with Status false
         // and writes no log.
         if ( StringUtil.StrCmp(AV12ParametrosDoSistema.gxTpr_Gerenciadorpadrao, "D_TEF_DLL") != 0 )
         {
            cleanup();
            return  ;
         }
         // The start log names the action through the ctrlimpressao domain description of TipoCtrl
         // and shows the bare file name, before the backup directory is added.
         AV16TextoLog = "["+AV21Pgmname+"]: Inicio - "+StringUtil.Trim( AV12ParametrosDoSistema.gxTpr_Gerenciadorpadrao)+" - "+gxdomainctrlimpressao.getDescription(context,AV17TipoCtrl)+" ["+StringUtil.Trim( AV9IdentificacaoTEF)+".imp]" ;
         args = new Object[] {AV16TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
         // The file name is the trimmed TEF identification plus .imp; for example, "123 " becomes
         // "123.imp".
         AV11NomArquivo = StringUtil.Trim( AV9IdentificacaoTEF)+".imp" ;
         GXt_char1 = AV11NomArquivo;
         // concatenapath receives the trimmed backup directory, the name and an output slot preset
         // to the name. Its result is taken from args[2] only if args still holds three entries;
         // otherwise the bare name is kept.
         args = new Object[] {StringUtil.Trim( AV12ParametrosDoSistema.gxTpr_Diretoriostef.gxTpr_Backup), AV11NomArquivo, GXt_char1} ;
         ClassLoader.Execute("util", "GeneXus.Programs.concatenapath", new Object[] {context, remoteHandle, jContext}, "execute", args);
         if ( ( args != null ) && ( args.Length == 3 ) )
         {
            GXt_char1 = (string)(args[2]);
         }
         AV11NomArquivo = GXt_char1;
         AV16TextoLog = "["+AV21Pgmname+"]: Arquivo = ["+StringUtil.Trim( AV11NomArquivo)+"]" ;
         args = new Object[] {AV16TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
         // Values other than 0, 1 and 2 run no subroutine, so the procedure ends with Status
         // false.
         if ( AV17TipoCtrl == 0 )
         {
            /* Execute user subroutine: 'CRIAR.ARQUIVO' */
            S111 ();
            // S111 sets returnInSub on a failed open or close. The early return skips the final
            // log line and leaves Status false.
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            // Status becomes true only when the file was opened and closed without error.
            AV14Status = true ;
         }
         else if ( AV17TipoCtrl == 1 )
         {
            /* Execute user subroutine: 'VERIFICAR.ARQUIVO' */
            S121 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         else if ( AV17TipoCtrl == 2 )
         {
            /* Execute user subroutine: 'EXCLUIR.ARQUIVO' */
            S131 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         // The final log records Status: true after a create, the existence result after a check,
         // and false after a delete.
         AV16TextoLog = "["+AV21Pgmname+"]: Fim - Status = "+StringUtil.BoolToStr( AV14Status) ;
         args = new Object[] {AV16TextoLog} ;
         ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
         cleanup();
      }

      /// <summary>
      /// Creates the file with the delimited-file writer using a comma delimiter, writes the single
      /// field INICIADO, ends the record and closes the file.
      /// </summary>
      protected void S111( )
      {
         /* 'CRIAR.ARQUIVO' Routine */
         AV13Retorno = context.FileIOInstance.dfwopen( AV11NomArquivo, ",", "", 0, "");
         // A non-zero result from dfwopen means the file could not be opened. The error is shown,
         // added to AV10Messages and logged, no text is written, and Status stays false.
         if ( AV13Retorno != 0 )
         {
            args = new Object[] {false} ;
            ClassLoader.Execute("util", "GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext}, "execute", args);
            AV15TextoErro = "Erro ao criar o arquivo \""+AV11NomArquivo+"\"." ;
            GXUtil.msg( this, AV15TextoErro);
            AV18TipoErro = "ERRO" ;
            // gerarmensageminconsistencia receives the type, the value 1, the text and the current
            // message list. The updated list is taken back from args[3] only when four entries
            // remain.
            args = new Object[] {"ERRO", (short)1, AV15TextoErro, AV10Messages} ;
            ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args);
            if ( ( args != null ) && ( args.Length == 4 ) )
            {
               AV10Messages = (IGxCollection)(args[3]);
            }
            AV16TextoLog = "["+AV21Pgmname+"]: "+AV18TipoErro+" = "+AV15TextoErro ;
            args = new Object[] {AV16TextoLog} ;
            ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
            returnInSub = true;
         }
         else
         {
            AV13Retorno = context.FileIOInstance.dfwptxt("INICIADO",0);
            AV13Retorno = context.FileIOInstance.dfwnext();
            AV13Retorno = context.FileIOInstance.dfwclose();
            // A failed close is reported as a save error, through the same message, list, log and
            // Status steps as an open failure.
            if ( AV13Retorno != 0 )
            {
               args = new Object[] {false} ;
               ClassLoader.Execute("util", "GeneXus.Programs.travardestravarteclado", new Object[] {context, remoteHandle, jContext}, "execute", args);
               AV15TextoErro = "Erro ao salvar o arquivo \""+AV11NomArquivo+"\"." ;
               GXUtil.msg( this, AV15TextoErro);
               AV18TipoErro = "ERRO" ;
               args = new Object[] {"ERRO", (short)1, AV15TextoErro, AV10Messages} ;
               ClassLoader.Execute("util", "GeneXus.Programs.gerarmensageminconsistencia", new Object[] {context, remoteHandle, jContext}, "execute", args);
               if ( ( args != null ) && ( args.Length == 4 ) )
               {
                  AV10Messages = (IGxCollection)(args[3]);
               }
               AV16TextoLog = "["+AV21Pgmname+"]: "+AV18TipoErro+" = "+AV15TextoErro ;
               args = new Object[] {AV16TextoLog} ;
               ClassLoader.Execute("util", "GeneXus.Programs.gerarlog", new Object[] {context, remoteHandle, jContext}, "execute", args);
               returnInSub = true;
            }
         }
      }

      /// <summary>
      /// Sets Status to whether the file exists at the built path; nothing is created or removed.
      /// </summary>
      protected void S121( )
      {
         /* 'VERIFICAR.ARQUIVO' Routine */
         AV8Arquivo.Source = AV11NomArquivo;
         AV14Status = AV8Arquivo.Exists();
      }

      /// <summary>
      /// Deletes the file only if it exists, so a missing file raises no error. Status stays false
      /// and returnInSub is not set.
      /// </summary>
      protected void S131( )
      {
         /* 'EXCLUIR.ARQUIVO' Routine */
         AV8Arquivo.Source = AV11NomArquivo;
         if ( AV8Arquivo.Exists( ) )
         {
            AV8Arquivo.Delete();
         }
      }

      public override int getOutputType( )
      {
         return GxReportUtils.OUTPUT_RVIEWER_DLL;
      }

      /// <summary>
      /// Every exit from executePrivate passes through here. Connections are closed only for an
      /// instance that created its own context, and then exitApplication runs.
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
      /// Must run before executePrivate, because it creates the file handle used by S121 and S131,
      /// the empty message list that S111 fills, and the program name used in every log prefix.
      /// </summary>
      public override void initialize( )
      {
         AV16TextoLog = "" ;
         AV21Pgmname = "" ;
         AV11NomArquivo = "" ;
         GXt_char1 = "" ;
         AV15TextoErro = "" ;
         AV18TipoErro = "" ;
         AV10Messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
         AV8Arquivo = new GxFile("");
         /* GeneXus formulas. */
         AV21Pgmname = "TratarControleImpressaoComprovanteTEF";
         AV21Pgmname = "TratarControleImpressaoComprovanteTEF";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Collects the error messages built by S111; the list belongs to this run and is not passed
      /// back to the caller.
      /// </summary>
      [ObjectCollection(ItemType=typeof( SdtMessages_Message ))]
      private IGxCollection AV10Messages ;
      private short AV17TipoCtrl ;
      private short AV13Retorno ;
      private string AV21Pgmname ;
      private string AV11NomArquivo ;
      private string GXt_char1 ;
      private string AV18TipoErro ;
      private bool AV14Status ;
      /// <summary>
      /// Set by S111 to tell executePrivate to stop right after the subroutine returns.
      /// </summary>
      private bool returnInSub ;
      private string AV9IdentificacaoTEF ;
      private string AV16TextoLog ;
      private string AV15TextoErro ;
      private Object[] args ;
      private bool aP3_Status ;
      private GxFile AV8Arquivo ;
      private SdtParametrosDoSistema AV12ParametrosDoSistema ;
   }

}
