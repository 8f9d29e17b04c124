/*
 * Converts strings to and from a single-line, tags-only XML text and parses that text into a tree
 * of Element objects. The writers escape markup characters and line breaks so output never spans
 * lines; the readers undo those escapes. Element.fromString builds Node and Leaf objects that
 * record where each element and its inner text sit in the source string. assignElements then walks
 * a template tree of Node and LeafParser objects beside the parsed tree, matching by name and by
 * child position, and passes each leaf's content to its parser delegate. Errors are returned as
 * strings, with null meaning success.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WelsaRia.SingleLineXml
{
	/// <summary>
	/// This routine is a barebones, limited, but simple xml serializer intended to store an object in the path attribute of
	/// an exception. It also provides a mechanism to parse such information back into a usuable object.
	/// 
	/// Why? Because we need a way to have reasonable human-readable view of exceptions in our logs.
	/// Showing the contextual path is great for this. XML is an easy and effective way to maintain
	/// the structure of the path towards and the underlying data without getting into anything complicated like binary serialization.
	/// 
	/// I did it single line so that there can be no confusion about the start of tokens and logfiles where lines get lost or truncated
	/// can still be shown on a single object view. Should it come to that.
	/// 
	/// Limitations: I gave up on xml attributes. It's just too painful to parse them. I made it a very simple "just tags" xml.
	/// Thus the data can only be manipulated as strings.
	/// 
	/// </summary>
	public static class Xml
	{
		/// <summary>
		/// Appends to sb rather than returning a string, so several values can be written into one
		/// buffer; the extra capacity is only a size hint.
		/// </summary>
		public static void stringToXmlContent(string s, StringBuilder sb, bool quoted)
		{
			sb.EnsureCapacity(sb.Length + 255);
			if (quoted)
				sb.Append('\"');
			for (int i = 0; i < s.Length; i++)
			{
				var c = s[i];
				// Carriage return and line feed become numeric entities, which keeps the written
				// text on one line.
				if ('<' == c) sb.Append("&lt;");
				else if ('>' == c) sb.Append("&gt;");
				else if ('&' == c) sb.Append("&amp;");
				else if ('\"' == c) sb.Append("&quot;");
				else if ('\r' == c) sb.Append("&#13;");
				else if ('\n' == c) sb.Append("&#10;");
				else sb.Append(c);
			}
			if (quoted)
				sb.Append('\"');
		}

		/// <summary>
		/// Writes a char as 'x' in single quotes, which the double-quote reader rejects, so it has
		/// to be read back with xmlContentToChar.
		/// </summary>
		public static void charToXmlContent(char c, StringBuilder sb)
		{
			sb.Append("'");
			stringToXmlContent(c.ToString(), sb, false);
			sb.Append("'");
		}

		public static void stringToXmlContent(string s, StringBuilder sb)
		{
			stringToXmlContent(s, sb, quoted: true);
		}

		/// <summary>
		/// Decodes a double-quoted string into sb without the surrounding quotes. It returns false
		/// with a message in err when the quotes are missing or an entity cannot be read; sb may
		/// already hold part of the text by then.
		/// </summary>
		public static bool xmlContentToString(string xmlContent, StringBuilder sb, out string err)
		{
			err = null;
			if (!xmlContent.StartsWith("\"") || !xmlContent.EndsWith("\"") || xmlContent.Length <= 1)
			{
				err = String.Format("Expected quoted character string, found : {0}", xmlContent);
				return false;
			}
			sb.EnsureCapacity(xmlContent.Length + 30);
			// The loop starts at 1 and stops one early so that it skips the opening and closing
			// quote.
			for (int i = 1; i < xmlContent.Length - 1; i++)
			{
				var c = xmlContent[i];
				if ('&' == c)
				{
					// The entity runs from '&' to the next ';'; n is the number of characters
					// between them, so "&lt;" gives n = 2.
					int ndxEndEntity = xmlContent.IndexOf(';', i + 1);
					// IndexOf returns -1 when no ';' follows; any real hit is at index 2 or later,
					// so this test catches only the missing case.
					if (ndxEndEntity < 1)
					{
						err = String.Format("Invalid entity in '{0}' at position {1}", xmlContent, i);
						return false;
					}
					int n = ndxEndEntity - i - 1;
					int j = i + 1;

					bool unknown = false;
					// Each test looks for the name anywhere in the n characters after '&', and the
					// first match in this order wins.
					if (0 <= xmlContent.IndexOf("lt", j, n)) c = '<';
					else if (0 <= xmlContent.IndexOf("gt", j, n)) c = '>';
					else if (0 <= xmlContent.IndexOf("amp", j, n)) c = '&';
					else if (0 <= xmlContent.IndexOf("quot", j, n)) c = '\"';
					else if (0 <= xmlContent.IndexOf("#13", j, n)) c = '\r';
					else if (0 <= xmlContent.IndexOf("#10", j, n)) c = '\n';
					else if (0 <= xmlContent.IndexOf("#", j, n))
					{
						// Substring takes the n - 1 characters after '#', so the number is read as
						// if '#' sits right after '&'.
						int k = xmlContent.IndexOf("#", j, n);
						int value;
						// Other numeric entities are parsed as decimal; for example "&#65;"
						// becomes 'A'.
						if (Int32.TryParse(xmlContent.Substring(k + 1, n - 1), out value))
							c = (char)value;
						else
							unknown = true;
					}
					else unknown = true;

					if (unknown)
					{
						var entity = xmlContent.Substring(j, n);
						err = String.Format("Unrecognized entity {0} in '{1}' at position {2}", entity, xmlContent, i);
						return false;
					}
					// Moves i onto the ';', so the loop's own increment resumes just after the
					// entity; the decoded char c is appended once below.
					i += n + 1;
				}
				sb.Append(c);
			}
			return true;
		}

		/// <summary>
		/// Takes the text between the first and last single quote, wraps it in double quotes, and
		/// decodes it into sbWrk, which is cleared first. The result is the first decoded
		/// character.
		/// </summary>
		public static char xmlContentToChar(string xmlContent, StringBuilder sbWrk, out string err)
		{
			var i = xmlContent.IndexOf('\'');
			var j = xmlContent.LastIndexOf('\'');
			// One quote alone gives i == j and fails here, returning '\0' with err set.
			if (i < 0 || j < 0 || i == j)
			{
				err = String.Format("Expected single-quoted content");
				return '\0';
			}
			var s = xmlContent.Substring(i + 1, j - (i + 1));
			sbWrk.Length = 0;
			xmlContentToString("\"" + s + "\"", sbWrk, out err);
			if (null != err)
				return '\0';
			return sbWrk[0];
		}

		/// <summary>
		/// Base of the parsed tree. NdxFirst and NdxLast are the '&lt;' of the start tag and the
		/// '&gt;' of the end tag. The contained range is the text between the two tags. Template
		/// elements built without positions hold -1 in all four.
		/// </summary>
		public class Element
		{
			/// <summary>
			/// One shared buffer that every leaf decode in fromString clears and reuses.
			/// </summary>
			private static StringBuilder m_sb_fromString = new StringBuilder();

			public string Name { get { return name; } }
			public int NdxFirst { get { return ndxFirst; } }
			public int NdxLast { get { return ndxLast; } }
			public int NdxContainedXmlFirst { get { return ndxContainedXmlFirst; } }
			public int NdxContainedXmlLast { get { return ndxContainedXmlLast; } }

			/// <summary>
			/// An element whose inner text is made of child elements, kept in document order.
			/// </summary>
			public class Node : Element
			{
				public Node(string name, int ndxFirst, int ndxLast, int ndxContainedFirst, int ndxContainedLast, List<Element> children)
					: base(name, ndxFirst, ndxLast, ndxContainedFirst, ndxContainedLast)
				{
					this.children = children;
				}

				public Node(string name, List<Element> children)
					: this(name, -1, -1, -1, -1, children)
				{ }

				public List<Element> Children { get { return children; } }

				private List<Element> children;
			}

			/// <summary>
			/// An element whose inner text is plain content, holding the text as parsed.
			/// </summary>
			public class Leaf : Element
			{
				public Leaf(string name, int ndxFirst, int ndxLast, int ndxContainedFirst, int ndxContainedLast, string content)
					: base(name, ndxFirst, ndxLast, ndxContainedFirst, ndxContainedLast)
				{
					this.content = content;
				}

				public Leaf(string name, string content)
					: this(name, -1, -1, -1, -1, content)
				{ }

				public string Content { get { return content; } }

				private string content;
			}

			/// <summary>
			/// Returns the inner text of this element from s, clamping the range to s. For a
			/// template with -1 positions, nC becomes 0 and cb becomes 1 + (-1) - 0 = 0, which
			/// gives an empty string.
			/// </summary>
			public string getContainedXml(string s)
			{
				if (null == s) return null;
				if (s.Length == 0) return String.Empty;
				int nC = NdxContainedXmlFirst;
				if (nC < 0) nC = 0;
				int lastContained = NdxContainedXmlLast;
				if (lastContained >= s.Length) lastContained = s.Length - 1;
				var cb = 1 + lastContained - nC;
				return s.Substring(nC, cb);
			}

			/// <summary>
			/// Template counterpart of Leaf: its delegate receives the parsed content and an owner
			/// object and returns an error message, or null when the content was accepted.
			/// </summary>
			public class LeafParser : Element
			{
				public delegate string SetObjectFromLeaf(string content, object owner);

				public string processLeaf(string content, object owner) { return leafProcessor(content, owner); }
				public LeafParser(string name, SetObjectFromLeaf leafProcessor) : base(name)
				{
					this.leafProcessor = leafProcessor;
				}

				private readonly SetObjectFromLeaf leafProcessor;
			}

			protected Element(string name)
				: this(name, -1, -1, -1, -1)
			{ }

			protected Element(string name, int ndxFirst, int ndxLast, int ndxContainedFirst, int ndxContainedLast)
			{
				this.name = name;
				this.ndxFirst = ndxFirst;
				this.ndxLast = ndxLast;
				this.ndxContainedXmlFirst = ndxContainedFirst;
				this.ndxContainedXmlLast = ndxContainedLast;
			}

			/// <summary>
			/// Parses one element starting at the first '&lt;' at or after pos, and sets nextPos
			/// just past its closing '&gt;'. Tracing "&lt;a&gt;\"x\"&lt;/a&gt;": the start tag ends
			/// at 2, the content spans 3..5, "&lt;/" is at 6, the final '&gt;' is at 9, and nextPos
			/// is 10.
			/// </summary>
			public static Element fromString(string s, int pos, out int nextPos, out string err)
			{
				err = null;
				nextPos = -1;
				int ndxElementFirst = s.IndexOf('<', pos);
				if (-1 == ndxElementFirst)
				{
					err = String.Format("No xml element start token '<' after pos {0}. (Looking for xml start tag.)", pos);
					return null;
				}
				int ndxElementStartEnd = s.IndexOf('>', ndxElementFirst + 1);
				if (-1 == ndxElementStartEnd)
				{
					err = String.Format("No xml element end token '>' after pos {0}. (Looking for xml start tag.)", ndxElementFirst);
					return null;
				}
				// A '/' right after '<' is an end tag where a start tag was expected.
				if ('/' == s[ndxElementFirst + 1])
				{
					err = String.Format("Unexpected end of xml element at position {0}. (Looking for xml start tag.)", ndxElementFirst);
					return null;
				}
				var name = s.Substring(ndxElementFirst + 1, ndxElementStartEnd - ndxElementFirst - 1);
				int tmp = ndxElementStartEnd + 1;
				List<Element> children = null;
				string content = null;
				if (tmp >= s.Length)
				{
					err = String.Format("Missing content and end tag for xml element {0} starting at position {1}.", name, ndxElementFirst);
					return null;
				}
				// Text that does not open with '<' is leaf content, which runs up to the next '<';
				// that '<' must begin the closing "</".
				if ('<' != s[tmp])
				{
					int ndxLeafContentFirst = tmp;
					int ndxLeafContentEnd = s.IndexOf('<', ndxLeafContentFirst + 1);
					if ('/' != s[ndxLeafContentEnd + 1])
					{
						err = String.Format("Did not find expected end-of-xml-element token '</' at position {0} for xml leaf element {1} starting at position {2}.", ndxLeafContentEnd, name, ndxElementFirst);
						return null;
					}
					content = s.Substring(ndxLeafContentFirst, ndxLeafContentEnd - ndxLeafContentFirst);
					tmp = ndxLeafContentEnd;
				}
				else
				{
					children = new List<Element>();
					// Parses children recursively until the next tag is a closing "</". Each
					// child's nextPos becomes the scan position for the one after it.
					while ('<' == s[tmp])
					{
						if ('/' == s[tmp + 1])
							break;
						int newTmp;
						var xml = fromString(s, tmp, out newTmp, out err);
						if (null == xml)
							return null;
						children.Add(xml);
						tmp = newTmp;
						// Stops when fewer than two characters remain after a child, because no
						// end tag could fit there.
						if (tmp >= s.Length - 1)
						{
							err = String.Format("Missing end element tag for xml element {0} starting at position {1}.", name, pos);
							return null;
						}
					}
				}
				// tmp is at end of contained leaf or collected elements.
				int containedXmlEnd = tmp;
				// Here tmp points at the '<' of "</"; the end tag's name starts two characters
				// later and runs to the next '>'.
				int ndxElementEnd = s.IndexOf('>', containedXmlEnd + 2);
				if (ndxElementEnd < 0)
				{
					err = String.Format("Xml element {0} starting at position {1} ends with an element that is not closed (missing '>' after position {2}).", name, ndxElementFirst, containedXmlEnd);
					return null;
				}
				int cbEndName = ndxElementEnd - (containedXmlEnd + 2);
				string endName = s.Substring(containedXmlEnd + 2, cbEndName);
				if (endName != name)
				{
					err = String.Format("Xml element {0} starting at position {1} ends in xml element name {2} at position {3}.",
												name, ndxElementFirst, endName, containedXmlEnd);

				}
				nextPos = ndxElementEnd + 1;
				if (null != children)
					return new Node(name, ndxElementFirst, ndxElementEnd, ndxElementStartEnd + 1, containedXmlEnd - 1, children);
				// Double-quoted leaf content is decoded and then re-quoted, so "\"a&lt;b\"" is
				// stored as "\"a<b\"". Unquoted content, such as a single-quoted char, keeps its
				// escapes.
				if (content.StartsWith("\"") && content.EndsWith("\""))
				{
					m_sb_fromString.Length = 0;
					m_sb_fromString.Append('\"');
					if (!Xml.xmlContentToString(content, m_sb_fromString, out err))
						return null;
					m_sb_fromString.Append('\"');
					content = m_sb_fromString.ToString();
				}
				return new Leaf(name, ndxElementFirst, ndxElementEnd, ndxElementStartEnd + 1, containedXmlEnd - 1, content: content);
			}

			/// <summary>
			/// Parses from the start of s and ignores any text after the first complete element.
			/// </summary>
			public static Element fromString(string s, out string err)
			{
				int newPos;
				return Element.fromString(s, 0, out newPos, out err);
			}

			public string info()
			{
				return string.Format("element '{0}' between positions {1} and {2}", Name, NdxFirst, NdxLast);
			}

			private string name;
			private int ndxFirst;
			private int ndxLast;
			private int ndxContainedXmlFirst;
			private int ndxContainedXmlLast;
		}

		/// <summary>
		/// Children are paired by position, not by name, after the counts are found equal; the
		/// first child error stops the walk.
		/// </summary>
		private static string assignNode(object owner, Element.Node template, Element.Node parsed)
		{
			if (parsed.Children.Count != template.Children.Count)
				return String.Format("Expected element '{0}' to have {1} children but found {2}.", parsed.info(), template.Children.Count, parsed.Children.Count);
			for (int i = 0; i < template.Children.Count; i++)
			{
				var err = Xml.assignElements(owner, template.Children[i], parsed.Children[i]);
				if (null != err) return err;
			}

			return null;
		}

		private static string assignLeaf(object owner, Element.LeafParser leafParser, Element.Leaf leaf)
		{
			return leafParser.processLeaf(leaf.Content, owner);
		}

		/// <summary>
		/// A null template accepts anything. Otherwise names must match, a Node template needs a
		/// parsed Node, and a LeafParser template needs a parsed Leaf. Any other template type
		/// throws instead of returning a message.
		/// </summary>
		public static string assignElements(object owner, Element template, Element parsed)
		{
			if (null == template)
				return null;
			if (template.Name != parsed.Name)
				return String.Format("Expected element '{0}' at position {1} but found element with name '{2}.'", template.Name, template.NdxFirst, parsed.Name);
			Element.Node tn = template as Element.Node;
			if (null != tn)
			{
				var pn = parsed as Element.Node;
				if (null == pn)
					return String.Format("Expected element '{0}' at position {1} to be a node but found a leaf.", template.Name, parsed.NdxFirst);
				return Xml.assignNode(owner, tn, pn);
			}
			// A plain Leaf used as a template fails this cast and reaches the throw below.
			var tl = template as Element.LeafParser;
			if (null == tl)
				throw new ArgumentException("Template argument is neither leafparser nor node.");
			var pl = parsed as Element.Leaf;
			if (null == pl)
				return String.Format("Expected element '{0}' at position {1} to be a leaf but found a node.", template.Name, parsed.NdxFirst);
			return Xml.assignLeaf(owner, tl, pl);
		}
	}
}
