using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using Misc.Diagnostics;
using Misc.Exceptions;
using static Misc.Text.Message;
using Misc.Text;
using logging = Logging;
using Selmerix.Localization;



namespace Misc.Reflection
{
    public static class Reflection
    {
        /// <summary>
        /// Equality comparer that calls two values equal when either one's runtime type accepts the
        /// other as an instance, with the null rules of isTypeDerivedFromOther. The relation is not
        /// transitive: an Exception value equals both an ArgumentException value and an IOException
        /// value, yet those two do not equal each other.
        /// </summary>
        public class IsTypeDerivedFromOtherComparer<T> : IEqualityComparer<T>
        {
            public bool Equals( T x, T y )
            {
                return Reflection.isTypeDerivedFromOther( x, y );
            }

            /// <summary>
            /// Because every object hashes to 0, hashed collections using this comparer put all
            /// entries in one bucket and decide membership by calling Equals against the entries
            /// there.
            /// </summary>
            public int GetHashCode( T obj )
            {
                // Related types must share a hash, so one constant bucket is used for all objects.
                return 0;
            }
        }

        private static Type GenericDictType;
        private static Type GenericKeyValuePairType;

        /// <summary>
        /// Runs once before the class is first used and caches the open definitions
        /// Dictionary&lt;,&gt; and KeyValuePair&lt;,&gt;; the int arguments only serve to name
        /// closed types whose definitions can be taken.
        /// </summary>
        static Reflection()
        {
            GenericDictType = typeof( Dictionary<int, int> ).GetGenericTypeDefinition();
            GenericKeyValuePairType = typeof( KeyValuePair<int, int> ).GetGenericTypeDefinition();
        }

        /// <summary>
        /// True only for Dictionary&lt;TKey,TValue&gt; itself; a class derived from it or another
        /// IDictionary implementation has a different generic definition. The IsGenericType test
        /// comes first because GetGenericTypeDefinition throws InvalidOperationException on a
        /// non-generic type.
        /// </summary>
        public static bool isGenericDictionary( Type t )
        {
            if( !t.IsGenericType )
                return false;

            return t.GetGenericTypeDefinition() == GenericDictType;
        }

        /// <summary>
        /// Same test for KeyValuePair&lt;TKey,TValue&gt;; the early return keeps
        /// GetGenericTypeDefinition from throwing on a non-generic type.
        /// </summary>
        public static bool isGenericKeyValuePair( Type t )
        {
            if( !t.IsGenericType )
                return false;
            return t.GetGenericTypeDefinition() == GenericKeyValuePairType;
        }

        /// <summary>
        /// FindInterfaces lists every interface T implements, including those it gets from base
        /// types or other interfaces, and the filter keeps only an exact match with the closed
        /// TInterface. Example: hasInterface&lt;List&lt;int&gt;, IEnumerable&lt;int&gt;&gt;() is
        /// true, hasInterface&lt;List&lt;int&gt;, IEnumerable&lt;object&gt;&gt;() is false since
        /// variance is not considered. When T is an interface, only the interfaces it extends are
        /// checked, not T itself.
        /// </summary>
        public static bool hasInterface<T, TInterface>()
        {
            return typeof( T ).FindInterfaces(
                (Type t, object criteria) => { return t == typeof( TInterface ); },
                null
                ).Length > 0;
        }

        /// <summary>
        /// Return true iff type( o1 ) is derived from type( o2 ) or vice versa.
        /// Null values are treated as base types of every reference type.
        /// </summary>
        public static bool isTypeDerivedFromOther( object o1, object o2 )
        {
            // Two nulls count as related. With one null, the other value relates to it only if its
            // runtime type is a reference type, so a boxed int against null gives false and a
            // string against null gives true.
            if( o1 == null && o2 == null )
                return true;

            if( o1 == null )
                return !o2.GetType().IsValueType;

            if( o2 == null )
                return !o1.GetType().IsValueType;

            // Both directions are tested, so argument order does not matter. Example: for "abc"
            // and new object(), String does not accept the object, but Object accepts "abc",
            // giving true; for "abc" and 5 neither test succeeds and the result is false.
            if( o1.GetType().IsInstanceOfType( o2 ) )
                return true;

            if( o2.GetType().IsInstanceOfType( o1 ) )
                return true;

            return false;
        }


        /// <returns>Null if an argument is null or the arguments are not in the same inheritance family</returns>
        public static int? getInheritanceDifference( Type c0, Type c1 )
        {
            // Counts BaseType steps between the two types. For two class types the count is
            // positive whichever argument is the derived one; only an object class paired with a
            // value type or interface yields a negative number. Examples: (ArgumentException,
            // Exception) and (Exception, ArgumentException) both give 2, (string, string) gives 0,
            // (string, int) gives null.
            if( c0 == null )
                return null;
            if( c1 == null )
                return null;

            // Nullable<T> is replaced by T, so int? against int yields 0 and int? against object
            // yields 1.
            if( c0.IsGenericType && c0.GetGenericTypeDefinition() == typeof( Nullable<> ) )
                c0 = c0.GetGenericArguments()[0];
            if( c1.IsGenericType && c1.GetGenericTypeDefinition() == typeof( Nullable<> ) )
                c1 = c1.GetGenericArguments()[0];

            // IsClass is false for value types and for interfaces, so both take this branch: they
            // only match themselves (0) or object as c1 (1). Example: int against long gives null,
            // int against object gives 1.
            if( !c0.IsClass )   //if it's a valuetype, it must be same as c1
            {
                if( c0 != c1 )
                {
                    if( c1 != typeof( object ) )
                        return null;
                    return 1;
                }

                return 0;
            }
            else
            {
                // Here c0 is a class and c1 a value type or interface; only object as c0 relates
                // to it, with result -1. Example: (object, int) gives -1, (string, int) gives
                // null.
                if( !c1.IsClass )
                {
                    if( c0 != c1 )
                    {
                        if( c0 != typeof( object ) )
                            return null;
                        return -1;
                    }

                    return 0;
                }
            }

            // c0 and c1    are class types

            if( c0 == c1 )
            {
                return 0;
            }

            // IsSubclassOf is false for equal types and for unrelated classes, so unrelated
            // classes leave rv null. In both branches the derived type is passed first to the
            // walker, which is why the count comes out positive either way.
            int? rv = null;
            if( c0.IsSubclassOf( c1 ) )
            {
                rv = getInheritanceDifference_( c0, c1 );
            }
            else if( c1.IsSubclassOf( c0 ) )
            {
                rv = getInheritanceDifference_( c1, c0 );
            }

            return rv;
        }

        /// <summary>
        /// Same value as getInheritanceDifference, but null turns into an ArgumentException naming
        /// both types in verbose form, so callers can use the int directly; a null argument appears
        /// in that message as "(null)".
        /// </summary>
        public static int getInheritanceDifference_throw( Type c0, Type c1 )
        {
            int? rv = getInheritanceDifference( c0, c1 );

            if( !rv.HasValue )
            {
                throw new System.ArgumentException(
                    string.Format( "The arguments {0} and {1} are not in the same inheritance family.",
                    Name.get( c0, Name.Mode.Verbose ),
                    Name.get( c1, Name.Mode.Verbose ) ) );
            }
            return rv.Value;
        }

        /// <summary>
        /// Walks up from tHigh along BaseType, adding one per step until tLow is reached. Example:
        /// ArgumentNullException to Exception passes ArgumentNullException (0), ArgumentException
        /// (1), SystemException (2) and returns 3 at Exception. Null comes back only if the chain
        /// ends first, which the caller's IsSubclassOf checks rule out.
        /// </summary>
        private static int? getInheritanceDifference_( Type tHigh, Type tLow )
        {
            Type t = tHigh;
            int diff = 0;

            while( t != null )
            {
                if( t == tLow )
                {
                    return diff;
                }
                t = t.BaseType;
                ++diff;
            }

            return null;
        }



        /// <summary>
        /// Joins short names with dots from t up through its base types, leaving out object.
        /// Examples: ArgumentException gives "ArgumentException.SystemException.Exception", int
        /// gives "Int32.ValueType", object gives "Object", null gives an empty string.
        /// </summary>
        public static string getInheritancePathString( Type t )
        {
            string rv = t == null ? "" : Name.get( t );
            if( t == null )
                return rv;

            t = t.BaseType;
            while( t != null && t != typeof( object ) )
            {
                rv += "." + Name.get( t );
                t = t.BaseType;
            }

            return rv;
        }

        /// <summary>
        /// Returns the properties of containerType selected by filter whose declared type equals an
        /// entry of propertyBaseTypes or derives from it as a class. IsSubclassOf ignores
        /// implemented interfaces, so a property typed as a class that only implements a listed
        /// interface is not matched. Null arguments go to ArgumentCheck and an empty array throws
        /// ArgumentException.
        /// </summary>
        public static IEnumerable<PropertyInfo> findProperties( Type containerType, Type[] propertyBaseTypes, BindingFlags filter )
        {
            Misc.Diagnostics.ArgumentCheck.FailOnNullR( 0, containerType );
            Misc.Diagnostics.ArgumentCheck.FailOnNullR( 1, propertyBaseTypes );

            if( propertyBaseTypes.Length == 0 )
                throw new ArgumentException( "Expected an array of at least one element" );

            // filter needs Instance or Static together with Public or NonPublic for GetProperties
            // to return anything; otherwise the result is empty.
            PropertyInfo[] allProps = containerType.GetProperties( filter );

            List<PropertyInfo> propsMatchingType = new List<PropertyInfo>( allProps.Length );

            foreach( PropertyInfo propInfo in allProps )
            {
                // Each matching entry adds the property again: with base types {Exception,
                // ArgumentException}, a property of type ArgumentException is added twice.
                for( int i = 0; i < propertyBaseTypes.Length; ++i )
                {
                    Type t = propertyBaseTypes[i];
                    Type propType = propInfo.PropertyType;
                    bool match = propType == t || propType.IsSubclassOf( t );
                    if( match )
                    {
                        propsMatchingType.Add( propInfo );
                    }
                }
            }

            return propsMatchingType;
        }


