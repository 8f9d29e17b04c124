/*
 * Supplies two ChangeLogParseInfo variants for the change log: one turns a tolerance interval with
 * nominal into a single text line, the other writes an archive revision through ToString. Each
 * wraps logged text back into a ChangeLogItem through TryParseValue, writes no specific parse info
 * of its own, and rebuilds itself in TryParseSpecificInfo without reading the input text.
 */
using System;
using ParameterLib;
using LimitsLib.Constraints;

using String = System.String;
using LimitsLib.Constraints2;

namespace ParameterChangeLogging
{
	public class ChangeLogParseInfo_Tolerance : ChangeLogParseInfo
	{
		public ChangeLogParseInfo_Tolerance()
			: base(ChangeLogDisplayType.Tolerance)
		{ }

		public override String FormatValue(object o, bool isInvariant)
		{
			// Anything that is not a ToleranceIntervalWithNominal2, null included, is logged as
			// "(null)".
			var ti = o as ToleranceIntervalWithNominal2;
			if (ti == null) { return "(null)"; }

			// Only invariant output is supported; a debug run throws on a culture-specific
			// request, other runs carry on and format anyway.
			if (!isInvariant && Misc.Diagnostics.RuntimeUtils.IsDebug)
			{
				throw new NotImplementedException("Internationalized formatting not implemented");
			}

			String
				lo = ti.FormatValue(ti._OuterTol_Lower, isInvariant),
				li = ti.FormatValue(ti._InnerTol_Lower, isInvariant),
				n_ = ti.FormatValue(ti._Nominal, isInvariant),
				ui = ti.FormatValue(ti._InnerTol_Upper, isInvariant),
				uo = ti.FormatValue(ti._OuterTol_Upper, isInvariant);

			// hide start
			bool
			hLO = ti._HideLowerTolerances || ti._HideOuterTolerances,
			hLI = ti._HideLowerTolerances || ti._HideInnerTolerances,
			hn_ = ti._HideNominal,
			hUI = ti._HideUpperTolerances || ti._HideInnerTolerances,
			hUO = ti._HideUpperTolerances || ti._HideOuterTolerances;

			// A pinned nominal equal to zero is left out below, giving four fields instead of
			// five.
			var isNP = ((IToleranceIntervalWithNominal)ti)._IsNominalPinned && ti._Nominal._Value == 0;

			var rp = o as ParameterLib.RetroSpec.IRetroSpecProvider;
			// When the object also supplies a retro limit mode, each bound becomes
			// letter:value:letter with the letters picked per mode, e.g. Exclusive turns an outer
			// lower bound "1" into "G:1:W"; any mode other than the three named ones takes the
			// last branch.
			if (rp != null)
			{
				if (rp._RetroLimitMode == ParameterLib.RetroLimitsMode.Exclusive)
				{
					lo = "G" + ":" + lo + ":W"; li = "W" + ":" + li + ":E"; ui = "E" + ":" + ui + ":W"; uo = "W" + ":" + uo + ":G";
				}
				else if (rp._RetroLimitMode == ParameterLib.RetroLimitsMode.AboveLimitGood)
				{
					lo = "E" + ":" + lo + ":W"; li = "W" + ":" + li + ":G"; ui = "E" + ":" + ui + ":W"; uo = "W" + ":" + uo + ":G";
				}
				else if (rp._RetroLimitMode == ParameterLib.RetroLimitsMode.BelowLimitGood)
				{
					lo = "G" + ":" + lo + ":W"; li = "W" + ":" + li + ":E"; ui = "G" + ":" + ui + ":W"; uo = "W" + ":" + uo + ":E";
				}
				else
				{
					lo = "E" + ":" + lo + ":W"; li = "W" + ":" + li + ":G"; ui = "G" + ":" + ui + ":W"; uo = "W" + ":" + uo + ":E";
				}
			}

			// Hidden bounds stay in the log but are bracketed; a bound counts as hidden when its
			// side (lower or upper) or its ring (inner or outer) is hidden.
			if (hLO) { lo = "(" + lo + ")"; }
			if (hLI) { li = "(" + li + ")"; }
			if (hn_) { n_ = "(" + n_ + ")"; }
			if (hUI) { ui = "(" + ui + ")"; }
			if (hUO) { uo = "(" + uo + ")"; }

			// E.g. bounds formatted as 1, 2, 8, 9 and nominal 5 with nothing hidden and no retro
			// mode give "1 2 [5] 8 9"; with a pinned zero nominal they give "1 2 8 9".
			if (isNP) { return String.Format("{0} {1} {2} {3}",
				lo, li, ui, uo); }
			else { return String.Format("{0} {1} [{2}] {3} {4}",
				lo, li, n_, ui, uo); }
		}

		public override bool TryParseValue(String s, out ChangeLogItem oVal)
		{
			oVal = null;
			// Null or the "(null)" marker written by FormatValue fails; any other text is stored
			// in the item as is, without checking.
			if (s == null || "(null)" == s) { return false; }

			oVal = new ChangeLogItem_Tolerance(s);
			return true;
		}

		protected override string FormatSpecificParseInfo()
		{
			return "";
		}

		internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
		{
			info = new ChangeLogParseInfo_Tolerance();
			return true;
		}
	}

	public class ChangeLogParseInfo_ArchiveRevision : ChangeLogParseInfo
	{
		public ChangeLogParseInfo_ArchiveRevision()
			: base(ChangeLogDisplayType.ArchiveRevision)
		{ }

		public override string FormatValue(object o, bool isInvariant)
		{
			if (o == null) { return "(null)"; }
			return o.ToString();
		}

		public override bool TryParseValue(String s, out ChangeLogItem oVal)
		{
			oVal = null;
			InspectionManagerLib.ArchiveFile.Revision r;
			// Fails when the text is not a valid revision, leaving oVal null.
			if (!InspectionManagerLib.ArchiveFile.Revision.TryParse(s, out r)) { return false; }
			oVal = new ChangeLogItem_ArchiveRevision(r);
			return true;
		}

		protected override string FormatSpecificParseInfo()
		{
			return "";
		}

		internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
		{
			info = new ChangeLogParseInfo_ArchiveRevision();
			return true;
		}
	}
}
