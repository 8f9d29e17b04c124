/*
 * Undoable command for a PNumericUpDownV2: Execute writes the new value, and Unexecute restores
 * the earlier one, both fixed at construction.
 */
namespace PopupDialogLib
{
    public class PNumericUpDownCommand : ICommand
    {
        private PNumericUpDownV2 _obj;
        private decimal _value;
        private decimal _prevValue;

        public PNumericUpDownCommand(PNumericUpDownV2 obj, decimal value, decimal prevValue)
        {
            _obj = obj;
            _value = value;
            _prevValue = prevValue;
        }
        public void Execute()
        {
            _obj.Value = _value;
        }

        public void Unexecute()
        {
            // Restores the captured value whatever Value now holds.
            _obj.Value = _prevValue;
        }
    }
}
