// Stand-in for the GeneXus runtime: the procedure bases, the class loader that runs an object by
// its assembly and class name, and the message boxes, written from the project's callers.
using System;
using System.Linq;
using System.Reflection;
using GeneXus.Application;

namespace com.genexus
{
	public partial class ModelContext
	{
		public ModelContext( )
		{
		}

		public ModelContext( java.lang.Class type )
		{
			Type = type;
		}

		public java.lang.Class Type { get; }

		// The last text shown on the status bar; the window part shows it on the open window.
		public static string LastStatus { get; private set; } = "";
		public static event Action<string> StatusShown;

		public void msgStatus( string text )
		{
			LastStatus = text ?? "";
			StatusShown?.Invoke( LastStatus );
		}
	}

	public static partial class GXutil
	{
		// When set (by a test), it answers a message or confirmation instead of a window: it gets the
		// text and returns the answer to a confirmation.
		public static Func<string, bool> Answer;

		public static bool Confirmed { get; private set; }

		public static void msg( object owner, string text )
		{
			if ( Answer != null )
			{
				Answer( text );
				return;
			}
			System.Windows.Forms.MessageBox.Show( text ?? "", Title( owner ) );
		}

		public static void confirm( object owner, string text, bool defaultYes )
		{
			if ( Answer != null )
			{
				Confirmed = Answer( text );
				return;
			}
			var buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
			var first = defaultYes ? System.Windows.Forms.MessageBoxDefaultButton.Button1 : System.Windows.Forms.MessageBoxDefaultButton.Button2;
			Confirmed = System.Windows.Forms.MessageBox.Show( text ?? "", Title( owner ), buttons, System.Windows.Forms.MessageBoxIcon.Question, first ) == System.Windows.Forms.DialogResult.Yes;
		}

		static string Title( object owner ) => owner == null ? "" : owner.GetType().Name;

		public static int strcmp( string a, string b ) => GeneXus.Utils.StringUtil.StrCmp( a, b );
	}
}

namespace java.lang
{
	public class Class
	{
		public System.Type Type { get; }

		Class( System.Type type )
		{
			Type = type;
		}

		public static Class FromType( System.Type type ) => new Class( type );
	}
}

namespace GeneXus.Windows
{
	public partial class GXWinProcedure
	{
		public GXWinProcedure( )
		{
		}

		public GXWinProcedure( int remoteHandle, com.genexus.ModelContext context )
		{
			this.remoteHandle = remoteHandle;
			jContext = context;
		}

		public bool IsMain { get; set; }
		public IGxContext context;
		public int remoteHandle { get; } = -1;
		public com.genexus.ModelContext jContext { get; }

		public virtual void initialize( )
		{
		}

		public virtual void cleanup( )
		{
		}

		public virtual int getOutputType( ) => GeneXus.Procedure.GxReportUtils.OUTPUT_RVIEWER_DLL;

		// A procedure here always runs inside the program that called it, so ending it does not end
		// the process.
		public void exitApplication( )
		{
		}
	}

	public class GXJWin
	{
		public GXJWin( int remoteHandle, com.genexus.ModelContext context )
		{
		}
	}
}

namespace GeneXus.Procedure
{
	public static class GxReportUtils
	{
		public const int OUTPUT_RVIEWER_DLL = 1;
	}
}

namespace GeneXus.Data.NTier
{
	// The program has no database: loading the data stores only checks the context.
	public static class DataStoreUtil
	{
		public static void LoadDataStores( IGxContext context )
		{
			if ( context == null )
			{
				throw new ArgumentNullException( nameof( context ) );
			}
		}
	}
}

namespace GeneXus.Configuration
{
	public static class Config
	{
		public static string ConfigFileName { get; set; } = "";
	}
}

namespace GeneXus.Metadata
{
	public static class ClassLoader
	{
		public static object GetInstance( string assemblyName, string className, object[] constructorArgs )
		{
			Type type = Assembly.Load( assemblyName ).GetType( className, true, true );
			ConstructorInfo constructor = type.GetConstructors().FirstOrDefault( c => Fits( c.GetParameters(), constructorArgs ) );
			if ( constructor == null )
			{
				throw new MissingMethodException( className, ".ctor" );
			}
			return Invoke( () => constructor.Invoke( Convert( constructor.GetParameters(), constructorArgs ) ) );
		}

		// Runs the method; ref and out results are written back into args.
		public static void ExecuteRef( object instance, string methodName, object[] args )
		{
			args = args ?? new object[0];
			MethodInfo method = instance.GetType().GetMethods().FirstOrDefault( m => string.Equals( m.Name, methodName, StringComparison.OrdinalIgnoreCase ) && Fits( m.GetParameters(), args ) );
			if ( method == null )
			{
				throw new MissingMethodException( instance.GetType().FullName, methodName );
			}
			object[] values = Convert( method.GetParameters(), args );
			Invoke( () => method.Invoke( instance, values ) );
			Array.Copy( values, args, args.Length );
		}

		public static void Execute( string assemblyName, string className, object[] constructorArgs, string methodName, object[] args )
		{
			ExecuteRef( GetInstance( assemblyName, className, constructorArgs ), methodName, args );
		}

		static object Invoke( Func<object> call )
		{
			try
			{
				return call();
			}
			catch ( TargetInvocationException e ) when ( e.InnerException != null )
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture( e.InnerException ).Throw();
				throw;
			}
		}

		static bool Fits( ParameterInfo[] parameters, object[] args )
		{
			if ( parameters.Length != args.Length )
			{
				return false;
			}
			for ( int i = 0; i < args.Length; i++ )
			{
				Type type = parameters[i].ParameterType;
				type = type.IsByRef ? type.GetElementType() : type;
				if ( args[i] == null ? type.IsValueType : !type.IsInstanceOfType( args[i] ) && !( type.IsPrimitive && args[i] is IConvertible ) && !( type == typeof( decimal ) && args[i] is IConvertible ) )
				{
					return false;
				}
			}
			return true;
		}

		static object[] Convert( ParameterInfo[] parameters, object[] args )
		{
			object[] values = (object[])args.Clone();
			for ( int i = 0; i < values.Length; i++ )
			{
				Type type = parameters[i].ParameterType;
				type = type.IsByRef ? type.GetElementType() : type;
				if ( values[i] != null && !type.IsInstanceOfType( values[i] ) )
				{
					values[i] = System.Convert.ChangeType( values[i], type );
				}
			}
			return values;
		}
	}
}
