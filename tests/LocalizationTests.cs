using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Text;
using Logging;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    // The texts come from IntellispecResources.exe beside the program (Strings.resources, the default
    // culture's table src/Selmerix/Localization/res/Strings.restext) and from its culture folders
    // (de\IntellispecResources.resources.dll). The tests build both in a folder of their own.
    public class LocalizationTests
    {
        static void WriteResourceAssembly(string folder, string culture, Dictionary<string, string> texts)
        {
            var name = new AssemblyName(culture == null ? "IntellispecResources" : "IntellispecResources.resources");
            if (culture != null) name.CultureInfo = new CultureInfo(culture);
            string dir = culture == null ? folder : Path.Combine(folder, culture);
            string file = culture == null ? "IntellispecResources.exe" : "IntellispecResources.resources.dll";
            Directory.CreateDirectory(dir);
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            var module = assembly.DefineDynamicModule(file, file);
            var writer = module.DefineResource(culture == null ? "Strings.resources" : "Strings." + culture + ".resources", "", ResourceAttributes.Public);
            foreach (var pair in texts) writer.AddResource(pair.Key, pair.Value);
            assembly.Save(file);
        }

        static string s_texts;

        // The folder of the resource assemblies for every test of the run (the accessor takes its
        // path once per process): the built IntellispecResources.exe and a test-made German table.
        internal static string Texts
        {
            get
            {
                if (s_texts == null)
                {
                    s_texts = Run.TempFolder();
                    File.Copy(Path.Combine(Run.Bin, "IntellispecResources.exe"), Path.Combine(s_texts, "IntellispecResources.exe"));
                    WriteResourceAssembly(s_texts, "de", new Dictionary<string, string> { { Str.Alarm_level_R0_percent_.Dflt.IDName, "Alarmstufe {0:F3} %" }, { Str.Samples.Dflt.IDName, "Proben {0}" } });
                    if (WelsaRia.PResources.Accessor.ResourceAssemblyPath == null)
                        WelsaRia.PResources.Accessor.setResourceAssemblyPath(Path.Combine(s_texts, "IntellispecResources.exe"));
                }
                return s_texts;
            }
        }

        /// <summary>
        /// Runs body in the folder of the resource assemblies with the program's images loaded, for a station in a
        /// folder of its own. Texts with temporary IDs of their own: the grid keys its root by its title's text, and
        /// the instance other tests leave (its IDs file "C:\Selmerix\Logs" read relative to changing folders fails
        /// once) hands a new text out under a new ID at each call.
        /// </summary>
        internal static void InAStation(Action body)
        {
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Texts);
            GUIElementsLib.ProjectFileLocations.BaseDrive = Run.TempFolder();
            StrID.Initialize();
            ResStr.Recreate(GUIElementsLib.ProjectFileLocations.BaseDrive);
            IntellispecResources.IconPool.EnsureLoaded();
            try
            {
                body();
            }
            finally
            {
                GUIElementsLib.ProjectFileLocations.ResetBaseDriveAndDirectory();
                Directory.SetCurrentDirectory(cwd);
            }
        }

        /// <summary>As a program's start does: the text tables of IntellispecResources.exe beside the programs, for a station under baseFolder.</summary>
        internal static void UseTexts(string baseFolder)
        {
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Texts);
            try
            {
                StrID.Initialize();
                ResStr.Recreate(baseFolder);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }

        // Runs body in the folder that holds the resource assemblies, with the tables read from there.
        static void WithTexts(Action body)
        {
            string s_texts = Texts;
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(s_texts);
            try
            {
                StrID.Initialize();
                ResStr.Recreate(s_texts);
                body();
            }
            finally
            {
                ResStr.TheInstance.SetLanguage(CultureInfo.GetCultureInfo("en-US"));
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void TextIsLookedUpByIdAndFormattedWithItsArgumentsInTheChosenCulture()
        {
            WithTexts(() =>
            {
                Assert.Equal("Alarm level 12.500%", Msg.F(Str.Alarm_level_R0_percent_.Dflt, 12.5).ToTranslatedString());
                Assert.Equal("Setting default printer to Lab failed.",
                    Msg.S(Str.Setting_default_printer_to_R0_failed_.Dflt, (Name)"Lab").ToTranslatedString());

                Assert.True(ResStr.TheInstance.SetLanguage(CultureInfo.GetCultureInfo("de-DE")));
                Assert.Equal("Alarmstufe 12,500 %", Msg.F(Str.Alarm_level_R0_percent_.Dflt, 12.5).ToTranslatedString());
                // A text the culture lacks falls back to the default culture's.
                Assert.Equal("Setting default printer to Lab failed.",
                    Msg.S(Str.Setting_default_printer_to_R0_failed_.Dflt, (Name)"Lab").ToTranslatedString());
                // A translation with a placeholder the English text lacks shows the English text.
                Assert.Equal("Samples", Msg.F(Str.Samples.Dflt).ToTranslatedString());
                // A text given as it is (an inspection result's row) shows as it is.
                Assert.Equal("Area: 12 mm", Msg.F((Literal)"Area: 12 mm").ToTranslatedString());
                // The log keeps English whatever the language.
                Assert.Equal("Alarm level 12.500%", Msg.F(Str.Alarm_level_R0_percent_.Dflt, 12.5).ToEnglishString());
            });
        }

        // The categories, descriptions, display names and buttons that the code names by id (its attributes'
        // MsgInfo) show their text: each id is declared and in the table, with the placeholders it is given.
        [Fact]
        public void EveryIdThatAnAttributeNamesShowsItsText()
        {
            WithTexts(() =>
            {
                var wrong = new List<string>();
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
                foreach (Type type in typeof(Str).Assembly.GetTypes())
                    foreach (MemberInfo member in new MemberInfo[] { type }.Concat(type.GetMembers(all)))
                        foreach (object attribute in member.GetCustomAttributes(false))
                        {
                            FieldInfo field = attribute.GetType().GetField("_MsgInfo");
                            PropertyInfo property = attribute.GetType().GetProperty("_MsgInfo");
                            var info = (MsgInfo)(field != null ? field.GetValue(attribute) : property != null ? property.GetValue(attribute, null) : null);
                            if (info == null || info._ID < 0) continue;
                            string shown = info.GetDisplayString();
                            if (StrID.GetLocalized(info._ID, info._ContextID) == null || shown.Contains("ERROR") || shown.Contains("Error:"))
                                wrong.Add(info._ID + "-" + info._ContextID + " " + info._SrcInfo + ": " + shown);
                        }
                Assert.Empty(wrong);
            });
        }

        [Fact]
        public void LogLinesAreWrittenToTheLogFileAndReadBack()
        {
            WithTexts(() =>
            {
                string folder = Run.TempFolder();
                var log = new Log("Test", new Log.LogFileName(Path.Combine(folder, "ISpecV.log"), 1));
                Log.writeWarning(log, Msg.F(Str.Alarm_level_R0_percent_.Dflt, 12.5));
                Log.writeIntErr(log, Msg.L("@Camera {0} lost {1} frames", 2, 17));
                log.Dispose();

                var lines = Directory.GetFiles(folder).SelectMany(File.ReadAllLines).Where(l => l.Contains("[Test,")).ToList();
                Assert.Equal(2, lines.Count);
                var read = lines.Select(l =>
                {
                    string err;
                    Msg msg = Msg.fromXmlString(l.Substring(l.IndexOf("] ", l.IndexOf("[Test,")) + 2), out err);
                    Assert.Null(err);
                    return Log.parseLogType(l[0]) + ": " + msg.ToEnglishString();
                }).ToList();
                Assert.Equal(new[] { "Warning: Alarm level 12.500%", "InternalError: Camera 2 lost 17 frames" }, read);
            });
        }

        // Log Reader shows a long log's last lines from the start of a line: skipping n lines of a log
        // (UTF-8 with its byte order mark, CR LF) lands on the first char of line n + 1.
        [Fact]
        public void SkippingLinesOfALogLandsOnTheStartOfTheNextLine()
        {
            var bytes = new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes("first\r\nsecond\r\nthird\r\n")).ToArray();
            var rdr = new StreamReader(new MemoryStream(bytes));
            long trackOffset, seek, chars;
            Assert.Equal(1, WelsaRia.LineCounter.skipLines(rdr, 1, 'y', out trackOffset, out seek, out chars));
            rdr.BaseStream.Seek(seek, SeekOrigin.Begin);
            rdr.DiscardBufferedData();
            Assert.Equal("second", rdr.ReadLine());
        }

        // Two loggers of one log file, written at once from two threads: a writer waits while the
        // other holds the file, so no line is lost.
        [Fact]
        public void TwoLoggersWritingOneLogFileAtOnceLoseNoLine()
        {
            WithTexts(() =>
            {
                string folder = Run.TempFolder();
                var a = new Log("A", new Log.LogFileName(Path.Combine(folder, "ISpecV.log"), 1));
                var b = new Log("B", new Log.LogFileName(Path.Combine(folder, "ISpecV.log"), 1));
                var ta = new System.Threading.Thread(() => { for (int i = 0; i < 200; i++) Log.writeIntErr(a, Msg.L("@a {0}", i)); });
                var tb = new System.Threading.Thread(() => { for (int i = 0; i < 200; i++) Log.writeIntErr(b, Msg.L("@b {0}", i)); });
                ta.Start(); tb.Start(); ta.Join(); tb.Join();
                a.Dispose(); b.Dispose();

                var lines = Directory.GetFiles(folder).SelectMany(File.ReadAllLines).ToList();
                Assert.Equal(200, lines.Count(l => l.Contains("[A,e]")));
                Assert.Equal(200, lines.Count(l => l.Contains("[B,e]")));
            });
        }
    }
}
