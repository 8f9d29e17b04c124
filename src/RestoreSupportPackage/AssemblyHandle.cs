/*
 * Declares a public class that has no fields, properties or methods.
 */
using System.IO.Compression;
using System.Windows.Forms;

namespace RestoreSupportPackage
{
    public class AssemblyHandle
    {
    }

}
