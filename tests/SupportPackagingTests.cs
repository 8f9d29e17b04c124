using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GUIElementsLib;
using Ionic.Zip;
using Microsoft.Win32;
using Xunit;

namespace Intellispec.Tests
{
    // SupportPackaging.exe's wizard, started by its own Main, packs the files put under the base
    // folder (ProjectFileLocations) into Support\Support.<serial>.<version>.<date>.zip and copies
    // it to the export folder last chosen (the folder selector's registry setting).
    public class SupportPackagingTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // One base folder for the class: the optional file sets keep the base path of their first use.
        static readonly string BaseFolder = Run.TempFolder();

        // PShadowForm asks for the program that shows it (it logs the dialogs of some programs
        // only); in the test's domain that is an empty exe.
        static SupportPackagingTests()
        {
            if (Assembly.GetEntryAssembly() != null) return;
            string dir = Run.TempFolder();
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("SupportPackagingTests"), System.Reflection.Emit.AssemblyBuilderAccess.Save, dir);
            var tb = ab.DefineDynamicModule("SupportPackagingTests.exe", "SupportPackagingTests.exe").DefineType("Entry", TypeAttributes.Public | TypeAttributes.Class);
            var main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(System.Reflection.Emit.OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("SupportPackagingTests.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "SupportPackagingTests.exe"));
        }

        static string Root { get { return Path.Combine(BaseFolder, "Selmerix"); } }

        internal static void Put(string relativePath, string content)
        {
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static void Set(object o, string property, object value)
        {
            o.GetType().GetProperty(property, Any).SetValue(o, value);
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        static T WaitFor<T>(Func<T> get, int timeoutMs = 60000) where T : class
        {
            for (int waited = 0; waited < timeoutMs; waited += 100)
            {
                T value = get();
                if (value != null)
                    return value;
                Thread.Sleep(100);
            }
            throw new TimeoutException();
        }

        // Runs SupportPackaging.Program.Main on a thread of its own and hands its wizard to the test.
        static void WithWizard(string exportFolder, Action<Form, Control> test)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Intellispec\FolderSelector\SupportPackaging"))
                key.SetValue("LastFolder", exportFolder);
            ProjectFileLocations.BaseDrive = BaseFolder;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            string oldDirectory = System.Environment.CurrentDirectory;
            System.Environment.CurrentDirectory = Run.Bin;   // where IntellispecResources.exe is found
            // Main sets the path of the texts once per process, as at the program's start.
            PropertyInfo textsPath = typeof(WelsaRia.PResources.Accessor).GetProperty("ResourceAssemblyPath");
            object oldTextsPath = textsPath.GetValue(null);
            textsPath.SetValue(null, null);
            Type wizardType = typeof(SupportPackaging.FormSupportWizard);
            MethodInfo main = wizardType.Assembly.GetType("SupportPackaging.Program", true).GetMethod("Main", Any);
            int exitCode = -2;
            var program = new Thread(() => exitCode = (int)main.Invoke(null, new object[] { new[] { "/language:en-US" } }));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            try
            {
                // (once Mono has made its window on the wizard's thread: till then Invoke would run on this thread)
                Form form = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f_ => f_.GetType() == wizardType && f_.IsHandleCreated && f_.InvokeRequired), 30000);
                Control panels = (Control)Field(form, "ucSupportWizardPanels");
                test(form, panels);
                // OK closes the wizard (a close from outside the wizard's buttons is refused).
                form.Invoke(new Action(() => Call(form, "OnOK", null, EventArgs.Empty)));
                Assert.True(program.Join(10000));
                Assert.Equal(0, exitCode);
            }
            finally
            {
                System.Environment.CurrentDirectory = oldDirectory;
                textsPath.SetValue(null, oldTextsPath);
                ProjectFileLocations.ResetBaseDriveAndDirectory();
                // Main named the process's shutdown event; under Mono a named event is never seen
                // set again, so the dialogs of the tests after it could not be closed from outside.
                Utility.GuiUtility.SetShuttingDownEventName(null);
            }
        }

        // Next from Configure goes to Gather Information, which packs; returns the main zip once packed.
        static string Pack(Form form)
        {
            string supportFolder = Path.Combine(Root, "Support");
            // The zip's name counts seconds: the zips of the class's earlier tests go first.
            if (Directory.Exists(supportFolder))
                foreach (string old in Directory.GetFiles(supportFolder, "*.zip"))
                    File.Delete(old);
            form.Invoke(new Action(() => Call(form, "OnNext")));
            WaitFor(() => { object state = form.Invoke(new Func<object>(() => Field(form, "m_packingState"))); return state.ToString() == "PackedOk" || state.ToString() == "Failed" ? state : null; });
            Assert.Equal("PackedOk", Field(form, "m_packingState").ToString());
            return Directory.GetFiles(supportFolder, "Support.*.zip").Single(f_ => !Path.GetFileName(f_).StartsWith("Support.IMAGES.") && !Path.GetFileName(f_).StartsWith("Support.BMID."));
        }

