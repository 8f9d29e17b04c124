using System.Diagnostics;

namespace Misc.UtilityClasses
{
	public class ProcessUtility
	{
		/// <summary>
		/// Blocks with no timeout, so the result is true once the process has exited. Start
		/// failures propagate as exceptions.
		/// </summary>
		public static bool RunProcessWait(string process, string args)
		{
			Process p = new Process();
			p.StartInfo.FileName = process;
			p.StartInfo.Arguments = args;
			p.StartInfo.CreateNoWindow = true; 
			p.Start();
			return p.WaitForExit(-1);
		}
	}
}
