/*
 * Builds the file and folder paths for snapshot sampling, both where a snapshot is stored and
 * where its report is written. SnapshotID identifies a snapshot by machine, lane and index, and
 * SnapshotLocation pairs one with its storage folder. SnapshotFileLocations is configured in
 * steps: SetSource comes first because nearly every path getter and SetAllContextsInSnapshot read
 * the source location, and SetOutputTarget must come before the report getters. SetNameTable and
 * SetAllContextsInSnapshot are optional and only add readable names to report folder names.
 * Source-side names use invariant text, while report-side names use the target language and, where
 * known, the lane, sensor, walk-by and part program names.
 */
namespace SnapshotSampling {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Selmerix.Localization;

    /// <summary>
    /// Identifies one snapshot by machine, lane and index; IsLocalMachine is fixed at construction
    /// by comparing the machine name, ignoring case, with the current machine's name.
    /// </summary>
    public class SnapshotID : IComparable<SnapshotID> {
        public readonly string MachineName;
        public readonly int LaneID;
        public readonly int SnapshotIndex;
        private readonly bool IsLocalMachine;

        public SnapshotID(string machineName, int laneID, int snapshotIndex) {
            // A null machine name becomes the literal "(null)" so that the comparisons below and
            // in CompareTo and == never dereference null.
            machineName = machineName ?? "(null)";
            IsLocalMachine = machineName.Equals(Misc.Intellispec.GlobalSettings.GetMachineName(), StringComparison.InvariantCultureIgnoreCase);
            MachineName = machineName;
            LaneID = laneID;
            SnapshotIndex = snapshotIndex;
        }

        public override string ToString() {
            var s = "L" + LaneID + ", #" + SnapshotIndex.ToString("D3");
            if (!IsLocalMachine)
                s += " @" + MachineName;
            return s;
        }

        /// <summary>
        /// Orders by locality first: false sorts before true, so IDs from other machines come
        /// before local ones, then by machine name ignoring case, then lane, then index; a null
        /// other sorts first.
        /// </summary>
        public int CompareTo(SnapshotID other) {
            if (ReferenceEquals(other, null)) return 1;
            int compare = IsLocalMachine.CompareTo(other.IsLocalMachine);
            if (compare != 0) return compare;
            compare = string.Compare(MachineName, other.MachineName, StringComparison.InvariantCultureIgnoreCase);
            if (compare != 0) return compare;
            compare = LaneID.CompareTo(other.LaneID);
            if (compare != 0) return compare;
            compare = SnapshotIndex.CompareTo(other.SnapshotIndex);
            if (compare != 0) return compare;
            return 0;
        }

