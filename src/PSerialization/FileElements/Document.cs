using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using Misc.Serialization;
using Misc.Text;
using PSerialization.Attributes;
using Selmerix.Localization;
using static Misc.Text.Message;

namespace PSerialization.FileElements
{
  /// <summary>
  /// An XML file of serialized objects. The document holds section types by name, each section
  /// type holds sections by label, and each section holds the objects serialized into it by name:
  ///   &lt;Document&gt;
  ///     &lt;SectionType name="PartPrograms"&gt;
  ///       &lt;Section name="Single Part Program"&gt;
  ///         &lt;Inspections type="..."&gt; members by their effective names &lt;/Inspections&gt;
  /// An element carries type="Namespace.Type, Assembly" where the value's type is not the declared
  /// one, and null="true" for a null value.
  /// </summary>
  public class Document
  {
    public const string RootName = "Document";
    private const string SectionTypeElement = "SectionType";
    private const string SectionElement = "Section";
    private const string NameAttribute = "name";
    private const string TypeAttribute = "type";
    private const string NullAttribute = "null";
    private const string SimpleSectionName = "Default";

    private readonly List< SectionType > m_sectionTypes = new List< SectionType >();

    private Document()
    {
    }

    /// <summary>
    /// A new, empty document.
    /// </summary>
    public static Document declare( Recorder msgs )
    {
      return new Document();
    }

    /// <summary>
    /// The document of this file: its content if the file exists, else empty.
    /// </summary>
    public static Document declare( string path, Recorder msgs )
    {
      if( !System.IO.File.Exists( path ) )
        return new Document();
      return load( path, msgs );
    }

    /// <summary>
    /// Reads the file. A missing file gives an empty document and a recoverable message; a file
    /// that does not parse gives an empty document and a non-recoverable error.
    /// </summary>
    public static Document load( string path, Recorder msgs )
    {
      Document _document = new Document();
      if( !System.IO.File.Exists( path ) )
      {
        msgs.add( MsgType.Warning, Msg.L( "@The file '{0}' does not exist.", path ), true );
        return _document;
      }
      try
      {
        PXmlReader _reader = PXmlReader.readContents( path, msgs );
        if( _reader == null )
          return _document;
        PXmlReader.ReaderTree _tree = _reader.createTree( RootName );
        _tree.parseAll();
        _document.read( toXElement( _tree.Root ), msgs );
      }
      catch( Exception e )
      {
        msgs.add( MsgType.Error, Msg.L( "@The file '{0}' cannot be read: {1}", path, e.Message ), false );
        return new Document();
      }
      return _document;
    }

    private static XElement toXElement( PXmlNode node )
    {
      XElement _element = new XElement( node.Name );
      foreach( Misc.Xml.XmlAttribute a in node.XmlAttributes )
        _element.SetAttributeValue( (string)a.Name, a.Value );
      foreach( PXmlNode c in node.Children )
        _element.Add( toXElement( c ) );
      PXmlReader.Element _readElement = node as PXmlReader.Element;
      if( !_element.HasElements && _readElement != null )
        _element.Value = String.Concat( _readElement.Contents );
      return _element;
    }

    private void read( XElement root, Recorder msgs )
    {
      foreach( XElement st in root.Elements( SectionTypeElement ) )
      {
        SectionType _sectionType = declareSectionType( (string)st.Attribute( NameAttribute ) );
        foreach( XElement s in st.Elements( SectionElement ) )
        {
          Section _section = _sectionType.declareSection( new SectionLabel.Name( (string)s.Attribute( NameAttribute ) ) );
          foreach( XElement entry in s.Elements() )
            _section.setEntry( entry );
        }
      }
    }

    public SectionType declareSectionType( string name )
    {
      SectionType _sectionType = getSectionType( name );
      if( _sectionType == null )
      {
        _sectionType = new SectionType( name );
        m_sectionTypes.Add( _sectionType );
      }
      return _sectionType;
    }

    /// <summary>
    /// Null if the document has no section type of this name.
    /// </summary>
    public SectionType getSectionType( string name )
    {
      return m_sectionTypes.Find( st => st.Name == name );
    }

    public void save( string path, Recorder msgs )
    {
      save( path, 2, msgs );
    }

