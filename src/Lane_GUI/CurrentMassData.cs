/*
 * Pulls the latest mass or nylon results for one sensor from the remote inspection commands, keeps
 * the failed bottles with their part IDs in a list, and reads the reject and warning limits from
 * the sensor's inspections. Each refresh method rebuilds that list and returns the average of the
 * valid readings. GetMassDataForPartId reads from the list, refreshing it when it is empty or when
 * a part ID isn't found, and then fills in the limits through GetSensorLimits. The sensor type,
 * and for nylon also the module configuration number, decide which download runs and which
 * inspection supplies the limits.
 */
using System.Collections.Generic;
using Misc;
using RemoteClassLib;
using static RemoteClassLib.InspectionEditCommands;

using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using LaneConfigurationLib;
using Misc.Intellispec;
using Misc.Math;

namespace Lane_GUI
{
    public class CurrentMassData
    {
        /// <summary>
        /// Failed bottles from the last refresh, in slot order. Both refresh methods rebuild it
        /// from scratch, so it holds mass or nylon failures, whichever download ran last.
        /// </summary>
        private List <MassDataWithPartID> _MassFailures = new List<MassDataWithPartID>();
        /// <summary>
        /// Zero-based sensor position, used to index SensorConfiguration and, offset by one, to
        /// form a SensorID.
        /// </summary>
        private int sensorIndex;

        public CurrentMassData(int SensorIndex)
        {
            sensorIndex = SensorIndex;
        }

        /// <summary>
        /// Averages the processed mass readings of the last 100 slots and skips negative entries,
        /// which mark slots without a reading. For example, readings 10 and 20 with every other
        /// slot negative give 15, and all slots negative give 0.
        /// </summary>
        unsafe public double refreshData()
        {
            double totalMass = 0;
            double totachronalBottles = 0;

            MassRetroResults massData;
            // Fills massData from the remote side for this sensor; every slot read below comes
            // from this one snapshot.
            InspectionEditCommands.Instance().GetMassResults(sensorIndex, out massData);

            // Clearing first drops the failures of any earlier call, mass or nylon, instead of
            // mixing them in.
            _MassFailures.Clear();
            // The loop assumes each reading array holds at least 100 entries.
            for (int i = 0; i < 100; i++)
            {// add all the failures
                // A non-negative failed-bottle reading marks a used failure slot. The value stored
                // for it comes from the failed-processed array at the same index, paired with the
                // part ID at that index.
                if (massData.LastMassFailedBottleReadings[i] >= 0)
                {
                    MassDataWithPartID massDataWithPartID = new MassDataWithPartID();
                    massDataWithPartID.massDataValue = (massData.LastMassFailedBottleReadings[i] == -1) ? -1 : massData.LastMassFailedProcessedReadings[i];
                    massDataWithPartID.partID = massData.LastMassFailedPartID[i];
                    _MassFailures.Add(massDataWithPartID);
                }
                if (massData.LastMassProcessedReadings[i] >= 0)
                {
                    totalMass += massData.LastMassProcessedReadings[i];
                    totachronalBottles++;
                }
            }
            // Guards the division, so an empty result returns 0 instead of NaN.
            if (totachronalBottles > 0)
                totalMass /= totachronalBottles;
            return totalMass;
        } // END RefreshData

        /// <summary>
        /// Download the nylon data and store it in the buffers
        /// </summary>
        /// <returns>Returns the average nylon reading</returns>
        unsafe public double refreshNylonData()
        {
            double totalNylon = 0;
            double totachronalBottles = 0;

            NylonDetectionRetroResults nylonData = new NylonDetectionRetroResults();

            InspectionEditCommands.Instance().GetNylonDetectionResults(sensorIndex, out nylonData);

            _MassFailures.Clear();
            
            // Same scan as refreshData, but the stored failure value is the failed reading itself,
            // and the average is taken over the nylon readings array.
            for (int i = 0; i < 100; i++)
            {
                if (nylonData.LastNylonFailedBottleReadings[i] >= 0)
                {
                    MassDataWithPartID massDataWithPartID = new MassDataWithPartID();
                    massDataWithPartID.massDataValue = (nylonData.LastNylonFailedBottleReadings[i] == -1) ? -1 : nylonData.LastNylonFailedBottleReadings[i];
                    massDataWithPartID.partID = nylonData.LastNylonFailedPartID[i];
                    _MassFailures.Add(massDataWithPartID);
                }
                if (nylonData.LastNyloneReadings[i] >= 0)
                {
                    totalNylon += nylonData.LastNyloneReadings[i];
                    totachronalBottles++;
                }
            }
            if (totachronalBottles > 0)
                totalNylon /= totachronalBottles;
            return totalNylon;

        } // END refreshNylonData

