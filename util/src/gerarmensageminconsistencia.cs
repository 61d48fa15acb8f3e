/*
 * Builds one message from an Id, a Type and a Description and appends it to a caller's messages
 * collection, then hands that collection back through the ref parameter. execute copies its
 * arguments into fields, initialize only clears the error code, and executePrivate creates the
 * message, adds it and calls cleanup. The fields must therefore be set before executePrivate runs.
 */
using System;
using com.genexus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Windows;
namespace GeneXus.Programs
{
	/// <summary>
	/// Adds a message (Id, Type, Description) to the messages collection; callers stop on Id "ERRO".
	/// </summary>
	public class gerarmensageminconsistencia : GXWinProcedure
	{
		/// <summary>
		/// The two constructors that build their own GxContext mark the procedure as main, so
		/// cleanup closes that context's connections. The two that take an IGxContext share the
		/// caller's context and leave its connections open.
		/// </summary>
		public gerarmensageminconsistencia( int remoteHandle ,
		            ModelContext context )
			: base( remoteHandle , context )
		{
			IsMain = true ;
			this.context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( this.context ) ;
			this.context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerarmensageminconsistencia( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context ) ;
			IsMain = true ;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public gerarmensageminconsistencia( IGxContext context )
			: base( -1 , null )
		{
			this.context = context;
			IsMain = false;
		}

		public gerarmensageminconsistencia( IGxContext context , int remoteHandle ,
		            ModelContext contextPar )
			: base( remoteHandle , contextPar )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_Id ,
		                     short aP1_Type ,
		                     string aP2_Description ,
		                     ref IGxCollection aP3_Messages )
		{
			this.AV8Id = aP0_Id;
			this.AV9Type = aP1_Type;
			this.AV10Description = aP2_Description;
			this.AV11Messages = aP3_Messages;
			initialize();
			executePrivate();
			// The reference written back is the same one received, now holding the extra message.
			aP3_Messages=this.AV11Messages;
		}

		void executePrivate( )
		{
			AV12Message = new SdtMessages_Message(context);
			AV12Message.gxTpr_Id = AV8Id;
			AV12Message.gxTpr_Type = AV9Type;
			AV12Message.gxTpr_Description = AV10Description;
			// A null collection reaches this call unchecked and throws NullReferenceException.
			AV11Messages.Add(AV12Message, 0);
			cleanup();
		}

		public override int getOutputType( )
		{
			return GxReportUtils.OUTPUT_RVIEWER_DLL;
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

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

		private string AV8Id ;
		private short AV9Type ;
		private string AV10Description ;
		private IGxCollection AV11Messages ;
		private SdtMessages_Message AV12Message ;
	}

}
