/*
 * Logs a registered user in through UserLogin, once by password and once by fingerprint, and
 * answers the modal login dialog from a WinForms timer. The constructor points the project files
 * at a temporary base drive and loads the texts. It also runs the static constructor of
 * PMessageBoxTests, copies the reader libraries next to the reader assembly and sets the file the
 * reader takes as the finger. It then registers one user in Users and stores that user's password
 * in UserDatabaseV2 at the accounts path, so each test starts with that user and password. Dispose
 * removes the finger file and the variable and restores the base drive and working directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using OverviewControlsLib;
using PermissionsLib;
using UserManagementLib;
using Xunit;
using static Misc.Text.Message;

namespace Intellispec.Tests
{
    // Logging in through UserManagementLib as System_Overview does: users in Users (038), their
    // passwords and fingerprint templates in UserDatabaseV2, all under a fresh base folder.
    public class UserLoginTests : IDisposable
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Allows both kinds of login at all times, so any refusal in the tests comes from the
        /// credentials, not from the client.
        /// </summary>
        internal class Client : IBiometricClient
        {
            public LoginControl LoginControl { get; } = new LoginControl();
            public bool LoginAllowed { get { return true; } }
            public bool AsynchronousLoginAllowed { get { return true; } }
        }

        readonly string m_finger;
        readonly User m_alice;
        readonly string m_cwd = Directory.GetCurrentDirectory();

        public UserLoginTests()
        {
            ProjectFileLocations.BaseDrive = Run.TempFolder();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            Selmerix.Localization.StrID.Initialize();
            // The login forms ask for the program that shows them (an empty exe, as 047's tests make).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
            GiveReaderItsDriver();
            // The fingerprint reader's stand-in (stubs/bsapi) reads the finger on its sensor here.
            m_finger = Path.Combine(Run.TempFolder(), "finger");
            // Set for the whole process before any reader is opened; Dispose passes null, which
            // removes the variable again.
            System.Environment.SetEnvironmentVariable("BSAPI_FINGER_FILE", m_finger);

            var msgs = new Recorder();
            Users.ReloadInstance(msgs);
            Users.Instance().BeginRegisterUsers();
            // The returned User is kept so the fingerprint test can fetch and update this user's
            // record.
            m_alice = Users.Instance().RegisterUser("Alice");
            Users.Instance().EndRegisterUsers(msgs);

            var db = new UserDatabaseV2();
            db.Load();
            // The password record is keyed by the registered user's ID, which ties it to the Users
            // entry.
            db.AddNewUser(new UserDatabaseV2.UserDatabaseRecord { UserID = m_alice.ID, Password = "secret" });
            db.Save(ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is already gone, which is the case after
            // the password test.
            File.Delete(m_finger);
            System.Environment.SetEnvironmentVariable("BSAPI_FINGER_FILE", null);
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            Directory.SetCurrentDirectory(m_cwd);
        }

        // The reader's driver lies beside the library, as in out/bin where the programs run.
        internal static void GiveReaderItsDriver()
        {
            string libraryFolder = Path.GetDirectoryName(typeof(AuthentecP5200).Assembly.Location);
            // Each library is copied from Run.Bin only when missing, because File.Copy without
            // overwrite throws on an existing file, and this runs for every test.
            foreach (string driver in new[] { "libbsapi.so", "libbsgui.so" })
                if (!File.Exists(Path.Combine(libraryFolder, driver)))
                    File.Copy(Path.Combine(Run.Bin, driver), Path.Combine(libraryFolder, driver));
        }

        /// <summary>
        /// With the Private flags, only non-public instance fields are found; a wrong name gives a
        /// null FieldInfo and so an exception.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }

        // Answers the login form with the name and password, and closes any message box after it,
        // until disposed.
        static IDisposable AnswerLoginForm(string name, string password)
        {
            // A Windows Forms timer ticks through the message loop of the thread that created it,
            // so it still fires while the modal login dialog pumps messages.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();  // other tests' leftovers
            timer.Tick += (s, e) =>
            {
                // Only forms opened after the timer started are handled; ToArray takes a copy
                // because closing a form changes OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Except(before).ToArray())
                {
                    // DialogResult None marks a login form not answered yet, so each form is
                    // filled only once; setting DialogResult on a modal form closes it.
                    if (form is FormLogin login && login.DialogResult == DialogResult.None)
                    {
                        Field<ComboBox>(login, "cmbUserName").SelectedItem = name;
                        Field<TextBox>(login, "textBoxPassword").Text = password;
                        login.DialogResult = DialogResult.OK;
                    }
                    else if (form is PopupDialogLib.PMessageBoxDlg && form.Modal)
                    {
                        form.Close();
                        // The timer stops only at a modal message box; when none appears, it keeps
                        // running until the using block disposes it.
                        timer.Stop();
                    }
                }
            };
            timer.Start();
            // Returned as the IDisposable, so leaving the using block disposes the timer and so
            // stops it.
            return timer;
        }

        internal static UserLogin Begin(Client client)
        {
            // Reading Handle makes the login control create its window before UserLogin starts;
            // the value itself is not used.
            IntPtr handle = client.LoginControl.Handle;
            var login = new UserLogin();
            login.Begin(new UserLogin.Settings { Client = client });
            return login;
        }

        // Log in with name and password (a wrong one is refused), log out, and log in with a
        // changed password.
        [Fact]
        public void PasswordLoginLogoutAndChangedPassword()
        {
            var client = new Client();
            using (UserLogin login = Begin(client))
            {
                Assert.Same(User.NoUser, CurrentUser._User);

                using (AnswerLoginForm("Alice", "wrong"))
                    login.DoKeyboardLogIn();
                Assert.Same(User.NoUser, CurrentUser._User);

                using (AnswerLoginForm("Alice", "secret"))
                    login.DoKeyboardLogIn();
                Assert.Equal("Alice", CurrentUser._User.Name);
                Assert.Equal("Alice", client.LoginControl.UserName);

                // Passing null logs the current user out, back to User.NoUser.
                login.ChangeUser(null);
                Assert.Same(User.NoUser, CurrentUser._User);

                // SetPassword must report success; afterwards the old password is refused and the
                // new one accepted.
                Assert.True(login.UserDatabase.SetPassword(CurrentUserOf("Alice"), "newer"));
                using (AnswerLoginForm("Alice", "secret"))
                    login.DoKeyboardLogIn();
                Assert.Same(User.NoUser, CurrentUser._User);
                using (AnswerLoginForm("Alice", "newer"))
                    login.DoKeyboardLogIn();
                Assert.Equal("Alice", CurrentUser._User.Name);
                login.End(true);
            }
        }

        static User CurrentUserOf(string name) { return Users.Instance().FindUser(name); }

        // A finger enrolled for a user and presented to the reader logs that user in, and the
        // touch is told to others through the named event "BiometricTouch".
        [Fact]
        public void PresentedFingerLogsItsUserIn()
        {
            // Enrol Alice's finger with the reader and keep the template in her record.
            var reader = new AuthentecP5200();
            // Each reader call must return 0, here and after Enroll.
            Assert.Equal(0, reader.Initialize());
            Assert.Equal(0, reader.Open());
            // The finger file holds content only while Enroll runs and is deleted afterwards, so
            // no finger is on the sensor when the login starts.
            File.WriteAllText(m_finger, "Alice's right index");
            var op = new AuthentecP5200.ABS_OPERATION { OperationID = 2, Timeout = 1000 };
            // Enroll takes the operation as a pointer, so the struct is copied into unmanaged
            // memory, which is freed once Enroll has returned.
            IntPtr pOp = Marshal.AllocHGlobal(Marshal.SizeOf(op));
            Marshal.StructureToPtr(op, pOp, false);
            IntPtr template;
            Assert.Equal(0, reader.Enroll(pOp, out template, 0));
            // The first 32-bit value at the template gives the number of bytes copied, and the
            // copy starts at the template's beginning, so that length is part of the stored bytes.
            var bytes = new byte[Marshal.ReadInt32(template)];
            Marshal.Copy(template, bytes, 0, bytes.Length);
            // The template memory came from Enroll and is released through the reader; the
            // operation block came from AllocHGlobal and is released with FreeHGlobal.
            reader.Free(template);
            Marshal.FreeHGlobal(pOp);
            reader.Close();
            reader.Terminate();
            File.Delete(m_finger);

            var db = new UserDatabaseV2();
            db.Load();
            UserDatabaseV2.UserDatabaseRecord record = db.GetUserData(m_alice);
            // The template goes into the registered user's record and the database is saved, so
            // the UserLogin started next loads it.
            record.AssignTemplate(bytes);
            db.UpdateUser(m_alice, record);
            db.Save(ProjectFileLocations.BuildUserAccountsPath(), new Recorder());

            var client = new Client();
            // Created before the login starts, not signalled and auto-reset, so a touch signalled
            // during the login stays set until WaitOne below.
            using (var touched = new EventWaitHandle(false, EventResetMode.AutoReset, "BiometricTouch"))
            using (UserLogin login = Begin(client))
            {
                Assert.True(login.HasBiometricReader);
                Assert.Same(User.NoUser, CurrentUser._User);

                File.WriteAllText(m_finger, "Alice's right index");
                // Polls up to 300 times 50 ms, about 15 seconds, pumping messages so the login can
                // finish, and stops as soon as a user is logged in.
                for (int i = 0; i < 300 && CurrentUser._User == User.NoUser; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                File.Delete(m_finger);
                Assert.Equal("Alice", CurrentUser._User.Name);
                // A timeout of 0 does not wait: the event must already have been set by the touch.
                Assert.True(touched.WaitOne(0));
                login.End(true);
            }
        }
    }
}
