// Stand-in for the GeneXus runtime: collections (1-based) and the base of the structured data
// types, with XML in and out and JSON out, written from the project's callers. An SDT exposes its
// members as gxTpr_* properties; [XmlElement] gives a member's XML name, [XmlRoot] the type's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using GeneXus.Application;

namespace GeneXus.Utils
{
	public interface IGxXMLSerializable
	{
		string ToXml( bool includeHeader, bool includeState, string name, string nameSpace );
	}

	public interface IGxCollection : IGxXMLSerializable
	{
		int Count { get; }
		object Item( int index );
		void Add( object item, int index );
		void Clear( );
		void Sort( string property );
		string ToJSonString( bool includeState );
		IGxXMLSerializable CurrentItem { get; set; }
	}

	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
	public class ObjectCollectionAttribute : Attribute
	{
		public Type ItemType { get; set; }
	}

	public class GxSimpleCollection : IGxCollection
	{
		protected readonly List<object> items = new List<object>();
		protected string xmlName = "Collection";
		protected string xmlItemName = "item";

		public int Count => items.Count;
		public object Item( int index ) => items[index - 1];
		public IGxXMLSerializable CurrentItem { get; set; }

		// Index 0 appends; a position inserts before the item there.
		public void Add( object item, int index )
		{
			if ( index <= 0 || index > items.Count )
			{
				items.Add( item );
			}
			else
			{
				items.Insert( index - 1, item );
			}
		}

		public void Clear( )
		{
			items.Clear();
		}

		// Sorts by the named member; the name in brackets sorts descending.
		public void Sort( string property )
		{
			property = ( property ?? "" ).Trim();
			bool descending = property.StartsWith( "[" ) && property.EndsWith( "]" );
			property = property.Trim( '[', ']' );
			var sorted = items.OrderBy( item => GxUserType.MemberValue( item, property ) as IComparable, Comparer<IComparable>.Create( ( a, b ) => a == null ? ( b == null ? 0 : -1 ) : a.CompareTo( b ) ) ).ToList();
			if ( descending )
			{
				sorted.Reverse();
			}
			items.Clear();
			items.AddRange( sorted );
		}

		protected virtual object NewItem( ) => "";

		public string ToXml( bool includeHeader, bool includeState, string name, string nameSpace )
		{
			var xml = new StringBuilder();
			if ( includeHeader )
			{
				xml.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" );
			}
			name = string.IsNullOrEmpty( name ) ? xmlName : name;
			xml.Append( "<" + name + ( string.IsNullOrEmpty( nameSpace ) ? "" : " xmlns=\"" + nameSpace + "\"" ) + ">" );
			foreach ( object item in items )
			{
				xml.Append( GxUserType.ValueToXml( xmlItemName, item ) );
			}
			xml.Append( "</" + name + ">" );
			return xml.ToString();
		}

		internal void ReadXml( XmlElement element )
		{
			items.Clear();
			foreach ( XmlElement child in element.ChildNodes.OfType<XmlElement>() )
			{
				items.Add( GxUserType.ValueFromXml( NewItem(), child ) );
			}
		}

		public string ToJSonString( bool includeState )
		{
			return "[" + string.Join( ",", items.Select( GxUserType.ValueToJson ) ) + "]";
		}
	}

	public class GxObjectCollection : GxSimpleCollection
	{
		readonly IGxContext context;
		readonly string itemTypeName;
		readonly string itemNamespace;

		public GxObjectCollection( )
		{
		}

		public GxObjectCollection( IGxContext context, string xmlName, string xmlNameSpace, string itemTypeName, string itemNamespace )
		{
			this.context = context;
			this.itemTypeName = itemTypeName;
			this.itemNamespace = itemNamespace;
			string[] names = ( xmlName ?? "" ).Split( '.' );
			this.xmlName = names[0];
			xmlItemName = names[names.Length - 1];
		}

		protected override object NewItem( )
		{
			string fullName = itemNamespace + "." + itemTypeName;
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select( a => a.GetType( fullName, false ) ).FirstOrDefault( t => t != null );
			if ( type == null )
			{
				throw new TypeLoadException( fullName );
			}
			ConstructorInfo withContext = type.GetConstructor( new[] { typeof( IGxContext ) } );
			return withContext != null ? withContext.Invoke( new object[] { context } ) : Activator.CreateInstance( type );
		}
	}

	public class GxUserType : IGxXMLSerializable
	{
		static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

		IEnumerable<PropertyInfo> Members => GetType().GetProperties().Where( p => p.Name.StartsWith( "gxTpr_" ) && p.CanRead );

		static string XmlName( PropertyInfo p )
		{
			var attribute = p.GetCustomAttribute<XmlElementAttribute>();
			return attribute != null && !string.IsNullOrEmpty( attribute.ElementName ) ? attribute.ElementName : p.Name.Substring( 6 );
		}

		string RootName( )
		{
			var attribute = GetType().GetCustomAttribute<XmlRootAttribute>();
			return attribute != null ? attribute.ElementName : GetType().Name.Replace( "Sdt", "" );
		}

