/*
 * Builds, in code, a user picker, a checked list of assignable roles and a multi-column checked
 * list of every Permission value, and keeps them in step with a Permissions object. Create fills
 * the lists and selects a user, and FillFromUser then sets every box from that user's roles and
 * permissions. Clicking a role rewrites the user's whole role list and refreshes the permission
 * boxes; clicking a permission writes just that permission for the user. The m_filling flag marks
 * check changes made by the code itself, so the ItemCheck handlers don't write them back into the
 * Permissions object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Enumerations;
using Misc.Intellispec;
using Selmerix.Localization;

namespace PermissionsLib
{
    /// <summary>
    /// Edits one user's roles and permissions in a Permissions object (changes go straight into
    /// it; the owner saves it). A permission's box shows whether the user holds it; checking or
    /// clearing one that the roles decide otherwise grants or denies it to the user explicitly.
    /// </summary>
    public class ucUserPermissions : UserControl
    {
        private readonly PopupDialogLib.PTransLabelV2 lblUser;
        private readonly PopupDialogLib.PTransComboBox cmbUsers;
        private readonly PopupDialogLib.PTransLabelV2 lblRoles;
        private readonly CheckedListBox clbRoles;
        private readonly PopupDialogLib.PTransLabelV2 lblPermissions;
        private readonly CheckedListBox clbPermissions;

        private Permissions m_permissions;
        private User m_loggedInUser;
        private User m_user;
        /// <summary>
        /// True while the code itself sets boxes or list items. The event handlers return at once
        /// while it is set, so filling never writes to m_permissions or reselects a user.
        /// </summary>
        private bool m_filling;
        private bool m_showSelectUser = true;

        public ucUserPermissions()
        {
            lblUser = new PopupDialogLib.PTransLabelV2();
            cmbUsers = new PopupDialogLib.PTransComboBox();
            lblRoles = new PopupDialogLib.PTransLabelV2();
            clbRoles = new CheckedListBox();
            lblPermissions = new PopupDialogLib.PTransLabelV2();
            clbPermissions = new CheckedListBox();

            SuspendLayout();
            lblUser.Location = new Point(10, 10);
            lblUser.Size = new Size(200, 30);
            lblUser.Name = "lblUser";
            cmbUsers.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUsers.DisplayMember = "Name";
            cmbUsers.Location = new Point(220, 6);
            cmbUsers.Size = new Size(400, 36);
            cmbUsers.Name = "cmbUsers";
            cmbUsers.SelectedIndexChanged += Event_cmbUsers_SelectedIndexChanged;

            lblRoles.Location = new Point(10, 56);
            lblRoles.Size = new Size(300, 30);
            lblRoles.Name = "lblRoles";
            clbRoles.CheckOnClick = true;
            clbRoles.Location = new Point(10, 90);
            clbRoles.Size = new Size(300, 400);
            clbRoles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
            clbRoles.Name = "clbRoles";
            clbRoles.ItemCheck += Event_clbRoles_ItemCheck;

            lblPermissions.Location = new Point(330, 56);
            lblPermissions.Size = new Size(400, 30);
            lblPermissions.Name = "lblPermissions";
            clbPermissions.CheckOnClick = true;
            clbPermissions.MultiColumn = true;
            clbPermissions.ColumnWidth = 340;
            clbPermissions.Location = new Point(330, 90);
            clbPermissions.Size = new Size(700, 400);
            clbPermissions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            clbPermissions.Name = "clbPermissions";
            clbPermissions.ItemCheck += Event_clbPermissions_ItemCheck;

            Controls.Add(lblUser);
            Controls.Add(cmbUsers);
            Controls.Add(lblRoles);
            Controls.Add(clbRoles);
            Controls.Add(lblPermissions);
            Controls.Add(clbPermissions);
            Size = new Size(1040, 500);
            ResumeLayout(false);

            SetText();
        }

        private void SetText()
        {
            lblUser.Text = Msg.F(Str.User_Name.Dflt).ToTranslatedString();
            lblRoles.Text = Msg.F(Term.Role.Dflt).ToTranslatedString();
            lblPermissions.Text = Msg.F(Str.Permissions.TitleCaption).ToTranslatedString();
        }

        /// <summary>Whether the user can be chosen here (else the one given to Create is edited).</summary>
        public bool _ShowSelectUser
        {
            get { return m_showSelectUser; }
            set
            {
                m_showSelectUser = value;
                // Hides the label and the combo together; the user given to Create stays the one
                // edited.
                lblUser.Visible = cmbUsers.Visible = value;
            }
        }

        /// <summary>The user being edited.</summary>
        public User _SelectedUser { get { return m_user; } }

        public void Create(Permissions permissions, User loggedInUser, User selectedUser)
        {
            // The combo holds only this user, so the control edits just that one. A null
            // selectedUser leaves the combo empty and every box cleared and disabled.
            Create(permissions, loggedInUser, selectedUser, new List<User> { selectedUser });
        }

        public void Create(Permissions permissions, User loggedInUser, User selectedUser, IList<User> users)
        {
            m_permissions = permissions;
            m_loggedInUser = loggedInUser;

            // Clearing the combo can raise SelectedIndexChanged. With the flag set the handler
            // ignores it, so no user is selected before the lists are complete.
            m_filling = true;
            clbRoles.Items.Clear();
            // Each item is a RoleObject, so the list shows the role's display name, and
            // FillFromUser reads the Role back through _Role.
            foreach (RoleObject role in RoleHelper.GetAssignableRoles(true))
            {
                clbRoles.Items.Add(role);
            }
            clbPermissions.Items.Clear();
            // Every Permission value gets a box, wrapped in PermissionItem for its display name.
            // Box i and item i stay paired by index, which the handlers rely on.
            foreach (Permission permission in Enum.GetValues(typeof(Permission)))
            {
                clbPermissions.Items.Add(new PermissionItem(permission));
            }
            cmbUsers.Items.Clear();
            foreach (User user in users)
            {
                // Null users are skipped, so the single-user Create with a null user leaves the
                // combo empty.
                if (user != null)
                {
                    cmbUsers.Items.Add(user);
                }
            }
            m_filling = false;

            // The user is selected directly first. Setting SelectedItem afterwards can raise
            // SelectedIndexChanged while m_filling is false, which selects and fills the same user
            // a second time.
            SelectUser(selectedUser);
            cmbUsers.SelectedItem = m_user;
        }

        private void SelectUser(User user)
        {
            m_user = user;
            FillFromUser();
        }

        private void FillFromUser()
        {
            m_filling = true;
            try
            {
                // With no user, every role box and every permission box is cleared.
                List<Role> roles = (m_user != null) ? m_permissions.GetRoles(m_user) : new List<Role>();
                for (int i = 0; i < clbRoles.Items.Count; i++)
                {
                    // A role box is checked only when that role is in the list GetRoles returns
                    // for the user.
                    clbRoles.SetItemChecked(i, roles.Contains(((RoleObject)clbRoles.Items[i])._Role));
                }
                for (int i = 0; i < clbPermissions.Items.Count; i++)
                {
                    Permission permission = ((PermissionItem)clbPermissions.Items[i]).Permission;
                    // Permission boxes show HasPermission's answer for the user, so they reflect
                    // what the roles give as well as any per-user setting.
                    clbPermissions.SetItemChecked(i, m_user != null && m_permissions.HasPermission(m_user, permission));
                }
                // The built-in accounts hold what their roles give; they are not edited.
                bool editable = m_user != null && !Users.IsBuiltIn(m_user);
                // Both lists are also disabled when there is no user, so a click can't reach the
                // handlers without m_user.
                clbRoles.Enabled = clbPermissions.Enabled = editable;
            }
            finally
            {
                m_filling = false;
            }
        }

        private void Event_cmbUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made during filling, and the empty selection that clearing the items
            // can leave.
            if (!m_filling && cmbUsers.SelectedItem != null)
            {
                SelectUser((User)cmbUsers.SelectedItem);
            }
        }

        /// <summary>
        /// The roles that require a checked one stay held through it (RequiresRoles), so only the
        /// checked roles are assigned.
        /// </summary>
        private void Event_clbRoles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_filling || m_user == null)
            {
                return;
            }
            var roles = new List<Role>();
            for (int i = 0; i < clbRoles.Items.Count; i++)
            {
                // ItemCheck fires before the box changes, so the clicked box's new state comes
                // from e.NewValue and the others are read from the list. For example, with roles A
                // and B checked, clearing B gives the list [A].
                bool isChecked = (i == e.Index) ? e.NewValue == CheckState.Checked : clbRoles.GetItemChecked(i);
                if (isChecked)
                {
                    roles.Add(((RoleObject)clbRoles.Items[i])._Role);
                }
            }
            // The collected list replaces all of the user's roles. The permission boxes are then
            // refreshed, because the roles decide what the user holds.
            m_permissions.SetRoles(m_user, roles);
            // FillPermissions reads m_user without a null check; the return above makes sure it is
            // set here.
            FillPermissions();
        }

        private void FillPermissions()
        {
            // The flag keeps the SetItemChecked calls below from reaching
            // Event_clbPermissions_ItemCheck, which would turn role-given permissions into
            // explicit settings.
            m_filling = true;
            try
            {
                for (int i = 0; i < clbPermissions.Items.Count; i++)
                {
                    Permission permission = ((PermissionItem)clbPermissions.Items[i]).Permission;
                    clbPermissions.SetItemChecked(i, m_permissions.HasPermission(m_user, permission));
                }
            }
            finally
            {
                m_filling = false;
            }
        }

        private void Event_clbPermissions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_filling || m_user == null)
            {
                return;
            }
            // The list holds only PermissionItem objects, so e.Index picks the permission that was
            // clicked.
            Permission permission = ((PermissionItem)clbPermissions.Items[e.Index]).Permission;
            // Only this permission is written; the other boxes are left as they are.
            m_permissions.SetPermission(m_user, permission, e.NewValue == CheckState.Checked);
        }

        /// <summary>A permission with its display name.</summary>
        private class PermissionItem
        {
            public readonly Permission Permission;
            public PermissionItem(Permission permission)
            {
                Permission = permission;
            }
            public override string ToString()
            {
                // CheckedListBox shows each item's ToString, so the list shows the permission's
                // display name.
                return EnumGUITools.EnumGetItemDisplayName(Permission);
            }
        }
    }
}
