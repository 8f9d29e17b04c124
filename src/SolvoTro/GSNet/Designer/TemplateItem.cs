/*
 * Keeps a template's full path while list controls display only its file name.
 */
using System.IO;

namespace SolvoTro.GSNet.Designer
{
	internal class TemplateItem
	{
		public string fullFileName = "";

		public TemplateItem(string file)
		{
			fullFileName = file;
		}
		public override string ToString()
		{
			return Path.GetFileName(fullFileName);
		}
	}
}
