using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using GUIElementsLib;
using Misc.File;
using Misc.Intellispec;

namespace InspectionManagerLib
{
    /// <summary>
    /// The file names of the part programs: "(name)[ID].PPP", the name made safe for a file name
    /// (each character a file name can't hold written as %XX), so that the name and ID read back
    /// from the file name. The part's history and settings files start with the same "(name)".
    /// </summary>
    public static class PartProgramFileHelper
    {
        static readonly Regex s_bareFileName = new Regex(@"^\((?<name>.*)\)\[(?<id>-?\d+)\]$");

        /// <summary>Appends the name, made safe for a file name, to sb.</summary>
        public static void CreateSafeFileNameFromName(StringBuilder sb, string name)
        {
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in name)
            {
                if (c == '%' || c == '(' || c == ')' || c == '[' || c == ']' || Array.IndexOf(invalid, c) >= 0)
                    sb.AppendFormat("%{0:X2}", (int)c);
                else
                    sb.Append(c);
            }
        }

        static string NameFromSafeFileName(string safe)
        {
            return Regex.Replace(safe, "%([0-9A-Fa-f]{2})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }

        /// <summary>"(name)[ID]" of the part program (sb is cleared and used to build it).</summary>
        public static FileName CreateBareFileName(StringBuilder sb, PartProgramFileInfo info)
        {
            sb.Length = 0;
            sb.Append('(');
            CreateSafeFileNameFromName(sb, info._Name);
            sb.Append(")[").Append(info._ID.Value).Append(']');
            return (FileName)sb.ToString();
        }

        /// <summary>"(name)[ID].PPP" of the part program.</summary>
        public static FileName CreateFileNameWithExtension(StringBuilder sb, PartProgramFileInfo info)
        {
            return (FileName)(CreateBareFileName(sb, info) + "." + ProjectFileLocations.PartProgramsExt);
        }

        /// <summary>
        /// The name and ID of the part program of the file; null (and the reason appended to
        /// errors) if the file's name is not one of a part program.
        /// </summary>
        public static ExtendedPartProgramFileInfo ExtractInfo(StringBuilder errors, string fullPath)
        {
            string bare = System.IO.Path.GetFileNameWithoutExtension(fullPath);
            Match m = s_bareFileName.Match(bare ?? string.Empty);
            PartProgramID id;
            if (!m.Success || !PartProgramID.TryParse(m.Groups["id"].Value, out id))
            {
                errors.AppendFormat("The file name {0} is not that of a part program.", fullPath);
                return null;
            }
            return new ExtendedPartProgramFileInfo(id, NameFromSafeFileName(m.Groups["name"].Value), fullPath);
        }

        /// <summary>The ID in "[ID]" of the file or folder name; null if it has none.</summary>
        public static PartProgramID? ExtractIDFromFileName_(FileName fileName)
        {
            string name = System.IO.Path.GetFileName(fileName.ToString().TrimEnd('\\', '/'));
            int start = name.LastIndexOf('[');
            int end = name.LastIndexOf(']');
            PartProgramID id;
            if (start < 0 || end <= start || !PartProgramID.TryParse(name.Substring(start + 1, end - start - 1), out id)) return null;
            return id;
        }

        /// <summary>Before a lane runs on its own (no System_Overview): each lane's part program archives are read, and
        /// those whose name is no part program's are traced.</summary>
        public static void EnsureConsistencyInAllLanes()
        {
            StringBuilder errors = new StringBuilder();
            for (int lane = 1; lane <= Misc.Intellispec.GlobalSettings.LaneCount; lane++)
                foreach (string dir in GetArchiveDirs(lane)) ExtractInfo(errors, dir);
            if (errors.Length > 0) System.Diagnostics.Trace.WriteLine(errors.ToString());
        }

        /// <summary>The archive folders of the lane's part programs.</summary>
        public static List<string> GetArchiveDirs(int laneID)
        {
            string root = ProjectFileLocations.BuildPartArchivesPath(laneID);
            return System.IO.Directory.Exists(root) ? new List<string>(System.IO.Directory.GetDirectories(root)) : new List<string>();
        }
    }
}
