/*
namedlist
		whitespaces* -list-
	:= whichever
whichever
	:= -name-<whitespace>*
	 | -name-whichever
-name-
	:= [_a-zA-Z][_a-zA-Z0-9]*
-list-
	:= '(' <whichever> [<other whichever>]* ')'
			-list-
		:= '(' -namedlist- [',' -namedlist-]* ')'
-namedlist-
	:= -name-whitespace* '(' <namedlist> [',' <namedlist>]* ')'
   	 | -name-whitespace*
*/

using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Exceptions;
using Misc.Graph.Tree;
using Misc.Text;
using Selmerix.Localization;

namespace Misc.Parsing
{
	/// <summary>
	/// Parses text such as "A(B(C, D), E)" into a tree of named nodes; delimiters, skipped
	/// characters and name rules are configurable.
	/// </summary>
	public class NamedListParser
	{
		public const string WS = " \t\r\n";

		private readonly char m_openList = '(';
		private readonly char m_closeList = ')';
		private readonly char m_separator = ',';
		private readonly string m_ignoredChars = WS;
		private readonly NameTokens m_nameTokens = DefaultNameTokens.Instance;
		/// <summary>
		/// Always true, so every ErrorInfo constructed throws ContentError instead of being
		/// returned to the caller.
		/// </summary>
		private readonly Boolean m_throwOnError = true;

		public NamedListParser()
		{

		}

		public NamedListParser(Char openList, Char closeList, Char separator, String ignoredChars, NameTokens nameTokens)
		{
			m_openList = openList;
			m_closeList = closeList;
			m_separator = separator;
			// A null ignore set means no characters are skipped.
			m_ignoredChars = ignoredChars == null ? "" : ignoredChars;
			m_nameTokens = nameTokens;
		}

		// Parsing

		public Tree parse(String s, int pos0)
		{
			return Tree.parse(this, s, pos0);
		}

		public abstract class NameTokens
		{
			public abstract Boolean isFirstChar(Char c);
			public abstract Boolean isNameChar(Char c);
		}

		public class DefaultNameTokens : NameTokens
		{
			private static readonly DefaultNameTokens theInstance = new DefaultNameTokens();

			public static DefaultNameTokens Instance { get { return theInstance; } }

			public override Boolean isFirstChar(Char c)
			{
				// Names may contain digits but not start with one, so "a1" is valid and "1a" is
				// not.
				return isNameChar(c) && !Char.IsDigit(c);
			}

			public override Boolean isNameChar(Char c)
			{
				return Char.IsLetterOrDigit(c) || c == '_';
			}
		}

		public class Node : BasicNode<Node>
		{
			private readonly int m_first;
			private readonly int m_end;

			public int First { get { return m_first; } }

			public int End { get { return m_end; } }

			private Tree Tree { get { return (Tree)base.Tree; } }

			/// <summary>
			/// Each constructor requires first &lt; end, so every node spans at least one character
			/// of the source string.
			/// </summary>
			private Node(Tree tree, String leafName, int first, int end)
				: base(leafName, tree)
			{
				if (Name == null)
					throw new AssertionFailedException();
				m_first = first;
				m_end = end;
				if (first >= end)
					throw new ArgumentException();
			}

			private Node(String rootName, Tree tree, int first, int end, ArgList args)
                : base(rootName, args.ListItems, tree, true)
			{
				if (Name == null)
					throw new AssertionFailedException();
				m_first = first;
				m_end = end;
				if (first >= end)
					throw new ArgumentException();
			}

			private Node(Tree tree, String name, int first, int end, List<Node> children)
				: base(name, children, tree)
			{
				if (Name == null)
					throw new AssertionFailedException();
				m_first = first;
				m_end = end;
				if (first >= end)
					throw new ArgumentException();
			}

			/// <summary>
			/// Uses the name's start and the argument list's end, so the node covers "name(...)"
			/// including the closing delimiter.
			/// </summary>
			private Node(int first, String name, ArgList argList)
				: base(name, argList.ListItems, argList.Tree)
			{
				if (Name == null)
					throw new AssertionFailedException();
				m_first = first;
				m_end = argList.m_end;
				if (first >= m_end)
					throw new ArgumentException();
			}

