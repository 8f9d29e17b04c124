/*
 * Holds one lane's fallen-bottle detection settings (enabled flag, rejector, reject delay and
 * sensor tolerance) and decides whether the feature may be offered. The settings are read and
 * written as child elements of a fallen_bottles_configuration XML element. Load resets to
 * defaults, then fills fields from matching child elements until that element closes. Save writes
 * the same names, so its output reads back through Load. Copy, ApplyFrom and the equality
 * operators all cover the same four fields.
 */
using System;
using System.Xml;
using System.Linq;

using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Parsing;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Version;

using RemoteClassLib;
using static RemoteClassLib.PartTrackerCommands;

using Utility;


namespace LaneConfigurationLib
{
	public class FallenBottlesConfiguration 
	{
		/**********************************************/
		//data members

		public const string m_cfg_XML_FallenBottlesConfiguration	= "fallen_bottles_configuration";

		/// <summary>
		/// Load matches these names against the current element in its Text case, and Save writes
		/// them; after a rename, values saved under the old name are no longer read back.
		/// </summary>
		private const string m_cfg_XML_Enabled						= "enabled";
		private const string m_cfg_XML_Rejector						= "rejector";
		private const string m_cfg_XML_RejectDelay					= "reject_delay";
		private const string m_cfg_XML_SensorTolerance				= "sensor_tolerance";

		private static Misc.Version.Version MinimumSeriesVersion
		{
			get { return Misc.Intellispec.SeriesVersion.V6_0; }
		}

		public static int MinimumPartTrackerVersion
		{
			get { return 1622; }
		}

