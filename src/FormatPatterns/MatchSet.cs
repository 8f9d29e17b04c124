/*
 * Groups MatchInfo results for one source string and culture by category; the SortedDictionary
 * keeps categories in enum order, Exact first. The caller picks the best match separately through
 * SetBestMatch.
 */
using System.Collections.Generic;
using System.Globalization;

namespace FormatPatterns
{
	class MatchSet
	{
		public readonly string MatchedFrom;
		public readonly CultureInfo MatchedFor;

		public MatchInfo BestMatch { get; private set; }
		public readonly SortedDictionary<MatchInfo.Category, List<MatchInfo>> Infos = new SortedDictionary<MatchInfo.Category, List<MatchInfo>>();

		public MatchSet(string matchedFrom, CultureInfo matchedFor)
		{
			MatchedFrom = matchedFrom;
			MatchedFor = matchedFor;
		}

		/// <summary>
		/// Creates the list for a category on its first result, so later results of the same
		/// category are appended in arrival order.
		/// </summary>
		public void Add(MatchInfo info)
		{
			if (!Infos.ContainsKey (info.MatchedCategory))
			{
				Infos.Add (info.MatchedCategory, new List<MatchInfo>());
			}
			Infos[info.MatchedCategory].Add (info);
		}

		/// <summary>
		/// Nothing here checks that the chosen info was also passed to Add.
		/// </summary>
		public void SetBestMatch(MatchInfo info)
		{
			BestMatch = info;
		}
	}
}
