/*
 * Picks a localized unit or state label for one mass sensor, and keeps an exponentially weighted
 * running average of values. massSensorState builds a CurrentMassData for its index on each call
 * and checks the sensor kind first. Only other sensors go on to MassValueConversion, whose
 * processed state maps to a unit message, and getStateString translates that message.
 * ExpWeightedAverage blends each added value into the average with a weight that can step down on
 * a count schedule, under one lock shared by AddValue and the schedule setters. massDeveloper only
 * passes through a flag from ThemesHelper.
 */
using Misc.GUI;
using Selmerix.Localization;
using System;
using System.Linq;

namespace Lane_GUI
{
    public class massSensorState
    {
        /// <summary>
        /// Index passed to CurrentMassData and MassValueConversion on each call; it is not checked
        /// here.
        /// </summary>
        private int sensorIndex;
        public massSensorState(int SensorIndex)
        {
            sensorIndex = SensorIndex;
        }
        /// <summary>
        /// Order matters: a nylon sensor gets the nylon label even if it would also match the SIM
        /// or FHCPHF checks. Only the remaining sensors reach the processed-state lookup, where any
        /// state other than NT, Calibrated or Scaled falls back to the undefined-unit message.
        /// </summary>
        public Msg GetStateMsg()
        {
            Msg msg;
            // A new CurrentMassData is built on every call rather than kept between calls.
            CurrentMassData sensordata = new CurrentMassData(sensorIndex);
            if (sensordata.IsNylonSensor())
            {
                msg = Msg.F(Str.Nylon.Layer);
            }
            else if(sensordata.IsSIM()|| sensordata.IsFHCPHF())
            {
                msg = Msg.F(Str.Value.Dflt);
            }
            else
            {
                MassValueConversion massConverter = new MassValueConversion();
                MassValueConversion.sensorProcessedState processed = massConverter.GetProcessedState(sensorIndex);

                switch (processed)
                {
                    case MassValueConversion.sensorProcessedState.NT:
                        msg = Msg.F(Str.NT.Mass);
                        break;

                    case MassValueConversion.sensorProcessedState.Calibrated:
                        msg = Msg.F(Term.Cal_Units.Dflt);
                        break;

                    case MassValueConversion.sensorProcessedState.Scaled:
                        msg = Msg.F(Str.grams.Dflt);
                        break;
                    default:
                        msg = Msg.F(Str.Undefined.Unit);
                        break;
                }
            }
            return msg;
        }
        public string getStateString()
        {
            return GetStateMsg().ToTranslatedString();
        }
    }

    public class massDeveloper
    {        
        public bool isMassDeveloper()
        {
            return ThemesHelper.DonsPC;
        }
    }
    /// <summary>
    /// Each value moves the average by the sensitivity fraction: with average 10, sensitivity 0.3
    /// and value 20, the new average is 0.7*10 + 0.3*20 = 13.
    /// </summary>
    public class ExpWeightedAverage
    {
        private double _Average;
        private int _ValueCount;
        private double _Sensitivity;
        private bool _AutoUpdateSensitivityEnable;
        /// <summary>
        /// Counts and weights are paired by position, so both arrays have the same length whenever
        /// a schedule is stored.
        /// </summary>
        private int[] _AutoUpdateCountSchedule;
        private weight[] _AutoUpdateSensitivitySchedule;
        private weight _InitialWeight;

        public enum weight { ultraLow, low, lowMedium, medium, mediumHigh, high};

        private Object thisLock = new Object();

        public ExpWeightedAverage()
        {
            _ValueCount = 0;
            _Average = 0;
            _Sensitivity = 1.0;
            _AutoUpdateSensitivityEnable = false;
            _InitialWeight = weight.mediumHigh;
        }