    /// <summary>
    /// Writes the document, indented by indentSize spaces a level, lines ending in CR LF.
    /// </summary>
    public void save( string path, int indentSize, Recorder msgs )
    {
      XElement _root = new XElement( RootName );
      foreach( SectionType st in m_sectionTypes )
      {
        XElement _st = new XElement( SectionTypeElement, new XAttribute( NameAttribute, st.Name ) );
        foreach( Section s in st.Sections )
          _st.Add( new XElement( SectionElement, new XAttribute( NameAttribute, s.Label.Value ), s.Entries ) );
        _root.Add( _st );
      }
      // The reader takes only <Document>...</Document> as the root, never <Document />.
      if( !_root.HasElements )
        _root.Value = "";

      XmlWriterSettings _settings = new XmlWriterSettings();
      _settings.Indent = true;
      _settings.IndentChars = new string( ' ', indentSize );
      _settings.NewLineChars = "\r\n";
      _settings.OmitXmlDeclaration = true;
      _settings.Encoding = new UTF8Encoding( false );
      try
      {
        using( XmlWriter w = XmlWriter.Create( path, _settings ) )
          _root.WriteTo( w );
      }
      catch( Exception e )
      {
        msgs.add( MsgType.Error, Msg.L( "@The file '{0}' cannot be written: {1}", path, e.Message ), false );
      }
    }

    /// <summary>
    /// Writes the object alone into a file.
    /// </summary>
    public static void SimpleWrite( object serializableObject, string path, Recorder msgs )
    {
      Document _document = declare( msgs );
      Section _section = _document.declareSectionType( SimpleSectionName ).declareSingleSection( SimpleSectionName );
      _section.serialize( serializableObject, serializableObject.GetType(), serializableObject.GetType().Name, msgs );
      _document.save( path, msgs );
    }

    /// <summary>
    /// Reads the object from a file written by SimpleWrite; where there is no such file, writes
    /// the object as given (its defaults) into it.
    /// </summary>
    public static void SimpleReadOrWriteDefault( ref object obj, string path, Recorder msgs )
    {
      if( !System.IO.File.Exists( path ) )
      {
        SimpleWrite( obj, path, msgs );
        return;
      }
      Document _document = load( path, msgs );
      Section _section = _document.declareSectionType( SimpleSectionName ).declareSingleSection( SimpleSectionName );
      _section.deserialize( ref obj, obj.GetType(), obj.GetType().Name, msgs );
    }

    // ===================================================================

    public class SectionType
    {
      private readonly string m_name;
      private readonly List< Section > m_sections = new List< Section >();

      internal SectionType( string name )
      {
        m_name = name;
      }

      public string Name { get { return m_name; } }

      internal IEnumerable< Section > Sections { get { return m_sections; } }

      public Section declareSection( SectionLabel.Name label )
      {
        Section _section = getSection( label );
        if( _section == null )
        {
          _section = new Section( label );
          m_sections.Add( _section );
        }
        return _section;
      }

      /// <summary>
      /// The one section of a section type that holds only one.
      /// </summary>
      public Section declareSingleSection( string name )
      {
        return declareSection( new SectionLabel.Name( name ) );
      }

      /// <summary>
      /// Null if there is no section of this label.
      /// </summary>
      public Section getSection( SectionLabel.Name label )
      {
        return m_sections.Find( s => s.Label.Equals( label ) );
      }

      public List< SectionLabel.Name > getLabels()
      {
        return m_sections.ConvertAll( s => s.Label );
      }
    }

    public abstract class SectionLabel
    {
      public class Name : SectionLabel
      {
        private readonly string m_value;

        public Name( string value )
        {
          m_value = value;
        }

        public string Value { get { return m_value; } }

        public override bool Equals( object obj )
        {
          Name _other = obj as Name;
          return _other != null && _other.m_value == m_value;
        }

        public override int GetHashCode()
        {
          return m_value != null ? m_value.GetHashCode() : 0;
        }

        public override string ToString()
        {
          return m_value;
        }
      }
    }

    // ===================================================================

    public class Section
    {
      private readonly SectionLabel.Name m_label;
      private readonly List< XElement > m_entries = new List< XElement >();

      internal Section( SectionLabel.Name label )
      {
        m_label = label;
      }

      public SectionLabel.Name Label { get { return m_label; } }

      internal IEnumerable< XElement > Entries { get { return m_entries; } }

      /// <summary>
      /// Set when a read took a default for a value that failed to read, or read an older form
      /// (a member written no more, an element that no member takes): the caller saves anew.
      /// </summary>
      public bool ContentConverted { get; private set; }

      internal void setEntry( XElement entry )
      {
        m_entries.RemoveAll( e => e.Name == entry.Name );
        m_entries.Add( entry );
      }