        /// <summary>
        /// Value equality on machine name (ignoring case), lane and index; IsLocalMachine is
        /// derived from the name, so it needs no separate check.
        /// </summary>
        public static bool operator ==(SnapshotID lhs, SnapshotID rhs) {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null)) return false;
            if (ReferenceEquals(null, rhs)) return false;
            if (!lhs.MachineName.Equals(rhs.MachineName, StringComparison.InvariantCultureIgnoreCase)) return false;
            if (lhs.LaneID != rhs.LaneID) return false;
            if (lhs.SnapshotIndex != rhs.SnapshotIndex) return false;
            return true;
        }

        public static bool operator !=(SnapshotID lhs, SnapshotID rhs) { return !(lhs == rhs); }
        public override bool Equals(object oRhs) { return this == (oRhs as SnapshotID); }
        /// <summary>
        /// Uses only index and lane, so IDs that are equal always hash equally; for index 3 and
        /// lane 2 the hash is (3 &lt;&lt; 16) | 2 = 196610.
        /// </summary>
        public override int GetHashCode() { return (SnapshotIndex << 16) | LaneID; }
    }

    /// <summary>
    /// Pairs a snapshot's identity with the folder it is stored in; ToString shows the ID followed
    /// by the folder's last path segment.
    /// </summary>
    public class SnapshotLocation {
        public readonly SnapshotID SnapshotID;
        public readonly string SnapshotDirectory;
        public override string ToString() {
            return SnapshotID + " " + Path.GetFileName(SnapshotDirectory);
        }

        public SnapshotLocation(SnapshotID snapshotID, string snapshotDir) {
            this.SnapshotID = snapshotID;
            SnapshotDirectory = snapshotDir;
        }
    }

    /// <summary>
    /// Holds the source snapshot, optional name table, part program list and report target, and
    /// turns them into source storage paths and translated report paths.
    /// </summary>
    public class SnapshotFileLocations {
        public const string ResultsFileName = "SnapshotResults.dat";
        public const string DataBufferMapFileName = "ImageToPartMap.dat";
        public const string ChangeHistoryFileName = "ChangeHistory.dat";
        public const string NameTableFileName = "NameTable.txt";
        public const string ExtractedFileName = "Extracted.txt";
        /// <summary>
        /// Wildcard pattern for source snapshot folder names, matching those built by
        /// GetDefaultSnapshotSource.
        /// </summary>
        public const string SnapshotDirectoryNamePattern = "Snapshot_L?_#*";

        private SnapshotLocation m_sourceLocation;
        private Misc.Intellispec.ISpecNameTable.SingleLane m_nameTable;
        private string m_targetRoot;
        public int LaneID { get { return m_sourceLocation.SnapshotID.LaneID; } }
        public int SnapshotIndex { get { return GetSource().SnapshotID.SnapshotIndex; } }
        public static string GetSnapshotSystemRoot() { return GUIElementsLib.ProjectFileLocations.BuildDataExportPath() + @"\SnapshotSampling"; }
        /// <summary>
        /// Lane 1, index 5 gives the folder "Snapshot_L1_#005" under the system root, and the ID is
        /// tagged with the current machine's name, so it counts as local.
        /// </summary>
        public static SnapshotLocation GetDefaultSnapshotSource(int laneID, int snapshotIndex) {
            var snapshotDirName = "Snapshot_L" + laneID + "_#" + snapshotIndex.ToString("D3");
            var snapshotDir = Path.Combine(GetSnapshotSystemRoot(), snapshotDirName);
            var snapshotID = new SnapshotID(Misc.Intellispec.GlobalSettings.GetMachineName(), laneID, snapshotIndex);
            return new SnapshotLocation(snapshotID, snapshotDir);
        }

        /// <summary>
        /// Never reassigned in this class, so every Source path uses invariant text.
        /// </summary>
        private LanguageTarget2 m_sourceLanguage = LanguageTarget2.Invariant;
        /// <summary>
        /// Part programs whose contexts belong to the source snapshot; GetGroupPathName reads it to
        /// add walk-by names to group folder names.
        /// </summary>
        private readonly List<Misc.Intellispec.PartProgramID> m_allPartProgramsInSnapshot = new List<Misc.Intellispec.PartProgramID>(1);
        private LanguageTarget2 m_targetLanguage = LanguageTarget2.Invariant;
        /// <summary>
        /// Cached result of IsReportDriveNTFS; null until its first call.
        /// </summary>
        private bool? m_isTargetNTFS_;
        private readonly StrDict m_text = new StrDict();
        /// <summary>
        /// The text table is filled at construction so that every path helper can look up its keys
        /// straight away.
        /// </summary>
        public SnapshotFileLocations() {
            SetText();
        }

        private LanguageTarget2 Language(SourceOrTarget which) {
            switch (which) {
            case SourceOrTarget.Source: return m_sourceLanguage;
            default: return m_targetLanguage;
            }
        }

        public SnapshotLocation GetSource() {
            return m_sourceLocation;
        }
        public void SetSource(SnapshotLocation location) {
            m_sourceLocation = location;
        }

        public void SetNameTable(Misc.Intellispec.ISpecNameTable.SingleLane nameTable) {
            m_nameTable = nameTable;
        }

        /// <summary>
        /// Rebuilds the list from scratch and keeps only contexts whose snapshot equals the current
        /// source by value; the source must already be set, because GetSource().SnapshotID is read
        /// for each context.
        /// </summary>
        public void SetAllContextsInSnapshot(List<SnapshotContext> contexts) {
            m_allPartProgramsInSnapshot.Clear();
            foreach (var context in contexts) {
                if (context.Snapshot != GetSource().SnapshotID) continue;
                m_allPartProgramsInSnapshot.Add(context.PartProgram);
            }
        }

        public void SetOutputTarget(string targetDir, LanguageTarget2 targetLanguage) {
            m_targetRoot = targetDir;
            m_targetLanguage = targetLanguage;
        }
        public LanguageTarget2 GetTargetLanguage() {
            return m_targetLanguage;
        }
        public string GetTargetRoot() {
            return m_targetRoot;
        }

        /// <summary>
        /// Maps each "@" key to the localized text used to build folder and file names; the "{0}"
        /// keys take an argument that fills the placeholder.
        /// </summary>
        private void SetText() {
            m_text.Clear();

            m_text.Add("@Bad", Str.Bad.InspectionResult);
            m_text.Add("@Good", Str.Good.InspectionResult);
            m_text.Add("@Group {0}", Str.Group_R0.Index);
            m_text.Add("@Images", Str.Images.ContentType);
            m_text.Add("@ID", Str.ID.Identifier);
            m_text.Add("@Lane", Term.Lane.Dflt);
            m_text.Add("@Lane {0}", Str.Lane_R0.Dflt);
            m_text.Add("@Part Program {0}", Str.Part_Program_R0.Index);
            m_text.Add("@Part Type {0}", "`Part Type {0}");
            m_text.Add("@Report", Str.Report.FileName);
            m_text.Add("@Sensor {0}", Str.Sensor_R0.Generic);
            m_text.Add("@Snapshot #{0}", "`Snapshot #{0}");
            m_text.Add("@Snapshot Sampling", "`Snapshot Sampling");
            m_text.Add("@System", Str.System.ContentType);
            m_text.Add("@System {0}", "`System {0}");
            m_text.Add("@Walk-by", Term.Walk_minus_by.Dflt);
            m_text.Add("@Warning", Str.Warning.InspectionResult);
        }
        /// <summary>
        /// Looks up the key's text in the language for select, then conditions it for use in a path
        /// with '_' and "?" as arguments; when the result equals that "?", it conditions the
        /// looked-up text again without the third argument.
        /// </summary>
        private string GetPathText(SourceOrTarget select, string sKey, params ArgBase[] args) {
            var sPathText = m_text.GetText(Language(select), sKey, args);
            string sPath = Misc.File.FileName.Condition_ReplaceReservedChars(sPathText, '_', "?");
            if (sPath == "?") {
                var sDebugPathText = m_text.GetText(LanguageTarget2.Invariant, sKey, args);
                sPath = Misc.File.FileName.Condition_ReplaceReservedChars(sPathText, '_');
            }
            return sPath;
        }
        private string GetText(SourceOrTarget select, string sKey, params ArgBase[] args) { return m_text.GetText(Language(select), sKey, args); }

        /// <summary>
        /// The name getters below return "" when there is no name table or it has no name, so
        /// callers only need to test for "".
        /// </summary>
        private string GetLaneName() {
            if (m_nameTable == null) return "";
            var sLaneName = m_nameTable.GetLaneName();
            if (sLaneName == null) return "";
            return sLaneName;
        }
        private string GetSensorName(int ndxSensor0) {
            if (m_nameTable == null) return "";
            // The name table is indexed from one, so the zero-based sensor index is shifted by
            // one.
            var sSensorName = m_nameTable.GetSensorName(ndxSensor0 + 1);
            if (sSensorName == null) return "";
            return sSensorName;
        }
        private string GetPartProgramName(Misc.Intellispec.PartProgramID ppID) {
            if (m_nameTable == null) return "";
            var sPartProgramName = m_nameTable.GetPartProgramName(ppID);
            if (sPartProgramName == null) return "";
            return sPartProgramName;
        }
        private string GetWalkByName(Misc.Intellispec.PartProgramID ppID, int ndxGroup) {
            if (m_nameTable == null) return "";
            var sWalkByName = m_nameTable.GetWalkByName(ppID, ndxGroup);
            if (sWalkByName == null) return "";
            return sWalkByName;
        }

        #region File Names

        public string GetSnapshotResultsFullPath() { return Path.Combine(m_sourceLocation.SnapshotDirectory, ResultsFileName); }
        public string GetDataBufferMapFullPath() { return Path.Combine(m_sourceLocation.SnapshotDirectory, DataBufferMapFileName); }
        public string GetChangeHistoryFullPath() { return Path.Combine(m_sourceLocation.SnapshotDirectory, ChangeHistoryFileName); }
        public string GetNameTableFullPath() { return GetNameTableFullPath(m_sourceLocation); }
        public static string GetNameTableFullPath(SnapshotLocation snapshot) { return Path.Combine(snapshot.SnapshotDirectory, NameTableFileName); }

        private string GetResultsPathName(SourceOrTarget select, QualityT quality) {
            switch (quality) {
            case QualityT.Good: return GetPathText(select, "@Good");
            case QualityT.Warning: return GetPathText(select, "@Warning");
            default: return GetPathText(select, "@Bad");
            }
        }
        private string GetResultsPathName(SourceOrTarget select, Misc.Intellispec.InspectionResult2 ir) {
            switch (ir) {
            case Misc.Intellispec.InspectionResult2.Good: return GetPathText(select, "@Good");
            case Misc.Intellispec.InspectionResult2.Warning: return GetPathText(select, "@Warning");
            default: return GetPathText(select, "@Bad");
            }
        }
        /// <summary>
        /// Source file names are fixed and untranslated, such as "PartType" + partTypeID +
        /// "_Group#3.png" for group index 2; report names combine the group and part type folder
        /// texts.
        /// </summary>
        private string GetWalkByGraphicPathName(SourceOrTarget select, Misc.Intellispec.GroupPartTypeID partTypeID, int ndxGroup) {
            var sPartTypeName = GetPartTypePathName(select, partTypeID);
            var sGroupPathName = GetGroupPathName(select, ndxGroup);
            if (select == SourceOrTarget.Source) return "PartType" + partTypeID + "_Group#" + (ndxGroup + 1) + ".png";
            return sGroupPathName + ", " + sPartTypeName + ".png";
        }
        private string GetWalkByPathName(SourceOrTarget select) { return GetPathText(select, "@Walk-by"); }
        private string GetImagesPathName(SourceOrTarget select) { return GetPathText(select, "@Images"); }
        private string GetSnapshotSamplingPathName(SourceOrTarget select) { return GetPathText(select, "@Snapshot Sampling"); }
        private string GetSnapshotPathName(SourceOrTarget select) {
            var snapshotIndex = m_sourceLocation.SnapshotID.SnapshotIndex;
            return GetPathText(select, "@Snapshot #{0}", Selmerix.Localization.Formatted.Number(snapshotIndex, "D3"));
        }
        private string GetPartTypePathName(SourceOrTarget select, Misc.Intellispec.GroupPartTypeID id) {
            string s = m_nameTable != null ? m_nameTable.GetWalkByPartTypeName(id) : "";
            MsgF hardcodedTypeName;
            if (Misc.Intellispec.GroupPartTypes.Default.TryGetPartTypeNameFromToken(s, out hardcodedTypeName)) {
                s = hardcodedTypeName.ToTranslatedString(Language(select));
            }
            if (s.StartsWith("@")) s = s.Substring(1);
            if (s.EndsWith("@")) s = s.Substring(0, s.Length - 1);
            if (s == "") {
                s = GetPathText(select, "@Part Type {0}", id.Index);
                s = Misc.File.FileName.Condition_ReplaceReservedChars(s, '_', "");
                if (s == "") {
                    var sDebugPartTypeNameTemplate = m_text.GetText(LanguageTarget2.Invariant, "@Part Type {0}", id.Index);
                    s = Misc.File.FileName.Condition_ReplaceReservedChars(sDebugPartTypeNameTemplate, '_');
                }
            }
            return s;
        }

        private string GetGroupPathName(SourceOrTarget select, int ndxGroup) {
            string sGroup = GetPathText(select, "@Group {0}", ndxGroup + 1);
            if (m_allPartProgramsInSnapshot.Count > 0) {
                var aWalkByNames = new List<string>(m_allPartProgramsInSnapshot.Count);
                foreach (var ppID in m_allPartProgramsInSnapshot) {
                    string sWalkByName = GetWalkByName(ppID, ndxGroup);
                    sWalkByName = Misc.File.FileName.Condition_ReplaceReservedChars(sWalkByName, '_', "");
                    if (sWalkByName == "") continue;
                    if (aWalkByNames.Contains(sWalkByName)) continue;
                    aWalkByNames.Add(sWalkByName);
                }
                aWalkByNames.Sort();
                if (aWalkByNames.Count > 0) {
                    sGroup += " (";
                    for (int i = 0; i < aWalkByNames.Count; i++) {
                        sGroup += aWalkByNames[i];
                        if (i < aWalkByNames.Count - 1) {
                            sGroup += ",";
                        }
                    }
                    sGroup += ")";
                }
            }
            return sGroup;
        }
        /// <summary>
        /// Only report paths get the lane name in brackets, and only when it is non-empty, differs
        /// from the numbered text and is still non-empty after conditioning.
        /// </summary>
        private string GetLanePathName(SourceOrTarget select) {
            string sLane = GetPathText(select, "@Lane {0}", m_sourceLocation.SnapshotID.LaneID);
            if (select == SourceOrTarget.Target) {
                var sName = GetLaneName();
                if (sName != "" && sName != sLane) {
                    sName = Misc.File.FileName.Condition_ReplaceReservedChars(sName, '_', "");
                    if (sName != "") sLane += " (" + sName + ")";
                }
            }
            return sLane;
        }
        /// <summary>
        /// Same rule as the lane folder; the number shown is one-based, so sensor index 0 appears
        /// as sensor 1.
        /// </summary>
        private string GetSensorPathName(SourceOrTarget select, int ndxSensor0) {
            string sSensor = GetPathText(select, "@Sensor {0}", ndxSensor0 + 1);
            if (select == SourceOrTarget.Target) {
                var sName = GetSensorName(ndxSensor0);
                if (sName != "" && sName != sSensor) {
                    sName = Misc.File.FileName.Condition_ReplaceReservedChars(sName, '_', "");
                    if (sName != "") sSensor += " (" + sName + ")";
                }
            }
            return sSensor;
        }
        /// <summary>
        /// Part program 12 named "Main" gives "(id12)" for source and "(id12)(Main)" for target;
        /// without a usable name, the target also stays "(id12)".
        /// </summary>
        private string GetPartProgramPathName(SourceOrTarget select, Misc.Intellispec.PartProgramID ppID) {
            string sPartProgram = "(id" + ppID.Value + ")";
            if (select == SourceOrTarget.Target) {
                var sName = GetPartProgramName(ppID);
                if (sName != "") {
                    sName = Misc.File.FileName.Condition_ReplaceReservedChars(sName, '_',"");
                    if (sName != "") sPartProgram += "("+ sName+")";
                }
            }
            return sPartProgram;
        }
        private string GetSourceMachinePathName(SourceOrTarget select) {
            var pathValue = GetPathText(select, "@System");
            var pathConditionedMachineName = Misc.File.FileName.Condition_ReplaceReservedChars(
                m_sourceLocation.SnapshotID.MachineName, '_'
                );
            return pathValue + " " + pathConditionedMachineName;
        }

        public string GetMarkExtractedFullPath() { return GetMarkExtractedFullPath(m_sourceLocation); }
        public static string GetMarkExtractedFullPath(SnapshotLocation snapshot) { return Path.Combine(snapshot.SnapshotDirectory, ExtractedFileName); }

        /// <summary>
        /// Source image folders sit at SnapshotDirectory\Images text\result text, using invariant
        /// text.
        /// </summary>
        public string GetImageDirFullPath(QualityT quality) {
            string sResult = GetResultsPathName(SourceOrTarget.Source, quality);
            string sImages = GetImagesPathName(SourceOrTarget.Source);
            return Path.Combine(m_sourceLocation.SnapshotDirectory, Path.Combine(sImages, sResult));
        }
        public string GetImageDirFullPath(Misc.Intellispec.InspectionResult2 ir) {
            string sResult = GetResultsPathName(SourceOrTarget.Source, ir);
            string sImages = GetImagesPathName(SourceOrTarget.Source);
            return Path.Combine(m_sourceLocation.SnapshotDirectory, Path.Combine(sImages, sResult));
        }
        public string GetWalkByDirFullPath() {
            string sWalkBy = GetWalkByPathName(SourceOrTarget.Source);
            string sImages = GetImagesPathName(SourceOrTarget.Source);
            return Path.Combine(m_sourceLocation.SnapshotDirectory, Path.Combine(sImages, sWalkBy));
        }
        /// <summary>
        /// Walk-by graphics go in the source walk-by folder under the fixed, untranslated file name
        /// from GetWalkByGraphicPathName.
        /// </summary>
        public string GetWalkByGraphicFullPath(Misc.Intellispec.GroupPartTypeID partTypeID, int ndxGroup) {
            var sFile = GetWalkByGraphicPathName(SourceOrTarget.Source, partTypeID, ndxGroup);
            var sDir = GetWalkByDirFullPath();
            return Path.Combine(sDir, sFile);
        }
        /// <summary>
        /// The report copy goes in the group folder for ndxGroup and is named from the translated
        /// group and part type texts.
        /// </summary>
        public string GetReportWalkByGraphicFullPath(Misc.Intellispec.GroupPartTypeID partTypeID, int ndxGroup) {
            string sFile = GetWalkByGraphicPathName(SourceOrTarget.Target, partTypeID, ndxGroup);
            string sDir = GetReportCategoryDir(Category.Group, ndxGroup);
            return Path.Combine(sDir, sFile);
        }
        /// <summary>
        /// The report root is target root\Snapshot Sampling text\System machine\Lane n
        /// (name)\Snapshot #nnn; the machine folder comes before the lane folder. SetOutputTarget
        /// must have been called first.
        /// </summary>
        public string GetReportTargetRoot() {
            string sSnapshotsRoot = GetSnapshotSamplingPathName(SourceOrTarget.Target);
            string sLane = GetLanePathName(SourceOrTarget.Target);
            string sSnapshot = GetSnapshotPathName(SourceOrTarget.Target);
            string sMachine = GetSourceMachinePathName(SourceOrTarget.Target);

            var sOut = Path.Combine(m_targetRoot, sSnapshotsRoot);
            sOut = Path.Combine(sOut, sMachine);
            sOut = Path.Combine(sOut, sLane);
            sOut = Path.Combine(sOut, sSnapshot);
            return sOut;
        }

        /// <summary>
        /// Computed once and then cached. It is set to false before the check, so an exception from
        /// the root lookup or DriveInfo, such as for a missing target root or an unready drive, is
        /// swallowed and leaves false.
        /// </summary>
        public bool IsReportDriveNTFS() {
            if (!m_isTargetNTFS_.HasValue) {
                m_isTargetNTFS_ = false;
                try {
                    var driveInfo = new DriveInfo(Path.GetPathRoot(m_targetRoot));
                    m_isTargetNTFS_ = driveInfo.DriveFormat == "NTFS";
                }
                catch { }
            }
            return m_isTargetNTFS_.Value;
        }
        public string GetReportLaneImageDir() { return GetReportCategoryDir(Category.Lane, 0); }
        public string GetReportCategoryDir(Category where, int ndxWhere0) {
            var sRoot = GetReportTargetRoot();
            string sWhere;
            if (where == Category.Sensor) {
                sWhere = GetSensorPathName(SourceOrTarget.Target, ndxWhere0);
            }
            else if (where == Category.Group) {
                sWhere = GetGroupPathName(SourceOrTarget.Target, ndxWhere0);
            }
            else {
                sWhere = GetPathText(SourceOrTarget.Target, "@Lane");
            }
            return Path.Combine(sRoot, sWhere);
        }
        public string GetReportCategoryDir(Category where, int ndxWhere0, QualityT quality) {
            string sWhere = GetReportCategoryDir(where, ndxWhere0);
            string sResult = GetResultsPathName(SourceOrTarget.Target, quality);
            return Path.Combine(sWhere, sResult);
        }
        public string GetReportCategoryDir(Category where, int ndxWhere0, Misc.Intellispec.InspectionResult2 ir) {
            string sWhere = GetReportCategoryDir(where, ndxWhere0);
            string sResult = GetResultsPathName(SourceOrTarget.Target, ir);
            return Path.Combine(sWhere, sResult);
        }
        public string GetReportLaneImageDir(QualityT quality) {
            string sWhere = GetReportLaneImageDir();
            string sResult = GetResultsPathName(SourceOrTarget.Target, quality);
            return Path.Combine(sWhere, sResult);
        }
        public string GetReportLaneImageDir(Misc.Intellispec.InspectionResult2 ir) {
            string sWhere = GetReportLaneImageDir();
            string sResult = GetResultsPathName(SourceOrTarget.Target, ir);
            return Path.Combine(sWhere, sResult);
        }


        public string GetTextReportFileName(SnapshotContext context) {
            string sReport = GetPathText(SourceOrTarget.Target, "@Report");
            string sPp = GetPartProgramPathName(SourceOrTarget.Target, context.PartProgram);
            return sReport + " " + sPp + ".txt";
        }
        public string GetTextReportFullPath(SnapshotContext context) {
            string sOut = GetReportTargetRoot();
            string sFile = GetTextReportFileName(context);
            return Path.Combine(sOut, sFile);
        }

        #region Buffer Source and Target

        /// <summary>
        /// Lane 1, snapshot 5, part program 12, sensor index 0 and saved index 7 give
        /// "Snapshot_L1_#005_ppID0012_S1_#0007.bmp". The name does not depend on select, so source
        /// and report copies share one file name.
        /// </summary>
        private string GetBufferFileName(SourceOrTarget select, BufferInfo buffer) {
            string format = "Snapshot_L{0}_#{1:D3}_ppID{2:D4}_S{3}_#{4:D4}.bmp";
            int iLane = LaneID;
            int iSnapshot = SnapshotIndex;
            int iPartProgramID = buffer.PartProgramID.Value;
            int iSensor = buffer.SensorIndex + 1; //1-based
            int indexInSourceBufferStore = buffer.SavedBufferIndex;
            {
                return string.Format(format, iLane, iSnapshot, iPartProgramID, iSensor, indexInSourceBufferStore);
            }
        }
        /// <summary>
        /// The file is placed in the source image folder that matches the buffer's inspection
        /// result.
        /// </summary>
        internal string GetSourceBufferFullPath(BufferInfo buffer) {
            string sFile = GetBufferFileName(SourceOrTarget.Source, buffer);
            string sDir = GetImageDirFullPath(buffer.Result);
            return Path.Combine(sDir, sFile);
        }
        /// <summary>
        /// The report copy goes under the given category folder and the folder for the given
        /// quality, which can differ from the buffer's own result.
        /// </summary>
        internal string GetReportBufferFullPath(BufferInfo buffer, Category category, int ndxWhere0, QualityT quality) {
            string sFile = GetBufferFileName(SourceOrTarget.Target, buffer);
            string sDir = GetReportCategoryDir(category, ndxWhere0, quality);
            return Path.Combine(sDir, sFile);
        }
        /// <summary>
        /// Reference copies always go under the buffer's own sensor folder, sorted by the buffer's
        /// own result.
        /// </summary>
        internal string GetReportReferenceBufferFullPath(BufferInfo buffer) {
            string sFile = GetBufferFileName(SourceOrTarget.Target, buffer);
            string sDir = GetReportCategoryDir(Category.Sensor, buffer.SensorIndex, buffer.Result);
            return Path.Combine(sDir, sFile);
        }

        #endregion
        #endregion

        /// <summary>
        /// Selects the source language (invariant) or the target language, and in several path
        /// helpers also chooses between fixed source names and translated report names.
        /// </summary>
        private enum SourceOrTarget {
            Source = 0,
            Target = 1,
        }
    }
}
