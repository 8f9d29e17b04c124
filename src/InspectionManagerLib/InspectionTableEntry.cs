/*
 * Describes one inspection for a menu: it pairs a node type with an inspection class type and, at
 * construction, asks the class type for its implementation state and localized display name.
 * GetMenuDisplayString builds the menu text from that name, an optional obsolete English name and
 * a not-implemented marker, while GetDefaultInspectionName returns only the translated name.
 */
using Misc.Enumerations;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    public class InspectionTableEntry
    {
        #region _NodeType
        public Misc.Intellispec.InspectionNodeType _NodeType { get { return m_nodeType; } set { m_nodeType = value; } }
        Misc.Intellispec.InspectionNodeType m_nodeType;
        #endregion

        #region _InspectionClassType
        public Misc.Intellispec.InspectionClassType _InspectionClassType { get { return m_inspectionClassType; } set { m_inspectionClassType = value; } }
        Misc.Intellispec.InspectionClassType m_inspectionClassType;
        #endregion

        #region _Implemented
        /// <summary>
        /// Only the Fully state counts as implemented; every other state makes the menu text carry
        /// NotImplementedString.
        /// </summary>
        public bool _Implemented { get { return this._ImplementedState == Misc.Enumerations.ImplementedState.Fully; } }
        #endregion

        #region _ImplementedState
        public ImplementedState _ImplementedState { get; private set; }
        #endregion

        #region _ObsoleteEnglishDisplayName
        /// <summary>
        /// Null when the two-argument constructor is used, which leaves the menu text without a
        /// parenthesized suffix.
        /// </summary>
        string _ObsoleteEnglishDisplayName;
        #endregion

        #region _DefaultInspectionName

        Msg _DefaultInspectionName;
        #endregion
         /// <summary>
         /// Translates at each call; for example a name translating to Gap, an obsolete name Old
         /// Gap and a partial state give "Gap (Old Gap) (NOT IMPL)".
         /// </summary>
         public string GetMenuDisplayString()
         {
             string text = _DefaultInspectionName.ToTranslatedString();
             if (_ObsoleteEnglishDisplayName != null)
             {
                 text = text + " (" + _ObsoleteEnglishDisplayName + ")";
             }
             if (!_Implemented)
             {
                 text = text + NotImplementedString;
             }
             return text;
         }

         public string GetDefaultInspectionName()
         {
             return _DefaultInspectionName.ToTranslatedString();
        }

        public InspectionTableEntry(Misc.Intellispec.InspectionNodeType NodeType, Misc.Intellispec.InspectionClassType ClassType)
        :
        this(NodeType, ClassType, null)
        {
        }
        /// <summary>
        /// Public instance field, so a caller can change the suffix per entry; it is appended as
        /// is, including its leading space.
        /// </summary>
        public string NotImplementedString = " (NOT IMPL)";
        public InspectionTableEntry(Misc.Intellispec.InspectionNodeType NodeType, Misc.Intellispec.InspectionClassType ClassType, string obsoleteEnglishDisplayName)
        {
            _ImplementedState = ClassType.GetImplementedState();
            _DefaultInspectionName = ClassType.GetDisplayName();
            _ObsoleteEnglishDisplayName = obsoleteEnglishDisplayName;
            _NodeType = NodeType;
            _InspectionClassType = ClassType;
        }
    }


}
