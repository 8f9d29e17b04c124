/*
 * Locates the localized help manual file for a requested culture, following per-language
 * alternative chains and finally falling back to en-US. FindManual maps a Manual value to a
 * document name. FindEffectiveLocation then reads each culture directory's reference-document.txt
 * through ReadDictionaryFile to learn which language that directory provides and which language to
 * try next. It probes candidate directories with a caller-supplied existence check. Problems are
 * gathered in a list and written out once through ProcessErrors instead of being thrown.
 * GetDisplayedManuals separately filters the Manual values by version attributes.
 */
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.GUI;
using GUIElementsLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Enumerations;
using static Misc.Text.Message;

namespace IntellispecResources {
	public class LocalizedDocumentFinder {
		/// <summary>
		/// Parses a sectioned key=value file into a map of section name to (key to value). Problems
		/// are appended to errors and whatever was parsed so far is returned, so a missing file
		/// yields an empty map.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> ReadDictionaryFile(string fname, List<string> errors) {
			Dictionary<string, Dictionary<string, string>> rv = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, int> sectionNameToLineNumber = new Dictionary<string, int>();
			try {
				if (!File.Exists(fname)) {
					errors.Add("File does not exist: " + (fname??"(null)"));
					return rv;
				}
				string section = null;
				using (StreamReader reader = new StreamReader(fname)) {
					int lineNumber = 0;
					while (!reader.EndOfStream) {
						// Lines are trimmed before any test, so indented headers and comments are
						// still recognized.
						string line = reader.ReadLine().Trim();
						lineNumber++;
						if (line == "" || line.StartsWith("#")) {
							continue;
						}
						// A '$' line opens a section, and the trimmed text after the '$' is its
						// name: '$OperatorGuide' opens 'OperatorGuide'. A repeated name is
						// reported and does not open a new section.
						if (line.StartsWith("$")) {
							string newSect = line.Substring(1).Trim();
							if (sectionNameToLineNumber.ContainsKey(newSect)) {
								errors.Add(string.Format("Key '{0}' at line {1} was already seen at line {2}", newSect, lineNumber, sectionNameToLineNumber[newSect]));
							}
							else {
								section = newSect;
								rv.Add(section, new Dictionary<string, string>());
								sectionNameToLineNumber.Add(section, lineNumber);
							}
						}
						else {
							if (section == null) {
								errors.Add(string.Format("Expected section to be defined at line {0}", lineNumber));
								continue;
							}
							var indexOfEquals = line.IndexOf('=');
							if (indexOfEquals < 0) {
								errors.Add(string.Format("Expected '=' in line {0}.", lineNumber));
								continue;
							}
							// The line is split at the first '=' only, so values may contain '='.
							// Spaces around the '=' are kept: 'LANGUAGE = fr' gives the key
							// 'LANGUAGE ' and the value ' fr', which the 'LANGUAGE' lookup will
							// not match.
							var key = line.Substring(0, indexOfEquals);
							var value = line.Substring(indexOfEquals + 1);
							// For a duplicate key, the first value is kept and the later line is
							// reported.
							if (rv[section].ContainsKey(key)) {
								errors.Add(string.Format("Key '{0}' in line {1} (section '{2}') is duplicate.", key, lineNumber, section));
								continue;
							}
							else {
								rv[section].Add(key, value);
							}
						}
					}
				}
			}
			catch (Exception e) {
				// When the shared handler returns true, the exception propagates; otherwise it is
				// recorded as a parse error.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
				errors.Add(string.Format("Parsing file failed due to exception ({0}).", e.Message));
			}
			return rv;
		}

		/// <summary>
		/// Each message goes both to the Recorder and to Trace. The Recorder writes to the log
		/// once, and nothing happens for an empty list.
		/// </summary>
		private static void ProcessErrors(List<string> errors) {
			if (errors.Count > 0) {
				var rec = new Recorder();
				foreach (var err in errors) {
					rec.add(Msg.L(err));
					Trace.WriteLine(err);
				}
				rec.writeToLog();
			}
		}

