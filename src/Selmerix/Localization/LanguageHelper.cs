using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Resources;
using static Selmerix.Localization.Msg;
using Logging;
using System.IO;

namespace Selmerix.Localization
{
	/// <summary>
	/// A pickable language: the specific culture chosen, the resource-bearing base culture found by
	/// walking its parents, and English and native display names that may override the base
	/// culture's own names.
	/// </summary>
	public class SelectableLanguage
	{
		// Two different ways to create a SelectableLanguage instance:
		// 1) Use the factory method SelectableLanguage.FromLine
		// 2) Subclassing SelectableLanguage and cast instances of the derived class back to SelectableLanguage

		public readonly CultureInfo _SpecificCulture;     // Usually a specific culture, e.g., en-US, fr-CA, zh-Hans;
														  // might possibly be a neutral culture, e.g., en, fr.
		public readonly CultureInfo _BaseCulture;        // A culture that a own set of actual resources, e.g., en-US, fr-FR, zh-Hans;
														 // will never be a neutral culture. Contained in _SpecificCulture.
		public readonly string _LanguageCode;
		public readonly string _BaseLanguageCode;
		public readonly string _EnglishDisplayString;
		public readonly string _NativeDisplayString;
		public readonly bool _EnglishDisplayStringIsOverridden;
		public readonly bool _NativeDisplayStringIsOverridden;


		public bool _DisplayEnglishName;
		/// <summary>
		/// Backing field for _DisplaySpecifcName; when true, ToString shows the specific culture's
		/// names instead of the base culture's, except where a name was overridden.
		/// </summary>
		private bool mdsn;

		public bool _DisplaySpecifcName
		{
			get
			{
				return mdsn;
			} 
			set
			{
				mdsn = value;
			}
		}

		/// <summary>
		/// Copy constructor. Both cultures are cloned, so changes to the copy's culture objects do
		/// not touch the source.
		/// </summary>
		public SelectableLanguage(SelectableLanguage src)
		{
			_SpecificCulture = (CultureInfo)src._SpecificCulture.Clone();
			_BaseCulture = (CultureInfo)src._BaseCulture.Clone();
			_LanguageCode = src._LanguageCode;
			_BaseLanguageCode = src._BaseLanguageCode;
			_EnglishDisplayString = src._EnglishDisplayString;
			_NativeDisplayString = src._NativeDisplayString;
			_DisplayEnglishName = src._DisplayEnglishName;
			_EnglishDisplayStringIsOverridden = src._EnglishDisplayStringIsOverridden;
			_NativeDisplayStringIsOverridden = src._NativeDisplayStringIsOverridden;
			_DisplaySpecifcName = src._DisplaySpecifcName;
		}

		public SelectableLanguage(CultureInfo specificCulture)
			: this(specificCulture, null, null)
		{
		}

		/// <summary>
		/// The culture must be specific, because a neutral culture here would throw. Empty or null
		/// names fall back to the base culture's English and native names.
		/// </summary>
		public SelectableLanguage(CultureInfo specificCulture, string englishDisplayString, string nativeDisplayString)
		{
			if (specificCulture == null)
			{
				throw new ArgumentNullException("Argument specificCulture must not be null.");
			}

			if (specificCulture.IsNeutralCulture)
			{
				throw new ArgumentException(string.Format("The passed culture {0}({1}) is not a specific culture.", specificCulture.Name, specificCulture.EnglishName));
			}

			_SpecificCulture = specificCulture;

			CultureInfo baseCulture = specificCulture.Parent;
			// Walks up parents until a neutral culture is reached, so the base is the nearest
			// neutral ancestor, e.g. de-DE gives de. For sr-Latn-RS the walk stops at the first
			// neutral step above it.
			while (!baseCulture.IsNeutralCulture)
			{
				// Reaching invariant means no neutral ancestor exists. The two-letter language
				// culture is tried instead, and if that is missing the base stays invariant.
				if (baseCulture.LCID == CultureInfo.InvariantCulture.LCID)
				{
					// Cannot be both specific and invariant so try to get a specific culture.
					try
					{
						// Try to fallback to a culture that is not invariant. I found that some versions of the .net framework
						// fallback to an actual culture instead of invariant and some fallback to invariant. This way we get the actual language culture if available.
						baseCulture = CultureInfo.GetCultureInfo(specificCulture.TwoLetterISOLanguageName);
					}
					catch (ArgumentException)
					{
						// Two letter language name was not found so we are going to fall back to invariant but we'll still write some non-resource localized text in its language.
					}
					break;
				}
				baseCulture = baseCulture.Parent;
			}

			if (string.IsNullOrEmpty(englishDisplayString))
			{
				englishDisplayString = baseCulture.EnglishName;
			}
			if (string.IsNullOrEmpty(nativeDisplayString))
			{
				nativeDisplayString = baseCulture.NativeName;
			}

			_BaseCulture = baseCulture;
			_LanguageCode = specificCulture.Name;
			_BaseLanguageCode = baseCulture.Name;
			_EnglishDisplayString = englishDisplayString;
			_NativeDisplayString = nativeDisplayString;

			// The Overridden flags record whether a caller-supplied name differs from the base
			// culture's, so ToString only substitutes specific-culture names where nothing was
			// overridden.
			_EnglishDisplayStringIsOverridden = !string.Equals(_BaseCulture.EnglishName, _EnglishDisplayString);
			_NativeDisplayStringIsOverridden = !string.Equals(_BaseCulture.NativeName, _NativeDisplayString);
		}

