/*
 * Checks the change password dialog by filling its private text boxes through reflection and
 * calling its private OnOK as the OK button would. The constructor switches the current directory
 * to the localization texts and initializes the string table and PMessageBoxTests's static setup
 * before any form is made; Dispose restores the directory. A Windows Forms timer closes the
 * mismatch message box, which would otherwise hold OnOK open.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System_Overview;
using Xunit;

namespace Intellispec.Tests
{
    // The change password dialog of System_Overview's login menu.
    public class ChangePasswordTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can return to the starting directory after each test.
        /// </summary>
        readonly string m_cwd = Directory.GetCurrentDirectory();

        public ChangePasswordTests()
        {
            // StrID.Initialize runs with the texts folder as the current directory.
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            Selmerix.Localization.StrID.Initialize();
            // Runs PMessageBoxTests's static constructor now; the runtime runs it at most once, so
            // a later use of that class repeats nothing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
        }

        public void Dispose() { Directory.SetCurrentDirectory(m_cwd); }

        static void Enter(FormChangePassword form, string oldPassword, string newPassword, string confirm)
        {
            // Each pair names a private field of the form and the text to put into it.
            foreach (var field in new[] { Tuple.Create("txtOldPassword", oldPassword), Tuple.Create("txtNewPassword", newPassword), Tuple.Create("txtConfirm", confirm) })
                ((Control)typeof(FormChangePassword).GetField(field.Item1, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = field.Item2;
            typeof(FormChangePassword).GetMethod("OnOK", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
        }

        // A new password that its confirmation doesn't match is refused with a message and the
        // dialog stays open; a matching one closes it with OK and hands both passwords on.
        [Fact]
        public void NewPasswordNeedsItsConfirmation()
        {
            using (var form = new FormChangePassword())
            {
                form.Show();
                bool messageShown = false;
                // A Windows Forms timer ticks on the UI thread, so it still fires while OnOK waits
                // in the modal message box's own loop.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Every open modal form other than the dialog is taken as the message; ToArray
                    // copies the list first because closing a form changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is FormChangePassword)).ToArray())
                    {
                        messageShown = true;
                        box.Close();
                    }
                };
                timer.Start();
                Enter(form, "secret", "newer", "newr");
                // Disposed before the matching entry, so no tick can close anything during the
                // second OnOK.
                timer.Dispose();
                Assert.True(messageShown);
                // None means OnOK left the dialog open after the mismatch.
                Assert.Equal(DialogResult.None, form.DialogResult);

                Enter(form, "secret", "newer", "newer");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("secret", form.GetOldPassword());
                Assert.Equal("newer", form.GetNewPassword());
            }
        }
    }
}
