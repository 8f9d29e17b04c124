// NOTE.  This class contains data structures that do not consume fixed amount of memory.  
// If you have lots of data this class might use a lot of memory.  It is intended for your convenience not to achieve street creditibility for use of obtuse data structures.
//
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Logging;
using WelsaRia;

using Selmerix.Localization;

using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Xml;

namespace PSerialization {
   /// <summary>
   /// Instances of this class hold the entire contents of a P xml file.
   /// </summary>
   public class PXmlReader {

      #region Local Fields
      /// <summary>
      /// The contents of the file, whole.
      /// </summary>
      string all = null;

      /// <summary>
      /// If the file itself was an excepted excerpt from a larger file, this value is the line number relative to the beginning of the original file where this contents begin.
      /// </summary>
      int contentsStartLine = 0;

      /// <summary>
      /// The original file name from which we got the contents.
      /// </summary>
      string fileName = null;

      /// <summary>
      /// Our current read position in the stream.
      /// </summary>
      int pos;

      /// <summary>
      /// The log to use.
      /// </summary>
      static Log log;
      #endregion

      #region Properties

      public string FileContents { get { return all; } }

      public int ContentsStartLine { get { return contentsStartLine; } }

      public string FileName { get { return fileName; } }
      #endregion

      #region ErrorSupport

      /// <summary>
      /// Find the line number and column number for a given index (offset fromo the beginning of FileContents.
      /// </summary>
      /// <param name="p">index</param>
      /// <param name="line"></param>
      /// <param name="col"></param>
      public void getLineAndColumn(int p, out int line, out int col) {
         Misc.Text.Strings.getLineAndColumn(all, p, out line, out col);
      }

      /// <summary>
      /// Get the current line number based on our read position in the stream.
      /// </summary>
      /// <returns></returns>
      int getCurrentLineNumber() {
         int line;
         int col;
         getLineAndColumn(pos, out line, out col);
         return line;
      }

      /// <summary>
      /// Gets the line and column number based on our read position in the stream.
      /// </summary>
      /// <returns></returns>
      string getLineAndColumn(int pos) {
         int line;
         int col;
         getLineAndColumn(pos, out line, out col);
         return string.Format("line {0}, column {1}", line, col);
      }

      /// <summary>
      /// Exception class for reader
      /// </summary>
      public class MatchingTagNotFoundException : FormatException {
         string msg;

         public MatchingTagNotFoundException(string openTag, string closeTag, int line) {
            msg = string.Format("Tag {0} found on line {1} has no matching {2}", openTag, line, closeTag);
         }

         public override string Message { get { return msg; } }
      }

      /// <summary>
      /// Exception class for Reader - thrown if we found a closing </element> without a matching opening &lt;element&gt;.
      /// </summary>
      public class UnexpectedClosingTag : FormatException {
         string msg;

         public UnexpectedClosingTag(string openTag, string closeTag, int line) {
            msg = string.Format("Found a closing '{0}' on line {1} without a previous matching opening '{2}'", closeTag, line, openTag);
         }

         public override string Message { get { return msg; } }
      }
      #endregion

      #region Logging
      /// <summary>
      /// account for static initializations
      /// </summary>
      static PXmlReader() {
      }

      /// <summary>
      /// Set the log to use.  No exception is override, but will happen at the first call to Log property.
      /// </summary>
      /// <param name="log"></param>
      public static void setLog(Log log) { PXmlReader.log = log; }
      #endregion

      #region ScanMechanics

      /// <summary>
      /// the character at the current read location.
      /// </summary>
      /// <returns></returns>
      char currentChar() {
         return all[pos];
      }

      /// <summary>
      /// Are we positioned at the beginning of an element?
      /// </summary>
      /// <returns></returns>
      bool isBeginElement() {
         return 0 == currentChar().CompareTo('<');
      }

      /// <summary>
      /// Are we positioned at the beginning of an existing xml comment?
      /// </summary>
      /// <returns></returns>
      bool isBeginComment() { return 0 == all.Substring(pos, 4).CompareTo("<!--"); }

