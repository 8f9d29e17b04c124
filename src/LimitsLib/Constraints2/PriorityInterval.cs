/*
 * Interval whose min and max scalars each get their own IntervalProjector, built from the image
 * interval of the range projector _PRange and from the priority. SetPriority rebuilds both
 * projectors and attaches them to the scalars, so the bound that has priority can move across the
 * whole image range, while the other is limited by it. With no priority each bound is limited by
 * the other. Saved state adds both projectors and the priority to the base state, and the undo
 * text wraps the base text with a priority field.
 */
using Misc;
using Misc.Exceptions;
using Misc.Reflection;
using Misc.StateManagement;
using Misc.Text;
using Misc.Undo;
using System.Collections.Generic;
using System.ComponentModel;

namespace LimitsLib.Constraints2
{
    public class PriorityInterval : Interval3
    {
        private IntervalProjector _ProjMin;
        private IntervalProjector _ProjMax;
        private MinOrMax? m_priority = null;

        protected IntervalProjector _PRange
        {
            get { return (IntervalProjector)_Projector; }
            set { _Projector = value; }
        }
        /// <summary>
        /// Child states are added in the order min projector, max projector, priority; RestoreState
        /// reads them back by position in the same order, so both methods must change together.
        /// </summary>
        protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
        {
            SavedState state_baseClass = base.SaveState(mode, baseCallLevel + 1);

            List<SavedState> childStates = new List<SavedState>();

            childStates.Add(new SavedState<IntervalProjector>(_ProjMin, null, null, mode));
            childStates.Add(new SavedState<IntervalProjector>(_ProjMax, null, null, mode));
            SavedState<MinOrMax?> st_priority = new SavedState<MinOrMax?>(_Priority, null, null, mode);
            
            childStates.Add(st_priority);
            SavedState<PriorityInterval> saveState = new SavedState<PriorityInterval>(
                                                                null,
                                                                state_baseClass,
                                                                childStates,
                                                                mode
                                                                );
            ReportSave(saveState, "PriorityInterval", baseCallLevel);
            return saveState;
        }
        /// <summary>
        /// The priority is written straight into the field rather than through SetPriority, so the
        /// restored projectors are kept instead of being rebuilt. The base state is restored last,
        /// after the projectors are attached to the scalars.
        /// </summary>
        protected override void RestoreState(SavedState state, int baseCallLevel)
        {
            SavedState<PriorityInterval> savedState = (SavedState<PriorityInterval>)state;
            ReportRestore(savedState, "PriorityInterval", baseCallLevel);
            
            List<SavedState> childStates = state._ChildStates;

            int ndx = 0;

            _ProjMin = ((SavedState<IntervalProjector>)childStates[ndx++])._InstanceState;
            _ProjMax = ((SavedState<IntervalProjector>)childStates[ndx++])._InstanceState;

            _Min._Projector = this._ProjMin;
            _Max._Projector = this._ProjMax;

            SavedState<MinOrMax?> stPriority = ((SavedState<MinOrMax?>)childStates[ndx++]);

            this.m_priority = stPriority._InstanceState;

            base.RestoreState(savedState._InheritedState, baseCallLevel + 1);
        }
        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            // The priority is added after the base elements, so intervals that differ only in
            // priority get different signatures.
            base.AddSignature(level, sigBuild);

            sigBuild.addElement(level, "Priority", _Priority);
        }

