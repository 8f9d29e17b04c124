/*
 * Loads the .cur cursors embedded in the resources assembly once and hands them out by PoolCursor
 * value. Load maps each value's ResourceName text to the value, then reads every manifest resource
 * ending in .cur and matches the last dot-separated part of its name against that map. Matching
 * cursors go into a static dictionary that GetCursor reads. Problems are gathered in one message
 * recorder and written to the log together, and Load finally installs the LinkCursor32 cursor as
 * the hyperlink cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Selmerix.Localization;

using Misc;
using Misc.Intellispec;
using Misc.Enumerations;
using Misc.GUI;
using Logging;
using GUIElementsLib;

namespace IntellispecResources
{
    /// <summary>
    /// ResourceName attributes convert PoolCursor values into suffixes
    /// of [namespace].[suffix].cur file names in the assembly's manifest.
    /// </summary>
    public enum PoolCursor
    {
        [ResourceName("Magnifier16")]
        Magnifier,
        [ResourceName("Magnifier32")]
        Magnifier32,
        [ResourceName("LinkCursor32")]
        LinkCursor32,
        [ResourceName("Empty")]
        Empty,
    }

    public class CursorPool
    {
        #region Public Interface

        /// <summary>
        /// Access a cursor by PoolCursor enumeration.
        /// </summary>
        public static Cursor GetCursor(PoolCursor cursor)
        {
            // GetCursor still works before Load, but with the dictionary empty every value falls
            // back to the default cursor; the warning only traces.
            if (!m_loaded)
            {
                DebugOut.TraceLine(null, "WARNING: CursorPool::Load has not been called");
            }
            if (!m_cursorByPoolCursor.ContainsKey(cursor))
            {
                // A value whose .cur file is missing or failed to load gets the system default
                // cursor instead of an exception.
                return Cursors.Default;
            }
            return m_cursorByPoolCursor[cursor];
        }

        /// <summary>
        /// Load cursors from the resource assembly's manifest.
        /// </summary>
        public static void Load()
        {
            // The flag is set before any loading, so later calls return at once and the pool is
            // filled at most once per application domain.
            if (m_loaded) return;
            m_loaded = true;

            Misc.Text.Message.Recorder recorder = new Misc.Text.Message.Recorder();

            // Fast convert: resource file name --> PoolCursor handle
            Dictionary<string, PoolCursor> poolCursorByResourceFileName = new Dictionary<string, PoolCursor>();
            foreach (PoolCursor cursor in Enum.GetValues(typeof(PoolCursor)))
            {
                ResourceNameAttribute rna = EnumGUITools.EnumGetItemAttribute<ResourceNameAttribute>(cursor);
                if (rna != null)
                {
                    // If two values share a resource name, the first value in enum order keeps it
                    // and the second gets no cursor, which the final check then reports.
                    if (!poolCursorByResourceFileName.ContainsKey(rna._Name))
                        poolCursorByResourceFileName.Add(rna._Name, cursor);
                }
                else
                {
                    DebugOut.TraceLine("PoolCursor {0} has no associated resource.", cursor);
                    recorder.add(Msg.L( "@PoolCursor {0} has no associated resource.", cursor));
                }
            }


            // If a cursor file name resolves to a PoolCursor, get the resource

            List<string> resourceNames = new List<string>();
            // Only the extension is filtered here; namespace and folder parts of the resource name
            // are stripped further down.
            foreach (string resourceName in ResourcesAssembly.Get().GetManifestResourceNames())
            {
                if (resourceName.EndsWith(".cur"))
                    resourceNames.Add(resourceName);
            }
            foreach (string resourceName in resourceNames)
            {
                DebugOut.TraceLine(null, "Loading resource with name :{0}", resourceName);

                Cursor cursor;
                try
                {
                    using (Stream s = ResourcesAssembly.Get().GetManifestResourceStream(resourceName))
                        cursor = new Cursor(s);
                }
                catch (Exception e)
                {
                    DebugOut.TraceLine(null, "Failed getting resource stream from assembly manifest for '{0}'. Message: '{1}'", resourceName, e.Message);
                    recorder.add(Msg.L( "@Failed getting resource stream from assembly manifest for '{0}'. Message: '{1}'", resourceName, e.Message));
                    // A resource that cannot be read or parsed as a cursor is logged and skipped,
                    // so its PoolCursor shows up in the missing report below.
                    continue;
                }

                // Extract the resource name minus its .cur suffix
                string cursorName = resourceName.Substring(0, resourceName.Length - 4);

                // Trim a trailing dot, if any (sometimes there are multiple trailing dots)
                while (cursorName.EndsWith("."))
                {
                    cursorName = cursorName.Substring(0, cursorName.Length-1);
                }

                // Only the part after the last dot is compared: for Res.Cursors.Magnifier16.cur,
                // removing .cur gives Res.Cursors.Magnifier16, and this step leaves Magnifier16,
                // which maps to PoolCursor.Magnifier.
                int lastDot = cursorName.LastIndexOf('.');
                if (lastDot >= 0) cursorName = cursorName.Substring(lastDot + 1);
                if (poolCursorByResourceFileName.ContainsKey(cursorName))
                {
                    PoolCursor poolCursor = poolCursorByResourceFileName[cursorName];
                    // When two resources end in the same name, the one listed first in the
                    // manifest wins.
                    if (!m_cursorByPoolCursor.ContainsKey(poolCursor))
                        m_cursorByPoolCursor.Add(poolCursor, cursor);
                }
            }


            // Runs after matching so that every value left without a cursor, for whatever reason,
            // is reported once.
            foreach (PoolCursor poolCursor in Enum.GetValues(typeof(PoolCursor)))
            {
                if (!m_cursorByPoolCursor.ContainsKey(poolCursor))
                {
                    DebugOut.TraceLine("No resource file found for PoolCursor {0}.", poolCursor);
                    recorder.add(Msg.L( "@No resource file found for PoolCursor {0}.", poolCursor));
                }
            }

            recorder.writeToLog();


            // Set the standard hyperlink cursor

            PCursors.SetLinkNavigation(GetCursor(PoolCursor.LinkCursor32));
        }
        #endregion Public Interface

        #region Non-public members
        /// <summary>
        /// Shared by both methods: it stops repeated loads and triggers GetCursor's warning while
        /// false.
        /// </summary>
        static bool m_loaded = false;

        /// <summary>
        /// Filled only by Load; being static, all callers share the same Cursor instances.
        /// </summary>
        private static Dictionary<PoolCursor, Cursor> m_cursorByPoolCursor = new Dictionary<PoolCursor, Cursor>();

        #endregion Non-public members
    }
}
