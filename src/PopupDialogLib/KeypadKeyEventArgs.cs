/*
 * Wraps a pressed keypad key as event data, working out once, at construction, whether it is a
 * digit key and which numeric value it carries.
 */
namespace PopupDialogLib
{
    public class KeypadKeyEventArgs : System.EventArgs
    {
        #region Fields
        public readonly KeypadKey _KeypadKey;
        public readonly int _DigitValue;
        public readonly bool _IsDigitKey;
        #endregion
        #region Constructor
        public KeypadKeyEventArgs(KeypadKey key) : base()
        {
			_KeypadKey = key;
            // The subtraction assumes _0 through _9 are consecutive enum values, so _7 gives 7;
            // any other key gets -1 and _IsDigitKey false.
            if (KeypadKey._0 <= key && key <= KeypadKey._9)
            {
                _DigitValue = (int)key - (int)KeypadKey._0;
                _IsDigitKey = true;
            }
            else
            {
                _DigitValue = -1;
                _IsDigitKey = false;
            }
        }
        #endregion

        public override string ToString() { return "KeyEvent: " + _KeypadKey; }
    }
}