		public void WriteLine(Action<string> writeLine)
		{
			writeLine(GetLine());
		}

		/// <summary>
		/// Writes the format that FromLine reads: "code" alone, or
		/// "code&lt;TAB&gt;English&lt;TAB&gt;Native" when either name differs from the base
		/// culture's. For example, es-MX gives "es-MX\tSpanish (Latin America)\tEspañol (América
		/// Latina)".
		/// </summary>
		public string GetLine()
		{
			string retVal = _LanguageCode;
			if (_EnglishDisplayString != _BaseCulture.EnglishName || _NativeDisplayString != _BaseCulture.NativeName)
			{
				retVal += '\t' + _EnglishDisplayString + '\t' + _NativeDisplayString;
			}

			return retVal;
		}

		/// <summary>
		/// Parses one line of that format. It returns null and sets error when the line is null or
		/// the first field is not the exact Name of one of specificCultures. The match is
		/// case-sensitive. Empty name fields fall back to the found culture's names.
		/// </summary>
		public static SelectableLanguage FromLine(CultureInfo[] specificCultures, string line, out string error)
		{
			if (line == null)
			{
				error = "line is null.";
				return null;
			}

			int iTabIndex1 = line.IndexOf('\t');
			int nLanguageEnd = iTabIndex1 < 0 ? line.Length : iTabIndex1;
			string sCultureString = line.Substring(0, nLanguageEnd).Trim();

			CultureInfo foundCulture = null;
			for (int i = 0; i < specificCultures.Length; i++)
			{
				CultureInfo specificCulture = specificCultures[i];
				if (sCultureString == specificCulture.Name)
				{
					foundCulture = specificCulture;
					break;
				}
			}

			if (foundCulture == null)
			{
				error = string.Format("The first entry '{0}' is not a specific culture.", sCultureString);
				return null;
			}

			if (iTabIndex1 < 0)
			{
				error = null;
				return new SelectableLanguage(foundCulture);
			}

			// The end of the rest is trimmed before the second tab is searched for, so a line with trailing
			// tabs and no native name still parses.
			string sRestOfLine = line.Substring(iTabIndex1 + 1).TrimEnd();
			int iTabIndex2 = sRestOfLine.IndexOf('\t');
			int nEnglishNameEnd = iTabIndex2 < 0 ? sRestOfLine.Length : iTabIndex2;
			string sEnglishName = sRestOfLine.Substring(0, nEnglishNameEnd).Trim();
			if (sEnglishName == "")
			{
				sEnglishName = foundCulture.EnglishName;
			}

			// Everything after the second tab, including any further tabs, becomes the native
			// name.
			string sNativeName = iTabIndex2 < 0 ? "" : sRestOfLine.Substring(iTabIndex2 + 1).Trim();
			if (sNativeName == "")
			{
				sNativeName = foundCulture.NativeName;
			}

			error = null;
			return new SelectableLanguage(foundCulture, sEnglishName, sNativeName);
		}