        /// <summary>
        /// Splits a method or constructor into three display strings using short type names, e.g.
        /// args "Int32, String" and, for a generic declaring type, a name such as "List`1.Add",
        /// since Type.Name keeps the arity suffix.
        /// </summary>
        private static void GetMethodBaseSignatureItems_Short( MethodBase mi, out string modifiers, out string name, out string args )
        {
            ParameterInfo[] infos = mi.GetParameters();

            args = "";
            for( int i = 0; i < infos.Length; i++ )
            {
                // A parameter flagged both In and Out is shown as ref, one flagged only Out as
                // out; a by-ref parameter with neither flag gets no keyword and shows only its
                // type name, which ends in '&'.
                if( infos[i].IsOut )
                {
                    if( infos[i].IsIn )
                        args += "ref ";
                    else
                        args += "out ";
                }
                args += infos[i].ParameterType.Name + ( i < infos.Length - 1 ? ", " : "" );
            }

            name = mi.DeclaringType.Name + "." + mi.Name;

            // Modifiers are appended in this fixed order from independent flags. An abstract
            // method is also virtual and so shows "virtual abstract "; a protected internal method
            // has neither IsFamily nor IsAssembly set and gets no access word.
            modifiers = "";
            if( mi.IsPublic )
                modifiers += "public ";
            if( mi.IsFamily )
                modifiers += "protected ";
            if( mi.IsPrivate )
                modifiers += "private ";
            if( mi.IsStatic )
                modifiers += "static ";
            if( mi.IsVirtual )
                modifiers += "virtual ";
            if( mi.IsAbstract )
                modifiers += "abstract ";
            if( mi.IsAssembly )
                modifiers += "internal ";
        }


        /// <summary>
        /// Verbose counterpart of GetMethodBaseSignatureItems_Short: parameters use Type.ToString
        /// and the name uses the declaring type's FullName, so Console.WriteLine(string) yields
        /// args "System.String" and name "System.Console.WriteLine". The ref, out and modifier
        /// rules are the same.
        /// </summary>
        private static void getMethodBaseSignatureItems( MethodBase mi, out string modifiers, out string name, out string args )
        {
            ParameterInfo[] infos = mi.GetParameters();

            args = "";
            for( int i = 0; i < infos.Length; i++ )
            {
                if( infos[i].IsOut )
                {
                    if( infos[i].IsIn )
                        args += "ref ";
                    else
                        args += "out ";
                }
                args += infos[i].ParameterType + ( i < infos.Length - 1 ? ", " : "" );
            }

            name = mi.DeclaringType.FullName + "." + mi.Name;

            modifiers = "";
            if( mi.IsPublic )
                modifiers += "public ";
            if( mi.IsFamily )
                modifiers += "protected ";
            if( mi.IsPrivate )
                modifiers += "private ";
            if( mi.IsStatic )
                modifiers += "static ";
            if( mi.IsVirtual )
                modifiers += "virtual ";
            if( mi.IsAbstract )
                modifiers += "abstract ";
            if( mi.IsAssembly )
                modifiers += "internal ";
        }

        /// <summary>
        /// Field counterpart producing modifiers and a qualified name. A const field is also
        /// static, so Int32.MaxValue gets "public static const "; a readonly field gets "readonly "
        /// after its access and static words.
        /// </summary>
        private static void getFieldSignatureItems( FieldInfo fi, out string modifiers, out string name )
        {
            modifiers = "";

            name = fi.DeclaringType.FullName + "." + fi.Name;

            if( fi.IsPublic )
                modifiers += "public ";
            if( fi.IsFamily )
                modifiers += "protected ";
            if( fi.IsPrivate )
                modifiers += "private ";
            if( fi.IsStatic )
                modifiers += "static ";
            if( fi.IsAssembly )
                modifiers += "internal ";
            if( fi.IsLiteral )
                modifiers += "const ";
            if( fi.IsInitOnly )
                modifiers += "readonly ";
        }

        /// <summary>
        /// Builds the error text for findUniqueMethod: the found methods, one per line through
        /// MethodSignature, and a pattern that shows only the Public and Static bits of filter, a
        /// null return type as void and each null parameter type as the wildcard '*'. Example:
        /// Public|Static, return type int, System.Math, "Abs", params {null} give the pattern
        /// "public static System.Int32 System.Math.Abs(*)".
        /// </summary>
        public static string getMethodMatchInfo( Type t, BindingFlags filter, string methodName, Type returnType, Type[] paramTypes, List<MethodInfo> matchedMethods )
        {
            string matchInfo = "";
            for( int i = 0; i < matchedMethods.Count; i++ )
            {
                matchInfo += MethodSignature( matchedMethods[i] ) + "\r\n";
            }

            string filterString = "";
            if( ( filter & BindingFlags.Public ) == BindingFlags.Public )
                filterString += "public ";
            if( ( filter & BindingFlags.Static ) == BindingFlags.Static )
                filterString += "static ";

            filterString += returnType == null ? "void " : returnType.FullName + " ";
            filterString += t.FullName + "." + methodName + "(";
            int last = paramTypes.Length - 1;
            for( int i = 0; i < paramTypes.Length; ++i )
            {
                filterString += paramTypes[i] == null ? "*" : paramTypes[i].FullName;
                if( i < last )
                    filterString += ", ";
            }
            filterString += ")";

            string frmt = "Expected exacly one method with signature '{0}', found {1}";
            // With no matches the message ends after the count and the unused {2} is ignored;
            // otherwise the candidate list follows a colon on the next lines.
            if( matchInfo.Length == 0 )
                frmt += ".";
            else
                frmt += ":\r\n{2}";

            return string.Format( frmt, filterString, matchedMethods.Count, matchInfo );
        }

        /// <summary>
        /// Keeps methods named methodName under filter whose return type equals returnType exactly
        /// and whose parameter count equals paramTypes.Length, each position matching exactly or
        /// being null as a wildcard. A void method's ReturnType is typeof(void), which is the value
        /// to pass for one. Example: {typeof(int), null} matches M(int, string) and M(int, object)
        /// but not M(long, string) or M(int).
        /// </summary>
        public static List<MethodInfo> findMethods( Type t, BindingFlags filter, string methodName, Type returnType, Type[] paramTypes )
        {
            MethodInfo[] methods = (MethodInfo[])t.GetMember( methodName, MemberTypes.Method, filter );

            List<MethodInfo> methodsMatching = new List<MethodInfo>();

            for( int i = 0; i < methods.Length; ++i )
            {
                if( methods[i].ReturnType != returnType )
                    continue;

                ParameterInfo[] pars = methods[i].GetParameters();
                if( pars.Length != paramTypes.Length )
                    continue;

                bool ok = true;
                for( int j = 0; j < pars.Length; ++j )
                {
                    if( paramTypes[j] != null && pars[j].ParameterType != paramTypes[j] )
                    {
                        ok = false;
                        break;
                    }
                }
                if( ok )
                    methodsMatching.Add( methods[i] );
            }

            return methodsMatching;
        }

        /// <summary>
        /// Demands exactly one result from findMethods; zero and several matches both throw
        /// PostConditionFailed carrying the getMethodMatchInfo text, which shows the pattern and
        /// every candidate.
        /// </summary>
        public static MethodInfo findUniqueMethod( Type t, BindingFlags filter, string methodName, Type returnType, Type[] paramTypes )
        {
            List<MethodInfo> matchedMethods = findMethods( t, filter, methodName, returnType, paramTypes );

            if( matchedMethods.Count != 1 )
            {
                string msg = getMethodMatchInfo( t, filter, methodName, returnType, paramTypes, matchedMethods );
                throw new PostConditionFailed( msg );
            }

            return matchedMethods[0];
        }

        /// <summary>
        /// Exact comparison of parameter types in order, then of the return type, with no
        /// wildcards, assignability or variance, so an int argument does not match a long
        /// parameter. The count check comes first so the index loop stays within pars.
        /// </summary>
        public static bool methodSignatureMatches( MethodInfo method, Type returnType, Type[] arguments )
        {
            ParameterInfo[] pars = method.GetParameters();

            if( arguments.Length != pars.Length )
                return false;

            for( int i = 0; i < arguments.Length; i++ )
            {
                if( arguments[i] != pars[i].ParameterType )
                    return false;
            }

            if( method.ReturnParameter.ParameterType != returnType )
                return false;

            return true;
        }