        /// <summary>
        /// true if the actual sensor type is SIM vs just an SMLT set to SIM simlation mode
        /// </summary>
        public bool IsSIM()
        {
            return LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.SIMAN;
        }


        /// <summary>
        /// true if the actual sensor type is FHCPHF
        /// </summary>
        public bool IsFHCPHF()
        {
            return LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.FHCPHF;
        }

        /// <summary>
        /// A nylon sensor is recognised by configuration, not by a sensor type of its own: type
        /// SMLT_SIMULATION together with inspection module configuration number 42. This test
        /// decides which download GetMassDataForPartId uses.
        /// </summary>
        public bool IsNylonSensor()
        {
            return ( LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.SMLT_SIMULATION )
                && (LaneConfiguration.Instance().SensorConfiguration[sensorIndex].InspectionModuleConfigurationNumber == 42);
        }
        /// <summary>
        /// Looks up the failed reading for PartID and, if it is found, the sensor's limits.
        /// massValue stays -1 unless a match is found, and a negative PartID returns false at once.
        /// The limit refs are written only through GetSensorLimits, so they keep the caller's
        /// values when there is no match or no limit inspection. Once a match is found the method
        /// returns true even if GetSensorLimits finds nothing, because the OR keeps the existing
        /// true.
        /// </summary>
        public bool GetMassDataForPartId(int PartID, ref double UpperLimit, ref double LowerLimit, ref double UpperWarning, ref double LowerWarning, ref double massValue)
        {
            bool foundMatch = false;
            massValue = -1;

            if (PartID < 0)
            {
                return foundMatch;
            }
            // If the mass failure data is empty, download it from the tester.
            if (_MassFailures.Count == 0)
            {
                // An empty list means nothing has been downloaded yet or the last download had no
                // failures. The sensor kind picks which download to run.
                if (IsNylonSensor())
                    refreshNylonData();
                else
                    refreshData();                
            }
            // If the mass failure table is still empty, return false
            if (_MassFailures.Count == 0)
            {
                return foundMatch;
            }
            int loopCount = 0;
            // Searches the cached list, and after a miss downloads fresh data and searches once
            // more. With loopCount capped at 2 there are at most two searches, so a part that
            // failed after the last refresh is found on the second pass.
            while (foundMatch == false && loopCount < 2)
            {
                // allow one refresh before we give up
                loopCount++;            
                // The first entry with a matching part ID wins, and later duplicates are ignored.
                for (int i = 0; i < _MassFailures.Count; i++)
                {
                    MassDataWithPartID massDataWithPartID = new MassDataWithPartID();
                    massDataWithPartID = _MassFailures[i];
                    if (massDataWithPartID.partID == PartID)
                    {
                        massValue = massDataWithPartID.massDataValue;
                        foundMatch = true;
                        break;
                    }
                }
                // If we still haven't found it, download a fresh set of data
                if (foundMatch == false)
                {
                    if (IsNylonSensor())
                        refreshNylonData();
                    else
                        refreshData();
                }
            }
            if (foundMatch == true)
            {
                foundMatch |= GetSensorLimits(ref UpperLimit, ref LowerLimit, ref UpperWarning, ref LowerWarning);
            }
            return foundMatch;
        } // END GetMassDataForPartId

