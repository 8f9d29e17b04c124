/*
 * Reads an XML device file and lists each device element in a sorted list box. Selecting a device
 * previews it by rendering a throwaway widget to a bitmap, and OK applies the device to the
 * designer's widget. deviceFileName is the shared state: form load and the file link both open it,
 * and the extra-data overrides write it to and read it from the registry. OpenDeviceFile rebuilds
 * deviceDocument before the list is refilled. Preview and OK build their widget node from that
 * same document and differ only in layout margins. Most steps swallow exceptions, so a bad file
 * just leaves the list or the preview empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing.Imaging;
using Microsoft.Win32;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Designer
{
	public class DeviceSelector : BaseWidgetDesigner
	{				
		private System.Windows.Forms.ListBox deviceListbox;
		private System.Windows.Forms.PictureBox devicePreview;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel selectDeviceFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// An empty or null name means no file, and OpenDeviceFile then returns at once.
		/// </summary>
		private string deviceFileName = "";
		/// <summary>
		/// Null until a file parses, and set back to null when parsing fails. New elements are
		/// created in this document because the device nodes being appended belong to it.
		/// </summary>
		private XmlDocument deviceDocument = null;


		public DeviceSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public DeviceSelector(SolvoTro.GSNet.Widgets.Widget w) : base(w)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Supplies this dialog's section name to the base designer.
		/// </summary>
		protected override string GetRegistrySectionName()
		{
			return "DeviceSelector";
		}
	
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cancel = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.selectDeviceFile = new System.Windows.Forms.LinkLabel();
			this.devicePreview = new System.Windows.Forms.PictureBox();
			this.deviceListbox = new System.Windows.Forms.ListBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "Selected Device Preview:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Available Devices:";
			// 
			// cancel
			// 
			this.cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(496, 404);
			this.cancel.Name = "cancel";
			this.cancel.TabIndex = 11;
			this.cancel.Text = "Cancel";
			// 
			// ok
			// 
			this.ok.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(412, 404);
			this.ok.Name = "ok";
			this.ok.TabIndex = 10;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// selectDeviceFile
			// 
			this.selectDeviceFile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.selectDeviceFile.Location = new System.Drawing.Point(8, 412);
			this.selectDeviceFile.Name = "selectDeviceFile";
			this.selectDeviceFile.Size = new System.Drawing.Size(192, 16);
			this.selectDeviceFile.TabIndex = 9;
			this.selectDeviceFile.TabStop = true;
			this.selectDeviceFile.Text = "Click here to select a new Device File";
			this.selectDeviceFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectDeviceFile_LinkClicked);
			// 
			// devicePreview
			// 
			this.devicePreview.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.devicePreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.devicePreview.Location = new System.Drawing.Point(160, 24);
			this.devicePreview.Name = "devicePreview";
			this.devicePreview.Size = new System.Drawing.Size(412, 372);
			this.devicePreview.TabIndex = 8;
			this.devicePreview.TabStop = false;
			// 
			// deviceListbox
			// 
			this.deviceListbox.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Left));
			this.deviceListbox.IntegralHeight = false;
			this.deviceListbox.Location = new System.Drawing.Point(8, 24);
			this.deviceListbox.Name = "deviceListbox";
			this.deviceListbox.Size = new System.Drawing.Size(144, 372);
			this.deviceListbox.Sorted = true;
			this.deviceListbox.TabIndex = 7;
			this.deviceListbox.SelectedIndexChanged += new System.EventHandler(this.deviceListbox_SelectedIndexChanged);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Title = "Select Device File";
			// 
			// DeviceSelector
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(580, 434);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.label1,
																		  this.cancel,
																		  this.ok,
																		  this.selectDeviceFile,
																		  this.devicePreview,
																		  this.deviceListbox});
			this.Name = "DeviceSelector";
			this.Text = "Device Selector";
			this.Load += new System.EventHandler(this.NewDeviceForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Button Events
		/// <summary>
		/// With a device selected, reads it into the designer's widget with every property flag,
		/// using the smaller layout. With nothing selected, it closes and applies nothing.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			if (deviceListbox.SelectedItem != null)
			{
				XmlNode node = CreateWidgetNode((DeviceItem)deviceListbox.SelectedItem, false);
				TemplateWidgetFlags flags = SolvoTro.GSNet.Widgets.Widget.GetAllWidgetPropertyFlags();
				Widget.ReadProperties(node, flags);
			}
			Close();
		}
		#endregion

		#region Private

		/// <summary>
		/// Builds a widget element from two children. deviceList holds the device node, and
		/// deviceLayoutData holds one layoutItem with fractional size and position. Returns null
		/// for a null item or on any exception, such as when deviceDocument is null.
		/// </summary>
		private XmlNode CreateWidgetNode(DeviceItem item, bool largeVersion)
		{
			XmlNode node = null;

			try
			{
				if (item != null)
				{
					node	= deviceDocument.CreateElement("widget");
					XmlNode deviceNode	= deviceDocument.CreateElement("deviceList");
					XmlNode layoutNode = deviceDocument.CreateElement("deviceLayoutData");
					XmlNode itemNode = deviceDocument.CreateElement("layoutItem");

					deviceNode.AppendChild(item.deviceNode);
					layoutNode.AppendChild(itemNode);
					// Both layouts are centred: .95 + 2×.025 = 1 and .85 + 2×.075 = 1. The preview
					// therefore nearly fills the picture box, while the applied widget gets a
					// wider border.
					if (largeVersion)
					{
						XmlHelper.WriteElement(deviceDocument, itemNode, "width", ".95");
						XmlHelper.WriteElement(deviceDocument, itemNode, "height", ".95");
						XmlHelper.WriteElement(deviceDocument, itemNode, "x", ".025");
						XmlHelper.WriteElement(deviceDocument, itemNode, "y", ".025");
					}
					else
					{
						XmlHelper.WriteElement(deviceDocument, itemNode, "width", ".85");
						XmlHelper.WriteElement(deviceDocument, itemNode, "height", ".85");
						XmlHelper.WriteElement(deviceDocument, itemNode, "x", ".075");
						XmlHelper.WriteElement(deviceDocument, itemNode, "y", ".075");
					}
					node.AppendChild(deviceNode);
					node.AppendChild(layoutNode);
					node.SelectSingleNode("descendant::device");
				}
			}
			catch (Exception) {}

			return node;
		}
		#endregion

		/// <summary>
		/// Shows a file dialog that checks the file and path exist. On OK it stores the path and
		/// reloads the list, and on cancel it leaves the current file and list as they are.
		/// </summary>
		private void selectDeviceFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*" ;
				dlg.FilterIndex = 1 ;
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					deviceFileName = dlg.FileName;
					OpenDeviceFile();
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Builds the large-layout node and reads it into a new widget sized to the picture box. It
		/// exports that widget as a bitmap into memory and shows the bitmap. Any failure keeps the
		/// previous image.
		/// </summary>
		private void deviceListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (deviceListbox.SelectedItem != null)
				{
					XmlNode node = CreateWidgetNode((DeviceItem)deviceListbox.SelectedItem, true);
					SolvoTro.GSNet.Widgets.Widget widget = new SolvoTro.GSNet.Widgets.Widget();
					widget.Size = devicePreview.Size;
		
					TemplateWidgetFlags flags = SolvoTro.GSNet.Widgets.Widget.GetAllWidgetPropertyFlags();
					widget.ReadProperties(node, flags);

					Graphics g = CreateGraphics();
					Stream stream = new MemoryStream();
					widget.Export(g, stream, ImageFormat.Bmp);
					// Rewinds after writing so that Image.FromStream reads the bitmap from its
					// start.
					stream.Position = 0;
					devicePreview.Image = Image.FromStream(stream); 
					g.Dispose();		
				}
			}
			catch (Exception) {}
		}

		protected override void GetExtraRegistryData(RegistryKey regKey)
		{
			try
			{
				// When the value is missing, GetValue returns null and ToString throws. The
				// exception is swallowed, so deviceFileName keeps its previous value.
				deviceFileName = regKey.GetValue("deviceFileName").ToString();
			}
			catch (Exception) {}
		}
	
		protected override void SetExtraRegistryData(RegistryKey regKey)
		{
			try
			{
				regKey.SetValue("deviceFileName", deviceFileName);
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Clears the list and the preview before parsing, so a failed load shows nothing rather
		/// than the old file's devices.
		/// </summary>
		private void OpenDeviceFile()
		{
			if (deviceFileName == null || deviceFileName.Length < 1)
				return;

			deviceListbox.Items.Clear();
			devicePreview.Image = null;
			try
			{
				if (CreateDeviceXmlDocument())
				{
					LoadDeviceListBox();
				}
			}
			catch (Exception) {}
		}


		/// <summary>
		/// Parses deviceFileName into a new deviceDocument. On any error it returns false and sets
		/// the document to null. A null XmlResolver stops external resources such as DTDs from
		/// being fetched. The reader is closed on both paths.
		/// </summary>
		private bool CreateDeviceXmlDocument()
		{
			bool success = false;
			XmlTextReader reader = null;

			deviceDocument = new XmlDocument();
			try
			{
				reader = new XmlTextReader(deviceFileName);
				reader.XmlResolver = null;
				deviceDocument.Load(reader);
				success = true;
			}
			catch (Exception)
			{
				deviceDocument = null;
			}

			if (reader != null)
				reader.Close();

			return success;
		}


		private void LoadDeviceListBox()
		{
			try
			{
				// Each device element at any depth becomes one entry. Selecting index 0 raises
				// SelectedIndexChanged, which draws the first preview.
				XmlNodeList list = deviceDocument.SelectNodes("descendant::device");
				if (list != null)
				{
					foreach(XmlNode node in list)
					{
						DeviceItem item = new DeviceItem(node);
						deviceListbox.Items.Add(item);
					}
				}

				if (deviceListbox.Items.Count > 0)
				{
					deviceListbox.SelectedIndex = 0;
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Loads whatever name is set when the form opens, so an empty name shows an empty list.
		/// </summary>
		private void NewDeviceForm_Load(object sender, System.EventArgs e)
		{
			OpenDeviceFile();
		}
	}


	/// <summary>
	/// Wraps one device element, and its deviceName child text is what the list box shows and sorts
	/// by.
	/// </summary>
	internal class DeviceItem
	{
		internal	XmlNode deviceNode = null;
		internal	string deviceName = "device";

		public DeviceItem(XmlNode node)
		{
			deviceNode = node;
			deviceName = XmlHelper.ReadElementString(node, "deviceName");
		}
		public override string ToString()
		{
			return deviceName;
		}
	}
}
