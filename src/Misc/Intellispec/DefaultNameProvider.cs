/*
 * Supplies display names for users, lanes, sensors, part programs and inspections. Each Get method
 * first asks the optional wrapped provider, but only when that provider reports it supplies that
 * kind of name. A null, empty or whitespace-only answer falls back to a built-in default. Every
 * Provides flag returns true, so this class can stand in wherever a full provider is needed.
 */
using System;
using Misc.Enumerations;
using Selmerix.Localization;
using Misc.Intellispec;

namespace Misc.Intellispec
{
    public class DefaultNameProvider : INameProvider 
    {
        /// <summary>
        /// May be null when the parameterless constructor is used; then every Get method returns
        /// its fallback.
        /// </summary>
        private INameProvider m_source;

        public DefaultNameProvider(INameProvider source)
        {
            m_source = source;
        }

        public DefaultNameProvider()
        {
            // nothing
        }

        #region INameProvider Members

        public string GetUserName(UserID id)
        {
            string s = null;
            if (m_source != null && m_source.ProvidesUserName)
                s = m_source.GetUserName(id);

            if (s == null || s.Trim() == "")
            {
                // Non-positive IDs are cast to BuiltInUsers and shown by that enum value's display
                // name; positive IDs get a formatted "User ID[n]" text, e.g. ID 7 gives "User
                // ID[7]".
                if (id.ID <= 0)
                    s = ((BuiltInUsers)id.ID).EnumGetItemDisplayName();
                else
                    s = Msg.L("@User ID[{0}]", id.ID).ToEnglishString();
            }

            return s;
        }

        public string GetLaneName(int laneID)
        {
            string s = null;
            if (m_source != null && m_source.ProvidesLaneName)
                s = m_source.GetLaneName(laneID);

            if (s == null || s.Trim() == "")
                s = Msg.F(Str.Lane_R0.Dflt, laneID).ToTranslatedString();

            return s;
        }

        public string GetSensorName(int laneID, int sensorID)
        {
            string s = null;
            if (m_source != null && m_source.ProvidesSensorName)
                s = m_source.GetSensorName(laneID, sensorID);

            if (s == null || s.Trim() == "")
                s = Msg.F(Str.Sensor_R0.Generic, sensorID).ToTranslatedString();

            return s;
        }

        public string GetPartProgramName(PartProgramID ppID)
        {
            string s = null;
            if (m_source != null && m_source.ProvidesPartProgramName)
                s = m_source.GetPartProgramName(ppID);

            if (s == null || s.Trim() == "")
                s = Msg.L("@Part Program ID{0}", ppID.Value).ToEnglishString();

            return s;
        }


        public string GetInspectionName(PartProgramID ppID, int inspectionID)
        {
            string s = null;
            if (m_source != null && m_source.ProvidesInspectionName)
                s = m_source.GetInspectionName(ppID, inspectionID);

            if (s == null || s.Trim() == "")
                s = Msg.L("@Inspection ID{0},{1}", ppID.Value, inspectionID).ToEnglishString();

            return s;
        }


        /// <summary>
        /// True for every kind because each Get method supplies its own fallback when the wrapped
        /// provider gives nothing.
        /// </summary>
        public bool ProvidesUserName
        {
            get { return true; }
        }

        public bool ProvidesLaneName
        {
            get { return true; }
        }

        public bool ProvidesSensorName
        {
            get { return true; }
        }

        public bool ProvidesPartProgramName
        {
            get { return true; }
        }

        public bool ProvidesInspectionName
        {
            get { return true; }
        }

        #endregion

    }
}
