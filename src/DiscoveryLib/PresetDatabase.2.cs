/*
 * Keeps a library of inspection module presets on disk: an index file lists each preset's name,
 * number and visibility along with the next free number, and each preset's settings live in their
 * own XML file named after its number. LoadPresets parses the index into a PresetsSummary struct,
 * which the public methods read, change and write back through UpdatePresets or SavePresets.
 * SaveNewPreset reserves a number from next_id, appends the entry to the index, then writes the
 * module's settings. LoadPresets sets the shared m_LastLoadFailed flag on each call so that
 * callers can tell a parse failure from an empty index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Misc;
using System.Windows.Forms;
using GUIElementsLib;

namespace DiscoveryLib
{
/// <summary>
/// Static helpers over the presets folder; all file names are joined to
/// BuildInspectionModulePresetsPath with a backslash.
/// </summary>
public class PresetDatabase
{
    private const string m_cfg_XML_PresetRecord = "preset_record";
    private const string m_cfg_XML_Count = "count";
    private const string m_cfg_XML_NextID = "next_id";
    private const string m_cfg_XML_Preset = "preset";
    private const string m_cfg_XML_Name = "name";
    private const string m_cfg_XML_Number = "number";
    /// <summary>
    /// Element written only for hidden presets; its text is not parsed, so any content hides the
    /// preset.
    /// </summary>
    private const string m_cfg_XML_SkipDisplayInList = "NoDisplay";
    private const string ConfigurationPresetsFilename = "ConfigurationPresets.xml";
    /// <summary>
    /// Set by each LoadPresets call; only SaveNewPreset checks it.
    /// </summary>
    private static bool m_LastLoadFailed = false;
    //---------------------------------------------------------------------------------------------
    public static bool PresetsAreAvailable()
    {
        // Only the index file is checked, not any individual preset file.
        string Filename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" + ConfigurationPresetsFilename;
        return File.Exists(Filename);
    }
    public static void SaveNewPreset(InspectionModuleDiscoveryConfiguration InspectionModule)
    {
        // save the preset and update the inspection module setting 
        try
        {
            // first count the existing presets and record the next ID to use
            PresetsSummary presets = new PresetsSummary();
            LoadPresets(out presets);
            // Returning here keeps a failed parse from rewriting the index with the fallback
            // summary.
            if (m_LastLoadFailed) return;
            // Post-increment: the new preset takes the old value and the summary keeps the next
            // one, so next_id 105 gives this preset 105 and stores 106.
            int ConfigurationNumber = presets.NextID++;
            // now update the remaining presets 
            UpdatePresets(ref presets, ConfigurationNumber, InspectionModule.Name);
            InspectionModule.ConfigurationNumber = ConfigurationNumber;
            // save the preset 
            SavePreset(ConfigurationNumber, InspectionModule);
        }
        catch (Exception excep)
        {
            // When Handle returns true the exception is rethrown with its stack; otherwise it is
            // swallowed and the method returns.
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
        }
    }
    public static void SavePreset(int PresetNumber, InspectionModuleDiscoveryConfiguration InspectionModule)
    {
        try
        {
            string Filename = ProjectFileLocations.BuildInspectionModulePresetsPath();
            if (!Directory.Exists(Filename))
            {
                Directory.CreateDirectory(Filename);
            }
            // An existing file for this number is overwritten, since XmlTextWriter creates the
            // file anew.
            Filename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                BuildConfigurationPresetFilename(PresetNumber);
            using (XmlTextWriter XmlFile = new XmlTextWriter(Filename, System.Text.Encoding.UTF8))
            {
                XmlFile.Formatting = Formatting.Indented;
                XmlFile.WriteStartDocument();

                // write out inspection module settings 
                InspectionModule.Save(XmlFile);
            }
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
        }
    }
    public static void LoadPreset(int PresetNumber, InspectionModuleDiscoveryConfiguration InspectionModule)
    {
        try
        {
            string Filename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                BuildConfigurationPresetFilename(PresetNumber);
            // A number with no settings file, as when SaveNewPreset failed after updating the
            // index, loads as a reset module.
            if (File.Exists(Filename))
            {
                // The final argument lets a byte order mark override the UTF-8 default.
                using (StreamReader rdr = new StreamReader(Filename, Encoding.UTF8, true))
                {
                    // Create an XmlReader object to read the XML file...
                    using (XmlTextReader XmlFile = new XmlTextReader(rdr))
                    {
                        XmlFile.WhitespaceHandling = WhitespaceHandling.Significant;

                        // load inspection module settings from file
                        InspectionModule.Load(XmlFile);
                    }
                }
            }
            else
            {
                InspectionModule.Reset();
            }
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
            // Resetting after a swallowed error keeps the module from holding a half-loaded mix of
            // settings.
            InspectionModule.Reset();
        }
    }
    public static int GetNextConfigurationNumber()
    {
        // Returned only if an exception is swallowed before the load assigns a value.
        int ConfigurationNumber = 100;
        try
        {
            // first count the existing presets and record the next ID to use
            PresetsSummary presets = new PresetsSummary();
            LoadPresets(out presets);
            // Reserves a number without adding an index entry: Count is unchanged and only next_id
            // advances. After a failed load the fallback summary makes this 100.
            ConfigurationNumber = presets.NextID++;
            // now update the remaining presets 
            SavePresets(ref presets);
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
        }

        return ConfigurationNumber;
    }
    public static List<string> GetExistingPresetNames()
    {
        // Not wrapped in try, so exceptions from LoadPresets that Handle marks for rethrow reach
        // the caller.
        PresetsSummary presets = new PresetsSummary();
        LoadPresets(out presets);
        List<string> Names = new List<string>(presets.Count);
        // Includes hidden presets as well; with no index file Count is 0 and the null Presets
        // array is never touched.
        for (int i = 0; i < presets.Count; i++)
        {
            Names.Add(presets.Presets[i].Name);
        }
        return Names;
    }
    /// <summary>
    /// Values is a parallel array indexed by list box position and must be at least as long as the
    /// number of visible presets.
    /// </summary>
    public static void FillConfigurationPresetListBox(ListBox control, int[] Values)
    {
        control.Items.Clear();
        try
        {
            // load presets into list box 
            PresetsSummary presets = new PresetsSummary();
            LoadPresets(out presets);
            for (int i = 0; i < presets.Count; i++)
            {
                if (presets.Presets[i].DisplayThisInList)
                {
                    control.Items.Add(presets.Presets[i].Name);
                    // The index is taken after Add, so it matches the new item's position; with a
                    // hidden preset first and a visible one second, the visible one lands at item
                    // 0 and Values[0].
                    Values[control.Items.Count - 1] = presets.Presets[i].Number;
                }
            }
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
        }
    }
    /// <summary>
    /// With no index file the summary stays at its default, so Count and NextID are 0 and Presets
    /// is null.
    /// </summary>
    private static void LoadPresets(out PresetsSummary presets)
    {
        PresetsSummary thesePresets = new PresetsSummary();
        m_LastLoadFailed = false;
        try
        {
            string Filename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" +
                ConfigurationPresetsFilename;
            if (File.Exists(Filename))
            {
                // Text nodes carry no element name, so the name of the most recently opened
                // element decides which field a value fills.
                string CurrentElement = "";
                int NewPresetIndex = 0;
                using (StreamReader rdr = new StreamReader(Filename, Encoding.UTF8, true))
                {
                    // Create an XmlReader object to read the XML file...
                    using (XmlTextReader XmlFile = new XmlTextReader(rdr))
                    {
                        // Drops insignificant whitespace nodes, such as the indentation written by
                        // the savers, so only element text reaches the Text case.
                        XmlFile.WhitespaceHandling = WhitespaceHandling.Significant;
                        // read presets
                        while (XmlFile.Read())
                        {
                            switch (XmlFile.NodeType)
                            {
                                case System.Xml.XmlNodeType.Element:
                                    CurrentElement = XmlFile.Name;
                                    break;

                                case System.Xml.XmlNodeType.Text:
                                    switch (CurrentElement)
                                    {
                                        case m_cfg_XML_Count:
                                            thesePresets.Count = int.Parse(XmlFile.Value);
                                            // The array is sized from the stored count, so count
                                            // must come before any preset; more preset entries
                                            // than count throw here and end in the fallback.
                                            thesePresets.Presets = new PresetDescription[thesePresets.Count];
                                            break;
                                        case m_cfg_XML_NextID:
                                            thesePresets.NextID = int.Parse(XmlFile.Value);
                                            break;
                                        case m_cfg_XML_Name:
                                            // A preset is visible by default; a NoDisplay element
                                            // after the name turns it off.
                                            thesePresets.Presets[NewPresetIndex].DisplayThisInList = true;
                                            thesePresets.Presets[NewPresetIndex].Name = XmlFile.Value;
                                            break;
                                        case m_cfg_XML_SkipDisplayInList:
                                            thesePresets.Presets[NewPresetIndex].DisplayThisInList = false;
                                            break;
                                        case m_cfg_XML_Number:
                                            // Number is the last field of each preset as the
                                            // savers write them, so it advances to the next slot;
                                            // a preset without a number would merge its fields
                                            // with the next one.
                                            thesePresets.Presets[NewPresetIndex++].Number = int.Parse(XmlFile.Value);
                                            break;
                                    }
                                    break;

                                case System.Xml.XmlNodeType.Attribute:
                                    break;

                                case System.Xml.XmlNodeType.EndElement:
                                    break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
            // The fallback has Count 0 but a one-slot array, so loops bounded by Count skip it.
            m_LastLoadFailed = true;
            thesePresets.NextID = 100;
            thesePresets.Count = 0;
            thesePresets.Presets = new PresetDescription[1];
            thesePresets.Presets[0].Name = "";
            thesePresets.Presets[0].Number = 0;
        }
        presets = thesePresets;
    }
    private struct PresetDescription
    {
        public string Name;
        public int Number;
        /// <summary>
        /// Hidden presets still appear in GetExistingPresetNames, but
        /// FillConfigurationPresetListBox skips them.
        /// </summary>
        public bool DisplayThisInList; // some presets are required by the system for other things 
    }
    /// <summary>
    /// A value type: the loaders hand it back through out, and the savers take it by ref without
    /// copying the array.
    /// </summary>
    private struct PresetsSummary
    {
        public int Count;
        public int NextID;
        public PresetDescription[] Presets;
    }
    /// <summary>
    /// Rewrites the whole index from the summary without adding entries; it expects Presets to hold
    /// at least Count entries.
    /// </summary>
    private static void SavePresets(ref PresetsSummary presets)
    {
        try
        {
            string Filename = ProjectFileLocations.BuildInspectionModulePresetsPath();
            if (!Directory.Exists(Filename))
            {
                Directory.CreateDirectory(Filename);
            }
            Filename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" + ConfigurationPresetsFilename;
            using (XmlTextWriter XmlFile = new XmlTextWriter(Filename, System.Text.Encoding.UTF8))
            {
                XmlFile.Formatting = Formatting.Indented;
                XmlFile.WriteStartDocument();
                XmlFile.WriteComment("This file contains a list of ChromaPulse camera lighting presets.");
                XmlFile.WriteStartElement(m_cfg_XML_PresetRecord);
                XmlFile.WriteElementString(m_cfg_XML_Count, presets.Count.ToString());
                XmlFile.WriteElementString(m_cfg_XML_NextID, presets.NextID.ToString());
                // The field order written here is the one LoadPresets relies on: name, optional
                // NoDisplay, then number.
                for (int i = 0; i < presets.Count; i++)
                {
                    XmlFile.WriteStartElement(m_cfg_XML_Preset);
                    XmlFile.WriteElementString(m_cfg_XML_Name, presets.Presets[i].Name);
                    if (!presets.Presets[i].DisplayThisInList)
                        XmlFile.WriteElementString(m_cfg_XML_SkipDisplayInList, "true");
                    XmlFile.WriteElementString(m_cfg_XML_Number, presets.Presets[i].Number.ToString());
                    XmlFile.WriteEndElement();
                }
                XmlFile.WriteEndElement();
                XmlFile.Close();
            }
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
        }
    }
    /// <summary>
    /// Writes the index as the summary plus one visible entry for the given number and name, so the
    /// stored count is one higher than the summary's.
    /// </summary>
    private static void UpdatePresets(ref PresetsSummary presets, int number, string name)
    {
        try
        {
            string Filename = ProjectFileLocations.BuildInspectionModulePresetsPath();
            if (!Directory.Exists(Filename))
            {
                Directory.CreateDirectory(Filename);
            }
            Filename = ProjectFileLocations.BuildInspectionModulePresetsPath() + "\\" + ConfigurationPresetsFilename;
            using (XmlTextWriter XmlFile = new XmlTextWriter(Filename, System.Text.Encoding.UTF8))
            {
                XmlFile.Formatting = Formatting.Indented;
                XmlFile.WriteStartDocument();
                XmlFile.WriteComment("This file contains a list of inspection module presets.");
                XmlFile.WriteStartElement(m_cfg_XML_PresetRecord);
                XmlFile.WriteElementString(m_cfg_XML_Count, (presets.Count + 1).ToString());
                // The caller has already advanced NextID past the number appended here.
                XmlFile.WriteElementString(m_cfg_XML_NextID, presets.NextID.ToString());
                int i;
                for (i = 0; i < presets.Count; i++)
                {
                    XmlFile.WriteStartElement(m_cfg_XML_Preset);
                    XmlFile.WriteElementString(m_cfg_XML_Name, presets.Presets[i].Name);
                    if (!presets.Presets[i].DisplayThisInList)
                        XmlFile.WriteElementString(m_cfg_XML_SkipDisplayInList, "true");
                    XmlFile.WriteElementString(m_cfg_XML_Number, presets.Presets[i].Number.ToString());
                    XmlFile.WriteEndElement();
                }
                XmlFile.WriteStartElement(m_cfg_XML_Preset);
                XmlFile.WriteElementString(m_cfg_XML_Name, name);
                XmlFile.WriteElementString(m_cfg_XML_Number, number.ToString());
                XmlFile.WriteEndElement();
                XmlFile.WriteEndElement();
                XmlFile.Close();
            }
        }
        catch (Exception excep)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(excep)) throw;
        }
    }
    /// <summary>
    /// A preset number of 105 gives InspectionModulePreset_105.xml.
    /// </summary>
    private static string BuildConfigurationPresetFilename(int PresetNumber)
    {
        return "InspectionModulePreset_" + PresetNumber.ToString() + ".xml";
    }
}
}
