/*
 * Reads the camera model entries from an XML file in the discovery folder and finds them by name.
 * Load must run before FindModel. Load clears the list first, so each call replaces the earlier
 * entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GUIElementsLib;
using Misc.Text;
using Selmerix.Localization;

namespace DiscoveryLib
{
    /// <summary>
    /// The camera models file of the discovery folder (CameraModels.xml): for each camera model
    /// the Sapera configuration file that sets it up, which lies beside it.
    ///   &lt;CameraModels&gt;&lt;Model Name="..." CorecoConfigFile="....ccf" /&gt;&lt;/CameraModels&gt;
    /// </summary>
    public class CameraModelsConfigurationFile
    {
        public class CameraModelConfig
        {
            public string Name;
            public string CorecoConfigFile;
        }

        public static string FileName = "CameraModels.xml";

        private readonly List<CameraModelConfig> m_models = new List<CameraModelConfig>();

        public string GetFilePath()
        {
            return Path.Combine(ProjectFileLocations.BuildDiscoveryPath(), FileName);
        }

        public void Load(Message.Recorder msgs)
        {
            m_models.Clear();
            string path = GetFilePath();
            // If the file is missing, an error is recorded and the list stays empty.
            if (!File.Exists(path))
            {
                msgs.add(MsgType.Error, Msg.L("@The camera models file {0} is missing.", path));
                return;
            }
            var doc = new XmlDocument();
            doc.Load(path);
            // GetAttribute returns an empty string when the attribute is absent, so such entries
            // are still added.
            foreach (XmlElement model in doc.SelectNodes("/CameraModels/Model"))
                m_models.Add(new CameraModelConfig { Name = model.GetAttribute("Name"), CorecoConfigFile = model.GetAttribute("CorecoConfigFile") });
        }

        public CameraModelConfig FindModel(string name)
        {
            // Returns the first entry whose name matches exactly, including case, or null if none
            // does.
            return m_models.Find(m => m.Name == name);
        }
    }
}
