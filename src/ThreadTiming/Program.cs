/*
 * Starts a Windows Forms app by setting text rendering, pointing resource lookup at a resource
 * executable, reading registry settings, starting logging and choosing a screen. It then runs
 * initialization and shows FormRTThreadTimingV2 as the main window until it closes.
 */
using System;
using System.Windows.Forms;

using Misc.Exceptions;
using Logging;
using static Environment.SeriesV.UserInterface;
using IntellispecResources;

namespace ThreadTiming
{
    /// <summary>
    /// Pairs a display label with a multiplier, and ToString returns the label so list controls
    /// show it.
    /// </summary>
    internal class TimeUnit
    {
        public string _Label;
        public double _Multiplier;

        public override string ToString()
        {
            return _Label;
        }
    }
    internal static class Program
    {

        [STAThread]
        static void Main()
        {

            // This must run before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");

            Environment.Environment.readFromRegistry();
            Logging.ISpecLog.init(95);
            Screens.Positioning.SystemScreenIndex = Environment.SeriesV.UserInterface.SystemScreenIndex.Value;

            Screens.Positioning.UseDefaultScreen();

            Initializer.InitializeAll();
            // The using block disposes the form once Run returns after the window closes.
            using (FormRTThreadTimingV2 f = new FormRTThreadTimingV2(true))
            {
                Application.Run(f);
            }
        }


    }

}
