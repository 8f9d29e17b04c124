/*
 * Holds two bounded integer settings for part-change detection: the number of checked parts and
 * the minimum failed count for a part change. ConnectProperties ties the application range of the
 * minimum failed count to the checked-parts number through IntervalProjector objects. It must run
 * again whenever either LimitedNumber2 is replaced. The checked-parts number is serialized through
 * the nested SerializedCheckedCount holder, while the minimum failed count serializes directly as
 * a property. saveState and restoreState keep both numbers in a fixed order.
 */
using System; 
using System.Collections.Generic; 
using Misc.Collections; 
using Misc.Exceptions; 
using Misc.GUI; 
using Misc.Serialization; 
using Misc.StateManagement; 
using PSerialization; 
using PSerialization.Attributes; 
using InspectionManagerLib.Limits; 
using LimitsLib.Constraints2; 

namespace ParameterLibrary
{
    public class AutoLearnDetectPartChangeConfig : ICanSaveState, ISerializationHandler
    {
        /// <summary>
        /// Not marked PSerializable, so it reaches storage only through m_serializedCheckedCount
        /// and the serialization hooks.
        /// </summary>
        private LimitedNumber2 m_checkedParts = CreateCheckedParts();
        [PSerializableAttribute]
        [PSerializedAs("CheckedCount")]
        private SerializedCheckedCount m_serializedCheckedCount = new SerializedCheckedCount();
        /// <summary>
        /// Field initializers run before the constructor body, so both numbers exist when the
        /// default constructor calls ConnectProperties.
        /// </summary>
        private LimitedNumber2 m_minFailedCountForPartChange = CreateMinFailedCountForPartChange();

        public LimitedNumber2 _CheckedParts
        {
            get { return m_checkedParts; }
            set { m_checkedParts = value; }
        }

        /// <summary>
        /// Serialized directly on a single XML line, unlike the checked-parts number.
        /// </summary>
        [PSerializable]
        [PSerializedAs("MinFailedCountForPartChange")]
        [PXmlFormatting(SingleLine = true)]
        public LimitedNumber2 _MinFailedCountForPartChange
        {
            get
            {
                return m_minFailedCountForPartChange;
            }
            set
            {
                m_minFailedCountForPartChange = value;
            }
        }

        public AutoLearnDetectPartChangeConfig()
        {
            ConnectProperties();
        }

        public AutoLearnDetectPartChangeConfig(AutoLearnDetectPartChangeConfig src)
        {
            // Null source values stay null, but ConnectProperties then dereferences both numbers.
            // The source must therefore hold non-null values for this constructor to succeed.
            _CheckedParts = src._CheckedParts == null
                ? null
                : new LimitedNumber2(src._CheckedParts);
            _MinFailedCountForPartChange = src._MinFailedCountForPartChange == null
                ? null
                : new LimitedNumber2(src._MinFailedCountForPartChange);

            // Relinks the ranges using this instance's own copies.
            ConnectProperties();
        }

        private void ConnectProperties()
        {
            var checkedPartsAbsolute = new Scalar(typeof(int), 0);  // this Int32 primitive type here has to be the same as the type for _CheckedParts
            // Builds a projector from a fixed int scalar of 0 and the checked-parts number.
            var proj = new IntervalProjector(checkedPartsAbsolute, _CheckedParts);
            // The projector's image interval is itself projected into the minimum failed count's
            // absolute range.
            proj._ImageInterval._Projector = new IntervalProjector(_MinFailedCountForPartChange._AbsoluteRange._ImageInterval);
            // Installing the projector as the application range makes the minimum's allowed range
            // follow the checked-parts number.
            this._MinFailedCountForPartChange._AppsRange = proj;
        }

        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Defaults: absolute range 0 to 64, application range 0 to 20, value 5.
        /// </summary>
        private static LimitedNumber2 CreateCheckedParts()
        {
            var defaultLimits = 
                new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
                    {
                        _AbsoluteMin = 0,
                        _AbsoluteMax = 64,
                        _AppsMin = 0,
                        _AppsMax = 20,
                        _Value = 5,
                    };
            return new LimitedNumber2(defaultLimits, typeof(int));      // this Int32 primitive type here has to be the same as the type for _CheckedParts
        }

