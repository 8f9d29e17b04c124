/*
 * Pairs a Msg with the token string it came from, and turns the pair into a prefixed text form and
 * back. ToString writes "Xml " plus the token when the message is a LocalizableMsg with a Report
 * translation, and "Lit " otherwise. TryParse reads that prefix to rebuild the Msg, either from
 * XML or as a literal. Equality, hashing and ordering look only at the token, compared ordinally,
 * so two pairs with the same token but different messages count as equal.
 */
using System;

namespace Selmerix.Localization
{
   public class MsgAndToken : System.IComparable<MsgAndToken>
   {
      public readonly Msg    _Msg;
      public readonly string _Token;

      public MsgAndToken(Msg msg, string token)
      {
         _Msg = msg;
         _Token = token;
      }

      public override string ToString()
      {
         // Any message that is not a LocalizableMsg, or has no Report translation, falls through
         // to the "Lit " form.
         var lMsg = _Msg as LocalizableMsg;
         if (lMsg != null)
            if (lMsg.HasTranslation(LanguageTarget.Report))
               return String.Concat("Xml ", _Token);
         return String.Concat("Lit ", _Token);
      }
      public static bool TryParse(string s, out MsgAndToken item)
      {
         item = null;
         Msg msg;
         if (s.StartsWith("Xml "))
         {
            // Both prefixes are four characters long, so Substring(4) leaves only the token; "Xml
            // abc" gives "abc".
            var token = s.Substring(4);
            string error;
            msg = Msg.fromXmlString(token, out error);
            // A token that fails XML parsing leaves item null, so TryParse returns false.
            if (error == null)
               item = new MsgAndToken(msg, token);
         }
         else if (s.StartsWith("Lit "))
         {
            var token = s.Substring(4);
            msg = Msg.L(token);
            item = new MsgAndToken(msg, token);
         }
         return (item != null);
      }

      #region Comparison operators
      public static bool operator ==(MsgAndToken lhs, MsgAndToken rhs)
      {
         if (ReferenceEquals(lhs, rhs))
            return true;
         if (ReferenceEquals(lhs, null) || ReferenceEquals(null, rhs))
            return false;

         // Only the tokens decide equality, which agrees with GetHashCode hashing the same field.
         return lhs._Token == rhs._Token;
      }
      public static bool operator !=(MsgAndToken lhs, MsgAndToken rhs)
      {
         return !(lhs == rhs);
      }
      public override bool Equals(object oRhs)
      {
         return this == (oRhs as MsgAndToken);
      }
      #endregion // Comparison operators

      public override int GetHashCode()
      {
         return _Token.GetHashCode();
      }
      #region Compare
      static int Compare(string lhs, string rhs)
      {
         if (ReferenceEquals(lhs, rhs))
            return 0;
         if (ReferenceEquals(lhs, null))
            return -1;
         if (ReferenceEquals(null, rhs))
            return 1;
         return String.Compare(lhs, rhs, StringComparison.Ordinal);
      }
      static int Compare(MsgAndToken lhs, MsgAndToken rhs)
      {
         if (ReferenceEquals(lhs, rhs))
            return 0;
         // A null sorts before any instance.
         if (ReferenceEquals(lhs, null))
            return -1;
         if (ReferenceEquals(null, rhs))
            return 1;
         return String.Compare(lhs._Token, rhs._Token, StringComparison.Ordinal);
      }
      #endregion // Compare

      #region IComparable<MsgAndToken> Membero
      public int CompareTo(MsgAndToken other)
      {
         return Compare(this, other);
      }
      #endregion // IComparable<MsgAndToken> Membero
   }
}