      /// <summary>
      /// Writes the object, of the declared type or one derived from it, under this name.
      /// </summary>
      public void serialize( object o, Type declaredType, string name, Recorder msgs )
      {
        PSerializationTree _tree = new PSerializationTree( Direction.Write, o, declaredType, name, msgs );
        XElement _entry = write( _tree.Root, msgs );
        if( _entry != null )
          setEntry( _entry );
      }

      /// <summary>
      /// Reads the object of this name into o: into the object o holds if it is of the type
      /// written, else into a new one.
      /// </summary>
      public void deserialize( ref object o, Type declaredType, string name, Recorder msgs )
      {
        XElement _entry = m_entries.Find( e => e.Name.LocalName == name );
        if( _entry == null )
        {
          msgs.add( MsgType.Error, Msg.L( "@Section '{0}' holds no '{1}'.", m_label, name ), true );
          return;
        }
        PSerializationTree _tree = new PSerializationTree( Direction.Read, o, declaredType, name, msgs );
        read( _tree.Root, _entry, msgs );
        o = _tree.Root.Value;
      }

      // -------------------------------------------------------------------
      // Writing

      private static string typeName( Type t )
      {
        return t.FullName + ", " + t.Assembly.GetName().Name;
      }

      private static Type unwrap( Type t )
      {
        return Nullable.GetUnderlyingType( t ) ?? t;
      }

      private static XElement write( PSerializationNode node, Recorder msgs )
      {
        if( !XmlHelper.IsValidXmlName( node.EffectiveName ) )
        {
          msgs.add( MsgType.Error, Msg.L( "@'{0}' is no valid XML name; {1} is not written.", node.EffectiveName, node.Path ), true );
          return null;
        }
        XElement _element = new XElement( node.EffectiveName );
        object _value = node.Value;
        if( _value == null )
        {
          _element.SetAttributeValue( NullAttribute, "true" );
          return _element;
        }
        if( !( node.Variable is VariableMember.ProxyMember ) && _value.GetType() != unwrap( node.DeclaredType ) )
          _element.SetAttributeValue( TypeAttribute, typeName( _value.GetType() ) );
        if( node.IsLeaf )
        {
          _element.Value = LeafValue.format( _value, node.findAttribute< PSerializableLeafAttribute >(), msgs );
          return _element;
        }

        ISerializationHandler _handler = node.Variable is VariableMember.ProxyMember ? null : _value as ISerializationHandler;
        if( _handler != null )
          _handler.OnPreSerialization();
        node.PTree.Factory.createChildren( node, msgs );
        foreach( PSerializationNode child in node.Children )
        {
          PSerializableAttribute _serializable = child.findAttribute< PSerializableAttribute >();
          if( _serializable != null && _serializable.NoWrite )
            continue;
          XElement _child = write( child, msgs );
          if( _child != null )
            _element.Add( _child );
        }
        if( _handler != null )
          _handler.OnPostSerialization();
        return _element;
      }

      // -------------------------------------------------------------------
      // Reading

      private void read( PSerializationNode node, XElement element, Recorder msgs )
      {
        try
        {
          readValue( node, element, msgs );
        }
        catch( Exception e )
        {
          if( e is TargetInvocationException && e.InnerException != null )
            e = e.InnerException;
          if( !takeDefault( node, e, msgs ) )
            msgs.add( MsgType.Error, Msg.L( "@{0} cannot be read: {1}", node.Path, e.Message ), true );
        }
      }

