/*
 * Writes a plain-text support report about the defect database setup. It covers the license-key
 * check, the database drive with its free space and capacity, the defect data file's size and
 * write time, and one line for each lane's database file. The lane count comes from the discovery
 * configuration, or from the number of lane directories when the configuration gives no usable
 * count. A failure while reading a drive or file detail only leaves that detail blank, so its line
 * is still written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Misc;
using Misc.Intellispec;

using Misc.Exceptions;
using Misc.File;
using Misc.KeyLok;

using RemoteClassLib;

using GUIElementsLib;


namespace DefectDB
{
  public class DefectDBSupportInfo
  {
    /// <summary>
    /// Finds the first "number_of_lanes", case-insensitive, then takes the text between the next
    /// '&gt;' and the '&lt;' after it. For example,
    /// "&lt;number_of_lanes&gt;4&lt;/number_of_lanes&gt;" gives "4" and so 4 lanes; text that is
    /// not a number leaves the count at 0.
    /// </summary>
    private static int FindNumberOfLanes()
    {
      string sDiscCfgPath   = ProjectFileLocations.BuildDiscoveryConfigurationFilePath();

      int numLanes          = 0;

      if (File.Exists( sDiscCfgPath ))
      {
        string        discCfg;
        using (StreamReader rd = new StreamReader( sDiscCfgPath ))
        {
          discCfg       = rd.ReadToEnd();
        }
        int idxNumLanesMark   = discCfg.IndexOf( "number_of_lanes", StringComparison.InvariantCultureIgnoreCase );
        if (idxNumLanesMark >= 0)
        {
          int idxNumLanesLeft   = discCfg.IndexOf( '>', idxNumLanesMark );
          if (idxNumLanesLeft >= 0)
          {
            idxNumLanesLeft++;
            int idxNumLanesRight  = discCfg.IndexOf( '<', idxNumLanesLeft );
            string sNumLanes      = discCfg.Substring( idxNumLanesLeft, idxNumLanesRight - idxNumLanesLeft );
            int parseNumLanes;
            if (int.TryParse( sNumLanes, out parseNumLanes ))
            {
              numLanes        = parseNumLanes;
            }
          }
        }
      }

      // A missing file, a missing mark, an unparsable value, or a count of zero or less all fall
      // back to counting lane directories.
      if (numLanes <= 0)
      {
        string      sLaneDirPattern   = ProjectFileLocations.BuildLaneDirectoryPattern();
        List<string> lsLaneDirPaths   = DirectoryHelper.MatchDirectories( sLaneDirPattern );
        numLanes                      = lsLaneDirPaths.Count;
      }

      return numLanes;
    }

    public static void WriteSupportInfo( TextWriter wr )
    {
      try
      {
        wr.WriteLine( "Dongle present: " + keylok.IsDefectDBEnabled() );

        DriveInfo one = DefectDBAccess.FindDefectDBDrive();
        string sDriveDescr = (one != null) ? (one.VolumeLabel + " (" + one.RootDirectory + ")") : "NOT FOUND";

        // The space detail stays empty when no drive was found or when reading its sizes throws.
        string sSpace       = "";
        try
        {
          if (sDriveDescr != "NOT FOUND")
          {
            sSpace            = string.Format( " Free Space = {0:N0} bytes; Capacity = {1:N0} bytes", one.AvailableFreeSpace, one.TotalSize );
          }
        }
        catch (Exception) {  }
        wr.WriteLine( "DDB Drive: " + sDriveDescr + sSpace );

        string sDDFPath = DefectDBAccess.GetDefectDataFilePath() ?? "NOT FOUND";
        string sDDFDescr = "";
        try
        {
          if (sDDFPath != "NOT FOUND")
          {
            System.IO.FileInfo    ddf       = new System.IO.FileInfo( sDDFPath );
            sDDFDescr             = string.Format( " Size = {0:N0} bytes; Modified = {1}, ", ddf.Length, ddf.LastWriteTime.ToString( "s" ) );
          }
        }
        catch (Exception) { }
        wr.WriteLine( "DDF Path: " + sDDFPath + sDDFDescr );

        int lanes = FindNumberOfLanes();
        // Lanes are numbered from 1 for both the path lookup and the printed label; a count of 0
        // writes no lane lines.
        for (int i = 0; i < lanes; i++)
        {
          string      ddbPath     = DefectDBAccess.GetDefectDBPath( i + 1 ) ?? "NOT FOUND";
          string      ddbDescr    = "";
          try
          {
            if (ddbPath != "NOT FOUND")
            {
              System.IO.FileInfo info       = new System.IO.FileInfo( ddbPath );
              ddbDescr            = string.Format( " Size = {0:N0} bytes; Modified = {1}", info.Length, info.LastWriteTime.ToString( "s" ) );
            }
          }
          catch (Exception) { }
          wr.WriteLine( "DDB Path (Lane " + (i+1) + "): " + ddbPath + ddbDescr );
        }
      }
      catch (Exception ex)
      {
        // The exception is rethrown only when the handler returns true; otherwise the report just
        // ends at the failing line, and the lines written before it remain.
        if (DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }
  }
}
