/*
 * Keeps an undo/redo history of DiffContext objects in one list with a cursor, m_ndxUndoEnd.
 * Contexts before the cursor can be undone, and those from the cursor onward can be redone.
 * Changes are collected in a candidate context opened by BeginContext. EndContext drops any redo
 * contexts and appends the candidate if it recorded anything. BeginInit opens a candidate and
 * EndInit clears the whole history.
 */
using System;
using System.Collections.Generic;
using Misc.Delegates;
using Misc.Text;

namespace SmartPropertyGridExtendedLib
{
    class DiffManager
    {
        List<DiffContext> m_contexts = new List<DiffContext>();
        DiffContext m_candidateContext;
        int m_ndxUndoEnd;
        public void Reset()
        {
            m_contexts.Clear();
            m_ndxUndoEnd = 0;
        }
        public void BeginContext()
        {
            m_candidateContext = new DiffContext();
        }
        /// <summary>
        /// An empty candidate is discarded and the redo contexts stay intact. Example: three
        /// contexts with the cursor at 1 lose the last two, then the candidate is appended and the
        /// cursor becomes 2. Calling this before any BeginContext throws NullReferenceException.
        /// </summary>
        public void EndContext()
        {
            if (m_candidateContext.Count == 0)
                return;
            while (NumRedoContexts > 0)
            {
                PopContext();
            }
            PushContext( m_candidateContext );

            if (Environment.SeriesV.PropertyGrid.UndoContextTracing.On)
                Show();
        }
        public void BeginInit()
        {
            m_candidateContext = new DiffContext();
        }
        public void EndInit()
        {
            Reset();
        }
        private void PushContext(DiffContext context)
        {
            m_contexts.Add(context);
            m_ndxUndoEnd = m_contexts.Count;
        }
        /// <summary>
        /// Pulls the cursor back if it pointed past the shortened list.
        /// </summary>
        private void PopContext()
        {
            m_contexts.RemoveAt(m_contexts.Count - 1);
            if (m_ndxUndoEnd > m_contexts.Count)
                m_ndxUndoEnd = m_contexts.Count;
        }
        public int NumUndoContexts { get { return m_ndxUndoEnd; } }
        public int NumRedoContexts { get { return m_contexts.Count - m_ndxUndoEnd; } }
        public DiffContext CurrentContext { get { return m_candidateContext; } }

        /// <summary>
        /// Undoes the context just before the cursor, then moves the cursor back by one. With the
        /// cursor at 0 it reports NoMoreContexts.
        /// </summary>
        public UndoRedoResult Undo(DiffUndo undo)
        {
            if (m_ndxUndoEnd == 0)
                return UndoRedoResult.NoMoreContexts;
            var ret = m_contexts[m_ndxUndoEnd - 1].Undo(undo);
            --m_ndxUndoEnd;
            return ret;
        }
        /// <summary>
        /// Redoes the context at the cursor, then moves the cursor forward by one.
        /// </summary>
        public UndoRedoResult Redo(DiffUndo undo)
        {
            if (NumRedoContexts == 0)
                return UndoRedoResult.NoMoreContexts;
            var ret = m_contexts[m_ndxUndoEnd].Redo(undo);
            ++m_ndxUndoEnd;
            return ret;
        }
        /// <summary>
        /// The undo end mark is written before the context at the cursor, or after all contexts
        /// when every one of them can be undone.
        /// </summary>
        public void Show(Indent indent, RecursiveLineWriterEx wr)
        {
            for( var ndx = 0; ndx < m_contexts.Count; ++ndx )
            {
                if (ndx == m_ndxUndoEnd)
                    wr(indent, "-- undo end mark --");
                wr(indent, "Context {0}", ndx);
                m_contexts[ndx].Show(indent.ChildIndent, wr);
            }
            if (m_contexts.Count == m_ndxUndoEnd)
                wr(indent, "-- undo end mark --");
        }
        public void Show()
        {
            Show(new Indent(4).ChildIndent, (indent, fmt, args) => string.Format(fmt, args));
        }
    }
}
