/*
 * Locates localized HTML help pages and prepares them for display. TryFind resolves a HelpPage
 * value to a file Uri through its HtmlPage attribute, preferring the folder for the selected
 * language and falling back to the root help folder. GenerateFullPage takes a template location
 * and writes the page's themed images next to it. For pages with replacement texts it also writes
 * a copy named D###_ plus the template name, in which $DONT_TRANSLATE$key$END$ markers become
 * localized strings, and it logs any markers left in the final page. DeleteDynamicPage removes
 * such generated copies by checking the same name prefix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Selmerix.Localization;


using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Text;
using Misc.Enumerations;

using GUIElementsLib;
using Logging;

using IntellispecResources;

using IntellispecResources.Themes;

namespace IntellispecResources
{
    /// <summary>
    /// Enumerated list of home pages; convert to a filename with GetHelpFilename.
    /// </summary>
    public enum HelpPage
    {
        /// <summary>
        /// TryFind reads the attribute's BaseHelpPath, a folder under the help root, and its
        /// FileName to locate the page.
        /// </summary>
        [HtmlPage("UsersAndPermissions", "HTML0000-Permissions.html")]
        PermissionsHome,
        [HtmlPage("SmartCal", "HTML0001-SmartCal.html")]
        SmartCalHome,
        [HtmlPage("DefectDB", "HTML0002-DatabaseSpills.html")]
        DDBDatabaseSpillsHome,
    }

    public static class HelpPages
    {
        /// <summary>
        /// Values not listed here get the generic help caption.
        /// </summary>
        public static LocalizableMsg GetTitleCaption(HelpPage helpPage)
        {
            switch (helpPage)
            {
                case(HelpPage.PermissionsHome): return Msg.F( Str.Permissions.TitleCaption );
                case (HelpPage.SmartCalHome): return Msg.F(Str.SmartCAL.Documentation);
                case (HelpPage.DDBDatabaseSpillsHome): return Msg.F( Str.Database_Spills.Help );
                default: return Msg.F( Str.Help.Dflt );
            }
        }

        /// <summary>
        /// A null result means the page has no replacements, so GenerateFullPage serves the
        /// template itself without writing a copy; only the SmartCAL page has a dictionary.
        /// </summary>
        private static StrDict GetReplacementTexts(HelpPage helpPage)
        {
            switch (helpPage)
            {
                case (HelpPage.PermissionsHome): return null;
                case (HelpPage.SmartCalHome): return GetSmartCALReplacementTexts();
                case (HelpPage.DDBDatabaseSpillsHome): return null;
                default: return null;
            }
        }

        /// <summary>
        /// Images are written into the folder of whereToPlace's local path; values with no case do
        /// nothing.
        /// </summary>
        public static void PlaceThemedIcons(HelpPage page, Uri whereToPlace)
        {
            switch (page)
            {
                case (HelpPage.SmartCalHome): PlaceSmartCalIcons(whereToPlace.LocalPath); return;
                case (HelpPage.PermissionsHome): PlacePermissionIcons(whereToPlace.LocalPath); return;
                case (HelpPage.DDBDatabaseSpillsHome): PlaceDatabaseSpillsIcons(whereToPlace.LocalPath); return;
            }
        }

        /// <summary>
        /// Keys carry a leading @, the form ApplyReplacementTexts looks up after adding one to keys
        /// that lack it.
        /// </summary>
        private static StrDict GetSmartCALReplacementTexts()
        {
            StrDict dict = new StrDict();
            dict.Add("@Auto-Save Images", Str.Auto_minus_Save_Images.Command );
            dict.Add("@Browse ...", Str.Browse_.Dflt);
            dict.Add("@Image Source", Str.Image_Source.Dflt);
            dict.Add("@Lane Setup", Str.Lane_Setup.Dflt);
            dict.Add("@Load SmartCAL", Str.Load_SmartCAL.Dflt);
            dict.Add("@Manage Simulation Image Files", Str.Manage_Simulation_Image_Files.Dflt);
            dict.Add("@Run SmartCAL", Str.Run_SmartCAL.Dflt);
            dict.Add("@SmartCAL", Term.SmartCAL.Dflt);
            dict.Add("@Save Images", Str.Save_Images.Command );
            return dict;
        }

        /// <summary>
        /// A fixed folder under the user's temp path; PlaceSmartCalIcons takes files from its
        /// SmartCAL subfolder and deletes them afterwards.
        /// </summary>
        public static string GetDropFolderForDynamicIcons()
        {
            return Path.Combine(Path.GetTempPath(), "ISpecIconDropFolder");
        }

        /// <summary>
        /// Saves the themed wrench and next-button images as Wrench.png and Next.png beside the
        /// page, skipping any file that already exists, so an image saved earlier is kept. It then
        /// copies every file from the SmartCAL drop subfolder, overwriting same-named files, and
        /// removes the drop folders.
        /// </summary>
        private static void PlaceSmartCalIcons(string sPathToHomePage)
        {
            string folderForImages = Path.GetDirectoryName(sPathToHomePage);
            if (!Directory.Exists(folderForImages))
            {
                Directory.CreateDirectory(folderForImages);
            }

            Image wrench = IntellispecResources.Themes.ThemesManagerV2.Instance().GetImage(PoolIcon.Wrench_Sm);
            Image nextButton = IntellispecResources.Themes.ThemesManagerV2.Instance().GetImage(PoolIcon.Next_HRect_Green_Arrow_Unpressed);

            // A theme that returns no image yields null, and that file is simply not written.
            if (wrench != null)
            {
                string sOut = Path.Combine(folderForImages, "Wrench.png");
                if (!File.Exists(sOut))
                {
                    wrench.Save(sOut, System.Drawing.Imaging.ImageFormat.Png);
                }
            }

            if (nextButton != null)
            {
                string sOut = Path.Combine(folderForImages, "Next.png");
                if (!File.Exists(sOut))
                {
                    nextButton.Save(sOut, System.Drawing.Imaging.ImageFormat.Png);
                }
            }

            // Copy the dynamic icons for each instance of this page

            string dropFolderForAllDynaIcons = GetDropFolderForDynamicIcons();
            string dropSubFolder = Path.Combine(dropFolderForAllDynaIcons, "SmartCAL");
            if (Directory.Exists(dropSubFolder))
            {
                string[] files = Directory.GetFiles(dropSubFolder);
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        string filename = Path.GetFileName(files[i]);
                        string dest = Path.Combine(folderForImages, filename);
                        File.Copy(files[i], dest, true);
                    }
                    catch (Exception ex)
                    {
                        // A failed copy is logged and the remaining files are still copied.
                        Log.writeIntErr(Msg.L("@Copy of SmartCAL dynamic icon failed. Icon file = {0}; folder = {1}; Message = {2}", files[i], folderForImages, ex.Message));
                    }
                }
            }

            // Delete the original drop folder for dynamic icons

            try
            {
                // If the subfolder does not exist this throws DirectoryNotFoundException, which is
                // an IOException, so the catch below ends the cleanup without touching the parent
                // folder.
                Directory.Delete(dropSubFolder, true);


                // and the general drop folder for dynamic icons, if it turned out to be empty

                if (Directory.GetFiles(dropFolderForAllDynaIcons, "*.*", SearchOption.TopDirectoryOnly).Length == 0 &&
                    Directory.GetDirectories(dropFolderForAllDynaIcons, "*", SearchOption.TopDirectoryOnly).Length == 0)
                {
                    // Reached only when the parent holds neither files nor subfolders, so drop
                    // subfolders for other pages are kept.
                    Directory.Delete(dropFolderForAllDynaIcons);
                }
            }
            catch (IOException)
            {
                // Just don't try to do this.  It's troublesome.
            }
        }

        private static void PlacePermissionIcons(string sPathToHomePage)
        {
            // None at this point
        }


        private static void PlaceDatabaseSpillsIcons(string sPathToHomePage)
        {
            // There are none at this time
        }


        private static void FindTranslationKeysInString(string s, HashSet<string> keysFound)
        {
            const string KEYSTART = "$DONT_TRANSLATE$";
            const string KEYEND = "$END$";
            int startPos = s.IndexOf(KEYSTART);
            while (startPos >= 0)
            {
                startPos += KEYSTART.Length;
                int endPos = s.IndexOf(KEYEND, startPos);
                if (endPos < 0)
                {
                    endPos = s.Length;
                }

                string key = s.Substring(startPos, endPos - startPos);
                keysFound.Add(key);

                // With no end marker, this moves past the end of the string and the search stops.
                endPos += KEYEND.Length;
                startPos = endPos <= s.Length ? s.IndexOf(KEYSTART, endPos) : -1;
            }
        }

        /// <summary>
        /// Scans line by line, so a marker split across two lines is not found; the set holds each
        /// key once.
        /// </summary>
        private static HashSet<string> FindTranslationKeysInFile(StreamReader rd)
        {
            HashSet<string> keysFound = new HashSet<string>();
            while (!rd.EndOfStream)
            {
                string s = rd.ReadLine();
                FindTranslationKeysInString(s, keysFound);
            }
            return keysFound;
        }

        /// <summary>
        /// Copies rdIn to wrOut line by line, replacing each marker whose key, with an @ added if
        /// missing, is in dict; unknown markers are written unchanged so that a later scan can
        /// report them.
        /// </summary>
        public static void ApplyReplacementTexts(StreamReader rdIn, StreamWriter wrOut, StrDict dict)
        {
            HashSet<string> keysFound = new HashSet<string>();
            while (!rdIn.EndOfStream)
            {
                string s = rdIn.ReadLine();
                keysFound.Clear();
                FindTranslationKeysInString(s, keysFound);
                foreach (string key in keysFound)
                {
                    string keyWithAt = key;
                    if (!keyWithAt.StartsWith("@"))
                    {
                        keyWithAt = "@" + keyWithAt;
                    }
                    if (dict.ContainsKey(keyWithAt))
                    {
                        // The marker is rebuilt from the key as found, without the added @, so
                        // that the exact text in the line matches; Replace changes every
                        // occurrence in that line at once.
                        string toFind = "$DONT_TRANSLATE$" + key + "$END$";
                        string toReplaceWith = dict.GetText(keyWithAt);
                        s = s.Replace(toFind, toReplaceWith);
                    }
                }
                wrOut.WriteLine(s);
            }
        }


        /// <summary>
        /// Tries D000_ plus the template name, then D001_ and so on, in the template's folder and
        /// takes the first that does not exist; for HTML0001-SmartCal.html with
        /// D000_HTML0001-SmartCal.html present, the result is D001_HTML0001-SmartCal.html.
        /// </summary>
        private static string GenerateDynamicFilename(Uri uriTemplateAndLocation)
        {
            string sTemplateAndLocation = uriTemplateAndLocation.LocalPath;
            string templateFilename = System.IO.Path.GetFileName(sTemplateAndLocation);
            string templateFolder = System.IO.Path.GetDirectoryName(sTemplateAndLocation);
            const int MAXATTEMPTS = 1000;
            string outFile = null;
            for (int attempt = 0; attempt < MAXATTEMPTS; attempt++)
            {
                // PadLeft keeps the number three digits wide for every attempt below 1000, the
                // form DeleteDynamicPage checks.
                string fileNumber = "D" + attempt.ToString().PadLeft(3, '0') + "_";
                outFile = System.IO.Path.Combine(templateFolder, fileNumber + templateFilename);
                if (!System.IO.File.Exists(outFile))
                {
                    break;
                }
            }

            return outFile;  // out of attempts, but we had to return something.
        }


        /// <summary>
        /// Returns true only when a file was actually deleted.
        /// </summary>
        public static bool DeleteDynamicPage(Uri uriFinalPage)
        {
            bool deletion = false;

            string sFinalPageAndLocation = uriFinalPage.LocalPath;
            string finalFilename = System.IO.Path.GetFileName(sFinalPageAndLocation);

            // The name must start with D, three digits and an underscore, the prefix
            // GenerateDynamicFilename adds, as in D007_page.html; files without it, such as the
            // template, are never deleted.
            bool isRightForm = finalFilename.Length >= 5;
            if (isRightForm)
            {
                if (finalFilename[0] != 'D' || finalFilename[4] != '_')
                {
                    isRightForm = false;
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        char ch = finalFilename[1 + i];
                        if (ch < '0' || ch > '9')
                        {
                            isRightForm = false;
                        }
                    }
                }
            }

            if(isRightForm && System.IO.File.Exists(sFinalPageAndLocation))
            {
                try
                {
                    System.IO.File.Delete(sFinalPageAndLocation);
                    deletion = true;
                }
                catch (Exception ex)
                {
                    // Handle decides whether the exception is rethrown; otherwise the method
                    // returns false.
                    if (DefaultExceptionHandler.Handle(ex))
                    {
                        throw;
                    }
                }
            }
            return deletion;
        }

        /// <summary>
        /// Returns null when the template file is missing; otherwise a Uri to the page to show,
        /// which is the template itself for pages without replacement texts.
        /// </summary>
        public static Uri GenerateFullPage(HelpPage helpPage, Uri uriTemplateAndLocation)
        {
            string sTemplateAndLocation = uriTemplateAndLocation.LocalPath;
            if (!System.IO.File.Exists(sTemplateAndLocation))
            {
                return null;
            }

            // Move and specialize images
            PlaceThemedIcons(helpPage, uriTemplateAndLocation);

            // Insert specialized text
            StrDict repText = GetReplacementTexts(helpPage);
            // Starts as the template path and changes only when a copy is written.
            string sFinalPageAndLocation = sTemplateAndLocation;
            if (repText != null)
            {
                // Programmers without any strDictionary can just return here to use the template without textual changes
                string foundFile = GenerateDynamicFilename(uriTemplateAndLocation);
                if (foundFile != null)
                {
                    using (StreamReader rdTemplate = new StreamReader(uriTemplateAndLocation.LocalPath))
                    {
                        // The copy is written as UTF-8 and replaces any file at that path, since
                        // append is false.
                        using (StreamWriter wrFinal = new StreamWriter(foundFile, false, System.Text.Encoding.UTF8))
                        {
                            ApplyReplacementTexts(rdTemplate, wrFinal, repText);
                        }
                    }
                }
                sFinalPageAndLocation = foundFile;
            }

            // Check for unhandled keys and report them
            using (StreamReader rdTemplate = new StreamReader(sFinalPageAndLocation))
            {
                // The final page is scanned, so keys already replaced are not reported, while for
                // pages without replacements every marker in the template is.
                HashSet<string> keysFound = FindTranslationKeysInFile(rdTemplate);
                if (keysFound.Count > 0)
                {
                    Misc.Text.Message.Recorder errs = new Misc.Text.Message.Recorder();
                    errs.add(MsgType.DetailedErr, Msg.L("@Localized help file for page {0} at location {1} has unhandled keys:", helpPage, sTemplateAndLocation));
                    foreach (string key in keysFound)
                    {
                        errs.add(MsgType.DetailedErr,1,  Msg.L(key));
                    }
                    errs.writeToLog();
                }
            }

            // Built from a local path, so the result is a file Uri.
            return new Uri(sFinalPageAndLocation);
        }


        /// <summary>
        /// Returns null and logs when the attribute or the language folder is missing or the path
        /// is not a valid Uri; a missing page file only leads to the root help folder's copy, whose
        /// existence is not checked.
        /// </summary>
        public static Uri TryFind(HelpPage helpPage)
        {
            HtmlPageAttribute attrib = EnumGUITools.EnumGetItemAttribute<HtmlPageAttribute>(helpPage);
            if (attrib == null)
            {
                Log.writeIntErr(Msg.L( "@No help file defined for {0}; [HtmlPage] attribute is missing.", helpPage));
                return null;
            }

            string sHelpPath = System.IO.Path.Combine(GUIElementsLib.ProjectFileLocations.BuildHelpPath(), attrib.BaseHelpPath);
            string baseHelpPath = sHelpPath;

            // Locate the folder containing the help file.
            // If a folder for the active language can be found, return that.
            CultureInfo culture;
            string pathMatchingTo;
            sHelpPath = LanguageHelper.FindLanguageFolder(baseHelpPath, out culture, out pathMatchingTo);
            if (sHelpPath == null)
            {
                Log.writeIntErr(Msg.L("@Language folder not found under path '{0}'.", baseHelpPath));
                return null;
            }

            // A differing folder means FindLanguageFolder did not use the selected language's
            // folder; this is logged and the folder it returned is used.
            if (pathMatchingTo != sHelpPath)
            {
                Log.writeIntErr(Msg.L("@Help folder for language {0} not found at {1} - attempting folder {2} instead.",
                    LanguageHelper.GetSelectedLanguage().EnglishName, pathMatchingTo, sHelpPath));
            }



            sHelpPath = System.IO.Path.Combine(sHelpPath, attrib.FileName);

            // If the file is not found in the language folder above, go to the corresponding
            // file-name in the root help folder, which should be in English and thus useful to the
            // support team if nothing else.
            if (!File.Exists(sHelpPath))
            {
                string sHelpPathAnyLang = System.IO.Path.Combine(baseHelpPath, attrib.FileName);
                Log.writeIntErr(Msg.L("@Home page for language {0} not found at {1} - loading page {2} instead.",
                    LanguageHelper.GetSelectedLanguage().EnglishName, sHelpPath, sHelpPathAnyLang));
                sHelpPath = sHelpPathAnyLang;
            }

            try
            {
                return sHelpPath != null ? new Uri(sHelpPath) : null;
            }
            catch (UriFormatException uriEx)
            {
                Log.writeIntErr(Msg.L("@An error occured creating a uri from string '{0}'; message: {1}", sHelpPath, uriEx.Message));
                return null;
            }

        }

    }
}
