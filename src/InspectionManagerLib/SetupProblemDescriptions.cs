using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selmerix.Localization;
using RemoteClassLib;

namespace InspectionManagerLib
{
    /// <summary>
    /// Gathers setup problem descriptions and their fixes, with duplicates merged by their English
    /// text.
    /// </summary>
    public class SetupProblemDescriptions
    {
        //====================================================================================
        // Data members
        //
        public readonly List<LocalizableMsg> Descriptions = new List<LocalizableMsg>();
        /// <summary>
        /// Resolutions, EnglishResolutions and ResolutionAppliesTo share one index, the resolution
        /// ID.
        /// </summary>
        public readonly List<LocalizableMsg> Resolutions = new List<LocalizableMsg>();
        public readonly Dictionary<string, object> ResolutionTags = new Dictionary<string, object>();

        /// <summary>
        /// Parallel "flags" to Description, tells what Resolution parts apply to the Description
        /// </summary>
        public readonly List<List<int>> ResolutionAppliesTo = new List<List<int>>(); // first dimension is ResolutionID
        //
        // Data members
        //====================================================================================

        public void SetResolutionTag(LocalizableMsg msgResolution, object oTag)
        {
            // use English because ResolutionTags only live until a particular part's
            // INSPECTION_SETUP message fails or succeeds. Need to avoid locale sensitivity
            // because we need to find the msgResolution if only its focusObject is known.
            string resolution = msgResolution == null ? "(null)" : msgResolution.ToEnglishString();
            // Adding an existing key replaces the old tag, so each resolution text keeps only its
            // latest tag.
            if (!ResolutionTags.ContainsKey(resolution))
            {
                ResolutionTags.Add(resolution, oTag);
            }
            else
            {
                ResolutionTags[resolution] = oTag;
            }
        }

        // use English because ResolutionTags only live until a particular part's
        // INSPECTION_SETUP message fails or succeeds. Need to avoid locale sensitivity
        // because we need to find the msgResolution if only its focusObject is known.
        public object GetResolutionTag(LocalizableMsg msgResolution)
        {
            object tag;
            // A null message maps to the key "(null)", so one tag can be stored and found for
            // null.
            string resolution = msgResolution == null ? "(null)" : msgResolution.ToEnglishString();
            // Gives null when no tag was stored for this English text.
            ResolutionTags.TryGetValue(resolution, out tag);
            return tag;
        }

        // use English because ResolutionTags only live until a particular part's
        // INSPECTION_SETUP message fails or succeeds. Need to avoid locale sensitivity
        // because we need to find the msgResolution if only its focusObject is known.
        private readonly List<string> EnglishDescriptions = new List<string>();
        /// <summary>
        /// EnglishDescriptions matches Descriptions index for index, so an IndexOf result here is
        /// the description ID.
        /// </summary>
        private readonly List<string> EnglishResolutions = new List<string>();

        public void Add(LocalizableMsg description, params LocalizableMsg[] resolutionParts)
        {
            // use English because ResolutionTags only live until a particular part's
            // INSPECTION_SETUP message fails or succeeds. Need to avoid locale sensitivity
            // because we need to find the msgResolution if only its focusObject is known.
            string englishDescription = description.ToEnglishString();
            // A description whose English text is already known reuses its ID, even if the
            // localized message object differs.
            int descID = EnglishDescriptions.IndexOf(englishDescription);
            if (descID < 0)
            {
                EnglishDescriptions.Add(englishDescription);
                Descriptions.Add(description);
                // The new entry is last, so its ID is Count - 1; for example the third distinct
                // description gets ID 2.
                descID = EnglishDescriptions.Count - 1;
            }

            // use English because ResolutionTags only live until a particular part's
            // INSPECTION_SETUP message fails or succeeds. Need to avoid locale sensitivity
            // because we need to find the msgResolution if only its focusObject is known.
            foreach (LocalizableMsg resolution in resolutionParts)
            {
                string englishResolution = resolution.ToEnglishString();
                // Resolutions are merged by English text in the same way, so one fix can apply to
                // several descriptions.
                int resID = EnglishResolutions.IndexOf(englishResolution);
                if (resID < 0)
                {
                    EnglishResolutions.Add(englishResolution);
                    Resolutions.Add(resolution);
                    // A new resolution gets an empty list here so that ResolutionAppliesTo keeps
                    // the same length as Resolutions.
                    ResolutionAppliesTo.Add(new List<int>());
                    resID = EnglishResolutions.Count - 1;
                }

                List<int> applicability = ResolutionAppliesTo[resID];
                // Adding the same pair again does not create a duplicate description ID in the
                // list.
                if (!applicability.Contains(descID))
                {
                    applicability.Add(descID);
                }
            }
        }
    }
}
