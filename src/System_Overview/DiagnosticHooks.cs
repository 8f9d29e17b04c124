// The diagnostics entries the overview's tools menu offers; the first commit registers none, so the
// menu keeps the items of its designer.
using System.Windows.Forms;

namespace System_Overview
{
    static class DiagnosticHooks
    {
        public static void SystemOverview_InsertHooksIntoToolsMenu(ToolStripItemCollection items)
        {
        }
    }
}
