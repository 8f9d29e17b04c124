namespace Lane_GUI
{
    /// <summary>
    /// Class to hold info about each cal standard
    /// </summary>
    public class calStandardSpec
    {
        public string _standardName;
        public double _thickness;
        public int _nominalBacklight;
        public int _nominalBottle;

        /// <summary>
        /// Plain holder for one calibration standard; its fields are public and stay writable after
        /// construction.
        /// </summary>
        public calStandardSpec(string name, double thickness, int nominalBacklight, int nominalBottle)
        {
            _standardName = name;
            _thickness = thickness;
            _nominalBacklight = nominalBacklight;
            _nominalBottle = nominalBottle;
        }
    }
} // end of Lane_GUI namespace
