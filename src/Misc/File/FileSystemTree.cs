/*
 * Builds a WinForms TreeNode hierarchy that mirrors a directory on disk, and later finds the node
 * for a path in a TreeView holding that hierarchy. The constructor recurses through getChildren
 * and processFolders, one level per subdirectory. It adds files as leaves when asked to, and
 * records in m_maxLevel the deepest level that produced nodes. findNodeInTree uses that depth to
 * reject paths too deep to be in the tree. It then matches the path's components below the root,
 * one tree level at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Misc.File
{
    public class FileSystemTree
    {
        private TreeNode rootNode;
        public TreeNode getRoot(){return rootNode;}
        /// <summary>
        /// Deepest recursion level whose directory yielded at least one node; it only grows during
        /// construction.
        /// </summary>
        int m_maxLevel;
        private bool addFiles;
        public FileSystemTree(string sRoot, bool addFiles)
        {
            m_maxLevel = 0;
            this.addFiles = addFiles;
            TreeNode[] rgChildren = getChildren(sRoot, 0);
            this.rootNode = new TreeNode(sRoot, rgChildren);
        }

        private string toStr(string[] s)
        {
            if(s.Length == 0)
                return "[]";
            string str = "[";
            for(int i = 0; i < s.Length - 1; i++)
                str += "'" + s[i] + "', ";
            str += "'" + s[s.Length - 1] + "']";
            return str;
        }

        private TreeNode processFile(string sFile)
        {            
            string s = System.IO.Path.GetFileName(sFile);
            return new TreeNode(s);
        }

        private void processFolder(string sFolder)
        {
        }


        private TreeNode[] getChildren(string sParent, int level)
        {
            // Null, unlike an empty array, tells processFolders to leave this folder out of the
            // tree entirely. This happens for a missing or unreadable folder, while an empty
            // readable folder still gets a node.
            if(!Directory.Exists(sParent))
                return null;
            string[] rgFolders;
            string[] rgFiles;
            try { 
                rgFolders = Directory.GetDirectories(sParent);
                rgFiles = Directory.GetFiles(sParent);
            } catch(System.UnauthorizedAccessException){
                return null;
            }
            List<TreeNode> rgNodes = new List<TreeNode>();
            TreeNode tnTemp;
            foreach(string s in rgFolders)
            {
                tnTemp = processFolders(s, level);
                if(tnTemp != null)
                    rgNodes.Add(tnTemp);
            }
            if (addFiles)
            {
                foreach (string s in rgFiles)
                {
                    tnTemp = processFile(s);
                    if (tnTemp != null)
                    {
                        rgNodes.Add(tnTemp);
                        // Files get image index 1; folder nodes leave it unset.
                        tnTemp.ImageIndex = 1;
                    }
                }
            }
            // Nodes built at recursion level L sit at tree depth L + 1, so the deepest node is at
            // m_maxLevel + 1, which is the bound findNodeInTree checks.
            if(rgNodes.Count > 0 && m_maxLevel < level)
                m_maxLevel = level;
            return rgNodes.ToArray();
        }

        private TreeNode processFolders(string sParent, int level)
        {
            string s = System.IO.Path.GetFileName(sParent);
            TreeNode[] rgti = getChildren(sParent, level + 1);
            if (rgti == null)
                return null;
            return new TreeNode(s, rgti);
        }

        public TreeNode findNodeInTree(TreeView tv, string sPathToFind, bool findExactMatch)
        {           
            string vol1;
            string[] comps1;
            string filename1;
            PathHelper.split(sPathToFind, out vol1, out comps1, out filename1);

            string rootText = tv.Nodes[0].Text;
            string vol2;
            string[] comps2;
            string filename2;
            PathHelper.split(rootText, out vol2, out comps2, out filename2);

            int len2 = comps2.Length;
            int len1 = comps1.Length;
            // Rejects a path with more components below the root than m_maxLevel + 1 before any tree
            // walk. For example, with 2 root components, 5 path components and m_maxLevel 1, 3 > 2
            // gives null.
            if (findExactMatch && (len1 - len2) > m_maxLevel + 1)
                return null;


            // If the lengths are the same, there is no way to compare except for an exact match!
            if (len1 == len2)
            {
                // With equal component counts, only the exact, case-sensitive string of the root
                // text matches.
                if (sPathToFind != rootText)
                    return null;
                else
                    return tv.Nodes[0];
            }

            // Now compare the volume and the leading components of each array
            StringComparer comp = StringComparer.InvariantCultureIgnoreCase;
            int result;                        
            result = comp.Compare(vol1, vol2);
            if (result != 0)
                return null;

            //not good if the sub-path is too short
            if (comps1.Length < comps2.Length)
                return null;

            bool eq = true;
            int n;
            for (n = 0; n < comps2.Length; n++)
            {
                result = comp.Compare(comps2[n], comps1[n]);
                if(result != 0){
                    eq = false;
                    break;
                }
            }
            if(!eq)
                return null;



            int lenMatch = comps2.Length;
            int lenThisPath = comps1.Length;

            // One slot per component below the root; each found child index is stored at its depth
            // offset.
            int[] idx = new int[lenThisPath-lenMatch+1];
            TreeNode tn = tv.Nodes[0];
            idx[0] = 0;
            int l = lenMatch;
            while (l < lenThisPath)
            {
                string sFind = comps1[l];
                bool bFound = false;
                for (int i = 0; i < tn.Nodes.Count; i++)
                {
                    result = comp.Compare(sFind, tn.Nodes[i].Text);
                    if (result == 0)
                    {
                        idx[l - lenMatch] = i;
                        tn = tn.Nodes[i];
                        // tn.Level is the node's depth under the root, so after descending to
                        // depth k the next component read is comps1[lenMatch + k]. With 2 root
                        // components, a match at depth 1 moves l from 2 to 3.
                        l = tn.Level + lenMatch;
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    // A missing component ends the walk: a loose search returns the deepest node
                    // matched so far, and an exact one returns null.
                    if (!findExactMatch)
                        return tn;
                    else
                        return null;
                }
            }

            return tn;
        }
    }
}
