/*
 * Starts a sensor data log through the remote commands. SetLogging picks a reading count and finds
 * the next unused numbered log file in the system log directory. It passes both, with the sensor
 * index, to the remote log setup, and can optionally show the target file, count and sensor to the
 * user. The count comes from countOverride when that is positive; otherwise it is read from the
 * DIAG section of the lane's mass ini file.
 */
using GUIElementsLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.File;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;
using System.IO;

namespace Lane_GUI
{
	public class sensorLogging
	{
		public void SetLogging(int m_ndxSensorLastClicked, bool showMessageBox, int countOverride )
		{
			iniFileIO massFile = new iniFileIO(massCommon.massIniFilespec(LaneConfiguration.Instance().LaneNumber_0));
			
			int count = 0;
			if (countOverride > 0){
				count = countOverride;
			}
			else{
				count = massFile.readInt("DIAG", "logDataCount", 200,  iniFileIO.createEntry.yes); 
			}
			// A count outside 1 to 500, whether from the override or the file, is reset to 200,
			// and 200 is written back to the ini file.
			if (count < 1  ||  count>500) {
				count = 200;
				massFile.writeValue("DIAG", "logDataCount", "200");
			}
			
			string filespec = "";
			int lognum = GetNextLogNumber(ref filespec);
			
			RemoteCommands.Instance().SetupLogFunction(count, lognum, m_ndxSensorLastClicked);
			if(showMessageBox){
				MsgFList_ItemList msgList = new MsgFList_ItemList();
				msgList.AddLine(Msg.F(Str.Saving_to), Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)filespec));
				msgList.AddLine(Msg.F(Str.Number_of_Readings), Msg.F(Str.R0.Dflt, count), true);
				msgList.AddLine(Msg.F(Term.Sensor.Dflt), Msg.F(Str._R0_R1_.Bracket, (Selmerix.Localization.Name)LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked].Name, InspectionManagerLib.SensorID.FromIndex(m_ndxSensorLastClicked).ID), true);
				PMessageBox.Show(msgList, Msg.F(Str.Data_Log));
			}
			
		}

		private int GetNextLogNumber(ref string filespec)
		{
			int lognum = -1;

			bool OK = false;
			string logFilespec = "";
			string fileName = "";
			string lognumString;
			while (!OK) {
				lognum++;
				lognumString = string.Format( "{0}", lognum );
				// Left-pads the number to five digits, so lognum 7 gives SensorData00007.log. The
				// search starts at 0 and stops at the first name with no existing file.
				while (lognumString.Length<5){
					lognumString = "0" + lognumString;
				}
				fileName = string.Format("SensorData{0}.log", lognumString );
				logFilespec = System.IO.Path.Combine(ProjectFileLocations.SystemLogDirectory, fileName);
				OK = !File.Exists(logFilespec);
			}
			MassTrace.TraceLine("logFilespec = {0}", new object[] { logFilespec });
			filespec = logFilespec;
			return lognum;
		}
	}
}