      private void readValue( PSerializationNode node, XElement element, Recorder msgs )
      {
        if( (string)element.Attribute( NullAttribute ) == "true" )
        {
          node.Variable.setValue( null );
          return;
        }
        Type _type = unwrap( node.DeclaredType );
        XAttribute _typeName = element.Attribute( TypeAttribute );
        if( _typeName != null )
        {
          _type = Type.GetType( _typeName.Value, false );
          if( _type == null )
            throw new FormatException( String.Format( "The type '{0}' is unknown.", _typeName.Value ) );
        }
        PSerializableLeafAttribute _leaf = node.findAttribute< PSerializableLeafAttribute >();
        if( node.Variable is VariableMember.ArrayInfo || LeafValue.isLeaf( _type, _leaf ) )
        {
          node.Variable.setValue( LeafValue.parse( element.Value, _type, _leaf, msgs ) );
          return;
        }

        object _value = node.Value;
        ISerializationHandler _handler = null;
        bool _created = false;
        if( !( node.Variable is VariableMember.ProxyMember ) )
        {
          bool _fits = _value != null && ( _typeName != null ? _value.GetType() == _type : _type.IsInstanceOfType( _value ) );
          if( !_fits )
          {
            _value = createInstance( _type );
            node.Variable.setValue( _value );
            _created = true;
          }
          _handler = _value as ISerializationHandler;
        }
        if( _handler != null )
          _handler.OnPreDeSerialization();

        node.PTree.Factory.createChildren( node, msgs );
        VariableMember.CollectionInfo _collection = node.Variable as VariableMember.CollectionInfo;
        if( _collection != null )
        {
          foreach( XElement c in element.Elements() )
          {
            VariableMember.ItemVariable _item = _collection.createNextItem();
            PSerializationNode _itemNode = new PSerializationNode( node.PTree, _item, node, _item.Name, null );
            node.addChild( _itemNode );
            read( _itemNode, c, msgs );
          }
        }
        else
        {
          // Members that share an effective name (declared at several inheritance levels) take
          // the elements of that name in order.
          Dictionary< string, Queue< PSerializationNode > > _byName = new Dictionary< string, Queue< PSerializationNode > >();
          foreach( PSerializationNode child in node.Children )
          {
            if( !_byName.ContainsKey( child.EffectiveName ) )
              _byName.Add( child.EffectiveName, new Queue< PSerializationNode >() );
            _byName[ child.EffectiveName ].Enqueue( child );
          }
          // The items (or lengths) come before the members, which may refer to them (a
          // SelectableList's _SelectedIndex), whatever their order in the file.
          foreach( XElement c in element.Elements().OrderBy( e => !node.Children.Any( ch => ch.Variable is VariableMember.ProxyMember && ch.EffectiveName == e.Name.LocalName ) ) )
          {
            Queue< PSerializationNode > _queue;
            if( !_byName.TryGetValue( c.Name.LocalName, out _queue ) || _queue.Count == 0 )
            {
              msgs.add( MsgType.Warning, Msg.L( "@{0} has no member '{1}'; its value is dropped.", node.Path, c.Name.LocalName ), true );
              ContentConverted = true;
              continue;
            }
            PSerializationNode _child = _queue.Dequeue();
            PSerializableAttribute _serializable = _child.findAttribute< PSerializableAttribute >();
            if( _serializable != null && _serializable.NoWrite )
              ContentConverted = true;
            read( _child, c, msgs );
          }
        }
        if( _handler != null )
          _handler.OnPostDeSerialization();
        // A property's setter takes the new object again, now that it is filled.
        if( _created && node.Variable is VariableMember.PropertyVariable )
          node.Variable.setValue( _value );
      }

      private static object createInstance( Type type )
      {
        if( type.IsValueType )
          return Activator.CreateInstance( type );
        // An array is made empty; the lengths read next give it its size.
        if( type.IsArray )
          return Array.CreateInstance( type.GetElementType(), new int[ type.GetArrayRank() ] );
        ConstructorInfo _ctor = type.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                                     null, Type.EmptyTypes, null );
        if( _ctor == null )
          throw new MissingMethodException( String.Format( "{0} has no constructor without arguments.", type ) );
        return _ctor.Invoke( null );
      }

      /// <summary>
      /// A value that fails to read takes the default named by the member's
      /// DefaultValueOnErrorProvidedBy (a method of the declaring class), else the one of a static
      /// method of its type marked ProvidesDefaultValueOnError.
      /// </summary>
      private bool takeDefault( PSerializationNode node, Exception e, Recorder msgs )
      {
        const BindingFlags _binding = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        MethodInfo _method = null;
        object _target = null;
        DefaultValueOnErrorProvidedByAttribute _providedBy = node.findAttribute< DefaultValueOnErrorProvidedByAttribute >();
        PSerializationNode _owner = (PSerializationNode)node.Parent;
        if( _providedBy != null && _owner != null && node.Variable.Info != null )
        {
          _method = node.Variable.Info.DeclaringType.GetMethod( _providedBy.MethodName, _binding, null, Type.EmptyTypes, null );
          _target = _owner.Value;
        }
        if( _method == null )
        {
          foreach( MethodInfo m in unwrap( node.DeclaredType ).GetMethods( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic ) )
            if( m.GetParameters().Length == 0 && m.IsDefined( typeof( ProvidesDefaultValueOnErrorAttribute ), false ) )
              _method = m;
        }
        if( _method == null )
          return false;
        node.Variable.setValue( _method.Invoke( _method.IsStatic ? null : _target, null ) );
        ContentConverted = true;
        msgs.add( MsgType.Warning, Msg.L( "@{0} cannot be read ({1}); it takes its default value.", node.Path, e.Message ), true );
        return true;
      }
    }
  }
}
