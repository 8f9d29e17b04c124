namespace FormatPatterns
{
	internal class MatchInfo
	{
		/// <summary>
		/// Later members are weaker matches, and MatchSet sorts categories by this order, so
		/// reordering changes which category comes first.
		/// </summary>
		public enum Category
		{
			// *** Do not change the order of the enums without inspecting all the uses of operator < or > to know what you are getting into. ***
			Exact, // Matches exactly without extension. Exact swapping of dest and src wildcard markup is contained in this category.
			ExactButLongerSubPatternsThanLeft, // Matches exactly without extension, but with some or all subpatterns longer than the source (this) subpatterns.
			ExactButShorterSubPatternsThanLeft, // Matches exactly without extension but also matches if you swap in formatting differences that are shorter than the source string's formatting differences..
			LeftContainedInRight, // Matches exactly but with an extension to the right (added text at the end).
			RightContainedInLeft, // Matches exactly but with an extension to the left (added text at the beginning).
			NoMatch, // Is not a match. The extensions may fit together, but there is no common pattern between them.
			/// <summary>
			/// Sorts after NoMatch, so any comparison that treats "greater than NoMatch" as failure
			/// also covers it.
			/// </summary>
			Error_NotTheSameGroupSet, // The patterns don't have an exact wildcard match known as the same group set pattern. No extensions are possible, so you don't really have a match.
		}

		public readonly Category MatchedCategory;

		public string Pattern { get { return PatternString.Pattern; } }
		public readonly FormatPatternFinder.PatternString PatternString;

		public MatchInfo(Category category, FormatPatternFinder.PatternString patternString)
		{
			MatchedCategory = category;
			this.PatternString = patternString;
		}

		public override string ToString()
		{
			return Pattern + " -->" + MatchedCategory;
		}
	}
}
