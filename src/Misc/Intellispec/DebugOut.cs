using System;
using System.Diagnostics;

namespace Misc.Intellispec
{
    public class DebugOut
    {

        ///////////////////////////////////////////////////////////////////////////
        // constants

#       if   DEBUG
		private const bool IsDebug = true;
#       else
		private const bool IsDebug = false;
#       endif

        /// <summary>
        /// If true, this object type is used by IDSrvSystemOvr in which we still need trace
        /// </summary>
        public static bool _IsSystemOverview;

        private static readonly object lockObj = new object();

        ///////////////////////////////////////////////////////////////////////////
        // static members

        // static string to let each application 
        // indicate itaself in all out- and debug strings 
        static private string s_specialHeader = null;


        static string s_preFill = null;
        static string GetPreFill()
        {
            if (s_preFill == null)
            {
                int nDigits = Process.GetCurrentProcess().Id.ToString().Length;
                const int maxSupportedDigits = 5;           // anything else will mess lines up in the tracing monitor

                int nSpaces = maxSupportedDigits - nDigits;
                if (nSpaces > 0)
                {
                    var spaces = new string(' ', nSpaces);
                    s_preFill = spaces;
                }
                else
                    s_preFill = "";
            }

            return s_preFill;
        }

        /// <summary>
        /// Special string to let each application 
        /// indicate itself in all output and debug strings 
        /// </summary>
        /// <param name="sHeader"></param>
        static public void SetSpecialHeader(string sHeader)
        {
            s_specialHeader = "[" + sHeader + "]";
        }


        private static string GetHeader()
        {
            if (s_specialHeader != null)
                return s_specialHeader;

            if (_IsSystemOverview)
                return "[SystemOvr]";

            int laneID = GlobalSettings.LaneID;
            string strLaneID = (laneID == 0) ? "?" : laneID.ToString();
            return "[LaneGUI " + strLaneID + "]";
        }

        public static void TraceLine(string fmt, params object[] args)
        {
            TraceLine("", fmt, args);
        }

        //---------------------------------------------------------------------------------
        // MISC
        public static void TraceLine(string location, string fmt, params object[] args)
        {
            lock(lockObj)
            {
                string body; // MSGxxx: ***NOT LOCALIZABLE***; internal tracing

                try
                {
                    if (fmt.StartsWith("@"))            // tag to indicated that string has been translated/localized already
                        fmt = fmt.Substring(1);

                    if (args.Length == 0)
                        body = fmt;
                    else
                        body = string.Format(fmt, args);
                }
                catch
                {
                    body = (fmt ?? "(null)") + " (formatting error)"; // MSGxxx: ***NOT LOCALIZABLE***; internal tracing
                }

                string prefill = GetPreFill();

                // fixed-length source-location location
                int maxLocLen = 12;
                string locationDesc = (location ?? "").Trim().PadRight(maxLocLen);
                if (locationDesc.Length > maxLocLen)
                    locationDesc = locationDesc.Substring(0, maxLocLen);
                if (locationDesc != "")
                    locationDesc += "| ";

                System.Diagnostics.Trace.WriteLine(prefill + GetHeader() + " " + locationDesc + body);

            }
        }


    }
}