      /// <summary>
      /// Are we positioned at end of file?
      /// </summary>
      /// <returns></returns>
      bool isEndOfFile() {
         // A negative position is the end-of-text marker set by skipWhiteSpace.
         return pos >= all.Length  || pos < 0;
      }

      /// <summary>
      /// Are we positioned at the beginning of an existing xml element?
      /// </summary>
      /// <returns></returns>
      bool isEndElement() {
         if (pos < (0 + 2)) return false;
         return 0 == all.Substring((pos), 2).CompareTo("</");
      }
      #endregion

      #region Construction
      /// <summary>
      /// Hidden constructor.
      /// </summary>
      /// <param name="fileName"></param>
      /// <param name="fileContents"></param>
      /// <param name="startLine"></param>
      PXmlReader(string fileName, string fileContents, int startLine) {
         this.fileName = fileName;
         this.contentsStartLine = startLine;
         this.all = fileContents;
         pos = 0;
      }

      /// <summary>
      /// Given a file contents and a line where it started.
      /// </summary>
      /// <param name="sourceName">The source of this content... can be nothing (e.g. used in a unit test). Last segment of source must be a filename.</param>
      /// <param name="contents">The full XML contents</param>
      /// <param name="startLine">The line number where this snippet originated</param>
      /// <returns></returns>
      public static PXmlReader readContents(string sourceName, string contents, int startLine) {
         return new PXmlReader(sourceName, contents, startLine);
      }

      public static PXmlReader fromContent(string fullContent, Recorder msgs) {
         return new PXmlReader("(Memory)", fullContent, 0);
      }
      /// <summary>
      /// Read a full file and return a PXmlReader object.
      /// </summary>
      /// <param name="fullFileName"></param>
      /// <returns></returns>
      public static PXmlReader readContents(string fullFileName, Recorder msgs) {
         ArgumentCheck.FailOnNullOrEmptyR(0, fullFileName);
         ArgumentCheck.FailOnNullR(1, msgs);
         PXmlReader retVal = null;
         string all;
         List<Log.LogEntry> errors;
         using (StreamReader stream = FileStreamFactory.createReadStream(fullFileName, out errors)) {
            if (errors != null) {
               msgs.add(errors);
               // Open errors are passed to msgs and null is returned; callers must check for null.
               return null;
            }
            all = stream.ReadToEnd();
         }
         // ok, if new line chars are not normalized, do that and write it back to the file.
         // This makes ndx numbers relate to the on-disk version.
         if (!Misc.Text.Strings.isNormalizedNL(all)) {
            msgs.add(Msg.L("@Found de-normalized new lines in file '{0}'", fullFileName));
            all = Misc.Text.Strings.normalizeNL(all);
            errors = null;
            string backupFileName = null;
            if (File.Exists(fullFileName)) {
               backupFileName = Path.GetTempFileName();
               File.Copy(fullFileName, backupFileName, true);
               File.Delete(fullFileName);
            }
            using (StreamWriter writer = FileStreamFactory.createWriteStream(fullFileName, true, FileShare.None, out errors)) {
               if (errors != null) {
                  if (backupFileName != null) {
                     File.Copy(backupFileName, fullFileName, true);
                     File.Delete(backupFileName);
                  }
                  msgs.add(Msg.L("@Attempting to convert to file with normalized new lines failed."));
                  msgs.add(errors);
                  return null;
               }
               writer.Write(all);
            }
            if (backupFileName != null) File.Delete(backupFileName);
         }
         // The reader is built only after the text is final, so FileContents always matches what
         // was written.
         retVal = new PXmlReader(fullFileName, all, 0);
         return retVal;
      }
      #endregion


      #region ReadMechanics
      /// <summary>
      /// Skip white space
      /// </summary>
      /// <returns>the number of skipped whitespace characters</returns>
      int skipWhiteSpace() {
         if (isEndOfFile()) return -1;
         for (int i = pos; i < all.Length; i++) {
            char c = all[i];
            if (!(" \n\r\t".Contains(c.ToString()))) {
               pos = i;
               // The returned value is the new read position, the index of the first
               // non-whitespace character, not a count.
               return pos; // this is the index within 'all' of the last character we skipped
            }
         }
         // -1 marks end of text. isEndOfFile treats negative positions as EOF, so later calls stop
         // at once.
         pos = -1;
         return pos;
      }