		/// <summary>
		/// _DisplayEnglishName chooses between the English and the native string. The
		/// specific-culture name is used only when _DisplaySpecifcName is set and that name was not
		/// overridden.
		/// </summary>
		public override string ToString()
		{
			string displayString = _EnglishDisplayString;
			string sNativeDisplayString = _NativeDisplayString;

			if (_DisplaySpecifcName)
			{
				if (!_EnglishDisplayStringIsOverridden)
				{
					displayString = _SpecificCulture.EnglishName;
				}
				if (!_NativeDisplayStringIsOverridden)
				{
					sNativeDisplayString = _SpecificCulture.NativeName;
				}
			}

			if (_DisplayEnglishName)
			{
				return displayString;
			}

			return sNativeDisplayString; ;
		}

		#region Equality Overrides
		/// <summary>
		/// Equality compares code, both display strings and _DisplayEnglishName.
		/// _DisplaySpecifcName and the cultures are ignored. This is what lets a file entry be
		/// matched against a default entry.
		/// </summary>
		public static bool operator ==(SelectableLanguage lhs, SelectableLanguage rhs)
		{
			if (object.ReferenceEquals(lhs, rhs))
			{
				return true;
			}
			if (object.ReferenceEquals(lhs, null))
			{
				return false;
			}
			if (object.ReferenceEquals(rhs, null))
			{
				return false;
			}

			if (lhs._LanguageCode != rhs._LanguageCode)
			{
				return false;
			}
			if (lhs._EnglishDisplayString != rhs._EnglishDisplayString)
			{
				return false;
			}
			if (lhs._NativeDisplayString != rhs._NativeDisplayString)
			{
				return false;
			}
			if (lhs._DisplayEnglishName != rhs._DisplayEnglishName)
			{
				return false;
			}

			return true;
		}

		public static bool operator !=(SelectableLanguage lhs, SelectableLanguage rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			SelectableLanguage rhs = obj as SelectableLanguage;
			return (this == rhs);
		}

		/// <summary>
		/// Hashes only the language code, which stays consistent with ==, since equal instances
		/// always share a code.
		/// </summary>
		public override int GetHashCode()
		{
			return _LanguageCode.GetHashCode();
		}
		#endregion
	}

	public static class LanguageHelper
	{
		#region Set/Get Test Language
		private static System.Nullable<bool> s_cachedIsDesignTime_ = null;

		/// <summary>
		/// Result is cached for the process on first call. It is inferred from whether the base
		/// directory path contains "Microsoft".
		/// </summary>
		internal static bool IsDesignTime()
        {
			// Visual Studio winforms designer is running my code in this process
			// It doesn't load all of the same dlls that the real application does

			if (s_cachedIsDesignTime_ == null)
				s_cachedIsDesignTime_ = AppDomain.CurrentDomain.BaseDirectory.Contains("Microsoft");

			return (bool)s_cachedIsDesignTime_;
		}

		/// <summary>
		/// Overrides which language pack is used on this thread. For testing purposes.
		/// </summary>
		public static void SetTestLanguage(CultureInfo culture)
		{
			// m_testLanguage is a plain static field, so the override applies to every thread. It
			// takes priority over the design-time check and the user's selection in
			// GetSelectedLanguage.
			m_testLanguage = culture;
		}
		static CultureInfo m_testLanguage = null;
		#endregion

		#region Languages
		/// <summary>
		/// Strips the year from the short date pattern, together with one separator on each side
		/// when that separator is not d or M. For example, "M/d/yyyy" becomes "M/d" and
		/// "dd.MM.yyyy" becomes "dd.MM". All characters from the first y to the last y are removed.
		/// </summary>
		public static string GetShortMonthDayPattern()
		{
			string sPattern = GetSelectedLanguage().DateTimeFormat.ShortDatePattern;
			//Remove year symbols.
			int nYearStart = -1;
			int nlast = -1;
			for (int i = 0; i < sPattern.Length; i++)
			{
				char chr = sPattern[i];
				//Find the year symbol(s).
				if (chr == 'y')
				{
					if (nYearStart < 0)
						nYearStart = i;
					nlast = i;
				}
			}
			if (nYearStart >= 0)
			{
				//Remove the Year with its separator.
				if (nYearStart > 0)
				{
					char seperator = sPattern[nYearStart - 1];
					if (seperator != 'd' && seperator != 'M')
						nYearStart--;
				}
				if (nlast < sPattern.Length - 1)
				{
					char seperator = sPattern[nlast + 1];
					if (seperator != 'd' && seperator != 'M')
						nlast++;
				}
				int lenToRemove = (nlast + 1) - nYearStart;
				sPattern = sPattern.Remove(nYearStart, lenToRemove);
			}
			return sPattern;
		}

