/*
 * Provides the shared base for tree nodes that keep only parent-to-child links. Each node owns a
 * list of children, and subclasses supply its name, XML name, tree, root and leaf state and path.
 * Children are added through addChild and addChildren and searched with predicates.
 * getXmlNameAndAttributes writes the node's XML name followed by its attributes into a caller's
 * StringBuilder. Every instance takes a numeric ID at construction, exposed only through
 * IHasInstanceID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Reflection;
using Misc.Xml;

namespace Misc.Graph.Tree
{
   /// <summary>
   /// Base class for a general unidirectional tree graph.  
   /// 
   /// This tree type has parent to child links, but no child to parent links.
   /// </summary>
   /// <typeparam name="T">The inheriting node type.</typeparam>
   public abstract class TreeNode<T> : IHasInstanceID where T : TreeNode<T>
   {
      #region protected info access

      /// <summary>
      /// ChildCount, the find methods and the add methods use this list directly, not the
      /// overridable Children or ChildList.
      /// </summary>
      private readonly List<T> m_children = new List<T>();

      #endregion

      #region Representation

      public abstract String Name { get; }
      public abstract String XmlName { get; }

      public abstract bool SupportsAttributes { get; }

      public abstract Tree<T> Tree { get; }
      public abstract bool IsRoot { get; }
      public abstract bool IsLeaf { get; }
      protected abstract bool IsLeafEmpty { get; }

      /// <summary>
      /// Gets the path of this node from the root, separated little dots,
      /// surrounded by brackets[].
      /// </summary>
      public abstract String Path { get; }

      public int ChildCount { [DebuggerStepThrough]get { return m_children.Count; } }

      public virtual List<XmlAttribute> XmlAttributes
      {
         // Throws unless a subclass overrides it; getXmlNameAndAttributes reads it only after
         // SupportsAttributes returns true.
         [DebuggerStepThrough]get{throw new NotSupportedException(string.Format("Attributes are not supported for type {0}",Reflection.Reflection.Name.get(GetType())));}
      }

      /// <summary>
      /// Appends the XML name, then for each attribute a space and name="value". For a node named
      /// item with attribute id 7 this gives item id="7", and no angle brackets are written.
      /// </summary>
      public void getXmlNameAndAttributes(StringBuilder sb,bool xmlMode)
      {
         sb.Append( XmlName );

         if (!SupportsAttributes) return;

         for (int a = 0; a < XmlAttributes.Count; a++)
         {
            XmlAttribute attribute = XmlAttributes[a];

            string name = attribute.Name;

            sb.Append(" "+name  + "=\"" );      
            
            // In xmlMode the value is escaped over its full length by
            // XmlEntity.stringToXmlContent; otherwise it is copied as is.
            if(xmlMode)
            {
               XmlEntity.stringToXmlContent(attribute.Value,0,attribute.Value.Length,sb);
            }
            else
            {
               sb.Append( attribute.Value );
            }
            sb.Append('"');
         }
      }

      #endregion

      #region children methods

      public virtual IEnumerable<T> Children { [DebuggerStepThrough]get { return m_children; } }
      protected virtual List<T> ChildList { [DebuggerStepThrough]get { return m_children; } }

      public List<T> findChildren(Predicate<T> select)
      {
         List<T> results = new List<T>();
         foreach (T child in m_children)
         {
            if (select(child)) results.Add(child);
         }
         return results;
      }

      /// <summary>
      /// Requires exactly one match: two or more matches and zero matches each throw
      /// AssertionFailedException, with different messages.
      /// </summary>
      public T findExistingAndUniqueChild(Predicate<T> select)
      {
         List<T> found = findChildren(select);
         if (found.Count > 1) throw new AssertionFailedException("Selection is not unique.");
         if (found.Count <= 0) throw new AssertionFailedException("Selection is not present in list.");
         return found[0];
      }

      public virtual void addChild(T child)
      {
         m_children.Add(child);
      }

      public virtual void addChildren(IEnumerable<T> children)
      {
         // New children go after the existing ones in enumeration order, and duplicates are not
         // checked.
         m_children.AddRange(children);
      }

      #endregion

      /// <summary>
      /// A leaf's emptiness is decided by the subclass through IsLeafEmpty; any other node is empty
      /// only when it has no children.
      /// </summary>
      public bool IsEmpty
      {
         [DebuggerStepThrough]get
         {
            if (IsLeaf)
            {
               return IsLeafEmpty;
            }
            else
            {
               return ChildCount == 0;
            }
         }
      }

      public virtual string Info { [DebuggerStepThrough]get { return this.Path; } }

      /// <summary>
      /// Depth limit used by the parent walks in BidirectionalTreeNode, which throw
      /// NestingLevelTooDeepException once the step count passes it.
      /// </summary>
      public virtual int MaxNestingLevel { [DebuggerStepThrough]get { return 100; } }

      /// <summary>
      /// Being static in a generic class, each closed type TreeNode&lt;X&gt; has its own counter,
      /// so IDs are distinct within one node type.
      /// </summary>
      private static int nextID;
      private readonly int m_id = getNextID();

      private static int getNextID()
      {
         // Interlocked.Increment gives concurrent constructions distinct values, and the first
         // node of a type gets 1.
         return Interlocked.Increment(ref nextID);
      }

      int IHasInstanceID.InstanceID { [DebuggerStepThrough]get { return m_id; } }
   }
}
