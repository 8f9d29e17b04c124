/*
 * Holds one logged parameter's before and after text, its identity (a head prefix joined to an
 * internal name) and the ChangeLogParseInfo that formats its values and describes how they are
 * parsed. Callers set the before and after strings, and the change flag compares them; Format and
 * WriteParseInfo pass straight to the parse info given at construction.
 */
using System;
using System.Collections.Generic;
using System.Text;

using String = System.String;
using StringBuilder = System.Text.StringBuilder;

using ParameterLib;
using static InspectionManagerLib.ArchiveFile;

using Misc.Enumerations;
using Misc.Intellispec;

using Selmerix.Localization;



namespace ParameterChangeLogging
{
	public class ChangeLogValue
	{
		/// <summary>
		/// Compares by string value, so two nulls count as unchanged while null against an empty
		/// string counts as changed.
		/// </summary>
		public bool _HasChanged { get { return _BeforeValue != _AfterValue; } }
		public string _BeforeValue { get { return m_beforeValue; } set { m_beforeValue = value; } }
		public string _AfterValue { get { return m_afterValue; } set { m_afterValue = value; } }
		public List<Msg> _ParameterStandardName { get; set; }
		public List<Msg> _ParameterDisplayName { get; set; }
		public string _ParameterInternalName { get { return m_parameterInternalName; } }
		public string _ParameterInternalHead { get { return m_parameterInternalHead; } }
		/// <summary>
		/// Joined with no separator, e.g. head "A." and name "Gain" give "A.Gain".
		/// </summary>
		public string _LoggedParameterInternalName { get { return _ParameterInternalHead + _ParameterInternalName; } }

		private string m_beforeValue;
		private string m_afterValue;

		private readonly string m_parameterInternalName;
		private readonly string m_parameterInternalHead;
		private readonly ChangeLogParseInfo m_parseInfo;

		private ChangeLogParseInfo _ParseInfo { get { return m_parseInfo; } }

		public string Format(object o)
		{
			// using invariant culture because this is logged...
			return _ParseInfo.FormatValue(o, true);
		}

		public string WriteParseInfo()
		{
			return _ParseInfo.FormatParseInfo();
		}

		public ChangeLogValue(string parameterInternalHead, string parameterInternalName, ChangeLogParseInfo parseInfo)
		{
			m_parameterInternalHead = parameterInternalHead;
			m_parameterInternalName = parameterInternalName;
			m_parseInfo = parseInfo;
		}
	}
}
