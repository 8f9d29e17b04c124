using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Misc;
using LaneConfigurationLib;
using InspectionManagerLib;
using RemoteClassLib;
using ParameterLibrary;
using PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Reflection;
using Misc.Attributes;
using Logging;
using Misc.Copying;

#region.Aliases


#endregion.Aliases


namespace InspectionManagerLib
{
    #region.NECKABRASION

    #region.SPECIAL DATA

    #region.NECKABRASIONROISELECTIONDATA

    #region.enum NECKABRASIONROISELECTIONDATA

    /// <summary>
    /// The neck abrasion inspection will have an extra roi
    /// called section ROI.  it represents where on the neck
    /// the abrasion is located.  It is defined in this
    /// enum.
    /// </summary>
    public enum SectionRegionType : int
    {
        /// <summary>
        /// The values are fixed from 0 to 3, so they can index the four-entry
        /// AllAroundRequiredFailedTimes array.
        /// </summary>
        Top = 0,
        Middle1,
        Middle2,
        Bottom,
    } //end enum SectionRegionType

    #endregion.enum NECKABRASIONROISELECTIONDATA

    #region.class NECKABRASIONROISELECTIONDATA

    /// <summary>
    /// Holds per-run results for the neck abrasion inspection: match points, the sections where a
    /// defect was found, and visit counts for each section.
    /// </summary>
    public class InspectionData_NeckAbrasion : InspectionData
    {
        #region.PROPERTIES

        #region.ActivateMatchPositions

        /// <summary>
        /// Every setter raises a property change, including when the value is the same.
        /// </summary>
        public bool ActivateMatchPositions { get { return m_ActivateMatchPositions; } set { m_ActivateMatchPositions = value; OnPropertyChanged(); } }
        protected bool m_ActivateMatchPositions = false;

        #endregion


        #region.matchPoints

        public List<PointF> MatchPoints { get { return m_MatchPoints; } set { m_MatchPoints = value; OnPropertyChanged(); } }
        /// <summary>
        /// Stays null until InitDataForInspectionResultsData runs.
        /// </summary>
        protected List<PointF> m_MatchPoints = null;

        #endregion.matchPoints

        #region.sectionsFound

        /// <summary>
        /// This is the current location of the defect (defined in terms of it's sections) this time it executed.
        /// </summary>
        public List<SectionRegionType> SectionsFound { get { return m_SectionsFound; } set { m_SectionsFound = value; OnPropertyChanged(); } }
        protected List<SectionRegionType> m_SectionsFound = null;

        #endregion.sectionsFound



        #region.AllAroundRequiredFailedTimes

        /// <summary>
        /// Normally when one defect is found we can move on.  But if the _AllAroundRequired is set - then
        /// we need to visit each of the four zones more then once.  This keeps track of how many times we have
        /// visited each section.
        /// </summary>
        public int[] AllAroundRequiredFailedTimes { get { return m_AllAroundRequiredFailedTimes; } set { m_AllAroundRequiredFailedTimes = value; OnPropertyChanged(); } }
        /// <summary>
        /// One counter per SectionRegionType, indexed by the enum value.
        /// </summary>
        protected int[] m_AllAroundRequiredFailedTimes = null;

        #endregion.AllAroundRequiredFailedTimes
        #endregion.PROPERTIES

        #region.constructors

        #region.default constructor

        /// <summary>
        /// Create a new InspectionData_NeckAbrasion with parent as the parent.
        /// </summary>
        /// <param name = "parent"></param>
        public InspectionData_NeckAbrasion(InspectionBase parent)
            : base(parent)
        {
            // Four zeroed counters, one for each of the four sections.
            AllAroundRequiredFailedTimes = new int[4] { 0, 0, 0, 0 };
        } //end constructor

        #endregion.default constructor

        #endregion.constructors

        #region.methods

        #region.InitDataForInspectionResultsData

        /// <summary>
        /// Both lists are always replaced, never cleared, so any holder of the old list keeps its
        /// contents. Both branches do the same thing.
        /// </summary>
        public override void InitDataForInspectionResultsData()
        {
            if (null == MatchPoints)
            {
                MatchPoints = new List<PointF>();
            }
            else
            {
                //There may be other references to the old list - so don't clear it.
                MatchPoints = new List<PointF>();
            }

            // Replaced rather than cleared, the same way MatchPoints is.
            if (null == SectionsFound)
            {
                SectionsFound = new List<SectionRegionType>();
            }
            else
            {
                SectionsFound = new List<SectionRegionType>();
            }
        } //end InitDataForInspectionResultsData()

        #endregion.InitDataForInspectionResultsData
        #endregion.methods

    }//end class NECKABRASIONROISELECTIONDATA

    #endregion.class NECKABRASIONROISELECTIONDATA

    #endregion.NECKABRASIONROISELECTIONDATA

    #endregion.SPECIAL DATA
    #endregion.NECKABRASION

}