		/// <summary>
		/// Keeps a Manual unless the running series version is below its NotImplementedUntilVersion
		/// or above its NotUsedAfterVersion. Both bounds are inclusive: a manual marked not
		/// implemented until 5.6 is shown from 5.6 on.
		/// </summary>
		public List<Manual> GetDisplayedManuals() {
			var rv = new List<Manual>();
			Misc.Version.Version curentVersion = Misc.Intellispec.SeriesVersion.Version;

			foreach (var currentManual in Enum.GetValues(typeof(Manual))) {
				bool includeThisManual = true;

				var notImplementedUntilAttribute = EnumGUITools.EnumGetItemAttribute<NotImplementedUntilVersion>((Enum)currentManual);
				if (notImplementedUntilAttribute != null && curentVersion < notImplementedUntilAttribute.Version) {
					includeThisManual = false;
				}
				var notUsedAfterVersionAttribute = EnumGUITools.EnumGetItemAttribute<NotUsedAfterVersionAttribute>((Enum)currentManual);
				if (notUsedAfterVersionAttribute != null && curentVersion > notUsedAfterVersionAttribute.Version) {
					includeThisManual = false;
				}
				if (includeThisManual) {
					rv.Add((Manual)currentManual);
				}

			}
			return rv;
		}


		/// <summary>
		/// Returns the directory to load sDocumentKey from for languageCode, which is matched
		/// against culture directory names under basePath. usingAlternativeCulture stays null when
		/// the requested culture's own directory is used, and is otherwise set to the substitute's
		/// culture. basePath must exist, since Directory.GetDirectories throws otherwise.
		/// </summary>
		string FindEffectiveLocation(string sDocumentKey, string basePath, string languageCode, out CultureInfo usingAlternativeCulture, Func<string, bool> pathContainsRequiredDocument) {
			usingAlternativeCulture = null;

			List<string> errors = new List<string>();

			/// what this is doing:
			/// processing a file in subdirectories of a basePath that contains a "reference-document.txt" file and
			/// recording which languages those files were able to provide and which alternative language are they using 
			/// for cases where the document for the main language is not available. 
			/// 
			/// Then for a specific directory all alternative language directories are processed and checked until 
			/// a directory is found that can provide documents required by `pathContainsRequiredDocument` function for that 
			/// specific directory

			Dictionary<string, string> mainLanguageToAlternativeLanguage = new Dictionary<string, string>();
			Dictionary<string, string> mainLanguageToSourceDirectory = new Dictionary<string, string>();
			var subDirs = Directory.GetDirectories(basePath, "*.*");
			foreach (var subDir in subDirs) {
				var currentCulture = Path.GetFileName(subDir);
				var currentDir = subDir;
				// From series 5.6, each culture directory holds one subdirectory per document, and
				// the reference file lives there. Every path built below applies the same rule.
				if (SeriesVersion.Version >= SeriesVersion.V5_6) {
					currentDir = Path.Combine(currentDir, sDocumentKey);
				}
				var referenceFileName = Path.Combine(currentDir, "reference-document.txt");
				List<string> moreErrors = new List<string>();
				var configFile = ReadDictionaryFile(referenceFileName, moreErrors);
				if (moreErrors.Count > 0) {
					errors.Add(string.Format("Error processing file {0}:", referenceFileName));
					errors.AddRange(moreErrors);
				}
				// Only a section named exactly after the document key counts. A directory whose
				// file lacks that section takes no part in the lookup.
				if (configFile.ContainsKey(sDocumentKey)) {
					var config = configFile[sDocumentKey];
					if (!config.ContainsKey("ALTERNATIVE LANGUAGE")) {
						// A missing ALTERNATIVE LANGUAGE defaults to English.
						config.Add("ALTERNATIVE LANGUAGE", "English");
					}

					if (!config.ContainsKey("LANGUAGE")) {
						errors.Add(string.Format("Required key '{0}' is missing", "LANGUAGE"));
					}
					else {
						var langCode = config["LANGUAGE"];
						// When two directories declare the same LANGUAGE, the first one enumerated
						// wins and the other is reported.
						if (mainLanguageToSourceDirectory.ContainsKey(langCode)) {
							errors.Add(string.Format("The language '{0}' is defined in cultures '{1}' and '{2}'.", langCode, mainLanguageToSourceDirectory[langCode], currentCulture));
						}
						else {
							mainLanguageToSourceDirectory.Add(langCode, currentCulture);
							var altLangCode = config["ALTERNATIVE LANGUAGE"];
							mainLanguageToAlternativeLanguage.Add(langCode, altLangCode);
						}
					}
				}
			}

			/// at this point in execution, language codes in `mainLanguageToSourceDirectory` keys can be mapped either directly to a directory that contains 
			/// the document in that language (if the document is available and all is good).
			/// In the mapping between language codes and directories present in `mainLanguageToSourceDirectory`, which we will be following here, note 
			/// that the set of language codes seen in keys is a superset of language codes in values, because we support alternative languages.
			/// 
			
			Dictionary<string, string> languageCodeToEffectiveDirectory = new Dictionary<string, string>();

			foreach (var mainLanguageDirectoryMapping in mainLanguageToSourceDirectory) {
				var currentLanguageCode = mainLanguageDirectoryMapping.Key;
				var currentLanguageDirectory = mainLanguageDirectoryMapping.Value;
				var proposedEffectivePath = Path.Combine(
					basePath,
					currentLanguageDirectory
				);
				if (SeriesVersion.Version >= SeriesVersion.V5_6) {
					proposedEffectivePath = Path.Combine(proposedEffectivePath, sDocumentKey);
				}
				if (pathContainsRequiredDocument(proposedEffectivePath)) {
					languageCodeToEffectiveDirectory.Add(currentLanguageDirectory, currentLanguageDirectory);
					continue;
				}
				// Follows the alternative chain, remembering visited codes so that a cycle such as
				// French to English to French stops. For example, suppose fr-CA declares French
				// with alternative English and lacks the document, while en-US declares English
				// and has it; fr-CA then resolves to en-US. A code that no directory declares also
				// ends the chain, because it is already in tries at the next check, and that
				// directory then gets no entry.
				List<string> tries = new List<string>() { currentLanguageCode };
				var nextTryLanguage = mainLanguageToAlternativeLanguage[currentLanguageCode];
				while (!tries.Contains(nextTryLanguage)) {
					tries.Add(nextTryLanguage);
					if (mainLanguageToSourceDirectory.ContainsKey(nextTryLanguage)) {
						var effectiveDirectory = mainLanguageToSourceDirectory[nextTryLanguage];
						var fullPath = Path.Combine(
							basePath,
							effectiveDirectory
						);
						if (SeriesVersion.Version >= SeriesVersion.V5_6) {
							fullPath = Path.Combine(fullPath, sDocumentKey);
						}
						if (pathContainsRequiredDocument(fullPath)) {
							languageCodeToEffectiveDirectory.Add(currentLanguageDirectory, effectiveDirectory);
							break;
						}
						else {
							nextTryLanguage = mainLanguageToAlternativeLanguage[nextTryLanguage];
						}
					}
				}
			}

			string alternativeLanguage;

			// With no entry for the requested culture, the result is en-US.
			if (languageCodeToEffectiveDirectory.ContainsKey(languageCode)) {
				alternativeLanguage = languageCodeToEffectiveDirectory[languageCode];
			}
			else {
				alternativeLanguage = "en-US";
				if (IsLocalizedDocumentExpected(sDocumentKey)) {
					errors.Add(string.Format("Did not find effective culture for document key {0} for language {1}, falling back to {2}.", sDocumentKey, languageCode, alternativeLanguage));
				}
			}

			var path = Path.Combine(
				basePath,
				alternativeLanguage
			);
			if (SeriesVersion.Version >= SeriesVersion.V5_6) {
				path = Path.Combine(path, sDocumentKey);
			}

			// The chosen directory is checked once more, and en-US is the last resort whether or
			// not it has the document.
			if (!pathContainsRequiredDocument(path)) {
				var fallbackPath = Path.Combine(basePath, "en-US");
				if (SeriesVersion.Version >= SeriesVersion.V5_6) {
					fallbackPath = Path.Combine(fallbackPath, sDocumentKey);
				}
				errors.Add(string.Format("Did not find effective document (key = {0}) at location {1}, falling back to {2}.", sDocumentKey, path, fallbackPath));
				path = fallbackPath;
			}

			// A culture different from the requested one is reported to the caller. If the
			// directory name is not a valid culture name, GetCultureInfo throws, and everything is
			// reset to en-US.
			if (!object.Equals(alternativeLanguage, languageCode)) {
				try {
					usingAlternativeCulture = System.Globalization.CultureInfo.GetCultureInfo(alternativeLanguage);
				}
				catch (Exception) {
					errors.Add(string.Format("The culture {0} is not valid, falling back to {1}", alternativeLanguage, "en-US"));
					alternativeLanguage = "en-US";
					path = Path.Combine(basePath, alternativeLanguage);
					if (SeriesVersion.Version >= SeriesVersion.V5_6) {
						path = Path.Combine(path, sDocumentKey);
					}
					usingAlternativeCulture = CultureInfo.GetCultureInfo(alternativeLanguage);
				}
			}
			ProcessErrors(errors);
			return path;
		}