        // This function searches through the inspections on the current sensor index and finds matches for SMLT_SIMULATION and SIMAN inspection types
        // It then reads the limits values and sets the referenced values if a matching inspection is found.
        public bool GetSensorLimits(ref double UpperRejectLimit, ref double LowerRejectLimit, ref double UpperWarningLimit, ref double LowerWarningLimit)
        {
            // Set true only in the SMLT_SIMULATION, FHCPHF and FHXRAY branches when a matching
            // inspection is found. The SIMAN branch writes the limits but leaves it false.
            bool limitsFound = false;

            InspectionManager im = InspectionManager.Instance();
            // SensorID is one-based: sensorIndex 0 asks for SensorID 1.
            List<InspectionBase>  ibList = im.GetInspectionsOnSensor((SensorID)(sensorIndex + 1));
            
            // if there are any entries in the inspection list see if there is a mass or limit inspection
            // ...Their should only be one Mass, NylonDetection, Limit, FillHeightHF, or FillBeightXRay inspection per sensor

            if (LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.SMLT_SIMULATION)
            {
                if (ibList != null)
                {
                    // Every inspection is checked, so if more than one Mass or NylonDetection
                    // inspection is present, the last one in the list supplies the limits.
                    foreach(InspectionBase i in ibList)
                    {
                        Mass massInspection = i as Mass;
                        if (massInspection != null)
                        {
                            limitsFound = true;
                            LowerRejectLimit = (double)massInspection._MassNominalWithTolerance._MassNominalWithTolerance._OuterMin;
                            LowerWarningLimit = (double)massInspection._MassNominalWithTolerance._MassNominalWithTolerance._InnerMin;
                            UpperWarningLimit = (double)massInspection._MassNominalWithTolerance._MassNominalWithTolerance._InnerMax;
                            UpperRejectLimit = (double)massInspection._MassNominalWithTolerance._MassNominalWithTolerance._OuterMax;
                        }
                        NylonDetection nylonDetectionInspection = i as NylonDetection;
                        if (nylonDetectionInspection != null)
                        {
                            limitsFound = true;
                                                    
                            LowerRejectLimit = 0;       // nylon has no lower limit
                            LowerWarningLimit = 0;      // nylon has no lower limit
                            // The upper warning comes from the range's own value, and the upper
                            // reject comes from its nested threshold value.
                            UpperWarningLimit = (double)nylonDetectionInspection._NylonDetectionRange._Value;
                            UpperRejectLimit = (double)nylonDetectionInspection._NylonDetectionRange._NylonDetectionThreshold._Value;
                        }

                    }
                }
            }            
            else if (LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.SIMAN)
            {
                if (ibList != null)
                {
                    foreach (InspectionBase i in ibList)
                    {
                        LimitCheck limitInspection = i as LimitCheck;
                        if (limitInspection != null)
                        {
                            LowerRejectLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._OuterMin;
                            LowerWarningLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._InnerMin;
                            UpperWarningLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._InnerMax;
                            UpperRejectLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._OuterMax;
                        }
                    }
                }
            }
            else if (LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.FHCPHF)
            {
                // The fill-height branches read the same nominal-with-tolerance fields as
                // LimitCheck, from FillHeightHF or FillHeightXRay inspections.
                if (ibList != null)
                {
                    foreach (InspectionBase i in ibList)
                    {
                        FillHeightHF limitInspection = i as FillHeightHF;
                        if (limitInspection != null)
                        {
                            limitsFound = true;
                            LowerRejectLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._OuterMin;
                            LowerWarningLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._InnerMin;
                            UpperWarningLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._InnerMax;
                            UpperRejectLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._OuterMax;
                        }
                    }
                }
            }
            else if (LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorType == SensorTypes.FHXRAY)
            {
                if (ibList != null)
                {
                    foreach (InspectionBase i in ibList)
                    {
                        FillHeightXRay limitInspection = i as FillHeightXRay;
                        if (limitInspection != null)
                        {
                            limitsFound = true;
                            LowerRejectLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._OuterMin;
                            LowerWarningLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._InnerMin;
                            UpperWarningLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._InnerMax;
                            UpperRejectLimit = (double)limitInspection._LimitCheckNominalWithTolerance._LimitCheckNominalWithTolerance._OuterMax;
                        }
                    }
                }
            }

            // For any other sensor type, a null inspection list or no matching inspection, the
            // refs are left as the caller passed them and the result is false.
            return limitsFound;
        }

    } // END CurrentMassData Class
} // END namespace Lane_GUI
