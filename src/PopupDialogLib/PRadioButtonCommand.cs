/*
 * Undoable command that switches a radio selection: Execute checks the new control, and Unexecute
 * checks the previously checked one again.
 */
using Misc.GUI;

namespace PopupDialogLib
{
    public class PRadioButtonCommand : ICommand
    {
        public ICheckBox _obj;
        ICheckBox _prevObj;

        public PRadioButtonCommand(ICheckBox obj, ICheckBox prevObj )
        {
            _obj = obj;
            _prevObj = prevObj;
        }

        public void Execute()
        {
            _obj.Checked = true;
        }
        public void Unexecute()
        {
            _prevObj.Checked = true;
        }
    }
}
