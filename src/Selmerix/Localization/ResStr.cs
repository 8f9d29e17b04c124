/*
 * Holds the application's localized string tables keyed by StrID, reached through a lazily created
 * singleton. load reads the US English resource strings, registers their IDs and makes English the
 * current and alternate language. setLanguage then rebuilds a translated table for a non-English
 * culture: each English ID is looked up in the culture's resources, and missing or
 * placeholder-mismatched entries fall back to English. Lookups try the active table, then
 * temporary IDs, and end in an error text. Recreate and ReLoad build a fresh instance and copy the
 * previous instance's current and alternate languages onto it.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Globalization;
using Logging;

#endregion Using Statements

namespace Selmerix.Localization {
public class ResStr {

    /// <summary>
    /// Cultures found at load time. SetLanguage accepts only a culture that matches an entry here.
    /// </summary>
    private CachedCulture[] cultures;
    private CachedCulture currentCulture;
    private CachedCulture usEnglishCulture;
    private CachedCulture altCulture;
        
    /// <summary>
    /// Point at one of the three owned dictionaries below. They alias usEnglishStrings when English
    /// is selected, which keeps the English table from being cleared by a rebuild.
    /// </summary>
    private Dictionary<StrID, LocalizedStr> currentLanguageStrings;
    private Dictionary<StrID, LocalizedStr> altLanguageStrings;

    private Dictionary<StrID, LocalizedStr> usEnglishStrings = new Dictionary<StrID, LocalizedStr>();
    private Dictionary<StrID, LocalizedStr> translatedStrings = new Dictionary<StrID, LocalizedStr>();
    /// <summary>
    /// Kept separate from translatedStrings so the alternate language can differ from the current
    /// one without either rebuild clearing the other.
    /// </summary>
    private Dictionary<StrID, LocalizedStr> translatedStrings_alt = new Dictionary<StrID, LocalizedStr>();

    /// <summary>
    /// Linear search by culture name. It throws ArgumentException rather than returning -1 when the
    /// name is absent.
    /// </summary>
    private int CultureIndex(string cultureName) {
        for (int i = 0; i < this.cultures.Length; ++i) {
            if (this.cultures[i].Info.Name == cultureName) return i;
        }
        throw new ArgumentException(string.Format("Culture '{0}' not found.", cultureName));
    }

    private Log log;

    private static ResStr theInstance = null;
        
    /// <summary>
    /// Keyed by StrID.IDName. registerString skips names already present, so the same ID can be
    /// registered from resources and from temporaries without Dictionary.Add throwing.
    /// </summary>
    private Dictionary<string, StrID> registeredStrings = new Dictionary<string, StrID>();

    private void registerString(StrID str) {
        if (!this.isRegistered(str)) this.registeredStrings.Add(str.IDName, str);
    }
    public bool isRegistered(StrID str) { return this.registeredStrings.ContainsKey(str.IDName); }
    public bool isRegistered(string idName) { return this.registeredStrings.ContainsKey(idName); }
    public StrID getRegistered(string idName) { return this.registeredStrings[idName]; }
        
    /// <summary>
    /// The first access builds and loads an instance with a null log if createTheInstance has not
    /// run.
    /// </summary>
    public static ResStr TheInstance {
        get {
            if (ResStr.theInstance == null) ResStr.createTheInstance(null);
            return ResStr.theInstance;
        }
    }

    /// <summary>
    /// Static, so subscribers survive Recreate replacing the instance. It is raised after the new
    /// instance has its languages restored.
    /// </summary>
    public static event Action TemporaryIDsChanged;

    /// <summary>
    /// Raised after the display language has changed and its strings are loaded.
    /// </summary>
    public event Action LanguageSelectionChanged;

        /// <summary>
        /// Unconditionally replaces any existing instance, then loads it. Callers holding the old
        /// instance keep its tables.
        /// </summary>
        public static void createTheInstance(Log log) {
            ResStr.theInstance = new ResStr(log);
            ResStr.theInstance.load();
        }

    /// <summary>
    /// Settings receives the new directory before the instance is rebuilt. The current language is
    /// restored before the alternate one. With no previous instance, both stay US English.
    /// </summary>
    public static void Recreate(string temporaryIDsDir) {
        Settings.SetTemporaryIDsDir(temporaryIDsDir);
        var old = ResStr.theInstance;
        ResStr.theInstance = null;
        ResStr.createTheInstance(old != null ? old.log : null);
        if (old != null) {
            ResStr.theInstance.SetLanguage(old.GetCulture(false), false);
            ResStr.theInstance.SetLanguage(old.GetCulture(true), true);
        }

        if (ResStr.TemporaryIDsChanged != null) ResStr.TemporaryIDsChanged();
    }

    /// <summary>
    /// Only the leading "?*" is checked, and two characters are then cut from each end. For
    /// example, "?*Save*?" becomes "Save".
    /// </summary>
    public static string unmarkIfTemporary(string text) {
        if (text == null) return null;

        const string Begin = "?*";
        const string End = "*?";
        if (text.StartsWith(Begin)) return text.Substring(Begin.Length, text.Length - Begin.Length - End.Length);
        return text;
    }

    /// <summary>
    /// Inverse of unmarkIfTemporary. With MarkUntranslated off the text is returned unchanged, so
    /// unmarking later has nothing to strip.
    /// </summary>
    public static string markTemporary(string text) {//SRS015/02.01, SRS015/02.02.10
        if (Environment.SeriesV.Localization.MarkUntranslated.Off) return text;
        return "?*" + text + "*?";
    }

    private readonly TemporaryIDs temporaryIDs;
    public StrID getTemporary(string text, int paramCount) {
        return this.temporaryIDs.getTemporary(text, paramCount);
    }
    public string TemporaryIDs_FileID { get { return this.temporaryIDs.FileID; } }
    public string TemporaryIDs_FileName { get { return this.temporaryIDs.FileName; } }

    /// <summary>
    /// Each new temporary ID gets its own text as both its English and its translated value.
    /// Dictionary.Add throws if the ID is already in either table.
    /// </summary>
    private void temporaryIDs_NewTemporariesAdded(Dictionary<string, StrID> newIDs) {   //Update dictionaries.
        LocalizedStr ls; StrID id;
        foreach(var pair in newIDs) {
            ls = new LocalizedStr(pair.Key); id = pair.Value;
            this.usEnglishStrings.Add(id, ls);
            this.translatedStrings.Add(id, ls);
            this.registerString(id);
        }
        //Note: In ResStr.load() we called temporaryIDs.load() before loading the internal resources.  That means none of
        //these temporary strings have been overwritten (they don't have translations).
    }

    /// <summary>
    /// Both active tables start as aliases of the still-empty English table. load must run before
    /// any lookup returns real text.
    /// </summary>
    private ResStr(Log log) {
        this.log = log;
        temporaryIDs = new TemporaryIDs(log);
        temporaryIDs.NewTemporariesAdded += temporaryIDs_NewTemporariesAdded;
        currentLanguageStrings = usEnglishStrings;
        altLanguageStrings = usEnglishStrings; 
    }

    /// <summary>
    /// Lookup order is the English table, then temporary IDs, then a diagnostic string. It never
    /// returns null for a missing ID.
    /// </summary>
    public string getEnglishString(StrID s) {
        if (usEnglishStrings.ContainsKey(s)) return usEnglishStrings[s].Value;
        if (temporaryIDs.containsStr(s)) return temporaryIDs.getTemporary(s);
        return string.Format("ERROR: String with ID {0} not found for culture {1}",
                            null == s ? "(s is null)" : s.IDName,
                            null == this.usEnglishCulture ? "(usEnglishCulture is null)" : this.usEnglishCulture.Info == null ? "(usEnglishCulture.Info is null)" : this.usEnglishCulture.Info.EnglishName);
    }

    public System.Globalization.CultureInfo GetUsEnglishCulture() {
        if ((this.usEnglishCulture != null) && (this.usEnglishCulture.Info != null))
            return this.usEnglishCulture.Info;

        return CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// True when the table holds the ID without an English fallback marker, or when the selected
    /// culture is US English itself. For the current language it checks translatedStrings, not
    /// currentLanguageStrings.
    /// </summary>
    public bool HasTranslation(StrID s, bool isAlt) {
        Dictionary<StrID, LocalizedStr> translations = isAlt ? altLanguageStrings : translatedStrings;
        if (translations.ContainsKey(s) && translations[s].FallbackCulture != usEnglishCulture)
            return true;

        return GetCulture(isAlt) == usEnglishCulture.Info;
    }

    public CultureInfo GetCulture(bool isAlt) {
        return (isAlt ? altCulture : currentCulture).Info;
    }


    public string getTranslatedString(StrID s, bool isAlt) {
        return (isAlt) ? getTranslatedString_alt(s) : getTranslatedString(s);
    }

    /// <summary>
    /// For a current-language miss, English text is returned wrapped as "?*text*?" unless
    /// MarkUntranslated is off. For example, "Save" becomes "?*Save*?".
    /// </summary>
    public string getTranslatedString(StrID s) {
        if (currentLanguageStrings.ContainsKey(s)) return currentLanguageStrings[s].Value;
        if (temporaryIDs.containsStr(s)) return temporaryIDs.getTemporary(s);
        if (usEnglishStrings.ContainsKey(s)) {
            string eng = usEnglishStrings[s].Value;
            if (Environment.SeriesV.Localization.MarkUntranslated.Off) return eng;
            return "?*" + eng + "*?";
        }

        return string.Format("ERROR: String with ID {0} not found for culture {1} or for US English",
                            null == s ? "(s is null)" : s.IDName,
                            null == this.usEnglishCulture ? "(usEnglishCulture is null)" : this.usEnglishCulture.Info == null ? "(usEnglishCulture.Info is null)" : this.usEnglishCulture.Info.EnglishName);
    }

    /// <summary>
    /// Unlike the current-language lookup, there is no English fallback step here.
    /// </summary>
    public string getTranslatedString_alt(StrID s) {
        if (altLanguageStrings.ContainsKey(s)) return altLanguageStrings[s].Value;
        if (temporaryIDs.containsStr(s)) return temporaryIDs.getTemporary(s);
        return string.Format("ERROR: String with ID {0} not found for culture {1}",
                            null == s ? "(s is null)" : s.IDName,
                            null == this.usEnglishCulture ? "(usEnglishCulture is null)" : this.usEnglishCulture.Info == null ? "(usEnglishCulture.Info is null)" : this.usEnglishCulture.Info.EnglishName);
    }



    /// <summary>
    /// temporaryIDs.load runs first so temporary strings are in place before the resource strings
    /// are read. Each resource string's placeholders are parsed. A malformed string is logged and
    /// skipped. The parameter count is the number of distinct placeholder indices, so "{0} of {1}
    /// ({0})" gives 2. Current and alternate language both end on US English.
    /// </summary>
    private void load() {
        temporaryIDs.load();

        bool thereWereMissingCultures;
        cultures = Cultures.find(this.log, out thereWereMissingCultures);
        usEnglishCulture = new CachedCulture("en-US");
        // Resources are read through the neutral two-letter culture, for example "en" for "en-US".
        CultureInfo cinEnglish = Cultures.Cache.get(usEnglishCulture.Info.TwoLetterISOLanguageName);

        List<string> fmts = new List<string>();

        using (var r = WelsaRia.PResources.Accessor.GetStringResourceSet(cinEnglish)) {
            this.usEnglishStrings.Clear();
            string vEng, key, problem; int numParams;
            foreach (System.Collections.DictionaryEntry d in r) {
                vEng = (string)d.Value;
                key = (string)d.Key;

                fmts.Clear();
                problem = Strings.ExtractFormatParams(vEng, fmts);
                if (problem != null) {
                    Log.writeIntErr(this.log, (NonLocalizableMsg)Msg.L("@String {0}:'{1}' is malformed. This resource string will be ignored.", key, vEng));
                    Log.writeIntErr(this.log, (NonLocalizableMsg)Msg.L(problem));
                    continue;
                }
                Strings.RemoveDuplicateFormats(fmts);
                // CountUniqueFormatParams counts distinct indices itself, so duplicate entries
                // still in fmts do not change numParams.
                numParams = Strings.CountUniqueFormatParams(fmts);
                // Keys that _fromIDName returns null for are dropped without registration.
                StrID id = StrInternal._fromIDName(key, numParams, this.log);
                if (null != id) {
                    this.usEnglishStrings.Add(id, new LocalizedStr(vEng));
                    this.registerString(id);
                }
            }
        }

        // currentCulture is still null here, so the same-culture check cannot short-circuit. The
        // current table becomes the English alias and LanguageSelectionChanged fires.
        this.setLanguage(this.usEnglishCulture, false);
        this.altLanguageStrings = this.usEnglishStrings;
        this.altCulture = this.usEnglishCulture;
    }
    /// <summary>
    /// The new instance is fully loaded and given the old instance's languages before it replaces
    /// theInstance, so readers keep the old tables until the final assignment.
    /// </summary>
    public static void ReLoad() {
        var rsTnew = new ResStr(ResStr.theInstance != null ? ResStr.theInstance.log : null);
        rsTnew.ReLoad_();
        if (ResStr.theInstance != null) {
            rsTnew.SetLanguage(ResStr.theInstance.GetCulture(false), false);
            rsTnew.SetLanguage(ResStr.theInstance.GetCulture(true), true);
        }
        theInstance = rsTnew;
    }
    /// <summary>
    /// After load both cultures are US English. Nulling them first stops setLanguage's same-culture
    /// check from skipping the rebuild when the previous languages are restored.
    /// </summary>
    private void ReLoad_() {
        this.load();
        CultureInfo ciOldAlt = this.altCulture.Info;
        CultureInfo ciOld = this.currentCulture.Info;
        this.altCulture = null;
        this.currentCulture = null;
        SetLanguage(ciOld);
        SetAltLanguage(ciOldAlt);
    }

    internal CachedCulture getSelectedCulture() {//DEBUG/INFO usage only.
        return this.currentCulture;
    }
    internal CachedCulture getAltCulture() {
        return this.altCulture;
    }

    public bool SetAltLanguage(CultureInfo culture) { return SetLanguage(culture, true); }
    public bool SetLanguage(CultureInfo culture) { return SetLanguage(culture, false); }
    /// <summary>
    /// Matches against the cached cultures with ==. It returns false for an unknown culture,
    /// otherwise setLanguage's result.
    /// </summary>
    private bool SetLanguage(CultureInfo culture, bool isAltLanguage) {

        foreach (var c in this.cultures) {
            if (c == culture) {
                this.setLanguage(c, isAltLanguage);
                return true;
            }
        }
        return false;
    }


    public bool setLanguage(CachedCulture culture) { return this.setLanguage(culture, false); }
    /// <summary>
    /// Returns true without rebuilding when the culture is already selected. Otherwise it points
    /// the active table at the English alias or at the matching translated table and, for
    /// non-English, refills that table.
    /// </summary>
    private bool setLanguage(CachedCulture culture, bool isAltLanguage) {
        if (isAltLanguage) {
            if (culture == this.altCulture) return true;
        } else {
            if (culture == this.currentCulture) return true;
        }

        Dictionary<StrID, LocalizedStr> newLangStrings; CachedCulture newCulture;
        if (isAltLanguage) {
            this.altCulture = culture;
            newCulture = culture;
            if (culture == this.usEnglishCulture) {
                newLangStrings = this.usEnglishStrings;
            } else {
                newLangStrings = this.translatedStrings_alt;
            }
            this.altLanguageStrings = newLangStrings;
        } else {
            this.currentCulture = culture;
            newCulture = culture;
            if (culture == this.usEnglishCulture) {
                newLangStrings = this.usEnglishStrings;
            } else {
                newLangStrings = this.translatedStrings;
            }
            this.currentLanguageStrings = newLangStrings;
        }

        string lang = newCulture.Info.TwoLetterISOLanguageName;
        // Chinese is looked up under "zh-CHS" rather than the bare "zh".
        if (lang == "zh") lang = "zh-CHS";
        CultureInfo cinCurr = Cultures.Cache.get(lang);
        bool ok = true;
        // The English table is never cleared or refilled here.
        if (!ReferenceEquals(newLangStrings, usEnglishStrings)) {

            List<string> errors = new List<string>();
            // Only IDs present in the English table get an entry, so the translated table always
            // has the same keys as the English one.
            newLangStrings.Clear();
            using (var rUsEnglish = WelsaRia.PResources.Accessor.GetStringResourceSet(newCulture.Info)) {
                using (var r = WelsaRia.PResources.Accessor.GetStringResourceSet(cinCurr)) {

                    foreach (var pair in usEnglishStrings) {
                        StrID str = pair.Key;
                        var vEng = usEnglishStrings.ContainsKey(str) ? usEnglishStrings[str].Value : "[English string not found]";
                        // Lookup order is the full culture's resources first, then the neutral
                        // language's. Temporary IDs fall back to their own text.
                        string vCurr = rUsEnglish.GetString(str.IDName);
                        if (vCurr == null) vCurr = r.GetString(str.IDName);
                        if (vCurr == null && str.isTemporary()) vCurr = this.temporaryIDs.containsStr(str) ? this.temporaryIDs.getTemporary(str) : "[Temp string not found]";
						
                        var fallback = default(CachedCulture);
                        // A missing translation makes the return value false and marks the entry
                        // as an English fallback. The warning is logged only when
                        // LogResourceWarnings is on.
                        if (vCurr == null) {
                            if (Environment.SeriesV.Localization.LogResourceWarnings.On)
                                Log.writeIntWrn(this.log, (NonLocalizableMsg)Msg.L("@Translation for string {0}:'{1}' not found for language {2}", str.IDName, vEng, culture.Info.EnglishName));
                            fallback = this.usEnglishCulture;
                            ok = false;
                        }

                        if (vCurr != null) {
                            errors.Clear();
                            // A translation whose placeholder set differs from the English one is
                            // replaced by the English text.
                            Strings.ValidateFormatStrings(vEng, vCurr, errors);
                            if (errors.Count > 0) {
                                Log.writeIntErr(this.log, (NonLocalizableMsg)Msg.L("Problem with format string ID:{0} for language {1}. String will fall back to English.", str.IDName, currentCulture.Info.EnglishName));
                                foreach (var e in errors) Log.writeIntErr(this.log, (NonLocalizableMsg)Msg.L(e));
                                ok = false;
                                fallback = this.usEnglishCulture;
                                vCurr = vEng;
                            }
                        }
                        // A missing translation shows marked English; one with mismatched
                        // placeholders uses the English text and is flagged as English fallback.
                        if (vCurr == null) vCurr = markTemporary(vEng);

                        var newStr = new LocalizedStr(vCurr, fallback);
                        newLangStrings.Add(str, newStr);
                    }
                }
            }
        }
        // Raised only for the current language, and also when some strings fell back to English.
        if (!isAltLanguage && LanguageSelectionChanged != null) LanguageSelectionChanged();
        return ok;
    }
} // class ResStr
} // namespace Selmerix.Localization
