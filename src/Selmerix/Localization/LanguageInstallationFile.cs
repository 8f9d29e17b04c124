/*
 * Reads a language installation file into a list of selectable-language lines and a map from each
 * source path to its target paths, then uses that data to copy files and update the
 * selectable-languages list under the target folder. Read opens the file and runs Parse, which
 * calls ParseHeader, ParseSelectableLanguages, then ParseSource and ParseTargets in turn. All of
 * these share one StreamReader and one running line counter passed by ref. Parse problems are
 * collected as text in a caller-supplied list instead of being thrown. The other public methods
 * act on the state Read fills in, so Read has to run first for them to have entries to work with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;
using System.Diagnostics;

namespace Selmerix.Localization
{
    /*

    file structure:

        Selmerix Intellispec Language Installation File 1.0
        [empty line]
        $SELECTABLE LANGUAGES:
             [one selectable language per line]

            $SOURCE:
                 [the path to the file, relative to the source folder]
            $TARGET:
                 [the path to the file to update, relative to the target folder]
                 [... can be multiple targets for the same source]

            $SOURCE:
               ...

       *  Lines that consist of a single '#' are ignored.
       *  An empty line ends a list of selectable languages or of targets.
       *  Tabs and spaces at the beginning or end of a line are ignored.

    */

    //==========================================================================
    class LanguageInstallationFile
    {
        //----------------------------------------------------------------------
        private class EntryInfo
        {
            /// <summary>
            /// Path as written in the install file, relative to the source or target folder; it is
            /// combined with m_sourceDir or m_targetDir only when copying.
            /// </summary>
            public string _FullPath;
            /// <summary>
            /// Line number in the install file, kept for messages and for ToString.
            /// </summary>
            public int _LineCtr;

            //------------------------------------------------------------------
            public override int GetHashCode()
            {
                return _FullPath.GetHashCode();
            }

            //------------------------------------------------------------------
            public override bool Equals(object obj)
            {
                EntryInfo arg = obj as EntryInfo;
                if (arg == null)
                    return false;
                // Paths are compared ignoring case, so 'Res/A.dll' and 'res/a.dll' count as equal
                // entries.
                return String.Equals(this._FullPath, arg._FullPath, StringComparison.InvariantCultureIgnoreCase);
            }

            //------------------------------------------------------------------
            public override string ToString()
            {
                // Renders as, for example, '[12] de/App.resources.dll', which is handy in a
                // debugger.
                return "[" + this._LineCtr + "] " + this._FullPath;
            }
        }

        //----------------------------------------------------------------------
        private class SelectableLanguageInfo
        {
            /// <summary>
            /// One trimmed line from the selectable-languages block, kept as text; it is parsed
            /// into a SelectableLanguage only in CreateOrMergeSelectableLanguages.
            /// </summary>
            public string _TextLine;
            public int _LineCtr;

            //------------------------------------------------------------------
            public override int GetHashCode()
            {
                return _TextLine.GetHashCode();
            }

            //------------------------------------------------------------------
            public override bool Equals(object obj)
            {
                SelectableLanguageInfo arg = obj as SelectableLanguageInfo;
                if (arg == null)
                    return false;
                // Language lines are compared ignoring case, like EntryInfo paths.
                return String.Equals(this._TextLine, arg._TextLine, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        readonly string m_installFileFullPath;
        readonly string m_targetDir;
        readonly string m_sourceDir;
        List<string> m_sourceFullPaths = new List<string>();
        /// <summary>
        /// Each source entry mapped to every target entry listed for it; Parse appends the later
        /// targets of a repeated source to the list already stored.
        /// </summary>
        Dictionary<EntryInfo, List<EntryInfo>> m_targetFullPathsBySourceFullPath = new Dictionary<EntryInfo, List<EntryInfo>>();
        /// <summary>
        /// Selectable-language lines in file order, still unparsed.
        /// </summary>
        List<SelectableLanguageInfo> m_selectableLanguages = new List<SelectableLanguageInfo>();

        //----------------------------------------------------------------------
        public LanguageInstallationFile(string fullPath, string sourceDir, string targetDir)
        {
            m_installFileFullPath = fullPath;
            m_sourceDir = sourceDir;
            m_targetDir = targetDir;
        }

        //----------------------------------------------------------------------
        private static bool IsInsideDir(string baseDir, string path)
        {
            // Both paths go through Path.GetFullPath, which resolves '.' and '..' segments, so an
            // entry such as '../x.dll' that climbs out of the base is caught; an empty or null
            // base means the current directory.
            string root = Path.GetFullPath(String.IsNullOrEmpty(baseDir) ? "." : baseDir);
            // The trailing separator stops a sibling folder with a shared prefix from passing:
            // with root 'C:\out\' the path 'C:\output\a.dll' fails, which a bare 'C:\out' prefix
            // would let through.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        //----------------------------------------------------------------------
        private EntryInfo ParseSource(
            StreamReader rd, List<string> errors, ref int ctrLine, out bool eof)
        {
            eof = false;

            string fullPathSource = null;
            int lineSource = -1;
            string line;

            // Blank and '#' lines are skipped up to the '$SOURCE:' marker; any other text found
            // first is an error and returns null.
            while (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (line == "#" || line == "")
                    continue;
                if (line != "$SOURCE:")
                {
                    errors.Add("Expected '$SOURCE:' at line " + ctrLine + ".");
                    return null;
                }
                break;
            }

            // The next meaningful line is the source path; a line starting with '$' means the
            // marker had no path under it.
            while (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (line == "" || line == "#")
                    continue;
                if (line.StartsWith("$"))
                {
                    errors.Add("Source is empty at line " + ctrLine + ".");
                    return null;
                }

                fullPathSource = line;
                lineSource = ctrLine;
                break;
            }

            // Reaching end of stream before a path, either before or after the marker, is reported
            // through eof with no error added, so trailing blank or '#' lines after the last block
            // end parsing quietly.
            if (fullPathSource == null)
            {
                eof = true;
                return null;
            }

            return new EntryInfo
            {
                _FullPath = fullPathSource,
                _LineCtr = lineSource
            };
        }

        //----------------------------------------------------------------------
        private List<EntryInfo> ParseTargets(StreamReader rd, List<string> errors, ref int ctrLine)
        {
            string line;

            // Same skip rule as ParseSource, here requiring the '$TARGET:' marker.
            while (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (line == "" || line == "#")
                    continue;
                if (line != "$TARGET:")
                {
                    errors.Add("Expected '$TARGET:' at line " + ctrLine + ".");
                    return null;
                }
                break;
            }

            List<EntryInfo> targets = new List<EntryInfo>();
            // Targets are collected until an empty line or end of stream; '#' lines are skipped
            // but do not end the list. For example '$TARGET:', 'Bin/de/A.dll', 'Bin/de-AT/A.dll',
            // '' yields two targets.
            while (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (line == "#")
                    continue;
                if (line == "")
                    break;
                // Only a '$' line in first position is treated as a missing target.
                if (line.StartsWith("$") && targets.Count == 0)
                {
                    errors.Add("Target is empty at line " + ctrLine + ".");
                    return null;
                }
                targets.Add(new EntryInfo { _FullPath = line, _LineCtr = ctrLine });
            }
            // A marker with no target lines under it, ended by the stream or by an immediate blank
            // line, fails here.
            if (targets.Count == 0)
            {
                errors.Add("End of stream found while looking for target files.");
                return null;
            }

            return targets;
        }

        //----------------------------------------------------------------------
        private bool ParseHeader(
            StreamReader rd, List<string> errors, ref int ctrLine)
        {
            string line;

            // The first line must match the header text ignoring case and surrounding whitespace;
            // an empty stream falls through to the invalid-file error.
            if (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (String.Equals(line, "Selmerix Intellispec Language Installation File 1.0", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The line after the header must be empty; a file that ends right after the
                    // header still passes.
                    if (!rd.EndOfStream)
                    {
                        line = rd.ReadLine().Trim();
                        if (line != "")
                        {
                            errors.Add("Expected an empty line at line " + ctrLine + ".");
                            return false;
                        };
                    }
                    return true;
                }
            }
            errors.Add("Not a valid language installation file.");
            return false;
        }

        //----------------------------------------------------------------------
        private List<SelectableLanguageInfo> ParseSelectableLanguages(
            StreamReader rd, List<string> errors, ref int ctrLine)
        {
            string line;

            // Blank and '#' lines before the marker are skipped.
            while (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (line == "" || line == "#")
                    continue;
                if (line != "$SELECTABLE LANGUAGES:")
                {
                    errors.Add("Expected '$SELECTABLE LANGUAGES:' at line " + ctrLine + ".");
                    return null;
                }
                break;
            }

            List<SelectableLanguageInfo> selLanguages = new List<SelectableLanguageInfo>();
            // Like the target list, languages run until an empty line or end of stream; each is
            // kept as its trimmed text with its line number.
            while (!rd.EndOfStream)
            {
                line = rd.ReadLine().Trim();
                ctrLine++;
                if (line == "#")
                    continue;
                if (line == "")
                    break;
                if (line.StartsWith("$") && selLanguages.Count == 0)
                {
                    errors.Add("Selectable languages are empty at line " + ctrLine + ".");
                    return null;
                }
                selLanguages.Add(new SelectableLanguageInfo { _LineCtr = ctrLine, _TextLine = line });
            }
            if (selLanguages.Count == 0)
            {
                errors.Add("End of stream found while looking for selectable languages.");
                return null;
            }

            return selLanguages;
        }

        //----------------------------------------------------------------------
        public bool Read(List<string> errors)
        {
            // Checked up front so that a missing file yields a message instead of the exception
            // StreamReader would throw.
            if (!File.Exists(m_installFileFullPath))
            {
                errors.Add("Install file does not exist: " + m_installFileFullPath);
                return false;
            }

            using (StreamReader rd = new StreamReader(m_installFileFullPath))
            {
                this.Parse(rd, errors);
            }

            // Success is judged on the whole list, so errors the caller added before this call
            // also make Read return false.
            return errors.Count == 0;
        }

        //----------------------------------------------------------------------
        public bool CopyResourcesToDropInFolder(List<SelectableLanguage> affectedLanguages, List<string> errors)
        {
            // Only sources whose extension is '.dll', in any case, are considered, and each gets
            // up to two passes.
            foreach (KeyValuePair<EntryInfo, List<EntryInfo>> pair in this.m_targetFullPathsBySourceFullPath)
            {
                if (Path.GetExtension(pair.Key._FullPath).Trim().ToLowerInvariant() == ".dll")
                {
                    // Pass 0 looks for a folder named after each language's _LanguageCode, pass 1
                    // for its _BaseLanguageCode, so a file can be copied once for each pass that
                    // finds a match.
                    for (int ctrCul = 0; ctrCul < 2; ctrCul++)
                    {
                        bool culture = ctrCul == 0;

                        string dropInSourceDir = null;
                        string relPath = "";
                        foreach (SelectableLanguage sl in affectedLanguages)
                        {
                            string langDir = culture ? sl._LanguageCode : sl._BaseLanguageCode;

                            string dd = Path.GetDirectoryName(pair.Key._FullPath);
                            relPath = Path.GetFileName(pair.Key._FullPath);

                            // Walks up the source path's folders, prepending each folder name to
                            // relPath, until one equals the language folder. For
                            // 'Res/de-DE/App.resources.dll' with code 'de-DE', relPath becomes
                            // 'de-DE/App.resources.dll'. The name match is case-sensitive.
                            while (!String.IsNullOrEmpty(dd))
                            {
                                string name = Path.GetFileName(dd);
                                relPath = Path.Combine(name, relPath);
                                if (name == langDir)
                                {
                                    dropInSourceDir = dd;
                                    break;
                                }
                                dd = Path.GetDirectoryName(dd);
                            }

                            // The first language whose folder appears in the path wins, and later
                            // languages are not tried in this pass.
                            if (dropInSourceDir != null)
                                break;
                        }

                        // With no match, nothing is copied for this pass.
                        if (dropInSourceDir != null)
                        {
                            string dropInDir = Path.Combine(m_targetDir, "System/Languages/DropIns");
                            // The relative path keeps the language folder, so the example above
                            // lands at
                            // '<target>/System/Languages/DropIns/de-DE/App.resources.dll'.
                            string target = Path.Combine(dropInDir, relPath);
                            string targetDir = Path.GetDirectoryName(target);
                            string source = Path.Combine(m_sourceDir, pair.Key._FullPath);
                            try
                            {
                                // Both ends are checked against their base folders before any
                                // directory is created; a failing pair is reported and skipped
                                // without stopping the other copies.
                                if (!IsInsideDir(dropInDir, target) || !IsInsideDir(m_sourceDir, source))
                                {
                                    errors.Add("Copy to DropIn failed: path lies outside its folder.");
                                    errors.Add("From: " + source);
                                    errors.Add("To:   " + target);
                                    continue;
                                }
                                if (!System.IO.Directory.Exists(targetDir))
                                    System.IO.Directory.CreateDirectory(targetDir);
                                // This copy does not overwrite: an existing DropIn file makes
                                // File.Copy throw, and the catch records that as an error.
                                File.Copy(source, target);
                            }
                            catch (Exception ex)
                            {
                                errors.Add("Copy to DropIn failed:" + ex.Message);
                                errors.Add("From: " + source);
                                errors.Add("To:   " + target);
                            }
                        }
                    }
                }
            }

            // As in Read, the result is true only if the shared error list is empty, including
            // entries added before this call.
            return errors.Count == 0;
        }

        //----------------------------------------------------------------------
        public bool DistributeFiles(
            List<string> errors)
        {
            // Each source is copied to every target listed for it; a failed copy is recorded and
            // the loop moves on to the next one.
            foreach (KeyValuePair<EntryInfo, List<EntryInfo>> pair in this.m_targetFullPathsBySourceFullPath)
            {
                List<EntryInfo> targets = m_targetFullPathsBySourceFullPath[pair.Key];

                foreach (EntryInfo targ in targets)
                {
                    string sourceFullPath = Path.Combine(this.m_sourceDir, pair.Key._FullPath);
                    System.Diagnostics.Trace.WriteLine("Copy: " + sourceFullPath);
                    string targetFullPath = Path.Combine(this.m_targetDir, targ._FullPath);
                    System.Diagnostics.Trace.WriteLine("Copy To : " + targetFullPath);

                    try
                    {
                        if (!IsInsideDir(this.m_targetDir, targetFullPath) || !IsInsideDir(this.m_sourceDir, sourceFullPath))
                        {
                            errors.Add("Copy failed: path lies outside its folder.");
                            errors.Add("   from: " + sourceFullPath);
                            errors.Add("     to: " + targetFullPath);
                            continue;
                        }
                        string targetDir = Path.GetDirectoryName(targetFullPath);
                        if (!System.IO.Directory.Exists(targetDir))
                            System.IO.Directory.CreateDirectory(targetDir);

                        // File.Copy with overwrite cannot replace a read-only file, so that
                        // attribute is cleared first.
                        if (File.Exists(targetFullPath))
                        {
                            FileAttributes attrs = File.GetAttributes(targetFullPath);
                            attrs &= ~FileAttributes.ReadOnly;
                            File.SetAttributes(targetFullPath, attrs);
                        }
                        File.Copy(sourceFullPath, targetFullPath, true);
                    }
                    catch (Exception ex)
                    {
                        errors.Add("Copy failed: " + ex.Message);
                        errors.Add("   from: " + sourceFullPath);
                        errors.Add("     to: " + targetFullPath);
                    }
                }
            }

            return errors.Count == 0;
        }

        //----------------------------------------------------------------------
        public bool CreateOrMergeSelectableLanguages(
            List<string> errors, List<SelectableLanguage> languagesAddedOrUpdated)
        {
            // Creates the folder and an empty file when missing, so the reader below can open the
            // file on a first install.
            string dirAppData = Path.Combine(m_targetDir, "System/Languages");
            if (!System.IO.Directory.Exists(dirAppData))
                System.IO.Directory.CreateDirectory(dirAppData);

            string fullPathLangFile = Path.Combine(dirAppData, "SelectableLanguages.txt");

            if (!File.Exists(fullPathLangFile))
            {
                using (FileStream f = File.Create(fullPathLangFile))
                {
                }
            }

            CultureInfo[] cultures =
                CultureInfo.GetCultures(CultureTypes.SpecificCultures);

            List<SelectableLanguage> selLanguages =
                new List<SelectableLanguage>();

            // ----- collecting already defined selectable languages
            int ctrLangLines = 0;

            // Existing entries are read first, so they keep their order at the top of the
            // rewritten file.
            using (StreamReader rd = new StreamReader(fullPathLangFile, Encoding.UTF8))
            {
                while (!rd.EndOfStream)
                {

                    string line = rd.ReadLine().Trim();
                    if (line == "")
                        continue;

                    // Only non-blank lines are counted, so the number in a message can be lower
                    // than the physical line when blank lines come before it.
                    ctrLangLines++;
                    string err;
                    SelectableLanguage selLanguage =
                        SelectableLanguage.FromLine(cultures, line, out err);

                    // The error and the result are handled separately, so a line is kept whenever
                    // FromLine returns a language, even alongside an error message.
                    if (err != null)
                        errors.Add("Error parsing line " + ctrLangLines + " of file " + fullPathLangFile + ": " + err);

                    if (selLanguage != null)
                    {
                        // Contains relies on SelectableLanguage equality, so an entry already
                        // present is not added to the file or to the caller's list a second time.
                        if (!selLanguages.Contains(selLanguage))
                            selLanguages.Add(selLanguage);
                        // The caller's list receives the languages already in the file as well as
                        // the new ones from the install file.
                        if (!languagesAddedOrUpdated.Contains(selLanguage))
                            languagesAddedOrUpdated.Add(selLanguage);
                    }
                }
            }

            // ----- incorporating selectable languages of installation file
            foreach (SelectableLanguageInfo soLang in m_selectableLanguages)
            {
                string err;
                SelectableLanguage selLanguage =
                    SelectableLanguage.FromLine(cultures, soLang._TextLine, out err);

                // Install-file errors cite the line number recorded while parsing.
                if (err != null)
                    errors.Add("Error parsing line " + soLang._LineCtr + " of file " + m_installFileFullPath + ": " + err);

                if (selLanguage != null)
                {
                    if (!selLanguages.Contains(selLanguage))
                        selLanguages.Add(selLanguage);
                    if (!languagesAddedOrUpdated.Contains(selLanguage))
                        languagesAddedOrUpdated.Add(selLanguage);
                }
            }

            // The file is rewritten in full: existing languages first, then the install file's new
            // ones in their listed order.
            using (StreamWriter wr = new StreamWriter(fullPathLangFile))
            {
                foreach (SelectableLanguage lang in selLanguages)
                {
                    wr.WriteLine(lang.GetLine());
                }
            }

            // Returns true even when parse errors were added, so callers have to check the error
            // list.
            return true;
        }

        //----------------------------------------------------------------------
        private void Parse(
            StreamReader rd, List<string> errors)
        {
            // One counter threads through every helper by ref, so each error message reports the
            // running line number.
            int ctrLine = 0;

            // Each stage stops parsing on failure; the helper has already added its own message.
            if (this.ParseHeader(rd, errors, ref ctrLine) == false)
                return;

            List<SelectableLanguageInfo> selLanguages =
                this.ParseSelectableLanguages(rd, errors, ref ctrLine);
            if (selLanguages == null)
                return;
            this.m_selectableLanguages.AddRange(selLanguages);

            // Source/target blocks repeat until the stream ends; ParseSource returning null, on a
            // format error or at end of stream, stops the loop.
            while (!rd.EndOfStream)
            {
                bool eof;
                EntryInfo entrySource =
                    this.ParseSource(rd, errors, ref ctrLine, out eof);
                if (entrySource == null)
                    return;

                List<EntryInfo> targets = this.ParseTargets(rd, errors, ref ctrLine);
                if (targets == null)
                    return;

                // A source seen before keeps its first EntryInfo as the key, and the new targets
                // are appended to that list.
                if (!this.m_targetFullPathsBySourceFullPath.ContainsKey(entrySource))
                    this.m_targetFullPathsBySourceFullPath.Add(entrySource, new List<EntryInfo>());

                this.m_targetFullPathsBySourceFullPath[entrySource].AddRange(targets);
            }
        }
    }
}
