namespace ParameterLib
{
    /// <summary>
    /// The level of parameters the property grid shows: the normal ones, also those of the
    /// initial setup, or all of them (hidden ones included).
    /// </summary>
    public class PG_ParamVisibility
    {
        public enum Visibility
        {
            Normal,
            InitialSetup,
            ShowAll,
        }

        public static bool IsShowAll(Visibility visibility) { return visibility == Visibility.ShowAll; }
        public static bool IsInitialSetup(Visibility visibility) { return visibility == Visibility.InitialSetup; }

        /// <summary>Whether the level shows the parameters' own (untemplated) texts.</summary>
        public static bool IsShowUntemplated(Visibility visibility)
        {
            return visibility == Visibility.Normal || visibility == Visibility.InitialSetup || visibility == Visibility.ShowAll;
        }
    }
}
