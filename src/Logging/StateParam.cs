/*
 * Defines the log's state-change records for four kinds of state: the logged-in user, online or
 * offline, alarms keyed by kind and camera, and the part program. Each type writes its value with
 * writeChangeXml as the inner content of the val element, and can be rebuilt from a record.
 * ISpecVStateReader parses a record into its what and val nodes with getWhatNode and getValueNode,
 * dispatches on the name in the first n leaf, and lets each type's CreateFromChangeXml fill a
 * fresh instance through a static template of LeafParser callbacks. AlarmState and OnLineState
 * also build localized display names in their static constructors and rebuild them when
 * ResStr.TemporaryIDsChanged fires. ISpecVTracker supplies the starting set of states.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Selmerix.Localization;
using Str = Selmerix.Localization.Str;
using Xml = WelsaRia.SingleLineXml.Xml;
using Element = WelsaRia.SingleLineXml.Xml.Element;
using Node = WelsaRia.SingleLineXml.Xml.Element.Node;
using Leaf = WelsaRia.SingleLineXml.Xml.Element.Leaf;
using LeafParser = WelsaRia.SingleLineXml.Xml.Element.LeafParser;

namespace Logging
{
    /// <summary>
    /// Allows creation of any type that implements Log.IStateParam
    /// </summary>
    /// <remarks>
    /// Defines the XML format used for writing a change in state.
    /// Also provides methods for automatically parsing state change XML.
    /// </remarks>
    public static class StateParam 
    {
        /// <summary>
        /// Element name of the value part of a record; each type's value template is rooted at a
        /// node with this name. WhatName names the what part that AlarmState's template matches.
        /// </summary>
        private const string WhatName = "what";
        private const string ValueName = "val";

        /// <summary>
        /// returns null if content has no problem, otherwise returns string full of error.
        /// </summary>
        private static string checkQuotes(string content)
        {
            // Needs at least two characters so the opening and closing quotes are distinct
            // characters. A lone quote character fails. A bare pair of quotes passes, and the
            // callers then store an empty name.
            if (content.Length < 2 || content[0] != '"'
                || content[content.Length - 1] != '"')
            {
                return string.Format("Expected double quoted string, found '{0}'", content);
            }

            return null;
        }

        #region UserState factory creation methods
        /// <summary>
        /// Normalizes the name before building the state. Surrounding whitespace is trimmed, and a
        /// null or blank name becomes null, which the UserState constructor turns into the
        /// unauthorized marker. For example, "  op1 " gives op1, and "   " gives unauthorized.
        /// </summary>
        public static UserState User(string newValue)
        {
            if (newValue != null)
            {
                newValue = newValue.Trim();
                if (newValue.Length == 0)
                {
                    newValue = null;
                }
            }

            return new UserState(newValue);
        }
        #endregion

        #region OnLineState factory creation methods
        public static OnLineState OnLine(bool newValue)
        {
            return new OnLineState(newValue);
        }
        #endregion

        #region AlarmState factory creation methods
        /// <summary>
        /// Creates an alarm state for the given camera.
        /// </summary>
        public static AlarmState Alarm(AlarmState.Kind alarmType, int cameraID, AlarmState.State newValue)
        {
            return new AlarmState(alarmType, cameraID, newValue);
        }
        /// <summary>
        /// Camera-less overload. The camera ID -1 makes getUserMessage pick the message variants
        /// that mention no camera, because it tests cameraID &lt; 0.
        /// </summary>
        public static AlarmState Alarm(AlarmState.Kind alarmType, AlarmState.State newValue)
        {
            return new AlarmState(alarmType, -1, newValue);
        }
        #endregion

        #region PartProgramState factory creation methods
        /// <summary>
        /// Builds a part program state that carries newValue as the program name.
        /// </summary>
        public static PartProgramState PartProgram(string newValue, int id)
        {
            return new PartProgramState(newValue);
        }
        #endregion

        #region file format
        /// <summary>
        /// Reads the first child of a change record as the what node and returns it. The name out
        /// parameter is set to the content of that node's first child, which must be a leaf called
        /// n. On any failure it returns null, sets err and leaves name null. The caller must make
        /// sure the root has at least one child.
        /// </summary>
        private static Node getWhatNode(Node rootNode, out string name, out string err)
        {
            name = null;

            // A leaf in the first position is rejected here, before anything reads its children.
            Node defChanged = rootNode.Children[0] as Node;
            err = null;
            if (defChanged == null)
            {
                err = string.Format("Element '{0}' must be a node", rootNode.Children[0].Name);
                return null;
            }

            const int requiredChildren = 1;
            if (defChanged.Children.Count < requiredChildren)
            {
                err = string.Format("Element '{0}' must have at least one child", defChanged.info());
                return null;
            }

            // Only the first child's name is checked here. Any further children, such as the kind
            // and camera leaves of an alarm record, are left to the type's own what template.
            if (defChanged.Children[0].Name != "n")
            {
                err = string.Format("Expected name '{0}' for '{1}'.",
                    "n", defChanged.info());
                return null;
            }

            // The name check comes before the leaf check, so an n child that is itself a node is
            // reported as not being a leaf.
            Leaf varName = defChanged.Children[0] as Leaf;
            if (varName == null)
            {
                err = string.Format("Expected '{0}' to be a leaf.", defChanged.Children[0].info());
                return null;
            }

            name = varName.Content;

            return defChanged;
        }
        /// <summary>
        /// Returns the second child of the record as the val node, or returns null with err set
        /// when that child is a leaf. It requires at least two children, which ISpecVStateReader
        /// checks before calling it.
        /// </summary>
        private static Node getValueNode(Node rootNode, out string err)
        {
            err = null;

            Node defVal = rootNode.Children[1] as Node;
            if (defVal == null)
            {
                err = string.Format("Element '{0}' must be a node", rootNode.Children[1].Name);
                return null;
            }

            return defVal;
        }
        #endregion
        
        /// <summary>
        /// Logged-in user state. After construction the user ID is never null, because null maps to
        /// the unauthorized marker. Records store the ID in double quotes inside a Name element.
        /// </summary>
        public class UserState : Log.IStateParam
        {
            string m_userID;

            private UserState()
                : this(null)
            {
            }

            public UserState(string newValue)
            {
                m_userID = newValue == null ? unauthorized : newValue;
            }

            /// <summary>
            /// Leaf callback for the Name element. It rejects content not wrapped in double quotes
            /// and otherwise stores the text between them, so a quoted op1 becomes op1. The owner
            /// argument is the instance passed to Xml.assignElements.
            /// </summary>
            private static string ProcessStateLeaf(string content, object owner)
            {
                UserState userState = (UserState)owner;
                string err = StateParam.checkQuotes(content);
                if (err != null)
                {
                    return err;
                }

                userState.m_userID = content.Substring(1, content.Length - 2);
                return null;
            }

            public static UserState GetInitialState()
            {
                return new UserState();
            }

            private static readonly string unauthorized = "unauthorized";
            public string _CurrentUserName { get { return m_userID; } }
            /// <summary>
            /// True only for a non-empty ID other than the unauthorized marker. Both the initial
            /// state and a record with an empty quoted name therefore read as logged out.
            /// </summary>
            public bool _IsLoggedIn { 
                get {
                    return !string.IsNullOrEmpty(_CurrentUserName) 
                        && _CurrentUserName != unauthorized;
                } 
            }

            public static string Name { 
                get {
                    return "User";
                }
            }

            string Log.IStateParam.Name { 
                get {
                    return Name;
                }
            }

            /// <summary>
            /// Returns null. AlarmState is the only type here that supplies a sub-name, namely its
            /// kind and camera ID.
            /// </summary>
            public System.Collections.Generic.IList<string> SubName {
                get {
                    return null;
                }
            }

            public static string ColumnKey
            {
                get {
                    return "User";
                }
            }

            /// <summary>
            /// Template for the val node, built once by the static constructor. It holds a single
            /// Name leaf handled by ProcessStateLeaf.
            /// </summary>
            private static Node s_valueTemplate;
                        
            private static void InitXmlTemplate()
            {
                var varList = new List<Element>();
                varList.Add(new LeafParser("Name", new LeafParser.SetObjectFromLeaf(ProcessStateLeaf)));
                s_valueTemplate = new Node(StateParam.ValueName, varList);

            }

            static UserState()
            {
                InitXmlTemplate();
            }

            /// <summary>
            /// Writes the value part as a Name element with the trimmed ID in double quotes, which
            /// is the form ProcessStateLeaf reads back.
            /// </summary>
            public void writeChangeXml(StringBuilder sb)
            {
                sb.Append("<Name>\"")
                    .Append(m_userID.Trim())
                    .Append("\"</Name>");
            }

            /// <summary>
            /// Both null and the unauthorized marker produce the logged-out message. Any other ID
            /// is inserted into the logged-in message.
            /// </summary>
            public MsgS getUserMessage()
            {
                if (m_userID == null || m_userID == unauthorized)
                {
                    return Msg.S(Str.User_has_logged_out_.Dflt);
                }
                return Msg.S(Str.User_R0_has_logged_in_.Dflt, (Selmerix.Localization.Name)m_userID);
            }

            public MsgS getUndefinedMessage()
            {
                return Msg.S(Str.Cannot_determine_the_logged_minus_in_user_.Dflt);
            }

            /// <summary>
            /// Ignores the what node, since a user record has no keys beyond its name. It parses
            /// into a scratch instance, then passes the parsed ID through the public constructor,
            /// so a null ID would again become the unauthorized marker. On failure it returns null
            /// with err set by Xml.assignElements.
            /// </summary>
            public static Log.IStateParam CreateFromChangeXml(
                Node whatRoot_ignored,
                Node valueRoot,
                out string err)
            {
                UserState newState = new UserState();

                err = Xml.assignElements(newState, s_valueTemplate, valueRoot);
                if (err != null)
                {
                    return null;
                }

                return new UserState(newState.m_userID);
            }
        }

        /// <summary>
        /// Alarm state for one alarm kind and camera, where camera ID -1 marks an alarm not tied to
        /// a camera. The kind and camera are read from the what part of a record. Only the state is
        /// written to and read from the val part.
        /// </summary>
        public class AlarmState : Log.IStateParam
        {
            /// <summary>
            /// The integer values index the localized name table, so they must stay contiguous from
            /// zero. Records name kinds by text, so renaming a member stops records written with
            /// the old name from parsing.
            /// </summary>
            public enum Kind
            {
                Generic,
                SensorMissedPart,
                SensorMissedResult,
                SensorConsecutiveDefects,
                LanePercentDefects,
                SensorPercentDefects,
                LaneExcessiveDefects,
                SensorExcessiveDefects,
                LaneExcessiveWarnings,
                SensorExcessiveWarnings,
                OffLine,
                MissedReject,
                OverTemperature,
                UPS_ExternalPowerLost,
                UPS_BatteryLow,
                ChuteFull, 
                BlowMolderDoor,
                PowerStatus,
                PartsBypassRejectCounterReached,
                /// <summary>
                /// Reject Confirm Sensor Blocked
                /// </summary>
                BlockedRejectConfirm
            };
            /// <summary>
            /// Also used as an index into the state name table, and written to records by member
            /// name.
            /// </summary>
            public enum State
            {
                Cleared,
                Raised,
                Acknowledged
            };

            /// <summary>
            /// Linear scan that returns true if any listed ID equals this alarm's camera ID; an
            /// empty sequence gives false. The two overloads below do the same for kinds and
            /// states.
            /// </summary>
            private bool IsAnyOf(IEnumerable<int> cameraIDs)
            {
                foreach (var camID in cameraIDs)
                {
                    if (camID == cameraID) return true;
                }
                return false;
            }
            private bool IsAnyOf(IEnumerable<AlarmState.Kind> alarmKinds)
            {
                foreach (var kind in alarmKinds)
                {
                    if (this.alarmType == kind) return true;
                }
                return false;
            }
            private bool IsAnyOf(IEnumerable<AlarmState.State> alarmStates)
            {
                foreach (var thisState in alarmStates )
                {
                    if (thisState == this.state) return true;
                }
                return false;
            }
                        
            /// <summary>
            /// Set by the public constructor or, for a parsed record, by the leaf callbacks. The
            /// private constructor leaves them at Generic, 0 and Cleared.
            /// </summary>
            Kind alarmType;
            int cameraID;
            State state;
            /// <summary>
            /// Localized display names, indexed by the integer value of Kind and of State. The
            /// static constructor builds them, and they are replaced with new arrays whenever
            /// localization IDs change.
            /// </summary>
            private static Selmerix.Localization.MsgF[] s_kindNames;
            private static MsgF[] KindNames { get { return s_kindNames; } }
            
            private static MsgF[] s_stateNames;
            private static MsgF[] StateNames { get { return s_stateNames; } }
            
            public Kind _AlarmType { get { return this.alarmType; } }
            public int _CameraID { get { return this.cameraID; } }
            public State _State { get { return this.state; } }

            private static Node s_whatTemplate;
            private static Node s_valueTemplate;

            /// <summary>
            /// Parses the kind by member name, case-sensitively, as Enum.Parse does by default. An
            /// unknown name throws ArgumentException, which becomes the returned error text.
            /// Enum.Parse also accepts numeric text, so "3" yields SensorConsecutiveDefects.
            /// </summary>
            private static string ProcessKindLeaf(string content, object owner)
            {
                Kind parsedType;
                try
                {
                    parsedType = (Kind)Enum.Parse(typeof(Kind), content);
                }
                catch (ArgumentException)
                {
                    return string.Format(
                        "Unable to parse '{0}' as an item of enumeration {1}", 
                        content, typeof(Kind).FullName);
                }
                AlarmState alarmState = (AlarmState)owner;
                alarmState.alarmType = parsedType;
                return null;
            }

            /// <summary>
            /// The camera ID must parse as Int32. Negative values such as -1 are accepted and mark
            /// a camera-less alarm.
            /// </summary>
            private static string ProcessCameraLeaf(string content, object owner)
            {
                int newID;
                if (!Int32.TryParse(content, out newID))
                {
                    return string.Format("Unable to parse '{0}' as a camera id", content);
                }
                AlarmState alarmState = (AlarmState)owner;
                alarmState.cameraID = newID;
                return null;
            }

            /// <summary>
            /// Same as ProcessKindLeaf but for State, and it catches any exception from Enum.Parse.
            /// For example, Raised parses and raised does not.
            /// </summary>
            private static string ProcessStateLeaf(string content, object owner)
            {
                State parsedType;
                try
                {
                    parsedType = (State)Enum.Parse(typeof(State), content);
                }
                catch (Exception)
                {
                    return string.Format(
                        "Unable to parse '{0}' as type '{1}'.",
                        content, typeof(State).FullName);
                }
                AlarmState alarmState = (AlarmState)owner;
                alarmState.state = parsedType;
                return null;
            }

            /// <summary>
            /// Builds both templates. The what list starts with a null entry that lines up with the
            /// first n child, which holds the state name already read by getWhatNode. The kind and
            /// camera parsers therefore take the second and third n children, as in a what node
            /// whose n values are Alarm, ChuteFull and 2.
            /// </summary>
            private static void InitTemplates()
            {
                var whatList = new List<Element>();
                whatList.Add(null);
                whatList.AddRange(new Element[] {
                    new LeafParser("n", new LeafParser.SetObjectFromLeaf(ProcessKindLeaf)),
                    
                    new LeafParser("n", new LeafParser.SetObjectFromLeaf(ProcessCameraLeaf))
        });
                s_whatTemplate = new Node(WhatName, whatList);

                var varList = new List<Element>();
                varList.Add(new LeafParser("State", new LeafParser.SetObjectFromLeaf(ProcessStateLeaf)));
                s_valueTemplate = new Node(StateParam.ValueName, varList);

            }

            /// <summary>
            /// Runs once before first use. It builds the templates first, then the name tables,
            /// then subscribes the handler that rebuilds the tables when localization IDs change.
            /// </summary>
            static AlarmState()
            {
                InitTemplates();
                InitKindNames();
                InitStateNames();
                Selmerix.Localization.ResStr.TemporaryIDsChanged +=
                    Event_ResStr_TemporaryIDsChanged;
            }

            private static void Event_ResStr_TemporaryIDsChanged()
            {
                InitKindNames();
                InitStateNames();
            }

            public static string Name
            {
                get { return "Alarm"; }
            }

            string Log.IStateParam.Name
            {
                get { return Name; }
            }
            /// <summary>
            /// Returns the kind's member name and the camera ID as text, for example ChuteFull and
            /// -1 for a camera-less chute alarm. These match the text ProcessKindLeaf and
            /// ProcessCameraLeaf parse.
            /// </summary>
            System.Collections.Generic.IList<string> Log.IStateParam.SubName
            {
                get
                {
                    return new string[] { Enum.GetName(typeof(Kind), alarmType), cameraID.ToString() };
                }
            }

            /// <summary>
            /// Only the state goes into the val part, written as its member name, for example a
            /// State element containing Acknowledged. The kind and camera travel in the what part.
            /// </summary>
            public void writeChangeXml(StringBuilder sb)
            {
                sb.AppendFormat("<State>{0}</State>", this.state);
            }

            /// <summary>
            /// Creates one Cleared state for every kind on every camera ID from 0 to nCameras minus
            /// 1. With 20 kinds and nCameras 4 this gives 80 entries, and nCameras of 0 or less
            /// gives an empty list. Camera-less alarms with ID -1 get no initial entry.
            /// </summary>
            public static List<Log.IStateParam> GetInitialStates(int nCameras)
            {
                var result = new List<Log.IStateParam>();

                foreach (Kind alarmType in System.Enum.GetValues(typeof(Kind)))
                {
                    for (int camID = 0; camID < nCameras; camID++)
                    {
                        result.Add(new AlarmState(alarmType, camID, State.Cleared));
                    }
                }
                return result;
            }

            /// <summary>
            /// Fills one instance from both parts: the what node supplies the kind and camera, then
            /// the val node supplies the state. The first error stops parsing and returns null with
            /// err set.
            /// </summary>
            public static Log.IStateParam CreateFromChangeXml(
                Node whatRoot,
                Node valueRoot,
                out string err)
            {
                AlarmState newState = new AlarmState();

                err = Xml.assignElements(newState, s_whatTemplate, whatRoot);
                if (err != null)
                {
                    return null;
                }

                err = Xml.assignElements(newState, s_valueTemplate, valueRoot);
                if (err != null)
                {
                    return null;
                }

                return newState;
            }

            /// <summary>
            /// Sizes the table by the count of State values and stores each name at the value's
            /// integer position, which relies on the values running 0, 1, 2 without gaps. Writing
            /// through StateNames reaches the array just assigned to s_stateNames.
            /// </summary>
            static void InitStateNames()
            {
                AlarmState.State[] everyState = 
                    (AlarmState.State[])Enum.GetValues(typeof(AlarmState.State));

                s_stateNames = new MsgF[everyState.Length];

                MsgF chosenName;
                foreach (AlarmState.State kind in everyState)
                {
                    switch (kind)
                    {
                        case AlarmState.State.Cleared:
                            chosenName = Msg.F(Str.Cleared.Alarm);
                            break;
                        case AlarmState.State.Acknowledged:
                            chosenName = Msg.F(Str.Acknowledged.Alarm);
                            break;
                        case AlarmState.State.Raised:
                            chosenName = Msg.F(Str.Raised.Alarm);
                            break;
                        default:
                            chosenName = Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)Enum.GetName(typeof(Kind), kind));
                            Log.writeIntErr(null, Msg.L("@Undefined alarm state '"
                                + Enum.GetName(typeof(State), kind)
                                + ".' Using this name instead of a localized name."));
                            break;
                    }
                    StateNames[(int)kind] = chosenName;
                }
                // Fills any slot the loop left empty with the Unknown name, so every index up to
                // the array length holds a name.
                for (int i = 0; i < StateNames.Length; i++)
                {
                    if (StateNames[i] == null)
                    {
                        Log.writeIntErr(null, Msg.L("@Found no enumeration item for name at index {0}. Using 'unknown' instead."));
                        StateNames[i] = Msg.F(Str.Unknown.Alarm);
                    }
                }
            }

            /// <summary>
            /// Same scheme as InitStateNames, applied to Kind. Each of the 20 values is mapped to
            /// its localized label and stored at its integer position.
            /// </summary>
            static void InitKindNames()
            {
                AlarmState.Kind[] everyType = (AlarmState.Kind[])Enum.GetValues(typeof(AlarmState.Kind));

                s_kindNames = new MsgF[everyType.Length];

                MsgF chosenName;
                foreach (AlarmState.Kind kind in everyType)
                {
                    switch (kind)
                    {
                        case AlarmState.Kind.SensorMissedPart:
                            chosenName = Msg.F(Str.Missed_Part.Alarm);
                            break;
                        case AlarmState.Kind.SensorMissedResult:
                            chosenName = Msg.F(Str.Missed_Result.Alarm);
                            break;
                        case AlarmState.Kind.SensorExcessiveDefects:
                            chosenName = Msg.F(Str.Excessive_Defects.Alarm);
                            break;
                        case AlarmState.Kind.SensorConsecutiveDefects:
                            chosenName = Msg.F(Str.Consecutive_Defects.Alarm);
                            break;
                        case AlarmState.Kind.OverTemperature:
                            chosenName = Msg.F(Str.Temperature_too_High.Dflt);
                            break;
                        case AlarmState.Kind.UPS_ExternalPowerLost:
                            chosenName = Msg.F(Str.The_UPS_is_running_on_battery_because_the_external_power_was_lost_.Dflt);
                            break;
                        case AlarmState.Kind.UPS_BatteryLow:
                            chosenName = Msg.F(Str.The_UPS_battery_is_low_.Dflt);
                            break;
                        case AlarmState.Kind.MissedReject:
                            chosenName = Msg.F(Str.Missed_Reject.Alarm);
                            break;
                        case AlarmState.Kind.SensorExcessiveWarnings:
                            chosenName = Msg.F(Str.Excessive_Warnings.Alams);
                            break;
                        case AlarmState.Kind.SensorPercentDefects:
                            chosenName = Msg.F(Str.Percent_Defects.Alarm);
                            break;
                        case AlarmState.Kind.OffLine:
                            chosenName = Msg.F(Str.System_Status.Alarm);
                            break;
                        case AlarmState.Kind.ChuteFull:
                            chosenName = Msg.F(Str.Chute_Full.Alarm);
                            break;
                        case AlarmState.Kind.BlowMolderDoor:
                            chosenName = Msg.F(Str.Blow_Molder_Door_Open.Alarm);
                            break;
                        case AlarmState.Kind.PartsBypassRejectCounterReached:
                            chosenName = Msg.F(Str.Max_parts_counter_with_reject_open_was_reached_.Alarm);
                            break;
                        case AlarmState.Kind.LanePercentDefects:
                            chosenName = Msg.F(Str.Percentage_of_Defects_too_High.Dflt);
                            break;
                        case AlarmState.Kind.LaneExcessiveDefects:
                            chosenName = Msg.F(Str.Number_of_Defects_too_High.Dflt);
                            break;
                        case AlarmState.Kind.LaneExcessiveWarnings:
                            chosenName = Msg.F(Str.Number_of_Warnings_too_High.Dflt);
                            break;
                        case AlarmState.Kind.PowerStatus:
                            chosenName = Msg.F(Str.Power_Status.Alarm);
                            break;
                        case AlarmState.Kind.Generic:
                            chosenName = Msg.F(Str.Generic.Alarm);
                            break;
                        case AlarmState.Kind.BlockedRejectConfirm:
                            chosenName = Msg.F(Str.Reject_Confirm_Sensor_Blocked.Alarm);
                            break;
                        default:
                            chosenName = Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)Enum.GetName(typeof(Kind), kind));
                            Log.writeIntErr(null, Msg.L("@Undefined alarm type: '" 
                                + Enum.GetName(typeof(Kind), kind)
                                + ".' Using this name instead of a localized name."));
                            break;
                    }
                    KindNames[(int)kind] = chosenName;
                }
                for (int i = 0; i < KindNames.Length; i++)
                {
                    if (KindNames[i] == null)
                    {
                        Log.writeIntErr(null, Msg.L("@Found no enumeration item for name at index {0}. Using 'unknown' instead."));
                        KindNames[i] = Msg.F(Str.Unknown.Alarm);
                    }
                }
            }

            /// <summary>
            /// Chooses one of eight messages by state and by whether a camera is set. Camera IDs
            /// are shown counting from one, so camera 0 appears as camera 1 and camera 3 as camera
            /// 4. A negative ID selects the camera-less wording.
            /// </summary>
            public MsgS getUserMessage()
            {
                const int cosmeticStartingIndex = 1;
                int cameraIndex = cosmeticStartingIndex + cameraID;
                switch (state)
                {
                    case State.Raised:
                        if (cameraID < 0)
                        {
                            return Msg.S(Str.Alarm_of_type_R0_was_triggered_.Dflt,
                                KindNames[(int)alarmType]);
                        }
                        else
                        {
                            return Msg.S(Str.Alarm_of_type_R0_was_triggered_for_camera_R1_.Dflt,
                                KindNames[(int)alarmType], cameraIndex);
                        }
                    case State.Cleared:
                        if (cameraID < 0)
                        {
                            return Msg.S(Str.Alarm_of_type_R0_was_cleared_.Dflt,
                                KindNames[(int)alarmType]);
                        }
                        else
                        {
                            return Msg.S(Str.Alarm_of_type_R0_was_cleared_for_camera_R1_.Dflt,
                                KindNames[(int)alarmType], cameraIndex);
                        }
                    case State.Acknowledged:
                        if (cameraID < 0)
                        {
                            return Msg.S(Str.Alarm_of_type_R0_was_acknowledged_.Dflt,
                                KindNames[(int)alarmType]);
                        }
                        else
                        {
                            return Msg.S(Str.Alarm_of_type_R0_for_camera_R1_was_acknowledged_.Dflt,
                                KindNames[(int)alarmType], cameraIndex);
                        }                        
                    // Reached only for a State value outside the three named members. It also
                    // looks up the state's name in the state table.
                    default:
                        if (cameraID < 0)
                        {
                            return Msg.S(Str.Alarm_of_type_R0_entered_state_R1_.Dflt,
                                KindNames[(int)alarmType], StateNames[(int)state]);
                        }
                        else
                        {
                            return Msg.S(Str.Alarm_of_type_R0_for_camera_R1_entered_state_R2_.Dflt,
                                KindNames[(int)alarmType], cameraIndex, StateNames[(int)state]);
                        }
                }
            }

            /// <summary>
            /// Names the kind and passes the stored camera ID as the second argument.
            /// </summary>
            public MsgS getUndefinedMessage()
            {
                return Msg.S(Str.Alarm_state_of_type_R0_for_camera_R1_is_undefined_.Dflt,
                    KindNames[(int)alarmType], cameraID);
            }

            /// <summary>
            /// Returns the kind name, the state name and the camera ID formatted through the
            /// generic R0 message, in that order.
            /// </summary>
            private MsgF[] getValues()
            {
                var typeName = KindNames[(int)alarmType];
                var stateName = StateNames[(int)state];
                var cid = Msg.F(Str.R0.Dflt, cameraID);
                return new MsgF[] {typeName, stateName, cid};
            }

            public AlarmState(Kind alarmType, int cameraID, State newValue)
            {
                this.state = newValue;
                this.alarmType = alarmType;
                this.cameraID = cameraID;
            }

            /// <summary>
            /// Used by CreateFromChangeXml as the target that the leaf callbacks fill in.
            /// </summary>
            private AlarmState()
            {
            }

            /// <summary>
            /// Copies the kind, camera and state from src.
            /// </summary>
            private AlarmState(AlarmState src, bool defined) 
                : this(src.alarmType, src.cameraID, src.state)
            {
            }

            /// <summary>
            /// Produces text such as ChuteFull Camera#2 Raised, using member names and the
            /// zero-based camera ID.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} Camera#{1} {2}", this.alarmType, this.cameraID, this.state);
            }
        }
        /// <summary>
        /// Online or offline state of the system, stored in records as a boolean inside an OnLine
        /// element.
        /// </summary>
        public class OnLineState : Log.IStateParam
        {
            public enum State
            {
                Online,
                Offline
            };

            private State m_state;
            public State _State { get { return m_state; } }

            private static MsgF[] s_stateNames;

            /// <summary>
            /// Looks up the localized name by the state's integer value. Both Online and Offline
            /// have their table slots set by InitStateNames.
            /// </summary>
            public static MsgF GetStateName(State state)
            {
                return s_stateNames[(int)state];
            }

            private static MsgS msgOnline, msgOffline;
            /// <summary>
            /// Builds the two cached user messages and the name table. It runs from the static
            /// constructor and again on each localization ID change, which replaces the cached
            /// messages and the table.
            /// </summary>
            private static void InitStateNames()
            {
                msgOnline = Msg.S(Str.System_went_online_.Dflt);
                msgOffline = Msg.S(Str.System_went_offline_.Dflt);

                // Sized by the count of member names, which is two, so both Online and Offline
                // have a slot.
                s_stateNames = new MsgF[System.Enum.GetNames(typeof(State)).Length];
                s_stateNames[(int)State.Online] = Msg.F(Str.Online.Dflt);
                s_stateNames[(int)State.Offline] = Msg.F(Str.Offline.Dflt);
            }

            public OnLineState(bool newValue)
            {
                m_state = newValue ? State.Online : State.Offline;
            }

            /// <summary>
            /// Starting value before any record is read: offline.
            /// </summary>
            private OnLineState()
            {
                m_state = State.Offline;
            }

            /// <summary>
            /// InitTemplates must run before any call to CreateFromChangeXml, and placing it in the
            /// static constructor ensures that.
            /// </summary>
            static OnLineState()
            {
                InitTemplates();
                InitStateNames();
                Selmerix.Localization.ResStr.TemporaryIDsChanged +=
                    Event_ResStr_TemporaryIDsChanged;
            }

            public static OnLineState GetInitialState()
            {
                return new OnLineState();
            }

            private static void Event_ResStr_TemporaryIDsChanged()
            {
                InitStateNames();
            }

            public MsgF[] Values
            {
                // Returns a new one-element array on every read, holding the localized name of the
                // current state.
                get { return new MsgF[] { s_stateNames[(int)m_state] }; }
            }

            public void writeChangeXml(StringBuilder sb)
            {
                // The bool is formatted by .NET as True or False. bool.TryParse in
                // ProcessOnlineLeaf accepts these back, so True maps to Online.
                sb.AppendFormat("<OnLine>{0}</OnLine>", m_state == State.Online);
            }

            public static string Name
            {
                get { return "OnOff"; }
            }
            string Log.IStateParam.Name
            {
                get { return Name; }
            }
            public System.Collections.Generic.IList<string> SubName {
                get {
                    return null;
                }
            }

            public MsgS getUserMessage()
            {
                // Returns the cached messages built by InitStateNames. Any state other than Online
                // counts as offline.
                if (this.m_state != State.Online)
                {
                    return msgOffline;
                }
                return msgOnline;
            }

            public MsgS getUndefinedMessage()
            {
                return Msg.S(Str.It_cannot_be_determined_if_the_system_is_online_or_offline_.Dflt);
            }

            /// <summary>
            /// bool.TryParse ignores case, so true, TRUE and True all mean online. Any other text,
            /// such as 1, is returned as an error.
            /// </summary>
            private static string ProcessOnlineLeaf(string content, object owner)
            {
                bool newState;
                if (!bool.TryParse(content, out newState))
                {
                    return string.Format("Unable to parse '{0}' as a boolean.", content);
                }
                OnLineState onState = (OnLineState)owner;
                onState.m_state = newState ? State.Online : State.Offline;
                
                return null;
            }
            private static Node s_valueTemplate;
            private static void InitTemplates()
            {
                var varList = new List<Element>();
                varList.Add(new LeafParser("OnLine", new LeafParser.SetObjectFromLeaf(ProcessOnlineLeaf)));
                s_valueTemplate = new Node(StateParam.ValueName, varList);

            }

            /// <summary>
            /// Ignores the what node and fills a fresh offline instance from the val node. On
            /// failure it returns null with err set.
            /// </summary>
            public static Log.IStateParam CreateFromChangeXml(
                Node whatRoot_ignored,
                Node valueRoot,
                out string err)
            {
                OnLineState newItem = new OnLineState(false);
                
                err = Xml.assignElements(newItem, s_valueTemplate, valueRoot);
                if (err != null)
                {
                    return null;
                }

                return newItem;
            }
        }
        /// <summary>
        /// Current part program name, stored in records in double quotes inside a Name element. The
        /// name is null for the initial state.
        /// </summary>
        public class PartProgramState : Log.IStateParam
        {
            string m_partProgramName;
            public string _PartProgramName { get { return m_partProgramName; } }

            public PartProgramState(string partProgramName)
            {
                m_partProgramName = partProgramName;
            }

            private PartProgramState()
            {
                this.m_partProgramName = null;
            }

            /// <summary>
            /// Uses the same quote rule as UserState: the text between the quotes becomes the name,
            /// and a pair of quotes with nothing between them gives an empty name.
            /// </summary>
            private static string ParseNameLeaf(string content, object owner)
            {
                string problem = StateParam.checkQuotes(content);
                if (problem != null)
                {
                    return problem;
                }

                PartProgramState ppState = (PartProgramState)owner;
                
                ppState.m_partProgramName = content.Substring(1, content.Length - 2);
                return null;
            }

            private static Node s_valueTemplate;
            private static void InitTemplates()
            {
                var varList = new List<Element>();
                varList.Add(new LeafParser("Name", new LeafParser.SetObjectFromLeaf(ParseNameLeaf)));
                s_valueTemplate = new Node(StateParam.ValueName, varList);

            }
            static PartProgramState()
            {
                InitTemplates();
            }

            public static PartProgramState GetInitialState()
            {
                return new PartProgramState();
            }

            /// <summary>
            /// Writes the name between double quotes. A null name formats as empty text, giving two
            /// adjacent quotes that read back as an empty name rather than null.
            /// </summary>
            public void writeChangeXml(StringBuilder sb)
            {
                sb.AppendFormat("<Name>\"{0}\"</Name>", m_partProgramName);
            }

            string Log.IStateParam.Name
            {
                get { return Name; }
            }
            System.Collections.Generic.IList<string> Log.IStateParam.SubName
            {
                get { return null; }
            }

            public static string Name
            {
                get { return "Program"; }
            }

            public MsgS getUserMessage()
            {
                return Msg.S(Str.Part_program_changed_to_R0_.Dflt,
                    (Selmerix.Localization.Name)m_partProgramName);
            }

            public MsgS getUndefinedMessage()
            {
                return Msg.S(Str.The_part_program_could_not_be_determined_.Dflt);
            }

            /// <summary>
            /// Unlike the other types, this returns the instance even when Xml.assignElements
            /// reports an error. Callers must therefore check err rather than the result.
            /// </summary>
            public static Log.IStateParam CreateFromChangeXml(
                Node whatRoot_ignored,
                Node valueRoot,
                out string err)
            {
                PartProgramState newItem = new PartProgramState();
                err = Xml.assignElements(newItem, s_valueTemplate, valueRoot);

                return newItem;
            }
        }

        /// <summary>
        /// Base reader that returns null with no error. ISpecVStateReader overrides it with the
        /// record parser.
        /// </summary>
        public class StateReader
        {
            public virtual Log.IStateParam FromChangeXml(string xml, out string err)
            {
                err = null;
                return null;
            }
        }
        /// <summary>
        /// Single shared reader that parses state-change records into the four state types above.
        /// </summary>
        public class ISpecVStateReader : StateReader
        {
            private static ISpecVStateReader s_instance;

            private ISpecVStateReader()
            {
            }

            /// <summary>
            /// Creates the instance on the first call and returns the same one on later calls.
            /// </summary>
            public static ISpecVStateReader Instance()
            {
                if (s_instance == null)
                {
                    s_instance = new ISpecVStateReader();
                }

                return s_instance;
            }

            /// <summary>
            /// Attempts to convert a change record, such as "<what><n>Program</n></what><val><name>\"Sample.prog\"</name></val>"
            /// to a Log.IStateParam instance.
            /// </summary>
            private static Log.IStateParam FromChangeXml(string xml, out string err, out string whatString)
            {
                Log.IStateParam result = null;
                err = null;
                whatString = null;
                // On a syntax error fromString returns null, and err carries its message, which is
                // passed through unchanged.
                Element rootElement = Element.fromString(xml, out err);
                if (rootElement == null)
                {
                    return null;
                }
                Node rootNode = rootElement as Node;
                if (rootNode == null)
                {
                    err = "Expected node but found leaf";
                    return null;
                }

                // A record must be exactly a what node followed by a val node. For example, a root
                // with three children fails here.
                const int requiredChildren = 2;
                if (rootNode.Children.Count != requiredChildren)
                {
                    err = "Expected children 'What' and 'Val'";
                    return null;
                }

                string varName;
                // The val node is checked before the what node, so a record with both parts wrong
                // reports the val error.
                Node valRoot = StateParam.getValueNode(rootNode, out err);
                if (err != null)
                {
                    return null;
                }
                Node defChanged = StateParam.getWhatNode(rootNode, out varName, out err);
                if (err != null)
                {
                    return null;
                }
                if (defChanged.Children.Count < 1)
                {
                    err = string.Format("Expected node '{0}' in '{1}' to have at least one child",
                        varName, xml);
                    return null;
                }
                // Copies the raw what text out of the record. NdxLast is inclusive, hence the
                // added 1: a node spanning positions 10 to 25 gives 16 characters. The public
                // overload discards this string.
                whatString = xml.Substring(defChanged.NdxFirst, (1 + defChanged.NdxLast - defChanged.NdxFirst));

                // Dispatches on the name read from the first n leaf: User, Alarm, OnOff or
                // Program. Any other name is an error. Of the four types, only AlarmState reads
                // the what node passed on.
                if (varName == UserState.Name)
                {
                    result = UserState.CreateFromChangeXml(defChanged, valRoot, out err);
                }
                else if (varName == AlarmState.Name)
                {
                    result = AlarmState.CreateFromChangeXml(defChanged, valRoot, out err);
                }
                else if (varName == OnLineState.Name)
                {
                    result = OnLineState.CreateFromChangeXml(defChanged, valRoot, out err);
                }
                else if (varName == PartProgramState.Name)
                {
                    result = PartProgramState.CreateFromChangeXml(defChanged, valRoot, out err);
                }
                else
                {
                    err = "State item '" + varName + "' not handled.";
                    return null;
                }

                return result;
            }
            /// <summary>
            /// Public entry point, with err null on success. For Program records the result can be
            /// non-null while err is set.
            /// </summary>
            public override Log.IStateParam FromChangeXml(string xml, out string err)
            {
                string whatString;
                return FromChangeXml(xml, out err, out  whatString);
            }
        }

        /// <summary>
        /// Builds the starting states for a new log: user, online and part program first, then
        /// every alarm kind for each camera. The total is 3 plus 20 times nMaxCameras, so 2 cameras
        /// give 43 entries.
        /// </summary>
        public class ISpecVTracker
        {
            public static Log.IStateParam[] GetInitialStates(int nMaxCameras)
            {
                List<Log.IStateParam> items = new List<Log.IStateParam>();
                items.Add(StateParam.UserState.GetInitialState());
                items.Add(StateParam.OnLineState.GetInitialState());
                items.Add(StateParam.PartProgramState.GetInitialState());

                // Alarms come last, ordered by kind and then by camera, as GetInitialStates builds
                // them.
                items.AddRange(StateParam.AlarmState.GetInitialStates(nMaxCameras));

                return items.ToArray();
            }
        }
    }
}