        [Browsable(false)]
        public MinOrMax? _Priority
        {
            get { return this.m_priority; }
            set 
            {
                if (object.ReferenceEquals(m_priority, value))
                {
                    return;
                }
                SetPriority(value); 
            }
        }
        /// <summary>
        /// With no priority, min is limited to [image min, current max] and max to [current min,
        /// image max]. With Min priority, min may use the whole image range and max is limited to
        /// [current min, image max]. With Max priority the roles swap. _PRange must be set first,
        /// because every branch reads its image interval.
        /// </summary>
        private void SetPriority(MinOrMax? priority)
        {
            if (!priority.HasValue)
            {
                _ProjMin = new IntervalProjector(new Interval3(_PRange._ImageInterval._Min, _Max));
                _ProjMax = new IntervalProjector(new Interval3(_Min, _PRange._ImageInterval._Max));

            }
            else
            {
                switch (priority.Value)
                {
                    case MinOrMax.Min:
                        {
                            _ProjMin = new IntervalProjector(new Interval3(_PRange._ImageInterval._Min, _PRange._ImageInterval._Max));
                            _ProjMax = new IntervalProjector(new Interval3(_Min, _PRange._ImageInterval._Max));

                            break;
                        }
                    case MinOrMax.Max:
                        {
                            _ProjMin = new IntervalProjector(new Interval3(_PRange._ImageInterval._Min, _Max));
                            _ProjMax = new IntervalProjector(new Interval3(_PRange._ImageInterval._Min, _PRange._ImageInterval._Max));

                            break;
                        }
                    default:
                        {
                            throw new Misc.Exceptions.IllegalDefaultCase(_Priority.Value);
                        }
                }
            }

            // The field is set only after the switch, so an unknown enum value throws and leaves
            // the old priority and projectors in place.
            m_priority = priority;

            _Min._Projector = this._ProjMin;
            _Max._Projector = this._ProjMax;
        }

        /// <summary>
        /// Reruns SetPriority with the current priority, which rebuilds both projectors from the
        /// current bounds and _PRange.
        /// </summary>
        protected void UpdatePriorityProjectors()
        {
            SetPriority(_Priority);
        }

        /// <summary>
        /// The range projector is assigned before SetPriority, which reads it to build the
        /// per-bound projectors.
        /// </summary>
        public PriorityInterval(MinOrMax? priority, Scalar min, Scalar max, IntervalProjector range)
            : base(min, max)
        {
            this._PRange = range;
            
            SetPriority(priority);
        }

        /// <summary>
        /// The copy gets its own range projector made with CreateCopy, then rebuilds its per-bound
        /// projectors from the source's priority.
        /// </summary>
        public PriorityInterval(PriorityInterval src)
            : base(src)
        {
            this._PRange = IntervalProjector.CreateCopy((IntervalProjector)src._Projector);
            SetPriority(src._Priority);
        }

        /// <summary>
        /// Produces text such as Priority:[Min], Base:[MIN:[a] MAX:[b]]; the parser below expects
        /// the priority pair first and the base pair second.
        /// </summary>
        protected override string UndoSupport_WriteValue()
        {
            var val_deal = base.UndoSupport_WriteValue();
            var val_priority = ValueRestorableHelper.WritePriority(_Priority);
            return string.Format("Priority:[{0}], Base:[{1}]", val_priority, val_deal);
        }
        protected override bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd)
        {
            int ndxOpenStart;
            int ndxCloseStart;
            
            if (!Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out ndxOpenStart, out ndxCloseStart))
            {
                return false;
            }

            MinOrMax? priority;

            // The end index passed is the closing bracket itself, so the parsed text is only the
            // inside of the pair.
            if(!ValueRestorableHelper.TryParsePriority(s, ndxOpenStart + 1, ndxCloseStart, out priority))
            {
                return false;
            }
            
            MinOrMax? valOrig = this._Priority;
            MinOrMax? valNew = priority;

            // The setter runs only when the parsed priority differs, because setting it rebuilds
            // both projectors. It is applied before the base part is parsed, so it stays changed
            // even if that parse fails.
            if (valOrig != valNew || valOrig.HasValue != valNew.HasValue)
            {
                this._Priority = priority;
            }

            // The base text is the inside of the second bracket pair, "Base:[...]", so the base
            // parser finds the nested "MIN:[...]" pair first.
            if (!Strings.FindBracketPair(s, ndxCloseStart + 1, ndxEnd, '[', ']', 0, out ndxOpenStart, out ndxCloseStart))
            {
                return false;
            }

            if(!base.UndoSupport_TryParseValueAndRestore(s, ndxOpenStart + 1, ndxCloseStart))
            {
                return false;
            }

            return true;
        }
    }
}
