using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Intellispec.Tests
{
    // TouchScreenCleaning.exe runs in an application domain of the test's process (ProgramInDomain),
    // so that the test can answer its questions and set the fingerprint reader's named event, which
    // Mono shares only inside one process.
    public class TouchScreenCleaningTests
    {
        const string Settings = "TouchScreenCleaning.FormSettings";
        const string Mask = "TouchScreenCleaning.FormMaskScreen";

        // Chooses a time in the settings dialog and confirms it; returns the program that the dialog
        // started again (its command line) after ending it.
        static string ChooseTime(string baseFolder, decimal seconds)
        {
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            var before = Process.GetProcessesByName("TouchScreenCleaning").Select(p => p.Id).ToList();
            try
            {
                using (var program = new ProgramInDomain("TouchScreenCleaning.exe"))
                {
                    try { program.Probe.Set(Settings, "sliderSeconds", "Value", seconds); }
                    catch (Exception) { }   // a refused value may throw
                    program.Probe.Call(Settings, "OnOK");
                    Assert.True(program.Ended(20000));
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
            }
            Process child = Process.GetProcessesByName("TouchScreenCleaning").First(p => !before.Contains(p.Id));
            string commandLine = File.ReadAllText("/proc/" + child.Id + "/cmdline").Replace('\0', ' ');
            child.Kill();
            return commandLine;
        }

        // The start without arguments: the settings dialog saves the chosen time for the user and
        // starts the program again with /T1 /T2 (the mask screen); the next dialog starts from it.
        [Fact]
        public void TheChosenTimeIsSavedAndTheProgramStartsAgainWithIt()
        {
            string baseFolder = Run.TempFolder();
            Assert.Contains("/T1:600 /T2:120 --standalone", ChooseTime(baseFolder, 600m));
            Assert.True(File.Exists(Path.Combine(baseFolder, "Selmerix", "LastSettings", "TouchScreenCleaning.last-settings")));

            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            try
            {
                using (var program = new ProgramInDomain("TouchScreenCleaning.exe"))
                    Assert.Equal(600m, (decimal)program.Probe.Get(Settings, "sliderSeconds", "Value"));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
            }
        }

        // The dialog takes 30 to 1200 seconds; a time outside is refused and never used.
        [Theory]
        [InlineData(29)]
        [InlineData(1201)]
        public void ATimeOutsideThirtyToTwelveHundredSecondsIsRefused(int seconds)
        {
            int used = int.Parse(Regex.Match(ChooseTime(Run.TempFolder(), seconds), "/T1:([0-9]+)").Groups[1].Value);
            Assert.InRange(used, 30, 1200);
        }

        // The mask counts down; at the end it offers T2 more seconds; Esc asks to stop and ends it.
        [Fact]
        public void TheMaskCountsDownOffersMoreTimeAndEndsOnEscape()
        {
            using (var program = new ProgramInDomain("TouchScreenCleaning.exe", "/T1:2", "/T2:120"))
            {
                Assert.Contains(program.Probe.Field(Mask, "lblTime"), new[] { "00:02", "00:01", "00:00" });
                Assert.True((bool)program.Probe.Get(Mask, "this", "TopMost"));

                program.Probe.Answer(Mask, DialogResult.OK);     // "continue cleaning for another 2 minutes?"
                string time = null;
                for (int i = 0; i < 30 && (time = program.Probe.Field(Mask, "lblTime")) != "02:00" && time != "01:59"; i++)
                    Thread.Sleep(100);
                Assert.Contains(time, new[] { "02:00", "01:59" });
                Assert.False(program.Ended(0));

                program.Probe.Call(Mask, "OnKeyUp", (int)Keys.Escape);
                program.Probe.Answer(Mask, DialogResult.OK);     // "stop cleaning?"
                Assert.True(program.Ended(10000));
            }
        }

        // A touch of the fingerprint reader (the named event its listener sets) ends the mask
        // without asking.
        [Fact]
        public void ATouchOfTheBiometricReaderEndsTheMask()
        {
            using (var program = new ProgramInDomain("TouchScreenCleaning.exe", "/T1:300", "/T2:120"))
            {
                program.Probe.Field(Mask, "lblTime");
                using (var touch = new EventWaitHandle(false, EventResetMode.AutoReset, "BiometricTouch"))
                    touch.Set();
                Assert.True(program.Ended(10000));
            }
        }

        // Runs a program of out/bin in an application domain of the test's process (its Main, as
        // from its exe), and reaches its open forms through a probe in that domain.
        sealed class ProgramInDomain : IDisposable
        {
            readonly string m_cwd = Directory.GetCurrentDirectory();
            readonly string m_base = System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE");
            readonly AppDomain m_domain;
            readonly Thread m_main;
            public readonly Probe Probe;

            public ProgramInDomain(string exe, params string[] args)
            {
                // The station's folders (its logs first) under a base folder of the test's.
                string baseFolder = m_base ?? Run.TempFolder();
                Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
                Directory.SetCurrentDirectory(LocalizationTests.Texts);
                m_domain = AppDomain.CreateDomain(exe, null, new AppDomainSetup { ApplicationBase = Run.Bin });
                m_main = new Thread(() => m_domain.ExecuteAssembly(Path.Combine(Run.Bin, exe), args));
                m_main.Start();
                Probe = (Probe)m_domain.CreateInstanceFromAndUnwrap(typeof(Probe).Assembly.Location, typeof(Probe).FullName);
            }

            public bool Ended(int timeoutMs) { return m_main.Join(timeoutMs); }

            public void WaitFor(Func<string> actual, string expected)
            {
                string text = null;
                for (int i = 0; i < 100 && !((text = actual()) ?? "").Contains(expected); i++)
                    Thread.Sleep(100);
                Assert.Contains(expected, text);
            }

            public void Dispose()
            {
                Probe.CloseAll();
                m_main.Join(10000);
                Directory.SetCurrentDirectory(m_cwd);
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", m_base);
            }
        }

        // Lives in the program's domain: reads and drives its open forms on their own thread.
        public sealed class Probe : MarshalByRefObject
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

            static Form Find(string formType)
            {
                for (int i = 0; i < 150; i++)
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == formType && f.IsHandleCreated);
                    if (form != null) return form;
                    Thread.Sleep(100);
                }
                throw new TimeoutException(formType);
            }

            static object Member(Form form, string field, int index)
            {
                object value = field == "this" ? form : form.GetType().GetField(field, Private).GetValue(form);
                return index < 0 ? value : ((Array)value).GetValue(index);
            }

            public string Field(string formType, string field, int index = -1)
            {
                Form form = Find(formType);
                return (string)form.Invoke(new Func<string>(() => ((Control)Member(form, field, index)).Text));
            }

            public void Set(string formType, string field, string property, object value)
            {
                Form form = Find(formType);
                form.Invoke(new Action(() => { object o = Member(form, field, -1); o.GetType().GetProperty(property).SetValue(o, value); }));
            }

            public object Get(string formType, string field, string property)
            {
                Form form = Find(formType);
                return form.Invoke(new Func<object>(() => { object o = Member(form, field, -1); return o.GetType().GetProperty(property).GetValue(o); }));
            }

            // Calls a method of the form on its thread without waiting (it may open a modal question);
            // a key, if given, is passed as its KeyEventArgs.
            public void Call(string formType, string method, int key = -1)
            {
                Form form = Find(formType);
                MethodInfo m = form.GetType().GetMethods(Private).First(x => x.Name == method && x.GetParameters().Length == (key < 0 ? 0 : 1));
                form.BeginInvoke(new Action(() => m.Invoke(form, key < 0 ? null : new object[] { new KeyEventArgs((Keys)key) })));
            }

            // Answers the question (a message box) that a form of the program asks.
            public void Answer(string overFormType, DialogResult answer)
            {
                Form box = null;
                for (int i = 0; i < 150 && box == null; i++, Thread.Sleep(100))
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName != overFormType && f.Modal && f.IsHandleCreated);
                if (box == null) throw new TimeoutException("question");
                box.Invoke(new Action(() => box.DialogResult = answer));
            }

            public bool IsOpen(string formType)
            {
                return Application.OpenForms.Cast<Form>().Any(f => f.GetType().FullName == formType);
            }

            public void CloseAll()
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    try { form.BeginInvoke(new Action(form.Close)); } catch (Exception) { }
            }
        }
    }
}