      enum ItemType {
         ElementStart, ElementEnd, EmptyElement, Comment, Content, EOF
      };

      /// <summary>
      /// Read the next item from the source.
      /// </summary>
      /// <param name="type">What type of item did we find?</param>
      /// <param name="firstNonWSNdx">outputs the index of the first non white space character that was found.</param>
      /// <param name="lastItemChar">output lastItemChar</param>
      /// <returns></returns>
      string nextItem(out ItemType type, out int firstNonWSNdx, out int lastItemChar) {
         int wasPos = pos;
         lastItemChar = -1;
         skipWhiteSpace();
         // skipWhiteSpace signals end of text with pos = -1. This folds every end-of-text state
         // into that single value before the EOF test.
         if (pos >= all.Length) pos = -1;
         firstNonWSNdx = pos;
         if (pos < 0 /* EOF */) { type = ItemType.EOF; lastItemChar = all.Length - 1; return ""; }
         // A '>' where an item should begin has no opening '<' and is reported as an unexpected
         // closing tag.
         if (currentChar() == '>') throw new UnexpectedClosingTag("<", ">", getCurrentLineNumber());
         if (isBeginComment()) {
            // The body lies between "<!--" and "-->". For "<!-- a -->" at 0: skip is 4, end is 7,
            // the length is 3 (" a "), and pos ends at 10.
            int skip = pos + "<!--".Length;
            int end = all.IndexOf("-->", skip);
            if (end < 0) throw new MatchingTagNotFoundException("<!--", "-->", getCurrentLineNumber());
            pos = end;
            type = ItemType.Comment;
            int len = pos- skip;
            pos += "-->".Length;
            lastItemChar = pos;
            return all.Substring(skip, len); // don't strip any whitespace - move that to client code
         }
         if (isBeginElement()) {
            int elementStartChar;
            int pastClosingTagChars;
            int skipClosingTagChars;
            if (isEndElement()) {
               elementStartChar = pos + "</".Length;
               type = ItemType.ElementEnd;
            } else {
               elementStartChar = pos + "<".Length;
               type = ItemType.ElementStart;
            }
            skipClosingTagChars = ">".Length;
            int closingTagNdx = all.IndexOf('>', elementStartChar);
            if (closingTagNdx < 0)
               throw new MatchingTagNotFoundException("<", ">", getCurrentLineNumber());
            // A tag ending in "/>" is an empty element. An end tag written that way is rejected.
            if (all.Substring(closingTagNdx - 1, 2).CompareTo("/>") == 0) {
               if (type == ItemType.ElementEnd) throw new FormatException(string.Format("Found end element ending on empty element tag ({0}) on {1}.", "/>", getLineAndColumn(elementStartChar)));
               skipClosingTagChars = "/>".Length;
               type = ItemType.EmptyElement;
            }
            pos = closingTagNdx;// >
            pastClosingTagChars = pos + 1;
            // Worked examples. For "<br/>" at 0, the name starts at 1, '>' is at 4, the skip is 2
            // and the count is 5-1-2 = 2, giving "br". For "<a>" the count is 3-1-1 = 1, giving
            // "a". For "</a>" the name starts at 2 and the count is 4-2-1 = 1.
            int elementCount = pastClosingTagChars - elementStartChar - skipClosingTagChars;
            // A '<' between the tag start and the '>' that was found means this tag never closed
            // and the '>' belongs to a later tag. It is reported at the stray '<'.
            int openBracketNdx = all.IndexOf("<", elementStartChar, elementCount);
            if (openBracketNdx >= 0) throw new FormatException(string.Format("Tag name contains illegal character on {0}.", getLineAndColumn(openBracketNdx)));
            pos += ">".Length;
            lastItemChar = pos;
            return all.Substring(elementStartChar, elementCount).Trim();
         } else {
            // Content starts at wasPos, which is before the whitespace skip, so leading whitespace
            // is kept. It runs up to but not including the next '<', and text with no '<' after it
            // throws, so content must be enclosed by a following tag.
            int contentStartNdx = wasPos;
            int contentEndNdx = all.IndexOf('<', contentStartNdx); // next element or
            if (contentEndNdx < 0) throw new FormatException(string.Format("Found content that is not enclosed by an element on {0}.", getLineAndColumn(pos)));
            pos = contentEndNdx;
            int contentLen = pos - contentStartNdx;
            type = ItemType.Content;
            // Content's last index is the character before the '<'. Tags and comments instead
            // report the index one past their closing '>'.
            lastItemChar = pos - 1;
            return all.Substring(contentStartNdx, contentLen);
         }
      }

