/*
 * Base for logical operations, which are combinators whose node type is fixed to Logical.
 * DisplayOperation writes an operation as its _LogicalOperationName followed by the bracketed
 * inputs from InputAsString. Because InputAsString calls DisplayOperation for inputs that are
 * themselves logical operations, nested operations render as nested text. The explicit interface
 * members expose the inspection to the property grid and category code by forwarding to inherited
 * members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Misc.GUI;

using Selmerix.Localization;
using PSerialization;
using PSerialization.Attributes;
using SPD = System.ComponentModel;


using Misc;
using Misc.Reflection;
using Misc.Text;
using Misc.Intellispec;
using Misc.Copying;

using Environment;


using PropertyDescriptionCompanion;

using InspectionManagerLib.Inspection;
using SmartPropertyGridExtendedLib;

namespace InspectionManagerLib.LogicalOperations
{
    public abstract class LogicalOperationsBase : CombinatorBase, IInspectionCategory, IGridRootObject, ICanGetViewRootTitle
    {
        /// <summary>
        /// Written before the bracketed input list; each concrete operation supplies it.
        /// </summary>
        public abstract string _LogicalOperationName { get; }

        #region Save-to-file properties
        [SPD.BrowsableAttribute(false)]
        public sealed override InspectionNodeType _InspectionNodeType { get { return InspectionNodeType.Logical; } }
        protected override bool _HasRetroSpecParameters { get { return false; } }
        #endregion

        public void DisplayOperation(StringBuilder sb, InspectionPartProgram ipp)
        {
            DisplayOperation(sb, ipp, false);
        }
        public void DisplayOperation(StringBuilder sb, InspectionPartProgram ipp, bool allowDisplayWithID)
        {
            sb.Append(_LogicalOperationName);
            // Always uses disambiguated input names, whatever allowDisplayWithID is.
            var validInputCount=InputAsString(sb, ipp);
            // Example: with no found inputs, an operation named N with inspection name X shows N,
            // the empty brackets, then a space and X. This lets operations without inputs be told
            // apart.
            if (validInputCount == 0)
            {
                sb.Append(_DisplayNameDisambiguation);
            }
            // The ID suffix needs both the caller's flag and the DisplayNameWithID setting. The
            // two-argument overload passes false, so operations nested through InputAsString never
            // show their ID.
            if (allowDisplayWithID  && SeriesV.Inspections.DisplayNameWithID.On)
            {
                sb.Append(TextHelper.Space + TextHelper.SurroundWith_Parens(Number.Format(_UniqueID.ID)));
            }
        }

        /// <summary>Tells apart operations that show no inputs: the inspection's own name, if it has one.</summary>
        string _DisplayNameDisambiguation { get { return string.IsNullOrEmpty(_InspectionName) ? string.Empty : TextHelper.Space + _InspectionName; } }

        [SPD.BrowsableAttribute(false)]
        public override bool _CanHaveChildren { get { return true; } }

        #region constructor
        public LogicalOperationsBase() : base()
        {
        }
        protected LogicalOperationsBase(LogicalOperationsBase src)
        : base(src)
        {
        }
        #endregion

        protected override TreeDesignInfo GetDefaultTreeDesignInfo()
        {
            // Returns an empty condition list, unlike CombinatorBase._TreeDesignInfo, which allows
            // any region.
            List<TreeDesignHandling.TreeDesignConditionInfo> canBecomeList = new List<TreeDesignHandling.TreeDesignConditionInfo>();
            return new TreeDesignInfo(canBecomeList);
        }

        #region ICategoryInspections Members

        MsgF IGridRootObject.GridRootObjectCategoryTitle { get { return Msg.F(Str.Logical_Operation.Dflt); } }

        /// <summary>
        /// Forwards to getLiveEditors on each access.
        /// </summary>
        List<IUserDisplayable> IGridRootObject.UserDisplayableItems { get { return getLiveEditors(); } }

        MsgF ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
        {
            return GetViewRootTitle(candidateKey);
        }
        List<string> IGridRootObject.SortViewRoots(List<string> keys)
        {
            return SortViewRoots(keys);
        }

        InspectionBase IInspectionCategory.Inspection { get { return this; } }
        #endregion
    }
}
