/*
 * Shows FormParameterInfo with its parameter, user and values set, then checks its labels and
 * caption before and after UpdateDisplay. StrID.Initialize runs with the working folder set to the
 * texts folder, and finally puts the folder back.
 */
using System.Linq;
using System.Windows.Forms;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    public class ParameterInfoTests
    {
        // A parameter's information (who changed it, when, before and after) shows in its form
        // with the captions in the language's texts; Cancel closes it.
        [Fact]
        public void ParameterInfo_ShowsTheChange()
        {
            // Kept so finally restores the process-wide working folder for later tests.
            string cwd = System.IO.Directory.GetCurrentDirectory();
            System.IO.Directory.SetCurrentDirectory(LocalizationTests.Texts);
            try
            {
                StrID.Initialize();
                using (var form = new InspectionEditorLib.FormParameterInfo())
                {
                    form._Parameter = "Belt speed";
                    form._ChangedBy = "operator";
                    form._PreviousValue = "5";
                    form._CurrentValue = "7";
                    form.Show();
                    var texts = form.Controls.OfType<Label>().Select(l => l.Text).ToList();
                    // Setting the properties alone shows nothing; UpdateDisplay puts them on the
                    // labels.
                    Assert.DoesNotContain("Belt speed", texts);
                    form.UpdateDisplay();
                    texts = form.Controls.OfType<Label>().Select(l => l.Text).ToList();
                    Assert.Contains("Belt speed", texts);
                    Assert.Contains("operator", texts);
                    Assert.Contains("7", texts);
                    Assert.Equal("Parameter Information", form.Text);

                    // Cancel hides the form.
                    form.Controls.OfType<Button>().Single(b => b.Name == "btnCancel").PerformClick();
                    Assert.False(form.Visible);
                }
            }
            finally { System.IO.Directory.SetCurrentDirectory(cwd); }
        }
    }
}