		/// <summary>
		/// Builds the manual's full file path under the Manuals folder. If that folder is missing,
		/// it returns the bare document name and no alternative culture.
		/// </summary>
		string FindManual(CultureInfo language, string whichManual, out System.Globalization.CultureInfo usingAlternativeCulture) {
			/// old way (<=5.5): ../Help/Manuals/en-US/OperatorGuide.pdf for en-US language and operator's guide manual
			/// new way:         ../Help/Manuals/en-US/OperatorGuide/index.htm
			var helpPath = ProjectFileLocations.BuildHelpPath();

			string basePath = Path.Combine(
				helpPath,
				"Manuals"
			);

			var newWay = basePath;
			string documentName = SeriesVersion.Version >= SeriesVersion.V5_6 ? "index.htm" : whichManual + ".pdf";

			if (!Directory.Exists(basePath)) {
				usingAlternativeCulture = null;
				return documentName;
			}

			// The probe is a plain file-existence check for documentName in each candidate
			// directory.
			string path = FindEffectiveLocation(whichManual, newWay, language.Name, out usingAlternativeCulture, pathContainsRequiredDocument: candidatePath => {
				return File.Exists(Path.Combine(candidatePath, documentName));
			});

			string documentPath = Path.Combine(path, documentName);

			Trace.WriteLine(string.Format("For language {0} try file {1}", language.Name, documentPath));
			// An alternative that is a parent of the requested culture is not reported; for
			// example, a request for de-AT served from de counts as no substitution. The walk
			// stops at a culture that is its own parent, as the invariant culture is.
			if (usingAlternativeCulture != null) {
				for (var culture = language.Parent; culture != null; culture = culture.Parent) {
					if (culture.LCID == usingAlternativeCulture.LCID) {
						usingAlternativeCulture = null;
						break;
					}
					if (object.ReferenceEquals(culture, culture.Parent))
						break;
				}
			}

			return documentPath;
		}

