using System.Text;

using Misc.Diagnostics;
using Misc.Text;
using Misc.Exceptions;

namespace Misc.Graph.Tree
{
  /// <summary>
  /// Recursive depth-first walks. Very deep trees can overflow the stack.
  /// </summary>
  public class TreeWalker<T> where T : TreeNode<T>
  {
    public enum Task
    {
      Show,
    }

    private readonly Tree<T> m_tree;
    protected Tree<T> _Tree { get { return m_tree; } }


    public TreeWalker(Tree<T> tree)
    {
      m_tree = tree;
    }

    /// <param name="process">Delegates to be called on TreeNodes while walking the Tree</param>
    /// <param name="args">Extra paramters for the delagates</param>
    public delegate TRet Process<TRet, TArg>(int level, T node, params TArg[] args);


    public class Processor<TRet, TArg>
    {
      private readonly Process<TRet, TArg> m_process;
      private readonly TArg[] m_args;

      public Processor(Process<TRet, TArg> process, params TArg[] args)
      {
        m_process = process;
        m_args = args;
      }

      public TRet process(int level, T node)
      {
        return m_process(level, node, m_args);
      }
    }


    /// <summary>
    /// The pre processor runs on a node before its children. The post processor runs after them.
    /// Opening and closing XML tags depend on this order.
    /// </summary>
    protected virtual void walk<TRetPre, TArgPre, TRetPost, TArgPost>(int level, T node, Processor<TRetPre, TArgPre> processPre, Processor<TRetPost, TArgPost> processPost)
    {
      processPre.process(level, node);

      foreach (T childNode in node.Children)
      {
        walk(level + 1, childNode, processPre, processPost);
      }

      processPost.process(level, node);
    }


    protected virtual void walkPre<TRet, TArg>(int level, T node, Processor<TRet, TArg> processPre)
    {
      processPre.process(level, node);

      foreach (T childNode in node.Children)
      {
        walkPre(level + 1, childNode, processPre);
      }
    }

    protected virtual void walkPost<TRet, TArg>(int level, T node, Processor<TRet, TArg> processPost)
    {
      foreach (T childNode in node.Children)
      {
        walkPost(level + 1, childNode, processPost);
      }

      processPost.process(level, node);
    }

    public class Show
    {
      public delegate void ShowLine(string line);
      /// <summary>
      /// Does nothing. It serves as a no-op line sink for the dump walks.
      /// </summary>
      public static void dump(string line)
      {
      }


      #region GetLeafValue

      public delegate string GetLeafValue(T node);

      #endregion GetLeafValue


      private readonly Mode m_mode;
      private readonly GetLeafValue m_getLeafValue;


      private readonly ShowLine m_showLine;

      public enum Mode
      {
        Path, 
        Xml,
      }

      public Show(ShowLine showLine, Mode mode, GetLeafValue getLeafValue) :
        this(showLine, 4, mode, getLeafValue)
      {
      }

      /// <summary>
      /// The default of 4 is always overwritten by the constructor.
      /// </summary>
      private readonly int m_indentSize = 4;

      private StringBuilder m_sb = new StringBuilder();

      public Show(ShowLine showLine, int indentSize, Mode mode, GetLeafValue getLeafValue)
      {
        ArgumentCheck.FailOnNullR(0, showLine);
        m_showLine = showLine;
        m_indentSize = indentSize;

        m_mode = mode;

        m_getLeafValue = getLeafValue;
      }

      public Show(ShowLine showLine, Mode mode) :
        this(showLine, mode, null)
      {
      }

      public object show(int level, T node, params object[] args)
      {
        // The indent is level times the indent size. For example, level 2 with size 4 gives 8
        // spaces.
        string sIndent = new string(' ', level * m_indentSize);

