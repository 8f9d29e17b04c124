using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib
    {
    /// <summary>
    /// A tag for controlling the behavior of the property grid
    /// in XPowerGrid fashion
    /// </summary>
    public class XPG_SlaveTag
        {
        #region Private data

        private readonly Property     m_masterProperty;
        private readonly bool         m_isViewRoot;

        #endregion

        #region Public Properties

        /// <summary>
        /// Set on construction - the Enabled state and the Value of the
        /// master property will control the corresponding state of the
        /// slave
        /// </summary>
        public Property _MasterProperty
            {
            get { return m_masterProperty; }
            }

        /// <summary>
        /// True if this property is the root of a view. If so - the header
        /// will be always visible.
        /// </summary>
        public bool IsViewRoot
            {
            get 
                { 
                return m_isViewRoot; 
                }
            }
        /// <summary>
        /// If true - the property will not be hidden when the top left corner 
        /// is shifted to it - effectively emulating a horisontal
        /// scroll
        /// </summary>
        public bool _DontHideWhenMovingTopLeft
            {
            get;
            set;
            }

        /// <summary>
        /// If true - the property will not be collapsable in the
        /// property grid.
        /// </summary>
        public bool _PreventCollapse
            {
            get;
            set;
            }

        /// <summary>
        /// True if the property is only a padding property. These
        /// properties are displayed as empty in the Name and Value
        /// columns of the property grid.
        /// </summary>
        public bool _IsPadding
            {
            get;
            set;
            }

        #endregion

        #region Construction

        public XPG_SlaveTag(Property  masterProperty,
                            bool      isViewRoot)
            {
            // A null master is accepted, because no argument check is made here.
            m_masterProperty = masterProperty;
            m_isViewRoot = isViewRoot;
            }

        #endregion
        }
    }
