using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;
using RTThreadTiming;
using ThreadTiming;
using Xunit;

namespace Intellispec.Tests
{
    // The thread timing form as Lane_GUI hosts it (its public constructor: the data prompt offers live data),
    // against the LaneRT stand-in of lane 52 (port 6104): "Get Live Data" shows the stand-in's own threads
    // through the shared block; "Save Live Data" has the stand-in dump them into the Timing folder; the test
    // form's commands reach it, and the standalone viewer loads the fault queue it dumped back. The form runs
    // in a domain of its own, as a lane's command objects are one per process.
    public class LiveThreadTimingTests
    {
        const int Lane = 52;
        static readonly string[] Threads = { "Lane_RT message loop", "Lane_RT commands" };

        public sealed class HostedForm : MarshalByRefObject
        {
            public string GetAndSave()
            {
                RuntimeHelpers.RunClassConstructor(typeof(RTThreadTimingTests).TypeHandle);   // the program that shows the forms
                LocalizationTests.UseTexts(Run.TempFolder());   // this domain's texts, as the lane's start loads them
                GlobalSettings.LaneID = Lane;
                try
                {
                    using (Form form = new FormRTThreadTimingV2())
                    {
                        RTThreadTimingTests.WithDialog<FormSelectionDialog>(form.Show, d => Choose(d, 0));
                        TimingTable table = (TimingTable)RTThreadTimingTests.Get(form, "m_timingTable");
                        string live = string.Join(",", Array.ConvertAll(table.TimedThreads, t => t.Name + ":" + (t.ElementCount > 0)))
                            + " " + ((Control)RTThreadTimingTests.Get(form, "lblDataSource")).Text.StartsWith("RT: ");
                        RTThreadTimingTests.WithDialog<FormSelectionDialog>(() => RTThreadTimingTests.Click(form, "Event_btnData_Click", "btnData"), d => Choose(d, 2));
                        // the test form: a missed acquisition to simulate, then the fault queue to dump
                        RTThreadTimingTests.Click(form, "Event_btnTest_Click", "btnTest");
                        Form tests = (Form)RTThreadTimingTests.Get(form, "m_formTests");
                        RTThreadTimingTests.Click(tests, "Event_btnMissedAcq_Click", "btnMissedAcq");
                        RTThreadTimingTests.Click(tests, "Event_btnDumpFaultQueue_Click", "btnDumpFaultQueue");
                        return live;
                    }
                }
                finally { Messenger.Instance().Dispose(); }
            }

            static void Choose(FormSelectionDialog dialog, int index)
            {
                RTThreadTimingTests.Call(dialog, "Event_btnSelection_Click", ((Control[])RTThreadTimingTests.Get(dialog, "m_buttons"))[index], EventArgs.Empty);
            }
        }

        [Fact]
        public void TheHostedFormGetsLiveDataFromTheLaneAndSavesIt()
        {
            string baseFolder = Run.TempFolder();
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Run.Bin, "Lane_RT.exe") + "\" " + Lane + "/1 -p" + Process.GetCurrentProcess().Id)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["SELMERIX_BASEDRIVE"] = baseFolder;
            using (Process laneRT = Process.Start(info))
            {
                try
                {
                    Assert.StartsWith("Lane_RT stand-in", laneRT.StandardOutput.ReadLine());
                    AppDomain domain = AppDomain.CreateDomain("ThreadTiming", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                    var hosted = (HostedForm)domain.CreateInstanceFromAndUnwrap(typeof(HostedForm).Assembly.Location, typeof(HostedForm).FullName);
                    Assert.Equal(Threads[0] + ":True," + Threads[1] + ":True True", hosted.GetAndSave());

                    // the saved live data, and the fault queue dumped after the missed acquisition
                    string folder = Path.Combine(baseFolder, "Selmerix", "Logs", "Timing");
                    string[] dumps = new string[0];
                    for (int i = 0; i < 50 && dumps.Length < 2; i++, Thread.Sleep(100))
                        if (Directory.Exists(folder)) dumps = Directory.GetFiles(folder, "*.ttd");
                    Array.Sort(dumps);
                    Assert.Equal(2, dumps.Length);
                    Assert.EndsWith("_eWFQR_DumpRequest.ttd", dumps[1]);
                    GUIElementsLib.ProjectFileLocations.BaseDrive = baseFolder; // the viewer asks in the folder the lane dumps into
                    using (Form viewer = RTThreadTimingTests.OpenViewer(dumps[1]))
                    {
                        TimingTable table = (TimingTable)RTThreadTimingTests.Get(viewer, "m_timingTable");
                        Assert.Equal(Threads, Array.ConvertAll(table.TimedThreads, t => t.Name));
                        Assert.Contains(Array.ConvertAll(table.TimedThreads[1].Elements, e => e.Extension.Value1 % 1000),
                            command => command == (int)RemoteCommands.Commands.SimulateMissedAcquisitions);
                    }
                }
                finally
                {
                    GUIElementsLib.ProjectFileLocations.ResetBaseDriveAndDirectory();
                    if (!laneRT.HasExited) laneRT.Kill();
                }
            }
        }
    }
}