        /// <summary>
        /// The series-version gate must pass first; after that, either the trainer or
        /// forced-simulation setting, or part tracker support, is enough. Support means the low 12
        /// bits of the firmware revision reach MinimumPartTrackerVersion: 0x1657 masks to 0x657 =
        /// 1623, which passes. A zero firmware revision counts as support when this lane's
        /// configuration is already enabled.
        /// </summary>
        private static bool GetIsThisFeatureAvailable(
            LaneConfiguration   lcf)
        {
            bool intellispecVersionContainsSupport = Misc.Intellispec.SeriesVersion.Version >= MinimumSeriesVersion;
            bool itOrDiagSettingEnablesSupport = (Utility.GuiUtility.IsIntellitrainer() || Environment.SeriesV.Debugging.ForcePartSimulation.On);

            bool associatedPartTrackerContainsSupport = (lcf.PartTrackerFirmwareRev & 0xFFF) >= MinimumPartTrackerVersion
                || (lcf.FirmwareIsZero() && lcf.FallenBottlesConfiguration.Enabled);

            if (intellispecVersionContainsSupport)
            {
                if (itOrDiagSettingEnablesSupport)
                {
                    return true;
                }

                if (associatedPartTrackerContainsSupport)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Availability is re-evaluated against LaneConfiguration.Instance() on every read; nothing
        /// is cached.
        /// </summary>
        public static bool IsThisFeatureAvailable
		{
            get { return GetIsThisFeatureAvailable(LaneConfiguration.Instance()); }
		}

        /// <summary>
        /// True only when the feature is available for lcf and the lane has a configuration object
        /// with Enabled set.
        /// </summary>
        public static bool IsLaneUsingFallenBottleDetection(
            LaneConfiguration   lcf)
        {
            FallenBottlesConfiguration fallenBottlesConfiguration = lcf.FallenBottlesConfiguration;
            return GetIsThisFeatureAvailable(lcf) && fallenBottlesConfiguration != null && fallenBottlesConfiguration.Enabled;
        }

		public bool Enabled
		{
			get	{ return m_enabled; }
			set	{ m_enabled = value; }
		}
		
		public int Rejector_1
		{
			get	{ return m_rejector1; }
			set	{ m_rejector1 = value; }
		}

		public int RejectDelay
		{
			get	{ return m_rejectDelay; }
			set	{ m_rejectDelay = value; }
		}

		public int SensorTolerance
		{
			get	{ return m_sensorTolerance; }
			set	{ m_sensorTolerance = value; }
		}

		/// <summary>
		/// These initial values must match Reset, which Load calls before parsing: disabled,
		/// rejector 1, delay 0, tolerance 32.
		/// </summary>
		private bool m_enabled;
		private int m_rejector1 = 1;
		private int m_rejectDelay;
		private int m_sensorTolerance = 32;

		//==============================================================================
		//constructors

		public FallenBottlesConfiguration()
		{
		}

		public void Reset()
		{
			m_enabled = false;
			m_rejector1 = 1;
			m_rejectDelay = 0;
			m_sensorTolerance = 32;
		}

		//==============================================================================
		//load/save parameters from/to line-specific XML configuration file

		public bool Load(
			System.Xml.XmlTextReader	LS_Reader)
		{
			try
			{
				// Reset first, so any element absent from the XML keeps its default instead of a
				// value left from an earlier load.
				Reset();

				ConfigValueParser configValueParser = new ConfigValueParser("FallenBottlesConfiguration");

				// Holds the last start element seen. Each Text node is parsed into the field that
				// element names; text under an unknown element falls to the default case and is
				// ignored.
				string currentElement = "";

				Recorder recorder = new Recorder();

				while (LS_Reader.Read())
				{
					switch (LS_Reader.NodeType)
					{
						case XmlNodeType.Element:
						{
							currentElement = LS_Reader.Name;
							break;
						}

						case XmlNodeType.EndElement:
						{
							// Only this block's own closing tag ends parsing with true, leaving
							// the reader just past it; other end elements are skipped.
							if (LS_Reader.Name == m_cfg_XML_FallenBottlesConfiguration)
							{
								return true;
							}
							break;
						}

						case XmlNodeType.Text:
						{
							switch (currentElement)
							{
								case m_cfg_XML_Enabled:
								{
									configValueParser.Parse(LS_Reader, ref m_enabled);
									break;
								}

								case m_cfg_XML_Rejector:
								{
									configValueParser.Parse(LS_Reader, ref m_rejector1);
									break;
								}

								case m_cfg_XML_RejectDelay:
								{
									configValueParser.Parse(LS_Reader, ref m_rejectDelay);
									break;
								}

								case m_cfg_XML_SensorTolerance:
								{
									configValueParser.Parse(LS_Reader, ref m_sensorTolerance);
									break;
								}

								default:
								{
									break;
								}
							}
							break;
						}

						case XmlNodeType.Attribute:
						{
							break;
						}
					}
				}

				// Reached only when the reader runs out before the closing tag: the parser's log
				// is written and Load returns false.
				configValueParser.WriteToLog();
			}
			catch (Exception exc)
			{
				// When the handler returns true the exception is rethrown unchanged; otherwise it
				// is swallowed, and Load returns false with whatever fields were parsed so far.
				if (DefaultExceptionHandler.Handle(exc))
				{
					throw;
				}
			}

			return false;
		}

		internal void PostLoadLaneConfig(
			LaneConfiguration	lcf)
		{
		}
		
		public void Save(System.Xml.XmlTextWriter LS_Writer)
		{
			LS_Writer.WriteStartElement(m_cfg_XML_FallenBottlesConfiguration);

			// bool.ToString writes True or False. Load keys each value by element name, so the
			// order written here is not relied on.
			LS_Writer.WriteElementString(m_cfg_XML_Enabled, m_enabled.ToString());
			LS_Writer.WriteElementString(m_cfg_XML_Rejector, m_rejector1.ToString());
			LS_Writer.WriteElementString(m_cfg_XML_RejectDelay, m_rejectDelay.ToString());
			LS_Writer.WriteElementString(m_cfg_XML_SensorTolerance, m_sensorTolerance.ToString());

			LS_Writer.WriteEndElement();
		}

		public FallenBottlesConfiguration Copy()
		{
			// Every field is a bool or an int, so the shallow MemberwiseClone yields an
			// independent copy.
			return (FallenBottlesConfiguration)MemberwiseClone();
		}

		public void ApplyFrom(
			FallenBottlesConfiguration	src)
		{
			// Overwrites this existing instance, so other holders of this reference see the new
			// values; Copy instead makes a new object.
			m_enabled = src.m_enabled;
			m_rejector1 = src.m_rejector1;
			m_rejectDelay = src.m_rejectDelay;
			m_sensorTolerance = src.m_sensorTolerance;
		}

		/// <summary>
		/// The same reference, including both null, is equal; exactly one null is unequal;
		/// otherwise all four settings must match.
		/// </summary>
		public static bool operator ==(
			FallenBottlesConfiguration	lhs,
			FallenBottlesConfiguration	rhs)
		{
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}

			if (ReferenceEquals(lhs, null))
			{
				return false;
			}
			
			if (ReferenceEquals(null, rhs))
			{
				return false;
			}
			
			if (lhs.m_enabled != rhs.m_enabled)
			{
				return false;
			}
			
			if (lhs.m_rejector1 != rhs.m_rejector1)
			{
				return false;
			}

			if (lhs.m_rejectDelay != rhs.m_rejectDelay)
			{
				return false;
			}

			if (lhs.m_sensorTolerance != rhs.m_sensorTolerance)
			{
				return false;
			}
			
			return true;
		}

		public static bool operator !=(
			FallenBottlesConfiguration	lhs, 
			FallenBottlesConfiguration	rhs)
		{
			return !(lhs == rhs);
		}
			
		public override bool Equals(
			object	oRhs)
		{
			// The as cast turns any argument of another type into null, which compares unequal
			// because this is non-null.
			return this == oRhs as FallenBottlesConfiguration;
		}
			
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
