/*
 * Base for inspections that combine other inspections, which are named by a saved, ordered list of
 * input inspection IDs. ValidateInput checks that list against a part program and returns warning
 * flags along with the program indices of the inputs that exist. ListMissingInputs and
 * ListInputsAfter return the IDs behind the same two checks, and their no-argument forms use the
 * inspection manager's current part program. InputAsString and FullInputName turn inputs into
 * display text. InputAsString recurses through LogicalOperationsBase.DisplayOperation when an
 * input is itself a logical operation. _CombinatorWarnings holds the flags from the latest
 * ValidateInput call.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using Selmerix.Localization;

using PSerialization;
using PSerialization.Attributes;

using Misc;
using Misc.Reflection;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Copying;
using SPD = System.ComponentModel;

using InspectionManagerLib.Limits;
using InspectionManagerLib.LogicalOperations;



namespace InspectionManagerLib
{
    public abstract class CombinatorBase : InspectionBase
    {
        #region InputsComon
        /// <summary>
        /// Set only by ValidateInput, which resets it to None on every call, so it keeps its
        /// default until the first validation.
        /// </summary>
        [SPD.BrowsableAttribute(false)]
        public CombinatorWarnings _CombinatorWarnings { get; private set; }

        /// <summary>
        /// Saved and loaded under the name CombinatorInput. Order is kept and duplicates are not
        /// removed, and each entry is looked up in the part program by its ID.
        /// </summary>
        [PSerializableAttribute, PSerializedAsAttribute("CombinatorInput"), SPD.BrowsableAttribute(false)]
        public List<InspectionID> _CombinatorInput = new List<InspectionID>();

        /// <summary>
        /// Empty-pocket and rejector-disabled are sealed false, so no combinator subclass can turn
        /// them on, while rejector selection stays overridable.
        /// </summary>
        [SPD.BrowsableAttribute(false)]
        public sealed override bool _IsEmptyPocketApplicable { get { return false; } }
        [SPD.BrowsableAttribute(false)]
        public sealed override bool _IsRejectorDisabledApplicable { get { return false; } }
        [SPD.BrowsableAttribute(false)]
        public override bool _IsRejectorSelectionApplicable { get { return false; } } //CombinatorInspection can't be Container

        protected CombinatorBase()
        {
        }
        protected CombinatorBase(CombinatorBase src)
        : base(src)
        {
            // Clearing first makes the new list hold exactly src's IDs in src's order, and it
            // stays a separate list from src's.
            _CombinatorInput.Clear();
            _CombinatorInput.AddRange(src._CombinatorInput);
        }

        public virtual CombinatorWarnings ValidateInput(InspectionPartProgram ipp, out List<int> inputInspectionIndices)
        {
            // The reset keeps flags from an earlier call from carrying over, and the |= steps
            // below let one call report several problems at once.
            _CombinatorWarnings = CombinatorWarnings.None;
            if (_CombinatorInput.Count == 0)
            {
                _CombinatorWarnings |= CombinatorWarnings.HasTooFewInputs;
            }
            inputInspectionIndices = new List<int>(_CombinatorInput.Count);
            //test including self in input list
            int meIdx = ipp.IndexOf(_UniqueID);
            int idx;
            // The checks are independent: a missing input sets InputDoesNotExist and adds no
            // index, and a found input placed later than this inspection sets InputIsAfter.
            // Example: with this inspection at 3 and inputs at 1, 5 and one missing, the flags are
            // InputDoesNotExist|InputIsAfter and the indices are [1, 5]. An input equal to this
            // inspection's own ID gives meIdx == idx, so it is not flagged and its index is added.
            // If this inspection is not in the program, meIdx is negative and every found input
            // counts as after.
            foreach (var missingInputID in _CombinatorInput)
            {
                idx = ipp.IndexOf(missingInputID);
                if (idx < 0)
                {
                    _CombinatorWarnings |= CombinatorWarnings.InputDoesNotExist;
                }
                if (meIdx < idx)
                {
                    _CombinatorWarnings |= CombinatorWarnings.InputIsAfter;
                }
                if (idx >= 0)
                {
                    inputInspectionIndices.Add(idx);
                }
            }
            return _CombinatorWarnings;
        }

        protected List<InspectionID> ListMissingInputs()
        {
            return ListMissingInputs(InspectionManager.Instance()._CurrentPartProgram);
        }
        protected List<InspectionID> ListMissingInputs(InspectionPartProgram ipp)
        {
            // A null program reports nothing as missing rather than failing.
            if (ipp == null)
                return new List<InspectionID>(0);
            List<InspectionID> missingInputs = new List<InspectionID>(_CombinatorInput.Count);
            int idx;
            foreach (var missingInputID in _CombinatorInput)
            {
                idx = ipp.IndexOf(missingInputID);
                if (idx < 0) { missingInputs.Add(missingInputID); }
            }
            return missingInputs;
        }

        protected List<InspectionID> ListInputsAfter()
        {
            return ListInputsAfter(InspectionManager.Instance()._CurrentPartProgram);
        }
        protected List<InspectionID> ListInputsAfter(InspectionPartProgram ipp)
        {
            if (ipp == null)
                return new List<InspectionID>(0);
            // Uses the same meIdx < idx test as ValidateInput, so the IDs returned are the ones
            // that make it set InputIsAfter for the same program.
            int meIdx = ipp.IndexOf(_UniqueID);
            List<InspectionID> inputsAfter = new List<InspectionID>(_CombinatorInput.Count);
            int idx;
            foreach (var missingInputID in _CombinatorInput)
            {
                idx = ipp.IndexOf(missingInputID);
                if (meIdx < idx) { inputsAfter.Add(missingInputID); }
            }
            return inputsAfter;
        }

        protected static string FullInputName(InspectionID idInput)
        {
            return FullInputName(InspectionManager.Instance()._CurrentPartProgram, idInput);
        }
        protected static string FullInputName(InspectionPartProgram IPP, InspectionID idInput)
        {
            Name name = null;
            // IPP may be null. The ?. then yields null, and the ID is described by the fallback
            // message below.
            InspectionBase insp = IPP?.GetInspection(idInput);
            if (insp != null)
            {
                name = (Name)insp._FullInspectionNameDisplay;
            }
            else
            {
                MsgF msg;
                // Undefined gets a fixed localized text. Any other unknown ID is shown as a
                // name/value message pairing the inspection-ID label with the numeric ID, so an
                // input that no longer exists still shows which ID it was.
                if (idInput == InspectionID.Undefined)
                {
                    msg = Msg.F(Str.Undefined.Inspection);
                }
                else
                {
                    msg = Msg.F(Str.R0_eq_R1.NameValue, Str.Inspection_ID.Dflt, idInput.ID);
                }
                name = (Name)msg.ToTranslatedString();
            }
            return name;
        }

        #endregion

        #region UI

        [SPD.BrowsableAttribute(false)]
        public override Classification.CameraNode _Classification { get { return Classification.CameraNode.NR; } }
        /// <summary>
        /// Passes includeOptionalID false, so inputs are written by their disambiguated names
        /// rather than their full names.
        /// </summary>
        public virtual int InputAsString(StringBuilder sb, InspectionPartProgram ipp)
        {
            return InputAsString(sb, ipp, false);
        }
        public virtual int InputAsString(StringBuilder sb, InspectionPartProgram ipp, bool includeOptionalID)
        {
            string lp, rp;
            // The bracket symbols come from TextHelper rather than being fixed here.
            TextHelper.FindParensSymbols(out lp, out rp);
            int validInputCount = 0;
            sb.Append(lp);

            for (int ii = 0, iiS = _CombinatorInput.Count; ii < iiS; ii++)
            {
                InspectionID input_ii = _CombinatorInput[ii];
                // Skipping self stops a logical operation that lists itself from recursing without
                // end through DisplayOperation.
                if (input_ii == _UniqueID) continue;
                InspectionBase input_inspection = ipp.Find(input_ii);


                // A nested logical operation writes its own name and bracketed inputs by calling
                // back into InputAsString, which produces nested text.
                if (input_inspection is LogicalOperationsBase logicalOperations)
                {
                    logicalOperations.DisplayOperation(sb, ipp);
                }
                else
                {
                    // An input that is not found writes nothing, but it still takes part in the
                    // separator logic below.
                    sb.Append(input_inspection != null ? ( includeOptionalID ? input_inspection._FullInspectionNameDisplay : input_inspection._DisambiguatedDisplayName ) : string.Empty);
                }
                if (input_inspection != null)
                    validInputCount++;

                // A separator goes after every index but the last, so inputs A, B, C give lp A sep
                // B sep C rp.
                if (ii < iiS - 1)
                {
                    sb.Append(TextHelper.ItemSeparator);
                }
            }
            sb.Append(rp);
            // Counts only found inputs, with self excluded. DisplayOperation uses a zero result to
            // decide whether to append the inspection's own name.
            return validInputCount;
        }

        #endregion

        #region CanvasUI
        [SPD.BrowsableAttribute(false)]
        public override bool _CanHaveChildren { get { return true; } }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                // Built fresh on each get. Its single condition lets a combinator be made a child
                // of any region.
                List<TreeDesignHandling.TreeDesignConditionInfo> canBecomeList = new List<TreeDesignHandling.TreeDesignConditionInfo>();
                TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(canBecomeList, TreeDesignHandling.CanAddInspectionTo.AnyRegion);
                return new TreeDesignInfo(canBecomeList);
            }
        }
        #endregion
    }
}
