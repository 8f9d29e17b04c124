/*
 * Hands out increasing part program IDs shared across processes, keeping the last issued value in
 * a settings file guarded by a named mutex. The static constructor runs once per process and,
 * under the mutex, moves any value from an older XML file into memory, loads the settings file
 * without consuming an ID, and raises the value to the highest archived ID found across lanes.
 * NextID then locks again, rereads the stored value so IDs issued by other processes count, adds
 * one, saves it and returns it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Misc.File;
using Misc.Intellispec;
using GUIElementsLib;
using Path = System.IO.Path;

namespace InspectionManagerLib
{
    public static class PartProgramID_Manager
    {
        /// <summary>
        /// Named mutex, so processes that open this name share one lock around the ID file.
        /// </summary>
        private const string MUTEX_NAME = "Mutex_" + "PartProgramIDAccess";

        private const string KEY_LastPartProgramID = "Highest PartProgramID in use";

        /// <summary>
        /// In-memory copy of the last ID; it is also the default used when the settings file lacks
        /// the key.
        /// </summary>
        private static PartProgramID _LastID { get; set; }

        /// <summary>
        /// Example: with 41 stored, this returns 42 and the file then holds 42.
        /// </summary>
        public static PartProgramID NextID()
        {
            ProcessIDFile(true);
            return _LastID;
        }

        private static string _FullPath
        {
            get { return Path.Combine(ProjectFileLocations.BuildPartProgramPath(0), "PartProgramID.txt"); }
        }

        static PartProgramID_Manager()
        {
            string xmlIDFile = Path.Combine(ProjectFileLocations.BuildBinPath(), "PartPrograms.xml");
            using (Mutex mutex = new Mutex(false, MUTEX_NAME))
            {
                // An AbandonedMutexException still hands ownership to this thread, so it is
                // ignored and the work goes on.
                try { mutex.WaitOne(); }
                catch (AbandonedMutexException) { }
                try
                {
                    if (File.Exists(xmlIDFile))
                    {
                        int? lastID = ReadFromOldFile(xmlIDFile);
                        if (lastID.HasValue) { _LastID = (PartProgramID)lastID.Value; }
                        // Deleted once read, so the migration happens only on the first run that
                        // finds the file.
                        File.Delete(xmlIDFile);
                    }
                    // ProcessIDFile waits on the same named mutex; a mutex is re-entrant for its
                    // owning thread, so this does not block, and its release leaves the outer hold
                    // in place.
                    ProcessIDFile(false);                
                    EnsureIDNotLessThanHighestIDInUse();
                }
                finally { mutex.ReleaseMutex(); }
            }
        }

        /// <summary>
        /// Returns the integer between the first "&lt;PartProgramID&gt;" tag and the next '&lt;' on
        /// the same line that parses, e.g. "&lt;PartProgramID&gt;17&lt;/PartProgramID&gt;" gives
        /// 17; null if no line matches.
        /// </summary>
        private static int? ReadFromOldFile(string xmlIDFile)
        {
            int? lastID = null;
            using (StreamReader sr = new StreamReader(xmlIDFile))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    int index = line.IndexOf("<PartProgramID>");
                    if (index >= 0)
                    {
                        int start = index + "<PartProgramID>".Length;
                        int index2 = line.IndexOf('<', start);
                        if (index2 >= 0 && int.TryParse(line.Substring(start, index2 - start), out int lastID_))
                        {
                            lastID = lastID_;
                            break;
                        }
                    }
                }
            }
            return lastID;
        }

        private static void EnsureIDNotLessThanHighestIDInUse()
        {
            List<PartProgramID> ids = ArchiveFile.FindArchivedPartProgramIDsForAllLanes();
            // Sorted then reversed, so ids[0] is the largest archived ID.
            ids.Sort();
            ids.Reverse();
            // An equal value also rewrites the file; an empty list leaves everything unchanged.
            if (ids.Count > 0 && ids[0] >= _LastID)
            {
                _LastID = ids[0];
                SetHighestIDFound(_LastID);
            }
        }

        /// <summary>
        /// Replaces both the in-memory and the stored last ID with the given value.
        /// </summary>
        public static void SetHighestIDFound(PartProgramID highestID)
        {
            _LastID = highestID;
            Dictionary<String, Object> newKVs = new Dictionary<String, Object>()
            {
                { KEY_LastPartProgramID, _LastID }
            };
            Settings.WriteValues(_FullPath, newKVs);
        }

        private static void ProcessIDFile(bool increment)
        {
            using (Mutex mutex = new Mutex(false, MUTEX_NAME))
            {
                try { mutex.WaitOne(); }
                catch (AbandonedMutexException) { }
                try
                {
                    // Prefilled with _LastID so a missing file or key keeps the in-memory value.
                    Dictionary<String, Object> kvs = new Dictionary<String, Object>()
                    {
                        { KEY_LastPartProgramID, _LastID }
                    };
                    Settings.ReadValuesOrDefault(_FullPath, kvs);
                    PartProgramID nextID = (PartProgramID)kvs[KEY_LastPartProgramID];
                    // Only NextID passes true; the constructor passes false to load and save
                    // without consuming an ID.
                    if (increment) { nextID = (PartProgramID)(nextID.Value + 1); }
                    kvs[KEY_LastPartProgramID] = nextID;
                    _LastID = nextID;
                    // Saved before the mutex is released, so the next caller reads the new value.
                    Settings.WriteValues(_FullPath, kvs);
                }
                finally { mutex.ReleaseMutex(); }
            }
        }
    }
}
