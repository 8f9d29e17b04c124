using System.Collections.Generic;

namespace Misc.Undo
{
	/// <summary>
	/// The undo/redo history of a screen: a list of its states, read from the screen by
	/// GetStateFromGUI. Push records the screen's state after a change; between Begin/End of an
	/// undo or redo the screen is being set back, and its changes are not recorded.
	/// </summary>
	public abstract class HistoryBase
	{
		private readonly List<HistoryItemBase> m_items = new List<HistoryItemBase>();
		private int m_index = -1;
		private bool m_restoring;

		protected abstract HistoryItemBase GetStateFromGUI();

		/// <summary>Forgets the history; the screen's state now is the original one.</summary>
		public void Clear()
		{
			m_items.Clear();
			m_items.Add(GetStateFromGUI());
			m_index = 0;
		}

		public void Push()
		{
			if (m_restoring) return;
			HistoryItemBase state = GetStateFromGUI();
			if (state == _Current) return;
			m_items.RemoveRange(m_index + 1, m_items.Count - m_index - 1);
			m_items.Add(state);
			m_index++;
		}

		public HistoryItemBase _Current { get { return m_items[m_index]; } }
		public HistoryItemBase _OriginalState { get { return m_items[0]; } }
		public bool _CanUndo { get { return m_index > 0; } }
		public bool _CanRedo { get { return m_index < m_items.Count - 1; } }

		public HistoryItemBase GetNextUndoState() { return m_items[m_index - 1]; }
		public HistoryItemBase GetNextRedoState() { return m_items[m_index + 1]; }
		public HistoryItemBase Undo() { return m_items[--m_index]; }
		public HistoryItemBase Redo() { return m_items[++m_index]; }

		public void BeginUndo() { m_restoring = true; }
		public void EndUndo() { m_restoring = false; }
		public void BeginRedo() { m_restoring = true; }
		public void EndRedo() { m_restoring = false; }
	}
}
