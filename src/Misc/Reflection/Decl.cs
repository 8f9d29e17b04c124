/*
 * Writes C#-like declaration text for a type through a LineWriter, using reflection.
 * TypeDecl.create picks a subclass by the type's kind. The base constructor gathers the members
 * the type itself declares, and writeDeclString prints the header, the braces and, through
 * writeMembers, each member's own declaration one indent further in. Subclasses supply the keyword
 * and may override the header layout, and ClassDecl can also walk the base class chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Misc.Exceptions;

namespace Misc.Reflection {
	public abstract class TypeDecl {
		public TypeDecl( Type type ) {
			m_type = type;
			BindingFlags bf = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			MemberInfo[] members = type.GetMembers( bf );
			m_members = new List<Member>( members.Length );
			for( int i = 0; i < members.Length; ++i ) {
				// Only members declared on this very type are kept, so inherited members appear
				// under their own declaring class, for example in writeHierarchy's output.
				if( members[i].DeclaringType == type ) {
					bool add = true;
					Member m = Member.createMember( members[i] );
					if( m.IsSpecialName )
						add = false;
					// Names that don't start with a letter or underscore, such as the constructor
					// name ".ctor", are left out of the listing.
					if( !char.IsLetter( m.Name[0] ) && m.Name[0] != '_' )
						add = false;

					if( add )
						m_members.Add( m );
				}
			}
		}

		public List<Member> Members { get { return m_members; } }

		public Type Type { get { return m_type; } }
		public String Name { get { return m_type.Name; } }

		public virtual void writeDeclString( LineWriter writeLine, String indent, int indentSize ) {
			bool pub = m_type.IsPublic;
			writeLine( string.Format( "{0}{1}", KeyWord, Name ) );
			writeLine( string.Format( "{0}{{", indent ) );
			string memberIndent = new string( ' ', indentSize );
			writeMembers( writeLine, indent + memberIndent, indentSize );
			writeLine( string.Format( "{0}}}", indent ) );
		}

		protected void writeMembers( LineWriter writeLine, String indent, int indentSize ) {
			foreach( Member m in Members ) {
				m.writeDeclaration( writeLine, indent, indentSize );
			}
		}

		public static TypeDecl create( Type t ) {
			if( t.IsClass )
				return new ClassDecl( t );
			// Enums are value types, so this test must come before the IsValueType one. A type
			// failing all four tests, such as an interface (not a class, no base type, not a value
			// type), reaches the throw.
			if( t.IsEnum )
				return new EnumDecl( t );
			if( t.BaseType == typeof( MulticastDelegate ) )
				return new DelegateDecl( t );
			if( t.IsValueType )
				return new StructDecl( t );

			throw new IllegalDefaultCase( "Unhandled type: {0}", t );
		}
		private readonly List<Member> m_members;
		private readonly Type m_type;

		public abstract String KeyWord { get; }
		protected string getTypeAccessString() {
			Type t = Type;
			string access = "";
			// Nested types carry their own access flags. Protected internal is written as plain
			// "protected", and private as nothing, since private is the default.
			if( t.IsNested ) {
				if( t.IsNestedPublic )
					access = "public ";
				else if( t.IsNestedFamORAssem )
					access = "protected ";
				else if( t.IsNestedFamily )
					access = "protected ";
				else if( t.IsNestedPrivate )
					access = "";
				else if( t.IsNestedAssembly )
					access = "internal ";
				else
					access = "-access unknown-";
			} else {
				// A top-level type is either public or internal, and internal is its default, so
				// an internal type gets no keyword.
				if( t.IsPublic )
					access = "public ";
				else
					access = "";

			}
			return access;
		}
	}

	public class ClassDecl : TypeDecl {
		public ClassDecl( Type type )
			: base( type ) {
			if( !type.IsClass )
				throw new ArgumentException();
		}

		public override String KeyWord {
			get { return "class "; }
		}

		public void writeHierarchy( LineWriter writeLine, String indent, int indentSize ) {
			writeDeclString( writeLine, indent, indentSize );
			// Writes this class, then each base class in turn up to System.Object. For C : B : A
			// that is C, B, A, then Object, each listing only its own declared members.
			for( Type t = Type.BaseType; t != null; t = t.BaseType ) {
				ClassDecl cd = new ClassDecl( t );
				cd.writeDeclString( writeLine, indent, indentSize );
			}
		}

		public override void writeDeclString( LineWriter writeLine, String indent, int indentSize ) {
			var access = getTypeAccessString();
			var seal = Type.IsSealed ? "sealed " : "";
			var abst = Type.IsAbstract ? "abstract " : "";

			// Object itself and a class deriving straight from it get no base clause, since that
			// base is implied.
			var baseName = Type == typeof( object ) || Type.BaseType == typeof( object ) ? "" : " : " + Misc.Reflection.Reflection.Name.get( Type.BaseType );
			var typeName = Misc.Reflection.Reflection.Name.get( Type );

			// GetInterfaces also returns interfaces inherited from base classes, so those are
			// listed too.
			var interfaces = Type.GetInterfaces();
			if( interfaces.Any() ) {
				// Opens or continues the base list so the interface names can follow. For C : B
				// implementing IDisposable the header ends " : B, ", and with no base class it
				// ends " : ".
				baseName += baseName.Length > 0 ? ", " : " : ";
			}

			writeLine( string.Format( "{0}{1}{2}{3}{4}{5}{6}", indent, access, seal, abst, KeyWord, typeName, baseName ) );
			string memberIndent = indent + new string( ' ', indentSize );
			// Each interface goes on its own line, one indent in, with a comma after all but the
			// last.
			for( var i = 0; i < interfaces.Length; i++ ) {
				var tmp = Misc.Reflection.Reflection.Name.get( interfaces[ i ] );
				if( i != interfaces.Length - 1 ) {
					tmp += ",";
				}
				writeLine( string.Format( "{0}{1}", memberIndent, tmp ) );
			}
			writeLine( string.Format( "{0}{{", indent ) );
			string memberIndent2 = new string( ' ', indentSize );
			writeMembers( writeLine, indent + memberIndent2, indentSize );
			writeLine( string.Format( "{0}}}", indent ) );
		}

		public override string ToString() {
			return "class " + Name;
		}
	}

	public class StructDecl : TypeDecl {
		public override String KeyWord {
			get { return "struct "; }
		}

		public StructDecl( Type type )
			: base( type ) {
			if( !type.IsValueType )
				throw new ArgumentException();
		}

		public override string ToString() {
			return "struct " + Name;
		}
	}

	public class EnumDecl : TypeDecl {
		public override String KeyWord {
			get { return "enum "; }
		}

		public EnumDecl( Type type )
			: base( type ) {
			if( type.BaseType != typeof( Enum ) )
				throw new ArgumentException();
		}

		public override void writeDeclString( LineWriter writeLine, String indent, int indentSize ) {
			var access = getTypeAccessString();
			var name = Type.Name;
			writeLine( string.Format( "{0}{1}{2}{3}", indent, access, KeyWord, name ) );
			// Enum.GetValues and Enum.GetNames both order their results by value, so names[i]
			// belongs to values[i].
			System.Array valuesArray = Enum.GetValues( Type );
			int[] values = new int[valuesArray.Length];
			for( int i = 0; i < valuesArray.Length; ++i ) {
				values[i] = (int)valuesArray.GetValue( i );
			}
			System.Array namesArray = Enum.GetNames( Type );
			string[] names = new string[namesArray.Length];
			for( int i = 0; i < namesArray.Length; ++i ) {
				names[i] = (string)namesArray.GetValue( i );
			}
			writeLine( indent + "{" );
			string memberIndent = indent + new string( ' ', indentSize );
			// Each entry prints as name=value with a trailing comma except on the last, for
			// example "Red=0," followed by a final "Blue=2".
			for( int i = 0; i < values.Length; ++i ) {
				string comma = i != values.Length - 1 ? "," : "";
				writeLine( string.Format( "{0}{1}={2}{3}", memberIndent, names[i], values[ i ], comma ) );
			}
			writeLine( indent + "}" );
		}

		public override string ToString() {
			return "enum " + Name;
		}
	}

	public class DelegateDecl : TypeDecl {
		public DelegateDecl( Type type )
			: base( type ) {
			if( type.BaseType != typeof( MulticastDelegate ) )
				throw new ArgumentException();
		}

		public override String KeyWord {
			get { return "delegate "; }
		}

		public override void writeDeclString( LineWriter writeLine, String indent, int indentSize ) {
			bool pub = Type.IsVisible;
		}

		public override string ToString() {
			return "delegate " + Name;
		}
	}
}
