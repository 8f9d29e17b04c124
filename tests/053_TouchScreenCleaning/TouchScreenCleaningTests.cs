using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TouchScreenCleaning;
using Xunit;

namespace Intellispec.Tests
{
    public class TouchScreenCleaningTests : IDisposable
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The last-settings file's path is fixed once per process, so all tests share one base.
        static readonly string Base = Run.TempFolder();

        public TouchScreenCleaningTests() { GUIElementsLib.ProjectFileLocations.BaseDrive = Base; }

        public void Dispose() { GUIElementsLib.ProjectFileLocations.ResetBaseDriveAndDirectory(); }

        static T WaitForForm<T>(Func<T, bool> match = null) where T : Form
        {
            for (int i = 0; i < 100; i++)
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && (match == null || match(f)));
                if (form != null) return form;
                Thread.Sleep(100);
            }
            throw new TimeoutException(typeof(T).Name);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Private).GetValue(o);
        }

        // Calls a method of the form on its thread, without waiting (it may open a modal question).
        static void Call(Form form, string method, params object[] args)
        {
            MethodInfo m = form.GetType().GetMethods(Private).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            form.BeginInvoke(new Action(() => m.Invoke(form, args)));
        }

        // Answers the question that the mask screen asks (a message box over it).
        static void Answer(DialogResult answer)
        {
            Form box = WaitForForm<Form>(f => !(f is FormMaskScreen));
            box.Invoke(new Action(() => box.DialogResult = answer));
        }

        static string CommandLine(Process p)
        {
            return File.ReadAllText("/proc/" + p.Id + "/cmdline").Replace('\0', ' ');
        }

        // The start without arguments: the settings dialog saves the chosen time for the user and
        // starts the program again with /T1 /T2, which opens the mask screen.
        [Fact]
        public void TheChosenTimeIsSavedAndTheProgramStartsAgainWithIt()
        {
            var before = Process.GetProcessesByName("TouchScreenCleaning").Select(p => p.Id).ToList();
            var launch = new Thread(() => Launcher.Launch(null, false));
            launch.Start();
            FormSettings dialog = WaitForForm<FormSettings>();
            var slider = (PopupDialogLib.ucHSlider)Field(dialog, "sliderSeconds");
            dialog.Invoke(new Action(() => slider.Value = 600));
            Call(dialog, "OnOK");
            Assert.True(launch.Join(20000));

            Process child = Process.GetProcessesByName("TouchScreenCleaning").First(p => !before.Contains(p.Id));
            try
            {
                Assert.Contains("/T1:600 /T2:120 --standalone", CommandLine(child));
            }
            finally
            {
                child.Kill();
            }
            Assert.True(File.Exists(Path.Combine(GUIElementsLib.ProjectFileLocations.BuildLastSettingPath(), "TouchScreenCleaning.last-settings")));

            // The next dialog starts from the saved time.
            var again = new FormSettings(new Settings());
            var ui = new Thread(() => again.ShowDialog());
            ui.Start();
            WaitForForm<FormSettings>(f => f == again);
            Assert.Equal(600m, (decimal)again.Invoke(new Func<decimal>(() => ((PopupDialogLib.ucHSlider)Field(again, "sliderSeconds")).Value)));
            again.Invoke(new Action(again.Close));
            Assert.True(ui.Join(10000));
        }

        // The dialog takes 30 to 1200 seconds; a time outside is refused and never saved.
        [Theory]
        [InlineData(29)]
        [InlineData(1201)]
        public void ATimeOutsideThirtyToTwelveHundredSecondsIsRefused(int seconds)
        {
            var settings = new Settings();
            var dialog = new FormSettings(settings);
            var ui = new Thread(() => dialog.ShowDialog());
            ui.Start();
            WaitForForm<FormSettings>(f => f == dialog);
            var slider = (PopupDialogLib.ucHSlider)Field(dialog, "sliderSeconds");
            dialog.Invoke(new Action(() => { try { slider.Value = seconds; } catch (ArgumentException) { } }));
            Call(dialog, "OnOK");
            Assert.True(ui.Join(10000));
            Assert.InRange(settings.InitialTime_seconds, 30, 1200);
        }

        static FormMaskScreen StartMask(int t1, int t2, out Thread ui)
        {
            var mask = new FormMaskScreen(new Settings() { InitialTime_seconds = t1, ContinueTime_seconds = t2 });
            ui = new Thread(() => Application.Run(mask));
            ui.Start();
            return WaitForForm<FormMaskScreen>(f => f == mask);
        }

        static string Countdown(FormMaskScreen mask)
        {
            return (string)mask.Invoke(new Func<string>(() => ((Control)Field(mask, "lblTime")).Text));
        }

        // The mask counts down; at the end it offers T2 more seconds; Esc asks to stop and ends it.
        [Fact]
        public void TheMaskCountsDownOffersMoreTimeAndEndsOnEscape()
        {
            Thread ui;
            FormMaskScreen mask = StartMask(2, 120, out ui);
            Assert.True(mask.TopMost);
            Assert.Contains(Countdown(mask), new[] { "00:02", "00:01" });

            Answer(DialogResult.OK);                 // "continue cleaning for another 2 minutes?"
            for (int i = 0; i < 30 && Countdown(mask) != "02:00" && Countdown(mask) != "01:59"; i++)
                Thread.Sleep(100);
            Assert.False(ui.Join(0));
            Assert.Contains(Countdown(mask), new[] { "02:00", "01:59" });

            Call(mask, "OnKeyUp", new KeyEventArgs(Keys.Escape));
            Answer(DialogResult.OK);                 // "stop cleaning?"
            Assert.True(ui.Join(10000));
        }

        // A touch of the fingerprint reader (the named event its listener sets) ends the mask
        // without asking.
        [Fact]
        public void ATouchOfTheBiometricReaderEndsTheMask()
        {
            Thread ui;
            StartMask(300, 120, out ui);
            using (var touch = new EventWaitHandle(false, EventResetMode.AutoReset, "BiometricTouch"))
                touch.Set();
            Assert.True(ui.Join(10000));
        }
    }
}