        switch (m_mode)
        {
          case Mode.Path:
            {
              m_showLine(string.Format("{0}{1}", sIndent, node.Path));
              break;
            }

          case Mode.Xml:
            {
              // The builder is reused for every node, so it is cleared before each use. This makes
              // the object unsafe to share between threads.
              m_sb.Length = 0;
              node.getXmlNameAndAttributes( m_sb, true);

              string nameAndAttrs = m_sb.ToString();

              if (node.IsEmpty)
              {
                m_showLine(string.Format("{0}<{1}/>", sIndent, nameAndAttrs));
              }
              else
                if (!node.IsLeaf)
                {
                  m_showLine(string.Format("{0}<{1}>", sIndent, nameAndAttrs));
                }
                else
                {
                  // The leaf-value delegate is needed only for XML leaves. A missing delegate
                  // throws only when a leaf is reached.
                  if (m_getLeafValue == null)
                  {
                    throw new InvalidStateException("The getLeafValue delegate must be set to non-null for this tree");
                  }

                  m_showLine(string.Format("{0}<{1}>{2}</{1}>", sIndent, nameAndAttrs, m_getLeafValue(node)));
                }

              break;
            }

          default:
            {
              throw new IllegalDefaultCase(m_mode);
            }
        }

        return null;
      }

      public object showPost(int level, TreeNode<T> node, params object[] args)
      {
        string sIndent = new string(' ', level * m_indentSize);

        switch (m_mode)
        {
          case Mode.Path:
            {
              return null;
            }

          // Empty nodes and leaves are already closed on one line in show. Closing them again here
          // would produce duplicate tags.
          case Mode.Xml:
            {
              if (node.IsEmpty) { return null; }
              if (node.IsLeaf) { return null; }
              
              m_showLine(string.Format("{0}</{1}>", sIndent, node.XmlName));
              break;
            }

          default:
            {
              throw new IllegalDefaultCase(m_mode);
            }
        }

        return null;
      }

      public Processor<object, object> createProcessor()
      {
        return new Processor<object, object>(show);
      }

      public Processor<object, object> createProcessorPost()
      {
        return new Processor<object, object>(showPost);
      }
    }

    /// <remarks>
    /// This method walks the tree and perfoms some action on each node.
    /// The node is given level in tree, the node and a list of arguments.
    /// </remarks>
    public virtual void walk_show(Show.ShowLine showLine)
    {
      Show show = new Show(showLine, Show.Mode.Path);
      walkPre(0, m_tree.Root, show.createProcessor());
    }

    /// <remarks>
    /// This method walks the tree and perfoms some action on each node.
    /// The node is given level in tree, the node and a list of arguments.
    /// </remarks>
    public virtual void walk_showXml(Show.ShowLine showLine, Show.GetLeafValue getLeafValue)
    {
      Show show = new Show(showLine, Show.Mode.Xml, getLeafValue);
      walk(0, m_tree.Root, show.createProcessor(), show.createProcessorPost());
    }

    /// <remarks>
    /// This method walks the tree and perfoms some action on each node.
    /// The node is given level in tree, the node and a list of arguments.
    /// </remarks>
    public virtual void walk_showXml(Indent indent, Show.ShowLine showLine, Show.GetLeafValue getLeafValue)
    {
      Show show = new Show(showLine, indent.IndentSize, Show.Mode.Xml, getLeafValue);
      // Starts at the indent level of the given indent, so the output can be nested inside outer
      // text.
      walk(indent.IndentLevel, m_tree.Root, show.createProcessor(), show.createProcessorPost());
    }


    /// <remarks>
    /// This method walks the tree and perfoms some action on each node.
    /// The node is given level in tree, the node and a list of arguments.
    /// </remarks>
    public virtual void walk_showXml(Indent indent, T childNode, Show.ShowLine showLine, Show.GetLeafValue getLeafValue)
    {
      Show show = new Show(showLine, indent.IndentSize, Show.Mode.Xml, getLeafValue);
      walk(indent.IndentLevel, childNode, show.createProcessor(), show.createProcessorPost());
    }

    /// <remarks>
    /// This method walks the tree and perfoms some action on each node.
    /// The node is given level in tree, the node and a list of arguments.
    /// </remarks>
    public void walk_dump()
    {
      walk_show(Show.dump);
    }

    /// <remarks>
    /// This method walks the tree and perfoms some action on each node.
    /// The node is given level in tree, the node and a list of arguments.
    /// </remarks>
    public void walk_dumpXml(Show.GetLeafValue getLeafValue)
    {
      walk_showXml(Show.dump, getLeafValue);
    }
  }
}
