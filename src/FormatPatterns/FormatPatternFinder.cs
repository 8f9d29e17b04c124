/*
 * Splits date/time format patterns into runs of repeated format letters and rates one template
 * pattern against every standard pattern of a culture. A DateTimePatternString constructor drives
 * the parsing. It gets a fresh GroupSet from its helpers, then blanks escaped characters and
 * quoted literals. It records where the culture's date and time separators occur, assigns each
 * letter run to a group by letter and length, and finally ranks the groups by position. TryMatch
 * parses each culture pattern the same way and rates it with Match. It adds each result to a
 * MatchSet, then picks one best match from the first category with entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Selmerix.Localization;

namespace FormatPatterns {
	using eMatchCategory = MatchInfo.Category;

	/// <summary>
	/// Compares one template pattern against every standard date/time pattern of a culture and
	/// picks the one whose groups fit it best.
	/// </summary>
	/// <summary>
	/// Index of the separator lists in PatternString.SeparatorIndicesByKind.
	/// </summary>
	enum eFormatSeparatorKind { DateSeparator, TimeSeparator }

	/// <summary>
	/// Instances come only from ForDateTimeFormat, which parses the template once; TryMatch reads
	/// that parsed template but never changes it.
	/// </summary>
	abstract class FormatPatternFinder {

		public enum GroupSetType { DateTime,  }

		public readonly FormatPatternFinder.PatternString TemplatePattern;

		/// <summary>
		/// One kind of format field, identified by its letter plus an allowed run length, so one
		/// letter can map to several groups.
		/// </summary>
		public struct Group {
			public char BaseChar;
			/// <summary>
			/// MinChars and MaxChars are inclusive bounds on the run length; a MaxChars of 0 means
			/// no upper bound in IndexOfGroup.
			/// </summary>
			public int MinChars;
			public int MaxChars;
			/// <summary>
			/// NdxFirst and NdxEnd form a half-open range in NormalizedPattern; both stay 0 when
			/// the group is absent, so CharsFound is 0.
			/// </summary>
			public int NdxFirst;
			public int NdxEnd;
			/// <summary>
			/// Stays -1 until SortGroups fills it.
			/// </summary>
			public int OrderingIndex;
			public string Description;

			public int CharsFound { get { return this.NdxEnd - this.NdxFirst; } }

			public Group(char baseChar, int minChars, int maxChars, string sDescription) {
				this.BaseChar = baseChar;
				this.MinChars = minChars;
				this.MaxChars = maxChars;
				this.NdxFirst = 0;
				this.NdxEnd = 0;
				this.OrderingIndex = -1;
				this.Description = sDescription ?? "";
			}

			public override string ToString() {
				return this.BaseChar + " [" + this.CharsFound + "] " + this.Description;
			}
		}

		public class GroupSet {
			public readonly GroupSetType Type;
			public readonly string SignificantChars;
			public readonly Group[] Groups;	// assumed to be in the correct order

			/// <summary>
			/// Writes each OrderingIndex as a hex digit; with the fourteen date/time groups every
			/// index 0..13 fits one digit, so two patterns with the same group order give equal
			/// strings.
			/// </summary>
			public string CreateOrderingString() {
				string sReturn = "";
				for (int j = 0; j < this.Groups.Length; ++j) {
					sReturn += this.Groups[j].OrderingIndex.ToString("x");
				}
				return sReturn;
			}

			/// <summary>
			/// Sorts group indices by NdxFirst, then stores in slot jb the index of the group at
			/// rank jb. Absent groups have NdxFirst 0, so they rank together with any group found
			/// at position 0.
			/// </summary>
			public void SortGroups() {
				int[] ndxGroups = new int[this.Groups.Length];
				for (int ja = 0; ja < ndxGroups.Length; ++ja) {
					ndxGroups[ja] = ja;
				}
				Array.Sort(ndxGroups, new Comparison<int>((int lhs, int rhs) => {
					return this.Groups[lhs].NdxFirst.CompareTo(this.Groups[rhs].NdxFirst);
				}));
				for (int jb = 0; jb < ndxGroups.Length; ++jb) {
					this.Groups[jb].OrderingIndex = ndxGroups[jb];
				}
			}

			/// <summary>
			/// Returns the first group whose letter matches and whose length range holds the run.
			/// For example, "ddd" fails d (1..2) and hits dddd (3..4), giving 1; "ddddd" matches
			/// nothing and returns -1.
			/// </summary>
			public int IndexOfGroup(char c, int nCharsFound) {
				for (int j = 0; j < this.Groups.Length; ++j) {
					if (this.Groups[j].BaseChar == c) {
						int nMaxChars = this.Groups[j].MaxChars;
						if (nMaxChars == 0) nMaxChars = int.MaxValue;
						if (this.Groups[j].MinChars <= nCharsFound && nCharsFound <= nMaxChars) {
							return j;
						}
					}
				}
				return -1;
			}

			/// <summary>
			/// Returns whether the group already had a run before this call; the new range is
			/// stored either way. The struct is copied out and written back because array elements
			/// of a struct type can't be changed through a copy.
			/// </summary>
			public bool SetCharsFound(int ndxGroup, int ndxFirst, int ndxEnd) {
				bool bWasSet = this.Groups[ndxGroup].CharsFound > 0;
				Group g = this.Groups[ndxGroup];
				g.NdxFirst = ndxFirst;
				g.NdxEnd = ndxEnd;
				this.Groups[ndxGroup] = g;
				return bWasSet;
			}

			public readonly char Ignored = '\t';
			public readonly char Quote = '\'';

			/// <summary>
			/// Copies the groups so that each set keeps its own ranges.
			/// </summary>
			public GroupSet(GroupSetType type, Group[] groups) {
				this.Type = type;
				this.Groups = new Group[groups.Length];
				Array.Copy(groups, this.Groups, groups.Length);
				this.SignificantChars = "";
				foreach (Group g in this.Groups) {
					// Keeps each letter once, in first-seen order, so 'd' appears once although
					// two groups use it.
					int ndx = this.SignificantChars.IndexOf(g.BaseChar);
					if (ndx < 0) this.SignificantChars += g.BaseChar;
				}
			}
		}


		public abstract class PatternString {
			public readonly string Pattern;
			public readonly string NormalizedPattern;
			public readonly FormatPatternFinder.GroupSet PatternGroupSet;

			public System.Collections.Generic.List<int>[] SeparatorIndicesByKind;

			/// <summary>
			/// Keeps whichever category has the greater enum value.
			/// </summary>
			private static eMatchCategory Join(eMatchCategory result, eMatchCategory join) {
				if (join > result) return join;
				return result;
			}

			/// <summary>
			/// Compares groups slot by slot, which works because both sides come from the same
			/// NewGroupSet order. For example, template "dd" against "d" gives counts 2 and 1,
			/// hence ExactButShorterSubPatternsThanLeft.
			/// </summary>
			public static eMatchCategory Match(FormatPatternFinder.PatternString lhs, FormatPatternFinder.PatternString rhs) {
				if (lhs.PatternGroupSet.Type != rhs.PatternGroupSet.Type) {
					return eMatchCategory.Error_NotTheSameGroupSet;
				}
				eMatchCategory nMatchCategory = eMatchCategory.Exact;
				for (int j = 0; j < lhs.PatternGroupSet.Groups.Length; ++j) {
					FormatPatternFinder.Group g0 = lhs.PatternGroupSet.Groups[j];
					FormatPatternFinder.Group g1 = rhs.PatternGroupSet.Groups[j];
					eMatchCategory nMatchCategoryForSubPattern = eMatchCategory.Exact;
					int nCharsFound0 = g0.CharsFound;
					int nCharsFound1 = g1.CharsFound;
					// Two absent groups (both 0) also count as Exact.
					if (nCharsFound0 == nCharsFound1)
						nMatchCategoryForSubPattern = eMatchCategory.Exact;
					else if (nCharsFound0 != 0 && nCharsFound1 != 0) {
						if (nCharsFound1 > nCharsFound0) {
							nMatchCategoryForSubPattern = eMatchCategory.ExactButLongerSubPatternsThanLeft;
						} else {
							nMatchCategoryForSubPattern = eMatchCategory.ExactButShorterSubPatternsThanLeft;
						}
					} else if (nCharsFound0 == 0) {
						nMatchCategoryForSubPattern = eMatchCategory.LeftContainedInRight;
					} else {
						nMatchCategoryForSubPattern = eMatchCategory.RightContainedInLeft;
					}
					nMatchCategory = Join(nMatchCategory, nMatchCategoryForSubPattern);
				}
				return nMatchCategory;
			}

			/// <summary>
			/// Moves ndxStart to the next significant letter at or after it; a negative start finds
			/// nothing.
			/// </summary>
			bool NextGroup(string s, ref int ndxStart) {
				if (ndxStart >= 0) {
					for (int j = ndxStart; j < s.Length; ++j) {
						if (PatternGroupSet.SignificantChars.Contains(s[j])) {
							ndxStart = j;
							return true;
						}
					}
				}
				return false;
			}
			
			bool NextGroup(string s, ref int ndxStart, out int ndxEnd) {
				// Set before any check, so a run reaching the end of the string ends at s.Length.
				ndxEnd = s.Length;
				if (ndxStart < 0 || ndxStart >= s.Length) {
					return false;
				}
				if (NextGroup(s, ref ndxStart)) {
					char c = s[ndxStart];
					for (int j = ndxStart; j < s.Length; ++j) {
						char cTmp = s[j];
						if (cTmp != c) {
							ndxEnd = j;
							break;
						}
					}
					return true;
				}
				return false;
			}

			/// <summary>
			/// The order matters: separators and runs are found in the normalized text, and
			/// SortGroups needs every range set.
			/// </summary>
			protected PatternString(string sPattern, PatternStringHelpers helpers) {
				this.Pattern = sPattern;
				this.PatternGroupSet = helpers.NewGroupSet();
				this.NormalizedPattern = helpers.RemoveIgnored(sPattern, this.PatternGroupSet.SignificantChars);
				this.SeparatorIndicesByKind = helpers.FindSeparatorIndicesByKind(this.NormalizedPattern);
				int ndxSearchStart = 0;
				int ndxStart = 0;
				int ndxEnd = this.NormalizedPattern.Length-1;
				while (NextGroup(this.NormalizedPattern, ref ndxSearchStart, out ndxEnd)) {
					ndxStart = ndxSearchStart;
					// For "HH:mm", the first run is 'H' over 0..2 with a length of 2, which maps
					// to group H. ':' is skipped, and 'm' covers 3..5.
					int nCharsFound = ndxEnd - ndxStart;
					char c = this.NormalizedPattern[ndxStart];
					int ndxGroup = this.PatternGroupSet.IndexOfGroup(c, nCharsFound);
					// Runs that fit no group are skipped without error.
					if (ndxGroup >= 0) {
						// A second run for the same group throws. For example, "d d" fills group d
						// twice, while "dd dddd" fills d and dddd and passes.
						if (this.PatternGroupSet.SetCharsFound(ndxGroup, ndxStart, ndxEnd)) {
							Group grp = this.PatternGroupSet.Groups[ndxGroup];
							string sMessage = "The pattern " + sPattern + " contains a multiple of the group " + grp.BaseChar + ", " + grp.Description;
							throw new ArgumentException(sMessage);
						}
					}
					// The next search starts at the first character after this run.
					ndxSearchStart = ndxEnd;
				}

				this.PatternGroupSet.SortGroups();
			}
		}

		public class DateTimePatternString : PatternString {
			public DateTimePatternString(string sPattern, CultureInfo culture)
			  : base(sPattern, new DateTimePatternStringHelpers(culture)) {
			}
		}

		public abstract class PatternStringHelpers {
			readonly char Ignored = '\t';
			readonly char Quote = '\'';

			public abstract GroupSet NewGroupSet();

			public abstract System.Collections.Generic.List<int>[] FindSeparatorIndicesByKind(string sPattern);

			/// <summary>
			/// First pass: a backslash is dropped and the character after it becomes a tab, so "\d"
			/// turns into one tab. Second pass: each single-quoted span, quotes included, is
			/// replaced by tabs of the same length.
			/// </summary>
			public virtual string RemoveIgnored(string s, string sSignificantChars) {
				string sIgnored = "";

				bool prevCharSlash = false;
				for (int j = 0; j < s.Length; ++j) {
					char c = s[j];
					if (prevCharSlash) {
						c = Ignored;
						prevCharSlash = false;
					} else if (c == '\\') {
						prevCharSlash = true;
					}

					if (!prevCharSlash) sIgnored += c;
				}
				s = sIgnored;

				for (int j = s.IndexOf(Quote); j >= 0; ) {
					int k = s.IndexOf(Quote, j + 1);
					// If the closing quote is missing, the span runs to the end of the pattern.
					if (k < 0) k = s.Length - 1;
					++k;

					string sHead = s.Substring(0, j);
					string sTail = s.Substring(k);
					// For "'h'H", j is 0 and k becomes 3, so three tabs replace the literal and
					// leave "\t\t\tH".
					string sMiddle = new string(Ignored, k - j);

					s = sHead + sMiddle + sTail;

					// The search resumes after the blanked span. Without a closing quote, k equals
					// the length, so the rest of the pattern is blanked.
					j = s.IndexOf(Quote, k);
				}
				sIgnored = s;

				return sIgnored;
			}
		}

		public class DateTimePatternStringHelpers : PatternStringHelpers {
			public readonly CultureInfo Culture;

			static void FindSeparators(string sPattern, string sSep, List<int> indices) {
				// Records the start of every occurrence of the culture's separator string in the
				// normalized pattern.
				for (int j = sPattern.IndexOf(sSep); j >= 0; j = sPattern.IndexOf(sSep, j + 1)) {
					indices.Add(j);
				}
			}

			public override List<int>[] FindSeparatorIndicesByKind(string sPattern) {
				// The result is indexed by eFormatSeparatorKind cast to int.
				List<int>[] indices = new List<int>[2];
				indices[(int)eFormatSeparatorKind.DateSeparator] = new List<int>(2);
				indices[(int)eFormatSeparatorKind.TimeSeparator] = new List<int>(2);
				string sDateSeparator = this.Culture.DateTimeFormat.DateSeparator;
				string sTimeSeparator = this.Culture.DateTimeFormat.TimeSeparator;
				FindSeparators(sPattern, this.Culture.DateTimeFormat.DateSeparator, indices[(int)eFormatSeparatorKind.DateSeparator]);
				FindSeparators(sPattern, this.Culture.DateTimeFormat.TimeSeparator, indices[(int)eFormatSeparatorKind.TimeSeparator]);
				return indices;
			}


			public DateTimePatternStringHelpers(CultureInfo culture) {
				this.Culture = culture;
			}

			/// <summary>
			/// Group order fixes the slot positions that Match and TryMatch compare. IndexOfGroup
			/// takes the first fit, so d (1..2) must precede dddd (3..4). A new set is built per
			/// pattern because parsing writes ranges into it.
			/// </summary>
			public override GroupSet NewGroupSet() {

				Group d = new Group('d', 1, 2, "day of the month");
				Group dddd = new Group('d', 3, 4, "name of the day of the week");
				Group f = new Group('f', 1, 7, "fractional seconds");
				Group F = new Group('F', 1, 7, "significant fractional seconds");
				Group g = new Group('g', 2, 2, "period or era (such as AD, BC)");
				Group h = new Group('h', 1, 2, "12-hour clock");
				Group H = new Group('H', 1, 2, "24-hour clock");
				Group K = new Group('K', 1, 1, "kind (Local, UTC, unspecified)");
				Group m = new Group('m', 1, 2, "minute");
				Group M = new Group('M', 1, 4, "month");
				Group s = new Group('s', 1, 2, "second");
				Group t = new Group('t', 1, 2, "AM/PM designator");
				// A MaxChars of 0 lets a year run of any length match.
				Group y = new Group('y', 1, 0, "year");
				Group z = new Group('z', 1, 3, "time zone offset");

				var groups = new Group[] {
					d, dddd, f, F, g, h, H, K, m, M, s, t, y, z
				};
				return new GroupSet(GroupSetType.DateTime, groups);
			}
		}


		FormatPatternFinder(PatternString templatePattern) {
			this.TemplatePattern = templatePattern;
		}
		public static FormatPatternFinder ForDateTimeFormat(string sTemplatePattern, CultureInfo templateCulture) {
			return new ForDateTime(new DateTimePatternString(sTemplatePattern, templateCulture));
		}

		public abstract MatchSet TryMatch(CultureInfo culture);

		class ForDateTime : FormatPatternFinder {
			public ForDateTime(DateTimePatternString templatePattern): base(templatePattern) { }

			/// <summary>
			/// Candidates come from the culture argument's GetAllDateTimePatterns. A candidate with
			/// a repeated group throws from its constructor, and that exception leaves TryMatch.
			/// </summary>
			public override MatchSet TryMatch(CultureInfo culture) {
				DateTimeFormatInfo templateFormat = culture.DateTimeFormat;
				MatchSet matchSet = new MatchSet(this.TemplatePattern.Pattern, culture);
				foreach (var sPattern in templateFormat.GetAllDateTimePatterns()) {
					var otherPattern = new DateTimePatternString(sPattern, culture);
					var nCategory = PatternString.Match(this.TemplatePattern, otherPattern);
					matchSet.Add(new MatchInfo(nCategory, otherPattern));
				}

				// Walks the categories in the MatchSet's enumeration order. Empty lists are passed
				// over, and the loop ends once a best match is set.
				foreach (var data in matchSet.Infos) {
					if (null != matchSet.BestMatch) break;	// stop when found

					if (1 == data.Value.Count) {
						// found match
						matchSet.SetBestMatch(data.Value[0]);
						break;
					} else if (1 < data.Value.Count) {
						// choose
						switch (data.Key) {
						// Exact ties are resolved by up to three passes, each returning on its
						// first hit.
						case eMatchCategory.Exact:	// found multiple readily identifiable as exact matches
							{
								List<MatchInfo> shouldBestMatch = new List<MatchInfo>();
								foreach (MatchInfo info in data.Value) {
									string sOrdering = this.TemplatePattern.PatternGroupSet.CreateOrderingString();
									string sOtherOrdering = info.PatternString.PatternGroupSet.CreateOrderingString();
									// Pass one keeps candidates whose groups appear in the same
									// order as the template's.
									if (sOrdering == sOtherOrdering) {
										shouldBestMatch.Add(info);
									}
								}
								if (shouldBestMatch.Count > 0) {
									// find one that contains separators 
									foreach (var info in shouldBestMatch) {
										bool bHasDateSeparators = true;
										// A separator kind is required only when the template
										// itself contains that kind.
										if (this.TemplatePattern.SeparatorIndicesByKind[(int)eFormatSeparatorKind.DateSeparator].Count > 0) {
											// if the count is zero on this side, allow the other side to have whatever number it wants.
											bHasDateSeparators = info.PatternString.SeparatorIndicesByKind[(int)eFormatSeparatorKind.DateSeparator].Count > 0;
										}
										bool bHasTimeSeparators = true;
										if (this.TemplatePattern.SeparatorIndicesByKind[(int)eFormatSeparatorKind.TimeSeparator].Count > 0) {
											// if the count is zero on this side, allow the other side to have whatever number it wants.
											bHasTimeSeparators = info.PatternString.SeparatorIndicesByKind[(int)eFormatSeparatorKind.TimeSeparator].Count > 0;
										}
										if (bHasDateSeparators && bHasTimeSeparators) {
											matchSet.SetBestMatch(info);
											return matchSet;
										}
									}
								}

								// Pass two takes the first Exact candidate that has both date and
								// time separators.
								foreach (MatchInfo info in data.Value) {
									bool bHasDateSeparators = true;
									bHasDateSeparators = info.PatternString.SeparatorIndicesByKind[(int)eFormatSeparatorKind.DateSeparator].Count > 0;
									bool bHasTimeSeparators = true;
									bHasTimeSeparators = info.PatternString.SeparatorIndicesByKind[(int)eFormatSeparatorKind.TimeSeparator].Count > 0;
									if (bHasDateSeparators && bHasTimeSeparators) {
										matchSet.SetBestMatch(info);
										return matchSet;
									}
								}

								// prioritize exactness
								foreach (var info in data.Value) {
									// Pass three needs equal raw pattern lengths and identical
									// group ranges in the normalized text.
									if (info.Pattern.Length == this.TemplatePattern.Pattern.Length) {
										bool bExact = true;
										for (int j = 0; j < this.TemplatePattern.PatternGroupSet.Groups.Length; ++j) {
											Group g = this.TemplatePattern.PatternGroupSet.Groups[j];
											Group otherGroup = info.PatternString.PatternGroupSet.Groups[j];
											if (g.NdxFirst != otherGroup.NdxFirst || g.NdxEnd != otherGroup.NdxEnd) {
												bExact = false;
												break;
											}
										}
										if (bExact) {
											matchSet.SetBestMatch(info);
											return matchSet;
										}
									}
								}

								// just pick the first one
								matchSet.SetBestMatch(data.Value[0]);
							}
							// This break leaves only the switch, so control goes on to the
							// shortest-pattern choice below.
							break;
						}

						// Picks the candidate with the fewest characters; on a tie the earliest
						// one wins.
						MatchInfo shortest = data.Value[0];
						foreach (var info in data.Value) {
							if (info.Pattern.Length < shortest.Pattern.Length) shortest = info;
						}
						matchSet.SetBestMatch(shortest);
						break;
					}
				}

				// BestMatch stays unset only when every category list is empty.
				return matchSet;
			}
		}
	}
}
