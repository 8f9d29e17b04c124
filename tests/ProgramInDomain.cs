using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Intellispec.Tests
{
    // Runs a program of out/bin in an application domain of the test's process (its Main, as
    // from its exe), and reaches its open forms through a probe in that domain.
    sealed class ProgramInDomain : IDisposable
    {
        readonly string m_cwd = Directory.GetCurrentDirectory();
        readonly string m_base = System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE");
        readonly AppDomain m_domain;
        readonly Thread m_main;
        Exception m_failure;
        public readonly Probe Probe;

        public ProgramInDomain(string exe, params string[] args) : this(null, exe, args)
        {
        }

        /// <summary>The program under a culture of its own (the station's en-US, under which alone it saves a lane's configuration).</summary>
        public ProgramInDomain(CultureInfo culture, string exe, params string[] args)
        {
            // The station's folders (its logs first) under a base folder of the test's.
            string baseFolder = m_base ?? Run.TempFolder();
            Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            m_domain = AppDomain.CreateDomain(exe, null, new AppDomainSetup { ApplicationBase = Run.Bin });
            // The library from out/bin, as the exe loads it, before the probe's assembly (out/tests) could bring its own.
            m_domain.Load(AssemblyName.GetAssemblyName(Path.Combine(Run.Bin, "Intellispec.dll")));
            // An exception out of the program's Main fails the test (at Dispose) instead of ending the runner's process.
            m_main = new Thread(() =>
            {
                try { m_domain.ExecuteAssembly(Path.Combine(Run.Bin, exe), args); }
                catch (Exception x) { m_failure = x; }
            });
            Probe = (Probe)m_domain.CreateInstanceFromAndUnwrap(typeof(Probe).Assembly.Location, typeof(Probe).FullName);
            if (culture != null)
                Probe.UseCulture(culture.Name);
            m_main.Start();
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
            // The program's ports (its remoting channels) end with it, as with its process: the next test binds them.
            Probe.ReleaseChannels();
            // System_Overview's close sets the system's shut-down event, which under Mono the process's domains share and
            // which may outlive the program (on Windows it ends with the program's process): it is reset, or the programs
            // started after it (another overview, a biometric login) would take it as theirs and shut down as they start.
            using (var shutDown = new EventWaitHandle(false, EventResetMode.ManualReset, ConstantsLib.SysGUISharedConstants.SYSTEM_SHUTDOWN))
                shutDown.Reset();
            Directory.SetCurrentDirectory(m_cwd);
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", m_base);
            if (m_failure != null) throw new Exception("The program ended with an exception", m_failure);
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
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == formType && f.IsHandleCreated && f.InvokeRequired);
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
            return (string)On(form, new Func<string>(() => ((Control)Member(form, field, index)).Text));
        }

        /// <summary>Runs the call on the form's thread and waits for it at most a minute: a program that stops answering fails its test, not the run.</summary>
        internal static object On(Form form, Delegate call)
        {
            IAsyncResult done = form.BeginInvoke(call);
            if (!done.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException(form.GetType().FullName + " does not answer");
            return form.EndInvoke(done);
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

        /// <summary>The culture of the program's threads (its Main's too, started after this).</summary>
        public void UseCulture(string name)
        {
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(name);
        }

        public bool IsOpen(string formType)
        {
            return Application.OpenForms.Cast<Form>().Any(f => f.GetType().FullName == formType);
        }

        public void ReleaseChannels()
        {
            foreach (System.Runtime.Remoting.Channels.IChannel channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
        }

        public void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                try { form.BeginInvoke(new Action(form.Close)); } catch (Exception) { }
        }
    }
}