			private Node(Node src)
				: base(src)
			{
				m_first = src.m_first;
				m_end = src.m_end;
			}

			private static String makeName(String s, int first, int end)
			{
				return s.Substring(first, end - first);
			}

			/// <summary>
			/// Expects s[first] to be the LIST_OPEN.
			/// </summary>
			/// <param name="tree"></param>
			/// <param name="s"></param>
			/// <param name="first"></param>
			/// <returns></returns>
			private static ArgList parseArguments(Tree tree, String s, int first)
			{
				// tree.Parser
				String ignoredChars = tree.Parser.m_ignoredChars;
				Char listClose = tree.Parser.m_closeList;
				Char sep = tree.Parser.m_separator;

				// Skip ignored chars. Skipping whitespace isn't strictly necessary because parse() skips whitespace at
				// the end of a token and at the start of a token extraction, but skipping it here makes the processing
				// below a little easier.
				int next = Text.Parsing.skipAnyOf(s, ignoredChars, first);

                // ..make sure the string didn't end (expected list or list end)
                if (next >= s.Length)
                    return new ArgList.ErrorInfo(new ErrorInfo(tree, first - 1, s.Length, Msg.L("@Did not find start token.")));

                // ..eat char
                int ndxChar0 = next;
                // first is just past the open delimiter, so a close here means an empty list "()",
                // ending one past it.
                Char c = s[ndxChar0];

                // ..is the first token the end of the arg-list?
                if (c == tree.Parser.m_closeList)
					return new ArgList(tree, first, ndxChar0 + 1);

                // Parse del args.
                List<Node> children = new List<Node>();
                // Each pass parses one argument and then expects a separator or the closing
                // delimiter; anything else restarts the loop at that character.
                for (int argFirst = ndxChar0; argFirst < s.Length; )
                {
                    // fwd to start of arg.
                    argFirst = Text.Parsing.skipAnyOf(s, ignoredChars, argFirst);
                    if (argFirst >= s.Length)
                        break;

                    // parse arg.
                    //	ndxEnd		exclusive.
                    //	name		arg name.
                    //	argList		treat as node.
                    Node parse = Node.parse(tree, s, argFirst, false);
                    // A nested error is wrapped, not thrown, so it propagates up through each
                    // enclosing list.
                    if (parse is ErrorInfo)
                        return new ArgList.ErrorInfo((ErrorInfo)parse);
                    children.Add(parse);

                    // fwd to end of arg
                    int ndxEnd = parse.m_end;
                    next = Text.Parsing.skipAnyOf(s, ignoredChars, ndxEnd);
                    if (next >= s.Length)
                        return new ArgList(
                            new ErrorInfo(tree, argFirst, s.Length, Msg.L("@Expected token '{0}' or '{1}'", listClose, sep)));
                    // Ignored characters after the argument were skipped, so "B ," and "B," both
                    // reach the separator here.
                    c = s[next];

					if (c == sep)
                    {
                        argFirst = next + 1;
                        continue;
                    }
                    if (c == listClose)
                        return new ArgList(tree, first, next + 1, children);
                    argFirst = next;
                }

                // Not found.
                return new ArgList(new ErrorInfo(tree, first, s.Length, Msg.L("@Unexpected end of string")));

            }

