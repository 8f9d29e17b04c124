/*
 * Converts flat lists of one item type to and from a text form such as ("abc", "def") or (1, 2,
 * 3). Writing goes through asString, which wraps each item's ToString() text in the FormatInfo
 * start and end characters and escapes clashing characters. Reading goes through fromString:
 * ParseInfo.forType finds the list's IList<T> and a static Parse(string) on T by reflection,
 * getItemString cuts out and unescapes one item at a time, and the parser is invoked on each item.
 * Finding IList<T> depends on the open IList<> definition that the static constructor stores
 * before the dj filter can match anything.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Misc.Exceptions;
using Misc.Diagnostics;

namespace Misc.Arrays {


    public static class SimpleArray {
        /// <summary>
        /// Delimiters for one item. Start and end must be both set or both null, which asString
        /// checks; the escape character may be null.
        /// </summary>
        public struct FormatInfo {
            readonly Nullable<char> startChar;
            readonly Nullable<char> endChar;
            readonly Nullable<char> escapeChar;

            public FormatInfo(Nullable<char> startChar, Nullable<char> endChar, Nullable<char> escapeChar) {
                this.startChar = startChar;
                this.endChar = endChar;
                this.escapeChar = escapeChar;
            }

            public Nullable<char> StartChar { get { return startChar; } }
            public Nullable<char> EndChar { get { return endChar; } }
            public Nullable<char> EscapeChar { get { return escapeChar; } }
            /// <summary>
            /// Double quotes with a backslash escape, so the item a"b is written and read as
            /// "a\"b".
            /// </summary>
            public static FormatInfo ForString {get { return new FormatInfo('"', '"', '\\'); }}
            /// <summary>
            /// No delimiters: the item text is written raw, and on reading it ends at the next ','
            /// or ')'.
            /// </summary>
            public static FormatInfo ForPrimitive {get { return new FormatInfo(null, null, null); }}
            public static FormatInfo ForAny {get { return ForString; }}
            /// <summary>
            /// Strings get quotes and primitive types such as int or double get none. Any other
            /// type, decimal included since it is not primitive, gives null, which makes
            /// ParseInfo.forType return null too.
            /// </summary>
            public static Nullable<FormatInfo> forType(Type t) {
                if(t == typeof(string)) { return ForString; }
                else if(t.IsPrimitive) { return ForPrimitive; }
                else { return null; }
            }
        }

        /// <summary>
        /// Pairs the reflected item parser with the item delimiters; fromString invokes ItemParser
        /// with one string argument for each item.
        /// </summary>
        public struct ParseInfo {
            readonly FormatInfo fmtInfo;
            readonly MethodInfo itemParser;

            public ParseInfo(MethodInfo itemParser, FormatInfo fmtInfo) {
                this.itemParser = itemParser;
                this.fmtInfo = fmtInfo;
            }

            public FormatInfo FmtInfo { get { return fmtInfo; } }
            public MethodInfo ItemParser { get { return itemParser; } }

            /// <summary>
            /// Identity parser, so string items go through the same Invoke path as items of other
            /// types.
            /// </summary>
            private static string Parse(string s) { return s; }
            /// <summary>
            /// Looked up by name with Static and NonPublic flags, so Parse must stay private and
            /// static.
            /// </summary>
            private static readonly MethodInfo stringParseMethod = 
                typeof(ParseInfo).GetMethod("Parse", BindingFlags.Static | BindingFlags.NonPublic); 

            /// <summary>
            /// Returns null when the type has no IList&lt;T&gt;, when T has no suitable Parse, or
            /// when T is neither string nor primitive. itemType is still set whenever an
            /// IList&lt;T&gt; was found.
            /// </summary>
            public static Nullable<ParseInfo> forType(Type listType, out Type itemType) {
                MethodInfo itemParser = getSimpleArrayTypeItemParser(listType, out itemType);
                if(itemParser == null) { return null; }

                Nullable<FormatInfo> fmtInfo = FormatInfo.forType(itemType);
                if(fmtInfo == null) { return null; }

                return new ParseInfo(itemParser, fmtInfo.Value);
            }

            /// <summary>
            /// For int[], which implements IList&lt;int&gt;, itemType becomes int and the result is
            /// int.Parse(string). itemType stays null when the type has no IList&lt;T&gt;.
            /// </summary>
            public static MethodInfo getSimpleArrayTypeItemParser(Type listType, out Type itemType) {
                itemType = null;
                Type iListType = getGenericIList(listType);
                if(iListType == null) { return null; }

                Type[] argTypes = iListType.GetGenericArguments();
                if(argTypes.Length != 1) {
                    throw new PostConditionFailed("Unexpected number ({0}) of generic arguments in type {1}",
                                                 argTypes.Length, iListType);
                }

                itemType = argTypes[0];
                if(itemType == typeof(string)) { return stringParseMethod; } // Special case for strings

                BindingFlags bf = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                ParameterModifier pm = new ParameterModifier(3);    pm[0] = true;   
                // The exact parameter list { string } picks the one-argument Parse overload, not
                // overloads that take a provider or styles.
                MethodInfo parseMethod = itemType.GetMethod("Parse", bf, null, new Type[] { typeof(string) }, new ParameterModifier[] { pm });

                if(parseMethod == null) { return null; }
                // A Parse whose return type is not T is rejected, so the parsed value can be used
                // as a list item.
                if(parseMethod.ReturnType != itemType) { return null; }  // The type doesn't look like a primitive type
                return parseMethod;
            }
        }

        /// <summary>
        /// Must run before getGenericIList is used, because the dj filter compares against
        /// genericIListType.
        /// </summary>
        static SimpleArray() { createGenericIListType(); }

        /// <summary>
        /// Open generic IList&lt;&gt; definition, set once by createGenericIListType.
        /// </summary>
        private static Type genericIListType = null;
        /// <summary>
        /// Name-prefix filter used only once, to find IList&lt;double&gt; among the interfaces of
        /// List&lt;double&gt;; the non-generic System.Collections.IList does not match.
        /// </summary>
        static TypeFilter di = (t,ignored) => { return (t.FullName.StartsWith("System.Collections.Generic.IList")); };
        /// <summary>
        /// Matches any closed IList&lt;T&gt;, such as IList&lt;int&gt;, by comparing its generic
        /// definition with genericIListType.
        /// </summary>
        static TypeFilter dj = (t_, ignored) => { return (t_.IsGenericType && t_.GetGenericTypeDefinition() == genericIListType); };

        /// <summary>
        /// True when o is an ICollection with an IList&lt;T&gt; whose T has a parser, and every
        /// element's runtime type equals the same type. For int[] { 1, 2 } tItems is int and the
        /// result is true; for an empty collection the result is true and tItems is T.
        /// </summary>
        public static bool getIsSimpleArray(object o, out Type tItems) {
            tItems = null;
            if(o == null) { return false; }

            ICollection c = o as ICollection;
            if(c == null) { return false; } // Must be a collection type and have index operator

            if(SimpleArray.ParseInfo.getSimpleArrayTypeItemParser(c.GetType(), out tItems) == null) { return false; }

            // Each element must have exactly the type already held in tItems; an element of a
            // derived type makes the result false.
            foreach(object e in c) {
                Type t = e.GetType();
                if(t == null) { return false; }
                if(tItems == null) { tItems = t; }
                else if(tItems != t) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Writes "(" then the items joined by ", " then ")". With ForPrimitive, { 1, 2 } gives (1,
        /// 2); with ForString, { "a", "b" } gives ("a", "b"); an empty collection gives ().
        /// </summary>
        public static void asString(System.Collections.ICollection o, System.Text.StringBuilder sb, FormatInfo fmtInfo) {
            ArgumentCheck.FailOnNullD(0, o);
            ArgumentCheck.FailOnNullD(1, sb);
            ICollection args = o;        
            if(o == null) { 
                throw new ArgumentException("The type '{0}' of the passed object is not a simple-array type.", o.GetType().FullName);
            }

            Nullable<char> startChar = fmtInfo.StartChar;
            Nullable<char> endChar = fmtInfo.EndChar;
            Nullable<char> escapeChar = fmtInfo.EscapeChar;

            // A comma cannot serve as a delimiter, since ", " separates items and a bare comma
            // ends an undelimited item on reading.
            if(startChar == ',') { throw new ArgumentException(); }
            if(endChar == ',') { throw new ArgumentException(); }

            if((startChar != null && endChar == null) || (startChar == null && endChar != null)) { throw new ArgumentException("If eiter startChar or endChar is defined, both must be defined."); }

            string szStartChar = startChar == null ? "''" : startChar.ToString();
            string szEndChar = endChar == null ? "''" : endChar.ToString();

            System.Text.StringBuilder sbi = new StringBuilder();

            sb.Append('(');
            int nArgs = args.Count;
            int ixLastArg = nArgs - 1;
            int k = 0;
            foreach(object arg in args) {
                if(startChar != null) { sb.Append(startChar); }
                // One buffer is reused for every item, so it is emptied before each item's text is
                // appended.
                sbi.Length = 0;
                sbi.Append(arg);
                for(int p = sbi.Length, i = 0; i < p; i++) {
                    char c = sbi[i];
                    // Only the escape character and the end character are prefixed with the escape
                    // character; with null delimiters neither comparison can be true and the text
                    // is copied unchanged.
                    if((c == escapeChar) || (c == endChar)) {
                        // An end character inside the item text with no escape character to mark
                        // it could not be read back, so this throws.
                        if(escapeChar == null) {
                            string msg = "('" + escapeChar + "'";
                            if(endChar != null) { msg += ",'" + endChar + "'"; }
                            msg += ")";
                            throw new ArgumentException("The string representation of the passed object contains one of {0}; For such objects the escape character must be non-null", msg);
                        }
                        sb.Append(escapeChar);
                    }
                    sb.Append(c);
                }
                if(endChar != null) { sb.Append(endChar); }
                // k counts the items written; the separator goes after every item but the last,
                // judged by Count.
                if(k++ != ixLastArg) { sb.Append(", "); }
            }
            sb.Append(')');
        }
        public static string asString(ICollection o, FormatInfo fmtInfo) {
            StringBuilder sb = new StringBuilder();
            asString(o, sb, fmtInfo);
            return sb.ToString();
        }

        /// <summary>
        /// Tells fromString whether a ',' came after the item, meaning more items follow, or
        /// whether the list's ')' was consumed.
        /// </summary>
        private enum ItemStringState { hasMoreItems, parenClosed }

        /// <summary>
        /// Copies the item body that starts at p, just past any start character, into sb while
        /// unescaping, and sets q to the index where parsing resumes. For ("ab", "c") with p = 2,
        /// the body is ab, the end quote is at 4, the ',' is at 5, so q = 6 and the state is
        /// hasMoreItems.
        /// </summary>
        private static ItemStringState getItemString(StringBuilder sb, string s, int p, out int q, char? endChar, char? escapeChar) {
            sb.Length = 0;
            // Without an end character, a bare ',' ends the item.
            char delimChar = endChar ?? ',';    // Allow any end delimiter
            q = -1;
            bool fParenClosed = false;
            for(int i = p; i < s.Length; i++) {
                char c = s[i];

                // Only the escape character itself or the end character may follow an escape. Both
                // characters are consumed and only the second is kept; with a null escape
                // character this branch is never taken.
                if(c == escapeChar) { // Escape check
                    char cn;
                    if(i + 1 < s.Length) { // More characters follow
                        cn = s[i + 1];
                        if(cn != escapeChar && cn != endChar) { // The following characters from escape characters must be itself or end character
                            throw new FormatException(string.Format("Character '{0}' at position {1} of string '{2}' cannot be escaped", cn, i, s));
                        }
                    } else { // More characters must follow
                        throw new FormatException(string.Format("The escape character '{0}' is illegal at the end of the string '{1}'", c, s));
                    }
                    sb.Append(cn);  // Append the escaped character
                    i++;
                } else {
                    if(c == delimChar) {
                        q = i;
                        break;
                    } else if(c == ')' && delimChar == ',') {
                        fParenClosed = true;
                        q = i;
                        break;
                    }
                    sb.Append(c);
                }
            }
            // The string ended before the item's end character, or before a ',' or ')' for an
            // undelimited item.
            if(q < 0) {
                throw new FormatException(string.Format("The passed string cannot be parsed as a simple array. The item starting at position {0} is missing an end delimiter '{1}'.Passed string: '{2}'", p, endChar, s));
            }
            // For an undelimited item, q sits on the ',' or ')', so parsing resumes just after it.
            // For (1, 2) the first item ends with q = 3.
            if(endChar == null) {   // If end character is not defined
                q += 1;         // Allow for strings with starting and end delimiters not containing them...if so it must already be confirmed endDelimeter == delimeter
               if(!fParenClosed) {
                    return ItemStringState.hasMoreItems;
                }  else {
                    return ItemStringState.parenClosed;
                }
            }
            // For a delimited item, text after the end character up to the next ',' or ')' is not
            // added to the item, and q is set just past that separator.
            for(int i = q + 1; i < s.Length; i++) {
                char c = s[i];
                if(c == ',') {
                    q = i + 1;
                    return ItemStringState.hasMoreItems;
                } else if(c == ')') {
                    q = i + 1;
                    return ItemStringState.parenClosed;
                }
            }
            throw new FormatException(string.Format("The item starting at position {0} is missing an item or list delimiter ('{1}' or '{2}'). Passed string: '{3}'", p, ',', ')', s));
        }

        /// <summary>
        /// Parses a two-string sample through the string[] path and prints each item's type and
        /// value to the console.
        /// </summary>
        public static void testFromString() {
            string aaa = "(\"abc\", \"def\")";
            System.Collections.ArrayList l = fromString(aaa, typeof(string[]));
            foreach(object o in l) { Console.WriteLine("Type: {0}, value: '{1}'", o == null ? "null" : o.GetType().FullName, o); }
        }

        /// <summary>
        /// The result is an ArrayList of boxed items, not a typed list. For typeof(double[]) it
        /// uses double.Parse with ForPrimitive; for an unsupported type it throws
        /// NotSupportedException.
        /// </summary>
        public static System.Collections.ArrayList fromString(string s, Type listType) {
            Type itemType;
            Nullable<ParseInfo> parseInfo = ParseInfo.forType(listType, out itemType);
            if(parseInfo == null) {
                throw new NotSupportedException(String.Format("Parsing list type {0} as simple array is not supported", listType.FullName));
            }
            return fromString(s, parseInfo.Value);
        }

        public static System.Collections.ArrayList fromString(string s, ParseInfo parseInfo) {
            ArgumentCheck.FailOnNullD(0, s);
            ArgumentCheck.FailOnNullD(1, parseInfo.ItemParser);

            char? startChar = parseInfo.FmtInfo.StartChar;
            char? endChar = parseInfo.FmtInfo.EndChar;
            char? escapeChar = parseInfo.FmtInfo.EscapeChar;

            MethodInfo itemParser = parseInfo.ItemParser;

            StringBuilder sbi = new StringBuilder();

            int i = -1; // StringIndex
            // Leading whitespace is skipped, and the first other character must be '('.
            for(int j = 0; j < s.Length; j++) {
                if(!char.IsWhiteSpace(s[j])) { i = j;   break; }
            }
            if((i == -1) || s[i] != '(') {
                throw new ArgumentException("The passed string cannot be parsed as a single array: it must start with an open paren, '('. Passed string: '{0}'", s);
            }

            System.Collections.ArrayList list = new System.Collections.ArrayList();
            object item = null;
            int endQ = -1;  // Index of end of string
            int itemEndQ;   // Index of end of the current item

            int itemCount = 0;  // Count how many actual items processed
            // i always points at the last consumed character, because the loop increments before
            // reading.
            while(i < s.Length - 1) {
                i++;    // increment parse string pointer
                char c = s[i];
                if(char.IsWhiteSpace(c)) { continue; }
                // A ')' as the first non-white character after '(' means the empty list "()",
                // which gives an empty ArrayList.
                if((itemCount++ == 0) && (c == ')')) {
                    endQ = i + 1;
                    break;
                } 
                // Each delimited item must open with the start character, which is then skipped so
                // that getItemString starts on the body.
                if(startChar != null) { if(c != startChar) { throw new FormatException(string.Format("Expected a start character '{0}' at position {1} of string '{2}'", startChar, i, s)); } }
                if(startChar != null) { ++i; }  // Pass the first char of the string
                ItemStringState itemState = getItemString(sbi, s, i, out itemEndQ, endChar, escapeChar);
                if(itemEndQ < i) { throw new PostConditionFailed(); }


                try {
                    string itemString =  sbi.ToString();
                    // The parser is static, so the target is null. Exceptions it throws and null
                    // results are both reported as PostConditionFailed with the exception's
                    // message trace.
                    item = itemParser.Invoke(null, new object[] { itemString });
                    if(item == null) { throw new PostConditionFailed("item parser '{0}' returned null parsing string '{1}'", Reflection.Reflection.MethodSignature(itemParser), itemString); }
                } catch(Exception exc) {
                    string str1 = "";
                    try { str1 = sbi.ToString(i, itemEndQ - i); }
                    catch(Exception) { str1 = string.Format("[Error getting substring '{0}'({1}-{2}", sbi, i, itemEndQ - i); }
                    throw new PostConditionFailed("Failed to create instance from string '{0}' using itemParser '{1}'. Reason: '{2}'", str1, Reflection.Reflection.MethodSignature(itemParser), Exceptions.ExceptionHelper.getMessageTrace(exc));
                }
                // Resumes one before itemEndQ, because the loop increments before reading.
                i = itemEndQ - 1;

                list.Add(item);
                item = null;
                // After ')' the list ends and endQ is the index just past it.
                if(itemState == ItemStringState.parenClosed) {
                    endQ = itemEndQ;
                    break;
                }
            }

            // Parse after array end; delimiter
            i = endQ;
            // endQ stays -1 when the string ends before any closing paren, as in "(", and that is
            // reported here.
            if(i < 0 || i > s.Length) { throw new PostConditionFailed(); }
            // Only whitespace may follow the closing paren.
            for(int k = i; k < s.Length; k++) {
                if(!char.IsWhiteSpace(s[k])) {
                    throw new FormatException(string.Format("Unexpected non-whitespace after the closing paren at position {0} in string '{1}'", k, s));
                }
            }

            return list;
        }

        /// <summary>
        /// Takes IList&lt;double&gt; from the interfaces of List&lt;double&gt; through the name
        /// filter di, and stores its open definition IList&lt;&gt;.
        /// </summary>
        private static void createGenericIListType() {
            List<double> l = new List<double>();
            Type type = l.GetType();
            Type[] li = type.FindInterfaces(di, null);                           // Get the interface implementations of the type
            genericIListType = li[0].GetGenericTypeDefinition();
        }

        /// <summary>
        /// Returns null when t implements no IList&lt;T&gt;, and throws when t implements more than
        /// one, such as both IList&lt;int&gt; and IList&lt;string&gt;.
        /// </summary>
        private static Type getGenericIList(Type t) {
            Type[] li = t.FindInterfaces(dj, null);                           // Get the interface implementations of the type
            if(li.Length == 0) { return null; }
            if(li.Length == 1) { return li[0]; }
            throw new PostConditionFailed("Multiple implementations of {0} in type {1}",
                                          genericIListType.FullName, t.FullName);
        }

    }
}
