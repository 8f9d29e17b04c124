/*
 * Groups the DiffInfo entries of one change so they can be shown together and undone or redone as
 * a unit through a DiffUndo. Restore writes each entry's value for the chosen direction. Only when
 * all entries read back as restored does it run the post-restore step on each and report success.
 */
using System;
using Misc.Text;
using Misc.Delegates;
using System.Collections.Generic;

namespace SmartPropertyGridExtendedLib
{
    internal class DiffContext
    {
        private List<DiffInfo> m_infos = new List<DiffInfo>();

        public void Add(DiffInfo info)
        {
            m_infos.Add(info);
        }

        public int Count
        {
            get
            {
                return m_infos.Count;
            }
        }

        /// <summary>
        /// Each entry is written one indent level deeper than indent.
        /// </summary>
        public void Show(Indent indent, RecursiveLineWriterEx wr)
        {
            for (int i = 0; i < m_infos.Count; i++)
                m_infos[i].Show(indent.ChildIndent, wr);
        }

        // Try restore all in context and return success indicator
        public UndoRedoResult Undo(DiffUndo undo)
        {
            return Restore(undo, UndoRedo.Undo);
        }
        // Try restore all in context and return success indicator
        public UndoRedoResult Redo(DiffUndo undo)
        {
            return Restore(undo, UndoRedo.Redo);
        }
        // Try restore all in context and return success indicator
        private UndoRedoResult Restore(DiffUndo undo, UndoRedo undoRedo)
        {
            int count = 0;
            for (int i = m_infos.Count; i > 0; i--)
            {
                foreach (DiffInfo info in m_infos)
                {
                    DiffUndo.ValueRestoreResult res = undo.Restore(info, undoRedo);
                    
                    if (res == DiffUndo.ValueRestoreResult.Error)
                        return UndoRedoResult.Error;

                    count = 0;
                    foreach (DiffInfo inf in m_infos)
                    {
                        if (undo.IsRestored(inf, undoRedo))
                            count++;
                    }

                    if (count == m_infos.Count)
                    {   //  All restored

                        //  Post restore
                        foreach (DiffInfo inf in m_infos)
                            undo.ProcessPostRestore(inf, undoRedo);
                        
                        //  Report Success
                        return UndoRedoResult.Restored;
                    }
                }
            }

            if (count == 0)
                return UndoRedoResult.NotRestored;
            else
                return UndoRedoResult.PartiallyRestored;
        }
    }
}
