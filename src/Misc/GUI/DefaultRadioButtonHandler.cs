/*
 * Copies WinForms control properties from a template control onto a target, walks control trees,
 * builds dotted control names, and keeps radio buttons exclusive within their nearest grouping
 * box. Each typed ApplyControlTemplate overload first copies the shared Control properties, then
 * the properties specific to its type. When a button is checked, DefaultRadioButtonHandler climbs
 * to the nearest GroupBox or IGroupBox that allows grouping and unchecks the other radio buttons
 * found beneath it. RadioButtonGroupID wraps an int, uses -1 for Undefined, and compares by that
 * int.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Misc.GUI
{
    public static class ControlHelper
    {
        public static void ApplyControlTemplate(Label template, Label target)
        {
            // The cast to Control picks the base overload rather than recursing into this one, so
            // the shared properties are copied first and the Label-specific assignments below then
            // override any overlap, such as AutoSize.
            ControlHelper.ApplyControlTemplate(template as Control, target);
            target.BorderStyle = template.BorderStyle;
            target.AutoSize = template.AutoSize;
            target.AutoEllipsis = template.AutoEllipsis;
            target.FlatStyle = template.FlatStyle;
            target.TextAlign = template.TextAlign;
            target.UseCompatibleTextRendering = template.UseCompatibleTextRendering;
        }

        public static void ApplyControlTemplate(TextBox template, TextBox target)
        {
            ControlHelper.ApplyControlTemplate(template as Control, target);
            target.AcceptsReturn = template.AcceptsReturn;
            target.AcceptsTab = template.AcceptsTab;
            target.AutoCompleteMode = template.AutoCompleteMode;
            target.AutoCompleteSource = template.AutoCompleteSource;
            target.BorderStyle = template.BorderStyle;
            target.Lines = template.Lines;
            target.MaxLength = template.MaxLength;
            target.Multiline = template.Multiline;
            target.PasswordChar = template.PasswordChar;
            target.ReadOnly = template.ReadOnly;
            target.TextAlign = template.TextAlign;
            target.WordWrap = template.WordWrap;
        }

        public static void ApplyControlTemplate(PictureBox template, PictureBox target)
        {
            ControlHelper.ApplyControlTemplate(template as Control, target);
            target.BorderStyle = template.BorderStyle;
            target.SizeMode = template.SizeMode;
        }

        public static void ApplyControlTemplate(TrackBar template, TrackBar target)
        {
            ControlHelper.ApplyControlTemplate(template as Control, target);
            target.Minimum = template.Minimum;
            target.Maximum = template.Maximum;
            target.TickFrequency = template.TickFrequency;
            target.TickStyle = template.TickStyle;
        }

        public static void ApplyControlTemplate(Button template, Button target)
        {
            ControlHelper.ApplyControlTemplate(template as Control, target);
            target.FlatStyle = template.FlatStyle;
            target.UseVisualStyleBackColor = template.UseVisualStyleBackColor;
        }

        /// <summary>
        /// Dispatches on the runtime type of the template: a template implementing
        /// ICanApplyAsControlTemplate applies itself. Any other template gets only the base Control
        /// properties copied, even if it is a Label or TextBox, because the overload is chosen from
        /// the static Control type.
        /// </summary>
        public static void ApplyControlTemplate2(Control template, Control target)
        {
            ICanApplyAsControlTemplate iTemplate = template as ICanApplyAsControlTemplate;
            if (iTemplate == null)
            {
                ApplyControlTemplate(template, target);
                return;
            }

            iTemplate.ApplyAsControlTemplate(target);
        }

        /// <summary>
        /// Size is assigned after Bounds and ClientSize, so the target ends with the template's
        /// Size. The Font is cloned so each control holds its own Font object. BackgroundImage,
        /// Cursor and BindingContext are assigned by reference as they are.
        /// </summary>
        public static void ApplyControlTemplate(Control template, Control target)
        {
            target.AccessibleDefaultActionDescription = template.AccessibleDefaultActionDescription;
            target.AccessibleDescription = template.AccessibleDescription;
            target.AccessibleName = template.AccessibleName;
            target.AccessibleRole = template.AccessibleRole;
            target.AllowDrop = template.AllowDrop;
            target.Anchor = template.Anchor;
            target.AutoSize = template.AutoSize;
            target.AutoScrollOffset = template.AutoScrollOffset;
            target.BackColor = template.BackColor;
            target.BackgroundImage = template.BackgroundImage;
            target.BackgroundImageLayout = template.BackgroundImageLayout;
            target.BindingContext = template.BindingContext;
            target.Bounds = template.Bounds;
            target.ClientSize = template.ClientSize;
            target.Cursor = template.Cursor;
            target.Dock = template.Dock;
            target.Enabled = template.Enabled;
            target.Font = (System.Drawing.Font)template.Font.Clone();
            target.ForeColor = template.ForeColor;
            target.Margin = template.Margin;
            target.MaximumSize = template.MaximumSize;
            target.MinimumSize = template.MinimumSize;
            target.Padding = template.Padding;
            target.Size = template.Size;
            target.Text = template.Text;
        }
        
        /// <summary>
        /// Pre-order depth-first walk: each child is added before its descendants, and owner itself
        /// is not added. A form holding panel1, which holds button1, yields [panel1, button1].
        /// </summary>
        public static void GetAllControls(Control owner, List<Control> controls)
        {
            foreach (Control ctrl in owner.Controls)
            {
                controls.Add(ctrl);
                GetAllControls(ctrl, controls);
            }
        }

        public static List<Control> GetAllControls(Control owner)
        {
            List<Control> ret = new List<Control>();
            GetAllControls(owner, ret);
            return ret;
        }

        /// <summary>
        /// Uses the trimmed Name, or the type name when Name is blank, then appends the instance ID
        /// when the control exposes one. An unnamed TextBox with ID 7 gives "TextBox [id 7]".
        /// </summary>
        private static string GetControlName(Control ctrl)
        {
            if (ctrl == null) return "(null)";
            string name = (ctrl.Name ?? "").Trim();
            if (name == "") name = ctrl.GetType().Name;
            Misc.Diagnostics.IHasInstanceID iid = ctrl as Misc.Diagnostics.IHasInstanceID;
            if (iid != null) name = name + " [id " + iid.InstanceID + "]";
            return name;
        }

        /// <summary>
        /// Prepends each ancestor's name up to the root, so button1 in panel1 on MainForm becomes
        /// "MainForm.panel1.button1".
        /// </summary>
        public static string GetFullName(Control ctrl)
        {
            string name = GetControlName(ctrl);
            for (Control r = ctrl.Parent; r != null; r = r.Parent)
            {
                name = GetControlName(r) + "." + name;
            }
            return name;
        }

        public static void DumpAllControlHandles(Control parent)
        {
            GetControlName(parent);

            foreach (Control ctrl in parent.Controls)
            {
                DumpAllControlHandles(ctrl);
            }
        }
    }

    public struct RadioButtonGroupID
    {
        /// <summary>
        /// -1 marks a group that has not been assigned; ordinary IDs are compared against it by
        /// value.
        /// </summary>
        public static readonly RadioButtonGroupID Undefined = new RadioButtonGroupID(-1);
        public readonly int ID;

        public RadioButtonGroupID(int id)
        {
            ID = id;
        }

        /// <summary>
        /// Equality and the hash code depend only on ID, so two instances built from the same int
        /// are interchangeable as dictionary keys.
        /// </summary>
        public static bool operator ==(RadioButtonGroupID lhs, RadioButtonGroupID rhs)
        {
            return lhs.ID == rhs.ID;
        }

        public static bool operator !=(RadioButtonGroupID lhs, RadioButtonGroupID rhs)
        {
            return lhs.ID != rhs.ID;
        }
        
        public override bool Equals(object oRhs)
        {
            // Returns false for null or for any boxed value that is not a RadioButtonGroupID.
            if (!(oRhs is RadioButtonGroupID))
                return false;

            RadioButtonGroupID rhs = (RadioButtonGroupID)oRhs;
            return (rhs.ID == ID);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            // ID 3 gives "Group3"; Undefined gives "Group-1".
            return "Group" + ID;
        }
    }

    public class RadioButtonGroupSelectionEventArgs : EventArgs
    {
        public readonly RadioButtonGroupID IDGroup;
        public readonly int RadioButtonIndex;

        public RadioButtonGroupSelectionEventArgs(RadioButtonGroupID idGroup, int radioButtonIndex)
        {
            IDGroup = idGroup;
            RadioButtonIndex = radioButtonIndex;
        }
    }

    public class DefaultRadioButtonHandler : IRadioButtonHandler
    {
        public DefaultRadioButtonHandler()
        {
        }

        /// <summary>
        /// Stops descending once it reaches a radio button, so that button's own children are not
        /// searched. Nested group boxes are not treated as boundaries, so buttons inside an inner
        /// group box are collected as well.
        /// </summary>
        private static void CollectRadioButtons(Control control, List<Control> radioButtons)
        {
            if (control is IRadioButtonCheckBox || control is RadioButton)
            {
                radioButtons.Add(control);
                return;
            }

            foreach (Control ctrl in control.Controls)
            {
                CollectRadioButtons(ctrl, radioButtons);
            }
        }

        /// <summary>
        /// The checked button is skipped by reference. An IRadioButtonCheckBox is unchecked only in
        /// CheckBoxMode.RadioButton mode. Otherwise it falls through and is unchecked only if it is
        /// also a RadioButton.
        /// </summary>
        private void UncheckOthers(Control group, Control rb)
        {
            List<Control> rbs = new List<Control>();
            CollectRadioButtons(group, rbs);
            foreach (Control rbOther in rbs)
            {
                if (ReferenceEquals(rbOther, rb))
                    continue; // skip self

                {
                    IRadioButtonCheckBox rbc = rbOther as IRadioButtonCheckBox;
                    if (rbc != null && rbc._Mode == CheckBoxMode.RadioButton)
                    {
                        rbc.Checked = false;
                        continue;
                    }
                }

                RadioButton r = rbOther as RadioButton;
                if (r != null)
                {
                    r.Checked = false;
                    continue;
                }
            }
        }

        /// <summary>
        /// Takes the first GroupBox or IGroupBox ancestor, except one whose DisableGrouping is
        /// true; such a box is passed over and the climb continues. If no ancestor qualifies,
        /// nothing is unchecked and no notifications are sent.
        /// </summary>
        public void CheckBoxChecked(Control chk)
        {
            Control group = null;
            for (Control parent = chk.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is GroupBox || parent is IGroupBox)
                {
                    IGroupBox grp = parent as IGroupBox;
                    // b is true for a plain GroupBox, which has no grouping switch, or for an
                    // IGroupBox whose grouping is enabled.
                    bool b = (grp == null || !grp.DisableGrouping);
                    if (!b)
                        continue;

                    group = parent;
                    break;
                }
            }

            // Only a group implementing IGroupBox is notified. A plain GroupBox still has its
            // other buttons unchecked, but without the updating and updated calls around the
            // change.
            IGroupBox grpb = group as IGroupBox;
            if (grpb != null)
            {
                grpb.NotifyRadioButtonsUpdating();
            }

            if (group != null)
                UncheckOthers(group, chk);

            if (grpb != null)
            {
                grpb.NotifyRadioButtonsUpdated();
            }
        }
    }
}
