/*
 * Reads a system configuration XML file and appends a readable summary to a text box. It shows the
 * lane count, then for each lane its tracker type, how many inspection systems it has and the name
 * of each one. A single xmlData object is reused for every lookup. Its lineNumberStartSearch is
 * moved to the line where the last value was found, so repeated tags such as "lane" and
 * "inspection_system" are picked up in file order. Problems are written to the text box or to the
 * trace.
 */
using System;
using PopupDialogLib;
using System.Windows.Forms;
using System.IO;

namespace RestoreSupportPackage
{
	class configFileDisplay
	{
        public void ReadSystemConfigV2(PTextBox txtDisplay, string SysConfigFilespec)
        {
			// Search path for the lane count, which is a single tag.
			string [] strSearchData = { "number_of_lanes"};
			try
			{
				string strErrorMsg = "";
				xmlReader xmlread = new xmlReader(SysConfigFilespec, ref strErrorMsg);
				// The reader reports a failure through strErrorMsg, and any non-empty message ends
				// the method after it is shown.
				if(strErrorMsg != "")
                {
                    txtDisplay.Text += strErrorMsg;
                    return;
                }
 
				if(!File.Exists(SysConfigFilespec))
                {
                    txtDisplay.Text += string.Format(" System Config file {0} not found\r\n", SysConfigFilespec);
                    return;
                }
				//-- Get Number of Lanes
				xmlData dataProcessCap = new xmlData(strSearchData, 0);
				xmlread.getValue(ref dataProcessCap);
				// If the value is not a number, int.Parse throws, and the catch below keeps
				// whatever text was already appended.
				int iNumberOfLanes = int.Parse(dataProcessCap.returnValue);
                txtDisplay.Text += string.Format("Number of lanes = {0}\r\n", iNumberOfLanes);

				// Later searches start at the lane count's line, so the lane entries after it are
				// found in order.
				dataProcessCap.lineNumberStartSearch = dataProcessCap.lineNumberFoundAt;
                // Lanes are shown numbered from 1, so a count of 2 prints Lane 1 and Lane 2.
                for (int ilane = 1; ilane < iNumberOfLanes + 1; ilane++)
                {
                    txtDisplay.Text += string.Format("  Lane {0}:\r\n", ilane);
                    //-- Get Lane Tracker Data
                    strSearchData = new string[] { "lane", "part_tracker_type" };
                    dataProcessCap.searchValues = strSearchData;
                    // The start line is not advanced after the tracker lookup, so the next search
                    // begins from the same point.
                    xmlread.getValue(ref dataProcessCap);
                    txtDisplay.Text += string.Format("    tracker: {0}\r\n", dataProcessCap.returnValue);

                    //-- Get number of Inspections Systems in this Lane
                    strSearchData = new string[] { "lane", "number_of_inspection_systems" };
                    dataProcessCap.searchValues = strSearchData;
                    xmlread.getValue(ref dataProcessCap);
                    // Moving past this lane's count means the name searches, and then the next
                    // lane's searches, begin after it.
                    dataProcessCap.lineNumberStartSearch = dataProcessCap.lineNumberFoundAt;
                    int iNumberOfInspections = int.Parse(dataProcessCap.returnValue);
                    txtDisplay.Text += string.Format("    number of inspection systems = {0}\r\n", iNumberOfInspections);

                    //-- Get Each Inspection System Name
                    for (int iInspection = 0; iInspection < iNumberOfInspections; iInspection++)
                    {
                        //-- Get Name of Inspection System in this Lane
                        strSearchData = new string[] { "inspection_system", "name" };
                        dataProcessCap.searchValues = strSearchData;
                        xmlread.getValue(ref dataProcessCap);
                        // Each advance moves on to the next name, so three systems print as [1],
                        // [2] and [3].
                        dataProcessCap.lineNumberStartSearch = dataProcessCap.lineNumberFoundAt;
                        txtDisplay.Text += string.Format("      inspection systems [{0}] = {1}\r\n", iInspection + 1, dataProcessCap.returnValue);
                    }//----  End of "for (int iInspection=0; iInspection<iNumberOfInspections;iInspection++)"
                }//-- End of for (int ilane = 1; ilane < iNumberOfLanes + 1; ilane++)
            }
			catch(Exception e1)
			{
                // Every failure, a parse error included, is only traced, and the text box keeps
                // the partial output.
                System.Diagnostics.Trace.WriteLine(string.Format("Exception in ReadSystemConfigV2: {0}", e1.Message));
			}
        }//-- End of "ReadSystemConfigV2()"

	}//-- End of "class configFileDisplay"

}
