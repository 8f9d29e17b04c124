/*
 * Form that lists every PoolIcon with its image, pixel size and image type. The constructor builds
 * the layout once, after InitializeComponent. For each icon it adds a separator line, a size line,
 * and a name label followed by the picture.
 */
using System.Drawing;
using System.Windows.Forms;

using Misc.Enumerations;
using Misc.Text;

namespace IntellispecResources {
	public partial class frmShowPoolIcons: Form {
		public frmShowPoolIcons() {
			InitializeComponent();
			run();
		}

		void run() {

			var icons = EnumHelper.getItems<PoolIcon>();
			int longestName = 0;
			for (var itemIdx = 0; itemIdx < icons.Length; itemIdx++) {
				var poolIcon = icons[itemIdx];
				string key = "" + poolIcon;
				if (key.Length > longestName) {
					longestName = key.Length;
				}
			}
			// Names are padded to the longest enum name plus two characters, so in the monospace
			// font every picture starts at the same column. The size line opens with the same
			// number of spaces so it aligns.
			longestName += 2;
			var monospaceFont = new Font(FontFamily.GenericMonospace, Font.Size);

			flow.Visible = false;
			flow.SuspendLayout();
			for (var itemIdx = 0; itemIdx < icons.Length; itemIdx++) {
				var poolIcon = icons[itemIdx];
				Image img = IconPool.getImage(poolIcon);
				var picBox = new PictureBox();
				picBox.BorderStyle = BorderStyle.Fixed3D;
				picBox.Size = img.Size;
				picBox.Image = img;
				Label labelForPoolIcon = new Label();
				labelForPoolIcon.Font = monospaceFont;
				labelForPoolIcon.AutoSize = true;
				Label labelForSizeOfImage = new Label();
				labelForSizeOfImage.Font = monospaceFont;
				labelForSizeOfImage.Text = string.Format("{0} ({1}x{2}; {3})", new string(' ', longestName), img.Width, img.Height, img.GetType().Name);
				labelForSizeOfImage.AutoSize = true;
				Label labelForPoolIconSeparator = new Label();
				labelForPoolIconSeparator.Font = monospaceFont;
				// The underscores match the size text: 20 padding spaces plus ' (16x16; Bitmap)'
				// give 36.
				labelForPoolIconSeparator.Text = new string('_', labelForSizeOfImage.Text.Length);
				labelForPoolIconSeparator.AutoSize = true;
				var poolIconAsString = "" + poolIcon;
				var lengthDiff = longestName - poolIconAsString.Length;
				var spacing = (lengthDiff >= 0) ? new string(' ', lengthDiff) : string.Empty;
				labelForPoolIcon.Text = poolIconAsString + spacing;
				flow.Controls.Add(labelForPoolIconSeparator);
				flow.SetFlowBreak(labelForPoolIconSeparator, true);
				flow.Controls.Add(labelForSizeOfImage);
				flow.SetFlowBreak(labelForSizeOfImage, true);
				flow.Controls.Add(labelForPoolIcon);
				flow.Controls.Add(picBox);
				flow.SetFlowBreak(picBox, true);
				flow.ResumeLayout();
				flow.Visible = true;
			}
		}
	}
}
