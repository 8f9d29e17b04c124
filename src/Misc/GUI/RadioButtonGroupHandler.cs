using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Misc.GUI
{
    /// <summary>
    /// The radio-button groups of a form: checking one check box of a group unchecks the others of
    /// that group, and SelectionChanged tells the group and the index of the one checked.
    /// </summary>
    public class RadioButtonGroupHandler : IRadioButtonHandler
    {
        private readonly List<IRadioButtonCheckBox[]> m_groups = new List<IRadioButtonCheckBox[]>();

        public event EventHandler<RadioButtonGroupSelectionEventArgs> SelectionChanged;

        public RadioButtonGroupID NewGroup(params IRadioButtonCheckBox[] buttons)
        {
            foreach (IRadioButtonCheckBox button in buttons)
            {
                button._Mode = CheckBoxMode.RadioButton;
                button.SetRadioButtonHandler(this);
            }
            m_groups.Add(buttons);
            return new RadioButtonGroupID(m_groups.Count - 1);
        }

        public void CheckRadioButton(RadioButtonGroupID group, int index)
        {
            m_groups[group.ID][index].Checked = true;
        }

        public void CheckBoxChecked(Control chk)
        {
            for (int ndxGroup = 0; ndxGroup < m_groups.Count; ndxGroup++)
            {
                int ndx = System.Array.IndexOf(m_groups[ndxGroup], chk as IRadioButtonCheckBox);
                if (ndx < 0) continue;
                foreach (IRadioButtonCheckBox other in m_groups[ndxGroup])
                {
                    if (!ReferenceEquals(other, chk)) other.Checked = false;
                }
                SelectionChanged?.Invoke(this, new RadioButtonGroupSelectionEventArgs(new RadioButtonGroupID(ndxGroup), ndx));
                return;
            }
        }
    }
}