      /// <summary>
      /// Within current stream position read all the way to the end of the next element found.
      /// </summary>
      /// <returns>the element text no leading and trailing spacesw</returns>
      string nextElement() {
         bool atDesiredElement = false;
         int startNdx = 0;
         int elementLen = 0;
         while (!atDesiredElement) {
            skipWhiteSpace();
            if (!isBeginElement()) throw new Exception("not an element");
            bool isComment = isBeginComment();
            startNdx = pos + 1;
            pos = all.IndexOf('>');
            if (pos < 0) throw new MatchingTagNotFoundException("<", ">", getCurrentLineNumber());
            elementLen = pos - startNdx;
            pos++;
            atDesiredElement = !isComment;
         }
         return all.Substring(startNdx, elementLen);
      }
      #endregion

      /// <summary>
      /// Create a tree of the all the xml information contained in FileContents.
      /// </summary>
      /// <param name="rootName">the name of the element that will root the tree.</param>
      /// <returns></returns>
      public ReaderTree createTree(string rootName) {
         return new ReaderTree(this, rootName, 0, null);
      }

      /// <summary>
      /// Wrapper for a generic tree - two specializations provided below:
      /// Root - special handling for tree navigation above this tree.
      /// Element - content nodes
      /// </summary>
      public class Element : PXmlNode {

         /// <summary>
         /// nesting level from the root of the tree.
         /// </summary>
         int m_nestingLevel;

         /// <summary>
         /// non fatal errors that occurred during parsing.  
         /// Once we have a parsing error, we form subsequent nodes from partial information 
         /// and may mis-parse the remainder of the file.
         /// If you see an element here with a NonFatalError, step backwards in the reader 
         /// and find the element that caused the parse failure.
         /// 
         /// m_content contains parsed content found in the element from the ContentNodes that are its
         /// children.
         /// </summary>
         readonly StringBuilder m_sb = new StringBuilder();
         readonly List<string> m_nonFatalErrors = new List<string>();
         readonly List<string> m_content = new List<string>();
         private void addNonFatalError(string format, params object[] args) {
            // Each error is kept on the element, and the element is registered once with the tree
            // so all such nodes can be listed later.
            m_nonFatalErrors.Add(Misc.Text.Strings.tryFormat(format,args));
            Tree.addNonFatalErrorNode(this);
         }
         public int NestingLevel { get { return m_nestingLevel; } }

         /// <summary>
         /// Add content.
         /// </summary>
         /// <param name="content"></param>
         void addContent(string content) {
            // An element holds either content or children, not both. The second kind is still
            // stored, but a non-fatal error is recorded on the element and the tree.
            if (ChildCount > 0)
               addNonFatalError("A leaf cannot have children - content of element will be ignored.");
            m_content.Add(content);
         }

         public string[] Contents { get { return m_content.ToArray(); } }

         public override void addChild(PXmlNode child) {
            // Same rule as addContent: adding a child after content records a non-fatal error but
            // keeps the child.
            if (m_content.Count > 0)
               addNonFatalError("A leaf cannot have children - content of element will be ignored.");
            base.addChild(child);
         }
         public new Element Parent { get { return (Element)base.Parent; } }

