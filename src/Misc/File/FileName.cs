using System;

using System.Text;
using Selmerix.Localization;
using System.Linq;

namespace Misc.File
{
	/// <summary>
	/// Encapsulates a file name.
	/// The purpose is to make it easier to track how names come about and who is responsible for 
	/// conditioning them. Sometimes, we filter out whitespace, some other times we condition the name so that
	/// its suitable to be a file name. We didn't do a full triangulation in those cases, it was simpler to 
	/// just have a name type, whether we applied the conditioning or not.
	/// 
	/// Note: It's a reference type.
	/// </summary>
	public class FileName
	{
		#region Constructors
		public FileName ()
		{
			this.name = "";
		}
		public FileName (string name)
		{
			this.name = name;
		}
		#endregion Constructors

		#region Value
		/// <summary>
		/// Stores the actual file name
		/// </summary>
		private string name;
        public string Value {
            get { return name; }
            set { name = value; }
        }
		#endregion Value

		#region Conversion operators
		/// <summary>
		/// Converts a string to a FileName. If the input is null, returns null
		/// </summary>
		/// <param name="name">a string</param>
		/// <returns>a FileName</returns>
		public static implicit operator FileName (string name)
		{
			// Null maps to null rather than to a FileName with a null Value, so null checks still
			// work after conversion.
			return name == null ? null : new FileName (name);
		}

		/// <summary>
		/// Converts the filename back to a string
		/// </summary>
		/// <param name="fname"></param>
		/// <returns></returns>
		public static implicit operator string (FileName fname)
		{
			return null == fname ? null : fname.Value;
		}

		public static implicit operator Name (FileName fname)
		{
			return null == fname ? null : (Name)fname.Value;
		}
		public static explicit operator FileName (Name name)
		{
			return null == name ? null : new FileName ((string)name);
		}

		/// <summary>
		/// Calls Value.ToString()
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
			return Value;
		}
		#endregion Conversion operators


		#region Dictionary/Hashtable/Override Equals/Hash Methods
		public override bool Equals (Object obj)
		{
			FileName rhs = obj as FileName;
			// A non-FileName obj becomes null, and since this is never null the comparison below
			// returns false for it.
			return this == rhs;
		}
		public override int GetHashCode ()
		{
			// Must use the same ordinal, case-insensitive rule as ==, so names that differ only in
			// case share a hash code.
			return StringComparer.OrdinalIgnoreCase.GetHashCode (Value);
		}

		public static bool operator == (FileName lhs, FileName rhs)
		{
			// ReferenceEquals rather than == avoids recursing into this operator; two nulls or the
			// same instance are equal here.
			if (Object.ReferenceEquals (lhs, rhs))
				return true;
			if (Object.ReferenceEquals (lhs, null))
				return false;
			if (Object.ReferenceEquals (rhs, null))
				return false;

			// Ordinal ignore-case: "Report.XML" equals "report.xml". Two instances whose Values
			// are both null also compare equal.
			return String.Equals (lhs.Value, rhs.Value, StringComparison.OrdinalIgnoreCase);
		}

		public static bool operator != (FileName lhs, FileName rhs)
		{
			return !(lhs == rhs);
		}
		#endregion Dictionary/Hashtable/Override Equals/Hash Methods

		#region Encoding
		/// <summary>
		/// Whether a character needs encoding
		/// </summary>
		/// <param name="c">the input character</param>
		/// <returns>true if the character needs encoding</returns>
		static bool NeedsEncoding (char c)
		{
			if (c == '?') return true;
			if (c == '\\') return true;
			if (c == ':') return true;
			if (c == '*') return true;
			if (c == '<') return true;
			if (c == '>') return true;
			if (c == '|') return true;
			if (c == '"') return true;
			if (c == '/') return true;
			if (c < ' ') return true;
			// Unlike IsReserved, anything above 127 is caught too, so Condition_Encode output is
			// printable ASCII while Condition_ReplaceReservedChars keeps non-ASCII letters.
			if (c > 127) return true;
			return false;
		}

		/// <summary>
		/// Names that are reserved in windows, for instance \\, ?, * etc.
		/// But check msdn for the details as to which point they are (CON, etc.)
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		static bool IsReserved (char c)
		{
			if (c == '?') return true;
			if (c == '\\') return true;
			if (c == ':') return true;
			if (c == '*') return true;
			if (c == '<') return true;
			if (c == '>') return true;
			if (c == '|') return true;
			if (c == '"') return true;
			if (c == '/') return true;
			// Characters below space are control characters, including tab, CR and LF.
			if (c < ' ') return true;
			return false;
		}

		/// <summary>
		/// Encoding mode.
		/// </summary>
        public enum ConditionMode
        {
            /// <summary>
            /// Replace with the input replacement character
            /// </summary>
            SimpleReplacement       = 0,

            /// <summary>
            /// Use %xx for encoding, where xx is the hex value of the code point
            /// </summary>
            EncodeCodePoint         = 1
        };