        static List<string> Entries(string zip)
        {
            using (ZipFile z = ZipFile.Read(zip))
                return z.Entries.Where(e_ => !e_.IsDirectory).Select(e_ => e_.FileName).ToList();
        }

        // A package of files put under this class's base folder (017's restore test reads it).
        internal static string MakePackage()
        {
            Put(@"Logs/Lane_GUI.log", "log line");
            Put(@"Discovery/Configuration.xml", "<number_of_lanes>1</number_of_lanes>");
            Put(@"Lane 1/Configuration/Configuration.SC", "lane");
            string zip = null;
            WithWizard(Run.TempFolder(), (form, panels) => zip = Pack(form));
            return zip;
        }

        // Standalone the wizard shows its language button left of OK: a click at Cancel, at the
        // language button and at OK each reaches that button (the language button lay over Cancel),
        // and Cancel may close the wizard before a package is copied.
        [Fact]
        public void CancelAndTheLanguageButtonCanEachBeClicked()
        {
            WithWizard(Run.TempFolder(), (form, panels) => form.Invoke(new Action(() =>
            {
                foreach (string name in new[] { "transButtonCancel", "btnWorld", "transButtonOK" })
                {
                    var button = (Control)Field(form, name);
                    Assert.True(button.Visible, name);
                    Assert.Same(button, form.GetChildAtPoint(new System.Drawing.Point(button.Left + button.Width / 2, button.Top + button.Height / 2)));
                }
                Assert.True(((Control)Field(form, "transButtonCancel")).Enabled);
            })));
        }

        [Fact]
        public void ThePackageHoldsTheGatheredFilesAndTheIssueDescription()
        {
            Put(@"Logs/Lane_GUI.log", "log line");
            Put(@"System/SystemConfiguration.SC", "system");
            Put(@"Discovery/Configuration.xml", "<number_of_lanes>1</number_of_lanes>");
            Put(@"Lane 1/Configuration/Configuration.SC", "lane");
            Put(@"Lane 1/Images/Sensor 1/not-selected.bmp", "image");
            WithWizard(Run.TempFolder(), (form, panels) =>
            {
                form.Invoke(new Action(() => ((Control)Field(panels, "txtUserInfo")).Text = "Lane 1 rejects every part"));
                string zip = Pack(form);

                string name = Path.GetFileName(zip);
                Assert.Matches(@"^Support\.[^.]+\.[0-9.]+\.\d{4}-\d\d-\d\dT\d\d-\d\d-\d\d\.zip$", name);
                List<string> entries = Entries(zip);
                foreach (string expected in new[] { "Logs/Lane_GUI.log", "System/SystemConfiguration.SC", "Discovery/Configuration.xml",
                    "Lane 1/Configuration/Configuration.SC", "Support/IssueDescription.txt", "Support/ConfigurationUsed.txt",
                    "Support/versions.txt", "Support/registry-values.txt" })
                    Assert.Contains(expected, entries);
                Assert.DoesNotContain(entries, e_ => e_.EndsWith(".bmp"));
                using (ZipFile z = ZipFile.Read(zip))
                using (var reader = new StreamReader(z["Support/IssueDescription.txt"].OpenReader()))
                    Assert.Contains("Lane 1 rejects every part", reader.ReadToEnd());
                Assert.Contains("No files were skipped.", File.ReadAllText(Path.Combine(Root, "Support", "skipped-files.log")));
            });
        }

