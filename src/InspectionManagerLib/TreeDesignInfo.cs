/*
 * Holds a list of tree design condition entries behind a read-only property, and its factory
 * builds one with an empty list.
 */
using System.Collections.Generic;
using TreeDesignHandling;

namespace InspectionManagerLib
{
    /// <summary>
    /// Structured container to contain the supported configurations.
    /// </summary>
    public class TreeDesignInfo
    {
        public List<TreeDesignConditionInfo> _Infos
        {
            get { return m_infos; }
        }
        readonly List<TreeDesignConditionInfo> m_infos = new List<TreeDesignConditionInfo>();

        /// <summary>
        /// The passed list itself is stored, not copied, so later changes to it show through
        /// _Infos, and a null argument makes _Infos return null.
        /// </summary>
        public TreeDesignInfo(List<TreeDesignConditionInfo> infos)
        {
            m_infos = infos;
        }

        public static TreeDesignInfo ForDefaultConditions()
        {
            return new TreeDesignInfo(new List<TreeDesignConditionInfo>());
        }
    }
}
