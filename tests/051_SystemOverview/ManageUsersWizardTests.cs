using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using PermissionsLib;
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
            UserLoginTests.GiveReaderItsDriver();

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

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }

        static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, Private, null, Array.ConvertAll(args, a => a.GetType() == typeof(EventArgs) ? typeof(EventArgs) : a.GetType()), null)
                .Invoke(o, args);
        }

        static void Press(FormManageUsersWizard wizard, string handler) { Call(wizard, handler, new object(), EventArgs.Empty); }

        // Alice adds Bob with a password, skipping the fingerprint (saved with OK: Bob is a user
        // with that password), then removes him again (he is gone from the users and the database).
        [Fact]
        public void AddAndRemoveAUser()
        {
            using (UserLogin login = UserLoginTests.Begin(new UserLoginTests.Client()))
            using (var wizard = new FormManageUsersWizard(login, m_alice))
            {
                wizard.Show();
                Press(wizard, "Event_btnAddUser_Click");
                Field<TextBox>(wizard, "txtUserName").Text = "Bob";
                Call(wizard, "OnNext");
                Field<TextBox>(wizard, "txtPassword").Text = "bobs";
                Field<TextBox>(wizard, "txtConfirmPassword").Text = "bobs";
                Call(wizard, "OnNext");
                Press(wizard, "Event_btnSkipBiometric_Click");
                Call(wizard, "OnNext");
                Call(wizard, "OnOK", new object(), EventArgs.Empty);
            }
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
                foreach (object item in users.Items)
                    if (item is User u && u.Name == "Bob") users.SelectedItem = item;
                Press(wizard, "Event_btnRemoveUser_Click");
                Call(wizard, "OnOK", new object(), EventArgs.Empty);
            }
            Users.ReloadInstance(msgs);
            Assert.Null(Users.Instance().FindUser("Bob"));
            db = new UserDatabaseV2();
            db.Load();
            Assert.Null(db.GetUserData(bob));
            Assert.Equal("secret", db.GetPassword(m_alice));
        }
    }
}
