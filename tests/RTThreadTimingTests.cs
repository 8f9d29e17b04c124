/*
 * Builds a complete thread timing dump byte by byte from marshalled structs, writes it to a
 * temporary folder, and drives the timing viewer against it through reflection on its private
 * fields, properties and handlers. TimingDump.Write lays out header, queues, event queue, config
 * lists and footer, then patches the file length and checksum into the header. The test class
 * first makes sure the domain has an entry assembly, then opens the viewer with OpenViewer, which
 * answers the file selector inside WithDialog's timer loop. Each test then checks loading,
 * rejection of damaged files, time formatting, reloading, timeline navigation, and the filter and
 * info dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PopupDialogLib;
using RTThreadTiming;
using ThreadTiming;
using Xunit;

namespace Intellispec.Tests
{
    // A thread timing dump (*.ttd) as the real-time process saves it: the file header, the thread
    // queues, the event queue, the command, event, sensor and rejector lists, the footer; with the
    // checksum that ThreadTimingV2DataExchange.Load checks.
    static class TimingDump
    {
        /// <summary>
        /// At 1,000,000 ticks per second, 1000 ticks are 1 ms and 900000 ticks are 0.9 s; the old
        /// thread's offset 20 * 60 * Frequency is 1,200,000,000 ticks.
        /// </summary>
        public const long Frequency = 1000000;          // ticks per second
        /// <summary>
        /// Every element time is an offset back from this value; the collator's second element sits
        /// exactly on it, so it is the newest element of all queues.
        /// </summary>
        public const long Newest = 5000000000;          // ticks of the newest element
        /// <summary>
        /// Each queue is written with exactly MaxItems element slots and the event queue with
        /// MaxEvents, padded with default elements; the file header declares the same two counts.
        /// </summary>
        public const int MaxItems = 8, MaxEvents = 4;

        /// <summary>
        /// Marshals a struct into its unmanaged layout through a scratch HGlobal buffer sized by
        /// Marshal.SizeOf, so the bytes match what the loader reads; the buffer is freed even if
        /// marshalling throws.
        /// </summary>
        static byte[] Bytes<T>(T value)
        {
            byte[] bytes = new byte[Marshal.SizeOf(typeof(T))];
            IntPtr p = Marshal.AllocHGlobal(bytes.Length);
            try { Marshal.StructureToPtr(value, p, false); Marshal.Copy(p, bytes, 0, bytes.Length); }
            finally { Marshal.FreeHGlobal(p); }
            return bytes;
        }

        static T Struct<T>(byte[] bytes)
        {
            GCHandle h = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try { return (T)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(T)); }
            finally { h.Free(); }
        }

        /// <summary>
        /// Sensor -1 marks elements of threads not tied to a sensor; without extension arguments
        /// the element carries eTTEXT_None with both values zero.
        /// </summary>
        static ThreadTimingElementV2 Element(long ticks, int codePoint, int partID, int sensor, TTElementExtensionType type = TTElementExtensionType.eTTEXT_None, int value1 = 0, int value2 = 0)
        {
            ThreadTimingElementV2 e = new ThreadTimingElementV2();
            e.HighResTicks = ticks;
            e.CodePoint = codePoint;
            e.PartID = partID;
            e.SensorIndex = sensor;
            e.Extension.Type = type;
            e.Extension.Value1 = value1;
            e.Extension.Value2 = value2;
            return e;
        }

        /// <summary>
        /// Writes one queue header followed by all MaxItems slots, however many elements are real.
        /// FirstElement is count % MaxItems: 4 elements give 4, 8 would give 0. The name is copied
        /// into the marshalled header bytes at the Name field's offset rather than set on the
        /// struct.
        /// </summary>
        static void Queue(MemoryStream ms, string name, TimedThreadType type, int sensor, ThreadTimingElementV2[] elements)
        {
            ThreadTimingQueueHeader hdr = new ThreadTimingQueueHeader();
            hdr.Magic = ThreadTimingQueueHeader.MAGIC;
            hdr.Version = 1;
            hdr.Capacity = MaxItems;
            hdr.ElementCount = elements.Length;
            hdr.FirstElement = elements.Length % MaxItems;
            hdr.ThreadType = type;
            hdr.SensorIndex = sensor;
            byte[] b = Bytes(hdr);
            byte[] n = Encoding.ASCII.GetBytes(name);
            Array.Copy(n, 0, b, (int)Marshal.OffsetOf(typeof(ThreadTimingQueueHeader), "Name"), n.Length);
            ms.Write(b, 0, b.Length);
            for (int i = 0; i < MaxItems; i++)
            {
                byte[] e = Bytes(i < elements.Length ? elements[i] : new ThreadTimingElementV2());
                ms.Write(e, 0, e.Length);
            }
        }

        /// <summary>
        /// Writes a list header with the entry count, then each entry's header and payload; only
        /// the final entry gets lastMagic. nSize_bytes counts the entry header plus its payload, so
        /// "nCommand:1:iCommand:5:Reject" with its NUL (29 bytes) gives SizeOf(ListEntryHeader) +
        /// 29. With no entries only the list header is written. Returns the bytes written from the
        /// starting position, which Write stores as the list's size in the file header.
        /// </summary>
        static int List(MemoryStream ms, uint listMagic, uint itemMagic, uint lastMagic, List<byte[]> entries)
        {
            long start = ms.Position;
            ListHeader lh = new ListHeader { Magic = listMagic, Version = 1, nEntries = entries.Count };
            byte[] b = Bytes(lh);
            ms.Write(b, 0, b.Length);
            for (int i = 0; i < entries.Count; i++)
            {
                ListEntryHeader eh = new ListEntryHeader { Magic = i == entries.Count - 1 ? lastMagic : itemMagic, nSize_bytes = Marshal.SizeOf(typeof(ListEntryHeader)) + entries[i].Length };
                b = Bytes(eh);
                ms.Write(b, 0, b.Length);
                ms.Write(entries[i], 0, entries[i].Length);
            }
            return (int)(ms.Position - start);
        }

        /// <summary>
        /// List texts are ASCII with a terminating NUL.
        /// </summary>
        static byte[] Text(string s) { return Encoding.ASCII.GetBytes(s + "\0"); }

        /// <summary>
        /// A sensor entry is three 4-byte ints in the order part present, strobe, trigger, then the
        /// NUL-terminated name; the info test expects the first int, 40, as the part present delay.
        /// </summary>
        static byte[] Sensor(int partPresent, int strobe, int trigger, string name)
        {
            MemoryStream ms = new MemoryStream();
            foreach (int v in new[] { partPresent, strobe, trigger }) ms.Write(BitConverter.GetBytes(v), 0, 4);
            byte[] t = Text(name);
            ms.Write(t, 0, t.Length);
            return ms.ToArray();
        }

        // Three threads: the acquisition of sensor "Top" (parts 11 and 12 with commands and code
        // points), the collator, and a thread whose newest element is 20 minutes old.
        // (acquisitionElements: a shorter acquisition, its first elements only.)
        public static string Write(string folder, string fileName, int acquisitionElements = 4)
        {
            long t = Newest;
            // Parts 11 and 12 each get two elements, one per extension type that carries values,
            // plus one without extension.
            var acquisition = new[]
            {
                Element(t - 900000, 1, 11, 0, TTElementExtensionType.eTTEXT_CodePoint, 7),
                Element(t - 800000, 2, 11, 0, TTElementExtensionType.eTTEXT_EPAndBurstRate, 100, 300),
                Element(t - 500000, 3, 12, 0, TTElementExtensionType.eTTEXT_Command, 5),
                Element(t - 400000, 4, 12, 0),
            };
            // Truncates to the first acquisitionElements elements; with 2 only part 11's elements
            // remain.
            Array.Resize(ref acquisition, acquisitionElements);
            var collator = new[]
            {
                Element(t - 700000, 1, 11, -1),
                Element(t, 2, 12, -1),
            };
            // Newest minus 1.2e9 ticks is 3.8e9; the filter test expects this thread hidden.
            var old = new[] { Element(t - 20 * 60 * Frequency, 1, 0, -1) };

            // Everything between header and footer, in the order three queues, event queue, then
            // the command, event, sensor and rejector lists; the header's counts and sizes must
            // agree with it.
            MemoryStream body = new MemoryStream();
            Queue(body, "Acquisition", TimedThreadType.eTTT_Acquisition, 0, acquisition);
            Queue(body, "Collator", TimedThreadType.eTTT_Collator, -1, collator);
            Queue(body, "Old", TimedThreadType.eTTT_Generic, -1, old);

            // One real event (ID 3, part 12, sensor 0, 0.6 s before Newest) followed by zero-time
            // slots up to MaxEvents; the event list names ID 3 "Part Detected".
            EventTimingQueueHeader eq = new EventTimingQueueHeader { Magic = EventTimingQueueHeader.MAGIC, Version = 1, Capacity = MaxEvents, ElementCount = 1 };
            byte[] b = Bytes(eq);
            body.Write(b, 0, b.Length);
            for (int i = 0; i < MaxEvents; i++)
            {
                EventTimingElement ev = new EventTimingElement { EventID = 3, PartID = i == 0 ? 12 : 0, SensorIndex = 0 };
                ev.HighResTicks = i == 0 ? t - 600000 : 0;
                b = Bytes(ev);
                body.Write(b, 0, b.Length);
            }
            int nCommands = List(body, CommandTableConfigData.LIST_MAGIC, CommandTableConfigData.ITEM_MAGIC, CommandTableConfigData.LAST_ITEM_MAGIC,
                new List<byte[]> { Text("nCommand:1:iCommand:5:Reject") });
            int nEvents = List(body, EventConfigData.LIST_MAGIC, EventConfigData.ITEM_MAGIC, EventConfigData.LAST_ITEM_MAGIC,
                new List<byte[]> { Text("3:Part Detected") });
            int nSensors = List(body, SensorConfigData.LIST_MAGIC, SensorConfigData.ITEM_MAGIC, SensorConfigData.LAST_ITEM_MAGIC,
                new List<byte[]> { Sensor(40, 25, 30, "Top") });
            int nRejectors = List(body, RejectorConfigData.LIST_MAGIC, RejectorConfigData.ITEM_MAGIC, RejectorConfigData.LAST_ITEM_MAGIC,
                new List<byte[]> { Bytes(new RejectorConfigData { RejectDelay_ecticks = 120, RejectConfirmDelay_ecticks = 10, AdaptiveRejectTurnOnTime = 3, RejectorEnabled = 1 }) });

            ThreadTimingFileHeader hdr = new ThreadTimingFileHeader();
            hdr.Version = ThreadTimingFileHeader.CURRENT_VERSION;
            hdr.Status = DataStatus.eOK;
            hdr.ReadOutTime_ticks = t + 1000;
            hdr.ReadOutTime_tm = 1700000000;
            hdr.Frequency_ticksPerSecond = Frequency;
            // Must equal the number of Queue calls above.
            hdr.nQueues = 3;
            hdr.nMaxItemsPerThreadQueue = MaxItems;
            hdr.nMaxEventQueueItems = MaxEvents;
            hdr.nCommandTableSize_bytes = nCommands;
            hdr.nEventInfoListSize_bytes = nEvents;
            hdr.nSensorInfoListSize_bytes = nSensors;
            hdr.nRejectorInfoListSize_bytes = nRejectors;
            byte[] header = Bytes(hdr);
            // The footer closes the file; the checksum test drops its last 4 bytes to make a dump
            // fail to load.
            byte[] footer = Bytes(new ThreadTimingFileFooter { Magic = ThreadTimingFileFooter.MAGIC });
            byte[] file = new byte[header.Length + body.Length + footer.Length];
            // The total length is known only once the header has been marshalled, so it is set now
            // and the header marshalled again; its size does not change.
            hdr.nBytesInFile = file.Length;
            header = Bytes(hdr);
            Array.Copy(header, file, header.Length);
            Array.Copy(body.ToArray(), 0, file, header.Length, body.Length);
            Array.Copy(footer, 0, file, header.Length + body.Length, footer.Length);
            // Starts at 1 and adds each byte times its 1-based position, counting zero bytes as 1,
            // over the whole file while the checksum field is still zero. For bytes {0, 5}: 1 +
            // 1*1 + 5*2 = 12. The int sum wraps on overflow.
            int checksum = 1;
            for (int k = 0; k < file.Length; k++) checksum += (file[k] == 0 ? 1 : file[k]) * (k + 1);
            // Stored with BitConverter's byte order at the header field's own offset.
            Array.Copy(BitConverter.GetBytes(checksum), 0, file, (int)Marshal.OffsetOf(typeof(ThreadTimingFileHeader), "nFileChecksum"), 4);

            string path = Path.Combine(folder, fileName);
            File.WriteAllBytes(path, file);
            return path;
        }
    }

    public class RTThreadTimingTests
    {
        /// <summary>
        /// Instance members of either visibility; static members are not found with these flags.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        // The forms ask for the program that runs them (PShadowForm logs dialogs of some
        // programs only); in the test's domain that is the viewer's exe, here an empty one.
        static RTThreadTimingTests()
        {
            // Under an executable host the entry assembly exists already and nothing is done.
            if (Assembly.GetEntryAssembly() != null) return;
            string dir = Run.TempFolder();
            // Emits an assembly named ThreadTiming with an entry point Main that only returns,
            // saves it as ThreadTiming.exe in a temporary folder and executes it in this domain,
            // making it the program the forms see.
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ThreadTiming"), AssemblyBuilderAccess.Save, dir);
            ModuleBuilder mb = ab.DefineDynamicModule("ThreadTiming.exe", "ThreadTiming.exe");
            TypeBuilder tb = mb.DefineType("Entry", TypeAttributes.Public | TypeAttributes.Class);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("ThreadTiming.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "ThreadTiming.exe"));
        }

        /// <summary>
        /// Looks for a field first, then a property; a name that is neither ends in a
        /// NullReferenceException.
        /// </summary>
        internal static object Get(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, Any);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o, null);
        }
        /// <summary>
        /// Fields only, unlike Get.
        /// </summary>
        static void Set(object o, string name, object value) { o.GetType().GetField(name, Any).SetValue(o, value); }
        /// <summary>
        /// GetMethod by name alone, so the handler names used here must not be overloaded.
        /// </summary>
        internal static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
        /// <summary>
        /// Calls the form's handler directly with the button as sender, as a click would, without
        /// going through the button's own events.
        /// </summary>
        internal static void Click(Form form, string handler, string button) { Call(form, handler, Get(form, button), EventArgs.Empty); }

        // Runs show() while a timer answers the dialog of type T once it is up; an exception in
        // the viewer's code fails the test instead of opening WinForms' error dialog (those of
        // PopupDialogLib's gdi32 painting under Mono are that library's).
        internal static void WithDialog<T>(Action show, Action<T> answer) where T : Form
        {
            // Keeps only the first exception; later ones are ignored.
            Exception failure = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) =>
            {
                // Concatenating with "" copes with a null stack trace; "ThreadTiming." matches
                // both the ThreadTiming and RTThreadTiming namespaces.
                if (("" + e.Exception.StackTrace).Contains("ThreadTiming.")) failure = failure ?? e.Exception;
            };
            Application.ThreadException += onError;
            try
            {
                // A WinForms timer ticks on the UI thread, so it fires only while show() pumps
                // messages, such as inside a modal dialog's loop.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f is T && f.Visible)
                            {
                                // Stopped before answering so a dialog that stays open, or one the
                                // answer opens, is not answered twice.
                                timer.Stop();
                                // A failing answer is recorded and the dialog closed so its modal
                                // loop ends and show() returns.
                                try { answer((T)f); } catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                                return;
                            }
                        }
                    };
                    timer.Start();
                    show();
                }
                // Checked once show() has returned, catching both answer failures and viewer
                // exceptions.
                Assert.Null(failure);
            }
            finally { Application.ThreadException -= onError; }
        }

        // The standalone viewer as its program starts it (its texts loaded): it asks for a dump of the base folder's
        // Logs\Timing folder at once; the user picks the file and confirms.
        internal static Form OpenViewer(string path)
        {
            LocalizationTests.UseTexts(Run.TempFolder());
            // The non-public constructor takes true; the test assumes this opens the standalone
            // viewer, which asks for a file as soon as it is shown, so form.Show runs the selector
            // modally.
            Form form = (Form)Activator.CreateInstance(typeof(FormRTThreadTimingV2), Any, null, new object[] { true }, null);
            WithDialog<FormFolderAndFileSelector>(form.Show, selector =>
            {
                Assert.Equal(GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\Timing",
                    ((ucFolderSelector)Get(selector, "ucFolderSelector"))._DefaultDirectory);
                ucFileSelector files = (ucFileSelector)Get(selector, "ucFileSelector");
                // Pointing the file selector at the dump's folder lists its files; the next
                // assertion checks that the last entry is the dump.
                files._Folder = Path.GetDirectoryName(path);
                ListBox list = (ListBox)Get(files, "m_list");
                list.SelectedIndex = list.Items.Count - 1;
                Assert.Equal(path, selector._SelectedFileFullPath);
                // Setting DialogResult closes the modal selector with OK, so the viewer loads the
                // chosen file.
                selector.DialogResult = DialogResult.OK;
            });
            return form;
        }

        [Fact]
        public void TheViewerShowsTheThreadsOfASavedDump()
        {
            string path = TimingDump.Write(Run.TempFolder(), "lane1.ttd");
            using (Form form = OpenViewer(path))
            {
                TimingTable table = (TimingTable)Get(form, "m_timingTable");
                Assert.Equal(new[] { "Acquisition", "Collator", "Old" }, Array.ConvertAll(table.TimedThreads, t => t.Name));
                Assert.Equal(4, table.TimedThreads[0].ElementCount);
                // The acquisition's first slot holds its earliest element, 0.9 s before Newest.
                Assert.Equal(TimingDump.Newest - 900000, table.TimedThreads[0].Elements[0].HighResTicks);
                Assert.Equal("Top", table.SensorNames[0]);
                Assert.Equal("Part Detected", table.EventList.GetEventName(0));
                Assert.Equal(TimingDump.Newest, table.NewestTime_ticks);
                Assert.Equal(path, ((Control)Get(form, "lblDataSource")).Text);
                // Painting the whole form runs the drawing code over the loaded data; an exception
                // there fails the test.
                using (Bitmap bmp = new Bitmap(form.Width, form.Height))
                    form.DrawToBitmap(bmp, new Rectangle(Point.Empty, form.Size));
            }
        }

        [Fact]
        public void ADumpWithABadChecksumOrFooterDoesNotLoad()
        {
            string folder = Run.TempFolder();
            string path = TimingDump.Write(folder, "good.ttd");
            // The untouched dump must load, so the failures below come from the damage alone.
            Assert.True(ThreadTimingV2DataExchange.Factory.Create(path).Load());
            byte[] bytes = File.ReadAllBytes(path);
            // XOR with 0x5A always changes the byte, and the stored checksum is left as it was.
            bytes[bytes.Length - 20] ^= 0x5A;
            File.WriteAllBytes(path, bytes);
            Assert.False(ThreadTimingV2DataExchange.Factory.Create(path).Load());
            // A fresh valid dump, cut by 4 bytes so its footer is incomplete and its length no
            // longer equals nBytesInFile.
            bytes = File.ReadAllBytes(TimingDump.Write(folder, "good.ttd"));
            Array.Resize(ref bytes, bytes.Length - 4);
            File.WriteAllBytes(path, bytes);
            Assert.False(ThreadTimingV2DataExchange.Factory.Create(path).Load());
        }

        // A dump cut short before the end of its header (an empty file too) is not a dump.
        [Fact]
        public void AFileShorterThanTheHeaderDoesNotLoad()
        {
            string path = Path.Combine(Run.TempFolder(), "short.ttd");
            // Ten zero bytes first, then an empty file.
            File.WriteAllBytes(path, new byte[10]);
            Assert.False(ThreadTimingV2DataExchange.Factory.Create(path).Load());
            File.WriteAllBytes(path, new byte[0]);
            Assert.False(ThreadTimingV2DataExchange.Factory.Create(path).Load());
        }

        // The readout came 1000 ticks (1 ms) after the newest element: the newest element's time
        // is the readout's time less 1 ms.
        [Fact]
        public void TheTimeShownForAnElementCountsBackFromTheReadout()
        {
            string path = TimingDump.Write(Run.TempFolder(), "times.ttd");
            using (Form form = OpenViewer(path))
            {
                TimingTable table = (TimingTable)Get(form, "m_timingTable");
                // One millisecond before the readout is Newest, since 1000 ticks at 1,000,000 per
                // second are 1 ms. Unspecified kind keeps the "o" format free of an offset suffix;
                // the expected text swaps 'T' for a space and appends the raw ticks in brackets.
                DateTime newest = new DateTime(table.ReadOutTime_dt.AddMilliseconds(-1).Ticks, DateTimeKind.Unspecified);
                Assert.Equal(newest.ToString("o").Replace('T', ' ') + " [" + TimingDump.Newest + "]",
                    Call(Get(form, "m_timingScale"), "FormatTimeAtTicks", TimingDump.Newest));
            }
        }

        // An element selected in one dump, then a dump with fewer elements is loaded.
        [Fact]
        public void LoadingAnotherDumpDropsTheSelection()
        {
            string folder = Run.TempFolder();
            using (Form form = OpenViewer(TimingDump.Write(folder, "long.ttd")))
            {
                // Element 3 exists in the 4-element acquisition but not in the 2-element one
                // loaded next.
                Set(form, "m_ndxSelectedThread", 0);
                Set(form, "m_ndxSelectedElement", 3);
                // Loaded beforehand and put into the form's exchange field, so GetData rereads the
                // shorter dump without the file dialog.
                ThreadTimingV2DataExchange shorter = ThreadTimingV2DataExchange.Factory.Create(TimingDump.Write(folder, "short.ttd", 2));
                Assert.True(shorter.Load());
                Set(form, "m_exchangeInstance", shorter);
                Call(form, "GetData");
                Assert.Equal(2, ((TimingTable)Get(form, "m_timingTable")).TimedThreads[0].ElementCount);
                // -1 means no element selected.
                Assert.Equal(-1, Get(form, "m_ndxSelectedElement"));
            }
        }

        [Fact]
        public void TheTimelineSelectsMovesZoomsAndTakesFixedPointAndReference()
        {
            string path = TimingDump.Write(Run.TempFolder(), "nav.ttd");
            using (Form form = OpenViewer(path))
            {
                TimingTable table = (TimingTable)Get(form, "m_timingTable");
                object scale = Get(form, "m_timingScale");
                // Converts ticks to the graph's x position using the form's current scale.
                Func<long, double> pixel = ticks => (double)Call(scale, "TicksToPixel", ticks);

                // zoom out: the widest scale keeps the fixed point (the newest data) where it is
                long fixedTicks = (long)Get(form, "m_fixedPoint_ticks");
                // Read before zooming so the check below compares against the position the fixed
                // point had.
                int fixedPixel = (int)Get(form, "m_fixedPoint_pixel");
                HorizontalNumericSlider zoom = (HorizontalNumericSlider)Get(form, "sliderScale");
                double msPerPixel = (double)Get(scale, "MillisecondsPerPixel");
                zoom.ExternalValue = zoom.ExternalMax;
                Assert.True((double)Get(scale, "MillisecondsPerPixel") > msPerPixel);
                // Compared at zero decimals, so a sub-pixel difference passes.
                Assert.Equal(fixedPixel, pixel(fixedTicks), 0);

                // click the acquisition's second element (a click picks the first element at or after its time)
                long ticks1 = table.TimedThreads[0].Elements[1].HighResTicks;
                object layout = Get(form, "m_verticalLayout");
                // Vertical middle of the first row, which is thread 0.
                int y = (int)Get(layout, "TimingTop_pix") + (int)Get(layout, "RowHeight_pix") / 2;
                // Flooring the pixel puts the click's time at or just before element 1, so element
                // 1 is the first element at or after it.
                Call(form, "Event_panelGraph_MouseClick", Get(form, "panelGraph"), new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Floor(pixel(ticks1)), y, 0));
                Assert.Equal(0, Get(form, "m_ndxSelectedThread"));
                Assert.Equal(1, Get(form, "m_ndxSelectedElement"));

                // next element, then it becomes the fixed point and the reference time
                Click(form, "Event_btnPrevNext_Click", "btnNext");
                Assert.Equal(2, Get(form, "m_ndxSelectedElement"));
                long ticks2 = table.TimedThreads[0].Elements[2].HighResTicks;
                Click(form, "Event_btnFixedPoint_Click", "btnFixedPoint");
                Assert.Equal(ticks2, Get(form, "m_fixedPoint_ticks"));
                // Centering moves the fixed point's pixel; it is read again before comparing.
                Click(form, "Event_btnCenter_Click", "btnCenter");
                fixedPixel = (int)Get(form, "m_fixedPoint_pixel");
                Assert.Equal(fixedPixel, pixel(ticks2), 0);
                Click(form, "Event_btnCodeAsRefTime_Click", "btnCodeAsRefTime");
                Assert.Equal(ticks2, Get(form, "m_manualRefTime_ticks"));
                // At the reference time's own pixel the seconds from it are zero to 6 decimals.
                Assert.Equal(0.0, (double)Call(scale, "SecondsFromManualRefTimeAtPixel", pixel(ticks2)), 6);

                // move: the offset shifts the timeline under the fixed point
                HorizontalNumericSlider offset = (HorizontalNumericSlider)Get(form, "sliderTimeOffset");
                // The largest offset moves the timeline away from the fixed pixel.
                offset.ExternalValue = offset.ExternalMax;
                Assert.NotEqual(fixedPixel, pixel(ticks2), 0);
            }
        }

        [Fact]
        public void TheFilterHidesThreadsWithOnlyOldDataAndTheInfoShowsSensorAndRejector()
        {
            string path = TimingDump.Write(Run.TempFolder(), "filter.ttd");
            using (Form form = OpenViewer(path))
            {
                // Confirming the filter with its defaults hides only the Old thread, whose single
                // element is 20 minutes older than the newest data.
                WithDialog<FormFilterAndView>(() => Click(form, "Event_btnView_Click", "btnView"), f => Call(f, "OnOK"));
                Assert.Equal(new[] { true, true, false }, (bool[])Get(form, "m_isThreadVisible"));

                string sensorText = null, rejectorText = null;
                // The texts are read inside the answer because the dialog's controls are gone once
                // it closes.
                WithDialog<FormInfo>(() => Click(form, "Event_btnInfo_Click", "btnInfo"), f =>
                {
                    sensorText = ((Control)Get(f, "rtbSensor")).Text;
                    rejectorText = ((Control)Get(f, "rtbRejector")).Text;
                    f.Close();
                });
                // The label pads the value with spaces; 40 is the sensor entry's first int and 120
                // the rejector's reject delay.
                Assert.Contains("Part Present Delay [encoder ticks]:  40", sensorText);
                Assert.Contains("Reject Delay [encoder ticks]:        120", rejectorText);
            }
        }
    }
}
