using Misc.Diagnostics;
using Misc.Exceptions;
using System.Collections.Generic;

namespace Misc.Graph.Tree
{
   public abstract class BidirectionalTreeNode<T> : TreeNode<T> where T : BidirectionalTreeNode<T>
   {
      #region Actions

      /// <summary>
      /// Gets the path of this node from the root, separated little dots,
      /// surrouded by brackets[].
      /// </summary>
      public override string Path
      {
         get
         {
            int nSteps = 0;

            // Each ancestor is prefixed as Name[InstanceID]., so the node itself carries no id: a
            // root "a" with id 1 over child "b" gives "a[1].b".
            string path = Name;
            BidirectionalTreeNode<T> node = Parent;
            while (node != null)
            {
               path = string.Format( "{0}[{1}].{2}", node.Name, ((IHasInstanceID)node).InstanceID, path );
               node = node.Parent;
               ++nSteps;
               // Stops a cyclic or overly deep parent chain from looping forever.
               if( nSteps > MaxNestingLevel ) throw new NestingLevelTooDeepException(nSteps,MaxNestingLevel);
            }

            return path;
         }
      }

      /// <summary>
      /// Returns a list of nodes ( in order) from current node to the root including it,
      /// </summary>
      public List<T> NodeToRootPath
      {
         get
         {
            int nSteps = 0;
            List<T> nodePath = new List<T>();
            T node = (T)this;
            // The root itself is never added, so calling this on the root gives an empty list.
            while (node!=null && !node.IsRoot)
            {
               nodePath.Add( node );
               node = node.Parent;
               ++nSteps;
               if( nSteps > MaxNestingLevel ) throw new NestingLevelTooDeepException(nSteps,MaxNestingLevel);
            }
            return nodePath;
         }
      }

      /// <summary>
      /// Finds the number of levels from this node to the root
      /// </summary>
      public int findRootDistance()
      {
         BidirectionalTreeNode<T> node = this;
         int distance = 0;
         // Unlike the other walks, this has no depth limit and no null check, so a cycle loops
         // forever and a missing parent before a root throws.
         while( !node.IsRoot )
         {
            node = (BidirectionalTreeNode<T>)node.Parent;
            ++distance;
         }
         return distance;
      }

      #endregion

      public abstract T Parent { get; }
   }
}
