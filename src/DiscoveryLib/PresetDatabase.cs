/*
 * Keeps a small XML database of saved inspection-module configurations: a master file in the
 * presets folder lists each preset's name, number and optional version, visibility and notes, and
 * one file per preset number holds the configuration itself. LoadPresets parses the master file
 * into a PresetsSummary, which the other public methods use to hand out numbers, list names or
 * fill a list box. SaveNewPreset loads the summary, takes NextID as the new number, rewrites the
 * master file with the new record appended, then writes the preset's own file. The master-file
 * writers copy every record already on disk whole, so extra elements survive a rewrite. The static
 * flag m_LastLoadFailed is set by each LoadPresets call and read by SaveNewPreset. Caught
 * exceptions go to DefaultExceptionHandler.Handle, and are rethrown only when it returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Version;

namespace DiscoveryLib
{
   /// <summary>
   /// This class handles creating/modifying/deleting the preset-configuration database.
   /// 
   /// The purpose of this database is to remember a set of inspection-configurations for later use.
   /// </summary>
   public class PresetDatabase
   {
      #region XML parsing constants

      /// <summary>
      /// Element names of the master file: a preset_record root holding count and next_id, then one
      /// preset element per record with name first, optional minVersion, notes, line and NoDisplay,
      /// and number last, because the reader treats number as the end of a record.
      /// </summary>
      private const string m_cfg_XML_PresetRecord = "preset_record";
      private const string m_cfg_XML_Count = "count";
      private const string m_cfg_XML_NextID = "next_id";
      private const string m_cfg_XML_Preset = "preset";
      private const string m_cfg_XML_Name = "name";
      private const string m_cfg_XML_MinimumVersion = "minVersion";
      private const string m_cfg_XML_Notes = "notes";
      private const string m_cfg_XML_NotesNewLine = "line";
      private const string m_cfg_XML_Number = "number";
      private const string m_cfg_XML_SkipDisplayInList = "NoDisplay";

      #endregion

      #region descriptor structs
      public struct PresetDescription
      {
         /// <summary>
         /// Display name of the preset, as read from its name element.
         /// </summary>
         public string Name;
         /// <summary>
         /// Preset number, which also selects the per-preset file
         /// InspectionModulePreset_&lt;Number&gt;.xml.
         /// </summary>
         public int Number;
         /// <summary>
         /// Starts true when the name is read and becomes false when a NoDisplay element with text
         /// follows in the same record.
         /// </summary>
         public bool DisplayThisInList;
         /// <summary>
         /// True when the running series version is at least the record's minVersion, or when
         /// minVersion is missing or unrecognised; false hides the record from the list box.
         /// </summary>
         public bool MinimumVersion;
         /// <summary>
         /// Notes text lines, plus " " for each empty line element; created when the record's name
         /// is read.
         /// </summary>
         public List<string> notes;
      }

      public struct PresetsSummary
      {
         /// <summary>
         /// Record count as stored in the file; it sizes Presets and bounds every loop over the
         /// array.
         /// </summary>
         public int Count;
         /// <summary>
         /// Number to hand out for the next new preset.
         /// </summary>
         public int NextID;
         /// <summary>
         /// One entry per record, allocated when count is read, so it is null when the master file
         /// is absent.
         /// </summary>
         public PresetDescription[] Presets;
      }

      #endregion

      #region file saving/loading methods

      /// <summary>
      /// Reports only whether the master file exists; its contents are not checked.
      /// </summary>
      public static bool PresetsAreAvailable()
      {
         bool result = false;

         String s = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" + ConfigurationPresetsFilename;
         if (File.Exists(s))
         {
            result = true;
         }
         return result;
      }


      public static void SaveNewPreset(InspectionModuleDiscoveryConfiguration InspectionModule)
      {
         try
         {
            // ok - load the existing presets!
            PresetsSummary presets = new PresetsSummary();
            PresetDatabase.LoadPresets(out presets);
            // LoadPresets sets this flag when it caught and swallowed an error; returning here
            // avoids rewriting the master file from the fallback summary, which has no records.
            if (m_LastLoadFailed) return;

            // ok - we need to assign a new number to this thing now
            int NewNumber = (presets.NextID)++;
            // Update database
            PresetDatabase.UpdatePresets(ref presets, NewNumber, InspectionModule.Name);
            // NewNumber took NextID before the increment, so with next_id 105 the new preset is
            // 105 and the rewritten master file records 106. When the master file is absent,
            // NextID is 0, so the first preset is 0.
            InspectionModule.ConfigurationNumber = NewNumber;

            // Now save this file!
            SavePreset(NewNumber, InspectionModule);
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
         }
      }

      /// <summary>
      /// Writes one configuration to the file for PresetNumber, replacing any file of that name;
      /// the master file is not touched, so a new number must also be recorded through
      /// UpdatePresets.
      /// </summary>
      public static void SavePreset(int PresetNumber, InspectionModuleDiscoveryConfiguration InspectionModule)
      {
         try
         {
            string FullPath;

            // Ensure that the directory exists
            FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath();
            if (!Directory.Exists(FullPath))
            {
               Directory.CreateDirectory(FullPath);
            }

            FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" + BuildConfigurationPresetFilename(PresetNumber);

            using (
               XmlTextWriter xmlWriter = new XmlTextWriter(FullPath, System.Text.Encoding.UTF8))
            {
               xmlWriter.Formatting = Formatting.Indented;
               // Only the XML declaration is written here; the module's Save supplies all
               // elements.
               xmlWriter.WriteStartDocument();
               InspectionModule.Save(xmlWriter);
            }
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
         }
      }

      /// <summary>
      /// Fills InspectionModule from the preset's file, or resets it when the file is missing or a
      /// swallowed error occurs during reading.
      /// </summary>
      public static void LoadPreset(int PresetNumber, InspectionModuleDiscoveryConfiguration InspectionModule)
      {
         try
         {
            String FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                              BuildConfigurationPresetFilename(PresetNumber);

            if (File.Exists(FullPath))
            {
               using (StreamReader xmlReadStream = new StreamReader(FullPath, System.Text.Encoding.UTF8, true))
               {
                  using (XmlTextReader xmlReader = new XmlTextReader(xmlReadStream))
                  {
                     // External resources such as DTDs are not resolved while reading the file.
                     xmlReader.XmlResolver = null;
                     xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
                     InspectionModule.Load(xmlReader);
                  }
               }
            }
            else
            {
               InspectionModule.Reset();
            }
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
            InspectionModule.Reset();
         }
      }

      /// <summary>
      /// Retrieve next preset ID, and increment/save the ID.   Increments the 
      /// database NextID field for next time.
      /// </summary>
      /// <returns></returns>
      public static int GetNextConfigurationNumber()
      {
         int NextPresetIDNum = 100;
         try
         {
            PresetsSummary presets = new PresetsSummary();
            PresetDatabase.LoadPresets(out presets);

            NextPresetIDNum = (presets.NextID)++;

            PresetDatabase.SavePresets(ref presets);
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
         }
         return NextPresetIDNum;
      }

      /// <summary>
      /// Returns every record's name, including hidden and version-incompatible ones; unlike the
      /// other public methods it has no catch of its own.
      /// </summary>
      public static List<string> GetExistingPresetNames()
      {
         PresetsSummary presets = new PresetsSummary();
         LoadPresets(out presets);

         //  build the list of file names for return....
         List<string> fileNames = new List<string>(presets.Count);
         for (int i = 0; i < presets.Count; ++i)
         {
            fileNames.Add(presets.Presets[i].Name);
         }
         return fileNames;
      }


      /// <summary>
      /// load the preset database
      /// 
      /// Fills the Values array with the preset number of each entry added
      /// to the list box.
      /// </summary>
      public static void FillConfigurationPresetListBox(ListBox control, int[] Values)
      {
         // Cleared before the try, so the list box ends up empty if loading fails.
         control.Items.Clear();

         try
         {
            //  load the list of available presets...
            PresetsSummary presets = new PresetsSummary();
            LoadPresets(out presets);

            // Add preset names to control
            for (int i = 0; i < presets.Count; i++)
            {
               //  confirm we need to display this one!
               //  we also DO want to skip ones that are now unusable because
               //  of version changes...
               if ((presets.Presets[i].DisplayThisInList) && (presets.Presets[i].MinimumVersion))
               {
                  control.Items.Add(presets.Presets[i].Name);
                  // Values is indexed by list position, not record position: with records A,
                  // hidden B, C the box shows A and C, and Values[0] and Values[1] hold A's and
                  // C's numbers. Values needs a slot for each shown item; later slots are left as
                  // they were.
                  Values[control.Items.Count - 1] = presets.Presets[i].Number;
                  TraceLine("Adding #{0} - '{1}' num = {2},  Values[{3}] = {4} ",
                            i, presets.Presets[i].Name, presets.Presets[i].Number,
                            control.Items.Count - 1, Values[control.Items.Count - 1]);
               }
            }
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
         }
      }

      /// <summary>
      /// Parses the master file by remembering the last element name and handling each text node by
      /// that name, so the order of elements in the file drives the result. A missing file yields a
      /// default summary: Count 0, NextID 0, Presets null.
      /// </summary>
      public static void LoadPresets(out PresetsSummary presets)
      {
         PresetsSummary descriptor = new PresetsSummary();
         // Reset on every call, so the flag reflects only the most recent load.
         m_LastLoadFailed = false;

         try
         {
            String PresetFilename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                                    ConfigurationPresetsFilename;

            if (File.Exists(PresetFilename))
            {
               #region Read XML
               String LastName = "";
               int i = 0;

               using (StreamReader xmlReadStream = new StreamReader(PresetFilename, System.Text.Encoding.UTF8, true))
               {
                  using (XmlTextReader xmlReader = new XmlTextReader(xmlReadStream))
                  {
                     xmlReader.XmlResolver = null;
                     xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;

                     while (xmlReader.Read())
                     {
                        switch (xmlReader.NodeType)
                        {
                           case XmlNodeType.Element:
                              LastName = xmlReader.Name;
                              // An empty line element adds a single-space note; it needs the
                              // current record's notes list, so it must follow that record's name.
                              if (LastName == m_cfg_XML_NotesNewLine)
                              {
                                 //  a <line> indicates a blank line rather than a '\n' in text...
                                 descriptor.Presets[i].notes.Add(" ");
                              }
                              break;
                           case XmlNodeType.Text:
                              switch (LastName)
                              {
                                 case m_cfg_XML_Count:
                                    // Count must come before the first preset, because each record
                                    // is written into the array allocated here; more records than
                                    // count overflows the array and ends in the catch below.
                                    descriptor.Count = Int32.Parse(xmlReader.Value);
                                    descriptor.Presets = new PresetDescription[descriptor.Count];
                                    break;

                                 case m_cfg_XML_NextID:
                                    descriptor.NextID = Int32.Parse(xmlReader.Value);
                                    break;

                                 case m_cfg_XML_Notes:
                                    // Each text node becomes one notes entry; text broken by other
                                    // nodes gives several entries.
                                    descriptor.Presets[i].notes.Add(xmlReader.Value);
                                    break;

                                 case m_cfg_XML_Name:
                                    //  assume we will DO display this!
                                    descriptor.Presets[i].DisplayThisInList = true;

                                    //  assume compatabile until otherwise stated...
                                    descriptor.Presets[i].MinimumVersion = true;

                                    // Name starts a record: it resets both flags and creates a new
                                    // notes list, so elements that use the list must come after
                                    // the name.
                                    descriptor.Presets[i].Name = xmlReader.Value;
                                    descriptor.Presets[i].notes = new List<string>();
                                    break;

                                 case m_cfg_XML_MinimumVersion:

                                    //  originally only 5.2, but NOW let's set the minVersion to
                                    //  correctly identiy the "family" it belongs to!

                                    Misc.Version.Version compatibility;

                                    // Known minVersion strings map to series versions; whitespace
                                    // or any other spelling falls to the final else.
                                    if (xmlReader.Value == "5.2")
                                    {
                                       compatibility = SeriesVersion.V5_2;
                                    }
                                    else if (xmlReader.Value == "5.3")
                                    {
                                       compatibility = SeriesVersion.V5_3;
                                    }
                                    else if (xmlReader.Value == "5.4")
                                    {
                                       compatibility = SeriesVersion.V5_4;
                                    }
                                    else if (xmlReader.Value == "5.5")
                                    {
                                       compatibility = SeriesVersion.V5_5;
                                    }
                                    else if (xmlReader.Value == "5.6")
                                    {
                                       compatibility = SeriesVersion.V5_6;
                                    }
                                    else if (xmlReader.Value == "5.7")
                                    {
                                       compatibility = SeriesVersion.V5_7;
                                    }
                                    else if (xmlReader.Value == "5.8")
                                    {
                                       compatibility = SeriesVersion.V5_8;
                                    }
                                    else if (xmlReader.Value == "5.9")
                                    {
                                       compatibility = SeriesVersion.V5_9;
                                    }
                                    else if (xmlReader.Value == "6.0")
                                    {
                                       compatibility = SeriesVersion.V6_0;
                                    }
                                    else if (xmlReader.Value == "6.1")
                                    {
                                       compatibility = SeriesVersion.V6_1;
                                    }
                                    else
                                    {
                                       descriptor.Presets[i].notes.Add("Invalid version field: " + (xmlReader.Value ?? "(null)"));
                                       descriptor.Presets[i].notes.Add("Valid fields are: 5.2 through 6.1");
                                       // The record stays marked compatible because the name
                                       // already set MinimumVersion to true.
                                       break;  // aka "continue"
                                    }

                                    // For example, with the running version at 5.8 and minVersion
                                    // 6.0, this is false and the list box skips the record.
                                    descriptor.Presets[i].MinimumVersion = (SeriesVersion.Version >= compatibility);
                                    break;

                                 case m_cfg_XML_SkipDisplayInList:
                                    // The element's text is ignored; any text hides the record,
                                    // but an empty NoDisplay element produces no text node and has
                                    // no effect.
                                    descriptor.Presets[i].DisplayThisInList = false;
                                    break;

                                 case m_cfg_XML_Number:
                                    //  we've finished reading that one, let's move along to the next
                                    //  record!
                                    descriptor.Presets[i].Number = Int32.Parse(xmlReader.Value);
                                    // Number ends the record, so every later element applies to
                                    // the next array slot.
                                    ++i;
                                    break;
                              }
                              break;
                           case XmlNodeType.Attribute:
                              break;
                           case XmlNodeType.EndElement:
                              break;
                        }
                     }
                  }
               }
               #endregion
            }
         }
         catch (Exception e)
         {
            // On a swallowed error the partial results are discarded and replaced by a fallback:
            // NextID 100, Count 0 and one empty entry.
            if (DefaultExceptionHandler.Handle(e)) throw;

            m_LastLoadFailed = true;
            descriptor.NextID = 100;
            descriptor.Count = 0;

            descriptor.Presets = new PresetDescription[1];
            descriptor.Presets[0].Name = "";
            descriptor.Presets[0].Number = 0;
         }

         presets = descriptor;
      }


      // - PRIVATE METHODS


      #region Configuration Presets

      /// <summary>
      /// Save the master database file. ("Presets.XML")
      /// </summary>
      private static void SavePresets(ref PresetsSummary presets)
      {
         try
         {
            // Existing records must be read before the writer opens the same path, because opening
            // it for writing empties the file.
            Dictionary<int, XmlNode> existing = ReadExistingPresetRecords();
            string FullPath;

            #region Ensure that the directory exists
            FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath();

            if (!Directory.Exists(FullPath))
            {
               Directory.CreateDirectory(FullPath);
            }
            #endregion

            FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                       PresetDatabase.ConfigurationPresetsFilename;

            using (XmlTextWriter xmlWriter = new XmlTextWriter(FullPath, System.Text.Encoding.UTF8))
            {
               xmlWriter.Formatting = Formatting.Indented;
               xmlWriter.WriteStartDocument();
               xmlWriter.WriteComment("This file contains a list of ChromaPulse camera lighting presets.");
               xmlWriter.WriteStartElement(m_cfg_XML_PresetRecord);
               xmlWriter.WriteElementString(m_cfg_XML_Count, presets.Count.ToString());
               xmlWriter.WriteElementString(m_cfg_XML_NextID, presets.NextID.ToString());

               // A record already in the existing file is copied whole, keeping any minVersion,
               // NoDisplay or notes elements. Other records are written with only name and number.
               for (int i = 0; i < presets.Count; ++i)
               {
                  XmlNode record;
                  // Records are matched by number, so a record on disk with the same number keeps
                  // its notes, version and visibility elements even if the summary's name differs.
                  if (existing.TryGetValue(presets.Presets[i].Number, out record))
                  {
                     record.WriteTo(xmlWriter);
                     continue;
                  }
                  xmlWriter.WriteStartElement(m_cfg_XML_Preset);
                  xmlWriter.WriteElementString(m_cfg_XML_Name, presets.Presets[i].Name);
                  xmlWriter.WriteElementString(m_cfg_XML_Number, presets.Presets[i].Number.ToString());
                  xmlWriter.WriteEndElement();
               }

               xmlWriter.WriteEndElement();
            }
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
         }
      }


      /// <summary>
      /// Rewrites the master file like SavePresets but adds one record for name and number at the
      /// end and writes Count plus one. With Count 3, the caller's incremented NextID 8 and number
      /// 7, the file holds count 4, next_id 8 and the new record last. The caller must already have
      /// advanced NextID.
      /// </summary>
      private static void UpdatePresets(ref PresetsSummary presets, int number, string name)
      {
         try
         {
            Dictionary<int, XmlNode> existing = ReadExistingPresetRecords();
            string FullPath;

            #region Ensure that the directory exists

            FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath();

            if (!Directory.Exists(FullPath))
            {
               Directory.CreateDirectory(FullPath);
            }
            #endregion

            FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                       PresetDatabase.ConfigurationPresetsFilename;

            using (XmlTextWriter xmlWriter = new XmlTextWriter(FullPath, System.Text.Encoding.UTF8))
            {
               xmlWriter.Formatting = Formatting.Indented;
               xmlWriter.WriteStartDocument();
               xmlWriter.WriteComment("This file contains a list of inspection module presets.");
               xmlWriter.WriteStartElement(m_cfg_XML_PresetRecord);
               xmlWriter.WriteElementString(m_cfg_XML_Count, (presets.Count + 1).ToString());
               xmlWriter.WriteElementString(m_cfg_XML_NextID, presets.NextID.ToString());

               for (int i = 0; i < presets.Count; ++i)
               {
                  XmlNode record;
                  // As in SavePresets, a record already on disk is copied with all its elements
                  // rather than rebuilt from name and number.
                  if (existing.TryGetValue(presets.Presets[i].Number, out record))
                  {
                     record.WriteTo(xmlWriter);
                     continue;
                  }
                  xmlWriter.WriteStartElement(m_cfg_XML_Preset);
                  xmlWriter.WriteElementString(m_cfg_XML_Name, presets.Presets[i].Name);
                  xmlWriter.WriteElementString(m_cfg_XML_Number, presets.Presets[i].Number.ToString());
                  xmlWriter.WriteEndElement();
               }

               xmlWriter.WriteStartElement(m_cfg_XML_Preset);
               xmlWriter.WriteElementString(m_cfg_XML_Name, name);
               xmlWriter.WriteElementString(m_cfg_XML_Number, number.ToString());
               xmlWriter.WriteEndElement();

               xmlWriter.WriteEndElement();
            }
         }
         catch (Exception e)
         {
            if (DefaultExceptionHandler.Handle(e)) throw;
         }
      }


      /// <summary>
      /// Build the full filename for a configuration preset file.
      /// </summary>
      private static string BuildConfigurationPresetFilename(int PresetNumber)
      {
         // For example, preset 12 is stored as InspectionModulePreset_12.xml in the presets
         // folder.
         return "InspectionModulePreset_" + PresetNumber.ToString() + ".xml";
      }

      /// <summary>
      /// Read the preset records of the existing master file, keyed by preset number.
      /// </summary>
      private static Dictionary<int, XmlNode> ReadExistingPresetRecords()
      {
         Dictionary<int, XmlNode> records = new Dictionary<int, XmlNode>();
         String FullPath = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                           ConfigurationPresetsFilename;
         if (File.Exists(FullPath))
         {
            try
            {
               XmlDocument doc = new XmlDocument();
               doc.XmlResolver = null;
               doc.Load(FullPath);
               foreach (XmlNode node in doc.GetElementsByTagName(m_cfg_XML_Preset))
               {
                  XmlNode numberNode = node[m_cfg_XML_Number];
                  int presetNumber;
                  // Records without a number element or with non-numeric text are skipped; for a
                  // duplicate number, the first record in the file wins.
                  if (numberNode != null && Int32.TryParse(numberNode.InnerText, out presetNumber) &&
                      !records.ContainsKey(presetNumber))
                  {
                     records.Add(presetNumber, node);
                  }
               }
            }
            catch (XmlException)
            {
               // A parse error clears any records found, so the writers then write every record
               // with name and number only.
               records.Clear();
            }
         }
         return records;
      }

      //  the master filename where the presets information is saved...
      private const string ConfigurationPresetsFilename = "ConfigurationPresets.xml";
      /// <summary>
      /// Static state shared by all callers; it is set by LoadPresets and read by SaveNewPreset
      /// right after its own LoadPresets call.
      /// </summary>
      private static bool m_LastLoadFailed = false;

      #endregion




      //  --------------------
      //  TRACING
      //  --------------------

      private static void TraceLine(string fmt, params object[] args)
      {
         // Ordinary trace lines print only when the SystemConfiguration tracing flag is set.
         TraceLine(TracingFlags.SystemConfiguration, fmt, args);
      }

      private static void TraceLine_Forced(string fmt, params object[] args)
      {
         // AlwaysForState makes the check below pass whatever tracing flags are set.
         TraceLine(TracingFlags.AlwaysForState, fmt, args);
      }

      private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
      {
         // The explicit AlwaysForState comparison lets forced lines print even when
         // Tracing.FlagsSet returns false for that flag.
         if (Tracing.FlagsSet(flags) || flags == TracingFlags.AlwaysForState)
         {
            DebugOut.TraceLine("PresetDB", fmt, args);
         }
      }

      #endregion
   }
}