		/// <summary>
		/// Doubles any h, H, m or s that appears exactly once, so hours, minutes and seconds print
		/// with a leading zero. For example, "h:mm tt" becomes "hh:mm tt". Only the last position
		/// of each letter is counted, and quoted literal text is not treated specially.
		/// </summary>
		private static string GetTimePatternWithLeadingZeros(bool isLongPattern)
		{
			DateTimeFormatInfo info = LanguageHelper.GetSelectedLanguage().DateTimeFormat;
			string sTimePattern = isLongPattern ? info.LongTimePattern : info.ShortTimePattern;
			char[] arSegments = new char[] { 'h', 'H', 'm', 's' };
			foreach (char chrSegment in arSegments)
			{
				int n = -1;
				int nCount = 0;
				for (int i = 0; i < sTimePattern.Length; i++)
				{
					char chr = sTimePattern[i];
					if (chr == chrSegment)
					{
						nCount++;
						n = i;
					}
				}
				if (nCount == 1)
					sTimePattern = sTimePattern.Insert(n, chrSegment.ToString());
			}
			return sTimePattern;
		}

		public static string GetShortTimePatternWithLeadingZeros()
		{
			return GetTimePatternWithLeadingZeros(false);
		}

		public static string GetLongTimePatternWithLeadingZeros()
		{
			return GetTimePatternWithLeadingZeros(true);
		}

		public static bool IsFullWidthLanguage(CultureInfo cult)
		{
			return cult.TwoLetterISOLanguageName == "zh" || cult.TwoLetterISOLanguageName == "ja" || cult.TwoLetterISOLanguageName == "ko";
		}
		#endregion

		#region Networked Languages
		static public CultureInfo GetSelectedLanguage()
		{
			if (m_testLanguage != null)
				return m_testLanguage;

			if (IsDesignTime())
			{
				// Culture is determined by each programmer, not users, while designing.
				// So return the programmer's culture.
				return CultureInfo.InstalledUICulture;
			}

			return ResStr.TheInstance.getSelectedCulture().Info;
		}

		public static CultureInfo GetLanguage(Msg.Mode mode, LanguageTarget target)
		{
			return LanguageHelper.GetLanguage(TargetConverter.Convert(mode, target));
		}

		/// <summary>
		/// Unknown targets fall through to the display language.
		/// </summary>
		public static CultureInfo GetLanguage(LanguageTarget2 target)
		{
			switch (target)
			{
				case LanguageTarget2.Display:
				default:
					return GetSelectedLanguage();
				case LanguageTarget2.Report:
					return GetReportLanguage();
				case LanguageTarget2.English:
					return ResStr.TheInstance.GetUsEnglishCulture();
			}
		}

		/// <summary>
		/// The culture we use for reports and what not. Like us-English.
		/// </summary>
		/// <returns></returns>
		static public CultureInfo GetReportLanguage()
		{
			if ( IsDesignTime() )
			{
				// Culture is determined by each programmer, not users, while designing.
				// So return the programmer's culture.
				return CultureInfo.InstalledUICulture;
			}

			return ResStr.TheInstance.getAltCulture().Info;
		}
		#endregion

