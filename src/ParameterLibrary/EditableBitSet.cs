/*
 * An integer bit value edited through IEditableBitSet as 8 bits. The editable bits come from the
 * AutoLearnXIOMask of the LaneConfiguration instance. ToString and TryParse convert the value to
 * and from text with a "0x" hexadecimal prefix.
 */
using System; 
using System.ComponentModel; 
using System.Globalization; 
using Misc.Collections; 
using Misc.Exceptions; 
using Misc.GUI; 
using Misc.Serialization; 
using Misc.StateManagement; 
using PSerialization; 
using PSerialization.Attributes; 
using Selmerix.Localization; 
using SmartPropertyGridExtendedLib; 
using SmartPropertyGridExtendedLib.Attributes; 
using LaneConfigurationLib; 
using Misc.Attributes; 

namespace ParameterLibrary
{
    [ValueProperty("_Bits")]
    public class EditableBitSet : IEditableBitSet
    {
        int IEditableBitSet._BitCount
        {
            // Reports a fixed width of 8 bits.
            get { return 8; }
        }

        int IEditableBitSet._EditableBitMask
        {
            // Read from the configuration on every access rather than cached.
            get { return LaneConfiguration.Instance().AutoLearnXIOMask; }
        }

        bool IEditableBitSet._EditIfSingleBit
        {
            get { return false; }
        }

        [Browsable(false)]
        public Msg _DialogTitle { get; set; }

        Msg IEditableBitSet._BitSetTitle
        {
            get { return _DialogTitle; }
        }

        /// <summary>
        /// The Hexadecimal(2) attribute sets the display; _Bits itself is an int that this class
        /// never clamps to 8 bits.
        /// </summary>
        [Hexadecimal(2)]
        public int _Bits { get; set; }

        public EditableBitSet()
        {
        }

        public EditableBitSet(EditableBitSet src)
        {
            _Bits = src._Bits;
            _DialogTitle = src._DialogTitle;
        }

        public override string ToString()
        {
            IEditableBitSet ibs = this;
            // Lower-case hex with no padding, so 10 gives "0xa" and 255 gives "0xff".
            return "0x" + ibs._Bits.ToString("x1", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Trims the string and matches the "0x" prefix case-insensitively, so " 0X1F " gives 31. A
        /// null string, a missing prefix or invalid hex returns false. Eight hex digits with the
        /// top bit set parse as a negative int, for example "0xFFFFFFFF" gives -1.
        /// </summary>
        public static bool TryParse(string s, out EditableBitSet ebs)
        {
            if (s != null)
            {
                s = s.Trim();
                const string PREFIX_HEX = "0x";
                const StringComparison PREFIX_COMPARE = StringComparison.InvariantCultureIgnoreCase;
                if (s.StartsWith(PREFIX_HEX, PREFIX_COMPARE))
                {
                    string hexString = s.Substring(PREFIX_HEX.Length);
                    int result;
                    if (int.TryParse(hexString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
                    {
                        ebs = new EditableBitSet();
                        ebs._Bits = result;
                        return true;
                    }
                }
            }

            // On failure the out value is null.
            ebs = null;
            return false;
        }
    }
}