        // The check after packing: a package that cannot be read is not reported as verified.
        [Fact]
        public void AnUnreadablePackageIsNotVerified()
        {
            string folder = Run.TempFolder();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "text");
            string zip = Path.Combine(folder, "package.zip");
            File.WriteAllText(zip, "not a zip");
            var files = new[] { new SupportPackaging.FilePackageInfo("a.txt", SupportPackaging.FilePackageInfo.Storage.Compressed) };
            Assert.False(SupportPackaging.ZipPackager.CheckPackagedFiles(zip, folder, files, new SupportPackaging.FilePackageInfo[0], null));
        }

        [Fact]
        public void AnOptionalSetWithASeparateZipGoesIntoItsOwnZipAndTheExportCopiesBoth()
        {
            Put(@"Lane 1/Images/Sensor 1/part-17.bmp", "image");
            Put(@"Lane 1/BMID/model.bin", "bmid");
            string exportFolder = Run.TempFolder();
            WithWizard(exportFolder, (form, panels) =>
            {
                // Checking "Add images" opens the set dialog: images in a zip of their own, BMID in the package.
                IAsyncResult check = form.BeginInvoke(new Action(() => Set(Field(panels, "chkAddImagesOrTemplates"), "Checked", true)));
                Form sets = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f_ => f_.GetType().Name == "frmImageFileConfig"), 10000);
                sets.Invoke(new Action(() =>
                {
                    var selected = (CheckBox[])Field(sets, "m_chkSelected");
                    var separate = (CheckBox[])Field(sets, "m_chkSeparate");
                    selected[0].Checked = true;   // Images
                    separate[0].Checked = true;
                    selected[1].Checked = true;   // BMID
                    ((Button)sets.AcceptButton).PerformClick();
                }));
                form.EndInvoke(check);   // the wizard has taken the sets
                string zip = Pack(form);

                Assert.Contains("Lane 1/BMID/model.bin", Entries(zip));
                Assert.DoesNotContain(Entries(zip), e_ => e_.EndsWith(".bmp"));
                string imagesZip = Path.Combine(Path.GetDirectoryName(zip), "Support.IMAGES." + Path.GetFileName(zip).Substring("Support.".Length));
                Assert.Contains("Lane 1/Images/Sensor 1/part-17.bmp", Entries(imagesZip));
                Assert.All(Entries(imagesZip), e_ => Assert.StartsWith("Lane 1/Images/", e_));

                // Copy: both zips land in the export folder; the message box that reports it is answered with OK.
                var earlier = Application.OpenForms.OfType<PopupDialogLib.PMessageBoxDlg>().ToList();   // boxes other tests left
                IAsyncResult copy = form.BeginInvoke(new Action(() => Call(panels, "Event_btnCopy_Click", null, EventArgs.Empty)));
                Form message = WaitFor(() => Application.OpenForms.OfType<PopupDialogLib.PMessageBoxDlg>().FirstOrDefault(f_ => f_.Visible && !earlier.Contains(f_)), 10000);
                message.Invoke(new Action(() => Call(message, "pButton1_Click", null, EventArgs.Empty)));   // its OK
                // The box's loop is over before OK closes the wizard (it would take the wizard's quit).
                Assert.True(copy.AsyncWaitHandle.WaitOne(10000));
                Assert.True(File.Exists(Path.Combine(exportFolder, Path.GetFileName(zip))));
                Assert.True(File.Exists(Path.Combine(exportFolder, Path.GetFileName(imagesZip))));
            });
        }

        // The language button opens the language settings; the language chosen there is the program's.
        [Fact]
        public void TheLanguageButtonSwitchesTheLanguage()
        {
            WithWizard(Run.TempFolder(), (form, panels) =>
            {
                IAsyncResult click = form.BeginInvoke(new Action(() => Call(form, "Event_btnWorld_Click", null, EventArgs.Empty)));
                var languages = WaitFor(() => Application.OpenForms.OfType<PopupDialogLib.FormLanguageSettings>().FirstOrDefault(f_ => f_.Visible), 10000);
                languages.Invoke(new Action(() =>
                {
                    languages._SelectedCode = "fr-FR";
                    typeof(PopupDialogLib.PShadowForm).GetProperty("DialogResult", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).SetValue(languages, DialogResult.OK);   // OK
                }));
                form.EndInvoke(click);
                Assert.Equal("fr-FR", Misc.Intellispec.CurrentLanguageSettings._LanguageSettings._LanguageCode);
                form.Invoke(new Action(() => Misc.Intellispec.CurrentLanguageSettings._LanguageSettings = new Misc.Intellispec.LanguageSettings() { _LanguageCode = "en-US" }));
            });
        }

        [Fact]
        public void ACustomConfigurationWithAnUnknownLineIsNotValid()
        {
            Put(@"Support/bad.pcf", "folder Logs\ninclude *.log\ncopy everything\n");
            Put(@"Support/good.pcf", "folder Logs\ninclude *.log\n");
            WithWizard(Run.TempFolder(), (form, panels) =>
            {
                Func<string, bool> valid = file => (bool)form.Invoke(new Func<bool>(() =>
                {
                    object folderSelector = Field(panels, "ucConfigFolderSelector");
                    folderSelector.GetType().GetProperty("_CurrentDirectory").SetValue(folderSelector, Path.Combine(Root, "Support"));
                    Set(Field(panels, "chkLoadCustomConfiguration"), "Checked", true);
                    var list = (ListControl)Field(Field(panels, "ucConfigFileSelector"), "m_list");
                    var items = (System.Collections.IList)list.GetType().GetProperty("Items").GetValue(list);
                    list.GetType().GetProperty("SelectedItem").SetValue(list, items.Cast<object>().First(i_ => i_.ToString() == file));
                    return (bool)panels.GetType().GetProperty("_ConfigurationValid").GetValue(panels);
                }));
                Assert.False(valid("bad.pcf"));
                Assert.True(valid("good.pcf"));
            });
        }
    }
}