		/// <summary>
		/// Encodes a character based on the encoding mode
		/// </summary>
		/// <param name="c">character</param>
		/// <param name="mode">encoding mode</param>
		/// <param name="replaceWith_simpleMode">replaced code for simple mode</param>
		/// <param name="sb">output string builder</param>
		static void Encode (char c, ConditionMode mode, char replaceWith_simpleMode, StringBuilder sb)
		{
            switch (mode)
            {
                case ConditionMode.SimpleReplacement:
                    sb.Append (replaceWith_simpleMode);
                    break;
                default:
                    throw new NotImplementedException ("Full encoding of the code point is not implemented");
            }

		}
		#endregion Encoding

		#region Conditioning
		/// <summary>
		/// Only these four count as whitespace in Condition_WhiteSpace; other Unicode spaces pass
		/// through the loop unchanged.
		/// </summary>
		static string WS = " \t\r\n";

		/// <summary>
		/// Conditioning function. Removes extra whitespace and returns the
		/// trimmed string
		/// </summary>
		/// <param name="name">input source file name</param>
		/// <returns>conditioned file name</returns>
		public static string Condition_WhiteSpace (string name)
		{
			StringBuilder sb = new StringBuilder ();
			Int32 nSeenWS = 0;

			// name must not be null. A whitespace run between words becomes one space: "a \t\r\nb"
			// gives "a b".
			for (Int32 i = 0; i < name.Length; i++) {
				char c = name[i];

				// With System.Linq this is Enumerable.Contains over the characters, as string
				// offers no Contains(char) overload here.
				if (WS.Contains (c)) {
					nSeenWS++;
					if (nSeenWS == 1)
						sb.Append (' ');
				} else {
					nSeenWS = 0;
					sb.Append (c);
				}
			}

			// Trim drops the single space a leading or trailing run leaves, plus any other Unicode
			// whitespace at the ends.
			return sb.ToString ().Trim ();
		}

		/// <summary>
		/// Conditioning function. Replaces any reserved characters with a replacement character.
		/// For instance: ::::123.xml -> ____123.xml
		/// 
		/// Note: some usages may be better off replacing with no character (in case the original character was extra space)
		/// or '_' in other cases. Please see <see cref="Condition_ReplaceReservedChars(string, char, string)"/> for extra control.
		/// </summary>
		/// <param name="name">input source file name</param>
		/// <param name="replaceWith">replacement character</param>
		/// <returns>conditioned file name</returns>
		public static string Condition_ReplaceReservedChars (string name, char replaceWith)
		{
			// One output character per input character, so the length never changes.
			StringBuilder sb = new StringBuilder (name.Length);

			for (Int32 i = 0; i < name.Length; i++) {
				char c = name[i];
				if (IsReserved (c))
					c = replaceWith;
				sb.Append (c);
			}

			return sb.ToString ();
		}

		/// <summary>
		/// Conditioning function. Replaces any reserved characters with a replacement character.
		/// For instance: ::::123.xml -> ____123.xml
		/// 
		/// </summary>
		/// <param name="name">input source file name</param>
		/// <param name="replaceWith">replacement character</param>
		/// <param name="whenAllReplaced">if the entire string is replaced by the conditioning characters, then return this string instead</param>
		/// <returns>conditioned file name</returns>
		public static string Condition_ReplaceReservedChars (string name, char replaceWith, string whenAllReplaced)
		{
			StringBuilder sb = new StringBuilder (name.Length);

			Int32 nReplaced = 0;
			for (Int32 i = 0; i < name.Length; i++) {
				char c = name[i];
				if (IsReserved (c)) {
					c = replaceWith;
					nReplaced++;
				}
				sb.Append (c);
			}

			// An empty name also satisfies this (0 == 0), so "" returns whenAllReplaced.
			if (nReplaced == name.Length)
				return whenAllReplaced;

			return sb.ToString ();
		}

		/// <summary>
		/// Conditioning function. Encodes reserved characters.
		/// </summary>
		/// <param name="name">input source file name</param>
		/// <param name="replaceWith">replacement character written in place of each character that needs encoding</param>
		/// <returns>conditioned file name</returns>
		public static string Condition_Encode (string name, char replaceWith)
		{
			// The replacement itself must not need encoding, or the result would still hold such
			// characters; '_' is accepted, '/' throws.
			if (NeedsEncoding (replaceWith))
				throw new System.ArgumentException (string.Format ("The character (code value {0}) cannot be used as a replacement.", (int)replaceWith));

			StringBuilder sb = new StringBuilder (name.Length);
			for (Int32 i = 0; i < name.Length; i++) {
				char c = name[i];
				if (NeedsEncoding(c))
					Encode (c, ConditionMode.SimpleReplacement, replaceWith, sb);
				else
					sb.Append (c);
			}

			return sb.ToString ();
		}		
		#endregion Conditioning
	}
}