			/// <summary>
			/// 
			/// </summary>
			/// <param name="tree"></param>
			/// <param name="s"></param>
			/// <param name="first"></param>
			/// <param name="ndxEnd">	exclusive	</param>
			/// <param name="name"></param>
			/// <returns>null for sucess, error otherwise</returns>
			private static ErrorInfo parseName(Tree tree, String s, int first, out int ndxEnd, out String name)
			{
				// -1 marks that the end of the name has not been found yet.
				ndxEnd = -1;
				name = "";
				String ignoredChars = tree.Parser.m_ignoredChars;

				// Skip ignored chars. Skipping whitespace isn't strictly necessary because parse() skips whitespace at
				// the end of a token and at the start of a token extraction, but skipping it here makes the processing
				// below a little easier.
				int ndxChar0 = Text.Parsing.skipAnyOf(s, ignoredChars, first);

				// ..make sure the string didn't end (expected list or list end)
				if (ndxChar0 >= s.Length)
					return new ErrorInfo(tree, first, s.Length, Msg.L("@Did not find start token."));

				// .. when there's no following character, ndxChar0 is the end-of-text delimeter.
				if (ndxChar0 + 1 == s.Length)
					ndxEnd = s.Length;

				// ..eat char
				Char c = s[ndxChar0];

				// ..make sure the character is legal as the first
				if (!tree.Parser.m_nameTokens.isFirstChar(c))
					return new ErrorInfo(tree, first, ndxChar0 + 1, Msg.L("@Invalid character '{0}' in name.", c));

				// Scan name.
				var nameTokens = tree.Parser.m_nameTokens;
				ndxEnd = s.Length;
				// ndxEnd becomes the first non-name character, exclusive; for "RR (" starting at 0
				// it is 2.
				for (int i = ndxChar0 + 1; i < s.Length; i++)
				{
					c = s[i];
					if (!nameTokens.isNameChar(c))
					{
						ndxEnd = i;
						break;
					}
				}

				// .. check for a legal trailing char (and null)
				if (ndxEnd < 0)
				{
					Char listOpen = tree.Parser.m_openList;
					Char sep = tree.Parser.m_separator;
					return new ErrorInfo(tree, ndxChar0, s.Length,
						Msg.L("@Expected name to end on '{0}' or '{1}' or end-of-string.", listOpen, sep));
				}

                // ..return the name.
                name = s.Substring(ndxChar0, ndxEnd - ndxChar0);

                // Eat ignored chars before list open
                ndxEnd = Text.Parsing.skipAnyOf(s, ignoredChars, ndxEnd);
				// ndxEnd now points past trailing ignored characters, at the character that ends
				// the name, or at the string length.
				return null;
            }

			/// <summary>
			/// Extracts a node from the string starting at the index of the open-paren preceding the node.
			/// </summary>
			/// <param name="tree"></param>
			/// <param name="s"></param>
			/// <param name="first"></param>
			/// <param name="isRoot"></param>
			/// <returns></returns>
			public static Node parse(Tree tree, String s, int first, Boolean isRoot)
			{
				String name;
				int ndxParenOpen;
                ErrorInfo errInfo = parseName(tree, s, first, out ndxParenOpen, out name);
                if (errInfo != null)
					return errInfo;
                Char sep = tree.Parser.m_separator;
                Char listClose = tree.Parser.m_closeList;
                Char listOpen = tree.Parser.m_openList;

                // '\0' stands for end of string so the checks below treat it like a terminator.
                Char nameEndChar = ndxParenOpen < s.Length ? s[ndxParenOpen] : '\0';

				// leaf node
				if (nameEndChar == sep || nameEndChar == listClose ||nameEndChar == '\0')
					return new Node(tree, name, first, ndxParenOpen);

				// interior node, *or* argless function call with parens? either way, we want the stuff between the parens.
				if (nameEndChar == listOpen)
				{
					// Arguments are parsed starting just past the open delimiter.
					ArgList args = parseArguments(tree, s, ndxParenOpen + 1);
					if (args is ArgList.ErrorInfo)
						return ((ArgList.ErrorInfo)args).ErrInfo;

					// Migth have been passed parens for a function w/o args. (e.g. n_horizontalPaperLenRange()
					if (isRoot)
						return new Node(name, tree, first, args.m_end, args);

					// Otherwise, throw it away and just use a named node.
					//	Could have used default args but let's not spew objects for that. Besides at the moment we don't need them.
					return new Node(first, name, args);
				}

				// Unexpected character.
				return new ErrorInfo(tree, first, ndxParenOpen, Msg.L("@Unexpected token '{0}'", nameEndChar));
			}

			// An error was detected while parsing.
            public class ErrorInfo : Node
            {
                private readonly Msg m_msg;

                public ErrorInfo(Tree tree, int first, int ndxError, Msg msg)
                    : base(tree, "error", first, ndxError)
                {
                    m_msg = msg;
					// Construction throws, so with the default parser no error node ever reaches
					// the caller.
					if (tree.Parser.m_throwOnError)
						throw new ContentError();
                }