        /// <summary>
        /// Tells whether a method hides a base member instead of overriding it. GetBaseDefinition
        /// gives the first declaration in the override chain: for D.F overriding B.F both sides
        /// give B.F and the result is false, while a D.F declared new, or a fresh virtual D.F, is
        /// its own base definition and gives true. Null, a declaring type without base, or a name
        /// absent from the base give false.
        /// </summary>
        public static bool isNewMethod( MethodInfo method )
        {
            if( method == null )
                return false;

            Type baseType = method.DeclaringType.BaseType;
            if( baseType == null )
                return false;

            BindingFlags filter = BindingFlags.Public | BindingFlags.NonPublic;
            if( method.IsStatic )
                filter |= BindingFlags.Static;
            else
                filter |= BindingFlags.Instance;

            // GetMember without DeclaredOnly also finds members the base inherits from further up;
            // the first same-named entry is the one whose base definition is compared.
            MemberInfo[] matches = baseType.GetMember( method.Name, filter );
            if( matches.Length > 0 )
            {
                MethodInfo baseDef = (MethodInfo)matches[0];
                if( baseDef.GetBaseDefinition() != method.GetBaseDefinition() )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Looks up, in the field's declaring type, the first field or property with the field's
        /// name and the same static or instance binding, public or not. Null comes back for a null
        /// field, a missing declaring type or an empty lookup.
        /// </summary>
        public static MemberInfo getParentMember( FieldInfo field )
        {
            if( field == null )
                return null;

            Type declType = field.DeclaringType;
            if( declType == null )
                return null;

            BindingFlags filter = BindingFlags.Public | BindingFlags.NonPublic;
            if( field.IsStatic )
                filter |= BindingFlags.Static;
            else
                filter |= BindingFlags.Instance;

            MemberInfo[] matches = declType.GetMember( field.Name, MemberTypes.Field | MemberTypes.Property, filter );
            if( matches.Length > 0 )
                return matches[0];

            return null;
        }


        /// <summary>
        /// A property counts as static when its getter, public or not, is static; without a getter
        /// the setter decides, and a property with neither gives false.
        /// </summary>
        private static bool isStatic( PropertyInfo property )
        {
            MethodInfo getAccessor = property.GetGetMethod( true );
            if( getAccessor != null )
                return getAccessor.IsStatic;

            getAccessor = property.GetSetMethod( true );
            return ( getAccessor != null && getAccessor.IsStatic );
        }

        /// <summary>
        /// Dispatches on MemberType to the matching IsStatic flag; any other kind, such as an event
        /// or nested type, gives false.
        /// </summary>
        public static bool isStatic( MemberInfo member )
        {
            if( member.MemberType == MemberTypes.Property )
            {
                return isStatic( (PropertyInfo)member );
            }
            if( member.MemberType == MemberTypes.Field )
            {
                return ( (FieldInfo)member ).IsStatic;
            }
            if( member.MemberType == MemberTypes.Method )
            {
                return ( (MethodInfo)member ).IsStatic;
            }
            if( member.MemberType == MemberTypes.Constructor )
            {
                return ( (ConstructorInfo)member ).IsStatic;
            }

            return false;
        }

        private static bool isNewFieldOrProperty( MemberInfo member )
        {
            if( member == null )
                return false;

            Type declType = member.DeclaringType;

            BindingFlags filter = BindingFlags.Public | BindingFlags.NonPublic;
            if( isStatic( member ) )
                filter |= BindingFlags.Static;
            else
                filter |= BindingFlags.Instance;

            // A same-named field in the direct base always makes the member new. For a base
            // property, the first protected or public accessor decides, comparing its base
            // definition with that of this member's matching accessor.
            MemberInfo[] matches = declType.BaseType.GetMember(
                member.Name,
                MemberTypes.Field | MemberTypes.Property,
                filter );

            if( matches.Length > 0 )
            {
                if( matches[0].MemberType == MemberTypes.Property )
                {
                    PropertyInfo baseProperty = (PropertyInfo)matches[0];
                    PropertyInfo property = member as PropertyInfo;

                    // The getter decides only when the base getter is protected or public and the
                    // member either has a getter or is a field; a field hiding a base property
                    // therefore gives true. Example: base public virtual int P { get; } with a
                    // derived override gives equal base definitions and false, while a derived new
                    // int P { get; } gives true.
                    MethodInfo accessorBase = baseProperty.GetGetMethod( true );
                    MethodInfo accessor = property != null ? property.GetGetMethod( true ) : null;
                    if( accessorBase != null && ( accessorBase.IsFamily || accessorBase.IsPublic ) && ( accessor != null || property == null ) )
                    {
                        return accessor == null || accessorBase.GetBaseDefinition() != accessor.GetBaseDefinition();
                    }

                    // Reached when the base getter is missing, private or internal, or the member
                    // has no getter; the base setter then decides by the same rule, and if it too
                    // is missing or not protected or public the result is false.
                    accessorBase = baseProperty.GetSetMethod( true );
                    accessor = property != null ? property.GetSetMethod( true ) : null;
                    if( accessorBase != null && ( accessorBase.IsFamily || accessorBase.IsPublic ) )
                    {
                        return accessor == null || accessorBase.GetBaseDefinition() != accessor.GetBaseDefinition();
                    }
                }
                else
                {
                    // A base field with the same name means hiding, whether the member is a field
                    // or a property.
                    return true;
                }
            }

            return false;
        }

        public static bool isNewProperty( PropertyInfo property )
        {
            return isNewFieldOrProperty( property );
        }

        public static bool isNewField( FieldInfo field )
        {
            return isNewFieldOrProperty( field );
        }

        /// <summary>
        /// Short signature from GetMethodBaseSignatureItems_Short, with modifiers optional.
        /// Example: Console.WriteLine(string) gives "public static void Console.WriteLine(String)".
        /// "new " is added to the modifiers, so includeModifiers false drops it as well;
        /// constructors are not MethodInfo, so their return part stays empty.
        /// </summary>
        public static string MethodSignature_Short( MethodBase method, bool includeModifiers )
        {
            if( method == null )
            {
                return "(ERROR: passed method is null)";
            }

            string modifiers;
            string args;
            string name;

            GetMethodBaseSignatureItems_Short( method, out modifiers, out name, out args );

            string mname = "";
            MethodInfo methodInfo = method as MethodInfo;
            if( methodInfo != null )
            {
                // Type.Name of void is "Void", so the test below replaces it with the lower-case
                // keyword; the null checks fall back to the same word.
                mname = methodInfo.ReturnType == null ? "void" : ( methodInfo.ReturnType.Name ?? "void" );

                if( methodInfo.ReturnType == typeof( void ) )
                {
                    mname = "void";
                }

                if( isNewMethod( methodInfo ) )
                {
                    modifiers += "new ";
                }
            }

            // Special-name methods, such as property accessors and operator methods, get a leading
            // '*' in front of the declaring type name.
            if( method.IsSpecialName )
            {
                name = "*" + name;
            }

            // Generic method arguments follow the name in angle brackets, e.g.
            // "Enumerable.Cast<Int32>" for a constructed method or "Cast<TResult>" for its
            // definition.
            if( method.IsGenericMethod )
            {
                string generic = argTypeListToString( method.GetGenericArguments(), true );
                name += generic;
            }

            if( !includeModifiers )
                modifiers = "";

            return modifiers + mname + " " + name + "(" + args + ")";
        }


        /// <summary>
        /// Full-name signature: access and other modifiers, then "new " when isNewMethod holds, the
        /// return type, the qualified method name and the arguments. Example:
        /// Console.WriteLine(string) gives "public static void
        /// System.Console.WriteLine(System.String)"; the void keyword carries its own trailing
        /// space.
        /// </summary>
        public static string MethodSignature( MethodInfo mi )
        {
            if( mi == null )
            {
                return "(ERROR: passed method is null)";
            }

            string modifiers;
            string fullName;
            string args;

            getMethodBaseSignatureItems( mi, out modifiers, out fullName, out args );

            string mname = mi.ReturnType == null ? "void " : mi.ReturnType.ToString();

            if( mi.ReturnType == typeof( void ) )
            {
                mname = "void ";
            }

            string modifierNew = isNewMethod( mi ) ? "new " : "";

            if( mi.IsSpecialName )
                fullName = "*" + fullName;

            if( mi.IsGenericMethod )
            {
                string generic = argTypeListToString( mi.GetGenericArguments(), true );
                fullName += generic;
            }

            string signature =
                string.Format( "{0}{1}{2}{3}({4})",
                modifiers,
                modifierNew,
                mname,
                fullName,
                args );

            return signature;
        }

        /// <summary>
        /// Formats the first method GetMethods returns on the delegate type; t must be
        /// MulticastDelegate or derive from it, otherwise ArgumentException.
        /// </summary>
        public static string DelegateSignature( Type t )
        {
            if( !typeof( MulticastDelegate ).IsAssignableFrom( t ) )
                throw new ArgumentException( "Expected argument of type delegate" );

            MethodInfo mi = t.GetMethods()[0];

            return MethodSignature( mi );
        }

        /// <summary>
        /// Full-name field signature: modifiers, "new " when the field hides a base member, the
        /// field type's full name, a space and the qualified field name. Example: Int32.MaxValue
        /// gives "public static const System.Int32 System.Int32.MaxValue".
        /// </summary>
        public static string FieldSignature( FieldInfo fi )
        {
            if( fi == null )
            {
                return "(ERROR: passed field is null)";
            }

            string modifiers;
            string fullName;
            getFieldSignatureItems( fi, out modifiers, out fullName );

            string ftname = fi.FieldType.FullName;

            string modifierNew = isNewField( fi ) ? "new " : "";

            // Fields flagged special-name, such as an enum's underlying value field, get a leading
            // '*'.
            if( fi.IsSpecialName )
                fullName = "*" + fullName;

            string signature =
                string.Format( "{0}{1}{2} {3}",
                modifiers,
                modifierNew,
                ftname,
                fullName );

            return signature;
        }

        public static string PropertySignature( PropertyDescriptor property )
        {
            return PropertySignature( property, Name.Mode.Verbose );
        }

        /// <summary>
        /// Maps a component-model descriptor back to reflection through an instance property of the
        /// same name on ComponentType, public or not; when none is found pi is null and the call
        /// below returns its error text.
        /// </summary>
        public static string PropertySignature( PropertyDescriptor property, Name.Mode mode )
        {
            BindingFlags allBindings = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo pi = property.ComponentType.GetProperty( property.Name, allBindings );

            return PropertySignature( pi, mode );
        }

        public static string PropertySignature( PropertyInfo property )
        {
            return PropertySignature( property, Name.Mode.Verbose );
        }

        /// <summary>
        /// Compact form with short type name, property name and the accessors present, getter
        /// first. Example: a read-write Int32 property Count gives "Int32 Count {get; set; }" and a
        /// property without accessors "Int32 Count {}"; accessor access levels are not shown.
        /// </summary>
        public static string ShortPropertySignature( PropertyInfo property )
        {
            if( property == null )
            {
                return "(ERROR: passed property is null)";
            }

            MethodInfo getAccessor = property.GetGetMethod( true );
            MethodInfo setAccessor = property.GetSetMethod( true );

            string setBlock = setAccessor != null ? "set; " : "";
            string getBlock = getAccessor != null ? "get; " : "";

            string st = Name.get( property.PropertyType );
            string name = property.Name;

            return string.Format( "{0} {1} {{{2}{3}}}", st, name, getBlock, setBlock );
        }


        /// <summary>
        /// Full signature whose access word is that of the more visible accessor, with per-accessor
        /// words only where an accessor is narrower. Example: public getter and private setter give
        /// property access "public" and setter text "private set; "; the setter block is written
        /// before the getter block.
        /// </summary>
        public static string PropertySignature( PropertyInfo property, Name.Mode mode )
        {
            if( property == null )
            {
                return "(ERROR: passed property is null)";
            }

            MethodInfo getAccessor = property.GetGetMethod( true );
            MethodInfo setAccessor = property.GetSetMethod( true );

            MethodInfo accessorInfo = getAccessor != null ? getAccessor : setAccessor;

            // Both lookups include non-public accessors, so this case means the property exposes
            // no accessor at all.
            if( accessorInfo == null )
            {
                return "(Neither setter nor getter defined)";
            }

            // Here we use the other accessor if one of the accessors is not defined, because we need its attributes.
            MethodInfo sibling = getAccessor != null ? setAccessor : getAccessor;
            // With a single accessor, sibling and accessorInfo are the same method, so the access
            // tests below read that one accessor twice.
            if( sibling == null )
                sibling = accessorInfo;

            // Access ranks public over protected over everything else; an internal or protected
            // internal accessor is neither IsPublic nor IsFamily and counts as private. Example:
            // internal get with protected set gives "protected".
            bool isPublicAccessor = accessorInfo.IsPublic || sibling.IsPublic;
            bool isProtectedAccessor = !isPublicAccessor && ( accessorInfo.IsFamily || sibling.IsFamily );
            bool isPrivateAccessor = !isPublicAccessor && !isProtectedAccessor;

            string modifiersProperty = "";
            if( isPublicAccessor )
                modifiersProperty += "public ";
            else if( isProtectedAccessor )
                modifiersProperty += "protected ";
            else if( isPrivateAccessor )
                modifiersProperty += "private ";

            // virtual and abstract come from the getter when there is one, otherwise from the
            // setter.
            if( accessorInfo.IsVirtual )
                modifiersProperty += "virtual ";

            if( accessorInfo.IsAbstract )
                modifiersProperty += "abstract ";

            string modifierNew = isNewProperty( property ) ? "new " : "";

            // An accessor gets its own word only when narrower than the property: protected under
            // a public property, private under a public or protected one.
            string modifiersSetter = "";
            if( setAccessor != null )
            {
                if( setAccessor.IsFamily )
                {
                    if( isPublicAccessor )
                        modifiersSetter += "protected ";
                }
                else if( setAccessor.IsPrivate )
                {
                    if( isProtectedAccessor || isPublicAccessor )
                        modifiersSetter += "private ";
                }
            }

            string modifiersGetter = "";
            if( getAccessor != null )
            {
                if( getAccessor.IsFamily )
                {
                    if( isPublicAccessor )
                        modifiersGetter += "protected ";
                }
                else if( getAccessor.IsPrivate )
                {
                    if( isProtectedAccessor || isPublicAccessor )
                        modifiersGetter += "private ";
                }
            }

            string propSetter = setAccessor != null ? ( modifiersSetter + "set; " ) : "";
            string propGetter = getAccessor != null ? ( modifiersGetter + "get; " ) : "";

            // Name.get applies the requested mode to the property type; special-name properties
            // get a '*' before the name.
            string st = Name.get( property.PropertyType, mode );
            string name = property.Name;
            if( property.IsSpecialName )
                name = "*" + name;

            string signature = string.Format( "{0}{1}{2}{3}{4}{5}", modifiersProperty, modifierNew, st, name, @" {" + propSetter, propGetter + "}" );

            return signature;
        }

        /// <summary>
        /// Signature without return type from the verbose helper. An instance constructor's name is
        /// .ctor, so StringBuilder(int) gives "public
        /// System.Text.StringBuilder..ctor(System.Int32)", and a static constructor shows .cctor. A
        /// null argument leads to NullReferenceException inside the helper.
        /// </summary>
        public static string ConstructorSignature( ConstructorInfo ci )
        {
            string modifiers;
            string fullName;
            string args;
            getMethodBaseSignatureItems( ci, out modifiers, out fullName, out args );

            return string.Format( "{0}{1}({2})", modifiers, fullName, args );
        }

        /// <summary>
        /// DeclaringType is where the member is defined and ReflectedType the type it was obtained
        /// from, so a method inherited from A and read through B shows A's full name, a space, then
        /// B's full name with the member name.
        /// </summary>
        public static string MemberPath( MemberInfo mi )
        {
            return mi.DeclaringType.FullName + " " + mi.ReflectedType.FullName + "." + mi.Name;
        }

        /// <summary>
        /// Gets the type of a property or field, or the return type of a method; null for other members.
        /// </summary>
        public static Type getMemberType( MemberInfo info )
        {
            if( info.MemberType == MemberTypes.Property )
                return ( (PropertyInfo)info ).PropertyType;
            if( info.MemberType == MemberTypes.Field )
                return ( (FieldInfo)info ).FieldType;
            if( info.MemberType == MemberTypes.Method )
                return ( (MethodInfo)info ).ReturnType;

            return null;
        }


        /// <summary>
        /// Counts members of o's runtime type under filter: fields, properties and a total that
        /// also takes in methods, constructors, events and nested types. The outs are zeroed first
        /// so a null object returns all three as zero.
        /// </summary>
        public static void countMembers( object o, out int nFields, out int nProps, out int nTotal, BindingFlags filter )
        {
            nFields = nProps = nTotal = 0;

            if( o == null )
            {
                return;
            }

            MemberInfo[] mis = o.GetType().GetMembers( filter );
            int nF = 0;
            int nP = 0;
            int nT = 0;

            for( int i = 0; i < mis.Length; ++i )
            {
                if( mis[i].MemberType == MemberTypes.Field )
                    nF++;
                if( mis[i].MemberType == MemberTypes.Property )
                    nP++;
                nT++;
            }

            nFields = nF;
            nProps = nP;
            nTotal = nT;
        }

        /// <summary>
        /// Methods carrying attributeType or a subclass, taken from type and each base class below
        /// object with duplicate names allowed; the cast of each result holds since only methods
        /// were requested.
        /// </summary>
        public static MethodInfo[] findMethods( Type type, Type attributeType, BindingFlags filter )
        {
            MemberInfo[] methods = findMembers( type, MemberTypes.Method, filter, attributeType, true, false );
            MethodInfo[] m = new MethodInfo[methods.Length];

            for( int i = 0; i < methods.Length; i++ )
            {
                m[i] = (MethodInfo)methods[i];
            }

            return m;
        }

        /// <summary>
        /// Same attribute search for fields and properties, returned as MemberInfo since the two
        /// kinds are mixed.
        /// </summary>
        public static MemberInfo[] findVariables( Type type, Type attributeType, BindingFlags filter )
        {
            return findMembers( type, MemberTypes.Field | MemberTypes.Property, filter, attributeType, true, false );
        }

        /// <summary>
        /// Pairs a member with the hierarchy level it was found on; findMembers(Type, BindingFlags,
        /// MemberFilter, object) uses 0 for the start type and one less per base step, so a member
        /// of the grandparent has level -2.
        /// </summary>
        public struct InfoWithLevel<T> where T : MemberInfo
        {
            readonly
            T m_info;
            public T Info
            {
                get { return m_info; }
            }

            readonly
            int m_level;
            public int Level
            {
                get { return m_level; }
            }

            public InfoWithLevel( T info, int level )
            {
                this.m_info = info;
                this.m_level = level;
            }

            /// <summary>
            /// Text of member type, name and level, e.g. "Int32 Count Level -1" for a property
            /// Count declared on the direct base; a member that is not a property, field or method
            /// gets an empty type part.
            /// </summary>
            public override string ToString()
            {
                Type t = null;
                var mi = (MemberInfo)Info;
                if( Info is PropertyInfo )
                    t = ( (PropertyInfo)mi ).PropertyType;
                else if( Info is FieldInfo )
                    t = ( (FieldInfo)mi ).FieldType;
                else if( Info is MethodInfo )
                    t = ( (MethodInfo)mi ).ReturnType;

                string tstring = t != null ? Name.get( t ) : "";

                return string.Format( "{0} {1} Level {2}",
                    tstring,
                    Info.Name,
                    Level
                    );
            }
        }

        /// <summary>
        /// Walks from type through every base type including object, running FindMembers for fields
        /// and properties at each step. FindMembers also reports public and protected members
        /// inherited from above, so the DeclaringType test keeps each member only at the level that
        /// declares it; private members of a base type appear when that base itself is queried.
        /// </summary>
        public static InfoWithLevel<MemberInfo>[] findMembers( Type type, BindingFlags binding, MemberFilter filter, object filterCriteria )
        {
            MemberTypes propertyOrField = MemberTypes.Field | MemberTypes.Property;
            var rv = new List<InfoWithLevel<MemberInfo>>();

            int level = 0;
            while( type != null )
            {
                var infos = type.FindMembers( propertyOrField, binding, filter, filterCriteria );
                for( int i = 0; i < infos.Length; ++i )
                {
                    if( infos[i].DeclaringType == type )
                        rv.Add( new InfoWithLevel<MemberInfo>( infos[i], level ) );
                }

                type = type.BaseType;
                level--;
            }

            return rv.ToArray();
        }

        /// <summary>
        /// Renders Type.Name values in parentheses, or angle brackets with useTypeBrackets.
        /// Example: {int, string} with brackets gives "&lt;Int32, String&gt;"; a null entry shows
        /// "?null?", a generic type keeps its arity suffix such as "List`1", and a null or empty
        /// array gives "&lt;&gt;" or "()".
        /// </summary>
        public static string argTypeListToString( Type[] argTypes, bool useTypeBrackets )
        {
            if( argTypes == null )
            {
                if( !useTypeBrackets )
                    return "()";
                return "<>";
            }

            if( argTypes.Length == 0 )
            {
                if( !useTypeBrackets )
                    return "()";
                return "<>";
            }

            string rv = useTypeBrackets ? "<" : "(";
            string closeBrace = useTypeBrackets ? ">" : ")";
            for( int i = 0; i < argTypes.Length; i++ )
            {
                if( argTypes[i] == null )
                    rv += "?null?";
                else
                    rv += string.Format( "{0}", argTypes[i].Name );

                rv += ( i == argTypes.Length - 1 ) ? closeBrace : ", ";
            }
            return rv;
        }

        public static string argTypeListToString( Type[] argTypes )
        {
            return argTypeListToString( argTypes, false );
        }


        /// <summary>
        /// Lists each argument as its runtime full type name in brackets followed by its ToString
        /// text. Example: {5, null} gives "([System.Int32] 5, [anyref] null)"; a null or empty
        /// array gives "()".
        /// </summary>
        public static string argListToString( object[] args )
        {
            if( args == null )
            {
                return "()";
            }

            if( args.Length == 0 )
            {
                return "()";
            }

            string rv = "(";
            for( int i = 0; i < args.Length; i++ )
            {
                if( args[i] == null )
                    rv += "[anyref] null";
                else
                    rv += string.Format( "[{0}] {1}", args[i].GetType().FullName, args[i].ToString() );

                rv += ( i == args.Length - 1 ) ? ")" : ", ";
            }
            return rv;
        }

        /// <summary>
        /// Positional check that each non-null argument is an instance of its parameter type; null
        /// passes for every parameter, value types included. There is no numeric widening, so a
        /// boxed int against a long parameter fails.
        /// </summary>
        public static bool argumentsCompatibleWithParameterTypes( object[] args, Type[] parTypes )
        {
            if( args.Length != parTypes.Length )
                return false;
            for( int i = 0; i < args.Length; ++i )
            {
                if( args[i] != null && !parTypes[i].IsInstanceOfType( args[i] ) )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Exact type equality of arguments against parameters, indexing the argument array by each
        /// parameter's Position, which for a method's own parameters runs 0, 1, 2 in order. Null
        /// arrays throw and unequal counts give false.
        /// </summary>
        private static bool argumentTypesCompatibleWithParameterTypes( Type[] args, ParameterInfo[] pars )
        {
            if( pars == null )
            {
                throw new ArgumentNullException();
            }
            if( args == null )
            {
                throw new ArgumentNullException();
            }
            if( pars.Length != args.Length )
                return false;

            for( int i = 0; i < pars.Length; ++i )
            {
                if( pars[i].ParameterType != args[pars[i].Position] )
                    return false;
            }

            return true;
        }

        private static bool argumentTypesCompatibleWithParameterTypes( Type[] args, MethodInfo method )
        {
            if( method == null )
            {
                throw new ArgumentNullException();
            }
            return argumentTypesCompatibleWithParameterTypes( args, method.GetParameters() );
        }

        /// <summary>
        /// Every constructor visible under filter plus Instance whose parameters accept args
        /// according to argumentsCompatibleWithParameterTypes, in GetConstructors order. filter
        /// must carry Public and/or NonPublic, or nothing is found.
        /// </summary>
        public static ConstructorInfo[] findCompatibleConstructors( Type t, object[] args, BindingFlags filter )
        {
            BindingFlags cFilter = filter | BindingFlags.Instance;

            // A reference comparison: it fires only when the shared Type.EmptyTypes array itself
            // is passed for a value type; an empty object array made elsewhere skips it.
            if( args == Type.EmptyTypes && t.IsValueType )
                throw new ArgumentException( "Value type does not have default ctor." );

            ConstructorInfo[] ctors = t.GetConstructors( cFilter );

            List<ConstructorInfo> matchingCtors = new List<ConstructorInfo>();

            foreach( var ctor in ctors )
            {
                ParameterInfo[] pars = ctor.GetParameters();
                Type[] parTypes = new Type[pars.Length];
                for( int i = 0; i < parTypes.Length; ++i )
                    parTypes[i] = pars[i].ParameterType;

                if( argumentsCompatibleWithParameterTypes( args, parTypes ) )
                {
                    matchingCtors.Add( ctor );
                }
            }

            return matchingCtors.ToArray();
        }


        /// <summary>
        /// No match records one error in msgs and returns null. Several matches record errors with
        /// the argument list and every candidate, then return the first candidate anyway, so the
        /// choice follows GetConstructors order. msgs is touched only on these two paths.
        /// </summary>
        public static ConstructorInfo findConstructor( Type t, object[] args, BindingFlags filter, Recorder msgs )
        {
            ConstructorInfo[] mathingCtors = findCompatibleConstructors( t, args, filter );

            var logType = logging.Log.LogType.Error;
            if( mathingCtors.Length == 0 )
            {
                msgs.add(
                    logType, 0,
                    Msg.L( "@No constructor for the item type {0} matches the item constructor parameter list {1}.", t, argListToString( args ) )
                    );
                return null;
            }

            ConstructorInfo ctor = mathingCtors[0];
            if( mathingCtors.Length > 1 )
            {
                msgs.add(
                    logType, 0,
                    Msg.L( "@The argument list is compatible with multiple constructors of type {0}.", t )
                    );
                msgs.add(
                    logType, 0,
                    Msg.L( "@Argument list: {0}", argListToString( args ) )
                    );
                msgs.add(
                    logType, 0,
                    Msg.L( "@Matching constructors:" )
                    );
                foreach( var c in mathingCtors )
                {
                    msgs.add(
                        logType, 1,
                        Msg.L( "@{0}", ConstructorSignature( c ) )
                        );
                }
                msgs.add(
                    logType, 0,
                    Msg.L( "@Using ctor:" )
                    );

                msgs.add(
                    logType, 1,
                    Msg.L( "@{0}", ConstructorSignature( ctor ) )
                    );
            }
            return ctor;
        }

        /// <summary>
        /// Reads a field or a non-indexed property; a null container fits static members. Indexed
        /// properties and every other member kind throw ArgumentException.
        /// </summary>
        public static object getMemberValue( object container, MemberInfo info )
        {
            MemberTypes mt = info.MemberType;
            if( mt == MemberTypes.Field )
            {
                FieldInfo fi = (FieldInfo)info;
                return fi.GetValue( container );
            }
            else if( mt == MemberTypes.Property )
            {
                PropertyInfo pi = (PropertyInfo)info;
                if( pi.GetIndexParameters().Length > 0 )
                    throw new ArgumentException( string.Format( "Member {0} constained in {1} must not be an indexed property", info.Name, container.GetType().FullName ) );

                return pi.GetValue( container, null );
            }

            throw new ArgumentException( string.Format( "Member {0} contained in {1} must be field or property but is {2}.", info.Name, container.GetType().FullName, info.MemberType ) );
        }

        /// <summary>
        /// Writes a field or non-indexed property. Unlike getMemberValue, a null container is
        /// rejected, so static members cannot be written here; for a boxed struct the change lands
        /// in the box passed as container.
        /// </summary>
        public static void setMemberValue( object container, MemberInfo info, object value )
        {
            if( container == null )
                throw new ArgumentNullException();
            if( info == null )
                throw new ArgumentNullException();
            MemberTypes mt = info.MemberType;
            if( mt == MemberTypes.Field )
            {
                FieldInfo fi = (FieldInfo)info;

                fi.SetValue( container, value );
            }
            else if( mt == MemberTypes.Property )
            {
                PropertyInfo pi = (PropertyInfo)info;
                if( pi.GetIndexParameters().Length > 0 )
                    throw new ArgumentException( string.Format( "Member {0} constained in {1} must not be an indexed property", info.Name, container.GetType().FullName ) );

                pi.SetValue( container, value, null );
            }
            else
            {
                throw new ArgumentException( string.Format( "Member {0} contained in {1} must be field or property but is {2}.", info.Name, container.GetType().FullName, info.MemberType ) );
            }
        }


        /// <summary>
        /// Lazily fills a member: a non-null current value is returned as is; otherwise a
        /// constructor of the member's declared type matching memberCtorArgs is found, invoked,
        /// stored back and returned. Example: a null List&lt;int&gt; field with empty args and a
        /// filter including Public gets a new empty list. Null means no constructor matched, with
        /// the reason in msgs.
        /// </summary>
        public static object tryEnsureMemberConstructed( object container, MemberInfo info, object[] memberCtorArgs, BindingFlags filter, Recorder msgs )
        {
            object value = getMemberValue( container, info );

            if( value != null )
                return value;

            Type propType = getMemberType( info );
            var ctor = findConstructor( propType, memberCtorArgs, filter, msgs );

            if( ctor == null )
                return null;

            value = ctor.Invoke( memberCtorArgs );
            setMemberValue( container, info, value );

            return value;
        }


        /// <summary>
        /// Methods named Name whose parameter types equal argTypes exactly by position. Inside this
        /// method Name is the string parameter, which hides the nested Name class.
        /// </summary>
        public static MethodInfo[] findMethods( Type t, string Name, Type[] argTypes, BindingFlags filter )
        {
            MemberInfo[] methods = t.FindMembers(
            MemberTypes.Method,
            filter,
            delegate( MemberInfo mi, object o )
                {
                    if( mi.Name != Name )
                        return false;
                    MethodInfo method = (MethodInfo)mi;

                    return argumentTypesCompatibleWithParameterTypes( argTypes, method );
                },
            null
            );

            if( methods == null )
                return new MethodInfo[0];


            MethodInfo[] m = new MethodInfo[methods.Length];

            for( int i = 0; i < methods.Length; i++ )
            {
                m[i] = (MethodInfo)methods[i];
            }

            return m;
        }

        /// <summary>
        /// Find members of the given member type and bindingFlags, optionaly checking for and enforcing that names are unique.
        /// </summary>
        public static MemberInfo[] findMembers(
          Type t,
          MemberTypes memberType,
          BindingFlags bindingAttr,
          MemberFilter filter,
          object filterCriteria,
          bool inherit,
          bool enforceUniqueNames
          )
        {
            ArgumentCheck.FailOnNullD( 0, t );

            checkBindingFlagsSetD( bindingAttr, BindingFlags.Instance | BindingFlags.Static );

            List<MemberInfo> r = new List<MemberInfo>();

            Type curType = t;

            // Each step queries one class with DeclaredOnly, so every member is reported once, at
            // its declaring type, private base members included. object itself is never queried,
            // so typeof(object) yields an empty array and a value type stops after ValueType.
            while( curType != typeof( object ) )
            {
                BindingFlags curFlags = bindingAttr | BindingFlags.DeclaredOnly;

                MemberInfo[] mi = curType.FindMembers(
                    memberType,
                    curFlags,
                    filter,
                    filterCriteria
                    );

                r.AddRange( mi );
                // Without inherit only t's own members return, and the uniqueness check is not
                // applied to them.
                if( !inherit )
                    return r.ToArray();

                curType = curType.BaseType;
            }

            // Names must be unique across the whole chain: overloads, or a private base field
            // sharing a name with a derived one, raise InvalidStateException, rethrown naming t.
            if( enforceUniqueNames )
            {
                try
                {
                    Reflection.enforceUniqueNames( r );
                }
                catch( InvalidStateException e )
                {
                    throw new InvalidStateException( e, "Type {0} has non-unique names", t.Name );
                }
            }

            return r.ToArray();
        }

        /// <summary>
        /// Calls to this method are compiled only when DEBUG is defined.
        /// </summary>
        [Conditional( "DEBUG" )]
        private static void checkBindingFlagsSetD( BindingFlags arg, BindingFlags flagsRequired )
        {

        }

        /// <summary>
        /// The one member of t carrying attrType or a subclass, or null if none. Names are checked
        /// for uniqueness first, so two carriers with the same name throw InvalidStateException,
        /// while two with different names throw AttributeUsageException.
        /// </summary>
        public static MemberInfo findAttributeMember(
            Type t,
            MemberTypes memberType,
            BindingFlags filter,
            Type attrType,
            bool inherit )
        {
            ArgumentCheck.FailOnNullD( 0, t );
            ArgumentCheck.FailOnNullD( 3, attrType );
            ArgumentCheck.SubclassD( 3, typeof( Attribute ), attrType );

            checkBindingFlagsSetD( filter, BindingFlags.Instance | BindingFlags.Static );

            MemberInfo[] r = findMembers( t, memberType, filter, attrType, inherit, true );

            if( r.Length == 0 )
            {
                return null;
            }

            if( 1 != r.Length )
            {
                throw new AttributeUsageException(
                    Msg.tryL( "@Found multiple members in type {0} that are marked with attribute {1}.", t, attrType )
                    );
            }

            return r[0];
        }

        public static MemberInfo[] findMembers(
            Type t,
            MemberTypes memberType,
            BindingFlags filter,
            Type attributeType,
            bool inherit,
            bool enforceUniqueNames
            )
        {
            ArgumentCheck.FailOnNullD( 0, t );
            ArgumentCheck.FailOnNullD( 3, attributeType );

            checkBindingFlagsSetD( filter, BindingFlags.Instance | BindingFlags.Static );

            // The filter accepts a member when any attribute on it, inherited ones included, is
            // exactly attributeType or derives from it. Example: attributeType Attribute selects
            // every member that has any attribute.
            return findMembers(
                t,
                memberType,
                filter,
                delegate( MemberInfo info, object ignored )
                {
                    object[] customAttr = info.GetCustomAttributes( true );

                    for( int i = 0; i < customAttr.Length; ++i )
                    {
                        Type t1 = customAttr[i].GetType();
                        if( t1 == attributeType )
                            return true;
                        if( t1.IsSubclassOf( attributeType ) )
                            return true;
                    }

                    return false;
                },
                null,
                inherit,
                enforceUniqueNames
                );
        }


        /// <summary>
        /// Instance fields and properties, public or not, carrying attributeType, from t and all
        /// base classes below object, with names required to be unique.
        /// </summary>
        public static MemberInfo[] findGettables( Type t, Type attributeType )
        {
            BindingFlags filter = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            return findMembers( t, MemberTypes.Field | MemberTypes.Property, filter, attributeType, true, true );
        }

        /// <summary>
        /// Dictionary.Add serves as the duplicate test through its ArgumentException. Every repeat
        /// is listed, so a name seen three times appears twice, and one InvalidStateException
        /// reports all of them after the full pass.
        /// </summary>
        public static void enforceUniqueNames( IEnumerable<MemberInfo> members )
        {
            var nameMap = new Dictionary<string, int>();

            List<string> duplicateNames = null;

            foreach( var member in members )
            {
                try
                {
                    nameMap.Add( member.Name, 0 );
                }
                catch( ArgumentException )
                {
                    if( duplicateNames == null )
                        duplicateNames = new List<string>();
                    duplicateNames.Add( member.Name );
                }
            }

            if( duplicateNames != null )
                throw new InvalidStateException( "Set of members contains multiple entries of the same name: {0}",
                                                    Array.toString( duplicateNames ) );
        }

        /// <summary>
        /// Collects members named name from t and each base class below object, one DeclaredOnly
        /// query per level. All results share that name, so the uniqueness check throws once two
        /// are found: the result is empty or holds one member, and overloads or a name declared
        /// again in a derived class throw InvalidStateException.
        /// </summary>
        public static MemberInfo[] GetMember( Type t, MemberTypes memberType, BindingFlags bindingFlags, string name )
        {
            var members = new List<MemberInfo>();

            Type curType = t;

            while( curType != typeof( object ) )
            {
                BindingFlags curFlags = bindingFlags | BindingFlags.DeclaredOnly;

                members.AddRange(
                    curType.GetMember( name, memberType, curFlags )
                    );

                curType = curType.BaseType;
            }

            enforceUniqueNames( members );

            return members.ToArray();
        }


        /// <summary>
        /// Describes how to produce an object: a constructor with its argument array, or, when made
        /// by createValueTypeDefault, the default of a value type, which needs no constructor;
        /// invoke chooses by the flag.
        /// </summary>
        public class CtorAndArgs
        {
            ConstructorInfo ctor;
            bool isValueTypeDflt;
            Type vt;

            object[] ctorArgs;

            public ConstructorInfo Ctor
            {
                get { return ctor; }
                private set { ctor = value; }
            }

            public object[] CtorArgs
            {
                get { return ctorArgs; }
                private set { ctorArgs = value; }
            }

            /// <summary>
            /// Both arguments are required; an empty argument list must be a real empty array, not
            /// null.
            /// </summary>
            public CtorAndArgs( ConstructorInfo ctor, object[] ctorArgs )
            {
                if( ctor == null )
                    throw new ArgumentNullException();
                if( ctorArgs == null )
                    throw new ArgumentNullException( "For an empty list, pass System.Type.EmptyTypes." );

                this.Ctor = ctor;
                this.CtorArgs = ctorArgs;
            }

            /// <summary>
            /// Private so the value-type form is made only through createValueTypeDefault; Ctor and
            /// CtorArgs stay null in this form.
            /// </summary>
            private CtorAndArgs( Type vt )
            {
                if( !vt.IsValueType )
                    throw new ArgumentException( string.Format( "Type {0} is not a value type", vt.FullName ) );

                this.isValueTypeDflt = true;
                this.vt = vt;
            }

            public static CtorAndArgs createValueTypeDefault( Type vt )
            {
                return new CtorAndArgs( vt );
            }

            /// <summary>
            /// The default form returns the boxed default of vt; otherwise the stored constructor
            /// runs with the stored arguments, and exceptions it throws arrive wrapped in
            /// TargetInvocationException.
            /// </summary>
            public object invoke()
            {
                if( isValueTypeDflt )
                    return Reflection.Types.getDefaultValue( vt );

                return Ctor.Invoke( CtorArgs );
            }
        }

        //  Get default value of a value type b    value returned by System.Activation.CreateInstance( t ).
        //  The type must be value type.     CreateInstance always succeeds for value type.
        //  It's not guaranteed that a default ctor is available for a reference type.
        public static class Types
        {
            /// <summary>
            /// Carrier whose field v is never assigned, so a fresh instance holds default(T);
            /// reading v gives that default without needing any constructor on T.
            /// </summary>
            private class Box<T>
            {
                T v; // no initializer!!
            }

            /// <summary>
            /// Closes Box&lt;&gt; over vt, runs its parameterless constructor and reads v.
            /// Examples: int gives boxed 0, bool false, DateTime DateTime.MinValue, and a reference
            /// type null; a type that cannot be a generic argument, such as a pointer or by-ref
            /// type, makes MakeGenericType throw.
            /// </summary>
            public static object getDefaultValue( Type vt )
            {
                var globBoxType = typeof( Box<> );
                var boxType = globBoxType.MakeGenericType( vt );
                var ci = boxType.GetConstructor( Type.EmptyTypes );

                object obj = ci.Invoke( null );
                var fi = boxType.GetField( "v", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );
                return fi.GetValue( obj );
            }
        }

        // Name of a type like     System.Collections.Generic.Dictionary`2[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],..
        //      contains a weird type argument list.
        //      We replace the expression in brackets with the args in pointy braces.
        // Nested type like      IWshShortcut.GAC.ConfigFileOutput+IMAGE_FILE_STACK_COMMIT
        //      show 'declaring' types like      IWshShortcut.GAC. prepnded to the names.
        public static class Name
        {
            /// <summary>
            /// get and getGeneric only tell Short apart from every other value, which yields
            /// FullName for non-generic types. FullName aliases Verbose, so Compile and Logic take
            /// the next values, 2 and 3.
            /// </summary>
            public enum Mode
            {
                Short,
                Verbose,
                // The names below give the full name, as Verbose does.
                FullName = Verbose,
                Compile,
                Logic
            }

            /// <summary>
            /// Public entry: genArgs starts null so the worker fetches the full argument list of t.
            /// </summary>
            public static string getGeneric( Type t, Mode mode )
            {
                Type[] genArgs = null;
                return getGeneric( t, mode, ref genArgs, 0 );
            }

            /// <summary>
            /// A nested type of a generic type carries the generic arguments of all enclosing types
            /// followed by its own. The backtick count in each level's Name says how many belong to
            /// that level, and ofsGenArgs, starting at the total, steps back by that count so each
            /// level takes its slice from the end. Example: Outer&lt;int&gt;.Inner&lt;string&gt;
            /// gives Inner`1 String at offset 1 and Outer`1 Int32 at offset 0, so
            /// "Outer&lt;Int32&gt;+Inner&lt;String&gt;".
            /// </summary>
            private static string getGeneric( Type t, Mode mode, ref Type[] genArgs, int ofsGenArgs )
            {
                if( !t.IsGenericType )
                {
                    throw new System.ArgumentException( string.Format( "Expected generic type, found: {0}", t.Name ) );
                }

                // For a name with a backtick this value is replaced below by the short name plus
                // arguments, so mode only shows for generic types without one, such as a
                // non-generic class nested in a generic class.
                var rv = mode == Mode.Short ? t.Name : t.FullName;

                if( genArgs == null )
                {
                    genArgs = t.GetGenericArguments();
                    ofsGenArgs = genArgs.Length;
                }

                int pos = t.Name.IndexOf( '`' );
                if( pos >= 0 )
                {
                    int j = pos + 1;
                    // The digits between the backtick and k are parsed as the arity, and argument
                    // names come from get in Short mode whatever mode was asked. Example:
                    // Dictionary`2 over int and string gives "Dictionary<Int32, String>".
                    int k = Text.Number.findFirstNonDigit( t.Name, j );
                    int count = int.Parse( t.Name.Substring( j, k - j ) );
                    ofsGenArgs -= count;
                    string s = "<";
                    int max = count - 1;
                    for( int i = 0; i < count; ++i )
                    {
                        s += get( genArgs[ofsGenArgs + i] ) + ( i == max ? "" : ", " );
                    }
                    s += ">";
                    rv = t.Name.Substring( 0, pos ) + s;
                }

                // DeclaringType of a constructed nested type is the open definition, which is why
                // the argument array is handed down. Example: Dictionary<int,string>.Enumerator
                // has no backtick but is generic through its parent, so it keeps its Name and the
                // parent formats both arguments, giving "Dictionary<Int32, String>+Enumerator" in
                // Short mode.
                if( t.DeclaringType != null )
                {
                    if( t.DeclaringType.IsGenericType )
                        rv = getGeneric( t.DeclaringType, Mode.Short, ref genArgs, ofsGenArgs ) + "+" + rv;
                    else
                        rv = get( t.DeclaringType, Mode.Short ) + "+" + rv;
                }

                return rv;
            }

            public static string getGeneric( Type t )
            {
                return getGeneric( t, Mode.Short );
            }

            /// <summary>
            /// Main entry: "(null)" for null, generic types through getGeneric, otherwise Name in
            /// Short mode and FullName in the rest. Example: int gives "Int32" or "System.Int32",
            /// while List&lt;int&gt; gives "List&lt;Int32&gt;" in either mode.
            /// </summary>
            public static string get( Type t, Mode mode )
            {
                if( t == null )
                    return "(null)";

                if( t.IsGenericType )
                    return getGeneric( t, mode );

                return mode == Mode.Short ? t.Name : t.FullName;
            }

            public static string get( Type t )
            {
                return get( t, Mode.Short );
            }

            public static string getVerbose( Type t )
            {
                return get( t, Mode.Verbose );
            }
        }

        public static class Field
        {
            /// <summary>
            /// True only for names shaped like "&lt;Count&gt;k__BackingField": a leading '&lt;' and
            /// the exact ending "&gt;k__BackingField", the naming used for auto-property backing
            /// fields.
            /// </summary>
            public static bool isBackingField( FieldInfo f )
            {
                return
                    f.Name.StartsWith( "<" )
                    &&
                    f.Name.EndsWith( ">k__BackingField" );
            }
        }

        /// <summary>
        /// Resolves how to add, clear, test and remove items of a collection type by reflection.
        /// create prefers a single closed ICollection&lt;T&gt; among the type's interfaces, taking
        /// T as item type, and otherwise uses System.Collections.IList with object items; the four
        /// MethodInfos come from that interface and are invoked on any object implementing it,
        /// explicit implementations included.
        /// </summary>
        public class CollectionTypeInfo
        {
            private Type icollection;
            public Type CollectionType
            {
                get { return icollection; }
                private set { icollection = value; }
            }

            private Type itemType;         // te type of the collection items.
            public Type ItemType
            {
                get { return itemType; }
                private set { itemType = value; }
            }
            private MethodInfo addMethod;
            private MethodInfo clearMethod;
            private MethodInfo containsMethod;
            private MethodInfo removeMethod;

            /// <summary>
            /// For IList, Add returns the new item's index, which is discarded here.
            /// </summary>
            public void invokeAdd( object collection, object item )
            {
                addMethod.Invoke( collection, new object[] { item } );
            }

            public void invokeClear( object collection )
            {
                clearMethod.Invoke( collection, null );
            }

            /// <summary>
            /// Contains returns bool on both ICollection&lt;T&gt; and IList, so the unboxing cast
            /// fits either.
            /// </summary>
            public bool invokeContains( object collection, object item )
            {
                return (bool)containsMethod.Invoke( collection, new object[] { item } );
            }

            public void invokeRemove( object collection, object item )
            {
                removeMethod.Invoke( collection, new object[] { item } );
            }

            /// <summary>
            /// Collects every closed ICollection&lt;X&gt; the type implements, keeping names for
            /// the error message. More than one, as in a class implementing ICollection&lt;int&gt;
            /// and ICollection&lt;string&gt;, throws NotSupportedException; none returns null.
            /// FindInterfaces does not list the type itself, so an ICollection&lt;T&gt; interface
            /// type finds nothing here.
            /// </summary>
            private static Type findGenericCollectionType( Type tcol )
            {
                List<string> colTypes = new List<string>();

                Type ticol = typeof( ICollection<> );
                Type[] gticoll = tcol.FindInterfaces(
                    delegate( Type t, object crit )
                {
                    if( !t.IsGenericType )
                        return false;

                    var genDef = t.GetGenericTypeDefinition();

                    bool rv = genDef == ticol;
                    if( rv )
                    {
                        colTypes.Add( t.FullName );
                    }
                    return rv;
                },
                    null
                    );

                if( gticoll.Length == 0 )
                    return null;

                if( gticoll.Length > 1 )
                    throw new NotSupportedException( string.Format( "Type {0} implements multiple specializations of ICollection<>: {1}", tcol.FullName, Array.toString( colTypes.ToArray() ) ) );

                return gticoll[0];
            }

            /// <summary>
            /// With no generic collection, IList is looked up by full name with object as item
            /// type; if that is missing too, null comes back. Examples: List&lt;int&gt; gives
            /// ICollection&lt;Int32&gt; with Int32, ArrayList gives IList with object.
            /// </summary>
            private static Type findCollection( Type tcol, out Type itemType )
            {
                Type tgencol = findGenericCollectionType( tcol );
                if( tgencol == null )
                {
                    itemType = typeof( object );
                    return tcol.GetInterface( "System.Collections.IList" );
                }

                Type[] tgaa = tgencol.GetGenericArguments();

                // ICollection<> has exactly one type parameter, so these branches guard against
                // impossible shapes; an item type that still contains generic parameters, as for
                // an open List<>, throws AssertionFailedException.
                if( tgaa.Length == 0 )
                    throw new AssertionFailedException();
                if( tgaa.Length > 1 )
                    throw new NotSupportedException( string.Format( @"Type {0} implements ICollection<{1}>, which has more than one generic parameter.", tcol.FullName, Array.toString( tgaa ) ) );

                itemType = tgaa[0];
                if( itemType.ContainsGenericParameters )
                    throw new AssertionFailedException();

                return tgencol;
            }

            /// <summary>
            /// The four methods are looked up by name on the chosen interface; ICollection&lt;T&gt;
            /// and IList each declare Add, Clear, Contains and Remove themselves, so no base
            /// interface needs searching.
            /// </summary>
            private CollectionTypeInfo( Type icollection, Type itemType )
            {
                this.icollection = icollection;
                this.ItemType = itemType;

                clearMethod = icollection.GetMethod( "Clear" );
                if( clearMethod == null )
                    throw new AssertionFailedException();
                addMethod = icollection.GetMethod( "Add" );
                if( addMethod == null )
                    throw new AssertionFailedException();
                containsMethod = icollection.GetMethod( "Contains" );
                if( containsMethod == null )
                    throw new AssertionFailedException();
                removeMethod = icollection.GetMethod( "Remove" );
                if( containsMethod == null )
                    throw new AssertionFailedException();
            }

            /// <summary>
            /// Null when the type implements neither a single ICollection&lt;T&gt; nor IList.
            /// </summary>
            public static CollectionTypeInfo create( Type t )
            {
                Type itemType;
                Type col = findCollection( t, out itemType );
                if( col == null )
                    return null;

                return new CollectionTypeInfo( col, itemType );
            }
        }

        /// <summary>
        /// A Root builds, in its constructor, a tree of instance fields and properties: each node's
        /// children are the selected members of its member's type, built recursively with no record
        /// of types already visited, so the selector must cut every chain that leads back to a type
        /// already in it. Root keeps a name registry, and each node whose name was already recorded
        /// is marked shadowed and skipped by Node.write.
        /// </summary>
        public class MemberTree
        {
            public MemberTree()
            {
            }

            /// <summary>
            /// Member filter made from Criteria: a member passes when it carries every Require
            /// attribute type and none of the Forbid ones. An empty criteria list passes every
            /// member; an explicit null array throws.
            /// </summary>
            public struct AttributeSelector
            {
                public enum Presence
                {
                    Require,
                    Forbid,
                }

                readonly List<Criteria> requiredAttrs;
                readonly List<Criteria> forbiddenAttrs;

                public AttributeSelector( params Criteria[] attrChoices )
                {
                    if( attrChoices == null )
                        throw new ArgumentException( "Argument list must not be empty" );

                    this.requiredAttrs = new List<Criteria>( attrChoices.Length );
                    this.forbiddenAttrs = new List<Criteria>( attrChoices.Length );

                    for( int i = 0; i < attrChoices.Length; i++ )
                    {
                        if( attrChoices[i].Presence == Presence.Require )
                        {
                            this.requiredAttrs.Add( attrChoices[i] );
                        }
                        else
                        {
                            this.forbiddenAttrs.Add( attrChoices[i] );
                        }
                    }
                }

                /// <summary>
                /// Has the MemberFilter shape so FindMembers can call it. Only the runtime type of
                /// each Criteria's attribute instance is used, not its property values, and
                /// GetCustomAttributes also matches attributes derived from that type. Example:
                /// Require Obsolete with Forbid Browsable accepts an obsolete member only if it
                /// carries no Browsable attribute.
                /// </summary>
                public bool select( MemberInfo info, object ignored )
                {
                    bool foundRequired = true;
                    foreach( Criteria requiredAttr in requiredAttrs )
                    {
                        var attrs = (Attribute[])info.GetCustomAttributes( requiredAttr.Attr.GetType(), requiredAttr.Inherit );
                        if( attrs.Length == 0 )
                        {
                            foundRequired = false;
                            break;
                        }
                    }

                    if( !foundRequired )
                        return false;

                    bool foundForbidden = false;
                    foreach( Criteria forbiddenAttr in forbiddenAttrs )
                    {
                        var attrs = (Attribute[])info.GetCustomAttributes( forbiddenAttr.Attr.GetType(), forbiddenAttr.Inherit );
                        if( attrs.Length > 0 )
                        {
                            foundForbidden = true;
                            break;
                        }
                    }

                    return !foundForbidden;
                }

                /// <summary>
                /// One condition: an attribute instance standing for its type, whether inherited
                /// attributes count, and whether that attribute is required or forbidden.
                /// </summary>
                public struct Criteria
                {
                    readonly Attribute attr;
                    readonly bool inherit;
                    readonly Presence presence;

                    public Criteria( Attribute attr, bool inherit, Presence presence )
                    {
                        ArgumentCheck.FailOnNullD( 0, attr );

                        this.attr = attr;
                        this.inherit = inherit;
                        this.presence = presence;
                    }

                    public Attribute Attr
                    {
                        get { return attr; }
                    }

                    public bool Inherit
                    {
                        get { return inherit; }
                    }

                    public Presence Presence
                    {
                        get { return presence; }
                    }
                }
            }

            /// <summary>
            /// One tree node. The root node has no member and level 0; any other node stands for a
            /// field or property and holds the selected members of that member's type as children,
            /// with a map from their names.
            /// </summary>
            public class Node
            {
                readonly Root root;
                readonly MemberInfo member;
                readonly Type memberType;

                readonly Node parent;
                readonly int level;
                readonly bool isShadowed;

                void setHasShadowedMembers()
                {
                    if( parent != null )
                        parent.setHasShadowedMembers();
                }

                bool applyShadow( Node node )
                {
                    if( !names.ContainsKey( node.member.Name ) )
                        return node.parent != null && applyShadow( node.parent );

                    if( node.member.MemberType == MemberTypes.Property )
                    {
                        var property = (PropertyInfo)node.member;
                        var getter = property.GetGetMethod( true );
                        if( getter.IsFamily || getter.IsPublic )
                        {
                            if( getter.IsVirtual )
                                return node.parent != null && applyShadow( node.parent );
                        }
                    }
                    return false;
                }

                readonly List<Node> children = new List<Node>();
                /// <summary>
                /// Add throws ArgumentException if FindMembers reports two selected members with
                /// the same name.
                /// </summary>
                readonly Dictionary<string, Node> names = new Dictionary<string, Node>();
                readonly List<Node> shadowedChildren = new List<Node>();

                /// <summary>
                /// Root-style setup that is also the first stage of every child: it stores root and
                /// type, then builds a child for each selected instance member of memberType,
                /// public or not. Children therefore exist before the chaining constructor sets
                /// member, parent and level.
                /// </summary>
                private Node( Root root, Type memberType )
                {
                    this.level = 0;
                    this.root = root;
                    this.parent = null;
                    this.member = null;
                    this.memberType = memberType;
                    this.isShadowed = false;

                    MemberInfo[] infos = memberType.FindMembers(
                        MemberTypes.Property | MemberTypes.Field,
                        instanceFilter,
                        root.Selector.select,
                        null );

                    for( int i = 0; i < infos.Length; i++ )
                    {
                        Node child = new Node( this, infos[i] );
                        children.Add( child );
                        names.Add( infos[i].Name, child );
                    }
                }

                public static Node createRootNode( Root root, Type rootType )
                {
                    return new Node( root, rootType );
                }

                /// <summary>
                /// Chains to the private constructor first, so the whole subtree under this member
                /// is built, and its names recorded, before this node records its own. The first
                /// node to record a name keeps it and later ones are shadowed, so a deeper member
                /// wins over a shallower one of the same name, and an earlier sibling's subtree
                /// over a later sibling.
                /// </summary>
                public Node( Node parent, MemberInfo member )
                    : this( parent.root, getMemberType( member ) )
                {
                    this.member = member;
                    this.parent = parent;
                    this.level = parent.level + 1;

                    if( root.recordName( member.Name, level ) )
                        this.isShadowed = true;
                }

                /// <summary>
                /// Writes the member name on a new line after level*4 spaces, then recurses into
                /// children whose isShadowed flag is clear; on the root node, whose member is null,
                /// it would throw NullReferenceException.
                /// </summary>
                public void write( TextWriter wr, int level )
                {
                    wr.WriteLine();
                    wr.Write( new string( ' ', level * 4 ) );
                    wr.Write( member.Name );

                    foreach( var x in children )
                    {
                        if( !x.isShadowed )
                            x.write( wr, level );
                    }
                }

                /// <summary>
                /// Instance members of any visibility; static members never enter the tree.
                /// </summary>
                static System.Reflection.BindingFlags instanceFilter = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

                /// <summary>
                /// Field or property type of the member; other kinds throw IllegalDefaultCase,
                /// which the private constructor's FindMembers never hands in since it asks for
                /// fields and properties only.
                /// </summary>
                private static Type getMemberType( MemberInfo member )
                {
                    Type t = null;

                    if( member.MemberType == MemberTypes.Property )
                        t = ( (PropertyInfo)member ).PropertyType;
                    else if( member.MemberType == MemberTypes.Field )
                        t = ( (FieldInfo)member ).FieldType;
                    else
                        throw new IllegalDefaultCase( typeof( MemberTypes ), member.MemberType );

                    return t;
                }
            }

            /// <summary>
            /// Owns the name registry and the selector shared by every node. The selector is
            /// assigned before the root node is created because node construction reads it through
            /// Selector, and the whole tree is built inside this constructor.
            /// </summary>
            public class Root
            {
                readonly Node rootNode;
                readonly Dictionary<string, int> names = new Dictionary<string, int>();
                readonly AttributeSelector selector;
                int firstSubLevel = -1;

                Dictionary<string, int> Names
                {
                    get { return names; }
                }

                /// <summary>
                /// Stores the level at which a name first appears and returns false; a repeated
                /// name returns true and leaves the stored level unchanged.
                /// </summary>
                public bool recordName( string name, int level )
                {
                    if( Names.ContainsKey( name ) )
                    {
                        if( level < 0 )
                            firstSubLevel = level;
                        return true;
                    }
                    Names.Add( name, level );
                    return false;
                }

                public int FirstSubLevel
                {
                    get { return firstSubLevel; }
                }

                public AttributeSelector Selector
                {
                    get { return selector; }
                }

                public Root( Type rootType, AttributeSelector selector )
                {
                    this.selector = selector;
                    rootNode = Node.createRootNode( this, rootType );
                }
            }
        }


        /// <summary>
        /// Finds methods of the type shaped like the delegate, then keeps those named methodName.
        /// No shape match throws AssertionFailedException, and so does any count other than one
        /// after the name filter, whether none or several carry the name.
        /// </summary>
        public static MethodInfo findExistingAndUniqueMethodMatchingDelegate( Type typeContainingMethod, string methodName, Type delegate_, BindingFlags binding )
        {
            var methods = findMethodsMatchingDelegate( typeContainingMethod, delegate_, binding );

            if( methods == null || methods.Length == 0 )
                throw new AssertionFailedException( "Did not find static method in type {0} matching the delegate {1}",
                    Name.get( typeContainingMethod ), Name.get( delegate_ ) );

            var found = new List<MethodInfo>( methods.Length );
            for( int i = 0; i < methods.Length; i++ )
            {
                if( methods[i].Name == methodName )
                    found.Add( methods[i] );
            }

            if( found.Count != 1 )
                throw new AssertionFailedException( "Found multiple static methods in type {0} with name {1} matching the delegate {2}",
                    Name.get( typeContainingMethod ), methodName, Name.get( delegate_ ) );
            return found[0];
        }

        /// <summary>
        /// The first method GetMethods returns on the delegate type is the signature model. A
        /// candidate needs the same parameter count, exact parameter types, equal In, Out and
        /// Optional flags per position, the same return type and the same generic status; parameter
        /// names are ignored. Example: with Invoke of Func&lt;int, string&gt; as model, string
        /// F(int) matches, while string F(long) and object F(int) do not.
        /// </summary>
        public static MethodInfo[] findMethodsMatchingDelegate( Type t, Type delegate_, BindingFlags binding )
        {
            var methods = delegate_.GetMethods();

            var method = methods[0];
            var parameters = method.GetParameters();
            var isGeneric = method.IsGenericMethod;
            var tArgs = isGeneric ? method.GetGenericArguments() : null;

            MemberInfo[] members = t.FindMembers(
            MemberTypes.Method,
            binding,
            delegate( MemberInfo info, object ignored )
                {
                    MethodInfo methodInfo = (MethodInfo)info;
                    ParameterInfo[] theirParams = methodInfo.GetParameters();

                    if( theirParams.Length != parameters.Length )
                        return false;

                    for( int j = 0; j < theirParams.Length; j++ )
                    {
                        if( theirParams[j].ParameterType != parameters[j].ParameterType )
                            return false;

                        if( theirParams[j].IsIn != parameters[j].IsIn )
                            return false;

                        if( theirParams[j].IsOut != parameters[j].IsOut )
                            return false;

                        if( theirParams[j].IsOptional != parameters[j].IsOptional )
                            return false;
                    }

                    if( methodInfo.ReturnParameter.ParameterType != method.ReturnParameter.ParameterType )
                        return false;

                    if( methodInfo.IsGenericMethod != method.IsGenericMethod )
                        return false;
                    if( methodInfo.IsGenericMethodDefinition != method.IsGenericMethodDefinition )
                        return false;

                    // Generic arguments are compared by identity in order; generic parameters of
                    // two different methods are distinct Type objects, so only identical arguments
                    // match.
                    if( isGeneric )
                    {
                        var otherArgs = methodInfo.GetGenericArguments();

                        if( otherArgs.Length != tArgs.Length )
                            return false;

                        for( int i = 0; i < otherArgs.Length; i++ )
                        {
                            var a = otherArgs[i];
                            var b = tArgs[i];
                            if( a.IsGenericParameter != b.IsGenericParameter )
                                return false;
                            if( a != b )
                                return false;
                        }
                    }

                    return true;
                },
            null
            );

            if( members == null )
                return new MethodInfo[0];

            MethodInfo[] methodInfos = new MethodInfo[members.Length];
            for( int i = 0; i < members.Length; i++ )
            {
                methodInfos[i] = (MethodInfo)members[i];
            }

            return methodInfos;
        }

        /// <summary>
        /// Writes the text of showAll(t) to fileName; StreamWriter replaces an existing file, and
        /// disposing it flushes the text.
        /// </summary>
        public static void showAll( Type t, string fileName )
        {
            using( var outl = new System.IO.StreamWriter( fileName ) )
                outl.Write( Reflection.showAll( t ) );
        }

        public static string showAll( Type t )
        {
            return showAll( t, false, "" );
        }

        public static string showAll( Type t, bool showSystem, string indent )
        {
            StringBuilder sb = new StringBuilder();
            showAll( sb, t, showSystem, indent );
            return sb.ToString();
        }

        /// <summary>
        /// Appends a dump of t: methods, then properties, fields and nested types, each with its
        /// attributes on further-indented lines. The lookups cover instance and static, public and
        /// non-public members, so property accessors reappear as methods and inherited instance
        /// members that are not private are listed too. Unless showSystem is set, members declared
        /// in a type whose full name begins with "System" are skipped.
        /// </summary>
        public static void showAll( StringBuilder sb, Type t, bool showSystem, string indent )
        {
            sb.AppendLine( indent + "Type: " + t.FullName );
            BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

            MethodInfo[] methods = t.GetMethods( all );
            foreach( MethodInfo method in methods )
            {
                if( !showSystem )
                    if( method.DeclaringType.FullName.StartsWith( "System" ) )
                        continue;

                sb.AppendLine( indent + "    Method: " + MethodSignature( method ) );
                var attrs = method.GetCustomAttributes( true );
                foreach( Attribute a in attrs )
                {
                    sb.AppendLine( indent + "        Attribute: " + a.GetType().FullName );
                }
            }

            PropertyInfo[] properties = t.GetProperties( all );
            foreach( PropertyInfo property in properties )
            {
                if( !showSystem )
                    if( property.DeclaringType.FullName.StartsWith( "System" ) )
                        continue;

                sb.AppendLine( indent + "    Property: " + PropertySignature( property ) );
                var attrs = property.GetCustomAttributes( true );
                foreach( Attribute a in attrs )
                {
                    sb.AppendLine( indent + "        Attribute: " + a.GetType().FullName );
                }
            }

            FieldInfo[] fields = t.GetFields( all );
            foreach( FieldInfo field in fields )
            {
                if( !showSystem )
                    if( field.DeclaringType.FullName.StartsWith( "System" ) )
                        continue;

                sb.AppendLine( indent + "    Field: " + FieldSignature( field ) );
                var attrs = field.GetCustomAttributes( true );
                foreach( Attribute a in attrs )
                {
                    sb.AppendLine( indent + "        Attribute: " + a.GetType().FullName );
                }
            }

            Type[] innerTypes = t.GetNestedTypes( all );
            foreach( var innerType in innerTypes )
            {
                // A nested type's DeclaringType is t, so this test is about t's own name; the
                // nested dump is built recursively with four more spaces of indent and already
                // ends in a line break before AppendLine adds one.
                if( !showSystem )
                    if( innerType.DeclaringType.FullName.StartsWith( "System" ) )
                        continue;
                sb.AppendLine( indent + "    Inner class: " + showAll( innerType, showSystem, indent + "    " ) );

                var attrs = innerType.GetCustomAttributes( true );
                foreach( Attribute a in attrs )
                {
                    sb.AppendLine( indent + "        Attribute: " + a.GetType().FullName );
                }
            }
        }

        /// <summary>
        /// Keeps methods whose return type equals returnType, or any when it is null, and whose
        /// parameters match argumentTypes by count and position with null entries as wildcards;
        /// typeof(Enum) in either place also accepts any enum type. Example: null and
        /// {typeof(Enum), null} accept void M(DayOfWeek, string) but not M(int, string). Null
        /// entries in methods are skipped, and null is returned rather than an empty array when
        /// methods is null or nothing matches.
        /// </summary>
        public static MethodInfo[] FilterMethodsByArgumentAndReturnTypes( MethodInfo[] methods, Type returnType, params Type[] argumentTypes )
        {
            if( methods == null )
                return null;

            List<MethodInfo> rv = null;
            for( int i = 0; i < methods.Length; ++i )
            {
                MethodInfo mi = methods[i];
                if( mi == null )
                    continue;

                // Test return type.
                bool match = returnType == null || returnType == mi.ReturnType;
                if( !match && returnType == typeof( System.Enum ) && mi.ReturnType.IsEnum )
                    match = true;

                if( match )
                {
                    // If it satisfies the returntype, now view the parameter types.
                    ParameterInfo[] parInfos = mi.GetParameters();
                    if( parInfos.Length == argumentTypes.Length )
                    {
                        for( int j = 0; j < parInfos.Length; ++j )
                        {
                            Type tapar = argumentTypes[j];
                            if( tapar != null )
                            {
                                Type mipar = parInfos[j].ParameterType;

                                match = tapar == mipar;
                                if( !match && tapar == typeof( Enum ) && mipar.IsEnum )
                                    match = true;

                                // The first failing position ends the scan, leaving match false so
                                // the method is not added.
                                if( !match )
                                    break;
                            }
                        }
                    }
                    else
                        match = false;

                    if( match )
                    {
                        if( rv == null )
                            rv = new List<MethodInfo>( 1 );
                        rv.Add( mi );
                    }
                }
            }

            if( rv == null )
                return null;
            return rv.ToArray();
        }
    }
}