        /// <summary>
        /// Uses the same defaults as CreateCheckedParts, so both numbers start at 5 within 0 to 20.
        /// </summary>
        private static LimitedNumber2 CreateMinFailedCountForPartChange()
        {
            var defaultLimits =
                new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
                {
                    _AbsoluteMin = 0,
                    _AbsoluteMax = 64,
                    _AppsMin = 0,
                    _AppsMax = 20,
                    _Value = 5,
                };
            return new LimitedNumber2(defaultLimits, typeof(int));
        }

        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            List<SavedState> childStates = new List<SavedState>();
            // Child order is checked parts first, then the minimum failed count; restoreState
            // reads them back by that index.
            childStates.Add(((ICanSaveState)_CheckedParts).saveState(mode));
            childStates.Add(((ICanSaveState)_MinFailedCountForPartChange).saveState(mode));

            return new SavedState<AutoLearnDetectPartChangeConfig>(null, null, childStates, mode);
        }

        void ICanSaveState.restoreState(SavedState saved)
        {
            int childIndex = 0;
            // Throws InvalidCastException if the state was not produced by this class's saveState.
            var childAsSerializedSubsystem = (SavedState<AutoLearnDetectPartChangeConfig>)saved;
            ((ICanSaveState)_CheckedParts).restoreState(childAsSerializedSubsystem._ChildStates[childIndex++]);
            ((ICanSaveState)_MinFailedCountForPartChange).restoreState(childAsSerializedSubsystem._ChildStates[childIndex++]);
        }

        /// <summary>
        /// Replaces each null number with its default. It relinks only when something was replaced,
        /// since ConnectProperties needs both numbers present.
        /// </summary>
        public void CreateMissingFieldsOrProperties()
        {
            bool needsConnect = false;
            if (m_checkedParts == null)
            {
                m_checkedParts = CreateCheckedParts();
                needsConnect = true;
            }
            if (m_minFailedCountForPartChange == null)
            {
                m_minFailedCountForPartChange = CreateMinFailedCountForPartChange();
                needsConnect = true;
            }

            if (needsConnect)
            {
                ConnectProperties();
            }
        }

        /// <summary>
        /// Plain form of the checked-parts number for serialization, with defaults that match
        /// CreateCheckedParts and auto adjust off.
        /// </summary>
        private class SerializedCheckedCount
        {
            [PSerializableAttribute]
            [PXmlFormattingAttribute(SingleLine=true)]
            public int Value = 5;
            [PSerializableAttribute]
            public ParameterLimits AppsLimits = CreateDefaultLimits();

            private static ParameterLimits CreateDefaultLimits()
            {
                var limits = ParameterLimits.MakeGarbage();
                limits._AbsoluteMin = 0;
                limits._AbsoluteMax = 64;
                limits._AppsMin = 0;
                limits._AppsMax = 20;
                limits._AllowAutoAdjust = false;
                return limits;
            }

        }

        void ISerializationHandler.OnPreSerialization()
        {
            // A fresh holder is created on every save, so nothing from an earlier load carries
            // over.
            m_serializedCheckedCount = new SerializedCheckedCount();

            m_serializedCheckedCount.Value = (int)_CheckedParts._PValue;
            _CheckedParts.ExtractLimits(m_serializedCheckedCount.AppsLimits);
        }

        void ISerializationHandler.OnPostSerialization()
        {
        }

        void ISerializationHandler.OnPreDeSerialization()
        {
        }

        void ISerializationHandler.OnPostDeSerialization()
        {
            // Requires a loaded holder and a non-null _CheckedParts. Limits are applied before the
            // value.
            _CheckedParts.SetLimits(m_serializedCheckedCount.AppsLimits);
            _CheckedParts._Value = m_serializedCheckedCount.Value;
            // ConnectProperties dereferences the minimum failed count, so the relink is skipped
            // while it is null.
            if (m_minFailedCountForPartChange != null)
            {
                ConnectProperties();
            }
        }
    }
}
