/*
 * Indexes the snapshot folders found under this machine's data export path, keyed and sorted by
 * snapshot ID, and lazily attaches a lane name, download records and an image count to each.
 * FindSystemSnapshots must run first: it rebuilds the index, and every per-snapshot lookup returns
 * null or 0 for an ID that is not in it. Each Discovered entry caches its results behind flags, so
 * files are read once unless a reload is requested. Display and report language codes are read
 * from the system configuration file on first request and cached per target, and the setters
 * override them. Configuration files are read while holding named mutexes, with a two-second wait.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Misc.Text;
using Misc.Intellispec;
using Selmerix.Localization;
using Misc.Synchronization;

namespace SnapshotSampling
{
    internal class ContextDiscovery
    {
        /// <summary>
        /// Kept sorted by SnapshotID, so positional access through GetSnapshot(int) follows key
        /// order and the last index holds the greatest ID.
        /// </summary>
        private readonly SortedList<SnapshotID, Discovered> m_discoveredBySnapshot = new SortedList<SnapshotID, Discovered>();

        public int SnapshotCount => m_discoveredBySnapshot.Count;

        public SnapshotLocation GetSnapshot(int ndx)
        {
            // An out-of-range index gives null instead of throwing; with an empty index,
            // GetLastSnapshot asks for index -1 and so gets null.
            if (ndx < 0 || ndx >= SnapshotCount) return null;
            return m_discoveredBySnapshot.Values[ndx].Snapshot;
        }

        public SnapshotLocation GetLastSnapshot()
        {
            return GetSnapshot(SnapshotCount - 1);
        }

        public SnapshotLocation GetSnapshot(SnapshotID snapshotID)
        {
            var discovered = GetDiscovered(snapshotID);
            if (discovered == null) return null;
            return discovered.Snapshot;
        }

        /// <summary>
        /// Returning null for an unknown ID is what lets the public getters answer null or 0
        /// instead of throwing.
        /// </summary>
        private Discovered GetDiscovered(SnapshotID snapshot)
        {
            if (!m_discoveredBySnapshot.ContainsKey(snapshot)) return null;
            return m_discoveredBySnapshot[snapshot];
        }

        public void FindSystemSnapshots()
        {
            // Only the local machine name is stamped into the IDs built from the folders found
            // here.
            string sSnapshotsRoot = GUIElementsLib.ProjectFileLocations.BuildDataExportPath() + @"\SnapshotSampling";
            var snapshots = FindSystemSnapshots(sSnapshotsRoot, GlobalSettings.GetMachineName());

            // The scan finishes before the clear, so the whole index is replaced, and any cached
            // names, download records and counts are dropped with it.
            m_discoveredBySnapshot.Clear();
            foreach (SnapshotLocation snapshot in snapshots)
            {
                // When two folders parse to the same ID, the first one found is kept, but every
                // folder is still traced.
                if (!m_discoveredBySnapshot.ContainsKey(snapshot.SnapshotID))
                {
                    m_discoveredBySnapshot.Add(snapshot.SnapshotID, new Discovered(snapshot));
                }

                Tracing.TraceLine(snapshot.ToString());
            }
        }

        private static List<SnapshotLocation> FindSystemSnapshots(string sSystemRoot, string systemSerial)
        {
            // A missing root yields an empty list, which leaves the index empty.
            if (!Directory.Exists(sSystemRoot)) return new List<SnapshotLocation>(0);

            var snapshotRoots = Directory.GetDirectories(sSystemRoot, "*", SearchOption.TopDirectoryOnly);
            var locations = new List<SnapshotLocation>(snapshotRoots.Length);
            for (int i = 0; i < snapshotRoots.Length; i++)
            {
                string name = Path.GetFileName(snapshotRoots[i]);

                // The folder name is parsed by position. For example, "Snapshot_L3_S42" gives
                // posLane 10 and posSep 11, so the lane is "3"; the ID starts at 13 and is "42".
                // Only the length of the prefix is used; its characters are not compared.
                int posLane = "Snapshot_L".Length;
                if (name.Length < posLane) continue;
                int posSep = name.IndexOf('_', posLane);
                // This requires the separator plus one more character. For example,
                // "Snapshot_L3_S" passes (11 + 2 = 13 is not more than 13), then gives an empty ID
                // string that fails to parse.
                if (posSep < 0 || posSep + 2 > name.Length) continue;
                string sLane = name.Substring(posLane, posSep - posLane);
                Byte nLaneID;
                if (!Byte.TryParse(sLane, out nLaneID)) continue;
                // Byte parsing already rejects negative values and values above 255; this narrows
                // lanes to the range 1 to 8.
                if (nLaneID <= 0 || nLaneID > 8) continue;

                int posID = posSep + 2;
                string sID = name.Substring(posID);
                UInt16 nSnapshotID;
                if (!UInt16.TryParse(sID, out nSnapshotID)) continue;
                // IDs must be in the range 1 to 65535.
                if (nSnapshotID == 0) continue;

                locations.Add(new SnapshotLocation(new SnapshotID(systemSerial, nLaneID, nSnapshotID), snapshotRoots[i]));
            }

            return locations;
        }

        public Name GetLaneName(SnapshotID snapshot)
        {
            var discovered = GetDiscovered(snapshot);
            if (discovered == null) return null;

            // The flag is set even when no name is found, so the lookup is not retried until
            // FindSystemSnapshots rebuilds the index.
            if (!discovered.LaneNameDiscovered)
            {
                FindLaneName(discovered.Snapshot);
                discovered.LaneNameDiscovered = true;
            }

            return discovered.GetLaneName();
        }

        /// <summary>
        /// Holds one parsed line of a snapshot's extraction mark file: when the snapshot was sent
        /// and where it went.
        /// </summary>
        public class DownloadInfo
        {
            public readonly DateTime When;
            public readonly string WhereTo;
            public readonly string WhereToReduced;
            private string m_whereToAsPath;

            public DownloadInfo(DateTime when, string whereTo)
            {
                When = when;
                WhereTo = whereTo;
                // The last two path components are stripped, so "E:\a\b\c" becomes "E:\a"; a path
                // with too few components can end as null.
                WhereToReduced = Path.GetDirectoryName(WhereTo);
                WhereToReduced = Path.GetDirectoryName(WhereToReduced);
            }

            public string WhereToAsPath
            {
                get
                {
                    // The conversion is computed on first read and cached for later reads.
                    if (m_whereToAsPath == null)
                    {
                        m_whereToAsPath = ConvertToPath(WhereTo);
                    }
                    return m_whereToAsPath;
                }
            }

            /// <summary>
            /// For the example below, the brackets are at 0 and 15, first is "E:\\TARGET\NTFS", the
            /// colon is at 1, and drive 'E' is joined with the text after ']'. Input with no
            /// bracket pair, no colon, or a colon in the first position is returned unchanged.
            /// </summary>
            public static string ConvertToPath(string whereTo)
            {
                // Get the equivalent drive letter.
                // For example, "[E:\\TARGET\NTFS]\\PublicNetwork\\Network_Share\\data_export" 
                // should be converted to "E:\\PublicNetwork\\Network_Share\\data_export"
                string result = whereTo;
                int pos1 = whereTo.IndexOf('[');
                if (pos1 >= 0)
                {
                    int pos2 = whereTo.IndexOf(']', pos1 + 1);
                    if (pos2 > pos1)
                    {
                        string first = whereTo.Substring(pos1 + 1, pos2 - (pos1 + 1));
                        string rest = whereTo.Substring(pos2 + 1);

                        int posDiolon = first.IndexOf(':');
                        if (posDiolon > 0)
                        {
                            char drive = first[posDiolon - 1];
                            result = drive + @":" + rest;
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// This succeeds whenever a '[' is later followed by a ']'. An unparseable time still
            /// yields an info with DateTime.MinValue, and any text before '[' is ignored.
            /// </summary>
            public static bool TryParse(string s, out DownloadInfo info)
            {
                info = null;

                DateTime when = DateTime.MinValue;
                string whereTo = null;

                // For example, "{xyz}[1/13/2015 5:00:19 PM]\\mymachine\2_data_export" is a valid string
                int posLeft = s.IndexOf('[');
                if (posLeft >= 0)
                {
                    int posRight = s.IndexOf(']', posLeft + 1);
                    if (posRight > posLeft)
                    {
                        string sWhen = s.Substring(posLeft + 1, posRight - (posLeft + 1));
                        DateTime tryWhen;
                        if (TimeAndDate.tryParseNormal(sWhen, out tryWhen)) when = tryWhen;

                        whereTo = s.Substring(posRight + 1);

                        info = new DownloadInfo(when, whereTo);
                    }
                }

                return info != null;
            }
        }

        /// <summary>
        /// The cached discovery state of one snapshot. Each Discovered flag records that a lookup
        /// was attempted, even if it found nothing.
        /// </summary>
        private class Discovered
        {
            public readonly SnapshotLocation Snapshot;
            public ISpecNameTable.SingleLane NameTable;
            public Name LaneName;
            public List<DownloadInfo> DownloadInfos;
            public int ImageCount;
            public bool LaneNameDiscovered;
            public bool DownloadInfosDiscovered;
            public bool ImageCountDiscovered;

            public Discovered(SnapshotLocation snapshot)
            {
                Snapshot = snapshot;
            }

            /// <summary>
            /// The name from the local lane configuration takes precedence, then the name table's
            /// lane name, and otherwise the result is null.
            /// </summary>
            public Name GetLaneName()
            {
                if (LaneName != null) return LaneName;

                if (NameTable != null)
                {
                    Name nameFromTable = NameTable.GetLaneName();
                    if (nameFromTable != null) return nameFromTable;
                }

                return null;
            }
        }

        public List<DownloadInfo> GetDownloadInfos(SnapshotID snapshot, bool reload)
        {
            var discovered = GetDiscovered(snapshot);
            if (discovered == null) return null;

            // reload is passed on as well, so the cache check in LoadDownloadInfos does not
            // short-circuit a requested reread.
            if (!discovered.DownloadInfosDiscovered || reload)
            {
                LoadDownloadInfos(discovered.Snapshot, reload);
                discovered.DownloadInfosDiscovered = true;
            }

            return discovered.DownloadInfos;
        }

        public int GetImageCount(SnapshotFileLocations locations)
        {
            // reload is always false here, so a snapshot's images are counted once per index
            // rebuild.
            return CountImages(locations, false);
        }

        private void FindLaneName(SnapshotLocation snapshot)
        {
            // The name table is loaded first as the fallback that Discovered.GetLaneName uses.
            LoadNameTable(snapshot, false);

            //Scenario 1. Search for the name on the same lane where the snapshot was collected
            if (snapshot.SnapshotID.MachineName == GlobalSettings.GetMachineName())
            {
                Name nameLocal = FindLocalLaneName(snapshot.SnapshotID.LaneID);
                // The indexer is safe here because GetLaneName has already found this ID. An empty
                // name from the configuration is not stored, which leaves the name table fallback
                // in effect.
                if (nameLocal != null && nameLocal._Name != "") m_discoveredBySnapshot[snapshot.SnapshotID].LaneName = nameLocal;
            }
        }

        /// <summary>
        /// A null value means the target was looked up in the configuration and nothing was found.
        /// </summary>
        private readonly Dictionary<LanguageTarget2, string> m_languageByTarget = new Dictionary<LanguageTarget2, string>();
        private readonly Dictionary<string, SelectableLanguage> m_recognizedLanguagues = LanguageHelper.GetRecognizedLanguages();

        public LanguageTarget2 GetLanguageTarget(string sLanguageCode)
        {
            // "en-US" maps to Both before any configuration lookup, and a code that matches
            // neither configured language also maps to Both. Display is checked first, so a code
            // equal to both configured languages gives Display.
            if (sLanguageCode == "en-US") return LanguageTarget2.Both;

            if (sLanguageCode == GetLanguage(LanguageTarget2.Display)) return LanguageTarget2.Display;

            if (sLanguageCode == GetLanguage(LanguageTarget2.Report)) return LanguageTarget2.Report;

            return LanguageTarget2.Both;
        }

        public SelectableLanguage GetSelectableLanguage(LanguageTarget2 target)
        {
            string sLanguage = GetLanguage(target);
            if (sLanguage != null)
            {
                // The result is null when no language is configured for the target or the code is
                // not among the recognized languages.
                if (m_recognizedLanguagues.ContainsKey(sLanguage)) return m_recognizedLanguagues[sLanguage];
            }

            return null;
        }

        public string GetLanguage(LanguageTarget2 target)
        {
            // On a miss the configuration file is parsed; a target still missing after that is
            // stored as null, so the file is not reread for that target.
            if (!m_languageByTarget.ContainsKey(target))
            {
                FindLanguages();

                if (!m_languageByTarget.ContainsKey(target))
                {
                    m_languageByTarget.Add(target, null);
                }
            }

            return m_languageByTarget[target];
        }

        public void SetDisplayLanguage(string sCode)
        {
            SetLanguage(LanguageTarget2.Display, sCode);
        }

        public void SetReportLanguage(string sCode)
        {
            SetLanguage(LanguageTarget2.Report, sCode);
        }

        private void SetLanguage(LanguageTarget2 target, string sCode)
        {
            // The setters overwrite any cached value, including one read from the file.
            // FindLanguages only adds absent targets, so it never replaces a value set here.
            if (!m_languageByTarget.ContainsKey(target))
            {
                m_languageByTarget.Add(target, sCode);
            }
            else
            {
                m_languageByTarget[target] = sCode;
            }
        }

        private void FindLanguages()
        {
            var sConfigurationFile = GUIElementsLib.ProjectFileLocations.BuildSystemConfigurationFilePath();
            // A missing file or a mutex that is not acquired within 2000 ms leaves the cache
            // unchanged, and GetLanguage then stores null for the target.
            if (!File.Exists(sConfigurationFile)) return;

            using (AutoMutex mutex = AutoMutex.AcquireMutex("Mutex_SystemConfig", 2000))
            {
                if (mutex == null) return;

                using (var stream = new StreamReader(sConfigurationFile, Encoding.UTF8, true))
                {
                    using (var xml = new XmlTextReader(stream))
                    {
                        string sElement = "";
                        // sTrail tracks the dotted path of open elements, for example
                        // ".root.gui_language_configuration.language_code", and is trimmed back
                        // one segment at each end element.
                        string sTrail = "";
                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                sElement = xml.Name;
                                sTrail += "." + sElement;
                            }
                            else if (xml.NodeType == XmlNodeType.EndElement)
                            {
                                int pos = sTrail.LastIndexOf('.');
                                if (pos >= 0) sTrail = sTrail.Substring(0, pos);
                            }
                            else if (xml.NodeType == XmlNodeType.Text)
                            {
                                bool isDisplayLanguage = sTrail.EndsWith("gui_language_configuration.language_code");
                                // A text node counts for the report language only when it does not
                                // match the display path.
                                bool isReportLanguage = !isDisplayLanguage && sTrail.EndsWith("report_language_configuration.language_code");
                                bool isLanguageCode = isDisplayLanguage || isReportLanguage;
                                if (isLanguageCode)
                                {
                                    string sLanguageCode = xml.Value;

                                    LanguageTarget2 target = isDisplayLanguage ? LanguageTarget2.Display : LanguageTarget2.Report;
                                    // Only the first matching value per target is kept, and values
                                    // already cached are not replaced.
                                    if (!m_languageByTarget.ContainsKey(target)) m_languageByTarget.Add(target, sLanguageCode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This returns the text of the first text node at reader depth 2 whose most recently
        /// opened element is "name", that is, text directly inside a "name" element one level below
        /// the root.
        /// </summary>
        private Name FindLocalLaneName(int laneID)
        {
            string nameFromConfig = null;

            var sConfigurationFile = GUIElementsLib.ProjectFileLocations.BuildLaneConfigurationFilePath(laneID);
            // A missing file, a mutex timeout or no matching element all give an empty name.
            if (!File.Exists(sConfigurationFile)) return (Name)nameFromConfig;

            // Each lane's configuration file has its own mutex name, so lanes do not block one
            // another.
            using (AutoMutex mutex = AutoMutex.AcquireMutex("Mutex_LaneConfig_" + laneID, 2000))
            {
                if (mutex == null) return (Name)nameFromConfig;

                using (var stream = new StreamReader(sConfigurationFile, Encoding.UTF8, true))
                {
                    using (var xml = new XmlTextReader(stream))
                    {
                        string sElement = "";

                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                sElement = xml.Name;
                            }
                            else if (xml.NodeType == XmlNodeType.Text)
                            {
                                if ((sElement == "name") && (xml.Depth == 2))
                                {
                                    //Lane_Configs.lane_name
                                    nameFromConfig = xml.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return (Name)nameFromConfig;
        }

        /// <summary>
        /// This parses the name table file stored with the snapshot and keeps the single-lane entry
        /// whose system name and lane ID both match the snapshot. If none matches, any previously
        /// loaded table is kept.
        /// </summary>
        private void LoadNameTable(SnapshotLocation snapshot, bool reload)
        {
            var discovered = GetDiscovered(snapshot.SnapshotID);
            if (discovered == null) return;
            if (discovered.NameTable != null && !reload) return; //Assuming walking forward

            var nameList = new List<ISpecNameTable.SingleLane>(1);
            string nameTablePath = SnapshotFileLocations.GetNameTableFullPath(snapshot);
            ISpecNameTable.SingleLane nameTable = null;
            if (File.Exists(nameTablePath))
            {
                ISpecNameTable list = ISpecNameTable.ForReading();
                list.Load(nameTablePath);
                nameList = list.ListSingleLanes();
                foreach (ISpecNameTable.SingleLane namesOneLane in nameList)
                {
                    if ((string)namesOneLane.GetSystemName() == snapshot.SnapshotID.MachineName && namesOneLane.GetLaneID() == snapshot.SnapshotID.LaneID)
                    {
                        nameTable = namesOneLane;
                        break;
                    }
                }
            }

            if (nameTable != null)
            {
                discovered.NameTable = nameTable;
            }
        }

        /// <summary>
        /// This reads the extraction mark file into DownloadInfo records. A missing file gives an
        /// empty list rather than null, so it is not reread unless a reload is requested.
        /// </summary>
        private void LoadDownloadInfos(SnapshotLocation snapshot, bool reload)
        {
            var discovered = GetDiscovered(snapshot.SnapshotID);
            if (discovered == null) return;
            if (discovered.DownloadInfos != null && !reload) return;    //Assuming walking forward

            string path = SnapshotFileLocations.GetMarkExtractedFullPath(snapshot);
            if (!File.Exists(path))
            {
                discovered.DownloadInfos = new List<DownloadInfo>(0);
                return;
            }

            // For example, "{xyz}[1/13/2015 5:00:19 PM]\\mymachine\2_data_export"
            var infos = new List<DownloadInfo>();
            using (var reader = new StreamReader(path))
            {
                while (!reader.EndOfStream)
                {
                    string s = reader.ReadLine();
                    // The '#' test happens before trimming, so only a '#' in the first column
                    // marks a line as a comment.
                    if (s.StartsWith("#")) continue;

                    s = s.Trim();
                    DownloadInfo info;
                    // Lines that fail to parse are dropped without notice.
                    if (DownloadInfo.TryParse(s, out info)) infos.Add(info);
                }
            }

            discovered.DownloadInfos = infos;
        }

        /// <summary>
        /// This sums the top-level files in the image directory of each quality except None. For
        /// example, 5 Good files, a missing Warning directory and 2 Bad files give 7. An unknown
        /// snapshot returns 0 and nothing is cached.
        /// </summary>
        private int CountImages(SnapshotFileLocations locations, bool reload)
        {
            var snapshot = locations.GetSource();
            var discovered = GetDiscovered(snapshot.SnapshotID);
            if (discovered == null) return 0;
            if (discovered.ImageCountDiscovered && !reload) return discovered.ImageCount;  //Assuming walking forward

            int count = 0;
            foreach (QualityT quality in Enum.GetValues(typeof(QualityT)))
            {
                if (quality == QualityT.None) continue;
                string path = locations.GetImageDirFullPath(quality);
                if (!Directory.Exists(path)) continue;

                string[] files = Directory.GetFiles(path, "*", SearchOption.TopDirectoryOnly);
                count += files.Length;
            }

            discovered.ImageCount = count;
            discovered.ImageCountDiscovered = true;

            return count;
        }
    }
}
