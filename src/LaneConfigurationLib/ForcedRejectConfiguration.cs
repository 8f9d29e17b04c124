/*
 * Holds the forced-reject settings for a lane and reads and writes them as XML. A reject mode
 * selects one of four save-state groups: any part, combined machine parts, one of four single
 * machine parts, or inspection sampling. Alongside these sit a rejector index, a
 * reject-at-part-complete flag and a set of unselected sampling IDs. The constructor fills every
 * group with defaults. Save writes one forced_reject element with a nested child element per
 * group. Load walks the reader and hands each group element to its own loader, which consumes up
 * to that group's closing tag so the outer loop resumes after it. Each loop remembers the last
 * element name and applies the next text node to it, so unknown elements are skipped.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Misc.Intellispec;
using Misc.Diagnostics;
using Misc.Exceptions;
using static Misc.Text.Message;
using Misc.Arrays;

namespace LaneConfigurationLib
{
    /// <summary>
    /// Forced rejection configuration.
    /// </summary>
    public class ForcedRejectConfiguration
    {
        /// <summary>
        /// The array size of the machine parts.
        /// </summary>
        public const int MachinePartArraySize = 4;

        // XML labels
        const string m_cfg_XML_ForcedReject = "forced_reject";
        const string m_cfg_XML_SelectedRejector = "selected_rejector";
        const string m_cfg_XML_RejectAtPartComplete = "reject_at_part_complete";
        const string m_cfg_XML_CurrentRejectMode = "current_reject_mode";
        const string m_cfg_XML_AnyPartConfiguration = "any_part";
        const string m_cfg_XML_CombinedMachinePartsConfiguration = "combined_machine_parts";
        const string m_cfg_XML_SingleMachinePartConfiguration = "single_machine_part";
        const string m_cfg_XML_InspectionSamplingConfiguration = "inspection_sampling";
        const string m_cfg_XML_RejectFrequency = "reject_frequency";
        const string m_cfg_XML_RejectFrequencyCount = "reject_frequency_count";
        const string m_cfg_XML_IntervalBetweenPartsChecked = "interval_between_parts_checked";
        const string m_cfg_XML_IntervalBetweenPartsCount = "interval_between_parts_count";
        /// <summary>
        /// The three prefixes ending in an underscore get a machine part index appended, as in
        /// machine_part_value_2, and GetArrayIndexFromXmlStrings strips the prefix again when
        /// loading.
        /// </summary>
        const string m_cfg_XML_MachinePartValue = "machine_part_value_";
        const string m_cfg_XML_UseMachinePartValue = "use_machine_part_value_";
        const string m_cfg_XML_MachinePartNumber = "machine_part_number_";
        const string m_cfg_XML_SingleMachinePartValue = "single_machine_part_values";
        const string m_cfg_XML_SelectedMachinePart = "selected_machine_part";
        const string m_cfg_XML_UnselectedSamplingIDs = "unselected_sampling_ids";
        /// <summary>
        /// Kept as a set, so adding an ID twice has no effect. LoadInspectionSamplingConfiguration
        /// replaces its whole contents, and Save writes it out sorted.
        /// </summary>
        readonly HashSet<int> UnselectedSamplingIDs = new HashSet<int>();

        /// <summary>
        /// Gets or sets the reject mode.
        /// </summary>
        public RejectMode CurrentRejectMode { get; set; }
        /// <summary>
        /// Gets or sets the index of the selected machine part.
        /// </summary>
        public int SelectedMachinePart { get; set; }
        /// <summary>
        ///  Gets or sets save state for any part.
        /// </summary>
        public ForcedRejectSaveState AnyPartSaveState { get; set; }
        /// <summary>
        /// Gets or sets combined machine parts save state.
        /// </summary>
        public ForcedRejectSaveState CombinedMachinePartsSaveState { get; set; }
        /// <summary>
        /// Gets or sets the single machine part save states array.
        /// </summary>
        /// <remarks>
        /// The array size is four (same as MachinePartArraySize).
        /// </remarks>
        public ForcedRejectSaveState[] SingleMachinePartSaveState { get; set; }
        /// <summary>
        /// Gets or sets the inspection sampling save state.
        /// </summary>
        public ForcedRejectSaveState InspectionSamplingSaveState { get; set; }
        /// <summary>
        /// Gets or sets the index of the selected rejector.
        /// </summary>
        public int SelectedRejector { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to reject at part complete.
        /// </summary>
        public bool	RejectAtPartComplete { get; set; }
        /// <summary>
        /// Gets the current state.
        /// </summary>
        public ForcedRejectSaveState CurrentState
        {
            // May be null when the mode is single machine part and SelectedMachinePart is outside
            // 0..3, because GetState returns null there.
            get { return GetState(CurrentRejectMode, SelectedMachinePart); }
        }
        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="ndxMP">The index of the machine part.</param>
        /// <returns>
        /// The forced reject save state.
        /// </returns>
        public ForcedRejectSaveState GetState(RejectMode mode, int ndxMP)
        {
            switch (mode)
            {
                case RejectMode.RM_AnyPart:
                    return AnyPartSaveState;
                case RejectMode.RM_SingleMachinePart:
                    // Out-of-range indexes give null rather than throwing; with four slots, index
                    // 4 or -1 returns null.
                    if (ndxMP < 0 || ndxMP >= SingleMachinePartSaveState.Length)
                        return null;
                    return SingleMachinePartSaveState[ndxMP];
                case RejectMode.RM_CombinedMachineParts:
                    return CombinedMachinePartsSaveState;
                case RejectMode.RM_Sampling:
                    return InspectionSamplingSaveState;
            }
            // Reached by any RejectMode value that has no case above.
            return null;
        }
        /// <summary>
        /// Sets the state of the unselected sampling IDs.
        /// </summary>
        /// <param name="unselect">If set to <c>true</c> then all the
        /// items in IDs are unselected. Otherwise the items are selected.</param>
        /// <param name="ids">The IDs.</param>
        public void SetUnselectedSamplingIDs(bool unselect, params int[] ids)
        {
            // With unselect true the IDs join the set; otherwise each one is removed, and removing
            // an ID that is not present does nothing.
            if (unselect)
            {
                // Add these items to the unselected set.
                UnselectedSamplingIDs.UnionWith(ids);
            }
            else
            {
                // Remove the items from the unselected set.
                for (int i = 0; i < ids.Length; ++i)
                {
                    UnselectedSamplingIDs.Remove(ids[i]);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified sampling ID is unselected.
        /// </summary>
        /// <param name="id">The sampling ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified sampling ID is unselected;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool IsSamplingIDUnselected(int id)
        {
            return UnselectedSamplingIDs.Contains(id);
        }

        /// <summary>
        /// Asks ArrayIO to parse the whole string, from offset 0 to its length, as an int array.
        /// Callers always get a non-null array, which is empty when parsing fails or yields null.
        /// </summary>
        private static int[] ParseIntArray(string s, Recorder msgs)
        {
            int[] array = null;
            if (ArrayIO.tryParse(s, 0, s.Length, typeof(int[]), out object o, out int i, msgs)) 
            {
                // A successful parse that produced no object is treated as an empty list.
                array = o == null ? new int[0] : (int[])o;
            }
            else
            {
                array = new int[0];
            }
            return array;
        }

        /// <summary>
        /// Produces the text that ParseIntArray reads back in LoadInspectionSamplingConfiguration.
        /// </summary>
        private static string Format(int[] array)
        {
            return ArrayIO.format("", array);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForcedRejectConfiguration"/> class.
        /// </summary>
        public ForcedRejectConfiguration()
        {
            // The defaults select the any-part group and machine part 0, so CurrentState is
            // non-null on a fresh instance.
            CurrentRejectMode = RejectMode.RM_AnyPart;
            SelectedMachinePart = 0;

            // Each group is built with four machine part slots. The ForcedRejectSaveState
            // constructor already sets reject-one, count 1 and no interval, and the initializer
            // states these values again and sets the interval to 0.
            AnyPartSaveState = new ForcedRejectSaveState(RejectMode.RM_AnyPart, MachinePartArraySize)
            {
                _RejectFrequency = RejectFrequency.RejectOne,
                _RejectCount = 1,
                _UseIntervalBetweenParts = false,
                _IntervalBetweenParts = 0
            };

            CombinedMachinePartsSaveState = new ForcedRejectSaveState(RejectMode.RM_CombinedMachineParts, MachinePartArraySize)
            {
                _RejectFrequency = RejectFrequency.RejectOne,
                _RejectCount = 1,
                _UseIntervalBetweenParts = false,
                _IntervalBetweenParts = 0
            };
            // Clears the four value and use flags that Save writes as machine_part_value_N and
            // use_machine_part_value_N.
            for (int i = 0; i < MachinePartArraySize; ++i)
            {
                CombinedMachinePartsSaveState._MPValue[i] = "";
                CombinedMachinePartsSaveState._UseMPValue[i] = false;
            }

            // One state per machine part, indexed 0..3 by SelectedMachinePart and by the number in
            // machine_part_number_N. Each state's _SingleMPValues is set to empty, overriding the
            // value from its constructor.
            SingleMachinePartSaveState = new ForcedRejectSaveState[MachinePartArraySize];
            for (int i = 0; i < MachinePartArraySize; ++i)
            {
                SingleMachinePartSaveState[i] = new ForcedRejectSaveState(RejectMode.RM_SingleMachinePart, MachinePartArraySize)
                {
                    _RejectFrequency = RejectFrequency.RejectOne,
                    _RejectCount = 1,
                    _UseIntervalBetweenParts = false,
                    _IntervalBetweenParts = 0,
                    _SingleMPValues = ""
                };
            }

            InspectionSamplingSaveState = new ForcedRejectSaveState(RejectMode.RM_Sampling, MachinePartArraySize)
            {
                _RejectFrequency = RejectFrequency.RejectOne,
                _RejectCount = 1,
                _UseIntervalBetweenParts = false,
                _IntervalBetweenParts = 0
            };
        }
        /// <summary>
        /// Builds the text for ToString. Sampling mode and any other mode without a case fall
        /// through to the mode name followed by [N/A].
        /// </summary>
        private string GetStateInfo(RejectMode mode)
        {
            switch (mode)
            {
                case RejectMode.RM_AnyPart:
                    if (AnyPartSaveState == null)
                        return "(null)";
                    return AnyPartSaveState.ToString();
                case RejectMode.RM_SingleMachinePart:
                    if (SingleMachinePartSaveState != null)
                    {
                        // Checks the same range as GetState, but reports it as text so ToString
                        // never throws on a bad index.
                        if (SelectedMachinePart < 0 || SelectedMachinePart >= SingleMachinePartSaveState.Length)
                            return "(index out of range)";
                        return "[MP" + SelectedMachinePart + "] " + SingleMachinePartSaveState[SelectedMachinePart].ToString();
                    }
                    return "(null)";
                case RejectMode.RM_CombinedMachineParts:
                    if (CombinedMachinePartsSaveState == null)
                        return "(null)";
                    return CombinedMachinePartsSaveState.ToString();
            }
            return mode + "[N/A]";
        }
        /// <summary>
        /// Returns the <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// The string that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string info = GetStateInfo(CurrentRejectMode);
            // For example, rejector 2 in any-part mode gives "Forced Rej: R[2] RM_AnyPart:
            // RejectOne".
            return "Forced Rej: R[" + SelectedRejector + "] " + info;
        }
        /// <summary>
        /// Loads the specified data.
        /// </summary>
        /// <param name="LS_Reader">The forced rejection XML reader.</param>
        /// <param name="msgs">The message recorder.</param>
        /// <returns><c>true</c> if the method succeeds; otherwise <c>false</c>.</returns>
        public bool Load(XmlTextReader LS_Reader, Recorder msgs)
        {
            // Reads until the closing forced_reject tag or the end of the stream, whichever comes
            // first.
            try
            {
                // Holds the name of the last element started. A text node is applied to whichever
                // element it names, so an empty element produces no text node and leaves its
                // property unchanged.
                string s = "";
                while (LS_Reader.Read())
                {
                    XmlNodeType nType = LS_Reader.NodeType;
                    switch (nType)
                    {
                        case XmlNodeType.Element:
                            // After a group loader returns, s still holds the group's name. That
                            // name matches no text case, so it is harmless.
                            s = LS_Reader.Name;
                            switch (s)
                            {
                                case m_cfg_XML_AnyPartConfiguration:
                                    // The loaders' return values are ignored. If one stops early
                                    // on an exception, this loop carries on from the reader's
                                    // current position and skips the rest of that group's fields,
                                    // because their names match none of the cases here.
                                    LoadAnyPartConfiguration(LS_Reader);
                                    break;
                                case m_cfg_XML_CombinedMachinePartsConfiguration:
                                    LoadCombinedMachinePartsConfiguration(LS_Reader);
                                    break;
                                case m_cfg_XML_SingleMachinePartConfiguration:
                                    LoadSingleMachinePartConfiguration(LS_Reader);
                                    break;
                                case m_cfg_XML_InspectionSamplingConfiguration:
                                    LoadInspectionSamplingConfiguration(LS_Reader, msgs);
                                    break;
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (s)
                            {
                                case m_cfg_XML_SelectedRejector:
                                    // Text that is not an integer leaves the previous
                                    // SelectedRejector in place.
                                    if (int.TryParse(LS_Reader.Value, out int sel))
                                        SelectedRejector = sel;
                                    break;
                                case m_cfg_XML_RejectAtPartComplete:
                                    if (bool.TryParse(LS_Reader.Value, out bool rapc))
                                        RejectAtPartComplete = rapc;
                                    break;
                                case m_cfg_XML_CurrentRejectMode:
                                    // Enum.Parse throws on a name that is not a RejectMode member,
                                    // and that case falls back to any-part mode.
                                    try
                                    {
                                        CurrentRejectMode = (RejectMode)(Enum.Parse(typeof(RejectMode),
                                            LS_Reader.Value));
                                    }
                                    catch (Exception)
                                    {
                                        CurrentRejectMode = RejectMode.RM_AnyPart;
                                    }
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Returns with the reader on the closing tag, so a caller reading the
                            // surrounding document continues after it.
                            if (LS_Reader.Name == m_cfg_XML_ForcedReject)
                                return true;
                            break;
                    }
                }
                // Running out of input before the closing tag still counts as success.
                return true;
            }
            catch (Exception e)
            {
                // When the handler returns true the exception is rethrown with its original stack;
                // otherwise the failure is reported as false.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return false;
        }

        /// <summary>
        ///  Loads the Any Part Configuration
        /// </summary>
        public bool LoadAnyPartConfiguration(XmlTextReader LS_Reader)
        {
            // Expects the reader to be on the any_part start element and reads its children up to
            // the matching end tag.
            try
            {
                string s = "";
                while (LS_Reader.Read())
                {
                    XmlNodeType nType = LS_Reader.NodeType;
                    switch (nType)
                    {
                        case XmlNodeType.Element:
                            s = LS_Reader.Name;
                            break;
                        case XmlNodeType.Text:
                            switch (s)
                            {
                                case m_cfg_XML_RejectFrequency:
                                    // An unknown frequency name throws here, so the group's
                                    // remaining fields are not read and the method returns false
                                    // unless the handler rethrows.
                                    AnyPartSaveState._RejectFrequency = (RejectFrequency)Enum.Parse(typeof(RejectFrequency), LS_Reader.Value);
                                    break;
                                case m_cfg_XML_RejectFrequencyCount:
                                    int n = 0;
                                    // int.TryParse sets n to 0 on failure, so unreadable text
                                    // stores 0 rather than keeping the old count.
                                    int.TryParse(LS_Reader.Value, out n);
                                    AnyPartSaveState._RejectCount = n;
                                    break;
                                case m_cfg_XML_IntervalBetweenPartsChecked:
                                    bool b = false;
                                    bool.TryParse(LS_Reader.Value, out b);
                                    AnyPartSaveState._UseIntervalBetweenParts = b;
                                    break;
                                case m_cfg_XML_IntervalBetweenPartsCount:
                                    int m = 0;
                                    int.TryParse(LS_Reader.Value, out m);
                                    AnyPartSaveState._IntervalBetweenParts = m;
                                    break;

                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (LS_Reader.Name == m_cfg_XML_AnyPartConfiguration)
                                return true;
                            break;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return false;
        }

        /// <summary>
        /// Loads the Combined Machine Part Configuration
        /// </summary>
        public bool LoadCombinedMachinePartsConfiguration(XmlTextReader LS_Reader)
        {
            try
            {
                string s = "";
                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            s = LS_Reader.Name;
                            break;

                        case XmlNodeType.Text:
                            // Indexed names are matched by prefix before the fixed names. No
                            // prefix is the start of the other, so the order of the two checks
                            // does not matter.
                            if (s.StartsWith(m_cfg_XML_MachinePartValue))
                            {
                                // For example, machine_part_value_2 gives slot 2. An index of 4 or
                                // more, or a non-numeric suffix, maps to slot 0.
                                int ndxMP = GetArrayIndexFromXmlStrings(s, m_cfg_XML_MachinePartValue, MachinePartArraySize);
                                // An empty value element produces no text node, so the slot keeps
                                // its earlier contents.
                                CombinedMachinePartsSaveState._MPValue[ndxMP] = LS_Reader.Value;
                            }
                            else if (s.StartsWith(m_cfg_XML_UseMachinePartValue))
                            {
                                int ndxMP = GetArrayIndexFromXmlStrings(s, m_cfg_XML_UseMachinePartValue, MachinePartArraySize);
                                bool b = false;
                                // A flag that fails to parse is stored as false.
                                bool.TryParse(LS_Reader.Value, out b);
                                CombinedMachinePartsSaveState._UseMPValue[ndxMP] = b;
                            }
                            else
                            {
                                switch (s)
                                {
                                    case m_cfg_XML_RejectFrequency:
                                        // Enum.Parse throws on an unknown name and ends this
                                        // group's load through the catch below.
                                        CombinedMachinePartsSaveState._RejectFrequency = (RejectFrequency)Enum.Parse(typeof(RejectFrequency), LS_Reader.Value);
                                        break;
                                    case m_cfg_XML_RejectFrequencyCount:
                                        int n = 0;
                                        int.TryParse(LS_Reader.Value, out n);
                                        CombinedMachinePartsSaveState._RejectCount = n;
                                        break;
                                    case m_cfg_XML_IntervalBetweenPartsChecked:
                                        bool b = false;
                                        bool.TryParse(LS_Reader.Value, out b);
                                        CombinedMachinePartsSaveState._UseIntervalBetweenParts = b;
                                        break;
                                    case m_cfg_XML_IntervalBetweenPartsCount:
                                        int m = 0;
                                        int.TryParse(LS_Reader.Value, out m);
                                        CombinedMachinePartsSaveState._IntervalBetweenParts = m;
                                        break;
                                }
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (LS_Reader.Name == m_cfg_XML_CombinedMachinePartsConfiguration)
                                return true;
                            break;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return false;
        }

        /// <summary>
        /// Loads the Single Machine Part Configuration
        /// </summary>
        /// <remarks>
        /// NOTE: There's no try/catch here.
        /// </remarks>
        public bool LoadSingleMachinePartConfiguration(XmlTextReader LS_Reader)
        {
            // This loader has no try/catch, so any exception, such as an unknown frequency name in
            // Enum.Parse, goes up to Load's handler and ends the whole Load.
            string s = "";
            // Fields that appear before any machine_part_number_N element are written to slot 0.
            int ndxMP = 0;
            
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        s = LS_Reader.Name;
                        // Each machine_part_number_N start tag redirects the following fields to
                        // slot N. For example, machine_part_number_3 selects slot 3, and
                        // machine_part_number_9 falls back to 0.
                        if (s.StartsWith(m_cfg_XML_MachinePartNumber))
                        {
                            ndxMP = GetArrayIndexFromXmlStrings(s,
                                m_cfg_XML_MachinePartNumber,
                                MachinePartArraySize);
                        }
                        break;

                    case XmlNodeType.Text:
                        switch (s)
                        {
                            case m_cfg_XML_SelectedMachinePart:
                                int n = 0;
                                int.TryParse(LS_Reader.Value, out n);
                                // Stored without a range check. GetState and GetStateInfo deal
                                // with values outside 0..3 when the index is later used.
                                SelectedMachinePart = n;
                                break;
                            case m_cfg_XML_RejectFrequency:
                                SingleMachinePartSaveState[ndxMP]._RejectFrequency = 
                                    (RejectFrequency)Enum.Parse(typeof(RejectFrequency),
                                    LS_Reader.Value);
                                break;
                            case m_cfg_XML_RejectFrequencyCount:
                                int m = 0;
                                int.TryParse(LS_Reader.Value, out m);
                                SingleMachinePartSaveState[ndxMP]._RejectCount = m;
                                break;
                            case m_cfg_XML_IntervalBetweenPartsChecked:
                                bool b1 = false;
                                bool.TryParse(LS_Reader.Value, out b1);
                                SingleMachinePartSaveState[ndxMP]._UseIntervalBetweenParts = b1;
                                break;
                            case m_cfg_XML_IntervalBetweenPartsCount:
                                int i = 0;
                                int.TryParse(LS_Reader.Value, out i);
                                SingleMachinePartSaveState[ndxMP]._IntervalBetweenParts = i;
                                break;
                            case m_cfg_XML_SingleMachinePartValue:
                                // The text is stored as it is, with no parsing.
                                SingleMachinePartSaveState[ndxMP]._SingleMPValues = LS_Reader.Value;
                                break;
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (LS_Reader.Name == m_cfg_XML_SingleMachinePartConfiguration)
                            return true;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the Inspection Sampling Configuration
        /// </summary>
        public bool LoadInspectionSamplingConfiguration(XmlTextReader LS_Reader, Recorder msgs)
        {
            try
            {
                string s = "";

                // Reads the children of inspection_sampling up to its end tag.
                while (LS_Reader.Read())
                {
                    XmlNodeType nType = LS_Reader.NodeType;
                    switch (nType)
                    {
                        case XmlNodeType.Element:
                            s = LS_Reader.Name;
                            break;
                        case XmlNodeType.Text:
                            switch (s)
                            {
                                case m_cfg_XML_RejectFrequency:
                                    InspectionSamplingSaveState._RejectFrequency = (RejectFrequency)Enum.Parse(typeof(RejectFrequency), LS_Reader.Value);
                                    break;
                                case m_cfg_XML_RejectFrequencyCount:
                                    int.TryParse(LS_Reader.Value, out int rfc1);
                                    InspectionSamplingSaveState._RejectCount = rfc1;
                                    break;
                                case m_cfg_XML_IntervalBetweenPartsChecked:
                                    bool.TryParse(LS_Reader.Value, out bool b);
                                    InspectionSamplingSaveState._UseIntervalBetweenParts = b;
                                    break;
                                case m_cfg_XML_IntervalBetweenPartsCount:
                                    int.TryParse(LS_Reader.Value, out int rfc2);
                                    InspectionSamplingSaveState._IntervalBetweenParts = rfc2;
                                    break;
                                case m_cfg_XML_UnselectedSamplingIDs:
                                    // Text that cannot be parsed gives an empty array, which
                                    // clears the set.
                                    int[] ids = ParseIntArray(LS_Reader.Value, msgs);
                                    // The set is replaced rather than merged, so IDs left over
                                    // from before the load do not survive. An empty element gives
                                    // no text node and leaves the set as it was.
                                    UnselectedSamplingIDs.Clear();
                                    UnselectedSamplingIDs.UnionWith(ids);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (LS_Reader.Name == m_cfg_XML_InspectionSamplingConfiguration)
                                return true;
                            break;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return false;
        }

        /// <summary>
        /// Saves the specified data.
        /// </summary>
        /// <param name="LS_Writer">The forced rejection XML writer.</param>
        /// <returns><c>true</c> if the method succeeds; otherwise <c>false</c>.</returns>
        public bool Save(XmlTextWriter LS_Writer)
        {
            try
            {
                // The nesting written here is what Load and the group loaders expect. Each group's
                // children are read by name, so the order of sibling elements does not matter to
                // them.
                LS_Writer.WriteStartElement(m_cfg_XML_ForcedReject);
                    // The three top-level values use their ToString forms, which Load reads back
                    // with int.TryParse, bool.TryParse and Enum.Parse.
                    LS_Writer.WriteElementString(m_cfg_XML_SelectedRejector, SelectedRejector.ToString());
                    LS_Writer.WriteElementString(m_cfg_XML_RejectAtPartComplete, RejectAtPartComplete.ToString());
                    LS_Writer.WriteElementString(m_cfg_XML_CurrentRejectMode, CurrentRejectMode.ToString());

                    LS_Writer.WriteStartElement(m_cfg_XML_AnyPartConfiguration);
                        LS_Writer.WriteElementString(m_cfg_XML_RejectFrequency, AnyPartSaveState._RejectFrequency.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_RejectFrequencyCount, AnyPartSaveState._RejectCount.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsChecked, AnyPartSaveState._UseIntervalBetweenParts.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsCount, AnyPartSaveState._IntervalBetweenParts.ToString());
                    LS_Writer.WriteEndElement();

                    LS_Writer.WriteStartElement(m_cfg_XML_CombinedMachinePartsConfiguration);
                        LS_Writer.WriteElementString(m_cfg_XML_RejectFrequency, CombinedMachinePartsSaveState._RejectFrequency.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_RejectFrequencyCount, CombinedMachinePartsSaveState._RejectCount.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsChecked, CombinedMachinePartsSaveState._UseIntervalBetweenParts.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsCount, CombinedMachinePartsSaveState._IntervalBetweenParts.ToString());
                        for (int i = 0; i < MachinePartArraySize; ++i)
                            LS_Writer.WriteElementString(m_cfg_XML_MachinePartValue + i.ToString(), CombinedMachinePartsSaveState._MPValue[i]);
                        for (int i = 0; i < MachinePartArraySize; ++i)
                            LS_Writer.WriteElementString(m_cfg_XML_UseMachinePartValue + i.ToString(), CombinedMachinePartsSaveState._UseMPValue[i].ToString());
                    LS_Writer.WriteEndElement();

                    LS_Writer.WriteStartElement(m_cfg_XML_SingleMachinePartConfiguration);
                        // The selected machine part is saved inside single_machine_part, which is
                        // why LoadSingleMachinePartConfiguration reads it back.
                        LS_Writer.WriteElementString(m_cfg_XML_SelectedMachinePart, SelectedMachinePart.ToString());
                        for (int i = 0; i < MachinePartArraySize; ++i)
                        {
                            // Wraps each part's fields in machine_part_number_N, so the loader
                            // knows which slot they belong to.
                            LS_Writer.WriteStartElement(m_cfg_XML_MachinePartNumber + i.ToString());
                                LS_Writer.WriteElementString(m_cfg_XML_RejectFrequency, SingleMachinePartSaveState[i]._RejectFrequency.ToString());
                                LS_Writer.WriteElementString(m_cfg_XML_RejectFrequencyCount, SingleMachinePartSaveState[i]._RejectCount.ToString());
                                LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsChecked, SingleMachinePartSaveState[i]._UseIntervalBetweenParts.ToString());
                                LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsCount, SingleMachinePartSaveState[i]._IntervalBetweenParts.ToString());
                                LS_Writer.WriteElementString(m_cfg_XML_SingleMachinePartValue, SingleMachinePartSaveState[i]._SingleMPValues.ToString());
                            LS_Writer.WriteEndElement();
                        }
                    LS_Writer.WriteEndElement();

                    LS_Writer.WriteStartElement(m_cfg_XML_InspectionSamplingConfiguration);
                        LS_Writer.WriteElementString(m_cfg_XML_RejectFrequency, InspectionSamplingSaveState._RejectFrequency.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_RejectFrequencyCount, InspectionSamplingSaveState._RejectCount.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsChecked, InspectionSamplingSaveState._UseIntervalBetweenParts.ToString());
                        LS_Writer.WriteElementString(m_cfg_XML_IntervalBetweenPartsCount, InspectionSamplingSaveState._IntervalBetweenParts.ToString());
                        // Write out the unselected IDs in sorted order.
                        List<int> ids = new List<int>(UnselectedSamplingIDs);
                        // Sorting gives the same output for the same set, whatever order the hash
                        // set enumerates in.
                        ids.Sort();
                        string selIDs = Format(ids.ToArray());
                        LS_Writer.WriteElementString(m_cfg_XML_UnselectedSamplingIDs, selIDs);
                    LS_Writer.WriteEndElement();

                // Closes forced_reject, the end tag that Load stops on.
                LS_Writer.WriteEndElement();

                return true;
            }
            catch (Exception e)
            {
                // Handled the same way as in Load: rethrown when the handler returns true,
                // otherwise reported as false.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return false;
        }

        /// <summary>
        /// Gets a slot index from an element name by removing the known prefix and parsing what
        /// remains. For example, machine_part_value_2 with prefix machine_part_value_ and length 4
        /// gives 2. A suffix that does not parse gives 0, because int.TryParse zeroes its output,
        /// and a value of arrayLength or more is also mapped to 0.
        /// </summary>
        private static int GetArrayIndexFromXmlStrings(string xmlWithNumber,
            string xmlWithoutNumber, int arrayLength)
        {
            // The suffix length is the difference in lengths, because the caller has already
            // checked that the name starts with the prefix.
            int nndx = xmlWithNumber.Length - xmlWithoutNumber.Length;
            string cs = xmlWithNumber.Substring(xmlWithoutNumber.Length, nndx);
            int nn = 0;
            int.TryParse(cs, out nn);
            if (nn >= arrayLength)
                nn = 0;
            return nn;
        }
    }

}
