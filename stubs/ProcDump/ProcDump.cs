// Stand-in for ProcDump.exe (a Windows tool these machines lack), as HangDump starts it:
// "ProcDump.exe /accepteula <pid> <file>" writes a dump of process <pid> to <file>. Here the dump
// is a core file of the process written by gdb's gcore. Exit code 0 when the dump was written.
using System;
using System.Diagnostics;
using System.IO;

static class ProcDump
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || args[0].ToLowerInvariant() != "/accepteula")
        {
            Console.Error.WriteLine("Usage: ProcDump.exe /accepteula <pid> <file>");
            return 1;
        }
        string pid = args[1];
        string file = Path.GetFullPath(args[2]);
        Console.WriteLine("Writing dump of process " + pid + " to " + file);

        // gcore names its file <prefix>.<pid>.
        var info = new ProcessStartInfo("gcore", "-o \"" + file + "\" " + pid) { UseShellExecute = false };
        using (var gcore = Process.Start(info))
        {
            gcore.WaitForExit();
        }
        string core = file + "." + pid;
        if (!File.Exists(core))
        {
            Console.Error.WriteLine("No dump was written.");
            return 1;
        }
        if (File.Exists(file)) File.Delete(file);
        File.Move(core, file);
        Console.WriteLine("Dump written: " + file);
        return 0;
    }
}
