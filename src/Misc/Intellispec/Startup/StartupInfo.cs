/*
 * Keeps a shared startup-complete flag on one instance that Instance() creates on first call and
 * returns afterwards.
 */
namespace Misc.Intellispec.Startup
{
  public class StartupInfo
  {
    public bool _SystemStartupComplete;

    private static StartupInfo s_instance;

    public static StartupInfo Instance()
    {
      if (s_instance == null)
      {
        s_instance = new StartupInfo();
      }

      return s_instance;
    }

    public StartupInfo()
    {
    }
  }
}
