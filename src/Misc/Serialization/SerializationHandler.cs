/*
 * Maps the four save and load handler states to the callbacks of ISerializationHandler, either as
 * delegates bound to a handler object (getHandler) or as reflected MethodInfo (getHandlerMethod).
 * The methods array is filled by the static constructor and indexed by the enum's integer value,
 * so Serializing through DeSerialized must keep the values 0 to 3 in the same order as names.
 */
using System.Reflection;
using Misc.Exceptions;

namespace Misc.Serialization {
    public static class SerializationHandler {
        /// <summary>
        /// The enum values are used as indexes into methods. Reordering them or adding one needs
        /// the array and the static constructor to match.
        /// </summary>
        /// <summary>
        /// The stages of saving and loading. The first four index the handler methods; the rest
        /// are the stages the inspections and parameters are told of (handleSerializationState).
        /// </summary>
        public enum State { Serializing, Serialized, DeSerializing, DeSerialized,
            /// <summary>
            /// getHandler and getHandlerMethod only handle the four states at the start of the
            /// enum; getHandler throws IllegalDefaultCase for any other state.
            /// </summary>
            ABOUT_TO_SERIALIZE, AFTER, AT_DESERIALIZED_END, Active, AfterDeserialization, AfterReadingFromFile, AssureRunTimeFields, BEFORE, BeginDeserialization, BeginSerialization, DESERALIZED, DURING, DeserializationComplete, Deserialization_OK, Deserialize_After_Inspection_Data_Load, Deserialized, EndDeserialization, EndSerialization, Finalized, FinalizingObjectIfNeeded, IN_PROPERTY_GRID_END, IN_PROPERTY_GRID_START, Imported, LOADED, Loaded, Loading, NOHANDLER, NONE, NOT_APPLICABLE, PostDeserialization, PostDeserialization_CompleteContruction, PreDeserialization, PreDeserializeComplete, PreSerialization, PreSerialization_copy, PreSerialize, READ_POST_APPEND, READ_PRE_ALTER, READ_PRE_APPEND, ReadCompleted, Restored, SERIALIZED, SS_MODIFIED_PROPAGATION, SS_POST_DESERIALIZATION, SS_POST_SERIALIZATION, SS_PRE_SERIALIZATION, Saved, Saving, SetupCallbacks, StateDeserializationComplete, StateSerializationComplete, StateSerializationStarting, Verified, WRITE_POST_TRUNCATE, completed, descrningCopyOrFrmSerialization };
        /// <summary>
        /// Parameterless void signature, so each interface callback converts to it as a method
        /// group.
        /// </summary>
        public delegate void Handler();

        /// <summary>
        /// These strings must equal the interface's method names, because they are used to look the
        /// methods up by reflection.
        /// </summary>
        public const string name_OnPreSerialization = "OnPreSerialization";
        public const string name_OnPostSerialization = "OnPostSerialization";
        public const string name_OnPreDeSerialization = "OnPreDeSerialization";
        public const string name_OnPostDeSerialization = "OnPostDeSerialization";

        public static readonly MethodInfo method_OnPreSerialization = typeof(ISerializationHandler).GetMethod(name_OnPreSerialization);
        public static readonly MethodInfo method_OnPostSerialization = typeof(ISerializationHandler).GetMethod(name_OnPostSerialization);
        public static readonly MethodInfo method_OnPreDeSerialization = typeof(ISerializationHandler).GetMethod(name_OnPreDeSerialization);
        public static readonly MethodInfo method_OnPostDeSerialization = typeof(ISerializationHandler).GetMethod(name_OnPostDeSerialization);
        /// <summary>
        /// Four slots, one for each handler state, indexed by (int)State.
        /// </summary>
        private static readonly MethodInfo[] methods = new MethodInfo[4];
        /// <summary>
        /// In the same order as State values 0 to 3.
        /// </summary>
        public static readonly string[] names = new string[] { name_OnPreSerialization, name_OnPostSerialization, name_OnPreDeSerialization, name_OnPostDeSerialization };

        /// <summary>
        /// Static field initializers run before this body, so the four method_ fields are already
        /// set when they are stored.
        /// </summary>
        static SerializationHandler() {
            methods[(int)State.Serializing] = method_OnPreSerialization;
            methods[(int)State.Serialized] = method_OnPostSerialization;
            methods[(int)State.DeSerializing] = method_OnPreDeSerialization;
            methods[(int)State.DeSerialized] = method_OnPostDeSerialization;
        }

        /// <summary>
        /// A null handler gives null. For State.Serialized the result is a delegate bound to
        /// handler.OnPostSerialization.
        /// </summary>
        public static Handler getHandler(State state, ISerializationHandler handler) {
            if (handler == null) { return null; }
            switch (state) {
                case State.Serializing: return handler.OnPreSerialization;
                case State.Serialized: return handler.OnPostSerialization;
                case State.DeSerializing: return handler.OnPreDeSerialization;
                case State.DeSerialized: return handler.OnPostDeSerialization;
                default: throw new IllegalDefaultCase(typeof(State), state);
            }
        }

        /// <summary>
        /// Only states 0 to 3 have a slot; any other state indexes past the four-element array.
        /// </summary>
        public static MethodInfo getHandlerMethod(State state) {
            return methods[(int)state];
        }
    }
}
