/*
 * Pairs a list view sub-item with an enabled flag that starts false until set.
 */
using LidorSystems.IntegralUI.Lists;

namespace TreeViewLib
{
    class SubItemTag
    {
        /// <summary>
        /// Fixed at construction and cannot be repointed afterwards.
        /// </summary>
        readonly ListViewSubItem m_attachedTo;

        public bool IsEnabled { get; set; }

        public SubItemTag(ListViewSubItem attachedTo)
        {
            m_attachedTo = attachedTo;
        }
    }
}
