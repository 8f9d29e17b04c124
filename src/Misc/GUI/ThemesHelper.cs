using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Misc.Intellispec;

namespace Misc.GUI
{
    /// <summary>
    /// The look of the 6i series (series version 6.0 and later): its text colors and its images.
    /// A 6i image is a file of the image's name (.png) in the 6i folder of the themes folder; where
    /// there is none, or the series is not 6i, the caller's own image stays.
    /// </summary>
    public static class ThemesHelper
    {
        public static readonly Color PelbezoBlueText = Color.FromArgb(0, 56, 118);
        public static readonly Color PelbezoBlueTitleText = Color.FromArgb(0, 84, 166);
        public static readonly Color PelbezoBlueTitleTextForMixedDisplay = Color.FromArgb(90, 160, 230);
        public static readonly Color PelbezoCriticalDefaultsRed = Color.FromArgb(200, 16, 46);
        public static readonly Color PelbezoAlertsOrange = Color.FromArgb(237, 139, 0);
        public static readonly Color CommonOrange = Color.FromArgb(255, 140, 0);
        public static readonly Color NotepadBackcolor = Color.FromArgb(255, 255, 204);

        /// <summary>True on the 6i series (series version 6.0 and later).</summary>
        public static bool Is6i
        {
            get { return SeriesVersion.Version >= SeriesVersion.V6_0; }
        }

        /// <summary>True on the developer's PC ("DONSPC").</summary>
        public static bool DonsPC
        {
            get { return string.Equals(System.Environment.MachineName, "DONSPC", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>True when the running program is System_Overview.</summary>
        public static bool SystemOverviewApp()
        {
            return string.Equals(Misc.UtilityClasses.ProcessUtility.GetProcessName(System.Diagnostics.Process.GetCurrentProcess()), "System_Overview", StringComparison.OrdinalIgnoreCase)
                || string.Equals(AppDomain.CurrentDomain.FriendlyName, "System_Overview.exe", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True for the default (black) text color of a menu item.</summary>
        public static bool isBlackMenuItem(Color color)
        {
            return color.ToArgb() == Color.Black.ToArgb() || color == SystemColors.ControlText || color == SystemColors.MenuText;
        }

        /// <summary>Under 6i, a menu item with the default text color gets the 6i text color.</summary>
        public static void ColorToolStripMenuItem(ToolStripItem item)
        {
            if (Is6i && item != null && isBlackMenuItem(item.ForeColor))
            {
                item.ForeColor = PelbezoBlueText;
            }
        }

        /// <summary>
        /// A list sub item gets its own style: the font, and under 6i the 6i text color.
        /// </summary>
        public static void ColorLidorSubItemText(ref LidorSystems.IntegralUI.Lists.ListViewSubItem subItem, Font font)
        {
            subItem.StyleFromParent = false;
            subItem.FormatStyle.Font = font;
            if (Is6i)
            {
                var style = subItem.NormalStyle;
                style.TextColor = PelbezoBlueText;
                subItem.NormalStyle = style;
            }
        }

        static readonly Dictionary<string, Image> s_images = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

        static Image Find6iImage(string sName)
        {
            lock (s_images)
            {
                Image img;
                if (!s_images.TryGetValue(sName, out img))
                {
                    string sPath = Path.Combine(Path.Combine(GUIElementsLib.ProjectFileLocations.BuildThemesPath(), "6i"), sName + ".png");
                    if (System.IO.File.Exists(sPath))
                    {
                        using (var fromFile = Image.FromFile(sPath))
                        {
                            img = new Bitmap(fromFile);
                        }
                    }
                    s_images[sName] = img;
                }
                return img;
            }
        }

        /// <summary>
        /// Under 6i the 6i image of that name, else (or when there is none) the given image.
        /// </summary>
        public static T GetSixiImage<T>(string sName, T defaultImage) where T : Image
        {
            if (!Is6i) return defaultImage;
            return (Find6iImage(sName) as T) ?? defaultImage;
        }

        /// <summary>
        /// As GetSixiImage, at the size of the given image.
        /// </summary>
        public static T GetSixiImageResized<T>(string sName, T defaultImage) where T : Image
        {
            T img = GetSixiImage(sName, defaultImage);
            if (img == defaultImage || defaultImage == null || img.Size == defaultImage.Size)
                return img;
            return (new Bitmap(img, defaultImage.Size) as T) ?? defaultImage;
        }

        /// <summary>
        /// The themed image of an icon of the pool (see GetSixiImage).
        /// </summary>
        public static T GetVeldevelImage<T>(string sName, T defaultImage) where T : Image
        {
            return GetSixiImage(sName, defaultImage);
        }
    }
}