		/// <summary>
		/// Maps the manual to its directory and file stem, with UsersGuide using 'UserGuide'.
		/// Values not listed return the enum name itself, with no lookup, and leave
		/// usingAlternativeLanguage null.
		/// </summary>
		public string FindManual(Manual manual, CultureInfo language, out CultureInfo usingAlternativeLanguage) {
			usingAlternativeLanguage = null;
			string whichManual;
			switch (manual) {
				case Manual.OperatorGuide:
					whichManual = "OperatorGuide";
					break;
				case Manual.SoftwareGuide:
					whichManual = "SoftwareGuide";
					break;
				case Manual.TrainingGuide:
					whichManual = "TrainingGuide";
					break;
				case Manual.IntellimassGuide:
					whichManual = "IntellimassGuide";
					break;
				case Manual.HardwareGuideBNSPreform:
					whichManual = "HardwareGuideBNSPreform";
					break;
				case Manual.HardwareGuideIntegratedTunnel:
					whichManual = "HardwareGuideIntegratedTunnel";
					break;
				case Manual.HardwareGuideFHCP3xEZ:
					whichManual = "HardwareGuideFHCP3xEZ";
					break;
				case Manual.HardwareGuideCSLPlus:
					whichManual = "HardwareGuideCSLPlus";
					break;
				case Manual.DiverterGuide:
					whichManual = "DiverterGuide";
					break;
				case Manual.CasePackRejectorGuide:
					whichManual = "CasePackRejectorGuide";
					break;
                case Manual.SystemMonitorGuide:
                    whichManual = "SystemMonitorGuide";
                    break;
                case Manual.VacuumCapConveyorGuide:
                    whichManual = "VacuumCapConveyorGuide";
                    break;
                case Manual.UsersGuide:
					whichManual = "UserGuide";
					break;
				case Manual.StandardOperatingProcedures:
					whichManual = "StandardOperatingProcedures";
					break;
                default:
                    return manual.ToString();
            }
			return FindManual(language, whichManual, out usingAlternativeLanguage);
		}
	

		bool IsLocalizedDocumentExpected(string sDocumentKey) {
			switch (sDocumentKey) {
					
				case "SoftwareUsersGuide":
				case "TrainingGuide":
				case "SystemGuideBNS":
				case "SystemGuideIntegratedTunnel":
				case "SystemGuideFHCP":
				case "SystemGuideCSL":
				case "IntellimassGuide":
				case "OperatorGuide":
					break;
			}
			return false;
		}
	}
}
