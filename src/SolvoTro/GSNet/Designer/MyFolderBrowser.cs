/*
 * Wraps the designer folder browser to pick a template directory. ShowDialog copies the browser's
 * path into selectedDirectory whatever the result, then returns that result.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace SolvoTro.GSNet.Designer
{
	internal class MyFolderBrowser : FolderNameEditor
	{
		public string selectedDirectory = "";
		private string initialDir = "";
	
		public MyFolderBrowser(string initDir)
		{
			initialDir = initDir;
		}
	
		public System.Windows.Forms.DialogResult ShowDialog()
		{
			FolderNameEditor.FolderBrowser browser = new FolderNameEditor.FolderBrowser();
			browser.Description = "Select Template Directory";
			System.Windows.Forms.DialogResult result = browser.ShowDialog();
			selectedDirectory = browser.DirectoryPath;
			return result;
		}
	}
}
