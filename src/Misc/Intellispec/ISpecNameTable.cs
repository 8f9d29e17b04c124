using System;
using System.Collections.Generic;
using System.IO;
using Selmerix.Localization;

namespace Misc.Intellispec {
	/// <summary>
	/// The names of the lanes' components (lane, sensors, part programs, walk-by groups and part types),
	/// saved beside the lane's data as a text file so reports show the names of the time. One section
	/// per lane, headed "[System Lane N]", then one "Key=Name" line per name:
	///   Lane=..., Sensor n=... (sensors counted from 1), PartProgram id=..., PartType id=... (the
	///   part type's token), WalkBy id n=... (part program id, group counted from 0).
	/// </summary>
	public class ISpecNameTable {
		private const string LaneSeparator = " Lane ";

		private readonly List<SingleLane> m_lanes = new List<SingleLane>();

		private ISpecNameTable() { }

		public static ISpecNameTable ForReading() {
			return new ISpecNameTable();
		}

		public void Load(string path) {
			m_lanes.Clear();
			SingleLane lane = null;
			foreach (string raw in System.IO.File.ReadAllLines(path)) {
				string line = raw.Trim();
				if (line.Length == 0) continue;
				if (line.StartsWith("[") && line.EndsWith("]")) {
					string header = line.Substring(1, line.Length - 2);
					int at = header.LastIndexOf(LaneSeparator);
					int laneID;
					lane = null;
					if (at >= 0 && int.TryParse(header.Substring(at + LaneSeparator.Length), out laneID)) {
						lane = new SingleLane(header.Substring(0, at), laneID);
						m_lanes.Add(lane);
					}
					continue;
				}
				int eq = line.IndexOf('=');
				if (lane == null || eq < 0) continue;
				lane.m_names[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
			}
		}

		private string m_path;

		/// <summary>The name table of this process's lane (GlobalSettings.LaneID), kept in the lane's folder.</summary>
		public static ISpecNameTable ForCurrentLane() {
			var table = new ISpecNameTable();
			table.m_path = Path.Combine(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(GlobalSettings.LaneID), "NameTable.txt");
			if (System.IO.File.Exists(table.m_path)) table.Load(table.m_path);
			return table;
		}

		/// <summary>Sets the current lane's name and saves the table.</summary>
		public void SetLaneName(string name) { SetName("Lane", name); }

		/// <summary>Sets the name of the lane's part program and saves the table.</summary>
		public void SetCurrentPartProgram(PartProgramID id, string name) { s_currentPartProgram = id; SetName("PartProgram " + id, name); }
		private static PartProgramID s_currentPartProgram;

		/// <summary>Sets the name of a walk-by group (from 0) of the current part program and saves the table.</summary>
		public void SetWalkByName(int group0, string name) { SetName("WalkBy " + s_currentPartProgram + " " + group0, name); }

		public void SetWalkByPartTypeName(GroupPartTypeID id, string name) { SetName("PartType " + id, name); }

		private void SetName(string key, string name) {
			SingleLane lane = m_lanes.Find(l => l.GetLaneID() == GlobalSettings.LaneID);
			if (lane == null) {
				lane = new SingleLane(System.Environment.MachineName, GlobalSettings.LaneID);
				m_lanes.Add(lane);
			}
			lane.m_names[key] = name;
			Directory.CreateDirectory(Path.GetDirectoryName(m_path));
			using (var wr = new StreamWriter(m_path)) {
				foreach (SingleLane l in m_lanes) {
					wr.WriteLine("[" + l.GetSystemName() + LaneSeparator + l.GetLaneID() + "]");
					foreach (KeyValuePair<string, string> pair in l.m_names) wr.WriteLine(pair.Key + "=" + pair.Value);
				}
			}
		}

		public List<SingleLane> ListSingleLanes() {
			return new List<SingleLane>(m_lanes);
		}

		/// <summary>The names of one lane of one system.</summary>
		public class SingleLane {
			private readonly string m_systemName;
			private readonly int m_laneID;
			internal readonly Dictionary<string, string> m_names = new Dictionary<string, string>();

			internal SingleLane(string systemName, int laneID) {
				m_systemName = systemName;
				m_laneID = laneID;
			}

			private Name Get(string key) {
				string name;
				return m_names.TryGetValue(key, out name) ? (Name)name : null;
			}

			public Name GetSystemName() { return (Name)m_systemName; }
			public int GetLaneID() { return m_laneID; }
			public Name GetLaneName() { return Get("Lane"); }
			public Name GetSensorName(int sensorID) { return Get("Sensor " + sensorID); }
			public Name GetPartProgramName(PartProgramID id) { return Get("PartProgram " + id); }
			public Name GetWalkByName(PartProgramID id, int group0) { return Get("WalkBy " + id + " " + group0); }

			/// <summary>An unknown part type gives the undefined part type's token.</summary>
			public Name GetWalkByPartTypeName(GroupPartTypeID id) {
				return Get("PartType " + id) ?? (Name)GroupPartTypes.UndefinedToken;
			}
		}
	}
}
