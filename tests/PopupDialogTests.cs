using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using PopupDialogLib;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    public class PMessageBoxTests : IDisposable
    {
        // The box's texts come from IntellispecResources.exe in the working folder, as in the
        // programs (xunit works in out/tests); a failed load there stops at a plain message box.
        readonly string m_cwd = Directory.GetCurrentDirectory();
        public PMessageBoxTests() { Directory.SetCurrentDirectory(LocalizationTests.Texts); }
        public void Dispose() { Directory.SetCurrentDirectory(m_cwd); }

        // PShadowForm asks for the program that shows it (it logs the dialogs of some programs
        // only); in the test's domain that is an empty exe.
        static PMessageBoxTests()
        {
            AsAProgram();
        }

        internal static void AsAProgram()
        {
            if (Assembly.GetEntryAssembly() != null) return;
            string dir = Run.TempFolder();
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PopupDialogTests"), AssemblyBuilderAccess.Save, dir);
            ModuleBuilder mb = ab.DefineDynamicModule("PopupDialogTests.exe", "PopupDialogTests.exe");
            TypeBuilder tb = mb.DefineType("Entry", TypeAttributes.Public | TypeAttributes.Class);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("PopupDialogTests.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "PopupDialogTests.exe"));
        }

        // Shows a box and answers it with a key press once it is up, as the user's keyboard would.
        // An exception while the box is up (painting it, say) fails the test instead of opening
        // WinForms' error dialog.
        internal static DialogResult ShowAndAnswer(Func<DialogResult> show, char key, Action<PMessageBoxDlg> look = null)
        {
            Exception failure = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => failure = failure ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                DialogResult result = ShowAndAnswerOnce(show, key, look);
                Assert.Null(failure);
                return result;
            }
            finally
            {
                Application.ThreadException -= onError;
            }
        }

        static DialogResult ShowAndAnswerOnce(Func<DialogResult> show, char key, Action<PMessageBoxDlg> look)
        {
            var earlier = Application.OpenForms.OfType<PMessageBoxDlg>().ToList();   // boxes other tests left
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is PMessageBoxDlg && f.Visible && !earlier.Contains(f))
                        {
                            timer.Stop();
                            if (look != null) look((PMessageBoxDlg)f);
                            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(f, new object[] { new KeyPressEventArgs(key) });
                            return;
                        }
                    }
                };
                timer.Start();
                return show();
            }
        }

        [Fact]
        public void AQuestionReturnsTheButtonPressed()
        {
            Func<DialogResult> ask = () => PMessageBox.Show(Msg.S("`Delete the part program?"), Msg.F("`Confirm"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            Assert.Equal(DialogResult.Yes, ShowAndAnswer(ask, 'y'));
            Assert.Equal(DialogResult.No, ShowAndAnswer(ask, 'n'));
            // Escape on a Yes/No question answers No; on OK/Cancel it cancels, Enter confirms.
            Assert.Equal(DialogResult.No, ShowAndAnswer(ask, (char)27));
            Func<DialogResult> okCancel = () => PMessageBox.Show(Msg.S("`Save?"), Msg.F("`Confirm"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            Assert.Equal(DialogResult.Cancel, ShowAndAnswer(okCancel, (char)27));
            Assert.Equal(DialogResult.OK, ShowAndAnswer(okCancel, '\r'));
        }

        // A table message (022's Copy message: the files copied, a row each) shows as its table, its rows one
        // under the other, each painted.
        [Fact]
        public void ATableMessageShowsItsRows()
        {
            var table = new TableMsg();
            table.AddRemainingRow(Msg.S(Str.The_following_files_were_copied_.Dflt));
            table.AddColumnSpacer(2f);
            table.AddRemainingRow(Msg.F(Str.R0.Dflt, (Name)"Support.vm.1.zip"));
            table.Skip();
            table.AddRemainingRow(Msg.F(Str.R0.Dflt, (Name)"Support.vm.2.zip"));
            int inkedLines = 0;
            Func<DialogResult> show = () => PMessageBoxV2.Show(table, Msg.F("`Copy Succeeded"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Assert.Equal(DialogResult.OK, ShowAndAnswer(show, '\r', box =>
            {
                using (var shot = new System.Drawing.Bitmap(box.lblMessage.Width, box.lblMessage.Height))
                {
                    box.lblMessage.DrawToBitmap(shot, new System.Drawing.Rectangle(System.Drawing.Point.Empty, shot.Size));
                    bool inLine = false;
                    for (int y = 0; y < shot.Height; y++)
                    {
                        bool ink = Enumerable.Range(0, shot.Width).Select(x => shot.GetPixel(x, y)).Any(c => c.R + c.G + c.B < 300);
                        if (ink && !inLine) inkedLines++;
                        inLine = ink;
                    }
                }
            }));
            Assert.Equal(3, inkedLines);
        }

        [Fact]
        public void DiscardChangesAsksYesOrNo()
        {
            Assert.Equal(DialogResult.Yes, ShowAndAnswer(PMessageBox.DiscardChanges, 'y'));
            Assert.Equal(DialogResult.No, ShowAndAnswer(PMessageBox.DiscardChanges, 'n'));
        }

        // A progress notice (PMessageBoxNonModal, as Lane_GUI's and the discovery's progress messages) shown again
        // with the same text keeps its size; after the user closed it with OK, the next Show shows it anew.
        [Fact]
        public void ANoticeShownAgainKeepsItsSizeAndShowsAfterTheUserClosedIt()
        {
            using (var notice = new PMessageBoxNonModal())
            {
                IMsg loading = Msg.S("`Loading the part program of the lane, its inspections, their limits and the sensors' settings; the lane stays offline until all of it is loaded and checked.");
                Func<PMessageBoxDlg> shown = () => Application.OpenForms.OfType<PMessageBoxDlg>().Last(f_ => f_.Visible);
                notice.Show(loading, Msg.F(Str.Intellispec.Dflt), MessageBoxIcon.Information);
                int height = shown().Height;
                notice.Show(loading, Msg.F(Str.Intellispec.Dflt), MessageBoxIcon.Information);
                notice.Show(loading, Msg.F(Str.Intellispec.Dflt), MessageBoxIcon.Information);
                Assert.Equal(height, shown().Height);

                notice.Show(Msg.S("`The camera was reset."), Msg.F(Str.Intellispec.Dflt), MessageBoxIcon.Information, true);
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shown(), new object[] { new KeyPressEventArgs('\r') });   // OK
                Application.DoEvents();
                notice.Show(Msg.S("`The camera is ready."), Msg.F(Str.Intellispec.Dflt), MessageBoxIcon.Information, true);
                Assert.Contains(Application.OpenForms.OfType<PMessageBoxDlg>(), f_ => f_.Visible);
            }
        }

        // A status box (StatusMessageBox, its dialog on a thread of its own) that the user closed with OK is
        // disposed by its caller afterwards: Dispose ends at once.
        [Fact]
        public void AStatusBoxClosedByTheUserIsDisposed()
        {
            using (var form = new Form())
            {
                var button = new Button();
                form.Controls.Add(button);
                var box = new StatusMessageBox();
                box.Show(Msg.F("`Copying the images..."), true, button, System.Drawing.ContentAlignment.TopLeft);
                Form dialog = (Form)typeof(StatusMessageBox).GetField("m_form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                var thread = (System.Threading.Thread)typeof(StatusMessageBox).GetField("m_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                MethodInfo ok = dialog.GetType().GetMethod("OnOK", BindingFlags.NonPublic | BindingFlags.Instance);
                dialog.Invoke(new Action(() => ok.Invoke(dialog, null)));   // the user's OK
                Assert.True(thread.Join(10000));
                var dispose = System.Threading.Tasks.Task.Run(() => box.Dispose());
                Assert.True(dispose.Wait(10000), "Dispose did not end");
            }
        }
    }

    public class OnScreenKeyboardTests
    {
        // The keyboard as the user touches it: a press and a release at a point of the keys.
        class TouchedKeyboard : KeyboardControlV2
        {
            public void Touch(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }

            // Key centres of the layout: rows are 72 px apart from y 25; the letter rows start
            // right of a 104 px control key.
            public void Letter(int row, int col)
            {
                int[] rowStart = { 101, 29, 65, 101 };
                Touch(rowStart[row] + (row == 0 ? 0 : 104) + col * 72 + 36, 25 + row * 72 + 36);
            }
        }

        [Fact]
        public void TouchedKeysTypeIntoTheTextBox()
        {
            using (var form = new Form())
            using (var keyboard = new TouchedKeyboard())
            {
                var box = new TextBox();
                form.Controls.Add(box);
                form.Controls.Add(keyboard);
                keyboard.TargetControl = box;

                keyboard.Letter(2, 5);          // h
                keyboard.Letter(1, 7);          // i
                keyboard.Touch(101 + 50, 277);  // Shift, for the next key only
                keyboard.Letter(2, 0);          // A
                keyboard.Letter(2, 0);          // a
                Assert.Equal("hiAa", box.Text);

                keyboard.Touch(101 + 720 + 48, 61);  // Backspace
                keyboard.Touch(317 + 100, 25 + 4 * 72 + 36);  // Space
                keyboard.Letter(0, 0);          // 1
                Assert.Equal("hiA 1", box.Text);
            }
        }

        [Fact]
        public void DisabledCharactersAreNotTypedAndEnterIsReported()
        {
            using (var form = new Form())
            using (var keyboard = new TouchedKeyboard())
            {
                var box = new TextBox();
                form.Controls.Add(box);
                form.Controls.Add(keyboard);
                keyboard.TargetControl = box;
                keyboard._DisabledCharacters = KeyboardPopup.DefaultDisabledCharacters + "h";
                int enters = 0;
                keyboard.EnterPressed += (s, e) => enters++;

                keyboard.Letter(2, 5);          // h: barred
                keyboard.Letter(1, 7);          // i
                keyboard.Letter(3, 7);          // .
                keyboard.Touch(65 + 104 + 9 * 72 + 20, 25 + 2 * 72 + 36);  // Enter
                Assert.Equal("i.", box.Text);
                Assert.Equal(1, enters);

                keyboard.AddAllowedCharacters("h");
                keyboard.Letter(2, 5);
                Assert.Equal("i.h", box.Text);
            }
        }

        // The name box of Lane_GUI's report and picture dialogs: a click opens the keyboard on the text the box shows,
        // each key touched or typed shows there at once, and Enter makes the name typed the box's own; Escape closes it, the name as it was.
        [Fact]
        public void TheNameBoxShowsEachKeyAsItIsTyped()
        {
            PMessageBoxTests.AsAProgram();   // (a shown PShadowForm asks for its program)
            using (var form = new Form())
            {
                var name = new CtrlLabelWithOSK { _UserString = "LaneSummary.xlsx" };
                form.Controls.Add(name);
                form.Show();
                TextBox shown = name.Controls.OfType<TextBox>().Single();
                string changed = null, failure = null;
                bool escaped = false;
                name.UserStringChanged += (c_, s_) => changed = s_;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s_, e_) =>
                {
                    KeyboardPopup keyboard = Application.OpenForms.OfType<KeyboardPopup>().FirstOrDefault(f_ => f_.Visible);
                    if (keyboard == null || keyboard.DialogResult != DialogResult.None) return;
                    Action<int, int> touch = (x, y) =>
                    {
                        foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                            typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(keyboard.kybd, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                    };
                    if (changed == null)
                    {
                        touch(65 + 104 + 5 * 72 + 36, 25 + 2 * 72 + 36);   // h
                        string afterH = shown.Text;
                        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(keyboard, new object[] { new KeyPressEventArgs('i') });   // i, on the computer's keys
                        if (afterH != "h" || shown.Text != "hi") failure = afterH + " / " + shown.Text;
                    }
                    else if (!escaped)
                    {
                        touch(65 + 104 + 5 * 72 + 36, 25 + 2 * 72 + 36);   // h, then Escape
                        escaped = true;
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(keyboard, new object[] { new KeyEventArgs(Keys.Escape) });
                        return;
                    }
                    touch(65 + 104 + 9 * 72 + 20, 25 + 2 * 72 + 36);   // Enter
                };
                timer.Start();
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shown, new object[] { EventArgs.Empty });
                Assert.Null(failure);
                Assert.Equal("hi", name._UserString);
                Assert.Equal("hi", changed);
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shown, new object[] { EventArgs.Empty });
                timer.Dispose();
                Assert.Equal("hi", name._UserString);
            }
        }
    }

    // The see-through controls copy the background of the IBackground parent they stand in (a
    // transparent BackColor paints black under Mono).
    public class SeeThroughControlsTests : IDisposable
    {
        // The lamps' images come from IntellispecResources.exe in the working folder, as in the programs.
        readonly string m_cwd = Directory.GetCurrentDirectory();
        public SeeThroughControlsTests() { Directory.SetCurrentDirectory(Run.Bin); }
        public void Dispose() { Directory.SetCurrentDirectory(m_cwd); }

        static System.Drawing.Bitmap Shot(Control c)
        {
            var shot = new System.Drawing.Bitmap(c.Width, c.Height);
            c.DrawToBitmap(shot, new System.Drawing.Rectangle(System.Drawing.Point.Empty, shot.Size));
            return shot;
        }

        // FormAlarmConfigurationV2's sliders: labels in a table in a group box (its green gradient).
        [Fact]
        public void AControlInAGroupBoxGetsTheGroupsBackground()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(400, 300) })
            {
                var group = new PTransGroupBox { Bounds = new System.Drawing.Rectangle(10, 10, 380, 280) };
                var table = new PTransTableLayoutPanel { Bounds = new System.Drawing.Rectangle(20, 30, 300, 200) };
                var label = new PTransLabelV2 { AutoSize = false, Size = new System.Drawing.Size(200, 40) };
                table.Controls.Add(label);
                group.Controls.Add(table);
                form.Controls.Add(group);
                form.Show();
                using (var groupShot = Shot(group))
                using (var labelShot = Shot(label))
                {
                    // The label's corner is the group's pixel where the label lies (the table lays it out).
                    System.Drawing.Color expected = groupShot.GetPixel(table.Left + label.Left + 2, table.Top + label.Top + 2), actual = labelShot.GetPixel(2, 2);
                    Assert.True(expected.G > 200, expected.ToString());
                    Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 12, expected + " " + actual);
                }
            }
        }

        // Lane_GUI's report save dialog (Lane Summary's file): its Cancel and OK stand on the dialog's background.
        [Fact]
        public void TheReportSaveDialogsButtonsAreNotBlack()
        {
            Type type = typeof(Lane_GUI.DefectWritingInfo).Assembly.GetType("Lane_GUI.FormReportSave", true);
            string folder = Run.TempFolder();
            using (var form = (Form)Activator.CreateInstance(type, "LaneSummary", Path.Combine(folder, "LaneSummary.xlsx"), "LaneSummary.xlsx", 0))
            {
                form.CreateControl();   // (not shown: a shown PShadowForm logs under its entry assembly's name, which the tests lack)
                form.PerformLayout();
                Control strip = form.Controls[0].Controls.OfType<ucTransControlButtonStrip>().Single();
                Control button = strip.Controls.Cast<Control>().First(c_ => c_.Text == "OK");
                using (var shot = Shot(button))
                {
                    System.Drawing.Color corner = shot.GetPixel(2, 2);
                    Assert.True(corner.R + corner.G + corner.B > 300, corner.ToString());
                }
            }
        }

        // frmViewAlarms: an alarm's LED shows its name beside the lamp, and is as wide as both.
        [Fact]
        public void AnLEDShowsItsTextBesideItsLamp()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(600, 200) })
            {
                var group = new PTransGroupBox { Bounds = new System.Drawing.Rectangle(10, 10, 580, 180), BackGroundColor = PTransGroupBox.BackColors.LightBlue };
                var led = new LEDV2 { Location = new System.Drawing.Point(10, 10), Height = 65, _LEDToTextHGap = 10, Text = "TooManyRejects",
                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 18f, System.Drawing.FontStyle.Bold) };
                led.Width = led.GetPreferredSize(System.Drawing.Size.Empty).Width;
                group.Controls.Add(led);
                form.Controls.Add(group);
                form.Show();
                Assert.True(led.Width > 65 + 10 + 150, led.Width.ToString());
                GUIElementsLib.ProjectFileLocations.BaseDrive = Run.TempFolder();   // the themes' folder
                try
                {
                    IntellispecResources.IconPool.EnsureLoaded();
                    using (var shot = Shot(led))
                    {
                        var textArea = Enumerable.Range(75, shot.Width - 75).SelectMany(x => Enumerable.Range(0, shot.Height).Select(y => shot.GetPixel(x, y))).ToList();
                        Assert.Contains(textArea, c_ => c_.R + c_.G + c_.B < 200);     // the text's ink
                        Assert.True(shot.GetPixel(shot.Width - 1, 1).B > 200);          // over the group's light blue, not black
                    }
                }
                finally
                {
                    GUIElementsLib.ProjectFileLocations.ResetBaseDriveAndDirectory();
                }
            }
        }
    }

    // FormRTSimulateInspectionFailure's Force Now, a toggle with no pressed caption, reads its
    // caption to know whether it is forcing: a caption set while pressed stays on release.
    public class TextButtonTests
    {
        [Fact]
        public void ACaptionSetWhilePressedStaysWhenReleased()
        {
            using (var button = new PTransTextButtonV2 { _Behavior = ButtonBehavior.Toggle, Text = "Force Now" })
            {
                int starts = 0;
                button.Click += (s, e) => { if (button.Text == "Force Now") { starts++; button.Text = "Stop Forcing"; } else button.Text = "Force Now"; };
                MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(button, new object[] { EventArgs.Empty });
                click.Invoke(button, new object[] { EventArgs.Empty });
                Assert.Equal(1, starts);
                Assert.Equal("Force Now", button.Text);
            }
        }
    }
}