		#region Selectable Languages
		/// <summary>
		/// Builds the language list from the built-in defaults, overlaid by entries from
		/// SelectableLanguages.txt. Parse errors are logged, not thrown. The folder is created if
		/// it is missing.
		/// </summary>
		public static Dictionary<string, SelectableLanguage> GetRecognizedLanguages()
		{
			List<string> errorsList = new List<string>();
			Dictionary<string, SelectableLanguage> defaultDict = new Dictionary<string, SelectableLanguage>();
			defaultDict.Add("en-US", new SelectableLanguage(CultureInfo.GetCultureInfo("en-US")));
			defaultDict.Add("de-DE", new SelectableLanguage(CultureInfo.GetCultureInfo("de-DE")));
			defaultDict.Add("it-IT", new SelectableLanguage(CultureInfo.GetCultureInfo("it-IT")));
			defaultDict.Add("fr-FR", new SelectableLanguage(CultureInfo.GetCultureInfo("fr-FR")));
			defaultDict.Add("pt-BR", new SelectableLanguage(CultureInfo.GetCultureInfo("pt-BR")));
			defaultDict.Add("es-MX", new SelectableLanguage(CultureInfo.GetCultureInfo("es-MX"), "Spanish (Latin America)", "Español (América Latina)"));
			defaultDict.Add("es-ES", new SelectableLanguage(CultureInfo.GetCultureInfo("es-ES"), "Spanish (Spain)", "español (España)"));
			defaultDict.Add("sv-SE", new SelectableLanguage(CultureInfo.GetCultureInfo("sv-SE")));
			defaultDict.Add("ko-KR", new SelectableLanguage(CultureInfo.GetCultureInfo("ko-KR")));
			defaultDict.Add("pl-PL", new SelectableLanguage(CultureInfo.GetCultureInfo("pl-PL")));
			defaultDict.Add("cs-CZ", new SelectableLanguage(CultureInfo.GetCultureInfo("cs-CZ")));
			defaultDict.Add("ru-RU", new SelectableLanguage(CultureInfo.GetCultureInfo("ru-RU")));
			defaultDict.Add("nl-NL", new SelectableLanguage(CultureInfo.GetCultureInfo("nl-NL")));
			defaultDict.Add("tr-TR", new SelectableLanguage(CultureInfo.GetCultureInfo("tr-TR")));
			defaultDict.Add("sr-Latn-RS", new SelectableLanguage(CultureInfo.GetCultureInfo("sr-Latn-RS")));
			defaultDict.Add("zh-CN", new SelectableLanguage(CultureInfo.GetCultureInfo("zh-CN")));

			// Make sure the folder exists.
			string sLanguagesDir = global::Logging.ISpecLog.BaseFolder + "\\System\\Languages";
			if (!Directory.Exists(sLanguagesDir))
				Directory.CreateDirectory(sLanguagesDir);

			string sFilePath = sLanguagesDir + "\\SelectableLanguages.txt";
			CultureInfo[] specificCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

			// If the file exists and comprises only the default manifests, then get rid of the file.
			// Most likely the user has not modified the file or has restored the default predecessor
			// from the invariant culture.
			if (File.Exists(sFilePath))
			{
				bool onlyDefaults = true;
				using (StreamReader reader = new StreamReader(sFilePath, Encoding.UTF8))
				{
					while (!reader.EndOfStream)
					{
						string line = reader.ReadLine().Trim();
						if (!defaultDict.ContainsKey(line))
						{
							string error;
							SelectableLanguage manifest = SelectableLanguage.FromLine(specificCultures, line, out error);
							if (manifest != null)
							{
								if (!defaultDict.ContainsKey(manifest._SpecificCulture.Name))
								{
									// Not a predecessor manifest
									onlyDefaults = false;
									break;
								}
								else
								{
									SelectableLanguage defaultManifest = defaultDict[manifest._SpecificCulture.Name];
									if (manifest != defaultManifest)
									{
										//  not a predecessor manifest
										onlyDefaults = false;
										break;
									}
								}
							}
						}
					}
				}
				if (onlyDefaults)
					File.Delete(sFilePath);
			}

			// Within the file the first entry for a code wins. A later duplicate is skipped, and
			// it is reported only when its names or flag differ.
			if (File.Exists(sFilePath))
			{
				Dictionary<string, SelectableLanguage> sldict = new Dictionary<string, SelectableLanguage>();

				using (StreamReader reader = new StreamReader(sFilePath, Encoding.UTF8))
				{
					int line = 0;
					while (!reader.EndOfStream)
					{
						string sLine = reader.ReadLine().Trim();
						line++;

						// Ignore empty lines and comments.
						if (sLine == "" || sLine.StartsWith("#"))
							continue;

						string error;
						SelectableLanguage manifest = SelectableLanguage.FromLine(specificCultures, sLine, out error);

						if (manifest == null)
						{
							errorsList.Add(string.Format("Line {0}: {1}", line, error ?? "(null)"));
							continue;
						}

						string code = manifest._LanguageCode;
						if (sldict.ContainsKey(code))
						{
							if (manifest != sldict[code])
								errorsList.Add(string.Format("Line {0}: The same culture ({1}) was already set with different overrides", line, code));
							continue;
						}

						sldict.Add(code, manifest);
					}
				}

				// Override default with disk contents.
				foreach (KeyValuePair<string, SelectableLanguage> kv in sldict)
				{
					if (!defaultDict.ContainsKey(kv.Key))
					{
						defaultDict.Add(kv.Key, kv.Value);
					}
					else
					{
						defaultDict[kv.Key] = kv.Value;
					}
				}

				{
					// Keys of a Dictionary are unique, so no key is ever seen twice here and
					// namesToBeShowLocalized always stays empty.
					HashSet<string> enUSListNames = new HashSet<string>();
					List<string> namesToBeShowLocalized = new List<string>();
					foreach (string key in defaultDict.Keys)
					{
						if (enUSListNames.Contains(key))
						{
							namesToBeShowLocalized.Add(key);
						}
						else
						{
							enUSListNames.Add(key);
						}
					}
					foreach (string nameToBeLocalized in namesToBeShowLocalized)
					{
						defaultDict[nameToBeLocalized]._DisplaySpecifcName = true;
					}
				}
			}

			// Show errors.
			if (errorsList.Count > 0)
			{
				MsgList errormsg = new MsgList();
				errormsg.add(0, Msg.L("@Error parsing the selectable languages from file {0}.", (Name)sFilePath));
				foreach (string sError in errorsList)
				{
					errormsg.add(1, Msg.L(sError));
				}
				Log.writeErrors(errormsg);
			}

			// Applied last and on every path, so es-ES always shows its specific-culture name
			// unless its names were overridden. This is also what removes the need to check
			// whether the file supplied it.
			defaultDict["es-ES"]._DisplaySpecifcName = true;
			return defaultDict;
		}
		#endregion

