/*
 * Keeps the temporary-IDs folder and file name as process-wide static state; the folder starts as
 * the Logs subfolder of the logging base folder and can be changed or reset.
 */
namespace Selmerix.Localization
{
	public static class Settings
	{
	    private static readonly string default_temporaryIDsDir = global::Logging.ISpecLog.BaseFolder + @"\Logs\";
	    private static string temporaryIDsDir = default_temporaryIDsDir;
	    private static string temporaryIDsName = "temporaryIDs.txt";
	    public static string TemporaryIDsDir { get { return temporaryIDsDir; } }
	    public static string TemporaryIDsName { get { return temporaryIDsName; } }
	    public static bool IsDefaultTemporaryIDsDir()
	    {
	      return temporaryIDsDir == default_temporaryIDsDir;
	    }
	    public static void SetTemporaryIDsDir(string fullPath)
	    {
	      // Null resets to the default folder.
	      if(fullPath==null) fullPath = default_temporaryIDsDir;
	      temporaryIDsDir = fullPath;
	    }
	}
}
