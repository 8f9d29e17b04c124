/*
 * Drives the user-management wizard as a user would, pressing its private buttons through
 * reflection only after checking that each is enabled and uncovered. Afterwards it reloads the
 * users and the user database from disk to check what the wizard saved. The constructor gives
 * every test a temporary base drive, the texts as working folder, message boxes ready to answer,
 * and one registered user with a password in a saved database. Dispose restores the base drive and
 * folder. One test adds, refuses and removes a user; the other renames, goes back, discards the
 * change and keeps the name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using PermissionsLib;
using PopupDialogLib;
using System_Overview;
using UserManagementLib;
using Xunit;
using static Misc.Text.Message;

namespace Intellispec.Tests
{
    // Managing users with System_Overview's users wizard, as its Manage Users menu opens it.
    public class ManageUsersWizardTests : IDisposable
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        readonly string m_cwd = Directory.GetCurrentDirectory();
        readonly User m_alice;

        public ManageUsersWizardTests()
        {
            ProjectFileLocations.BaseDrive = Run.TempFolder();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            Selmerix.Localization.StrID.Initialize();
            // Runs PMessageBoxTests' static constructor now, before any wizard can show a message
            // box.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
            UserLoginTests.GiveReaderItsDriver();

            // Registering happens between BeginRegisterUsers and EndRegisterUsers. The database
            // record then gives the new user's ID a password, saved at the accounts path under the
            // temporary base drive.
            var msgs = new Recorder();
            Users.ReloadInstance(msgs);
            Users.Instance().BeginRegisterUsers();
            m_alice = Users.Instance().RegisterUser("Alice");
            Users.Instance().EndRegisterUsers(msgs);
            var db = new UserDatabaseV2();
            db.Load();
            db.AddNewUser(new UserDatabaseV2.UserDatabaseRecord { UserID = m_alice.ID, Password = "secret" });
            db.Save(ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }

        public void Dispose()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            Directory.SetCurrentDirectory(m_cwd);
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and the
        /// GetValue call throw.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }

        /// <summary>
        /// A user's press: the control is enabled and is what the wizard shows at its middle (not clipped by its step,
        /// not under another control), and is clicked.
        /// </summary>
        static void Press(Form wizard, Control control)
        {
            // The control's centre, in screen coordinates, is where a real click would land.
            Point screen = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            Control hit = wizard, under;
            // Walks down from the wizard through the visible child under that point until none is
            // deeper, ending at the control a user would actually hit.
            while ((under = hit.GetChildAtPoint(hit.PointToClient(screen), GetChildAtPointSkip.Invisible)) != null)
                hit = under;
            // The hit control must be the target or one of its children, so a button clipped by
            // its step or covered by another fails here with both names.
            Assert.True(hit == control || control.Contains(hit), control.Name + " is under " + hit.Name);
            Assert.True(control.Enabled, control.Name + " is enabled");
            // Calls the protected OnClick, raising Click as a user click does, without moving the
            // mouse.
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
        }

        static Control Next(ResizableWizardBase wizard)
        {
            // The Next and Back buttons live in the wizard's private navigation bar, so both are
            // read in two steps.
            object bar = typeof(ResizableWizardBase).GetField("_pTransNavigationBar", Private).GetValue(wizard);
            return (Control)bar.GetType().GetField("btnNext", Private).GetValue(bar);
        }

        static Control OK(ResizableWizardBase wizard) { return (Control)typeof(ResizableWizardBase).GetField("transButtonOK", Private).GetValue(wizard); }

        static Control Back(ResizableWizardBase wizard)
        {
            object bar = typeof(ResizableWizardBase).GetField("_pTransNavigationBar", Private).GetValue(wizard);
            return (Control)bar.GetType().GetField("btnBack", Private).GetValue(bar);
        }

        // Alice adds Bob through the wizard's buttons, as the overview's Manage Users opens it: her own name is
        // refused, Bob with a password, skipping the fingerprint, is saved with OK (a user with that password);
        // then the list shows the users by name and she removes him again (he is gone from the users and the database).
        [Fact]
        public void AddRefuseAndRemoveAUser()
        {
            using (UserLogin login = UserLoginTests.Begin(new UserLoginTests.Client()))
            using (var wizard = new FormManageUsersWizard(login, m_alice))
            {
                wizard.Show();
                Press(wizard, Field<Control>(wizard, "btnAddUser"));
                // The existing user's name is refused at once: the error label shows and Next
                // stays disabled.
                Field<TextBox>(wizard, "txtUserName").Text = "Alice";
                Assert.True(Field<Control>(wizard, "lblError_UserName").Visible);
                Assert.False(Next(wizard).Enabled);
                Field<TextBox>(wizard, "txtUserName").Text = "Bob";
                Press(wizard, Next(wizard));
                Field<TextBox>(wizard, "txtPassword").Text = "bobs";
                Field<TextBox>(wizard, "txtConfirmPassword").Text = "bobs";
                Press(wizard, Next(wizard));
                // Skips the fingerprint step so the new user is saved with only the password.
                Press(wizard, Field<Control>(wizard, "btnSkipBiometric"));
                Press(wizard, Next(wizard));
                Press(wizard, OK(wizard));
            }
            // Reloaded from disk, so the checks see what the wizard saved, not what it holds in
            // memory.
            var msgs = new Recorder();
            Users.ReloadInstance(msgs);
            User bob = Users.Instance().FindUser("Bob");
            Assert.NotNull(bob);
            var db = new UserDatabaseV2();
            db.Load();
            Assert.Equal("bobs", db.GetPassword(bob));

            using (UserLogin login = UserLoginTests.Begin(new UserLoginTests.Client()))
            using (var wizard = new FormManageUsersWizard(login, m_alice))
            {
                wizard.Show();
                ComboBox users = Field<ComboBox>(wizard, "cmbUsers");
                // GetItemText gives the names as shown; the list holds the two users plus one more
                // entry, in this order.
                Assert.Equal(new[] { "Alice", "Bob", "Selmerix Tech" }, users.Items.Cast<object>().Select(users.GetItemText));
                foreach (object item in users.Items)
                    if (item is User u && u.Name == "Bob") users.SelectedItem = item;
                Press(wizard, Field<Control>(wizard, "btnRemoveUser"));
                Press(wizard, OK(wizard));
            }
            Users.ReloadInstance(msgs);
            Assert.Null(Users.Instance().FindUser("Bob"));
            db = new UserDatabaseV2();
            db.Load();
            // The removed user's record is gone from the database, while the remaining user's
            // password is unchanged.
            Assert.Null(db.GetUserData(bob));
            Assert.Equal("secret", db.GetPassword(m_alice));
        }

        // Alice edits her name to Carol, goes back and discards the change (Yes), then OK: she is still Alice.
        [Fact]
        public void BackDiscardingARenameKeepsTheName()
        {
            using (UserLogin login = UserLoginTests.Begin(new UserLoginTests.Client()))
            using (var wizard = new FormManageUsersWizard(login, m_alice))
            {
                wizard.Show();
                ComboBox users = Field<ComboBox>(wizard, "cmbUsers");
                foreach (object item in users.Items)
                    if (item is User u && u.Name == "Alice") users.SelectedItem = item;
                Press(wizard, Field<Control>(wizard, "btnEditUser"));
                Field<TextBox>(wizard, "txtUserName").Text = "Carol";
                bool asked = false;
                // ShowAndAnswer runs the Back press and answers the message box it opens with 'y';
                // the callback records that a box appeared.
                PMessageBoxTests.ShowAndAnswer(() => { Press(wizard, Back(wizard)); return DialogResult.None; }, 'y', box => asked = true);
                Assert.True(asked);
                Press(wizard, OK(wizard));
            }
            var msgs = new Recorder();
            Users.ReloadInstance(msgs);
            // After reloading, the discarded rename has left no user under the new name and the
            // old name in place.
            Assert.Null(Users.Instance().FindUser("Carol"));
            Assert.NotNull(Users.Instance().FindUser("Alice"));
        }
    }
}