		#region Language Pack
		public static string FindLanguageFolder(string basePath)
		{
			CultureInfo used;
			string tried;
			return FindLanguageFolder(basePath, out used, out tried);
		}

		/// <summary>
		/// Tries basePath\&lt;culture name&gt;, then each parent culture's name until invariant is
		/// reached. It returns the first folder that exists, or basePath when none does. It returns
		/// null only when basePath itself is missing. folderTried holds only the first candidate,
		/// and cultureUsed ends at the culture that matched, or at invariant.
		/// </summary>
		public static string FindLanguageFolder(string basePath, out CultureInfo cultureUsed, out string folderTried)
		{
			cultureUsed = null;
			folderTried = null;
			if (!Directory.Exists(basePath))
				return null;

			cultureUsed = ResStr.TheInstance.getSelectedCulture().Info;
			string sLanguageCode = cultureUsed.Name;
			string sLanguageFolder = Path.Combine(basePath, sLanguageCode);
			folderTried = sLanguageFolder;
			while (sLanguageCode != CultureInfo.InvariantCulture.Name)
			{
				sLanguageFolder = Path.Combine(basePath, sLanguageCode);
				if (Directory.Exists(sLanguageFolder))
				{
					break;
				}
				cultureUsed = cultureUsed.Parent;
				sLanguageCode = cultureUsed.Name;
			}
			if (!Directory.Exists(sLanguageFolder))
				return basePath;

			return sLanguageFolder;
		}
		#endregion

		#region Install Language Package
		/// <summary>
		/// Installs a language package
		/// </summary>
		/// <param name="sSourceDir">The directory containing a language manifest xml file and all of the files referenced in that manifest</param>
		/// <param name="sTargetDir">The directory where Materials.config is found. For customers, this is presumably C:\Intellispec</param>
		public static void InstallLanguagePack(string sSourceDir, string sTargetDir, List<string> errors, List<SelectableLanguage> languagesAffected)
		{
			LanguageInstaller installer = new LanguageInstaller(sSourceDir, sTargetDir);
			installer.Install(errors);
			languagesAffected.AddRange(installer.GetAffectedLanguages());
		}
		#endregion
	}
}