        /// <summary>
        /// Only the count is cleared; the old average stays but is overwritten by the next value,
        /// since a count of zero forces a weight of 1.0.
        /// </summary>
        public void Reset()
        {
            _ValueCount = 0;
            if(_AutoUpdateSensitivityEnable)
            {
                SetSensitivity(_InitialWeight);
            }
        }
        public void SetSensitivitySchedule()
        {
            // C# locks are reentrant, so the overload taking this same lock again does not block.
            lock (thisLock)
            {
                _ValueCount = 0;
                // With these defaults the first value is taken whole and values 2 to 20 use 0.3.
                // From the 21st value the weight is 0.1, from the 36th it is 0.055, and from the
                // 61st it is 0.025.
                int[] defaultSchedule = { 20, 35, 60 };
                weight[] defaultWeight = { weight.medium, weight.lowMedium, weight.low };
                SetSensitivitySchedule(weight.mediumHigh, defaultSchedule, defaultWeight, true);
            }            
        }
        /// <summary>
        /// Does nothing when enable is false or the two arrays differ in length. Otherwise it
        /// applies the initial weight at once and restarts the count, so the schedule runs from its
        /// start.
        /// </summary>
        public void SetSensitivitySchedule(weight initialWeight , int[] CountSchedule , weight[] WeightSchedule, bool enable)
        {
            if (enable)
            {
                lock (thisLock)
                {
                    _InitialWeight = initialWeight;
                    if (CountSchedule.Count() == WeightSchedule.Count())
                    {
                        SetSensitivity(initialWeight);
                        _AutoUpdateSensitivityEnable = false;
                        _AutoUpdateCountSchedule = CountSchedule;
                        _AutoUpdateSensitivitySchedule = WeightSchedule;
                        _AutoUpdateSensitivityEnable = enable;
                        _ValueCount = 0;
                    }
                }
            }
        }
        public double GetSensitivity()
        {
            return _Sensitivity;
        }
        /// <summary>
        /// Counts the names in weight, which is six.
        /// </summary>
        static public int sensitivityLevels()
        {
            string[] strings = Enum.GetNames(typeof(weight));
            return (strings.Length);
        }

        /// <summary>
        /// Values outside (0, 1], such as 0 or 1.5, are ignored and leave the old sensitivity.
        /// </summary>
        public void SetSensitivity(double sensitivity)
        {
            if (sensitivity > 0 && sensitivity <= 1)
            {
                _Sensitivity = sensitivity;
            }
        }

        public void SetSensitivity(weight w)
        {
            switch (w)
            {
                case weight.ultraLow:
                    _Sensitivity = 0.01;
                    break;
                case weight.low:
                    _Sensitivity = 0.025;
                    break;
                case weight.lowMedium:
                    _Sensitivity = 0.055;
                    break;
                case weight.medium:
                    _Sensitivity = 0.1;
                    break;
                case weight.mediumHigh:
                    _Sensitivity = 0.3;
                    break;
                case weight.high:
                    _Sensitivity = 1;
                    break;
            }
        }

        public void AddValue(double val)
        {
            lock (thisLock)
            {
                if (_AutoUpdateSensitivityEnable)
                {
                    // The schedule is checked before the count increments, so a switch at count n
                    // applies to the (n+1)th value; counts not in the schedule keep the current
                    // sensitivity.
                    for (int i = 0; i < _AutoUpdateCountSchedule.Count() ; i++)
                    {
                        if (_ValueCount == _AutoUpdateCountSchedule[i])
                        {
                            SetSensitivity(_AutoUpdateSensitivitySchedule[i]);
                            break;
                        }
                    }
                }
                // The first value after construction, Reset or a new schedule replaces the average
                // outright instead of blending with the earlier one.
                double local_sensitivity = (_ValueCount == 0) ? 1.0 : _Sensitivity;
                _Average = (1 - local_sensitivity) * _Average + local_sensitivity * val;
                _ValueCount++;
            }
        }

        public double Average()
        {
            return _Average;
        }
    }
}
