using System;
using System.Globalization;
using System.IO;
using System.Threading;
using GUIElementsLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // The lane configuration of a lane folder made here (SELMERIX base in a temp folder): loaded as
    // Lane_GUI's Main loads it, changed, saved by the lane configuration's own Save and loaded anew.
    public class LaneConfigurationTests : IDisposable
    {
        readonly CultureInfo m_culture = Thread.CurrentThread.CurrentCulture;
        readonly int m_laneID = GlobalSettings.LaneID;

        public LaneConfigurationTests()
        {
            string baseFolder = Run.TempFolder();
            LocalizationTests.UseTexts(baseFolder);
            ProjectFileLocations.BaseDrive = baseFolder;
            // The configuration is saved only under the locale it is written in.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            Thread.CurrentThread.CurrentCulture = m_culture;
            GlobalSettings.LaneID = m_laneID;
        }

        static string FilePath(int laneID)
        {
            return ProjectFileLocations.BuildLaneConfigurationFilePath(laneID);
        }

        // Lane_GUI's Main: the lane's configuration loads for GlobalSettings.LaneID; without a file
        // Load says so (Main shows its error) and the configuration holds the defaults.
        [Fact]
        public void MainLoadsTheLaneAndAMissingFileGivesTheDefaults()
        {
            GlobalSettings.LaneID = 3;
            LaneConfiguration config = LaneConfiguration.Instance();
            Assert.False(config.Load());
            Assert.Equal(3, config.LaneID);
            Assert.Equal(0, config.NumberOfSensors);
            Assert.Equal((ushort)8192, config.PDXEncoderResolution);
            Assert.True(config.SkipConsecutiveDefectProcessing);

            var saved = new LaneConfiguration(3) { Name = "Line C", NumberOfSensors = 1 };
            Assert.True(saved.Save(3, true));
            Assert.True(config.Load());
            Assert.Equal("Line C", config.Name);
            Assert.Equal(1, config.NumberOfSensors);
        }

        // The lane's sensors, rejectors, part tracker, servos, machine parts and alarm settings are
        // changed, saved and read back by a configuration loaded anew.
        [Fact]
        public void ChangedSettingsSaveAndReload()
        {
            GlobalSettings.LaneID = 2;
            var config = new LaneConfiguration(2);
            config.Name = "Line B";
            config.NumberOfSensors = 2;
            config.SensorConfiguration[0].Name = "Top";
            config.SensorConfiguration[0].SensorType = SensorTypes.ColorCamera;
            config.SensorConfiguration[0].PartPresentDelay = 120;
            config.SensorConfiguration[1].Name = "Weight";
            config.SensorConfiguration[1].SensorType = SensorTypes.MassSensor;
            config.SensorConfiguration[1].RejecterSelection = 1;
            config.NumberOfRejecters = 2;
            config.RejecterDelay2 = 340;
            config.SetRejectorDwell(1, 25);
            config.SetRejectDwellBase(1, RemoteClassLib.RejectDwellBases.PartTracker);
            config.Diverter.IsInstalled = true;
            config.Diverter.Type = DiverterType.SICK_Diverter;
            config.PartTracker_IPAddress = Misc.Network.Addressing.ParseIPAddress("127.0.0.1");
            config.PartTrackerFirmwareRev = 0x172;
            config.PartTrackerType = LaneConfiguration.PartTracker_t.EightChannelPartTracker;
            config.PartTrackerClosedCommunicationPortTime = new DateTime(2026, 12, 13, 10, 30, 0);
            config.NumberOfServos = 1;
            config.ServoConfiguration[0].Name = "Lift";
            config.NumberOfMachineParts = 2;
            config.SetMachinePartName(new MPIndex(1), "Spindle");
            config._MPCorrelationMapping[1].SetNameForIndex(4, "Cavity 4");
            config.ForcedRejectConfiguration.CurrentRejectMode = RejectMode.RM_CombinedMachineParts;
            config.AlarmConfiguration.GetRejectorAlarmConfiguration(1).GetSettingsForAlarm(RejectorAlarmType.MissedResult).OkayBitEnable = true;
            AlarmSettings lane = config.AlarmConfiguration.GetSettingsForAlarm(RejectorAlarmType.MissedResult);
            lane.AlarmEnable = true;
            lane.VisualDurationMode = AlarmSettings.eDurationMode.OffAfterTrigger;
            config.AlarmConfiguration.GetSensorAlarmConfiguration(1).PercentDefectsPercentTrigger = 2.5f;
            MachinePartAlarmConfiguration machinePart = config.AlarmConfiguration.GetMachinePartAlarmConfiguration(new MPJoseIndex(1));
            machinePart.GetSettingsForAlarm(MachinePartAlarmType.PercentDefectsError).AlarmOutput = 7;
            machinePart.ConsecutiveDefectsConsecutiveTrigger = 3;
            Assert.True(config.Save(2, true));

            var loaded = new LaneConfiguration(2);
            Assert.True(loaded.Load(2, FilePath(2)));
            Assert.Equal("Line B", loaded.Name);
            Assert.Equal(2, loaded.NumberOfSensors);
            Assert.Equal("Top", loaded.SensorConfiguration[0].Name);
            Assert.Equal(SensorTypes.ColorCamera, loaded.SensorConfiguration[0].SensorType);
            Assert.Equal(120, loaded.SensorConfiguration[0].PartPresentDelay);
            Assert.Equal(SensorTypes.MassSensor, loaded.SensorConfiguration[1].SensorType);
            Assert.Equal(1, loaded.SensorConfiguration[1].RejecterSelection);
            Assert.Equal(2, loaded.NumberOfRejecters);
            Assert.Equal(340, loaded.RejecterDelay2);
            Assert.Equal((ushort)25, loaded.GetRejectorDwell(1));
            Assert.Equal(RemoteClassLib.RejectDwellBases.PartTracker, loaded.GetRejectDwellBase(1));
            Assert.Equal(RemoteClassLib.RejectDwellBases.RejecterController, loaded.GetRejectDwellBase(0));
            Assert.True(loaded.Diverter.IsInstalled);
            Assert.Equal(DiverterType.SICK_Diverter, loaded.Diverter.Type);
            Assert.Equal("127.0.0.1", new System.Net.IPAddress(loaded.PartTracker_IPAddress).ToString());
            Assert.Equal(0x172u, loaded.PartTrackerFirmwareRev);
            Assert.Equal(LaneConfiguration.PartTracker_t.EightChannelPartTracker, loaded.PartTrackerType);
            Assert.True(loaded.IsInPartTrackerClosedCommunicationPortState);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 30, 0), loaded.PartTrackerClosedCommunicationPortTime);
            Assert.Equal("Lift", loaded.ServoConfiguration[0].Name);
            Assert.Equal(2, loaded.NumberOfMachineParts);
            Assert.Equal("Spindle", loaded.GetMachinePartName(new MPIndex(1)));
            Assert.Equal("Cavity 4", loaded._MPCorrelationMapping[1].GetNameForIndex(4));
            Assert.Equal(RejectMode.RM_CombinedMachineParts, loaded.ForcedRejectConfiguration.CurrentRejectMode);
            Assert.True(loaded.AlarmConfiguration.GetRejectorAlarmConfiguration(1).GetSettingsForAlarm(RejectorAlarmType.MissedResult).OkayBitEnable);
            Assert.False(loaded.AlarmConfiguration.GetRejectorAlarmConfiguration(0).GetSettingsForAlarm(RejectorAlarmType.MissedResult).OkayBitEnable);
            AlarmSettings laneLoaded = loaded.AlarmConfiguration.GetSettingsForAlarm(RejectorAlarmType.MissedResult);
            Assert.True(laneLoaded.AlarmEnable);
            Assert.Equal(AlarmSettings.eDurationMode.OffAfterTrigger, laneLoaded.VisualDurationMode);
            Assert.Equal(2.5f, loaded.AlarmConfiguration.GetSensorAlarmConfiguration(1).PercentDefectsPercentTrigger);
            MachinePartAlarmConfiguration machinePartLoaded = loaded.AlarmConfiguration.GetMachinePartAlarmConfiguration(new MPJoseIndex(1));
            Assert.Equal(7, machinePartLoaded.GetSettingsForAlarm(MachinePartAlarmType.PercentDefectsError).AlarmOutput);
            Assert.Equal(3, machinePartLoaded.ConsecutiveDefectsConsecutiveTrigger);
            Assert.False(machinePartLoaded.GetSettingsForAlarm(MachinePartAlarmType.ExcessiveDefectsError).AlarmEnable);
        }

        // A correlation forwarding master names the sensor of its slave lane (the lane before it)
        // that sees the parts first: the one with the smallest part present delay.
        [Fact]
        public void MasterNamesTheSlaveLanesFirstSensor()
        {
            var slave = new LaneConfiguration(1) { Name = "Line A", NumberOfSensors = 3 };
            slave.SensorConfiguration[0].Name = "Top";
            slave.SensorConfiguration[0].PartPresentDelay = 300;
            slave.SensorConfiguration[1].Name = "Side";
            slave.SensorConfiguration[1].PartPresentDelay = 120;
            slave.SensorConfiguration[2].Name = "Base";
            slave.SensorConfiguration[2].PartPresentDelay = 120;
            Assert.True(slave.Save(1, true));

            GlobalSettings.LaneID = 2;
            var master = new LaneConfiguration(2);
            Selmerix.Localization.Name laneName, sensorName;
            Assert.False(master.GetCorrelationForwardingSlaveSensorName(out laneName, out sensorName));
            master.CorrelationForwarding = LaneConfiguration.CorrelationForwarding_t.MasterPDXDriven;
            Assert.True(master.GetCorrelationForwardingSlaveSensorName(out laneName, out sensorName));
            Assert.Equal("Line A", laneName._Name);
            Assert.Equal("Side", sensorName._Name);
        }

        // A value the parser cannot read is reported (Load is false) and the rest is read; a value
        // read by a plain Parse ends the load there, the elements after it keep their defaults.
        [Theory]
        [InlineData("<excessive_encoder_rate_threshold>fast</excessive_encoder_rate_threshold><number_of_sensors>", 1)]
        [InlineData("<number_of_sensors>one</number_of_sensors><number_of_sensors>", 0)]
        public void AValueThatDoesNotParseIsReported(string badElement, int sensorsRead)
        {
            var config = new LaneConfiguration(4) { Name = "Line D", NumberOfSensors = 1, NumberOfRejecters = 2 };
            Assert.True(config.Save(4, true));
            string path = FilePath(4);
            File.WriteAllText(path, File.ReadAllText(path).Replace("<number_of_sensors>", badElement));

            var loaded = new LaneConfiguration(4);
            Assert.False(loaded.Load(4, path));
            Assert.Equal("Line D", loaded.Name);
            Assert.Equal(sensorsRead, loaded.NumberOfSensors);
            Assert.Equal(sensorsRead * 2, loaded.NumberOfRejecters);
        }

        // Saving is for the lane's own Lane_GUI or the discovery; and only under the en-US locale.
        [Fact]
        public void SaveIsRefusedToOtherProcessesAndOtherLocales()
        {
            var config = new LaneConfiguration(5);
            Assert.Throws<InvalidOperationException>(() => config.Save(5, false));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            Assert.False(config.Save(5, true));
            Assert.False(File.Exists(FilePath(5)));
            Assert.Throws<ArgumentException>(() => config.Load(0));
        }

        // A mass sensor's scaling file: its coefficients scale the calibrated readings; a file whose
        // slope is not positive is refused and set aside (.crpt), and the readings pass unscaled.
        [Theory]
        [InlineData("2.0", true, 20.5)]
        [InlineData("0", false, 10.0)]
        public void MassSensorScalingReadsItsFile(string slope, bool scaledOK, double scaledOf10)
        {
            string file = Path.Combine(ProjectFileLocations.BaseDrive, "mass1.ini");
            File.WriteAllText(file, "[COEFFICIENTS]\nSLOPE=" + slope + "\nINTERCEPT_Y=0.5\nUSE_ZERO_INTERCEPT=False\n");
            var scaling = new LaneConfiguration(6).SensorConfiguration[0].massSensorScaling;
            Assert.Equal(scaledOK, scaling.massSensorIsScaled(file));
            string error = "";
            Assert.Equal(scaledOf10, scaling.convertCalibratedToScaled(10.0, ref error), 6);
            Assert.Equal(scaledOK, File.Exists(file));
        }

        // Lane_GUI's conversion of a scaled sensor's reading: calibrated first, then scaled (on the
        // lane's last sensor, which no lane here uses).
        [Fact]
        public void MassValueConversionCalibratesThenScales()
        {
            string file = Path.Combine(ProjectFileLocations.BaseDrive, "mass2.ini");
            File.WriteAllText(file, "[COEFFICIENTS]\nSLOPE=2.0\nINTERCEPT_Y=0.5\nUSE_ZERO_INTERCEPT=False\n");
            var sensors = LaneConfiguration.Instance().SensorConfiguration;
            int last = sensors.Length - 1;
            sensors[last].massSensorCalibration.setCalibrationData(3, new[] { 0.3, 0.5, 0.7 }, new[] { 70.0, 50.0, 30.0 });
            Assert.True(sensors[last].massSensorScaling.massSensorIsScaled(file));
            try
            {
                string error = "";
                double calibrated = sensors[last].massSensorCalibration.convertNTtoCalibrated(0.3, ref error);
                Assert.Equal(calibrated * 2.0 + 0.5, new Lane_GUI.MassValueConversion().ProcessNTvalue(0.3, last), 6);
            }
            finally
            {
                sensors[last].massSensorScaling.MassSensorCalibration();
            }
        }

        // The mass calibration: measured points (NT, percent) make the tables that convert a
        // reading to the calibrated value and back.
        [Fact]
        public void MassCalibrationConvertsThroughItsPoints()
        {
            var calibration = new LaneConfiguration(6).SensorConfiguration[0].massSensorCalibration;
            calibration.setCalibrationData(3, new[] { 0.3, 0.5, 0.7 }, new[] { 70.0, 50.0, 30.0 });
            string error = "";
            Assert.Equal(0.5, calibration.convertNTtoCalibrated(0.5, ref error), 3);
            Assert.Equal(0.5, calibration.convertCalibratedToNT(0.5, ref error), 3);
            // The points and the default end points lie symmetric about (0.5, 0.5), and so does
            // the curve between them, up to its upper end.
            Assert.Equal(1 - calibration.convertNTtoCalibrated(0.1, ref error), calibration.convertNTtoCalibrated(0.9, ref error), 6);
        }
    }
}
