/*
 * Converts calibrated mass sensor readings into scaled values using a linear slope and intercept
 * read from an INI file. massSensorIsScaled is the entry point: it checks that the file exists,
 * loads the coefficients through readMassScaleCoefficients, and sets the scaled flag that
 * convertCalibratedToScaled checks before applying the line. A file whose slope is not positive is
 * rejected and renamed so it is not picked up again. Diagnostics go through a shared trace helper
 * gated by tracing flags.
 */
using System.IO;
using System;

using Misc.Brinorel;
using Misc.File;
using Misc.Intellispec;

using Logging;

using Selmerix.Localization;

namespace LaneConfigurationLib
{
    public class MassSensorScaling
    {
        ///*************************************
        // * mass sensors Scaling here.
        // ******************
        private double intercept;
        private double slope;
        private double rFactor;
        private bool useZeroIntercept;
        private int sensorIndex;//using with array!.
        private bool scaledSet;
        private bool scaled;        //Calibrated or Scaled in  mass.
        private bool functionSelect;    //Linear Or LSQ
        public bool _useZeroIntercept
        {
           
            get { return this.useZeroIntercept; }
        
        }
        public int _sensorIndex ///index based array of mass sensor!!, Configuration item based zero index.!!
        {
          set { sensorIndex = value; }
          get { return sensorIndex; }
        }
        public bool _scaledSet
        {
            set { scaledSet = value; }
            get { return scaledSet; }
        }
        public bool _scaled
        {
            set { scaled = value; }
            get { return scaled; }
        }
        public bool _functionSelect
        {
            set { functionSelect = value; }
            get { return functionSelect; }
        }
       
        /// <summary>
        /// Clears both flags, so convertCalibratedToScaled passes values through until
        /// massSensorIsScaled runs again.
        /// </summary>
        public void MassSensorCalibration()
        {
            _scaledSet = false;
            scaled = false;
            

        }

        public double convertCalibratedToScaled(double calibratedValue, ref string sError)
        {
            double scaledValue;
            
            // Unscaled sensors return the input unchanged, and sError is left as it was.
            if (false == scaled) return calibratedValue; //Val is Calibrated value!!
            
            
            // For example, slope 2.0, intercept 0.5 and input 10.0 give 20.5.
            scaledValue = calibratedValue * slope + intercept;
            return scaledValue;
        
        }

        public void readMassScaleCoefficients(ref string sError,string filespec)
        {
            // Missing keys default to 0.0, so a file without a slope entry gives slope 0, which
            // massSensorIsScaled then rejects.
            iniFileIO iniClass = new iniFileIO(filespec);
            ScalingSupport temp = new ScalingSupport();

            slope = iniClass.readDouble(temp.IniFile_coefKey, temp.IniFile_coefSlope, 0.0);
            intercept = iniClass.readDouble(temp.IniFile_coefKey, temp.IniFile_coefInterceptY,0.0);
            rFactor = iniClass.readDouble(temp.IniFile_coefKey, temp.IniFile_coefRsquared,0.0);
            string temp1 = iniClass.readString(temp.IniFile_coefKey, temp.IniFile_useZeroIntercept, temp.IniFile_False);
            // Uses Contains, so any value holding the true token counts as true; a missing key
            // falls back to the false token.
            useZeroIntercept = (temp1.Contains(temp.IniFile_True))?true:false;
            TraceLine("massSensorScaling readMassScaleCoefficients useZeroIntercept = " + useZeroIntercept);

        }

        /// <summary>
        /// Copies out the values from the last read; before any read they are the C# field defaults
        /// of zero and false.
        /// </summary>
        public void getCoefficients(ref double intercept_, ref double slope_, ref double rFactor_, ref bool useZeroIntercept_)
        {
            intercept_ = intercept;
            slope_ = slope;
            rFactor_ = rFactor;
            useZeroIntercept_ = useZeroIntercept;
        }


        public bool massSensorIsScaled(string filespec)
        {
            bool result = File.Exists(filespec);
            if (result)
            {
                // Set before reading so a valid file leaves the sensor scaled; the slope check
                // below may clear it again.
                scaled = true;
                string sError = "";
                readMassScaleCoefficients(ref sError, filespec);
                
                // A non-positive slope marks the file as unusable: the method returns false and
                // scaled is cleared, so readings pass through unscaled.
                if (slope <= 0.0)
                {
                    
                    result = false;
                    scaled = false;
                    Log.writeWarning(Msg.S(Str.The_mass_scaling_file_R0_is_invalid_the_slope_is_not_positive_.Dflt, (Name)filespec));
                    System.IO.FileInfo tFileInfo = new System.IO.FileInfo(filespec);
                    // The new name is the lowercased path with ".ini" replaced by ".crpt", which
                    // keeps the rejected file out of the File.Exists check on later calls.
                    string newName = filespec.ToLower();
                    newName = newName.Replace(".ini", ".crpt");
                    // A leftover .crpt file is deleted first, because FileInfo.MoveTo throws when
                    // the target already exists.
                    if (File.Exists(newName))
                    {
                        try
                        {
                            File.Delete(newName);
                          
                        }
                        catch (SystemException e1)
                        {
                            // Delete and move failures are only traced, never rethrown, so the
                            // method still returns false.
                            TraceLine_Forced("massSensorIsScaled A Error: {0}", e1.Message);
                        }
                    }
                    try
                    {
                        tFileInfo.MoveTo(newName);
                        
                    }
                    catch (SystemException e2)
                    {
                        TraceLine_Forced("massSensorIsScaled B Error: {0}", e2.Message);
                    }
                }
        
            }
            else
                scaled = false;
            
            // Set on every path to record that the check has run, whatever its outcome.
            scaledSet = true;
            return result;
        
        }

        ///*************************************
        // * mass sensors Scaling End !!
        // ******************

        #region Diagnostics

        static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.HWC, fmt, args);
        }

        static void TraceLine_Forced(string fmt, params object[] args)
        {
            // Forced traces pass TracingFlags.ALL to the shared overload below.
            TraceLine(TracingFlags.ALL, fmt, args);
        }

        static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // A trace prints when its flags are enabled or when the flags value equals
            // long.MaxValue.
            if (Tracing.FlagsSet(flags) || (long)flags == long.MaxValue)
            {
                DebugOut.TraceLine("Mass Scaling", fmt, args);
            }
        }
        #endregion


    }//end of class
}//end of namespace
