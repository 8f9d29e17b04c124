using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selmerix;

namespace Selmerix.Localization {
  /// <summary>
  /// A view into a larger string. The indexer uses absolute positions in Text, not positions
  /// relative to Start.
  /// </summary>
  internal class TextSection {
    public readonly int Start;
    public readonly int Length;
    public readonly string Text;

    public int End { get { return Start+Length; } }

    public char this[int ndx] {
      get { return this.Text[ndx]; }
    }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("@");
      sb.Append(this.Start);
      sb.Append(",L");
      sb.Append(this.Length);
      sb.Append(" '");
      sb.Append(this.Text.Substring(this.Start, this.Length));
      sb.Append("'");
      return sb.ToString();
    }

    public TextSection(string text, int start, int length) {
      this.Text = text;
      if (start < 0) start = 0;
      this.Start = start;
      this.Length = length;
      // Trims Length so the section ends at the end of the text, for example Start 8, Length 10 on
      // a 12-char text gives Length 4.
      if (this.End > this.Text.Length) this.Length = text.Length - this.Start;
    }
  }

  internal class ParseError {
    public readonly string TextParsed;
    public readonly int First;
    public readonly int Last;
    public readonly string ErrorText;

    public string DisplayText {
      get {
        string sParsedText = this.TextParsed ?? "";
        // Only the first 200 chars are shown, followed by "...".
        if (sParsedText.Length > 200) {
          sParsedText = sParsedText.Substring(0, 200) + "...";
        }
        return this.ErrorText + " (" + this.First + " .. " + this.Last + ") in '" + sParsedText + "'";
      }
    }

    public ParseError(string sErrorText, int first, int last, string sTextParsed) {
      this.ErrorText = sErrorText;
      this.TextParsed = sTextParsed;
      this.First = first;
      this.Last = last;
    }
  }

  /// <summary>
  /// The parse position is absolute within ArrayText.Text, and End is the exclusive bound.
  /// </summary>
  class ArrayParseState {
    public enum S { Begin, StartOfItem, EndOfItem, End }
    public S State;
    public int Index;
    public readonly TextSection ArrayText;
    public readonly int End;

    public ArrayParseState(TextSection text) {
      this.ArrayText = text;
      this.Index = text.Start;
      this.End = text.End;
      this.State = S.Begin;
    }
  }

  class ArrayParser {
    /// <summary>
    /// Skip all the white space in a text starting at index.
    /// </summary>
    static void SkipWS(TextSection text, ref int ndx) {
      if (ndx < 0) ndx = 0;
      while ( ndx < text.End
            && char.IsWhiteSpace(text[ndx])) {
        ++ndx;
      }
    }

    /// <summary>
    /// Take the section of text as a string, find the end of the element starting at index.
    /// An element is a string or a number.
    /// The next element is the remaining text.
    /// </summary>
    /// <param name="text">the text in which to look for the element</param>
    /// <param name="ndx">the index in text where the element starts</param>
    /// <returns>the end of the text section if no end was found</returns>
    static int FindEndOfElement(TextSection text, int ndx, char cSep) {
      int last = text.End;
      // A quoted element ends just after its closing quote, and the char after a backslash is
      // skipped, so \" does not close it. An unclosed quote runs to the end of the section.
      if (text[ndx] == '"') {
        // handle the string case
        bool prevWasSlash = false;
        for (int j = ndx+1; j < text.End; ++j) {
          if (prevWasSlash) {
            prevWasSlash = false;
            continue;
          }
          char c = text[j];
          if (c == '\\') prevWasSlash = true;
          if (c == '"') { last = j+1; break; }
        }
        return last;
      }
      {
        // handle the number case
        int ndxLast = ndx + 1;

        for (int j = ndx + 1; j < text.End; ++j) {
          char c = text[j];
          if (c == cSep || c == ')' ) {
            // A bare element ends after its last non-whitespace char, so in "12  ," it spans only
            // "12". If neither a separator nor ')' is found, it runs to the end of the section.
            last = ndxLast + 1 < j ? ndxLast+1 : j;
            break;
          }
          if (!char.IsWhiteSpace(c)) {
            ndxLast = j;
          }
        }
        return last;
      }
    }


    /// <summary>
    /// Take the section of text in the form of a single string 
    /// and find the first non-white space char starting from index.
    /// </summary>
    /// <param name="text">the string representing the section in which to search</param>
    /// <param name="ndx">the index of the element at the start</param>
    /// <param name="cSep">the list separator char in the culture, specified in the string</param>
    /// <returns>
    /// < 0 if there is no valid element
    /// >= length if the search failed (not found)
    /// > current ndx if search was successful and found the beginning of the next
    /// </returns>
    static int FindStartOfElement(TextSection text, int ndx, char cSep, out ParseError error) {
      // for now, skip white space.  Maybe later make this mandatory.
      int ndxStart = ndx;
      SkipWS(text, ref ndx);

      // Only a separator leads to another element. A ')' ends the list, and anything else is an
      // error.
      bool bFoundSeparator = ndx < text.End && text[ndx] == cSep;

      if (bFoundSeparator) {
        // it's possible to have one of these constructs: (, @text@, 12, )
        // but not: (@text@, @other@,)
        
        ndx++;
        SkipWS(text, ref ndx);

        bool bFound = ndx < text.End && text[ndx] != ')';
        if (bFound) {
          error = null;
          return ndx;
        } else {
          error = new ParseError("No item found at end", ndxStart, ndx, text.Text);
          return -1;
        }
      }

      // Reaching ')' is the normal end, so it returns -1 with no error.
      bool bFoundEnd = ndx < text.End && text[ndx] == ')';

      if (bFoundEnd) {
        error = null;
        return -1;
      }

      error = new ParseError("Found no closing paren in range", ndxStart, text.End, text.Text);
      return -1;
    }

    /// <summary>
    /// Finds the start of the first element.
    /// </summary>
    static int FindStartOfFirstElement(TextSection text, char cSep, out ParseError error) {
      int ndx = text.Start;
      int ndxStart = ndx;
      SkipWS(text, ref ndx);
      
      bool bFoundOpenParen = ndx < text.End && text[ndx] == '(';
      if (!bFoundOpenParen) {
        error = new ParseError("No open paren found in range", ndxStart, ndx, text.Text);
        return -1;
      }

      ndx++;
      ndxStart = ndx;
      SkipWS(text, ref ndx);
      
      // A separator straight after "(" is rejected here. This test comes before the ")" test, so
      // "()" passes it.
      bool bFoundItem = ndx < text.End && text[ndx] != cSep;
      if (!bFoundItem) {
        error = new ParseError("No valid item found in range", ndxStart, ndx, text.Text);
        return -1;
      }


      if (text[ndx] == ')') {
        // the string is in fact "()" and thus there are no elements
        error = null;
        return -1;
      }

      error = null;

      return ndx;
    }

    /// <summary>
    /// Each call returns the next element, or null at the end or on error. The caller must check
    /// error to tell these apart.
    /// </summary>
    public static TextSection NextArrayElement(ArrayParseState state, out ParseError error) {
      if (state.State == ArrayParseState.S.Begin) {
        // before this state I need to validate the entire array
        int ndx = FindStartOfFirstElement(state.ArrayText, ',', out error);
        if (error != null) {
          return null;
        }


        if (ndx < 0) {
          state.State = ArrayParseState.S.End;
          error = null;
          return null;
        }
        state.State = ArrayParseState.S.StartOfItem;
        state.Index = ndx;
      } else {
        int ndx = FindStartOfElement(state.ArrayText, state.Index, ',', out error);

        // Any return value other than a new start, including -1 for the end, leaves State
        // unchanged. The StartOfItem block is then skipped and null is returned.
        if (ndx >= state.Index) {
          state.Index = ndx;
          state.State = ArrayParseState.S.StartOfItem;
        }
      }

      if (state.State == ArrayParseState.S.StartOfItem) {
        int ndx = FindEndOfElement(state.ArrayText, state.Index, ',');

        if (ndx >= state.Index) {
          TextSection element = new TextSection(state.ArrayText.Text, state.Index, ndx - state.Index);
          // found item
          state.State = ArrayParseState.S.EndOfItem;
          state.Index = ndx;
          return element;
        }
      }

      // not a valid state presumably
      return null;
    }

    /// <summary>
    /// Returns null when there is an error, and an empty list for "()".
    /// </summary>
    public static List<TextSection> Parse(TextSection section, out ParseError error) {
      List<TextSection> parsed = new List<TextSection>();
      ArrayParseState state = new ArrayParseState(section);
      TextSection part = NextArrayElement(state, out error);
      if (null != error) return null;
      while (null != part) {
        parsed.Add(part);
        part = NextArrayElement(state, out error);
        if (null != error) return null;
      }
      return parsed;
    }
  }
}
