/*
 * Builds, once, a static table with one prototype object for each inspection class type, and
 * answers questions about the available types from it. The static constructor discovers inspection
 * types, creates each through its parameterless constructor and files it under its
 * _InspectionClassType. Failed discovery is logged and throws. Types that fail to construct are
 * logged, left out and listed to the user in a message box. New inspections are made by cloning
 * the stored prototype rather than by constructing the type again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmerix.Localization;
using ParameterLib;
using Misc.Reflection;
using System.Reflection;
using static Misc.Text.Message;
using Misc.Intellispec;
using Misc.Exceptions;
using Logging;

namespace InspectionManagerLib
{
    public static class InspectionPrototype
    {
        /// <summary>
        /// Filled only by the static constructor; later calls only read it.
        /// </summary>
        static Dictionary<InspectionClassType, InspectionBase> m_prototypes = new Dictionary<InspectionClassType,InspectionBase>();

        static InspectionPrototype()
        {
            IList<Type> inspectionTypes;
            Msg.MsgList results = null;
            InspectionBase.discoverInspections(out inspectionTypes, ref results);
            // A non-null message list means discovery reported problems; these are logged as
            // errors, then an exception stops the type from initializing.
            if(results != null) {
                Log.LogEntryList exception = new Log.LogEntryList(Log.LogType.Error);
                exception.add(0, results);
                Log.write(exception);
                throw new InvalidStateException("Unable to discover inspections");
            }

            List<Type> problems = new List<Type>();
            foreach (var type in inspectionTypes) {
                // Accepts public or non-public parameterless constructors. If a type has none,
                // cInfo is null and Invoke throws inside the try below, so that type is recorded
                // as a problem.
                ConstructorInfo cInfo = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                InspectionBase prototype = null;
                try { prototype = (InspectionBase)cInfo.Invoke(new object[] { }); }
                catch(Exception ex) {
                    Log.writeException(ex);
                    problems.Add(type);
                    prototype = null;
                }
                if(prototype != null) {
                    // On a repeated class type the first prototype is kept. A second, non-generic
                    // type with the same class type throws; a generic type is silently skipped.
                    if(!m_prototypes.ContainsKey(prototype._InspectionClassType)) {
                        m_prototypes.Add(prototype._InspectionClassType, prototype);
                    }
                    else if(!type.IsGenericType) {
                        throw new InvalidStateException("Inspection {0} uses duplicate class type {1}", type.Name, prototype._InspectionClassType);
                    }
                }
            }
            // Construction failures do not stop the table being built; they are only reported, one
            // line per type name.
            if(problems.Count > 0) {
                var recorder = new Misc.Text.Message.Recorder();
                recorder.add(Msg.L("@Some inspection types failed to initialize and won't be available:"));
                foreach(var type in problems) {
                    recorder.add(Msg.L(Reflection.Name.get(type)));
                }
                recorder.showMessageBox();
            }
        }

        public static List<InspectionClassType> Available()
        {
            // Returns a new list, so callers can change it without touching the table.
            return new List<InspectionClassType>(m_prototypes.Keys);
        }

        public static bool DefinedFor(InspectionClassType ict)
        {
            return m_prototypes.ContainsKey(ict);
        }

        public static InspectionBase For(InspectionClassType ict)
        {
            // The Dictionary indexer throws KeyNotFoundException for an unknown type; check
            // DefinedFor first.
            return m_prototypes[ict];
        }

        public static InspectionBase CreateInspectionInstance(InspectionClassType ict)
        {
            // Each call returns a fresh CloneOf copy, so the stored prototype is never handed out
            // for editing.
            return m_prototypes[ict].CloneOf();
        }

        public static bool IsPushDownInspection(InspectionClassType ict)
        {
            if(!DefinedFor(ict)) return false;
            return m_prototypes[ict]._IsPushDownInspection;
        }

        public static bool CanAddToSensorType(InspectionClassType ict, SensorTypes sensorType)
        {
            // Anything matches before the lookup, so it returns true even for an undefined class
            // type.
            if(sensorType == SensorTypes.Anything) return true;
            if(!DefinedFor(ict)) return false;
            // Sensor types are derived from the prototype's tree design infos; the inspection can
            // be added only if the requested type is among them.
            List<SensorTypes> sensorTypes = TreeDesignHandling.TreeDesignUtils.MatchingSensorTypes(m_prototypes[ict]._TreeDesignInfo._Infos);
            return sensorTypes.Contains(sensorType);
        }

        private static void forceStaticConstruction()
        {
            
        }
    }
}
