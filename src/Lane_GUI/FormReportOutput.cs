// Added: FormReportOutput, where the user picks a report's output (printer, text, XML, delimited, Excel) among
// the ones offered; Lane_GUI_Reports.ShowReportOutputSelectionDialog opens it and no file of the first commit
// declares it. It is the selection dialog of PopupDialogLib with a button an output.
using System.Linq;
using LaneConfigurationLib;
using PopupDialogLib;

namespace Lane_GUI
{
    internal class FormReportOutput : FormSelectionDialog
    {
        public FormReportOutput(string sTitle, ReportOutputTypesSet displayedTypes)
            : base(sTitle, null, ReportOutputTypesHelper.ToList(displayedTypes).Cast<object>().ToArray())
        {
            _AllowCancel = true;
        }

        public ReportOutputTypes _OutputType { get { return (ReportOutputTypes)_SelectedItem; } }
    }
}
