namespace Lane_GUI
{
    /// <summary>
    /// File names needed for series 4 access
    /// </summary>
    public class series4Files
    {
        public series4Files()
        {

        }
        #region Data Members
        public static string seriesFourMassBasePath = "C:\\Intellimass";
        /// <summary>
        /// Static initializers run in textual order, so the base path must stay declared first.
        /// Both derived paths end with a backslash.
        /// </summary>
        public static string seriesFourMassDataPath = seriesFourMassBasePath + "\\data\\";
        public static string seriesFourMassDataExportPath = seriesFourMassBasePath + "\\DataExport\\";

        #endregion

    } // end of series4Files class
} // end of Lane_GUI namespace