         public new ReaderTree Tree { get { return (ReaderTree)base.Tree; } }

         /// <summary>
         /// Overridden to capture information indicating wether we have content or not, which is used to determine a leaf or not.
         /// </summary>
         public override bool IsLeaf { get { return m_content.Count > 0; } }

         protected override PXmlNode copyNode(PXmlNode newParent) { return new Element(this, (Element)newParent); }

         #region UsefulInformationMembers
         // used for debugging:
         int firstCharNdx;

         int lastCharNdx;

         public int FirstCharNdx { get { return firstCharNdx; } private set { firstCharNdx = value; } }
         public int LastCharNdx { get { return lastCharNdx; } private set { lastCharNdx = value; } }
         #endregion

         public override string Info {
            get {
               if (rdr == null) return "(no reader)";
               int firstLine, firstCol; rdr.getLineAndColumn(FirstCharNdx, out firstLine, out firstCol);
               int lastLine, lastCol; rdr.getLineAndColumn(LastCharNdx, out lastLine, out lastCol);
               return Misc.Text.Strings.tryFormat("Element {0}, in {1} L{2}:C{3}-L{4}:C{5} ({6}-{7})",
                  Path, rdr.FileName, firstLine, firstCol, lastLine, lastCol, FirstCharNdx, LastCharNdx);
            }
         }

         public override string ToString() { return this.Info; }

         #region Constructors
         PXmlReader rdr = null;
         public PXmlReader Reader { get { return rdr; } }
         public string FileName { get { return rdr.FileName; } }

         Element(int startPos, int endPos, string name, Element parent,
            IEnumerable<XmlAttribute> attrs)
            : base(parent, name, attrs) {
            m_nestingLevel = (Parent == null) ? 0 : Parent.NestingLevel + 1;
            rdr = parent.rdr;
            this.FirstCharNdx = startPos; this.LastCharNdx = endPos;
         }

         Element(string rootName, ReaderTree tree, int ndxFirstChar, IEnumerable<XmlAttribute> rootAttrs)
            : base(tree, rootName, rootAttrs) {
            rdr = tree.Rdr;
         }
         Element(string name, Element parent, int ndxFirstChar, IEnumerable<XmlAttribute> attrs) : base(parent, name, attrs) {
            // The nesting level is the parent's level plus one, and 0 when there is no parent.
            m_nestingLevel = (Parent == null) ? 0 : Parent.NestingLevel + 1;
            rdr = parent.rdr;
            FirstCharNdx = ndxFirstChar;
            // Remains int.MinValue until the matching end tag is read in parseToEnd.
            LastCharNdx = int.MinValue;
            parseToEnd();
         }

         /// <summary>
         /// Partially complete copy method - unsafe because it doesn't add newParent to Parent as a child etc.
         /// </summary>
         /// <param name="src"></param>
         /// <param name="newParent"></param>
         Element(Element src, Element newParent, ReaderTree tree)
            : base(src, newParent, tree) {
            m_nonFatalErrors = new List<string>(src.m_nonFatalErrors);
            m_nestingLevel = src.m_nestingLevel;
            m_content = new List<string>(src.m_content);
            rdr = src.rdr;
            firstCharNdx = src.firstCharNdx;
            lastCharNdx = src.lastCharNdx;
         }
         protected Element(Element src, Element newParent) : this(src, newParent, null) { }
         protected Element(Element src, ReaderTree tree) : this(src, null, tree) {}
         #endregion
         /// <summary>
         /// Get the contents of the element in XML
         /// </summary>
         /// <returns></returns>
         public string getXmlText() {
            // The last index is one past the closing '>': first 10 and last 15 give 5 characters.
            // Only the holder's last index, set at end of text, is inclusive. The count is
            // clamped so the substring never runs past the text.
            int count = LastCharNdx - FirstCharNdx + (this is RootHolder ? 1 : 0);
            if (count + FirstCharNdx > rdr.FileContents.Length) count = rdr.FileContents.Length - FirstCharNdx;
            string xml = rdr.FileContents.Substring(FirstCharNdx, count);
            // A trailing '\r' is dropped from the returned text.
            if (xml.Length > 0 && xml[xml.Length - 1] == '\r') xml = xml.Substring(0, xml.Length - 1);
            return xml;
         }

