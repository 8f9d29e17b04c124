namespace Selmerix.Localization
{
    /// <summary>
    /// Whose language a text is rendered for. TargetConverter casts it to LanguageTarget2, so the
    /// values shared by both enums keep the same numbers.
    /// </summary>
    public enum LanguageTarget
    {
        Display = 0,
        Report = 1,
        English = 2,

        Default = Display,
        User = Display,
        Terminal = Display,
        Env = Display,
        CurrentLanguageTarget = Display,
        LanguageFileActive = Display,
        FileNamePortion = Display,
        ReportLanguage = Report,
        En = English,
    }

    public enum LanguageTarget2
    {
        Display = 0,
        Report = 1,
        English = 2,
        English_LanguageFile = 3,
        English_English = 4,
        Both = 5,

        ReportLanguage = Report,
        Original = English,
        Invariant = English,
    }
}
