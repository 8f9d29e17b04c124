/*
 * Entry point of the dump tool. It starts logging, sends exceptions from the shared handler to
 * this log, reads command-line switches for automatic mode, window position and start screen, and
 * then runs the dialog. An explicit position takes precedence; otherwise the window is centred on
 * the chosen screen. Any exception from setup or from the dialog is written to the log, so the
 * program ends without an unhandled error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HangDump
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string [] args)
        {
            Log.Initialize(ProjectFileLocations.SystemLogDirectory + @"\CreateHangDump.log");
            // Exceptions that reach Misc.Exceptions.DefaultExceptionHandler go to this tool's log.
            Misc.Exceptions.DefaultExceptionHandler.LogException = Log.WriteException;
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Parse the arguments to determine if manual or automatic mode.
                // This program should be able to run either automatically or
                // manually - look for --auto flag.
                bool bAutomatic = false;
                int  x = -1, y = -1;
                int  nStartupScreen = 0;

                for (int i = 0; i < args.Length; ++i)
                {
                    // Arguments are matched without regard to case; each one is tested against
                    // every switch, a later repeat overrides an earlier one, and unknown arguments
                    // are ignored.
                    string sArg = args[i].ToLowerInvariant();
                    if (sArg == "--auto")
                    {
                        bAutomatic = true;
                    }
                    if (sArg.StartsWith("/x:"))
                    {
                        string sSub = sArg.Substring("/x:".Length);
                        // A value that fails to parse resets to -1, meaning not given; "/x:-5"
                        // parses but is negative, so it leaves the position unset as well.
                        if (!int.TryParse(sSub, out x))
                        {
                            x = -1;
                        }
                    }
                    if (sArg.StartsWith("/y:"))
                    {
                        string sSub = sArg.Substring("/y:".Length);
                        if (!int.TryParse(sSub, out y))
                        {
                            y = -1;
                        }
                    }

                    if (sArg.StartsWith("/screen:"))
                    {
                        string sSub = sArg.Substring("/screen:".Length);
                        if (!int.TryParse(sSub, out nStartupScreen))
                        {
                            nStartupScreen = 0;
                        }
                    }
                }

                Screen desiredScreen = null;
                // Both coordinates must be zero or more; if only one is given, the screen choice
                // is used instead.
                if (x < 0 || y < 0)
                {
                    // If we don't have an x and y specified, then pick the screen based
                    // on the parameter sent to us.
                    List<Screen> screens = new List<Screen>(Screen.AllScreens);
                    // An out-of-range index, for example /screen:3 with two monitors, falls back
                    // to the first screen in sorted order.
                    if (nStartupScreen < 0 || nStartupScreen >= screens.Count)
                        nStartupScreen = 0;

                    // Sort screens, smallest X and Y first.
                    screens.Sort((lhs,rhs) =>
                        {
                            // Orders by Left, with Top breaking ties.
                            if (ReferenceEquals(lhs,rhs)) 
                                return  0;
                            else if(lhs.Bounds.Left != rhs.Bounds.Left)
                                return  lhs.Bounds.Left.CompareTo(rhs.Bounds.Left);
                            else if(lhs.Bounds.Top != rhs.Bounds.Top)
                                return  lhs.Bounds.Top.CompareTo(rhs.Bounds.Top);
                            else
                                return 0;
                        });

                    // The index counts screens from left to right, so /screen:1 picks the second
                    // screen from the left, with the higher one first when Left values are equal.
                    desiredScreen = screens[nStartupScreen];
                }

                Log.WriteLine("Hang dump tool started.");
                if (bAutomatic)
                {
                    Log.WriteLine("Mode = Automatic");
                }
                else
                {
                    Log.WriteLine("Mode = Interactive");
                }
                Log.WriteLine("Build: " + BuildInfo.BUILTDATETIME);

                FormHangDump form = new FormHangDump(bAutomatic);

                // Set the location of the dialog.
                if (x >= 0 && y >= 0)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new System.Drawing.Point(x, y);
                }
                else if (desiredScreen != null)
                {
                    form.StartPosition = FormStartPosition.Manual;

                    // Centres the form: a screen with Left 1920 and Width 1920 and a form 400 wide
                    // give x = 1920 + 760 = 2680; a form wider than the screen lands left of the
                    // screen's edge.
                    x = desiredScreen.Bounds.Left + ((desiredScreen.Bounds.Width - form.Width) / 2);
                    y = desiredScreen.Bounds.Top + ((desiredScreen.Bounds.Height - form.Height) / 2);
                    form.Location = new System.Drawing.Point(x, y);
                }

                // Blocks until the form closes; the exit line is logged only when Run returns
                // normally.
                Application.Run(form);

                Log.WriteLine("Hang dump tool exits.");
            }
            catch (Exception ex)
            {
                // Setup failures and exceptions escaping the dialog end up here and are logged as
                // message and stack lines through Log.
                Log.WriteException(ex);
            }
        }

    }
}
