using System;
using PopupDialogLib;
using Misc.Enumerations;
using Misc.Text;
using RemoteClassLib;
using LaneConfigurationLib;
using static Misc.Text.Message;
using Misc.Intellispec;
using Selmerix.Localization;
using ChromaPulseLib;
using GenericXIOUser = RemoteClassLib.PartTrackerCommands.GenericXIOUser;
using GenericXIOUsers = RemoteClassLib.PartTrackerCommands.GenericXIOUsers;
using GenericXIOBitSet = RemoteClassLib.PartTrackerCommands.GenericXIOBitSet;
using GenericXIOBitSets = RemoteClassLib.PartTrackerCommands.GenericXIOBitSets;

namespace Lane_GUI
{
    class Lane_GUI_ExtendedIO
    {
        // Single instance
        private static Lane_GUI_ExtendedIO s_instance;
        /// <summary>
        /// Lazily created and not thread-safe, so it is meant to be called from the UI thread only.
        /// </summary>
        public static Lane_GUI_ExtendedIO Instance()
        {
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_ExtendedIO();
            }
            return s_instance;
        }

        // Some formatting/reporting helpers
        private static int CountBits(int bits)
        {
            int numBits = 0;
            while (bits != 0)
            {
                if ((bits & 1) == 1)
                {
                    numBits++;
                }
                bits >>= 1;
            }
            return numBits;
        }
        /// <summary>
        /// Lists the indexes of the set bits in parentheses, lowest first; for example 0x13 gives
        /// indexes 0, 1 and 4.
        /// </summary>
        public static String BitIndexString(int bits)
        {
            String retVal = "";
            int expectBits = CountBits(bits);
            // Stops once every set bit has been seen, so no separator follows the last index.
            for (int index = 0, sawBits = 0; index < 32 && sawBits < expectBits; index++)
            {
                if ((bits & 1) == 1)
                {
                    retVal += Misc.Text.Number.Format(index);
                    sawBits++;
                    if (sawBits < expectBits)
                    {
                        retVal += TextHelper.ItemSeparator;
                    }
                }
                bits >>= 1;
            }
            retVal = TextHelper.SurroundWith_Parens(retVal);
            return retVal;
        }

        /// <summary>
        /// Reports messages about overlaps in which the same bit is being assigned to more than one user
        /// </summary>
        /// <param name="msgs">Messages log into which text will be written</param>
        /// <param name="bitSets">User bitMask pairs to be tested for overlap. Device.cs compiled list assumed, but any list will work.</param>
        /// <param name="usersInvolved">Outputs a GenericXIOUsers enum OR'ing together all the users involved in the overlap, or 0 if none</param>
        /// <param name="bitsInvolved">Outputs a mask containing all of the bits involved in the overlap</param>
        internal void ReportOverlap(Recorder msgs, GenericXIOBitSets bitSets, out GenericXIOUsers usersInvolved, out int bitsInvolved)
        {
            msgs.add(MsgType.Error, Selmerix.Localization.Msg.S((StrID)Str.Extended_I_O_bits_are_used_in_two_or_more_places_.Dflt));

            // Walk through all possible error conditions
            byte priorMask = 0;
            bitsInvolved = 0;
            usersInvolved = GenericXIOUsers.None;
            for (int i2 = 0; i2 < bitSets.Count; i2++)
            {
                GenericXIOBitSet bitSet = bitSets.GetBitSet(i2);
                if (bitSet.User != GenericXIOUser.None)
                {
                    if ((bitSet.BitMask & priorMask) != 0)
                    {
                        // The current bitmask overlaps a prior one; report each prior usage it overlaps
                        for (int i1 = 0; i1 < i2; i1++)
                        {
                            GenericXIOBitSet priorBitSet = bitSets.GetBitSet(i1);

                            int overlapMask = priorBitSet.BitMask & bitSet.BitMask;

                            if (overlapMask != 0)
                            {
                                // Converts the enum index to its flag bit, so user 3 becomes 1 <<
                                // 2, which is 0x04.
                                usersInvolved |= (GenericXIOUsers)(1 << ((int)bitSet.User - 1)); // GenericXIOUsers flags are powers of two indexed by GenericXIOUser
                                usersInvolved |= (GenericXIOUsers)(1 << ((int)priorBitSet.User - 1));
                                bitsInvolved |= overlapMask;

                                // Write message that more than one function uses the same bit(s) now:
                                msgs.add(MsgType.Error, 1, Selmerix.Localization.Msg.S((StrID)Str.Bits_R0_are_used_by_R1_and_R2_.Dflt, (Literal)BitIndexString(overlapMask), EnumGUITools.GetDisplayName(bitSet.User), EnumGUITools.GetDisplayName(priorBitSet.User)));
                            }
                        }
                    }
                    // Added to the union only after the comparison, so a set is never compared
                    // with itself.
                    priorMask |= bitSet.BitMask;
                }
            }
        }