                /// <summary>
                /// Builds the message with the text up to the error point, then the rest indented
                /// by blanks, so the tail lines up under where the error occurred.
                /// </summary>
                public virtual Msg.MsgList ErrInfo
                {
                    get
                    {
						Msg.MsgList msg = new Msg.MsgList();
						Msg me = Msg.L("@Error parsing '{0}'", Tree.RootString.Substring(First, End - First));
						msg.add(me);
                        msg.add(m_msg);
                        String head = Tree.RootString.Substring(0, End);
                        String tail = Tree.RootString.Substring(End);
                        String blankHead = new String(' ', head.Length);
						me = Msg.L("@Head: '{0}'", head);
						msg.add(me);
                        me = Msg.L("@Tail: '{0}'", blankHead + tail);
						msg.add(me);
						return msg;
                    }
                }
            }

			// Information about a list of arguments
			public class ArgList : Node
			{
				public List<Node> ListItems { get { return m_listItems; } }

				// the extracted stuff
				private readonly List<Node> m_listItems = new List<Node>();

				public ArgList(Tree tree, int first, int end)
					: base(tree, "(args)", first, end)
				{
				}

				public ArgList(Tree tree, int first, int end, List<Node> children)
					: base(tree, "(args)", first, end, children)
				{
					m_listItems.AddRange(children);
				}

                public ArgList(ArgList src)
                    : base(src)
                {
                    m_listItems.AddRange(src.m_listItems);
                }

                /// <summary>
                /// Turns a node-level error into an argument list covering the same span and
                /// children.
                /// </summary>
                public ArgList(Node.ErrorInfo info)
                    : this(info.Tree, info.First, info.End, new List<Node>(info.Children))
                {
                }

                // Error arg list.
                public new class ErrorInfo : ArgList
                {
                    private readonly Node.ErrorInfo m_info;

                    public Node.ErrorInfo ErrInfo { get { return m_info; } }

                    public Msg.MsgList ErrInfoMsg
                    {
                        get { return m_info.ErrInfo; }
                    }

                    public ErrorInfo(Node.ErrorInfo info)
                        : base(info)
                    {
                        m_info = info;
                    }
                }
			}
		}

		// Parse the root node.
		public class Tree : BasicTree<Node>
		{
			private readonly NamedListParser m_parser;
			private readonly String m_s;
			private int m_pos0;
			private Node m_root;

			public NamedListParser Parser { get { return m_parser; } }

			public String RootString { get { return m_s;} }

			public int First { get { return Root.First; } }

			public int End { get { return Root.End; } }

			public String Tail { get { return m_s.Substring(End); } }

			public String Name(int first, int end)
			{
				return m_s.Substring(first, end - first);
			}
			
			public Tree(NamedListParser parser, String s)
			{
				m_parser = parser;
				m_s = s;
			}

			/// <summary>
			/// Error trees carry no root, so First, End and Tail must not be read from them.
			/// </summary>
			public static Tree parse(NamedListParser parser, String s, int pos0)
			{
				Tree tree = new Tree(parser, s);
				Node root = Node.parse(tree, s, pos0, true);
				if (root is Node.ErrorInfo)
					return new ErrorInfo((Node.ErrorInfo)root, parser, s);

				// Set the root
				tree.m_root = root;
				tree.m_pos0 = pos0;
				return tree;
			}

			public override Node Root
			{
				get { return m_root; }
			}

			public class ErrorInfo : Tree
			{
				private Node.ErrorInfo m_info;

				public Msg.MsgList ErrInfo { get { return m_info.ErrInfo; } }

				public ErrorInfo(Node.ErrorInfo info, NamedListParser parser, String s)
					: base(parser, s)
				{
					m_info = info;
				}
			}
		}
	}

	public class NamedListParserTest
	{
		/// <summary>
		/// Nested input with whitespace around every token exercises skipping between names,
		/// delimiters and separators.
		/// </summary>
		private String sTest = "  RR  (  RR  (  Single  ,  Int16  ) ,  Int32 ) ";

		public void run()
		{
			NamedListParser parser = new NamedListParser();
			NamedListParser.Tree tree = parser.parse(sTest, 0);
			NamedListParser.Tree.ErrorInfo err = tree as NamedListParser.Tree.ErrorInfo;
			if (err != null)
				return;
			TreeWalker<NamedListParser.Node> walker = new TreeWalker<NamedListParser.Node>(tree);
			walker.walk_dumpXml(null);
		}
	}
}
