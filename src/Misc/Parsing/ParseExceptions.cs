/*
 * Exception types for the parser, each building its message text only when Message is read.
 * ParseException and its identifier subclasses report a bad expression or identifier, while
 * ParseLineException and TypeMismatch report a file name, line text, line number and position.
 * These values are either passed in directly or copied from a RootExpression's current state.
 */
using System;
using System.Linq;

namespace Misc.Parsing {
   public class ParseException : Exception {
      string msg;
      string expr;
      int p;

      protected ParseException() {

      }
      public ParseException(string msg, string expr, int p) {
         this.msg = msg;
         this.expr = expr;
         this.p = p;
      }

      public override string Message {
         get {
            // With expr set, p must lie in 0..expr.Length or Substring throws; for example, expr
            // "a+*b" with p 2 shows "a+" before the separator and "*b" after it.
            if (!string.IsNullOrEmpty(expr))
               return string.Format("invalid expression ({0}): , {1} -- {2}",
                    msg,expr.Substring(0,p),expr.Substring(p));
            else
               return msg;
         }
      }
   }

   public class UnexpectedToken : ParseException {
      string token;
      RootExpression rx;

      public UnexpectedToken(RootExpression rx,string token) {
         this.rx = rx;
         this.token = token;
      }
      public override String Message {
         get {
            // The clamping keeps both substrings in range. With CurrentPos 0 the head length is
            // Max(0,Min(-1,len)) = 0. The tail starts at CurrentPos+1, dropping the character at
            // CurrentPos, and is empty once that index passes the line end.
            return string.Format("Unexpected token {0}~{1}~{2}",
               rx.Line.Substring(0,System.Math.Max(0,System.Math.Min(rx.CurrentPos-1,rx.Line.Length))), token,
               rx.Line.Substring(System.Math.Max(0,System.Math.Min(rx.CurrentPos+1,rx.Line.Length))));
         }
      }
   }

   class IdentifierException : ParseException {
      //in following, if id == null, need to look up from idName
      protected string msg;
      protected string idName;
      protected internal Identifier id;

      protected int currentLine;
      private IdentifierException(string msg, string idName, Identifier id, int currentLine) {
         this.msg = msg;
         this.idName = idName;
         this.id = id;

         this.currentLine = currentLine;
      }

      /// <summary>
      /// Leaves id null, so only idName identifies the identifier; IdentifierNotDeclared builds
      /// through here and reads only idName.
      /// </summary>
      internal IdentifierException(string msg, string idName, int currentLine)
         : this(msg, idName, null, currentLine) {
      }
      /// <summary>
      /// id.getName() runs while the constructor arguments are evaluated, so id must not be null
      /// here.
      /// </summary>
      internal IdentifierException(string msg, Identifier id, int currentLine)
         : this(msg,id.getName(), id, currentLine) {
      }
   }
   class IdentifierAlreadyDeclared : IdentifierException {
      internal IdentifierAlreadyDeclared(string msg, Identifier id, int currentLine)
         : base(msg, id, currentLine) {
      }
      public override string Message {
         get {
            // Reads id rather than idName, which works because the only constructor here always
            // supplies an Identifier.
            return string.Format("Identifer '{0}' referenced at line {1} is already declared.", id.getName(), currentLine);
               
         }
      }
   }
   class IdentifierNotDeclared : IdentifierException {
      public IdentifierNotDeclared(string idName, int currentLine)
         : base("", idName, currentLine) {
      }
      public override string Message {
         get { 
            return string.Format("Identifer '{0}' referenced at line {1} has not been declared.", idName, currentLine);
         }
      }
   }
   class VariableNotAssigned : IdentifierException {
      public VariableNotAssigned(Identifier id, int currentLine)
         : base("", id, currentLine) {
      }
   }

   public abstract class ParseLineException : Exception {
      string fileName;
      string lineVal;
      int lineNum;
      int pos;

      public ParseLineException(string fileName, string lineVal, int lineNum, int pos) {
         this.fileName = fileName;
         this.lineVal = lineVal;
         this.lineNum = lineNum;
         this.pos = pos;

      }
      /// <summary>
      /// Copies the RootExpression's file name, current line number and line text at construction,
      /// so the report keeps them even if the parser moves on afterwards.
      /// </summary>
      public ParseLineException(RootExpression rx, int pos) {
         fileName = rx.FileName;
         lineNum = rx.CurrentLine;
         lineVal = rx.Line;
         this.pos = pos;
      }
   

      /// <summary>
      /// Example: lineVal "x = y+z" with pos 4 gives head "--&gt;x = &lt;--" and tail "
      /// --&gt;+z&lt;--". The blanks align the tail under the split, and the character at pos
      /// appears in neither part; pos 0 yields an empty head.
      /// </summary>
      public void getSplitLine(out string head, out string tail) {
         head = (pos > 0) ? lineVal.Substring(0, pos) : "";
         string blanks = new string(' ', head.Length);
         tail = (pos+1 < lineVal.Length) ? lineVal.Substring(pos + 1) : "";
         tail = blanks + "-->" + tail + "<--";
         head = "-->" + head + "<--";

      }
      internal string getLineMsg(string msg) {
         // Wraps any caller's message with the stored location.
         return string.Format("{0}: in file {1} at line {2}, position {3}.", msg, fileName, lineNum, pos);
      }

   }
   public class TypeMismatch : ParseLineException {
      Type expected;
      Type found;

      public TypeMismatch(string fileName, string lineVal, int lineNum, int pos, Type expected, Type found)
         : base(fileName, lineVal, lineNum, pos) {
            this.expected = expected;
            this.found = found;
      }

      internal TypeMismatch(RootExpression rx,int pos,Type expected, Type found) : base(rx,pos) {
         this.expected = expected;
         this.found = found;
      }
      public override string Message {
         get { 
            // Both Types format through ToString, so the message shows their type names.
            return getLineMsg(string.Format("Type mismatch, expected {0}, found {1}",expected,found));
         }

      }
   }

}