         /// <summary>
         /// Sets xml attributes as the first return value
         /// </summary>
         /// <param name="trimmedXmlElement"></param>
         /// <param name="attrs"></param>
         /// <returns></returns>
         string parseElement(string trimmedXmlElement, out IEnumerable<XmlAttribute> attrs) {
            var list = new List<XmlAttribute>();
            attrs = list;
            int idxOfWhiteSpace = -1;
            int i;
            char c;
            // The tag name ends at the first whitespace character. The text arrives without its
            // brackets, so a '<' or '>' here breaks that precondition.
            for(i = 0; i < trimmedXmlElement.Length; i++) {
               c = trimmedXmlElement[i];
               if (c == '<' || c == '>') throw new AssertionFailedException();
               if (Char.IsWhiteSpace(c)) {
                  idxOfWhiteSpace = i;
                  break;
               }
            }
            // With no whitespace the whole text is the name and the attribute list stays empty.
            if (idxOfWhiteSpace < 0) return trimmedXmlElement;
            string name = trimmedXmlElement.Substring(0, idxOfWhiteSpace);

            int pos = trimmedXmlElement.Length;
            var msgs = new Recorder();
            // Attributes are read one after another until fromXmlString returns null. Only
            // non-recoverable errors recorded by then turn into a ContentError; recoverable ones
            // are discarded.
            for(; ;) {
               int nextLocation;
               var attr = XmlAttribute.fromXmlString(trimmedXmlElement, idxOfWhiteSpace, pos, out nextLocation, msgs);
               if (attr == null) {
                  checkParseElementError(msgs);
                  return name;
               }
               list.Add(attr);
               idxOfWhiteSpace = nextLocation;
            }
         }

         static void checkParseElementError(Recorder msgs) {
            if (msgs.NonRecoverableErrorAdded) {
               Msg.MsgList msgList = new Msg.MsgList();
               msgs.getList(msgList);
               string msgsString = Msg.makeHumanReadableString(msgList.Entries, Msg.Mode.Pseudo, 4);
               throw new ContentError("Failed to parse attribute of element: \r\n{0}", msgsString);
            }
         }



         string stringFromXml(string xmlString) {
            // The builder is shared by every call on this element, so it is cleared first.
            m_sb.Length = 0;
            string msg;
            // Bad entities do not stop parsing; the converted text is still returned and the
            // problem is recorded as a non-fatal error.
            if (!XmlEntity.xmlContentToString(xmlString, 0, xmlString.Length, m_sb, out msg)) addNonFatalError(msg);
            return m_sb.ToString();            
         }