        /////////////////////////
        // Setting edit helpers

        /// <summary> Indicates if changes are allowed on this GUI numeric entry page for the specified extended I/O user</summary>
        public BitEditFlags GetBitEditFlags(GenericXIOUser xioUser)
        {
            // Users not listed here get no flags and are neither shown nor editable.
            switch (xioUser)
            {
                case GenericXIOUser.AutoLearning:
                    return BitEditFlags.ChangeableWhenEmLearnEnabled;
                case GenericXIOUser.AlternatePartProcessing:
                    return BitEditFlags.AllowChanges;
                case GenericXIOUser.RemoteProgramSelect:
                case GenericXIOUser.AsynchronousCorrelationInput:
                    return BitEditFlags.Visible;
                case GenericXIOUser.EmergencyStop:
                case GenericXIOUser.HighSpeedDiverterFault:
                case GenericXIOUser.RejectorAirPressureFault:
                    // These are handled differently using the fixed bitmask options; see below in GetFixedBitMask
                    return BitEditFlags.Visible | BitEditFlags.FixedBitMask;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// If the xioUser is 'fixed' to a specific bit in firmware, this will indicate so and return the fixed bitmask
        /// This is used to allow operator to be able to see the fixed bit setting but not change it
        /// </summary>
        /// <param name="xioUser">Which thing are we checking for fixed bitmask?</param>
        /// <returns>0 if not fixed in firmware; otherwise the fixed bitmask</returns>
        public static int GetFixedBitMask(GenericXIOUser xioUser)
        {
            // These values must match the masks used in GetSelectedBits and GetConfiguredBitSets,
            // or the displayed and the sent settings will disagree.
            switch (xioUser)
            {
                case GenericXIOUser.RemoteProgramSelect:
                    // Bit 0 and bit 1
                    return 0x03;
                case GenericXIOUser.AsynchronousCorrelationInput:
                    // All eight bits
                    return 0xFF;
                case GenericXIOUser.EmergencyStop:
                    // Bit 4
                    return 1 << 4;
                case GenericXIOUser.HighSpeedDiverterFault:
                    return 1 << 6;
                case GenericXIOUser.RejectorAirPressureFault:
                    return 1 << 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the index of the single set bit, or -1 when no bits or more than one bit are
        /// set; for example 0x08 gives 3 and 0x0C gives -1.
        /// </summary>
        static private int BitsToPin(int bits)
        {
            int retVal = -1;
            int bitsCount = 0;

            while (bits != 0)
            {
                // The index only advances until the first set bit is seen, which makes it the
                // position of the lowest set bit.
                if (bitsCount == 0)
                {
                    retVal++;
                }
                if ((bits & 1) == 1)
                {
                    bitsCount++;
                }
                bits >>= 1;
            }
            if (bitsCount != 1)
            {
                retVal = -1;
            }
            return retVal;
        }
        static private Selmerix.Localization.MsgF PinToMsg(int pin)
        {
            // A negative pin, as BitsToPin returns for 0 or for several bits, is shown as the
            // unassigned text in parentheses.
            if (pin < 0)
            {
                return Selmerix.Localization.Msg.F((StrID)Str._R0_.Parens, Selmerix.Localization.Msg.F((StrID)Str.Unassigned.ExtendedIOPin));
            }
            return Selmerix.Localization.Msg.F((StrID)Str.R0.Dflt, (ArgBase)pin);
        }
      
        /// <summary>
        /// Determines whether or not the specified extended IO user is allowed to change it's bitmask (and thereby clear defaults).  
        /// Some require user privileges to do so.
        /// </summary>
        /// <param name="xioUser">The type used to change</param>
        /// <param name="newMask">New mask that will be set</param>
        /// <returns>false if not allowed; true otherwise</returns>
        public bool ChangeAllowedForUser(GenericXIOUser xioUser, int newMask)
        {
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();
            if (xioUser == GenericXIOUser.RemoteProgramSelect)
            {
                // Clearing the mask bits to zero forces the default mode
                // This is allowed ONLY if the user has the required permission
                int currMask = GetSelectedBits(xioUser);
                int toMask = newMask;
                // Only a change to an empty mask needs the permission; any other mask, or leaving
                // the mask as it is, is always allowed.
                if ((toMask != currMask) && toMask == 0)
                {
                    bool isAdmin = PermissionsLib.Permissions.Instance().HasPermission(CurrentUser._User, PermissionsLib.Permission.ChangeLicensing);
                    return isAdmin;
                }
            }
            return true;
        }

        /// <summary>
        /// Indicates if there are emergency stop servos in the system
        /// </summary>
        /// <returns>True if there are ESS servos in the system</returns>
        private static bool HasEmergencyStop()
        {
            bool retVal = false;
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();
            int max_num_servos = laneConfiguration.NumberOfServos;
            // The loop is capped by the array length so a servo count larger than the array cannot
            // index past it.
            if (max_num_servos > laneConfiguration.Servo.Length)
            {
                max_num_servos = laneConfiguration.Servo.Length;
            }
            for (int i = 0; i < max_num_servos; i++)
            {
                // If any servo in use has this driver type, the emergency stop input is present.
                retVal |= (laneConfiguration.Servo[i].Driver == ServoDevice.DriverType.SceMcc);
            }
            return retVal;
        }

        /// <summary>
        /// Indicates if there is a high speed diverter that can signal fault via an input
        /// Uses the project configuration data
        /// </summary>
        /// <returns>True if so</returns>
        private static bool HasHighSpeedDiverterFaultSignal()
        {
            return PartTrackerCommandsHelpers.IsHighSpeedDiverterFaultAlarmEnabled();
        }

        /// <summary>
        /// Indicates if there is a rejector air pressure sensor that can signal fault via an input
        /// Uses the project configuration data
        /// </summary>
        /// <returns>True if so</returns>
        private static bool HasRejectorAirPressureFaultSignal()
        {
            return PartTrackerCommandsHelpers.IsRejectorAirPressureFaultAlarmEnabled();
        }

        /// <summary>
        /// Retrieves current setting on GUI for this user
        /// </summary>
        /// <param name="xioUser">Which user to retrieve for</param>
        /// <returns>A bitmask with bits in the range 0x00-0xFF set according to the GUI configured selection</returns>
        public int GetSelectedBits(GenericXIOUser xioUser)
        {
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();
            switch (xioUser)
            {
                case GenericXIOUser.AutoLearning:
                    if (!laneConfiguration.AutoLearnEnabled)
                    {
                        return 0; // This is used when enabling/disabling
                    }
                    // The default value is limited to the masked bits and to the low eight input
                    // bits.
                    return (laneConfiguration.AutoLearnXIODefaultValue & laneConfiguration.AutoLearnXIOMask) & 0xFF;

                case GenericXIOUser.AlternatePartProcessing:
                    if (!laneConfiguration.SkipNextParts)
                    {
                        return 0; // This is used when enabling/disabling
                    }
                    // With a negative pin the shift count is taken modulo 32, so the result here
                    // is not zero; only a pin from 0 to 7 gives a proper one-bit mask.
                    return (1 << (laneConfiguration.SkipNextPartsEIO_Pin)) & 0xFF;

                case GenericXIOUser.RemoteProgramSelect:
                    if (!laneConfiguration.EnableRemotePartProgramSwitching)
                    {
                        return 0; // This is used when setting make active & controller disabling
                    }
                    return 0x03;

                case GenericXIOUser.AsynchronousCorrelationInput:
                    if (laneConfiguration.AsyncCorrelationMode == LaneConfiguration.AsyncCorrelationMode_t.ExtendedIO)
                    {
                        return 0xFF;
                    }
                    return 0;

                case GenericXIOUser.EmergencyStop:
                    if (!HasEmergencyStop())
                    {
                        return 0; // This is used when servo configuration changes
                    }
                    return 1 << 4;

                case GenericXIOUser.HighSpeedDiverterFault:
                    if (!HasHighSpeedDiverterFaultSignal())
                    {
                        return 0; // This is used when servo configuration changes
                    }
                    return 1 << 6;

                case GenericXIOUser.RejectorAirPressureFault:
                    if (!HasRejectorAirPressureFaultSignal())
                    {
                        return 0; // This is used when servo configuration changes
                    }
                    return 1 << 7;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Retrieves mask bits on GUI for this user
        /// </summary>
        /// <param name="xioUser">Which user to retrieve for</param>
        /// <returns>A bitmask with bits in the range 0x00-0xFF set according to the GUI configured value</returns>
        public int GetMaskBits(GenericXIOUser xioUser)
        {
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();
            switch (xioUser)
            {
                case GenericXIOUser.AutoLearning:
                    if (!laneConfiguration.AutoLearnEnabled)
                    {
                        return 0; // This is used when enabling/disabling
                    }
                    // Auto-learn is the only user whose mask differs from its selected bits; all
                    // other users return the same value for both.
                    return laneConfiguration.AutoLearnXIOMask & 0xFF;

                default:
                    return GetSelectedBits(xioUser);
            }
        }

        /// <summary>
        /// Returns the title for the User, typically from compiled resources
        /// </summary>
        public Selmerix.Localization.MsgS GetTitle(GenericXIOUser xioUser)
        {
            switch (xioUser)
            {
                case GenericXIOUser.AutoLearning:
                    return Selmerix.Localization.Msg.S((StrID)Str.Bits_used_to_apply_a_trigger_pattern_.ExtendedIO);

                case GenericXIOUser.RemoteProgramSelect:
                    return Selmerix.Localization.Msg.S((StrID)Str.Either_bit_selects_which_part_program_to_switch_to_.RemoteXIOSwitching);

                case GenericXIOUser.AlternatePartProcessing:
                    return Selmerix.Localization.Msg.S((StrID)Str.Bit_used_to_trigger_alternate_part_processing_.Dflt);

                case GenericXIOUser.EmergencyStop:
                    return Selmerix.Localization.Msg.S((StrID)Str.Bit_used_to_indicate_the_emergency_stop_condition_.Dflt);

                case GenericXIOUser.HighSpeedDiverterFault:
                    // These two titles are passed as literal text rather than resource IDs.
                    return Selmerix.Localization.Msg.S("`Bit used to indicate the diverter has signaled a fault.");

                case GenericXIOUser.RejectorAirPressureFault:
                    return Selmerix.Localization.Msg.S("`Bit used to indicate the rejector air pressure sensor has signaled a fault.");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Locates message that will indicate change to the value bits of this user has occurred (i.e. previous other than value)
        /// </summary>
        public Selmerix.Localization.MsgS GetValueChangeMsg(GenericXIOUser xioUser, int valueBitsBefore, int valueBitsAfter)
        {
            // Skip if fixed value for this user
            if (GetFixedBitMask(xioUser) != 0)
            {
                // There can be no change in this case
                return null;
            }

            // Check for no change first
            if (valueBitsBefore == valueBitsAfter)
            {
                return null;
            }

            Selmerix.Localization.MsgS retVal = null;
            switch (xioUser)
            {
                // Only auto-learn reports changes to its value bits; all other users return null.
                case GenericXIOUser.AutoLearning:
                    retVal = Selmerix.Localization.Msg.S((StrID)Str.Extended_I_O_default_trigger_pattern_for_R0_changed_from_0xR1_to_0xR2_.Dflt,
                        Selmerix.Localization.Msg.F((StrID)Str.Auto_minus_Learn.XIOUser),
                        Selmerix.Localization.Formatted.Number(valueBitsBefore, "X2"),
                        Selmerix.Localization.Formatted.Number(valueBitsAfter, "X2"));
                    break;
                case GenericXIOUser.RemoteProgramSelect:
                    break;
                case GenericXIOUser.AlternatePartProcessing:
                    break;
                case GenericXIOUser.AsynchronousCorrelationInput:
                    break;
                case GenericXIOUser.EmergencyStop:
                    break;
                case GenericXIOUser.HighSpeedDiverterFault:
                    break;
                case GenericXIOUser.RejectorAirPressureFault:
                    break;
                default:
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Locates message that will indicate change to the mask bits of this user has occurred (i.e. previous other than value)
        /// </summary>
        /// <param name="xioUser">Which user the change applies to</param>
        /// <param name="maskBitsBefore">Mask bits before the change</param>
        /// <param name="maskBitsAfter">Mask bits after the change</param>
        /// <returns>The change message, or null if none applies</returns>
        public Selmerix.Localization.MsgS GetMaskChangeMsg(GenericXIOUser xioUser, int maskBitsBefore, int maskBitsAfter)
        {
            // Skip if fixed value for this user
            if (GetFixedBitMask(xioUser) != 0)
            {
                // There can be no change in this case
                return null;
            }

            // Check for no change first
            if (maskBitsBefore == maskBitsAfter)
            {
                return null;
            }

            Selmerix.Localization.MsgS retVal = null;
            switch (xioUser)
            {
                case GenericXIOUser.AutoLearning:
                    retVal = Selmerix.Localization.Msg.S((StrID)Str.Extended_I_O_mask_for_R0_changed_from_0xR1_to_0xR2_.Dflt,
                        Selmerix.Localization.Msg.F((StrID)Str.Auto_minus_Learn.XIOUser),
                        Selmerix.Localization.Formatted.Number(maskBitsBefore, "X2"),
                        Selmerix.Localization.Formatted.Number(maskBitsAfter, "X2"));
                    break;
                case GenericXIOUser.RemoteProgramSelect:
                    break;
                // The pin is shown as a number, or as unassigned when the mask does not hold
                // exactly one bit.
                case GenericXIOUser.AlternatePartProcessing:
                    {
                        int pinBefore = BitsToPin(maskBitsBefore);
                        int pinAfter = BitsToPin(maskBitsAfter);
                        Selmerix.Localization.MsgF msgBefore = PinToMsg(pinBefore);
                        Selmerix.Localization.MsgF msgAfter = PinToMsg(pinAfter);
                        retVal = Selmerix.Localization.Msg.S((StrID)Str.Extended_I_O_pin_for_R0_changed_from_R1_to_R2_.Dflt,
                            Selmerix.Localization.Msg.F((StrID)Str.Alternate_Part_Processing.Dflt),
                            msgBefore,
                            msgAfter);

                    }
                    break;
                case GenericXIOUser.AsynchronousCorrelationInput:
                    break;
                case GenericXIOUser.EmergencyStop:
                    break;
                case GenericXIOUser.HighSpeedDiverterFault:
                    break;
                case GenericXIOUser.RejectorAirPressureFault:
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>Implements the extended IO change for the specified user; call only after overlap has been checked for and corrected if necessary</summary>
        public bool ApplyChanges(GenericXIOUser xioUser, int maskBits, int valueBits)
        {
            // Put all of the settings edit code which uses this user & bitmask here
            bool somethingChanged = false;

            // Fixed-mask users are set by configuration flags elsewhere, so nothing is written for
            // them here.
            if (GetFixedBitMask(xioUser) != 0)
            {
                // There can be no change in this case
                return somethingChanged;
            }

            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();

            switch (xioUser)
            {
                case GenericXIOUser.AutoLearning:
                    // Clears any value bits that fall outside the mask, so mask 0x0F with value
                    // 0x3C stores 0x0C.
                    valueBits &= maskBits; // Normalize, value bits must not exceed mask

                    // The comparison is made before the assignment so the flag reports a real
                    // change only.
                    somethingChanged = (laneConfiguration.AutoLearnXIOMask != maskBits) || (laneConfiguration.AutoLearnXIODefaultValue != valueBits);

                    laneConfiguration.AutoLearnXIOMask = maskBits;
                    laneConfiguration.AutoLearnXIODefaultValue = valueBits;
                    break;

                case GenericXIOUser.AlternatePartProcessing:
                    {
                        // A mask with no bits or several bits stores -1 as the pin.
                        int newPin = BitsToPin(maskBits);
                        somethingChanged = (laneConfiguration.SkipNextPartsEIO_Pin != newPin);
                        laneConfiguration.SkipNextPartsEIO_Pin = newPin;
                    }
                    break;
                case GenericXIOUser.RemoteProgramSelect:
                    break;
                case GenericXIOUser.AsynchronousCorrelationInput:
                    break;
                case GenericXIOUser.EmergencyStop:
                    break;
                case GenericXIOUser.HighSpeedDiverterFault:
                    break;
                case GenericXIOUser.RejectorAirPressureFault:
                    break;
                default:
                    break;
            }
            return somethingChanged;
        }

        /// <summary>
        /// Locates configuration of all known users as assigned by current page setting values, if any
        /// </summary>
        /// <returns>Bitsets, if any are configured, may need CheckForOverlaps to verify valid</returns>
        public GenericXIOBitSets GetConfiguredBitSets()
        {
            // The order here (async, remote select, auto-learn, alternate, then fixed users)
            // decides which user ReportOverlap names as the later one.
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();
            GenericXIOBitSets bitSets = new GenericXIOBitSets();
            int numBitSets = 0;
            if (laneConfiguration.AsyncCorrelationMode == LaneConfiguration.AsyncCorrelationMode_t.ExtendedIO)
            {
                bitSets.SetBitSet(numBitSets++, GenericXIOUser.AsynchronousCorrelationInput, (byte)0xFF);
            }
            if (laneConfiguration.EnableRemotePartProgramSwitching)
            {
                bitSets.SetBitSet(numBitSets++, GenericXIOUser.RemoteProgramSelect, (byte)0x03);
            }
            if (laneConfiguration.AutoLearnEnabled)
            {
                if (laneConfiguration.AutoLearnXIOMask != 0)
                {
                    bitSets.SetBitSet(numBitSets++, GenericXIOUser.AutoLearning, (byte)(laneConfiguration.AutoLearnXIOMask & 0xFF));
                }
            }
            // Both the feature check and the setting must be on before this bit is counted as in
            // use.
            if (laneConfiguration.IsSkipNextNPartsUponEIOsignalEnabled())
            {
                if (laneConfiguration.SkipNextParts)
                {
                    byte oneInMask = (byte)1;
                    int pinNumber = laneConfiguration.SkipNextPartsEIO_Pin;
                    // The pin is used as a shift on a byte, so only pins 0 through 7 keep the bit;
                    // higher pins leave an empty mask.
                    oneInMask <<= pinNumber;
                    bitSets.SetBitSet(numBitSets++, GenericXIOUser.AlternatePartProcessing, oneInMask);

                }
            }
            // Always applicable; always presume a fixed mask value
            if (HasEmergencyStop())
            {
                bitSets.SetBitSet(numBitSets++, GenericXIOUser.EmergencyStop, 1 << 4);
            }
            // Always applicable; always presume a fixed mask value
            if (HasHighSpeedDiverterFaultSignal())
            {
                bitSets.SetBitSet(numBitSets++, GenericXIOUser.HighSpeedDiverterFault, 1 << 6);
            }
            // Always applicable; always presume a fixed mask value
            if (HasRejectorAirPressureFaultSignal())
            {
                bitSets.SetBitSet(numBitSets++, GenericXIOUser.RejectorAirPressureFault, 1 << 7);
            }
            return bitSets;
        }

        /// <summary>
        /// For the user specified, determines which of the rest of the defined user bit masks have not yet been assigned. Can be used for a GUI "Available" bits display
        /// </summary>
        /// <param name="user">Current user; its current settings are ignored (i.e. not subtracted from available), but other users are deducted as 'in use'</param>
        /// <returns>Bits available for use</returns>
        public byte GetAvailableBits(GenericXIOUser user)
        {
            GenericXIOBitSets bitSets = GetConfiguredBitSets();

            byte retVal = 0xFF;

            for (int i = 0; i < bitSets.Count; i++)
            {
                GenericXIOBitSet checkBitSet = bitSets.GetBitSet(i);

                // Skip for this particular user, and skip for values which are 'None'
                if (checkBitSet.User != user && checkBitSet.User != GenericXIOUser.None)
                {
                    // Removes the bits of every other user, so if async correlation takes 0xFF,
                    // nothing is left for anyone else.
                    retVal &= (byte)~checkBitSet.BitMask;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Verifies that collective of bitsets passed have no overlap (more than one user allocated to the same bit) - if so, returns true
        /// </summary>
        /// <param name="bitSets">GenericXIOBitsets to be tested; does not have to be implemented in any particular list (such as the compiled array)</param>
        /// <returns>True if any overlap</returns>
        public bool CheckForOverlaps(GenericXIOBitSets bitSets)
        {
            // Determine how many were configured (valid users)
            int numBitsets = 0;
            for (int i = 0; i < bitSets.Count; i++)
            {
                if (bitSets.GetBitSet(i).User != GenericXIOUser.None)
                {
                    numBitsets++;
                }
            }

            // Check for overlaps
            bool overlapsFound = false;
            // Only the first numBitsets entries are examined, which assumes that sets with a User
            // of None come after all the used ones.
            if (numBitsets > 0)
            {
                byte priorMask = 0;
                for (int i = 0; i < numBitsets; i++)
                {
                    GenericXIOBitSet bitSet = bitSets.GetBitSet(i);

                    // Basic OR scheme
                    if ((bitSet.BitMask & priorMask) != 0)
                    {
                        overlapsFound = true;
                    }

                    priorMask |= bitSet.BitMask;
                }
            }
            return overlapsFound;
        }

        /// <summary>
        /// Configures the current extended IO enabled XIO settings all at once by sending the bitsets again (useful when changing own settings; i.e. not just turning on/off)
        /// </summary>
        public void Configure()
        {
            // Collect bitsets of all settings that have been applied (i.e. the current saved settings)
            GenericXIOBitSets bitSets = GetConfiguredBitSets();

            // Send them; could be an empty list
            PartTrackerCommands.Instance().SetExtendedIOGenericInputBitSets(bitSets);

            // Set the system state; if applicable
            OnlineState onlineState = Program.FormLane.GetOnline();
            // Only the two connected states count as online for the external input state.
            bool systemOnlineState = (onlineState == OnlineState.CheckingOutLaneAndConnected) || (onlineState == OnlineState.ProductionLaneAndConnected);

            PartTrackerCommandsHelpers.SetSystemStateExtIO(systemOnlineState);
        }

    }
}
