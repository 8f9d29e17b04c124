/*
 * Holds one parameter's absolute range and an apps range, plus a limits file name and an
 * auto-adjust flag, on top of ConstrainedDefaults. ReadOrWriteDefault builds a fresh instance from
 * values passed through the settings file, MakeProjector and the Update methods push both ranges
 * into interval projectors, the PreSerialization methods copy bounds back into the apps range, and
 * OnPostDeserialization reconciles the absolute bounds with the limits file after loading. Every
 * file access goes through the bare name, which ProjectFileLocations turns into a full path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LimitsLib;
using LimitsLib.Constraints2;

namespace InspectionManagerLib.Limits
{
    public class ParameterLimits : LimitsLib.ConstrainedDefaults<decimal>
    {
        #region property BareLimitsFileName
        [PSerialization.Attributes.PSerializableAttribute]
        [PSerialization.Attributes.PSerializedAsAttribute("LimitsFileName")]
        private string _BareLimitsFileName { get; set; }
        #endregion
        #region property AllowAutoAdjust
        [PSerialization.Attributes.PSerializableAttribute]
        [PSerialization.Attributes.PSerializedAsAttribute("AllowAutoAdjust")]
        public bool _AllowAutoAdjust { get; set; }
        #endregion
        #region _AdjustedByLimitsFile
        /// <summary>
        /// Set by OnPostDeserialization, copied by the copy constructor and cleared by MakeGarbage;
        /// it carries no serialization attributes, unlike the two properties above.
        /// </summary>
        public bool _AdjustedByLimitsFile 
        { 
            get
            {
                return m_adjustedByLimitsFile;
            }

            private set
            {
                m_adjustedByLimitsFile = value;
            }
        }
        private bool m_adjustedByLimitsFile;
        #endregion

        /// <summary>
        /// Starts with the apps range equal to the absolute range.
        /// </summary>
        private ParameterLimits(string bareLimitsFileName, decimal absoluteMin, decimal absoluteMax, bool allowAutoAdjust)
        {
            _BareLimitsFileName = bareLimitsFileName;
            _AppsMin = _AbsoluteMin = absoluteMin;
            _AppsMax = _AbsoluteMax = absoluteMax;
            _AllowAutoAdjust = allowAutoAdjust;
        }
        public ParameterLimits(ParameterLimits src) : base(src)
        {
            _BareLimitsFileName = src._BareLimitsFileName;
            _AllowAutoAdjust = src._AllowAutoAdjust;
            _AdjustedByLimitsFile = src._AdjustedByLimitsFile;
        }
        /// <summary>
        /// Copies only the base state; the file name, auto-adjust flag and adjusted flag stay at
        /// their defaults.
        /// </summary>
        protected ParameterLimits(ConstrainedDefaults<decimal> baseSrc) : base(baseSrc)
        {
        }
        protected ParameterLimits()
        {
        }
        public override string ToString()
        {
            return string.Format("{0}, allow auto adjust = {1}, limits file = {2}", base.ToString(), _AllowAutoAdjust, _BareLimitsFileName);
        }
        #region static members
        public static ParameterLimits ReadOrWriteDefault(string bareLimitsFileName, ref decimal absoluteMin, ref decimal absoluteMax, ref bool allowAutoAdjust)
        {
            // For example "Gain" passes while "Gain.txt" throws; the full path is then built from
            // the bare name.
            if (bareLimitsFileName.Contains('.'))
            {
                throw new ArgumentException("Expected a bare file name (no path and extension)");
            }
            var limitsFileName = GUIElementsLib.ProjectFileLocations.BuildParamtersFileName(bareLimitsFileName);
            return ReadOrWriteDefault(bareLimitsFileName, limitsFileName, ref absoluteMin, ref absoluteMax, ref allowAutoAdjust, true);
        }

        // non-public because no one should need anything but the bare limits file name, which provides a valid full path.
        // (In fact, this is private because no one outside this file will want to pass a full path--just goes againts of the
        // aspiration toward encapsulation.)
        private static ParameterLimits ReadOrWriteDefault(string bareLimitsFileName, string fullPath, ref decimal absoluteMin, ref decimal absoluteMax, ref bool allowAutoAdjust, bool create)
        {
            // The caller's current values go into the settings call under these keys, and the
            // casts below expect the entries to come back as decimal and bool.
            var keyValuePairs = new Dictionary<string, object>
            {
                {"AbsoluteMin", absoluteMin},
                {"AbsoluteMax", absoluteMax},
                {"Allow Auto-Adjust", allowAutoAdjust}
            };
            Misc.File.Settings.ReadValuesOrDefault(fullPath, keyValuePairs);
            // With UseLimitsFiles on, the values read back replace the caller's ref arguments;
            // otherwise the caller's values pass through unchanged.
            if (Environment.SeriesV.Inspections.UseLimitsFiles.On)
            {
                absoluteMin = (decimal)keyValuePairs["AbsoluteMin"];
                absoluteMax = (decimal)keyValuePairs["AbsoluteMax"];
                allowAutoAdjust = (bool)keyValuePairs["Allow Auto-Adjust"];
            }
            // OnPostDeserialization passes false to read values into its ref arguments without
            // building an instance.
            if (!create)
                { return null; }
            return new ParameterLimits(bareLimitsFileName, absoluteMin, absoluteMax, allowAutoAdjust);
        }
        #endregion

        public IntervalProjector MakeProjector(Type numericType)
        {
            // The returned projector spans the apps range, and its image interval gets a second
            // projector spanning the absolute range.
            var projector = new IntervalProjector(new Scalar(numericType, _AppsMin), new Scalar(numericType, _AppsMax));
            var imageProjector = new IntervalProjector(new Scalar(numericType, _AbsoluteMin), new Scalar(numericType, _AbsoluteMax));
            projector._ImageInterval._Projector = imageProjector;
            return projector;
        }
        public void UpdateProjector(IntervalProjector projector)
        {
            projector.SetProjectedRange(_AppsMin, _AppsMax);
            projector.SetParentProjectedRange(_AbsoluteMin, _AbsoluteMax);
        }
        public void UpdateToleranceProjector(LimitsLib.Constraints2.ToleranceIntervalWithNominal2 tol)
        {
            // Both ranges are shifted to be relative to the nominal value; for example nominal 10
            // with apps 8 to 13 gives -2 to 3.
            var nominal = tol._NominalValue;
            var appsMin = _AppsMin - nominal;
            var appsMax = _AppsMax - nominal;
            var absMin = _AbsoluteMin - nominal;
            var absMax = _AbsoluteMax - nominal;
            var projector = (IntervalProjector)tol._Projector;
            projector.SetProjectedRange(appsMin, appsMax);
            projector.SetParentProjectedRange(absMin, absMax);
        }
        public void OnPreSerialization(IntervalProjector projector)
        {
            // Reads the bounds from the projector's image interval back into the apps range, so
            // the serialized apps range follows the projector.
            _AppsMin = (decimal)projector._ImageInterval._Min;
            _AppsMax = (decimal)projector._ImageInterval._Max;
        }
        public void OnTolerancePreSerialization(LimitsLib.Constraints2.ToleranceIntervalWithNominal2 tol)
        {
            _AppsMin = tol._ContraintMin;
            _AppsMax = tol._ContraintMax;
        }
        public void OnPostDeserialization()
        {
            // This return also matters for the read below, which copies file values into its ref
            // arguments only when UseLimitsFiles is On.
            if (Environment.SeriesV.Inspections.UseLimitsFiles.Off)
            {
                return;
            }
            var limitsFileName = GUIElementsLib.ProjectFileLocations.BuildParamtersFileName(_BareLimitsFileName);

            // With no limits file the loaded bounds stay as they are and _AdjustedByLimitsFile
            // keeps its value.
            if (!File.Exists(limitsFileName))
            {
                return;
            }
            decimal savedMin = 0, savedMax = 0;
            bool allowAutoAdjust = false;
            ReadOrWriteDefault(_BareLimitsFileName, limitsFileName, ref savedMin, ref savedMax, ref allowAutoAdjust, false);
            // Example: loaded absolute min 0 with apps min 0 and a file min of -5 sets both to -5;
            // with apps min 2 only the absolute min becomes -5 and the apps min stays 2.
            bool diffMin = _AbsoluteMin != savedMin;
            bool diffMax = _AbsoluteMax != savedMax;
            if (diffMin)
            {
                var atAbsMin = _AbsoluteMin == _AppsMin;
                _AbsoluteMin = savedMin;
                if (atAbsMin)
                {
                    // let disk file be master, but only if we are on the old min
                    _AppsMin = _AbsoluteMin;
                }
            }
            if (diffMax)
            {
                var atAbsMax = _AbsoluteMax == _AppsMax;
                _AbsoluteMax = savedMax;
                if (atAbsMax)
                {
                    // let disk file be master, but only if we are on the old max
                    _AppsMax = _AbsoluteMax;
                }
            }

            // True when either absolute bound was replaced from the file, even if the apps bounds
            // stayed put.
            _AdjustedByLimitsFile = diffMin || diffMax;
        }
        public static new ParameterLimits MakeGarbage()
        {
            // Builds on the base garbage state and then sets this class's three fields explicitly.
            var garbage = ConstrainedDefaults<decimal>.MakeGarbage();
            var limits = new ParameterLimits(garbage);
            limits._BareLimitsFileName = null;
            limits._AllowAutoAdjust = false;
            limits._AdjustedByLimitsFile = false;
            return limits;
        }
    }
}
