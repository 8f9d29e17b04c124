/*
 * Build metadata kept as constants, plus an assembly-level attribute holding a path string.
 * BUILTDATETIME is parsed once, when the type is first initialized, from the same text as the
 * private invariant string.
 */
using System;

public static class BuildInfo
{
    private const string BUILTDATETIMEInvariantString = "2014-11-24T16:37:27";
    public const string BUILTBY = "builder";
    public const string BUILTONMACHINE = "BUILD-PC";
    public const string BUILTONOS = "Microsoft Windows NT 6.1.7601 Service Pack 1";
    public const string BUILTONPATH = @"D:\Usr\builder\Projects";
    public static readonly DateTime BUILTDATETIME = DateTime.Parse("2014-11-24T16:37:27");
}

/// <summary>
/// Allowed only on assemblies and not inherited; the path passed in is stored as is in the
/// read-only Path field.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
public class BuildPathAttribute : Attribute
{
    public readonly string Path;
    public BuildPathAttribute(string path)
    {
        Path = path;
    }
}
