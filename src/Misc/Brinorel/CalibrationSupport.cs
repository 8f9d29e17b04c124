namespace Misc.Brinorel
{
    /// <summary>
    /// The mass sensor's default calibration: normalized transmission (NT, ascending) against the
    /// calibrated value (a fraction). Its first and last points are the end points that
    /// MassSensorCalibration puts around the measured points; the points between are the table it
    /// falls back on before a calibration is loaded.
    /// </summary>
    public class CalibrationSupport
    {
        public readonly double[] xDefaultMassCalibration = { 0.0, 0.2, 0.4, 0.6, 0.8, 1.0 };
        public readonly double[] yDefaultMassCalibration = { 1.0, 0.8, 0.6, 0.4, 0.2, 0.0 };
        // The standards' NT of the base and of the sidewall table, and their calibrated values (CalUnits):
        // the default table's points between its end points.
        public readonly double[] massNtBase = { 0.2, 0.4, 0.6, 0.8 }, massNtSidewall = { 0.2, 0.4, 0.6, 0.8 };
        public readonly double[] CalUnits = { 0.8, 0.6, 0.4, 0.2 };
    }
}
