/*
 * Binds a pair of static methods, one that formats a leaf value as text and one that parses it
 * back, and exposes them as the Formatter2 and TryParser delegates. One constructor finds each
 * method by reflection in a given type and binds it. The other takes ready delegates and records
 * their declaring types and method names. format and tryParse only forward to the bound delegates.
 * Construction throws if a type has no method matching a delegate's signature, or more than one.
 */
using System;
using System.Text;
using Misc.Exceptions;
using static Misc.Text.Message;
using Misc.Text;
using Misc.Parsing;
using Misc.Reflection;
using System.Reflection;

namespace PSerialization.Attributes
{
    public class PSerializableLeafAttribute : PSerializableAttribute
    {
        /// <summary>
        /// Type searched for the formatting method, or the declaring type of the delegate passed
        /// in.
        /// </summary>
        private readonly Type m_formatter;
        private readonly Type m_tryParser;
        private readonly String m_formatMethodName;
        private readonly String m_tryParseMethodName;

        /// <summary>
        /// Filled during construction by findFormatMethod or by the delegate constructor, so both
        /// delegates are set once an instance exists.
        /// </summary>
        private Formatter2 m_formatMethod = null;
        private TryParser m_tryParseMethod = null;

        public Formatter2 FormatMethod
        {
            get
            {
                return m_formatMethod;
            }
        }

        public TryParser TryParseMethod
        {
            get
            {
                return m_tryParseMethod;
            }
        }

        public Type ItemType { get; set; }
        //-----

        public String format(String indent, Object val, Recorder msgs)
        {
            // Hands the formatter a new, empty StringBuilder and null as its fourth argument, and
            // returns the formatter's string.
            return m_formatMethod(indent, new StringBuilder(), val, null, msgs);
        }

        public bool tryParse(String src, int first, int end,
                             Type type,
                             out object val, out int ndxError, Recorder msgs)
        {
            // The result, val and ndxError all come from the bound parser; the branch below
            // returns the same value as ok.
            bool ok = m_tryParseMethod(src, first, end, type, out val, out ndxError, msgs);
            if (!ok)
            {
                return false;
            }
            return true;
        }

        public bool tryParse(String src, out Object val)
        {
            Recorder msgs = new Recorder();
            int n;
            // Parses the whole string, from 0 to its length, as ItemType. ItemType is passed as it
            // stands, so it is null unless it was set. Messages and the error index are discarded.
            return tryParse(src, 0, src.Length, ItemType, out val, out n, msgs);
        }

        private void findFormatMethod()
        {
            BindingFlags memberFlags = System.Reflection.BindingFlags.Static | 
                                       System.Reflection.BindingFlags.Public | 
                                       System.Reflection.BindingFlags.NonPublic;
            // The search receives only the type, the delegate type and the flags, so static
            // methods of any visibility match by signature alone. m_formatMethodName is used only
            // in the error texts.
            MethodInfo[] mems = Reflection.findMethodsMatchingDelegate(m_formatter, typeof(Formatter2), memberFlags);
            if (mems == null || mems.Length == 0)
            {
                throw new ArgumentException(String.Format("Cannot find member of signature static string {0}(string, object) in type {1}.",
                                                          m_formatMethodName, m_formatter));
            }
            // Several methods with the same signature count as an assertion failure rather than a
            // bad argument.
            if (mems.Length != 1)
            {
                throw new AssertionFailedException("Found multiple members of signature static string {0}(string, object) in type {1}.",
                                                   m_formatMethodName, m_formatter);
            }
            // No target object is given because the bound method is static.
            m_formatMethod = (Formatter2)Delegate.CreateDelegate(typeof(Formatter2), mems[0]);
        }

        private void findTryParseMethod()
        {
            BindingFlags memberFlags = System.Reflection.BindingFlags.Static | 
                                       System.Reflection.BindingFlags.Public | 
                                       System.Reflection.BindingFlags.NonPublic;
            MethodInfo[] mems = Reflection.findMethodsMatchingDelegate(m_tryParser, typeof(TryParser), memberFlags);
            if (mems == null || mems.Length == 0)
            {
                throw new ArgumentException(String.Format("Cannot find member of signature '{0}' in type {1}",
                                                          Reflection.DelegateSignature(typeof(TryParser)),
                                                          Reflection.Name.get(m_tryParser)));
            }
            if (mems.Length != 1)
            {
                throw new AssertionFailedException("Found multiple members of signature '{0}' in type {1}.",
                                                   Reflection.DelegateSignature(typeof(TryParser)), m_tryParser);
            }
            m_tryParseMethod = (TryParser)Delegate.CreateDelegate(typeof(TryParser), mems[0]);
        }

        public PSerializableLeafAttribute(Type formatter, String formatMethodName,
                                          Type tryParser, String tryParseMethodName)
        {
            // Each type field is set before its find method runs, because the find methods read
            // it.
            m_formatter = formatter;
            m_formatMethodName = formatMethodName;
            findFormatMethod();
            m_tryParser = tryParser;
            m_tryParseMethodName = tryParseMethodName;
            findTryParseMethod();
        }

        /// <summary>
        /// Both delegates must be non-null, because their Method property is read to fill in the
        /// types and names.
        /// </summary>
        public PSerializableLeafAttribute(Formatter2 formatMethod, TryParser tryParseMethod)
        {
            m_formatMethod = formatMethod;
            m_tryParseMethod = tryParseMethod;
            m_formatter = m_formatMethod.Method.DeclaringType;
            m_tryParser = m_tryParseMethod.Method.DeclaringType;
            m_formatMethodName = m_formatMethod.Method.Name;
            m_tryParseMethodName = m_tryParseMethod.Method.Name;
        }
    }
}