		// A copy that shares no nested SDT with this one.
		public GxUserType Clone( )
		{
			var copy = (GxUserType)MemberwiseClone();
			foreach ( PropertyInfo p in Members.Where( m => m.CanWrite && m.GetValue( this ) is GxUserType ) )
			{
				p.SetValue( copy, ( (GxUserType)p.GetValue( this ) ).Clone() );
			}
			return copy;
		}

		internal static object MemberValue( object item, string name )
		{
			if ( item is GxUserType sdt )
			{
				PropertyInfo p = sdt.Members.FirstOrDefault( m => string.Equals( XmlName( m ), name, StringComparison.OrdinalIgnoreCase ) || string.Equals( m.Name.Substring( 6 ), name, StringComparison.OrdinalIgnoreCase ) );
				return p?.GetValue( item );
			}
			return item;
		}

		public string ToXml( bool includeHeader, bool includeState, string name, string nameSpace )
		{
			name = string.IsNullOrEmpty( name ) ? RootName() : name;
			string body = string.Concat( Members.Select( p => ValueToXml( XmlName( p ), p.GetValue( this ) ) ) );
			string xmlns = string.IsNullOrEmpty( nameSpace ) ? "" : " xmlns=\"" + nameSpace + "\"";
			return ( includeHeader ? "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" : "" ) + "<" + name + xmlns + ">" + body + "</" + name + ">";
		}

		public bool FromXml( string xml, string name )
		{
			try
			{
				var doc = new XmlDocument();
				doc.LoadXml( xml );
				ReadXml( doc.DocumentElement );
				return true;
			}
			catch ( XmlException )
			{
				return false;
			}
		}

		public bool FromXmlFile( GxFile file )
		{
			try
			{
				var doc = new XmlDocument();
				doc.Load( GxPath.Resolve( file.Source ) );
				ReadXml( doc.DocumentElement );
				return true;
			}
			catch ( Exception e ) when ( e is XmlException || e is System.IO.IOException || e is UnauthorizedAccessException )
			{
				return false;
			}
		}

		internal void ReadXml( XmlElement element )
		{
			foreach ( XmlElement child in element.ChildNodes.OfType<XmlElement>() )
			{
				PropertyInfo p = Members.FirstOrDefault( m => string.Equals( XmlName( m ), child.LocalName, StringComparison.OrdinalIgnoreCase ) );
				if ( p == null )
				{
					continue;
				}
				object value = ValueFromXml( p.GetValue( this ) ?? ( p.PropertyType.IsValueType || p.PropertyType == typeof( string ) ? null : Activator.CreateInstance( p.PropertyType ) ), child, p.PropertyType );
				if ( p.CanWrite )
				{
					p.SetValue( this, value );
				}
			}
		}

		internal static object ValueFromXml( object current, XmlElement element, Type type = null )
		{
			type = type ?? current?.GetType() ?? typeof( string );
			string text = element.InnerText;
			if ( current is GxUserType sdt )
			{
				sdt.ReadXml( element );
				return sdt;
			}
			if ( current is GxSimpleCollection collection )
			{
				collection.ReadXml( element );
				return collection;
			}
			if ( type == typeof( string ) )
			{
				return text;
			}
			if ( type == typeof( bool ) )
			{
				return text.Trim() == "true" || text.Trim() == "1";
			}
			if ( type == typeof( DateTime ) )
			{
				DateTime date;
				return DateTime.TryParse( text, invariant, DateTimeStyles.None, out date ) ? date : DateTime.MinValue;
			}
			if ( type.IsPrimitive || type == typeof( decimal ) )
			{
				decimal number;
				decimal.TryParse( text.Trim(), NumberStyles.Float, invariant, out number );
				return System.Convert.ChangeType( number, type, invariant );
			}
			return current;
		}

		static string Text( object value )
		{
			switch ( value )
			{
				case null:
					return "";
				case bool b:
					return b ? "true" : "false";
				case DateTime d:
					return d == DateTime.MinValue ? "" : d.ToString( d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-ddTHH:mm:ss", invariant );
				case IFormattable f:
					return f.ToString( null, invariant );
				default:
					return value.ToString();
			}
		}

		internal static string ValueToXml( string name, object value )
		{
			if ( value is IGxXMLSerializable serializable )
			{
				return serializable.ToXml( false, true, name, "" );
			}
			return "<" + name + ">" + System.Security.SecurityElement.Escape( Text( value ) ) + "</" + name + ">";
		}

		internal static string ValueToJson( object value )
		{
			switch ( value )
			{
				case GxUserType sdt:
					return sdt.ToJSonString( false );
				case IGxCollection collection:
					return collection.ToJSonString( false );
				case bool b:
					return b ? "true" : "false";
				case string s:
					return "\"" + s.Replace( "\\", "\\\\" ).Replace( "\"", "\\\"" ).Replace( "\r", "\\r" ).Replace( "\n", "\\n" ) + "\"";
				case DateTime _:
					return "\"" + Text( value ) + "\"";
				default:
					return Text( value );
			}
		}

		public string ToJSonString( bool includeState )
		{
			return "{" + string.Join( ",", Members.Select( p => "\"" + XmlName( p ) + "\":" + ValueToJson( p.GetValue( this ) ) ) ) + "}";
		}
	}
}
