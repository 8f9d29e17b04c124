using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GUIElementsLib;
using Microsoft.Win32;
using Xunit;

namespace Intellispec.Tests
{
    // RestoreSupportPackage's wizard restores a package that SupportPackaging made into the base
    // folder of its own (ProjectFileLocations) and records the restore in the registry.
    public class RestoreSupportPackageTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        const string RestoreStateKey = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\RestoreFromSupportPackage\RestoreState";

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static object Get(object o, string property)
        {
            return o.GetType().GetProperty(property, Any).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any, null, args.Select(a_ => a_ == null ? typeof(object) : a_.GetType()).ToArray(), null).Invoke(o, args);
        }

        static T WaitFor<T>(Func<T> get, int timeoutMs) where T : class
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

        Form m_wizard;                  // the wizard that the test's thread runs
        Exception m_wizardFailure;      // what ended that thread, if anything did

        // Starts the wizard on a thread of its own, as the program's Main runs it.
        Thread StartWizard(Type wizardType)
        {
            var program = new Thread(() =>
            {
                try { Application.Run(m_wizard = (Form)Activator.CreateInstance(wizardType, true)); }
                catch (Exception e) { m_wizardFailure = e; }   // fails the test, not the whole run
            });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            return program;
        }

        // (Mono marks a window as its thread's only once its handle is made: till then Invoke would run on the caller's thread.)
        Form Wizard()
        {
            return WaitFor(() => m_wizardFailure != null ? throw new InvalidOperationException("The wizard failed", m_wizardFailure)
                : m_wizard != null && m_wizard.IsHandleCreated && m_wizard.Visible && m_wizard.InvokeRequired ? m_wizard : null, 30000);
        }

        // The dialog of type T that the wizard shows (on its thread; not one of another test's).
        static T Dialog<T>(Form wizard) where T : Form
        {
            return (T)wizard.Invoke(new Func<T>(() => Application.OpenForms.OfType<T>().FirstOrDefault(f_ => f_.Visible && !f_.InvokeRequired)));
        }

        // A step that failed leaves no window of the wizard's thread open (it would take the
        // dialogs of the tests after it): its windows are disposed in turn, innermost first, each
        // ending its message loop (a dialog's, then the wizard's).
        void EndWizard(Thread program)
        {
            Form wizard = m_wizard;
            for (int i = 0; i < 5 && wizard != null && !program.Join(0); i++)
            {
                try
                {
                    wizard.BeginInvoke(new Action(() =>
                    {
                        // The innermost window first: a dialog open over the wizard, else the wizard.
                        (Application.OpenForms.Cast<Form>().LastOrDefault(f_ => !f_.InvokeRequired && f_ != wizard) ?? wizard).Dispose();
                    }));
                }
                catch (Exception) { }   // its window went meanwhile
                program.Join(2000);
            }
        }

        [Fact]
        public void APackageIsRestoredIntoTheBaseFolderAndTheRestoreIsRecorded()
        {
            string zip = SupportPackagingTests.MakePackage();
            string restoreBase = Run.TempFolder();
            string root = Path.Combine(restoreBase, "Selmerix");
            Directory.CreateDirectory(Path.Combine(root, "Logs"));
            File.WriteAllText(Path.Combine(root, "Logs", "old.log"), "before the restore");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Intellispec\FolderSelector\RestoreSupportPackage"))
                key.SetValue("LastFolder", Run.TempFolder());   // another folder: the package's is chosen by browsing
            ProjectFileLocations.BaseDrive = restoreBase;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            // As RestoreSupportPackage's Main: the texts' temporary IDs live beside its log, out of the restored folders.
            string oldTemporaryIDs = Selmerix.Localization.Settings.TemporaryIDsDir;
            string oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);   // where the texts are read
            Directory.CreateDirectory(ProjectFileLocations.AuxiliaryLogDirectory);
            Selmerix.Localization.ResStr.Recreate(ProjectFileLocations.AuxiliaryLogDirectory);
            Type wizardType = typeof(RestoreSupportPackage.SystemRestoreStateTracker).Assembly.GetType("RestoreSupportPackage.frmRestoreSupportPackageWizard", true);
            Thread program = StartWizard(wizardType);
            try
            {
                Form form = Wizard();
                object panels = Field(form, "ucRestoreSupportPackagePanels");

                // Select Support Package: the folder browsed to lists the package made by SupportPackaging, which is chosen.
                form.Invoke(new Action(() =>
                {
                    Call(form, "OnStepSelected", 1);   // the step chosen in the navigation bar
                    ((PopupDialogLib.ucFolderSelector)Field(panels, "ucZipFolderSelector"))._CurrentDirectory = Path.GetDirectoryName(zip);   // as its browse sets it
                    var list = (ListBox)Field(Field(panels, "ucZipFileSelector"), "m_list");
                    list.SelectedItem = list.Items.Cast<object>().First(i_ => i_.ToString() == Path.GetFileName(zip));
                }));
                Assert.True((bool)form.Invoke(new Func<object>(() => Get(panels, "_FileHasBeenSelected"))));

                // Unpack Files: the package's zip is listed with its content (the system's files);
                // confirmed with Yes, then unpacked on the wizard's thread.
                form.Invoke(new Action(() => Call(form, "OnStepSelected", 3)));
                var listed = (string[])form.Invoke(new Func<object>(() => ((DataGridView)Field(panels, "dgvUnpackedFiles")).Rows.Cast<DataGridViewRow>().Where(r_ => !r_.IsNewRow)
                    .Select(r_ => string.Join("|", r_.Cells.Cast<DataGridViewCell>().Select(c_ => c_.FormattedValue))).ToArray()));
                Assert.EndsWith("|Main", Assert.Single(listed));
                Assert.Equal("Status|Files|Content", (string)form.Invoke(new Func<object>(() => string.Join("|", ((DataGridView)Field(panels, "dgvUnpackedFiles")).Columns.Cast<DataGridViewColumn>().Select(c_ => c_.HeaderText)))));
                IAsyncResult click = form.BeginInvoke(new Action(() => Call(panels, "Event_btnUnpack_Click", null, EventArgs.Empty)));
                Form confirm = WaitFor(() => Dialog<PopupDialogLib.PMessageBoxDlg>(form), 10000);
                confirm.Invoke(new Action(() => Call(confirm, "pButton1_Click", null, EventArgs.Empty)));   // its Yes
                Assert.True(click.AsyncWaitHandle.WaitOne(10000));   // the question's loop is over
                WaitFor(() => { object status = form.Invoke(new Func<object>(() => Get(panels, "ConsistencyStatus"))); return status.ToString() == "AllFilesUnpacked" ? status : null; }, 60000);

                Assert.Equal("log line", File.ReadAllText(Path.Combine(root, "Logs", "Lane_GUI.log")));
                Assert.True(File.Exists(Path.Combine(root, "Lane 1", "Configuration", "Configuration.SC")));
                Assert.False(File.Exists(Path.Combine(root, "Logs", "old.log")));                        // the folder was replaced
                Assert.False(File.Exists(Path.Combine(root, "Support", "IssueDescription.txt")));        // Support is not restored
                using (RegistryKey state = Registry.LocalMachine.OpenSubKey(RestoreStateKey))
                {
                    Assert.Equal(zip, (string)state.GetValue("RestoredFrom"));
                    Assert.Equal(1, (int)state.GetValue("RestoredPartsCompleted") & 1);               // ContentTypes.Main
                }
                form.Invoke(new Action(() => Call(form, "OnOK", null, EventArgs.Empty)));   // OK closes the wizard
                Assert.True(program.Join(10000));
            }
            finally
            {
                EndWizard(program);
                Selmerix.Localization.ResStr.Recreate(oldTemporaryIDs);
                Directory.SetCurrentDirectory(oldDirectory);
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }

        // Select Support Package: the package's configuration (its lane's rows) is painted in the
        // information box as the table's formatter lays it out, not as one line of text.
        [Fact]
        public void TheSelectedPackageShowsItsConfigurationTable()
        {
            string zip = SupportPackagingTests.MakePackage();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Intellispec\FolderSelector\RestoreSupportPackage"))
                key.SetValue("LastFolder", Path.GetDirectoryName(zip));
            ProjectFileLocations.BaseDrive = Run.TempFolder();
            ProjectFileLocations.BaseDirectory = "Selmerix";
            string oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);   // where the texts are read
            Type wizardType = typeof(RestoreSupportPackage.SystemRestoreStateTracker).Assembly.GetType("RestoreSupportPackage.frmRestoreSupportPackageWizard", true);
            Thread program = StartWizard(wizardType);
            try
            {
                Form form = Wizard();
                object panels = Field(form, "ucRestoreSupportPackagePanels");
                var ink = (int[])form.Invoke(new Func<object>(() =>
                {
                    Call(form, "OnStepSelected", 1);
                    var list = (ListBox)Field(Field(panels, "ucZipFileSelector"), "m_list");
                    list.SelectedItem = list.Items.Cast<object>().First(i_ => i_.ToString() == Path.GetFileName(zip));
                    // The box painted into a bitmap: the rows of pixels that hold any of its text.
                    var box = (Control)Field(panels, "ucTableTextZipInfo");
                    using (var bitmap = new Bitmap(box.ClientSize.Width, box.ClientSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.Magenta);
                            Call(box, "OnPaint", new PaintEventArgs(g, box.ClientRectangle));
                        }
                        return Enumerable.Range(0, bitmap.Height).Where(y_ => Enumerable.Range(0, bitmap.Width)
                            .Any(x_ => bitmap.GetPixel(x_, y_).ToArgb() != Color.Magenta.ToArgb())).ToArray();
                    }
                }));
                int lineHeight = (int)form.Invoke(new Func<object>(() => ((Control)Field(panels, "ucTableTextZipInfo")).Font.Height));
                Assert.NotEmpty(ink);
                Assert.True(ink.Last() - ink.First() > lineHeight, "the table's rows reach below its first line");
                form.Invoke(new Action(() => Call(form, "OnOK", null, EventArgs.Empty)));
                Assert.True(program.Join(10000));
            }
            finally
            {
                EndWizard(program);
                Directory.SetCurrentDirectory(oldDirectory);
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }

        // Both programs open their wizard and keep running until it is closed (a second copy ends at once, with 0); RestoreSupportPackage.exe
        // logs to Logs2\RestoreISpecV.Log under the base folder (Log names its files by lane and part).
        [Theory]
        [InlineData("RestoreSupportPackage.exe", "RestoreISpecV.*.Log")]
        [InlineData("RestoreSupportPackaging.exe", null)]
        public void TheProgramStartsWithItsWizard(string exe, string log)
        {
            string baseFolder = Run.TempFolder();
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Run.Bin, exe) + "\" /language:en-US")
            {
                WorkingDirectory = Run.Bin,
                UseShellExecute = false,
            };
            info.EnvironmentVariables["SELMERIX_BASEDRIVE"] = baseFolder;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(info))
            {
                try
                {
                    Thread.Sleep(15000);
                    Assert.False(program.HasExited);
                    string output;
                    Assert.Equal(0, Run.Program(exe, "/language:en-US", Run.Bin, out output, 20000));
                    if (log != null)
                        Assert.NotEmpty(Directory.GetFiles(Path.Combine(baseFolder, "Selmerix", "Logs2"), log));
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        // Back up first: the wizard's button opens SupportPackaging's wizard in the same process,
        // which packs the system as it is now into its Support folder.
        [Fact]
        public void BackUpFirstMakesASupportPackageOfTheSystem()
        {
            // PShadowForm asks for the program that shows it: the entry exe SupportPackagingTests gives the domain.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SupportPackagingTests).TypeHandle);
            string baseFolder = Run.TempFolder();
            Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
            File.WriteAllText(Path.Combine(baseFolder, "Selmerix", "Logs", "Lane_GUI.log"), "now");
            ProjectFileLocations.BaseDrive = baseFolder;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            string oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);   // where the texts are read
            Type wizardType = typeof(RestoreSupportPackage.SystemRestoreStateTracker).Assembly.GetType("RestoreSupportPackage.frmRestoreSupportPackageWizard", true);
            Thread program = StartWizard(wizardType);
            try
            {
                Form form = Wizard();
                object panels = Field(form, "ucRestoreSupportPackagePanels");
                IAsyncResult click = form.BeginInvoke(new Action(() => Call(panels, "Event_btnCreateSupportPackage_Click", null, EventArgs.Empty)));
                Form backup = WaitFor(() => Dialog<SupportPackaging.FormSupportWizard>(form), 30000);
                backup.Invoke(new Action(() => Call(backup, "OnNext")));
                WaitFor(() => { object state = backup.Invoke(new Func<object>(() => Field(backup, "m_packingState"))); return state.ToString() == "PackedOk" || state.ToString() == "Failed" ? state : null; }, 60000);
                backup.Invoke(new Action(() => Call(backup, "OnOK", null, EventArgs.Empty)));
                // Back in the wizard once the dialog's loop is over: a close of the wizard while it
                // still runs would be lost (Mono refuses it while a modal form is active, and the
                // dialog's loop takes the wizard's quit).
                Assert.True(click.AsyncWaitHandle.WaitOne(10000));

                string zip = Directory.GetFiles(Path.Combine(baseFolder, "Selmerix", "Support"), "Support.*.zip").Single();
                using (Ionic.Zip.ZipFile z = Ionic.Zip.ZipFile.Read(zip))
                    Assert.Contains(z.Entries, e_ => e_.FileName == "Logs/Lane_GUI.log");
                form.Invoke(new Action(() => Call(form, "OnOK", null, EventArgs.Empty)));   // OK closes the wizard
                Assert.True(program.Join(10000));
            }
            finally
            {
                EndWizard(program);
                Directory.SetCurrentDirectory(oldDirectory);
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }

        // Restart: the last step starts System_Overview (here a script in its place that writes
        // down its arguments) for the discovery, and the wizard closes.
        [Fact]
        public void RestartStartsSystemOverviewForTheDiscoveryAndCloses()
        {
            // PShadowForm asks for the program that shows it: the entry exe SupportPackagingTests gives the domain.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SupportPackagingTests).TypeHandle);
            string baseFolder = Run.TempFolder();
            string bin = Path.Combine(baseFolder, "Selmerix", "bin", "SystemOverview"), started = Path.Combine(baseFolder, "started.txt");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "System_Overview.exe"), "#!/bin/sh\necho \"$@\" > \"" + started + ".new\" && mv \"" + started + ".new\" \"" + started + "\"\n");
            Process.Start(new ProcessStartInfo("chmod", "+x \"" + Path.Combine(bin, "System_Overview.exe") + "\"") { UseShellExecute = false }).WaitForExit();
            ProjectFileLocations.BaseDrive = baseFolder;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            string oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);   // where the texts are read
            Type wizardType = typeof(RestoreSupportPackage.SystemRestoreStateTracker).Assembly.GetType("RestoreSupportPackage.frmRestoreSupportPackageWizard", true);
            Thread program = StartWizard(wizardType);
            try
            {
                Form form = Wizard();
                object panels = Field(form, "ucRestoreSupportPackagePanels");
                form.Invoke(new Action(() => Call(panels, "Event_btnStartDiscovery_Click", null, EventArgs.Empty)));
                Assert.True(program.Join(10000));
                WaitFor(() => File.Exists(started) ? started : null, 10000);
                Assert.Equal("--discovery", File.ReadAllText(started).Trim());
            }
            finally
            {
                EndWizard(program);
                Directory.SetCurrentDirectory(oldDirectory);
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }

        [Fact]
        public void ProcessKillerStopsTheRunningProgramsOfTheSystem()
        {
            using (Process laneRT = HangDumpTests.StartLaneRT(7, 8))
            {
                Process[] running;
                Assert.True(ProcessKillTool.ProcessKiller.CheckForAnyProcessesRunning(out running));
                Assert.Contains(laneRT.Id, running.Select(p_ => p_.Id));

                ProcessKillTool.ProcessKiller.EnsureNoSeriesVProcessesAlive();
                Assert.True(laneRT.WaitForExit(5000));
                Assert.False(ProcessKillTool.ProcessKiller.CheckForAnyProcessesRunning(out running) && running.Any(p_ => p_.Id == laneRT.Id));
            }
        }
    }
}
