/*
 * Checks whether a string can serve as an XML name under a simplified rule: the first character
 * must be a letter, '_' or ':', and every later one a letter, digit, '.', '-', '_' or ':'.
 */
using System;
using System.Linq.Expressions;
using Misc.Reflection;

namespace PSerialization.Attributes
{
    public static class XmlHelper
    {
        static bool IsNameChar( char c )
        {
            //In XML 1.0 additional letters, digits, ideographic and combining characters 
            //are allowed which are not covered here.
            if( Char.IsLetterOrDigit( c ) )
            {
                return true;
            }
            if( c == '.' )
            {
                return true;
            }
            if( c == '-' )
            {
                return true;
            }
            if( c == '_' )
            {
                return true;
            }
            if( c == ':' )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Null and empty names are rejected. For example "_a-1" passes, "1a" fails at its first
        /// character, and "a b" fails at the space.
        /// </summary>
        public static bool IsValidXmlName( string name )
        {
            if( name == null )
            {
                return false;
            }
            if( name == "" )
            {
                return false;
            }
            char c = name[0];
            if( !Char.IsLetter( c ) && c != '_' && c != ':' )
            {
                return false;
            }
            for( int i = 1; i < name.Length; ++i )
            {
                if( !IsNameChar( name[i] ) )
                {
                    return false;
                }
            }
            return true;
        }
    }
}