         void parseToEnd() {
            var done = false;
            while (!done) {
               ItemType itemType; // is it an element, a comment or actual contents
               int firstItemChar;
               // The child constructor parses its whole subtree and moves rdr.pos past it, so the
               // child's start index is taken from firstItemChar after nextItem, not from this
               // value.
               var newReadPosition = rdr.pos; // new Element: recursive call to this in constructor will over-write read pos
               int lastItemChar;
               var item = rdr.nextItem(out itemType, out firstItemChar, out lastItemChar);
               // A negative start index means end of text. Only a root may end there, and its last
               // index becomes all.Length - 1; any other element that reaches it is unterminated
               // and throws.
               if (firstItemChar < 0) {
                  // we're at eof
                  if (this.IsRoot) {
                     done = true;
                     this.lastCharNdx = lastItemChar;
                  } else {
                     throw new Exception("EOF");
                  }
               } else {
                  switch (itemType) {
                     case PXmlReader.ItemType.Comment: {
                        addComment(stringFromXml(item));
                        break;
                     }
                     case PXmlReader.ItemType.Content: {
                        addContent(stringFromXml(item));
                        break;
                     }
                     case ItemType.ElementEnd: {
                        // Set before the name check so the error message can report where the
                        // wrong end tag sits.
                        LastCharNdx = lastItemChar;
                        // The end tag must carry this element's own name. A mismatch throws
                        // ContentError with both positions rather than closing the element anyway.
                        if (item != Name) { // assume parsing error - our last element incorrectly ate our END
                           var startPos = rdr.getLineAndColumn(FirstCharNdx);
                           var endPos = rdr.getLineAndColumn(LastCharNdx);
                           throw new ContentError("Element {0} at {1} ends with {2} at {3} (line, column zero-based)", Name, startPos, item, endPos);
                        }
                        done = true;
                        break;
                     }
                     case ItemType.EmptyElement: {
                        newReadPosition = firstItemChar;
                        IEnumerable<XmlAttribute> attrs;
                        var name = parseElement(item, out attrs);
                        Element element;
                        // An empty element has no body to parse: its range runs from its '<' to
                        // the index just past its '/>', and the loop goes on with the next
                        // sibling.
                        element = new Element(newReadPosition, lastItemChar, name, this, attrs); 
                        addChild(element);
                        break;
                     }
                     case ItemType.ElementStart: {
                        newReadPosition = firstItemChar;
                        IEnumerable<XmlAttribute> attrs;
                        string name = parseElement(item, out attrs);
                        var complicatedTypingForResharperFalsePositive = this is RootHolder ? (RootHolder)(PXmlNode)this : null;
                        // Directly under the RootHolder the single top-level element is built as a
                        // Root, which throws ContentError unless its tag name equals the holder's
                        // name. Deeper elements are plain Elements that parse themselves
                        // recursively in their constructor.
                        var nd = complicatedTypingForResharperFalsePositive == null ? new Element(name, this, newReadPosition, attrs) : new RootHolder.Root(complicatedTypingForResharperFalsePositive, newReadPosition, name, attrs);
                        addChild(nd);
                        break;
                     }
                     case ItemType.EOF: {
                        throw new ContentError("Found end-of-file while processing Element {0}", Info);
                     }
                     default: { throw new Exception(); }
                  }
               }
            }
         }
         public class RootHolder : Element {
            public new ReaderTree Tree { get { return base.Tree; } }

            public RootHolder(ReaderTree tree, string rootName, int ndxFirstChar, IEnumerable<XmlAttribute> attrs) : base(rootName, tree, ndxFirstChar, attrs) {
            }

            /// <summary>
            /// There must be a root.
            /// </summary>
            /// <returns></returns>
            public Root getRoot() {
               // The holder must have exactly one child, the Root added during parsing or by
               // createSubTree.
               if (ChildCount != 1) throw new AssertionFailedException();
               var childEnumerator = Children.GetEnumerator();
               childEnumerator.MoveNext();
               return (Root)childEnumerator.Current;
            }

            public void parseAll() {
               parseToEnd();
            }

            /// <summary>
            /// Compare the name of an root with the expected value.  
            /// </summary>
            /// <param name="name"></param>
            public void checkRoot(string name) {
               // Name is the expected root name here and name is the tag actually found.
               if (name != Name) throw new ContentError("Expected a root with the name '{0}' but found the name '{1}'", Name, name);
            }

            public override bool IsRoot { get { return true; } }
            public RootHolder createSubTree(Element srcSubTree, ReaderTree tree, IEnumerable<XmlAttribute> attrs) {
               // The new holder is named "rh" and starts at index 0. The copied subtree becomes
               // its only child.
               var rh = new RootHolder(tree, "rh", 0, attrs);
               var newRoot = new Root(srcSubTree, rh);
               rh.addChild(newRoot);
               return rh;
            }

            public class Root : Element {
               public Root(RootHolder holder, int ndxFirstChar, string elementName, IEnumerable<XmlAttribute> attrs)
                  : base(holder.Name, holder, ndxFirstChar, attrs) {
                  // The holder's name is the expected root name, and a differently named top-level
                  // tag throws here.
                  holder.checkRoot(elementName);
               }
               /// <summary>
               /// partially complete copy method - unsafe because it doesn't add newParent to Parent as a child etc.
               /// </summary>
               /// <param name="src"></param>
               /// <param name="newParent"></param>
               public Root(Element src, RootHolder newParent)
                  : base(src, newParent) {
               }
               public override bool IsRoot { get { return true; } }
            }
         }
      }

