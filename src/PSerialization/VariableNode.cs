/*
 * Wraps one variable in a tree of inspected values: either a member read from a parent object
 * (first constructor) or a root value wrapped in a RootVar with no parent (second constructor).
 * Value and type properties pass straight through to the wrapped variable. Leaf status comes from
 * the variable's kind and actual type. Path is built by walking up the parent chain.
 */
using System;
using System.Collections.Generic;

using Misc.Graph.Tree;

namespace PSerialization
{
   /// <summary>
   /// Tree node representing a variable.
   /// </summary> 
   public abstract class VariableNode<T>
      : BidirectionalTreeNode<VariableNode<T> >
      where T : VariableNode<T>
   {
      /// <summary>
      /// Marks the node type a VariableTree starts from.
      /// </summary>
      public interface IRootNode
      {
      }

      #region [  < ITreeNode Goodies >  ]
      private readonly Tree<VariableNode<T>> m_tree;
      public override Tree<VariableNode<T> > Tree
      {
         get{  return m_tree;  }
      }

      /// <summary>
      /// Is this node a leaf?
      /// </summary>
      internal bool? CachedIsLeaf { get; set; }
      #endregion

      // ====================

      private readonly VariableMember.Scalar m_variable;
      protected internal VariableMember.Scalar Variable
      {
         get{  return m_variable;  }
      }

      private string m_name;

      private readonly List<T> m_nameSiblings = new List<T>();

      public IEnumerable<T> NameSiblings
      {
         get { return m_nameSiblings; }
      }

      public override string Name
      {
         get { return m_name; }
      }

      /// <summary>
      /// Returns false only when asked to add the node itself. Any other node, including one
      /// already in the list, is appended again.
      /// </summary>
      public bool addNameSibling(T nameSibling)
      {
         // Don't call Equals()!!
         if(Object.ReferenceEquals(this, nameSibling)){
            return false;
         }
         m_nameSiblings.Add(nameSibling);
         return true;
      }

      // ================
      // Convenience fns:

      public Object Value
      {
         get{  return Variable.getValue();  }
      }
      public Type DeclaredType
      {
         get{  return m_variable.DeclaredType;  }
      }
      public Type ActualType
      {
         get{  return m_variable.ActualType;  }
      }
      public int InheritanceLevel
      {
         get{  return m_variable.InheritanceLevel;  }
      }

      private readonly VariableNode<T> m_parent;

      public override VariableNode<T> Parent
      {
         get{  return m_parent;  }
      }

      public override String ToString()
      {
         return this.Variable.ToString();
      }

      #region [  < Ctors > ]
      /// <summary>
      /// Initialize a node for inspection.
      /// </summary>
      /// <param name="variable"></param>
      protected VariableNode(
         Tree<VariableNode<T> > tree,
         VariableMember.Scalar variable,
         VariableNode<T> parent
         )
      {
         this.m_tree = tree;
         m_variable = variable;
         this.m_parent = parent;
         // Member variables take the member's name; variables without a Member fall back to the
         // variable's own Name.
         m_name = variable.Member != null ? variable.Member.Name : variable.Name;

         if (Selmerix.Controls.ProgressBarManager._IsAnyTaskAlive && m_name == "_InspectionName1")
          {
              Selmerix.Controls.ProgressBarManager.Report(Selmerix.Controls.CodeLocation.VariableNode);
          }
      }

      protected VariableNode(
         Tree<VariableNode<T> > tree,
         Object root,
         Type declaredRootType,
         string name
         )
      {
         // The numbers match the positions of tree and declaredRootType in the parameter list.
         // root is not checked, so a null root value is accepted.
         Misc.Diagnostics.ArgumentCheck.FailOnNullR(0, tree);
         Misc.Diagnostics.ArgumentCheck.FailOnNullR(2, declaredRootType);

         this.m_tree = tree;

         m_variable = new VariableMember.RootVar(root,declaredRootType);

         m_parent = null;
         this.m_name = name;
      }
      #endregion

      public override bool IsRoot
      {
         // Root status depends on the wrapped variable being a RootVar, not on Parent being null.
         get { return Variable is VariableMember.RootVar; }
      }

      private  static bool isLeaf(VariableMember.Scalar var)
      {
         // A proxy member decides leaf status itself, before any value is read.
         if(var is VariableMember.ProxyMember){
            return ((VariableMember.ProxyMember)var).IsLeaf;
         }
         // A member whose current value is null is a leaf, since there is nothing below it.
         // Variables without an Owner skip this check and are judged only by ActualType.
         if(var.Owner != null){
            var value = var.getValue();
            if(value == null){
               return true;
            }
         }
         var actualType = var.ActualType;
         if(actualType.IsPrimitive){
            return true;
         }
         if(actualType == typeof(String)){
            return true;
         }
         return false;
      }

      public override bool IsLeaf
      {
         get { return isLeaf(Variable); }
      }

      public virtual string Description
      {
         // Gives the declaring type's name and the variable name joined by a bar, for example
         // "Point|X".
         get { return Variable.Info.DeclaringType.Name + "|" + Variable.Name; }
      }

      public virtual string FullName
      {
         get { return Name; }
      }

      public override string Path
      {
         get
         {
            // The node's own FullName comes first, and each ancestor's Name is prepended with a
            // dot. For example, root "cfg", then "Items", then "Count" gives "cfg.Items.Count".
            VariableNode<T> node = this;
            string res = node.FullName;
            node = node.Parent;
            while(node != null){
               // Ancestors add their plain Name, not their FullName, so a subclass override of
               // FullName shows only in the last segment.
               res = node.Name + "." + res;
               node = node.Parent;
            }
            return res;
         }
      }
   }
}
