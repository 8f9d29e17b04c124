// The entry of each program's exe: it runs its part's own Program.Main, which stays in the
// Intellispec library (other files of the part use it). The exe project names that class.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

static class Entry
{
    [STAThread]
    static int Main(string[] args)
    {
        string name = ((AssemblyMetadataAttribute)Attribute.GetCustomAttribute(
            typeof(Entry).Assembly, typeof(AssemblyMetadataAttribute))).Value;
        string[] parts = name.Split(',');
        MethodInfo main = Assembly.Load(parts[0]).GetType(parts[1], true)
            .GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            object result = main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args });
            return result is int code ? code : 0;
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }
}