      public class ReaderTree : PXmlNode.PXmlTree {

         readonly PXmlReader m_rdr;
         readonly Element.RootHolder m_root;

         /// <summary>
         /// Nodes containing a parsing error that would cause the node to ignore following information in the element were created, but only the error was noted.
         /// Use this collection to walk each instance and report any NonFatalErrors
         /// </summary>
         private List<PXmlNode> m_nonFatalErrorNodes = new List<PXmlNode>();
         public PXmlReader Rdr { get { return m_rdr; } }

        
         public override PXmlNode Root { get { return m_root.getRoot(); } }

         public ReaderTree(PXmlReader rdr, string rootName, int ndxFirstChar, IEnumerable<XmlAttribute> rootAttrs) {
            m_rdr = rdr;
            m_root = new Element.RootHolder(this, rootName, ndxFirstChar, rootAttrs);
         }

         private ReaderTree(ReaderTree src, PXmlNode subTree) {
            m_rdr = src.m_rdr;
            m_root = src.m_root.createSubTree((Element)subTree, this, subTree.XmlAttributes);
         }
         /// <summary>
         /// Do NOT use Holders above this node.  The entire tree above RootHolder will be deleted.
         /// </summary>
         /// <param name="subTree"></param>
         /// <returns></returns>
         public ReaderTree createSubTree(PXmlNode subTree) {
            return new ReaderTree(this, subTree);
         }

         public void addNonFatalErrorNode(PXmlNode node) {
            // Each node is listed at most once, however many errors it records.
            if (!m_nonFatalErrorNodes.Contains(node)) m_nonFatalErrorNodes.Add(node);
         }

         public void parseAll() {
            m_root.parseAll();
         }

         public new class Walker : PXmlNode.PXmlTree.Walker {
            protected override string getLeafValue(PXmlNode n, StringBuilder sb, out bool wellFormed) {
               // All content pieces of the element are joined and re-encoded as XML content, with
               // quote and line-break characters passed to the encoder.
               string val = string.Join("", ((Element)n).Contents);
               wellFormed = XmlEntity.stringToXmlContent(val, 0, val.Length, sb, '"', '\r', '\n');
               return sb.ToString();
            }
            public Walker(ReaderTree tree) : base(tree) { }
         }

      }
   }

   /// <summary>
   /// Type for content (leaf) nodes.
   /// </summary>
   public class PXmlLeaf : PXmlNode {

      /// <summary>
      /// the content that this node contains.
      /// </summary>
      string m_content;
      public PXmlLeaf(PXmlNode parent, string name, string content, IEnumerable<XmlAttribute> attrs) : base(parent, name, attrs) { m_content = content; }


      public PXmlLeaf(PXmlLeaf src, PXmlNode newParent) : base(src, newParent) { m_content = src.m_content; }

      protected override PXmlNode copyNode(PXmlNode newParent) {
         return new PXmlLeaf(newParent, this.Name, this.m_content, XmlAttributes);
      }

      public override bool IsLeaf { get { return true; } }
      protected override bool IsLeafEmpty { get { return m_content == null || m_content == ""; } }
      public string Content { get { return m_content; } }
   }

   /// <summary>
   /// Every tree must have exactly one root.
   /// </summary>
   public class PXmlRoot : PXmlNode {
      public PXmlRoot(PXmlTree tree, string name, IEnumerable<XmlAttribute> attrs) : base(tree, name, attrs) { }

      /// <summary>
      /// A root has no parent: the copy is a root of the same tree.
      /// </summary>
      protected override PXmlNode copyNode(PXmlNode newParent) {
         return new PXmlRoot(_Tree, Name, XmlAttributes);
      }

      public override bool IsRoot { get { return true; } }
   }
}
