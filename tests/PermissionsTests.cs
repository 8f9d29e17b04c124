/*
 * Tests for permissions and user accounts, each on files written under a temporary base drive: the
 * editor's round trip, the permission rules, and saving users who are added and removed. The
 * constructor moves the base drive and the working directory, and Dispose puts both back. Find,
 * IndexOfRole and IndexOfPermission turn control names, roles and permissions into controls and
 * checklist indexes. In the editor test, one FormPermissionsEditor saves, a second one reads the
 * result back, and then Permissions.Load checks the file without any form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using PermissionsLib;
using Xunit;
using static Misc.Text.Message;

namespace Intellispec.Tests
{
    // The user accounts and permissions files lie in BuildUserAccountsPath(), under a fresh base
    // folder per test. The editor's texts come from IntellispecResources.exe in the working
    // folder, as in the programs (xunit works in out/tests).
    public class PermissionsTests : IDisposable
    {
        static readonly User Alice = new User("Alice", (UserID)1);
        static readonly User Bob = new User("Bob", (UserID)2);
        /// <summary>
        /// A field initializer runs before the constructor body, so this holds the working
        /// directory from before the constructor changes it, and Dispose restores it.
        /// </summary>
        readonly string m_cwd = Directory.GetCurrentDirectory();

        public PermissionsTests()
        {
            ProjectFileLocations.BaseDrive = Run.TempFolder();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
        }

        public void Dispose()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            Directory.SetCurrentDirectory(m_cwd);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers nested controls, and Single throws if no control, or more than
            // one, has the name, so a renamed control fails the test at this point.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static int IndexOfRole(CheckedListBox roles, Role role)
        {
            // A linear scan over the items' _Role; if the role is absent, this throws an
            // ArgumentException carrying the role's name rather than returning -1.
            for (int i = 0; i < roles.Items.Count; i++)
                if (((RoleObject)roles.Items[i])._Role == role) return i;
            throw new ArgumentException(role.ToString());
        }

        // The editor lists the permissions in their declaration order.
        static int IndexOfPermission(CheckedListBox permissions, Permission permission)
        {
            // The index is only meaningful if the list has exactly one item per enum value, so the
            // count is checked before the index is used.
            Assert.Equal(Enum.GetValues(typeof(Permission)).Length, permissions.Items.Count);
            return Array.IndexOf(Enum.GetValues(typeof(Permission)), permission);
        }

        // The PermissionsEditor job: a user's role and permissions are edited, saved, and shown
        // again when the editor is opened anew; the other user is left as he was.
        [Fact]
        public void EditorSavesRolesAndPermissionsThatReopenShows()
        {
            var users = new List<User> { Alice, Bob };
            using (var editor = new FormPermissionsEditor())
            {
                editor.Create(new Recorder(), Bob, users);
                // Selecting Alice makes both checklists show her; every change below applies to
                // her entry.
                Find<ComboBox>(editor, "cmbUsers").SelectedItem = Alice;
                var roles = Find<CheckedListBox>(editor, "clbRoles");
                var permissions = Find<CheckedListBox>(editor, "clbPermissions");
                roles.SetItemChecked(IndexOfRole(roles, Role.Mechanic), true);
                // The Mechanic role checked just above has already ticked InspectionEdit, before
                // any permission is set by hand.
                Assert.True(permissions.GetItemChecked(IndexOfPermission(permissions, Permission.InspectionEdit)));
                permissions.SetItemChecked(IndexOfPermission(permissions, Permission.ClearStatistics), false);
                permissions.SetItemChecked(IndexOfPermission(permissions, Permission.ManageUsers), true);
                // Save returns true once the edits are written to the base folder.
                Assert.True(editor.Save());
            }

            using (var editor = new FormPermissionsEditor())
            {
                editor.Create(new Recorder(), Alice, users);
                var roles = Find<CheckedListBox>(editor, "clbRoles");
                var permissions = Find<CheckedListBox>(editor, "clbPermissions");
                Assert.True(roles.GetItemChecked(IndexOfRole(roles, Role.Mechanic)));
                Assert.False(roles.GetItemChecked(IndexOfRole(roles, Role.Administrator)));
                Assert.True(permissions.GetItemChecked(IndexOfPermission(permissions, Permission.InspectionEdit)));
                Assert.False(permissions.GetItemChecked(IndexOfPermission(permissions, Permission.ClearStatistics)));
                Assert.True(permissions.GetItemChecked(IndexOfPermission(permissions, Permission.ManageUsers)));

                // Switching the same editor to Bob shows that he was not touched: Online is still
                // not granted to him.
                Find<ComboBox>(editor, "cmbUsers").SelectedItem = Bob;
                Assert.False(permissions.GetItemChecked(IndexOfPermission(permissions, Permission.Online)));
            }

            // Reading the file without a form confirms that the saved state does not depend on the
            // editor.
            Permissions saved = Permissions.Load(new Recorder());
            Assert.True(saved.HasPermission(Alice, Permission.ManageUsers));
            Assert.False(saved.HasPermission(Alice, Permission.ClearStatistics));
            Assert.False(saved.HasPermission(Bob, Permission.Online));
        }

        // A user's own denial beats the roles, a role brings the roles it requires, the built-in
        // technician holds everything and nobody logged in holds nothing.
        [Fact]
        public void PermissionRules()
        {
            Permissions permissions = Permissions.Load(new Recorder());
            permissions.SetRoles(Alice, new[] { Role.Administrator });
            permissions.SetPermission(Alice, Permission.ManageUsers, false);

            // Only Administrator was set, yet Operator is listed, because a role brings the roles
            // it requires.
            Assert.Contains(Role.Operator, permissions.GetRoles(Alice));
            Assert.True(permissions.HasPermission(Alice, Permission.SystemConfiguration));
            Assert.False(permissions.HasPermission(Alice, Permission.ManageUsers));
            // Administrator does not bring ChangeLicensing; only the built-in technician holds it.
            Assert.False(permissions.HasPermission(Alice, Permission.ChangeLicensing));
            Assert.False(permissions.HasSelmerixTechRole(Alice));

            Assert.True(permissions.HasSelmerixTechRole(User.SelmerixTech));
            Assert.True(permissions.HasPermission(User.SelmerixTech, Permission.ChangeLicensing));
            Assert.False(permissions.HasPermission(User.NoUser, Permission.Online));
            Assert.False(permissions.HasPermission(null, Permission.Online));

            // Taking the denial back leaves the role's default.
            permissions.SetPermission(Alice, Permission.ManageUsers, true);
            Assert.True(permissions.HasPermission(Alice, Permission.ManageUsers));
            // With the same object on both sides, the comparison must report no change for Alice.
            Assert.False(Permissions.PermssionsChangedForUser(permissions, permissions, Alice));
        }

        // Managing users: a user added is in the accounts file when it is read again, one removed
        // is not, and the built-in technician stays.
        [Fact]
        public void UsersAddedAndRemovedAreSaved()
        {
            var msgs = new Recorder();
            // The base folder is fresh, so this first reload starts from an empty accounts file.
            Users.ReloadInstance(msgs);
            Users.Instance().BeginRegisterUsers();
            User carol = Users.Instance().RegisterUser("Carol");
            User dave = Users.Instance().RegisterUser("Dave");
            // Registrations made between Begin and End are written out here, and any problems are
            // reported to msgs.
            Users.Instance().EndRegisterUsers(msgs);
            Assert.NotEqual((int)carol.ID, (int)dave.ID);

            Users.ReloadInstance(msgs);
            Assert.NotNull(Users.Instance().FindUser("Carol"));
            Users.Instance().BeginRegisterUsers();
            // Every user not in the list is dropped and returned; the assertion below shows that
            // only Carol is returned, so the built-in technician is not among those removed.
            List<User> removed = Users.Instance().RemoveAllUsersNotIn(new[] { Users.Instance().FindUser("Dave") });
            Users.Instance().EndRegisterUsers(msgs);
            Assert.Equal(new[] { "Carol" }, removed.Select(user_ => user_.Name));

            Users.ReloadInstance(msgs);
            Assert.Null(Users.Instance().FindUser("Carol"));
            // Dave's ID is the same after two reloads from the file.
            Assert.Equal((int)dave.ID, (int)Users.Instance().FindUser("Dave").ID);
            // Assert.Same requires the very static object, not just an equal copy.
            Assert.Same(User.SelmerixTech, Users.Instance().FindUser("Selmerix Tech"));
            // The recorder has collected messages from all three reloads and both registrations,
            // and none of them was an error.
            Assert.False(msgs.getErrorMessageAdded());
        }
    }
}
