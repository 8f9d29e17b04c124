/*
 * Widens and restores the reject and warning limits of every Mass inspection on one sensor in the
 * current part program. setAllInspectionLimitsWide first copies the sensor's current limits into
 * the saved fields through CurrentMassData.GetSensorLimits. It then sets each Mass inspection's
 * outer and inner limits to that inspection's absolute range. restoreAllInspectionLimits later
 * writes the saved values back, and setSavedValues captures the limits without widening them. The
 * saved fields are the only state these calls share, so a capture must come before any restore.
 */
using System;
using Misc;
using Misc.File;
using Misc.Exceptions;
using Misc.Intellispec;
using InspectionManagerLib.Algorithms;
using InspectionManagerLib;
using RemoteClassLib;
using static RemoteClassLib.InspectionEditCommands;
using Misc.Math;
using LaneConfigurationLib;

namespace Lane_GUI
{
    public class MassInspectionControl
    {
        #region Constructor -----------------------------------------------------------

        /// <summary>
        /// sensorIndex is zero-based and selects both the part program's sensor entry and, through
        /// CurrentMassData, the sensor configuration.
        /// </summary>
        public MassInspectionControl(int SensorIndex)
        {
            sensorIndex = SensorIndex;
        }


        #endregion
        //=================================================================================
        //---------------------------------------------------------------------------------
        #region RestoreAllInspectionLimits -----------------------------------------------------------

        public void restoreAllInspectionLimits(RemoteClassLib.EditLock editLock)
        {



            // Restore must follow setSavedValues or setAllInspectionLimitsWide. Otherwise the
            // saved fields still hold 0 and every Mass inspection gets the clamped value of 0 for
            // all four limits.
            InspectionManager im = InspectionManager.Instance();

            InspectionPartProgram ip = im._CurrentPartProgram;
            bool modified = false;

              MassTrace.TraceLine(ip._PartProgramName);

               MassTrace.TraceLine("");

            // The same saved values go to every Mass inspection on the sensor, not each
            // inspection's own earlier limits.
            for (int i = 0; i < ip._SensorPartProgram[sensorIndex]._SensorInspections.Count; i++)
            {
                InspectionBase inspection = ip._SensorPartProgram[sensorIndex]._SensorInspections[i].getInspection();

                if (inspection._InspectionNodeType == InspectionNodeType.Mass)
                {
                    Mass mass = inspection as Mass;
                    if (mass != null)
                    {
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._OuterMin
                            = Misc.Math.Math.ClampToDecimal(savedLowerLimit);
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._InnerMin
                            = Misc.Math.Math.ClampToDecimal(savedLowerWarning);
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._InnerMax
                            = Misc.Math.Math.ClampToDecimal(savedUpperWarning);
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._OuterMax
                            = Misc.Math.Math.ClampToDecimal(savedUpperLimit);
                    }
                    // Each changed inspection is marked modified on its own. The tree is then
                    // updated once after the loop, only if something changed, under the caller's
                    // edit lock.
                    im.MarkInspectionsModified(new System.Collections.Generic.List<InspectionManagerLib.InspectionID> { inspection._UniqueID });
                    modified = true;

                     MassTrace.TraceLine("  >>>>>>    Inspection[{0}]._DisambiguatedDisplayName = {1}", i, inspection._DisambiguatedDisplayName);
                }
            }

            if ( modified )
                im.UpdateTreeState(editLock );

        } // END restoreAllInspectionLimits

        #endregion
        //=================================================================================
        //---------------------------------------------------------------------------------
        #region SetSavedValues -----------------------------------------------------------

        public void setSavedValues()
        {
            CurrentMassData massData = new CurrentMassData(sensorIndex);
            // GetSensorLimits writes the refs only when it finds a matching inspection, so the
            // saved fields otherwise keep their earlier values.
            massData.GetSensorLimits(ref savedUpperLimit, ref savedLowerLimit, ref savedUpperWarning, ref savedLowerWarning);
        }
        #endregion
        //=================================================================================
        //---------------------------------------------------------------------------------
        #region setAllInspectionLimitsWide -----------------------------------------------------------

        public void setAllInspectionLimitsWide(RemoteClassLib.EditLock editLock)
        {

              CurrentMassData massData = new CurrentMassData(sensorIndex);

            // The current limits are captured before widening so that restoreAllInspectionLimits
            // can put them back.
            massData.GetSensorLimits(ref savedUpperLimit, ref savedLowerLimit, ref savedUpperWarning, ref savedLowerWarning);

            InspectionManager im = InspectionManager.Instance();

            InspectionPartProgram ip = im._CurrentPartProgram;
            bool modified = false;

             MassTrace.TraceLine(ip._PartProgramName);

              MassTrace.TraceLine("");

            for (int i = 0; i < ip._SensorPartProgram[sensorIndex]._SensorInspections.Count; i++)
            {
                InspectionBase inspection = ip._SensorPartProgram[sensorIndex]._SensorInspections[i].getInspection();

                if (inspection._InspectionNodeType == InspectionNodeType.Mass)
                {
                    Mass mass = inspection as Mass;
                    if (mass != null)
                    {
                        // Inner and outer limits are both set to the ends of the absolute range,
                        // so the warning band equals the reject band and spans the full range.
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._OuterMin
                            = mass._MassNominalWithTolerance._MassNominalWithTolerance._AbsoluteRange.GetImageRangeMin();
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._InnerMin
                            = mass._MassNominalWithTolerance._MassNominalWithTolerance._AbsoluteRange.GetImageRangeMin();
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._InnerMax
                            = mass._MassNominalWithTolerance._MassNominalWithTolerance._AbsoluteRange.GetImageRangeMax();
                        mass._MassNominalWithTolerance._MassNominalWithTolerance._OuterMax
                            = mass._MassNominalWithTolerance._MassNominalWithTolerance._AbsoluteRange.GetImageRangeMax();
                    }

                    im.MarkInspectionsModified(new System.Collections.Generic.List<InspectionManagerLib.InspectionID> { inspection._UniqueID });
                    modified = true;

                     MassTrace.TraceLine("  >>>>>>    Inspection[{0}]._DisambiguatedDisplayName = {1}", i, inspection._DisambiguatedDisplayName);
                }
            }
            if (modified)
                im.UpdateTreeState(editLock);
        }
        #endregion
        //=================================================================================

        #region Private Memeber Variables-----------------------------------------------------------
        private int sensorIndex;
        /// <summary>
        /// Set by setSavedValues or setAllInspectionLimitsWide and read only by
        /// restoreAllInspectionLimits. They default to 0 until one of those runs.
        /// </summary>
        private double savedUpperLimit;
        private double savedLowerLimit;
        private double savedUpperWarning;
        private double savedLowerWarning;
        #endregion
        //=================================================================================


    } // END CLASS MassInspectionControl
}
