/*
 * Writes a plain-text inspection report for one snapshot and prepares the report's image folders.
 * CreateReport drives the text output through a Target, which pairs an output language with a
 * StreamWriter. The report has a header with machine, lane, time span, program revisions and part
 * types, and then, for each Category value, a title and per-item totals and quality percentages
 * read from Data.ReducedResults. CreateTargetImageFolders copies sensor reference images first,
 * then links the lane and group folders to those copies and copies the walk-by graphics; in
 * count-only mode it creates and copies nothing. A shared cancel flag, raised from caller
 * callbacks, stops the copy and link loops once it is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using Misc;
using Misc.Bool;
using Misc.Version;
using Misc.Text;
using Misc.Exceptions;
using Misc.Math;
using Misc.Intellispec;

using Selmerix;
using Selmerix.Localization;

using PopupDialogLib;


namespace SnapshotSampling
{
    /// <summary>
    /// Every report line and copied file is derived from the three collaborators passed to the
    /// constructor: snapshot data, name table and file locations.
    /// </summary>
    public class ReportGenerator
    {
        readonly SnapshotData Data;
        Misc.Intellispec.ISpecNameTable.SingleLane NameTable;
        public SnapshotFileLocations Locations;

        public SnapshotContext Context
        {
            get { return Data.Context; }
        }


        /// <summary>
        /// Called with each reference image's source path just before that image is copied, in
        /// count-only mode as well; a true result raises the cancel flag, but the image being
        /// handled still gets copied and only later work stops.
        /// </summary>
        public Func<string, bool> ReportImageCopyCheckCancel;
        /// <summary>
        /// Called with the reference-copy path of each buffer to be linked; in count-only mode it
        /// is called for every eligible buffer and its return value is not kept, otherwise it is
        /// called after each link is made and its result is stored in the cancel flag.
        /// </summary>
        public Func<string, bool> ReportImageLinkCheckCancel;
        /// <summary>
        /// Cancel flag read by all copy and link loops; it is only assigned from a callback call
        /// made while it is false, and nothing here clears it, so once true it stays true for this
        /// generator.
        /// </summary>
        bool m_isCancelRequested = false;


        /// <summary>
        /// Stores the collaborators without checks; a null argument only surfaces at its first use.
        /// </summary>
        internal ReportGenerator(SnapshotFileLocations locations, SnapshotData data, Misc.Intellispec.ISpecNameTable.SingleLane nameTable)
        {
            this.Data = data;
            this.NameTable = nameTable;
            this.Locations = locations;
        }


        /// <summary>
        /// Maps a quality value to its translated label; a value outside the four named cases falls
        /// back to the generic error label rather than throwing, unlike the category helpers below.
        /// </summary>
        MsgF GetMessage(QualityT quality)
        {
            switch (quality)
            {
                case QualityT.None:
                    return Msg.F(Str.Not_Inspected.Dflt);
                case QualityT.Good:
                    return Msg.F(Str.Good.InspectionResult);
                case QualityT.Warning:
                    return Msg.F(Str.Warning.InspectionResult);
                case QualityT.Bad:
                    return Msg.F(Str.Bad.InspectionResult);
                default:
                    return Msg.F(Str.Error.Dflt);
            }
        }
        /// <summary>
        /// Writes the lane's caption = name line, its total parts, and one line per quality with
        /// count and percentage; the lane's reduced result is always read at index 0 and the
        /// percentage is written unrounded.
        /// </summary>
        public void ShowLane(Target target)
        {
            Msg m0 = Msg.F(
                        (StrID)Str.R0_eq_R1.NameValue
                        , Msg.F((StrID)Str.Lane_R0.Dflt, NameTable.GetLaneID())
                        , NameTable.GetLaneName()
                        );
            string line = m0.ToTranslatedString(target.Language);
            target.WriteLine(line);

            ReducedResult result = Data.ReducedResults.GetResult(Category.Lane, 0);

            m0 = Msg.F(
                        (StrID)Str.R0_eq_R1.NameValue
                        , Msg.F((StrID)Str.Total_Parts.Dflt)
                        , result.Total
                        );
            line = m0.ToTranslatedString(target.Language);
            target.WriteLine(line);

            // Enum.GetValues yields the values in ascending order, so the quality lines follow the
            // enum's numbering, None included.
            foreach (QualityT q in Enum.GetValues(typeof(QualityT)))
            {
                m0 = Msg.F(
                    (StrID)Str.R0_eq_R1.NameValue
                    , GetMessage(q)
                    , result.PartsOf(q)
                    );
                line = m0.ToTranslatedString(target.Language);
                // Here the single space goes inside the parentheses together with the percentage,
                // whereas ShowCategoryItem puts it before them.
                line += TextHelper.SurroundWith_Parens(
                    TextHelper.Spaces(1, target.Language)
                    + Msg.F((StrID)Str.R0_percent_.Dflt, result.PercentOf(q)).ToTranslatedString(target.Language)
                    , target.Language
                    );
                target.WriteLine(line);
            }
        }
        /// <summary>
        /// Takes a one-based sensor ID: the caption and name lookup use it as is, while the reduced
        /// result is read at sensorID - 1, so sensor 1 maps to index 0. Only the total is written,
        /// with no per-quality breakdown.
        /// </summary>
        public void ShowSensor(Target target, int sensorID)
        {
            Msg m0 = Msg.F(
                        (StrID)Str.R0_eq_R1.NameValue
                        , Msg.F(
                                (StrID)Str.Sensor_R0.Generic
                                , sensorID
                                )
                        , NameTable.GetSensorName(sensorID)
                        );
            string line = m0.ToTranslatedString(target.Language);
            target.WriteLine(line);

            ReducedResult result = Data.ReducedResults.GetResult(Category.Sensor, sensorID - 1);
            m0 = Msg.F(
                        (StrID)Str.R0_eq_R1.NameValue
                        , Msg.F((StrID)Str.Total_Parts.Dflt)
                        , result.Total
                        );
            line = m0.ToTranslatedString(target.Language);
            target.WriteLine(line);
        }
        MsgF GetMachineTitle()
        {
            return Msg.F((StrID)Str.System.Lane);
        }
        Name GetMachineName()
        {
            return NameTable.GetSystemName();
        }


        /// <summary>
        /// Output sink for report text: Language drives translation, spacing, parentheses and list
        /// separators, and Writer receives the lines. Writer starts null, so SetWriter must be
        /// called before any WriteLine.
        /// </summary>
        public class Target
        {
            public LanguageTarget2 Language;
            System.IO.StreamWriter Writer;

            public void SetWriter(System.IO.StreamWriter wr)
            {
                Writer = wr;
            }

            public void WriteLine()
            {
                WriteLine("");
            }
            public void WriteLine(string s)
            {
                Writer.WriteLine(s);
            }
            public string Spaces(int n)
            {
                return TextHelper.Spaces(n, Language);
            }
            public string SurroundWithParens(string s)
            {
                return TextHelper.SurroundWith_Parens(s, Language);
            }
            public string ListSeparator()
            {
                return TextHelper.GetItemSeparator(Language);
            }
            /// <summary>
            /// Appends each message as separator, one space, then its translated text; with no
            /// messages s comes back unchanged, and with two messages the result holds three items.
            /// </summary>
            public string AddToList(string s, params Msg[] msgs)
            {
                for (int i = 0; i < msgs.Length; i++)
                {
                    s = s + ListSeparator() + Spaces(1) + msgs[i].MakeHumanReadableString(Language);
                }
                return s;
            }
            public string Translate(Msg m)
            {
                return m.MakeHumanReadableString(Language);
            }
        }
        /// <summary>
        /// Title for a whole category section; Group sections use the walk-by-groups label. An
        /// unknown Category throws IllegalDefaultCase, which would abort CreateReport because it
        /// walks every enum value.
        /// </summary>
        MsgF GetCategoryTitle(Category which)
        {
            switch (which)
            {
                case Category.Lane:
                    return Msg.F((StrID)Term.Lane.Dflt);
                case Category.Sensor:
                    return Msg.F((StrID)Term.Sensor.Dflt);
                case Category.Group:
                    return Msg.F((StrID)Str.Walk_minus_By_Groups.Dflt);
                default:
                    throw new IllegalDefaultCase(which);
            }
        }
        /// <summary>
        /// Captions are one-based for display: index 0 becomes Sensor 1 or Group 1. Lane ignores
        /// the index and shows the lane ID from the name table.
        /// </summary>
        MsgF GetCategoryItemCaption(Category which, int whichIndex)
        {
            switch (which)
            {
                case Category.Lane:
                    return Msg.F((StrID)Str.Lane_R0.Dflt, NameTable.GetLaneID());
                case Category.Sensor:
                    return Msg.F((StrID)Str.Sensor_R0.Generic, whichIndex + 1);
                case Category.Group:
                    return Msg.F((StrID)Str.Group_R0.Index, whichIndex + 1);
                default:
                    throw new IllegalDefaultCase(which);
            }
        }
        /// <summary>
        /// Sensor names are looked up by one-based ID (index 0 gives sensor 1), while walk-by group
        /// names take the zero-based index together with the current part program.
        /// </summary>
        Name GetCategoryItemName(Category which, int whichIndex)
        {
            switch (which)
            {
                case Category.Lane:
                    return NameTable.GetLaneName();
                case Category.Sensor:
                    return NameTable.GetSensorName(whichIndex + 1);
                case Category.Group:
                    return NameTable.GetWalkByName(this.Context.PartProgram, whichIndex);
                default:
                    throw new IllegalDefaultCase(which);
            }
        }
        /// <summary>
        /// Writes an underscore rule as long as the translated title in characters, then the title
        /// and a blank line.
        /// </summary>
        void ShowSystemTitle(Target target)
        {
            MsgF machine = GetMachineTitle();
            string line1 = machine.ToTranslatedString(target.Language);
            string line = new string('_', line1.Length);
            target.WriteLine(line);
            target.WriteLine(line1);
            target.WriteLine();
        }

        /// <summary>
        /// For each part type found in the part results, ORs together the group-to-sensor bit sets
        /// of all its parts, so a sensor counts for a group if any part of that type used it there.
        /// The merged 128 bits are then read as 16 groups of one byte each (16 × 8 = 128), and each
        /// byte becomes an array of its set bit indexes.
        /// </summary>
        Dictionary<GroupPartTypeID, Int32[][]> ListSensorsByGroupByPartType()
        {
            Dictionary<GroupPartTypeID, BitSet128> rawMaskByPartType = new Dictionary<GroupPartTypeID, BitSet128>();
            IList<SinglePartResult> results = this.Data.PartResults.Values;
            foreach (SinglePartResult result in results)
            {
                GroupPartTypeID key = result.GroupPartTypeID;
                if (!rawMaskByPartType.ContainsKey(key))
                {
                    // The first part of a type seeds the mask; later parts of the same type are
                    // OR-merged into it.
                    rawMaskByPartType.Add(key, result.GroupToSensorsMapping.GetBitSet());
                }
                else
                {
                    rawMaskByPartType[key] |= result.GroupToSensorsMapping.GetBitSet();
                }
            }
            Dictionary<GroupPartTypeID, Int32[][]> sensorsByGroupByPartType = new Dictionary<GroupPartTypeID, int[][]>();
            foreach (KeyValuePair<GroupPartTypeID, BitSet128> pair in rawMaskByPartType)
            {
                // Both 64-bit halves of the merged set are cast to Int64 to build the per-group
                // view.
                WalkByGroupContainsSensors mask = new WalkByGroupContainsSensors((Int64)pair.Value.BitSet0, (Int64)pair.Value.BitSet1);
                // Fixed at 16 groups, so every part type gets a 16-entry array however many groups
                // actually hold sensors.
                Int32 groupCount = 16;
                Int32[][] sensorsByGroup = new Int32[groupCount][];
                for (Int32 currentGroup = 0; currentGroup < groupCount; currentGroup++)
                {
                    Byte bits = mask.GetSensorsForGroup(currentGroup);
                    sensorsByGroup[currentGroup] = BitSet.ListBits(bits);
                }
                sensorsByGroupByPartType.Add(pair.Key, sensorsByGroup);
            }
            return sensorsByGroupByPartType;
        }

        Name GetWalkByPartTypeName(Target target, GroupPartTypeID groupPartTypeID)
        {
            Name name = NameTable.GetWalkByPartTypeName(groupPartTypeID);
            MsgF partTypeName;
            if (GroupPartTypes.Default.TryGetPartTypeNameFromToken((String)name, out partTypeName))
            {
                name = (Name)target.Translate(partTypeName);
            }
            else if (name._Name.StartsWith("@"))
            {
                name = (Name)name._Name.Substring(1);
            }
            return name;
        }
        /// <summary>
        /// Writes the snapshot title, the machine, lane and snapshot-ID line and the time-span
        /// caption; everything after that, including times, part program, revisions and part types,
        /// is written only when there is at least one part result.
        /// </summary>
        void ShowHeader(Target target)
        {
            MsgF m;
            string str;

            m = Msg.F("`Snapshot");
            str = m.ToTranslatedString(target.Language);
            target.WriteLine(str);

            m = Msg.F((StrID)Str.Machine.Caption);
            str = m.ToTranslatedString(target.Language);
            str = str + target.Spaces(1) + (String)this.NameTable.GetSystemName();
            MsgF lane = Msg.F((StrID)Str.Lane_R0_R1_.Dflt, this.Context.Snapshot.LaneID, this.NameTable.GetLaneName());
            MsgF id = Msg.F("`Snapshot ID {0}", this.Context.Snapshot.SnapshotIndex);
            str = target.AddToList(str, lane, id);
            target.WriteLine(str);

            m = Msg.F("`Time Span of Snapshot");
            str = m.ToTranslatedString(target.Language);
            target.WriteLine(str);

            if (Data.PartResults.Count > 0)
            {
                m = Msg.F((StrID)Str.From_.TimeSpan);
                // Takes the first and last part results as the start and end of the span, so it
                // relies on PartResults.Values being in time order.
                DateTime firstTime = Data.PartResults.Values[0].TimeStamp;
                DateTime lastTime = Data.PartResults.Values[Data.PartResults.Count - 1].TimeStamp;
                // The culture chosen for the report language formats every timestamp written in
                // this method.
                CultureInfo culture = LanguageHelper.GetLanguage(target.Language);
                str = Msg.F((StrID)Str.From_.TimeSpan).ToTranslatedString(target.Language);
                str = str + target.Spaces(2) + TimeAndDate.Format(firstTime, FormatPatterns.DateTimeFormatTemplate.DefaultDateAndTime, culture);
                target.WriteLine(str);
                str = Msg.F((StrID)Str.To_.TimeSpan).ToTranslatedString(target.Language);
                str = str + target.Spaces(2) + TimeAndDate.Format(lastTime, FormatPatterns.DateTimeFormatTemplate.DefaultDateAndTime, culture);
                target.WriteLine(str);

                Selmerix.Localization.Name programName = this.NameTable.GetPartProgramName(this.Data.Context.PartProgram);

                str = target.Translate(Msg.F((StrID)Str.Part_Program.ColumnCaption))
                    + target.Spaces(1) + target.Translate(Msg.F((StrID)Str._R0.OrdinalPound, this.Context.PartProgram.Value))
                    + target.Spaces(1) + target.Translate(Msg.F((StrID)Str._R0_.DoubleQuoted, this.NameTable.GetPartProgramName(this.Context.PartProgram)));
                target.WriteLine(str);

                IList<SinglePartResult> results = this.Data.PartResults.Values;

                // First pass: splits the parts into runs of consecutive parts sharing a program
                // version (testRunIndexList) and, separately, a part type (partTypeIndexList),
                // storing each run's length. Versions A, A, B, B, B give [2, 3]; types X, Y, Y
                // give [1, 2].
                List<Int32> testRunIndexList = new List<Int32>(1);
                List<Int32> partTypeIndexList = new List<Int32>(1);
                Int32 currentPartRun = 0;
                Int32 currentPartType = 0;
                Misc.Version.Version previousVersion = null;
                GroupPartTypeID previousPartType = GroupPartTypeID.NotInitialized;

                for (Int32 i = 0; i < results.Count; i++)
                {
                    SinglePartResult result = results[i];
                    // A run is closed only when the value changes and a previous part exists; the
                    // last open run is closed after the loop.
                    if (result.PartProgramVersion != previousVersion && previousVersion != null)
                    {
                        testRunIndexList.Add(currentPartRun);
                        currentPartRun = 0;
                    }
                    if (result.GroupPartTypeID != previousPartType && previousPartType != GroupPartTypeID.NotInitialized)
                    {
                        partTypeIndexList.Add(currentPartType);
                        currentPartType = 0;
                    }
                    previousVersion = result.PartProgramVersion;
                    previousPartType = result.GroupPartTypeID;
                    currentPartType++;
                    currentPartRun++;
                }
                // Closes the final runs, so with at least one part each list holds one or more
                // counts.
                testRunIndexList.Add(currentPartRun);
                partTypeIndexList.Add(currentPartType);

                // Second pass: one line per version change, using the same change test as the
                // first pass, so printed line k pairs with run k in testRunIndexList.
                Misc.Version.Version revision = null;
                Int32 versionIndex = 0;
                for (Int32 i = 0; i < results.Count; i++)
                {
                    SinglePartResult result = results[i];
                    if (result.PartProgramVersion != revision)
                    {
                        str = target.Translate(Msg.F((StrID)Str.R0_.Colon, (StrID)Str.Part_Program_Revision.Dflt))
                            + target.Spaces(1) + result.PartProgramVersion;
                        if (revision != null) //Not first part, so put a seperator betweem items.
                        {
                            // Later revisions also show the time stamp of the first part in their
                            // run.
                            string startTime = target.Translate(Msg.F((StrID)Str.From_.TimeSpan)) + target.Spaces(2) + TimeAndDate.Format(result.TimeStamp, FormatPatterns.DateTimeFormatTemplate.DefaultDateAndTime, culture);
                            str += target.ListSeparator() + target.Spaces(2)
                                + startTime;
                        }
                        if (testRunIndexList.Count > 1) //We're showing Parts fails only if there are multiple versions.
                        {
                            // versionIndex advances once per printed line in run order; for [2, 3]
                            // the first revision line shows 2 parts and the second shows 3.
                            Int32 partsCount = testRunIndexList[versionIndex++];
                            str += target.ListSeparator() + target.Spaces(2)
                                + target.Translate(Msg.F((StrID)Str.Parts_.Colon)) + target.Spaces(1)
                                + target.Translate(Msg.F((StrID)Str.R0.Dflt, partsCount));
                        }
                        target.WriteLine(str);
                        revision = result.PartProgramVersion;
                    }
                }
                // Third pass: same scheme for part types, starting from NotInitialized so the
                // first part always prints a line.
                GroupPartTypeID currentPartTypeID = GroupPartTypeID.NotInitialized;
                Int32 partTypeChangeCount = 0;
                for (Int32 i = 0; i < results.Count; i++)
                {
                    SinglePartResult result = results[i];
                    if (result.GroupPartTypeID != currentPartTypeID)
                    {
                        // The line shows the raw part-type ID followed by the display name from
                        // GetWalkByPartTypeName.
                        str = target.Translate(Msg.F((StrID)Str.R0_.Colon, (StrID)Str.Part_Type.Dflt))
                            + target.Spaces(1) + result.GroupPartTypeID + target.Spaces(1) + (String)GetWalkByPartTypeName(target, result.GroupPartTypeID);
                        if (currentPartTypeID.Index != -1) //Not first part, so put a seperator betweem items.
                        {
                            string startTime = target.Translate(Msg.F((StrID)Str.From_.TimeSpan)) + target.Spaces(2) + TimeAndDate.Format(result.TimeStamp, FormatPatterns.DateTimeFormatTemplate.DefaultDateAndTime, culture);
                            str += target.ListSeparator() + target.Spaces(2)
                                + startTime;
                        }
                        if (partTypeIndexList.Count > 1) //We're showing Parts fails only if there are multiple part types.
                        {
                            // partTypeChangeCount indexes partTypeIndexList the same way
                            // versionIndex indexes the version runs above.
                            Int32 partsCount = partTypeIndexList[partTypeChangeCount++];
                            str += target.ListSeparator() + target.Spaces(2)
                                + target.Translate(Msg.F((StrID)Str.Parts_.Colon)) + target.Spaces(1)
                                + target.Translate(Msg.F((StrID)Str.R0.Dflt, partsCount));
                        }
                        target.WriteLine(str);
                        currentPartTypeID = result.GroupPartTypeID;
                    }
                }
            }
        }
        /// <summary>
        /// Same rule, title and blank-line layout as ShowSystemTitle, for one category section.
        /// </summary>
        void ShowCategoryTitle(Target target, Category which)
        {
            MsgF categTitle = GetCategoryTitle(which);
            string line = categTitle.ToTranslatedString(target.Language);
            string underline = new string('_', line.Length);
            target.WriteLine(underline);
            target.WriteLine(line);
            target.WriteLine();
        }
        /// <summary>
        /// Writes one item of a category: a caption = name line, which is skipped for Lane, then
        /// total parts and one count-and-percent line per quality from the item's reduced result.
        /// </summary>
        void ShowCategoryItem(Target target, Category which, int whichIndex)
        {
            if (which != Category.Lane)
            {
                MsgF message = GetCategoryItemCaption(which, whichIndex);
                Name name = GetCategoryItemName(which, whichIndex);

                MsgF m0 = Msg.F((StrID)Str.R0_eq_R1.NameValue, message, name);
                string line = m0.ToTranslatedString(target.Language);
                target.WriteLine(line);
            }
            {
                ReducedResult result = Data.ReducedResults.GetResult(which, whichIndex);

                MsgF msg = Msg.F((StrID)Str.R0_eq_R1.NameValue,
                                Msg.F((StrID)Str.Total_Parts.Dflt),
                                result.Total);
                string line = msg.ToTranslatedString(target.Language);
                target.WriteLine(line);
                foreach (QualityT q in Enum.GetValues(typeof(QualityT)))
                {
                    msg = Msg.F((StrID)Str.R0_eq_R1.NameValue,
                        this.GetMessage(q),
                        result.PartsOf(q));
                    line = msg.ToTranslatedString(target.Language);
                    Double pct = result.PercentOf(q);

                    // Percentages are passed through RoundToDigits with 4 before formatting, and
                    // the space here goes before the parentheses.
                    pct = Rounding.RoundToDigits(pct, 4);

                    line += target.Spaces(1)
                        + target.SurroundWithParens(Msg.F((StrID)Str.R0_percent_.Dflt, pct).ToTranslatedString(target.Language));
                    target.WriteLine(line);
                }
            }
        }


        /// <summary>
        /// Creates or overwrites the file at sPath as UTF-8 (append is false), wires a fresh Target
        /// to it and writes the whole report; the using block closes the writer even if report
        /// generation throws.
        /// </summary>
        public void CreateFileReport(string sPath, LanguageTarget2 language)
        {
            using (StreamWriter writer = new StreamWriter(sPath, false, Encoding.UTF8))
            {
                Target target = new Target();
                target.SetWriter(writer);
                target.Language = language;
                CreateReport(target);
            }
        }
        /// <summary>
        /// Writes the report to the text report path that Locations gives for the current context.
        /// </summary>
        public void CreateFileReport(LanguageTarget2 language)
        {
            string textReportFile = Locations.GetTextReportFullPath(this.Context);
            this.CreateFileReport(textReportFile, language);
        }

        /// <summary>
        /// Writes the header, a blank line, then for each Category value in enum order its title
        /// and each item followed by a blank line; the item count comes from
        /// ReducedResults.GetCount, so a category with count 0 still prints its title.
        /// </summary>
        public void CreateReport(Target target)
        {
            ShowHeader(target);
            target.WriteLine();
            foreach (Category catg in Enum.GetValues(typeof(Category)))
            {
                ShowCategoryTitle(target, catg);
                Int32 n = this.Data.ReducedResults.GetCount(catg);
                for (Int32 i = 0; i < n; i++)
                {
                    ReducedResult result = this.Data.ReducedResults.GetResult(catg, i);
                    this.ShowCategoryItem(target, catg, i);
                    target.WriteLine();
                }
            }
        }

        /// <summary>
        /// Appends one timestamped line naming the report root to the mark-extracted file. When the
        /// report drive has a volume label, the root is written as [label (root)]: 'C:\Reports\Run'
        /// on a drive labeled DATA becomes '[DATA (C:)]\Reports\Run'.
        /// </summary>
        public void MarkExtracted()
        {
            string txtRow;
            string strReportPath;

            string strExtractedPath = Locations.GetMarkExtractedFullPath();
            strReportPath = Locations.GetReportTargetRoot();

            // Normalizes the root to backslashes and drops a trailing one, so 'C:\' becomes 'C:';
            // this shortened length is what gets cut from the report path below.
            string strRootPathName = Path.GetPathRoot(strReportPath).Replace('/', '\\');

            if (strRootPathName.EndsWith("\\"))
            {
                strRootPathName = strRootPathName.Substring(0, strRootPathName.Length - 1);
            }
            string strVolumeLabel = "";
            // Any failure reading the drive label, such as an empty root or a missing drive, is
            // swallowed and leaves the label empty, which keeps the path unchanged.
            try
            {
                DriveInfo drive = new DriveInfo(strRootPathName);
                strVolumeLabel = drive.VolumeLabel;
                if (strVolumeLabel == null)
                {
                    strVolumeLabel = "";
                }
            }
            catch
            {
            }
            if (strVolumeLabel != "")
            {
                strReportPath = strReportPath.Substring(strRootPathName.Length);
                strRootPathName = "[" + strVolumeLabel + " (" + strRootPathName + ")]";

                strReportPath = strRootPathName + strReportPath;
            }

            // Opened in append mode, so each call adds a line and earlier entries are kept.
            using (StreamWriter writer = new StreamWriter(strExtractedPath, true, Encoding.UTF8))
            {
                txtRow = "[" + Misc.Text.TimeAndDate.writeNormal(DateTime.Now) + "] " + strReportPath;

                writer.WriteLine(txtRow);
            }
            return;
        }

        /// <summary>
        /// For every part type and every group with at least one sensor, copies the walk-by graphic
        /// into the report, overwriting an existing copy. A missing source is logged as a warning
        /// with a one-based group number and skipped; count-only mode makes the same checks and
        /// warnings but copies nothing.
        /// </summary>
        void CopyWalkByGraphics(Boolean countOnly)
        {
            Dictionary<GroupPartTypeID, Int32[][]> sensorsByGroupByPartType = this.ListSensorsByGroupByPartType();
            foreach (KeyValuePair<GroupPartTypeID, Int32[][]> sensorsByGroup in sensorsByGroupByPartType)
            {
                // This method only reads the cancel flag and never raises it; it is checked before
                // each part type and each group.
                if (m_isCancelRequested)
                {
                    break;
                }
                for (Int32 groupIndex = 0; groupIndex < sensorsByGroup.Value.GetLength(0); groupIndex++)
                {
                    if (m_isCancelRequested)
                    {
                        break;
                    }
                    Int32[] sensors = sensorsByGroup.Value[groupIndex];
                    if (sensors.Length > 0)
                    {
                        String source = Locations.GetWalkByGraphicFullPath(sensorsByGroup.Key, groupIndex);
                        String destination = Locations.GetReportWalkByGraphicFullPath(sensorsByGroup.Key, groupIndex);
                        if (!File.Exists(source))
                        {
                            Logging.Log.writeIntWrn(
                                Msg.L(
                                  "@Can't copy walk-by graphics for type {0} group {1}: source file does not exist: {2}",
                                    sensorsByGroup.Key.Index,
                                    groupIndex + 1,
                                    source)
                                );
                        }
                        else
                        {
                            if (!countOnly)
                            {
                                // An IOException from the copy is rethrown only when
                                // DefaultExceptionHandler.Handle returns true; otherwise this
                                // graphic is skipped and the loops go on.
                                try
                                {
                                    File.Copy(source, destination, true);
                                }
                                catch (IOException exn)
                                {
                                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(exn))
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// For each quality whose image directory exists, copies every Full buffer of every sensor
        /// into that sensor's quality folder in the report. Buffers whose destination already
        /// exists are skipped, so a rerun only adds missing images.
        /// </summary>
        void CopyReferenceImages(Boolean countOnly)
        {
            foreach (QualityT q in Enum.GetValues(typeof(QualityT)))
            {
                if (m_isCancelRequested)
                {
                    break;
                }
                String sensorFolder = Locations.GetImageDirFullPath(q);
                if (Directory.Exists(sensorFolder))
                {
                    Int32 numSensors = Data.ReducedResults.GetCount(Category.Sensor);
                    for (Int32 i = 0; i < numSensors; ++i)
                    {
                        if (m_isCancelRequested)
                        {
                            break;
                        }
                        ReducedResult result = Data.ReducedResults.GetResult(Category.Sensor, i);
                        BufferInfo[] buffers = result.BuffersOf(q);
                        if (buffers.Length > 0)
                        {
                            String reportSensorFolder = Locations.GetReportCategoryDir(Category.Sensor, i, q);
                            // Folders are created only in real mode; count-only mode walks the
                            // same buffers without changing the disk.
                            if (!countOnly && !Directory.Exists(reportSensorFolder))
                            {
                                Directory.CreateDirectory(reportSensorFolder);
                            }
                            for (Int32 j = 0; j < buffers.Length; ++j)
                            {
                                if (m_isCancelRequested)
                                {
                                    break;
                                }
                                BufferInfo info = buffers[j];
                                // Only buffers marked Full are copied; the others are passed over.
                                if (info.CopyStatus == DataCopyStatus.Full)
                                {
                                    String source = Locations.GetSourceBufferFullPath(info);
                                    String destination = Locations.GetReportReferenceBufferFullPath(info);
                                    if (!File.Exists(destination))
                                    {
                                        // The callback runs before the copy, so a true result
                                        // still lets this file copy, and the flag stops the next
                                        // iteration.
                                        if (ReportImageCopyCheckCancel != null)
                                        {
                                            m_isCancelRequested = ReportImageCopyCheckCancel(source);
                                        }
                                        if (!countOnly)
                                        {
                                            // No exception handling here: a failed copy propagates
                                            // out through CreateTargetImageFolders to the caller.
                                            File.Copy(source, destination);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sensor runs first because it places the reference copies that the Lane and Group steps
        /// link to, and those steps check that the copy exists before linking; walk-by graphics
        /// come last. countOnly is passed through, so the whole sequence can run as a pass that
        /// only fires callbacks and log warnings.
        /// </summary>
        internal void CreateTargetImageFolders(Boolean countOnly)
        {
            this.CreateTargetImageFolders(Category.Sensor, countOnly);
            this.CreateTargetImageFolders(Category.Lane, countOnly);
            this.CreateTargetImageFolders(Category.Group, countOnly);
            CopyWalkByGraphics(countOnly);
        }
        /// <summary>
        /// Sensor categories delegate to CopyReferenceImages; other categories get a folder per
        /// item and per non-empty quality, and each Full buffer is linked to its reference copy
        /// rather than copied again.
        /// </summary>
        void CreateTargetImageFolders(Category category, Boolean countOnly)
        {
            if (category == Category.Sensor)
            {
                CopyReferenceImages(countOnly);
            }
            else
            {
                // The report drive's file system decides the link type: hard links on NTFS,
                // shortcuts elsewhere.
                Boolean isNTFS = Locations.IsReportDriveNTFS();
                Int32 categoryCount = this.Data.ReducedResults.GetCount(category);
                for (Int32 i = 0; i < categoryCount; ++i)
                {
                    if (m_isCancelRequested)
                    {
                        // Cancellation here returns from the whole category, while the inner loops
                        // only break to the next level and then reach this check.
                        return;
                    }
                    String reportCategoryFolder = Locations.GetReportCategoryDir(category, i);

                    if (!countOnly && !Directory.Exists(reportCategoryFolder))
                    {
                        Directory.CreateDirectory(reportCategoryFolder);
                    }
                    ReducedResult result = this.Data.ReducedResults.GetResult(category, i);
                    foreach (QualityT q in Enum.GetValues(typeof(QualityT)))
                    {
                        if (m_isCancelRequested)
                        {
                            break;
                        }

                        String reportQualityFolder = Locations.GetReportCategoryDir(category, i, q);
                        Int32 qualityBufferCount = result.BufferCountOf(q);
                        BufferInfo[] qualityBuffers = result.BuffersOf(q);

                        // A quality folder is made only when it has buffers, so empty qualities
                        // leave no folder.
                        if (qualityBufferCount > 0)
                        {
                            if (!countOnly && !Directory.Exists(reportQualityFolder))
                            {
                                Directory.CreateDirectory(reportQualityFolder);
                            }
                        }
                        for (Int32 bufferIndex = 0; bufferIndex < qualityBufferCount; ++bufferIndex)
                        {
                            if (m_isCancelRequested)
                            {
                                break;
                            }
                            BufferInfo bufferInfo = qualityBuffers[bufferIndex];
                            if (bufferInfo.CopyStatus == DataCopyStatus.Full)
                            {
                                // targetSubfolder holds the full path of the reference copy that
                                // the link will point to.
                                String targetSubfolder = Locations.GetReportReferenceBufferFullPath(bufferInfo);

                                // Count-only mode creates nothing and only reports each buffer
                                // that would be linked.
                                if (countOnly)
                                {
                                    if (ReportImageLinkCheckCancel != null)
                                    {
                                        ReportImageLinkCheckCancel(targetSubfolder);
                                    }
                                }
                                else if (File.Exists(targetSubfolder))
                                {
                                    // Linking happens only when the reference copy exists; a
                                    // buffer whose copy is missing is passed over without a
                                    // message.
                                    String reportFilename = Path.GetFileName(targetSubfolder);
                                    String reportImgSubPath = Locations.GetReportBufferFullPath(bufferInfo, category, i, q);
                                    try
                                    {

                                        // An earlier link or shortcut at the report path is
                                        // deleted first, so rerunning replaces it.
                                        if (File.Exists(reportImgSubPath))
                                        {
                                            File.Delete(reportImgSubPath);
                                        }
                                        if (isNTFS)
                                        {
                                            Misc.Win32.Kernel32Dll.CreateHardLink(reportImgSubPath, targetSubfolder);
                                        }
                                        else
                                        {
                                            Misc.Win32.Shell32.CreateShortcut(reportImgSubPath, targetSubfolder);
                                        }
                                        // The link callback runs after each successful link and
                                        // can raise the cancel flag for the remaining buffers.
                                        if (ReportImageLinkCheckCancel != null)
                                        {
                                            m_isCancelRequested = ReportImageLinkCheckCancel(targetSubfolder);
                                        }
                                    }
                                    catch (System.Exception exn)
                                    {
                                        // Any exception from delete, link or callback is rethrown
                                        // only when Handle returns true; otherwise this buffer is
                                        // skipped and the loop continues.
                                        if (Misc.Exceptions.DefaultExceptionHandler.Handle(exn))
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
