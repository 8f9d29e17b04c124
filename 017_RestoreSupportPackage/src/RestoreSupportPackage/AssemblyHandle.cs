using System.IO.Compression;
using System.Windows.Forms;

using JalroNexLogger;
using StringHelper;
using GUIElements;
using PrimaryLogFile;
using PopupDialog;
namespace RestoreSupportPackage
{
    /// <summary>
    /// Empty marker type; other code uses it to locate this assembly.
    /// </summary>
    public class AssemblyHandle
    {
    }

}
