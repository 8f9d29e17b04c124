/*
 * Reads walk-by part definitions from WalkByDefinitions.xml into a static list of PartMetrics on
 * first use, and serves lookups from that list by GroupPartTypeID. When the file exists, entry 0
 * is a built-in undefined part, and each part_metrics element becomes the next entry, with its
 * part type taken from its position in the list. WalkByBitmaps fills and reads list boxes with
 * these entries, reports sizes and per-group start and break points, and loads PNG images from a
 * folder named after the part. LaneWalkByBitmaps calls those methods for one part and keeps the
 * Large and ExtraLarge results in static arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Xml;

using Misc;
using Misc.Intellispec;
using Misc.GUI;
using GUI = Misc.GUI;
using GUIElementsLib;

using Selmerix.Localization;

namespace ImageLib
{
    #region WalkByBitmaps
    public class WalkByBitmaps
    {
        #region XML element names
        /// <summary>
        /// Element names matched while reading the XML. A text node is assigned by the name of the
        /// most recent start element alone, whatever element encloses it.
        /// </summary>
        const string m_cfg_XML_PartMetrics = "part_metrics";
        const string m_cfg_XML_Name = "name";
        const string m_cfg_XML_NumberOfGroups = "number_of_groups";
        const string m_cfg_XML_SmallWidth = "small_width";
        const string m_cfg_XML_MediumWidth = "medium_width";
        const string m_cfg_XML_LargeWidth = "large_width";
        const string m_cfg_XML_GroupMetrics = "group_metrics";
        const string m_cfg_XML_StartX = "start_x";
        const string m_cfg_XML_StartY = "start_y";
        const string m_cfg_XML_BreakX = "break_x";
        const string m_cfg_XML_BreakY = "break_y";

        #endregion // XML element names

        #region constants
        /// <summary>
        /// Looked up in the walk-by directory returned by ProjectFileLocations.BuildWalkByPath.
        /// </summary>
        const string WalkByDefinitionsFilename = "WalkByDefinitions.xml";
        #endregion // constants

        #region private member variables

        /// <summary>
        /// Filled by LoadMetrics; each entry's list index equals the index its part type was built
        /// from.
        /// </summary>
        static readonly List<PartMetrics> _Metrics = new List<PartMetrics>();
        /// <summary>
        /// Set after any load attempt that did not throw, including when the file is missing, so a
        /// missing file is not retried. An exception that is swallowed leaves it false, and the
        /// next lookup loads again.
        /// </summary>
        static bool _MetricsAreLoaded = false;

        #endregion // private member variables

        #region local classes

        #region GroupMetrics

        /// <summary>
        /// One group's start and break coordinates; a group absent from the XML keeps all zeros.
        /// </summary>
        class GroupMetrics
        {
            public int StartX;
            public int StartY;
            public int BreakX;
            public int BreakY;
        }

        #endregion // GroupMetrics

        #region PartMetrics

        /// <summary>
        /// One part definition. The constructor preallocates 16 GroupMetrics, so group indexes 0 to
        /// 15 are never null; widths and group count stay 0 until the XML sets them.
        /// </summary>
        class PartMetrics
        {
            public readonly GroupPartTypeID PartType;
            public string Name;
            /// <summary>
            /// Cache for GetTranslatedName, valid for the language in LanguageID.
            /// </summary>
            string TranslatedName;
            string LanguageID;
            public int NumberOfGroups;

            public int SmallWidth;
            public int MediumWidth;
            public int LargeWidth;

            public GroupMetrics[] GroupMetrics;

            public string GetTokenName()
            {
                if (PartType != GroupPartTypeID.UndefinedPartType)
                    return "@" + Name + "@";
                else
                    return "@undefined@";
            }

            /// <summary>
            /// Only the undefined part is translated. When the resolved terminal language ID
            /// differs from the cached one, the cache is updated and the undefined name is
            /// translated into the requested language. Defined parts never set TranslatedName, so
            /// they return Name unchanged.
            /// </summary>
            public string GetTranslatedName(LanguageTarget language)
            {
                string languageID = LanguageHelper.GetLanguage(Msg.Mode.Terminal, language).Name;

                if (languageID != LanguageID)
                {
                    LanguageID = languageID;

                    if (PartType == GroupPartTypeID.UndefinedPartType)
                        TranslatedName = ((Msg)Msg.F((StrID)Selmerix.Localization.Str.Undefined_Part_Type.Dflt)).ToTranslatedString(language);
                }

                if (TranslatedName != null)
                    return TranslatedName;

                return Name;
            }

            /// <summary>
            /// The list box displays items through this, so FillListBox shows names in the terminal
            /// language.
            /// </summary>
            public override string ToString()
            {
                return GetTranslatedName(LanguageTarget.Terminal);
            }

            public PartMetrics(GroupPartTypeID partType)
            {
                PartType = partType;

                GroupMetrics = new GroupMetrics[16];

                for (int g = 0; g < 16; ++g)
                {
                    GroupMetrics[g] = new GroupMetrics();
                }
            }
        }

        #endregion // PartMetrics

        #endregion // local classes

        /// <summary>
        /// Loads the metrics if needed, then replaces the list's items with the PartMetrics objects
        /// themselves, undefined part first, so GetSelectedPartType and SelectPartType can cast
        /// them back.
        /// </summary>
        public static void FillListBox(System.Windows.Forms.ListBox List)
        {
            if (!_MetricsAreLoaded)
                LoadMetrics();

            List.Items.Clear();
            
            for (int m = 0; m < _Metrics.Count; ++m)
                List.Items.Add(_Metrics[m]);

            // Only the 6i theme changes the text colour; otherwise the list keeps its colour.
            if (GUI.ThemesHelper.Is6i)
                List.ForeColor = GUI.ThemesHelper.PelbezoBlueText;
        }

        /// <summary>
        /// Returns NotInitialized when nothing is selected. The cast expects the list to have been
        /// filled by FillListBox.
        /// </summary>
        public static GroupPartTypeID GetSelectedPartType(System.Windows.Forms.ListBox List)
        {
            PartMetrics item = (PartMetrics)List.SelectedItem;

            if (item != null)
                return item.PartType;
            
            return GroupPartTypeID.NotInitialized;
        }

        /// <summary>
        /// Selects the first item with the given part type; if none matches, the current selection
        /// stays. The foreach casts every item to PartMetrics, so a list holding anything else
        /// throws InvalidCastException.
        /// </summary>
        public static void SelectPartType(System.Windows.Forms.ListBox list, GroupPartTypeID partType)
        {
            PartMetrics selection = null;
            
            foreach(PartMetrics item in list.Items)
            {
                if (item.PartType == partType)
                {
                    selection = item;
                    break;
                }
            }

            if (selection != null)
                list.SelectedItem = selection;
        }

        public static string GetTokenName(GroupPartTypeID partType)
        {
            PartMetrics metrics = GetMetrics(partType);

            if (metrics != null)
            {
                return metrics.GetTokenName();
            }

            return "@Out-of-range@ (0 .. " + (_Metrics.Count - 1) + ") ;" + partType;
        }

        /// <summary>
        /// Builds the undefined entry first, with its name translated at load time. Only if the
        /// file exists does it clear the list, add that entry and stream the XML node by node.
        /// </summary>
        private static void LoadMetrics()
        {
            try
            {
                string path = ProjectFileLocations.BuildWalkByPath() + @"\" + WalkByDefinitionsFilename;

                PartMetrics undefinedMetrics = new PartMetrics(GroupPartTypeID.UndefinedPartType);
                undefinedMetrics.Name = ((Msg)Msg.F((StrID)Selmerix.Localization.Str.Undefined_Part_Type.Dflt)).ToTranslatedString();

                if (File.Exists(path))
                {
                    _Metrics.Clear();
                    _Metrics.Add(undefinedMetrics);

                    string element = "";
                    // Placeholder that collects any text found before the first part_metrics
                    // element; it is never added to the list.
                    PartMetrics item = new PartMetrics(GroupPartTypeID.NotInitialized);
                    int g = 0;

                    using (XmlTextReader xtr = new XmlTextReader(path))
                    {
                        // With a null resolver the reader does not fetch external DTDs or
                        // entities.
                        xtr.XmlResolver = null;
                        xtr.WhitespaceHandling = WhitespaceHandling.Significant;

                        while (xtr.Read())
                        {
                            switch (xtr.NodeType)
                            {
                                case XmlNodeType.Element:
                                    // element keeps the last start element's name until the next
                                    // start element, and the Text case below uses it to choose the
                                    // field.
                                    element = xtr.Name;
                                    if (element == m_cfg_XML_PartMetrics)
                                    {
                                        // The part type comes from the current list count, and the
                                        // end element appends at that same position. With the
                                        // undefined entry at 0, the first part in the file gets
                                        // FromIndex(1), the second FromIndex(2), and so on.
                                        item = new PartMetrics(GroupPartTypeID.FromIndex(_Metrics.Count));
                                        g = 0;
                                    }

                                    break;

                                case XmlNodeType.EndElement:
                                    if (xtr.Name == m_cfg_XML_PartMetrics)
                                    {
                                        _Metrics.Add(item);
                                    }
                                    else if (xtr.Name == m_cfg_XML_GroupMetrics)
                                    {
                                        // Each closed group_metrics moves on to the next of the 16
                                        // slots. A seventeenth group makes g 16, and its first
                                        // coordinate throws IndexOutOfRangeException, which is
                                        // handled in the catch below.
                                        ++g;
                                    }

                                    break;

                                case XmlNodeType.Text:
                                    switch (element)
                                    {
                                        case m_cfg_XML_Name:
                                            item.Name = xtr.Value;
                                            break;

                                        case m_cfg_XML_NumberOfGroups:
                                            // int.Parse throws FormatException on non-numeric
                                            // text, which also ends loading through the catch.
                                            item.NumberOfGroups = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_SmallWidth:
                                            item.SmallWidth = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_MediumWidth:
                                            item.MediumWidth = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_LargeWidth:
                                            item.LargeWidth = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_StartX:
                                            item.GroupMetrics[g].StartX = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_StartY:
                                            item.GroupMetrics[g].StartY = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_BreakX:
                                            item.GroupMetrics[g].BreakX = int.Parse(xtr.Value);
                                            break;

                                        case m_cfg_XML_BreakY:
                                            item.GroupMetrics[g].BreakY = int.Parse(xtr.Value);
                                            break;
                                    }

                                    break;

                                case XmlNodeType.Attribute:
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }

                // Reached even when the file is missing, leaving the list as it was, which is
                // empty on the first call.
                _MetricsAreLoaded = true;
            }
            catch (System.Exception e)
            {
                // Rethrown only when the handler returns true. Otherwise loading ends with
                // whatever entries were already added, and _MetricsAreLoaded stays false.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads the metrics if needed, then does a linear search that returns the first entry with
        /// the part type, or null.
        /// </summary>
        static private PartMetrics GetMetrics(GroupPartTypeID partType)
        {
            if (!_MetricsAreLoaded)
                LoadMetrics();

            foreach (PartMetrics metrics in _Metrics)
            {
                // _metrics should contain only one instance of each GroupPartTypeID
                //
                if (metrics.PartType == partType)
                {
                    return metrics;
                }
            }

            return null;
        }

        /// <summary>
        /// All outputs start at 0, and an unknown part type returns them that way. Height is fixed
        /// per size: Small 100, Medium 120, Large 228, ExtraLarge 385. Width comes from the part's
        /// XML widths, except ExtraLarge, which is fixed at 600. For example, Medium for a part
        /// with medium_width 150 gives Width 150 and Height 120.
        /// </summary>
        public static void GetMetrics(GroupPartTypeID partTypeID, GraphicSizes Size, out int NumberOfGroups, out int Width, out int Height)
        {
            NumberOfGroups = Width = Height = 0;

            PartMetrics partMetrics = GetMetrics(partTypeID);

            if (partMetrics != null)
            {
                NumberOfGroups = partMetrics.NumberOfGroups;

                switch (Size)
                {
                    case GraphicSizes.Small:
                        Height = 100;
                        Width = partMetrics.SmallWidth;
                        break;
                    case GraphicSizes.Medium:
                        Height = 120;
                        Width = partMetrics.MediumWidth;
                        break;
                    case GraphicSizes.Large:
                        Height = 228;
                        Width = partMetrics.LargeWidth;
                        break;
                    case GraphicSizes.ExtraLarge:
                        Height = 385;
                        Width = 600;
                        break;
                }
            }
        }

        /// <summary>
        /// Both points stay (0, 0) for an unknown part type or a group number outside 0 to 15.
        /// </summary>
        public static void GetGroupMetrics(GroupPartTypeID partTypeID, int GroupNumber, out Point StartPoint, out Point BreakPoint)
        {
            StartPoint = new Point();
            BreakPoint = new Point();

            PartMetrics partMetrics = GetMetrics(partTypeID);

            if ((partMetrics != null) && (GroupNumber >= 0) && (GroupNumber < 16))
            {
                StartPoint.X = partMetrics.GroupMetrics[GroupNumber].StartX;
                StartPoint.Y = partMetrics.GroupMetrics[GroupNumber].StartY;
                BreakPoint.X = partMetrics.GroupMetrics[GroupNumber].BreakX;
                BreakPoint.Y = partMetrics.GroupMetrics[GroupNumber].BreakY;
            }
        }

        /// <summary>
        /// Builds the path walk-by folder\part name\size prefix plus colour plus .png. Green has no
        /// group number, while yellow and red add the one-based group, so Large, Red and GroupIndex
        /// 2 give LG_red_3.png. An unknown part type, a missing folder or a missing file returns a
        /// new blank 10x10 bitmap rather than null.
        /// </summary>
        public static Bitmap GetBitmap(GroupPartTypeID partTypeID, GraphicSizes Size, GroupStatusType ImageColor, int GroupIndex)
        {
            PartMetrics partMetrics = GetMetrics(partTypeID);

            if (partMetrics != null)
            {
                string path = ProjectFileLocations.BuildWalkByPath() + @"\" + partMetrics.Name;
                
                if (Directory.Exists(path))
                {
                    path += @"\";
                    switch(Size)
                    {
                        case GraphicSizes.Small:
                            path += "SM_";
                            break;
                        case GraphicSizes.Medium:
                            path += "MD_";
                            break;
                        case GraphicSizes.Large:
                            path += "LG_";
                            break;
                        case GraphicSizes.ExtraLarge:
                            path += "XL_";
                            break;
                    }

                    switch (ImageColor)
                    {
                        case GroupStatusType.Green:
                            path += "green";
                            break;
                        case GroupStatusType.Yellow:
                            path += "yellow_" + (GroupIndex + 1);
                            break;
                        case GroupStatusType.Red:
                            path += "red_" + (GroupIndex + 1);
                            break;
                    }

                    path += ".png";

                    // The loaded file is passed to GetSixiImage, with its full path as the key.
                    if (File.Exists(path))
                        return ThemesHelper.GetSixiImage(path, new Bitmap(path));
                }
            }

            return new Bitmap(10, 10);
        }

        public static void LoadBitmaps(int Mask)
        {
        }
    }
    #endregion // WalkByBitmaps

    #region LaneWalkByBitmaps

    /// <summary>
    /// Holds one part's walk-by images and group points at a time. The first index of each image
    /// array is LargeSize (0) or ExtraLargeSize (1), and the second is the group number.
    /// </summary>
    public class LaneWalkByBitmaps
    {
        #region private member variables

        /// <summary>
        /// readonly fixes only the array references; LoadBitmaps overwrites their elements on every
        /// call.
        /// </summary>
        public readonly static Bitmap[] Green = new Bitmap[2];
        public readonly static Bitmap[,] Yellow = new Bitmap[2, 16];
        public readonly static Bitmap[,] Red = new Bitmap[2, 16];
        public readonly static Point[] StartPoint = new Point[16];
        public readonly static Point[] BreakPoint = new Point[16];
        public readonly static int[] Width = new int[2];
        public readonly static int[] Height = new int[2];

        #endregion // private member variables

        #region constants
        public const int LargeSize = 0;
        public const int ExtraLargeSize = 1;
        const int NumberOfSizes = 2;
        #endregion // constants

        #region public static member variables

        /// <summary>
        /// Set by LoadBitmaps from the part's number_of_groups; it is 0 for an unknown part type.
        /// </summary>
        public static int NumberOfGroups;

        #endregion // public static member variables

        /// <summary>
        /// Both GetMetrics calls write NumberOfGroups from the same part, so the second leaves it
        /// unchanged. Yellow and red images and points are filled only for groups below
        /// NumberOfGroups, and slots at or above it keep what an earlier call stored. A count above
        /// 16 runs past the arrays and throws IndexOutOfRangeException.
        /// </summary>
        public static void LoadBitmaps(GroupPartTypeID partTypeID)
        {
            WalkByBitmaps.GetMetrics(partTypeID, GraphicSizes.Large, out NumberOfGroups, out Width[LargeSize], out Height[LargeSize]);
            WalkByBitmaps.GetMetrics(partTypeID, GraphicSizes.ExtraLarge, out NumberOfGroups, out Width[ExtraLargeSize], out Height[ExtraLargeSize]);

            Green[LargeSize] = WalkByBitmaps.GetBitmap(partTypeID, GraphicSizes.Large, GroupStatusType.Green, 0);
            Green[ExtraLargeSize] = WalkByBitmaps.GetBitmap(partTypeID, GraphicSizes.ExtraLarge, GroupStatusType.Green, 0);

            for (int g = 0; g < NumberOfGroups; ++g)
            {
                Yellow[LargeSize, g] = WalkByBitmaps.GetBitmap(partTypeID, GraphicSizes.Large, GroupStatusType.Yellow, g);
                Yellow[ExtraLargeSize, g] = WalkByBitmaps.GetBitmap(partTypeID, GraphicSizes.ExtraLarge, GroupStatusType.Yellow, g);
                Red[LargeSize, g] = WalkByBitmaps.GetBitmap(partTypeID, GraphicSizes.Large, GroupStatusType.Red, g);
                Red[ExtraLargeSize, g] = WalkByBitmaps.GetBitmap(partTypeID, GraphicSizes.ExtraLarge, GroupStatusType.Red, g);

                WalkByBitmaps.GetGroupMetrics(partTypeID, g, out StartPoint[g], out BreakPoint[g]);
            }
        }
    }
    #endregion // LaneWalkByBitmaps
}
