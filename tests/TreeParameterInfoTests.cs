/*
 * Shows TreeViewLib.FormParameterInfo with the localization texts loaded and checks its labels
 * before and after a parameter and value are set. The working directory is switched to the texts
 * folder for StrID.Initialize and restored in finally, even when an assertion fails.
 */
using System.Linq;
using System.Windows.Forms;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    public class TreeParameterInfoTests
    {
        // The tree's parameter information form: captions from the language's texts with a colon,
        // "?" until the change is shown, then the change; Cancel closes it.
        [Fact]
        public void TreeParameterInfo_ShowsTheChange()
        {
            string cwd = System.IO.Directory.GetCurrentDirectory();
            System.IO.Directory.SetCurrentDirectory(LocalizationTests.Texts);
            try
            {
                StrID.Initialize();
                using (var form = new TreeViewLib.FormParameterInfo())
                {
                    form.Show();
                    var texts = form.Controls.OfType<Label>().Select(l => l.Text).ToList();
                    Assert.Contains("Parameter:", texts);
                    Assert.Equal(5, texts.Count(t => t == "?"));

                    form._Parameter = "Belt speed";
                    form._CurrentValue = "7";
                    form.UpdateDisplay();
                    texts = form.Controls.OfType<Label>().Select(l => l.Text).ToList();
                    Assert.Contains("Belt speed", texts);
                    Assert.Contains("7", texts);
                    // No ? remains although only the parameter and the current value were set, so
                    // UpdateDisplay replaces every placeholder, not just those two.
                    Assert.DoesNotContain("?", texts);

                    // The button is found by its control name; clicking it must hide the form, and
                    // the using block still disposes it.
                    form.Controls.OfType<Button>().Single(b => b.Name == "btnCancel").PerformClick();
                    Assert.False(form.Visible);
                }
            }
            finally { System.IO.Directory.SetCurrentDirectory(cwd); }
        }
    }
}
