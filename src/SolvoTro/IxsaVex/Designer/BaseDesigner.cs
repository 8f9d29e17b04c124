/*
 * Two base dialog forms for editing a chart. BaseDesigner saves each designer's window position
 * and size under its own registry section in HKLM when it closes, reads them back when it loads,
 * and also keeps the style picker settings in the shared "DefaultDesigner" section. Subclasses
 * pick the section name and can add their own values through the two registry hooks.
 * ChartPreviewDesigner copies the given chart's properties into a preview chart inside a scrolling
 * panel, where the user can edit them. Only the OK path writes the edits back to the given chart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Designer
{
	#region Base Picker Designer

	/// <summary>
	/// Summary description for BaseDesigner.
	/// </summary>
	public class BaseDesigner : System.Windows.Forms.Form
	{

		/// <summary>
		/// Root path for all designer sections; the section name from GetRegistrySectionName, or
		/// "DefaultDesigner", is appended to it.
		/// </summary>
		private static string DESIGNERS_REGKEY_SECTION = GlobalConstants.RegistryHKLMProductName+@"Designers\";

		/// <summary>
		/// Read-only to subclasses: GetRegistryData fills these from the shared DefaultDesigner
		/// section, and otherwise they keep the defaults set on the fields below.
		/// </summary>
		protected string StylePickerConfigFilename
		{
			get
			{
				return stylePickerConfigFilename;
			}
		}

		protected int StylePickerButtonRows
		{
			get
			{
				return stylePickerButtonRows;
			}
		}

		protected int StylePickerButtonColumns
		{
			get
			{
				return stylePickerButtonColumns;
			}
		}

		#region Constructor and Dispose

		public BaseDesigner()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#endregion


		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseDesigner";
			this.ShowInTaskbar = false;
			this.Text = "BaseDesigner";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BaseDesigner_Closing);
			this.Load += new System.EventHandler(this.BaseDesigner_Load);

		}

		#endregion

		#region legacy member variables and properties
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last saved bounds, filled by GetRegistryData; any value not stored in the registry falls
		/// back to the form's current bounds.
		/// </summary>
		private int xLocation = 0;
		private int yLocation = 0;
		private int width = 0;
		private int height = 0;

		private string stylePickerConfigFilename = @"C:\stylepickerconfig.xml";
		private int stylePickerButtonRows = 4;
		private int stylePickerButtonColumns = 4;

		#endregion

		#region legacy methods

		/// <summary>
		/// Subclasses override this so each designer keeps its own window position; the base name
		/// is the same key that holds the shared style picker values.
		/// </summary>
		protected virtual string GetRegistrySectionName()
		{
			return "DefaultDesigner";
		}

		/// <summary>
		/// Hooks that receive the open per-designer key before the standard values are handled;
		/// their exceptions are swallowed, so a failing hook does not stop the position from
		/// loading or saving.
		/// </summary>
		protected virtual void GetExtraRegistryData(Microsoft.Win32.RegistryKey regKey)
		{
		}

		protected virtual void SetExtraRegistryData(Microsoft.Win32.RegistryKey regKey)
		{
		}

		private void GetRegistryData()
		{
			try 
			{
				Microsoft.Win32.RegistryKey loginRoot = Microsoft.Win32.Registry.LocalMachine;
				// CreateSubKey opens the key, or creates it when it is absent; any failure here,
				// for example missing write access to HKLM, goes to the outer catch and leaves
				// every field at its default.
				Microsoft.Win32.RegistryKey loginKey = loginRoot.CreateSubKey(DESIGNERS_REGKEY_SECTION + GetRegistrySectionName());

				if (loginKey != null) 
				{
					try 
					{
						GetExtraRegistryData(loginKey);
					}
					catch
					{}

					// The first bad value ends this block, and fields assigned before it keep
					// their new values: if "width" holds "abc", xLocation and yLocation are
					// updated, but width, height and the style picker settings are not.
					try 
					{
						// The value goes through ToString before Convert, so a number stored
						// either as a string or as a DWORD parses.
						xLocation = Convert.ToInt32((loginKey.GetValue("xLocation", this.Location.X)).ToString());
						yLocation = Convert.ToInt32((loginKey.GetValue("yLocation", this.Location.Y)).ToString());
						width = Convert.ToInt32((loginKey.GetValue("width", this.Width)).ToString());
						height = Convert.ToInt32((loginKey.GetValue("height", this.Height)).ToString());

						// Style picker settings live in one shared key, so all designers see the
						// same values whatever their own section is.
						Microsoft.Win32.RegistryKey defaultDesignerKey = loginRoot.CreateSubKey(DESIGNERS_REGKEY_SECTION + "DefaultDesigner");
						
						stylePickerConfigFilename = defaultDesignerKey.GetValue("stylePickerConfigFilename", stylePickerConfigFilename).ToString();
						stylePickerButtonRows = System.Convert.ToInt32(defaultDesignerKey.GetValue("stylePickerButtonRows", stylePickerButtonRows).ToString());
						stylePickerButtonColumns = System.Convert.ToInt32(defaultDesignerKey.GetValue("stylePickerButtonColumns", stylePickerButtonColumns).ToString());

						defaultDesignerKey.Close();
					}
					catch
					{}

					loginKey.Close();
					loginRoot.Close();
				}
			}
			catch (Exception)
			{}
		}
		
		private void SetRegistryData()
		{
			try 
			{
				Microsoft.Win32.RegistryKey loginRoot = Microsoft.Win32.Registry.LocalMachine;
				Microsoft.Win32.RegistryKey loginKey = loginRoot.CreateSubKey(DESIGNERS_REGKEY_SECTION + GetRegistrySectionName());

				if (loginKey != null) 
				{
					try 
					{
						SetExtraRegistryData(loginKey);
					}
					catch 
					{}

					// SetValue with an int stores a DWORD, which GetRegistryData reads back
					// through ToString.
					loginKey.SetValue("xLocation", this.Location.X);
					loginKey.SetValue("yLocation", this.Location.Y);
					loginKey.SetValue("width", this.Width);
					loginKey.SetValue("height", this.Height);

					Microsoft.Win32.RegistryKey defaultDesignerKey = loginRoot.CreateSubKey(DESIGNERS_REGKEY_SECTION + "DefaultDesigner");

					defaultDesignerKey.SetValue("stylePickerConfigFilename", stylePickerConfigFilename);
					defaultDesignerKey.SetValue("stylePickerButtonRows", stylePickerButtonRows);
					defaultDesignerKey.SetValue("stylePickerButtonColumns", stylePickerButtonColumns);

					defaultDesignerKey.Close();

					loginKey.Close();
					loginRoot.Close();
				}
			}//try	
			catch(Exception) 
			{}
		}

		/// <summary>
		/// Of the restored bounds, only the location is applied to the form here.
		/// </summary>
		private void BaseDesigner_Load(object sender, System.EventArgs e)
		{
			GetRegistryData();
			this.Location = new Point(xLocation, yLocation);
		}

		/// <summary>
		/// Runs on every close, whether by OK, Cancel or the close box, and never cancels the
		/// close.
		/// </summary>
		private void BaseDesigner_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SetRegistryData();
		}

		#endregion
	}
	#endregion

	#region Base Chart Preview Designer

	/// <summary>
	/// Summary description for ChartPreviewDesigner.
	/// </summary>
	public partial class ChartPreviewDesigner : BaseChartDesigner
	{
		#region Data Members
		//
		// Tightly coupled items created by us
		//

		protected IxsaVex.Charting.GalriRexChart designChart;

		//
		// Items external to the class (created by application to hand us)
		//
		protected System.Drawing.Size minFormSize = new System.Drawing.Size(730,480);

		//
		// Controls incorporated into base designer form
		//
		protected System.Windows.Forms.Panel pnlChart;
		protected System.Windows.Forms.Button btnCancel;
		protected System.Windows.Forms.Button btnOK;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The last selected Grid, Title, Legend or Annotation; selecting the chart itself resets
		/// it to null. Chart_ChartMouseClick uses it to move callouts.
		/// </summary>
		protected VisualChartObject selectedItem = null;
		#endregion

		#region Constructors and Destructor
		//--------------------------------------------
		//  Constructors/Destructor
		//

		public ChartPreviewDesigner() : this(null)
		{
		}

		/// <summary>
		/// With a null chart, which the parameterless constructor passes, the Load handler returns
		/// early and no preview chart is created.
		/// </summary>
		public ChartPreviewDesigner(Chart c) : base(c)
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#endregion

		#region Pseudo Virtual Member Functions
		//--------------------------------------------
		//  Psuedo-Virtual Member Functions
		//

		protected virtual void LoadSettings()
		{
			// Copies every property through a stream, so edits in the preview never touch the
			// given chart until SaveSettings runs. A new stream over the buffer starts at position
			// 0, so the read begins at the first written byte.
			MemoryStream inStream = new MemoryStream();

			Chart.WriteAllChartProperties(inStream);

			inStream = new MemoryStream(inStream.GetBuffer());

			designChart.Chart.ReadAllChartProperties(inStream);

			inStream.Close();
		}

		protected virtual void SaveSettings()
		{
			// Cleared before the properties are read back, so these lists hold only entries that
			// the read supplies.
			Chart.AnnotationList.Clear();
			Chart.Grid.BorderLabelList.Clear();

			MemoryStream st = new MemoryStream();

			designChart.Chart.WriteAllChartProperties(st);

			st = new MemoryStream(st.GetBuffer());

			Chart.ReadAllChartProperties(st);
		}

		/// <summary>
		/// Empty here; the OK handler calls it just before SaveSettings, so a subclass can reset
		/// properties on the preview before they are copied back.
		/// </summary>
		protected virtual void RestoreImmutableProperties()
		{}

		#endregion

		#region Generated Code
		//--------------------------------------------
		//  Auto Generated
		//

		private void InitializeComponent()
		{
			this.pnlChart = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pnlChart
			// 
			this.pnlChart.Location = new System.Drawing.Point(8, 8);
			this.pnlChart.Name = "pnlChart";
			this.pnlChart.Size = new System.Drawing.Size(560, 429);
			this.pnlChart.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(577, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(577, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ChartPreviewDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 445);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.pnlChart});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChartPreviewDesigner";
			this.Load += new System.EventHandler(this.PreviewDesigner_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Message Handlers
		//--------------------------------------------------------------------
		//  Mouse, Keyboard, and Chart Event Message Handlers
		//

		protected virtual void Chart_ChartMouseClick(object sender, ChartMouseEventArgs e)
		{
			// Compares exact types, so a subclass of Annotation is ignored here.
			if (selectedItem == null || selectedItem.GetType() != typeof(Annotation))
				return;

			// A right-button press moves the callout tip to the clicked chart point, but only
			// while the callout is shown; Invalidate redraws the preview.
			if( (e.MouseButtons == System.Windows.Forms.MouseButtons.Right) && e.ButtonState == IxsaVex.Charting.ButtonState.Down && ((Annotation)selectedItem).CalloutOn )
			{
				((Annotation)selectedItem).CalloutPointX = e.ChartPoint.X;
				((Annotation)selectedItem).CalloutPointY = e.ChartPoint.Y;

				designChart.Invalidate();
			}
		}

		/// <summary>
		/// Fits the form to the chart within the screen's working area. For example, if the form is
		/// 695 wide and the panel 560, then chartDiffX is 135. With a 1000-wide chart on a 1024
		/// screen, 1135 &gt; 1024, so with an 8-pixel frame the panel becomes 1024-135-8 = 881
		/// wide. It also grows taller by one scroll bar height, and the form becomes 881+135 = 1016
		/// wide. Both sides are then held to at least minFormSize.
		/// </summary>
		protected void PreviewDesigner_Load(object sender, System.EventArgs e)
		{
			if (this.Chart == null)
				return;	

			System.Drawing.Size scrnSize = System.Windows.Forms.SystemInformation.WorkingArea.Size;
			int vsWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
			int hsHeight = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
			int chartDiffX = this.Size.Width - this.pnlChart.Width;
			int chartDiffY = this.Size.Height - this.pnlChart.Height;
			int frmDiffX = this.Size.Width - this.ClientSize.Width;
			int frmDiffY = this.Size.Height - this.ClientSize.Height;

			pnlChart.Size = this.Chart.Size;
				
			if (pnlChart.Size.Width + chartDiffX > scrnSize.Width)
			{
				pnlChart.Size = new System.Drawing.Size(scrnSize.Width - chartDiffX - frmDiffX, pnlChart.Size.Height + hsHeight);
				// A width clipped to the screen also moves the form to the left edge; the height
				// case below does the same for the top edge.
				this.Location = new System.Drawing.Point(0, Location.Y);
			}
			if (pnlChart.Size.Height + chartDiffY > scrnSize.Height)
			{
				pnlChart.Size = new System.Drawing.Size(pnlChart.Size.Width + vsWidth, scrnSize.Height - chartDiffY - frmDiffY);
				this.Location = new System.Drawing.Point(Location.X, 0);
			}

			int formWidth = pnlChart.Width + chartDiffX;
			int formHeight = pnlChart.Height + chartDiffY;

			if (formWidth < minFormSize.Width)
				formWidth = minFormSize.Width;

			if (formHeight < minFormSize.Height)
				formHeight = minFormSize.Height;

			this.Size = new System.Drawing.Size(formWidth, formHeight);

			this.SuspendLayout();
			pnlChart.SuspendLayout();

			// The preview chart keeps the full chart size inside the auto-scrolling panel, so
			// scroll bars show whenever the panel was clipped above. The copy, print and save
			// buttons and the context menu are turned off.
			this.designChart = new IxsaVex.Charting.GalriRexChart();
			this.designChart.Chart.RunTimeProperties.ContextMenuItems = IxsaVex.Charting.ContextMenuItem.None;
			this.designChart.EnableCopyButton = false;
			this.designChart.EnablePrintButton = false;
			this.designChart.EnableSaveButton = false;
			this.designChart.Size = this.Chart.Size;
			this.pnlChart.AutoScroll = true;
			this.pnlChart.Controls.Add(this.designChart);
	
			this.designChart.Chart.Size = this.Chart.Size;

			pnlChart.ResumeLayout(false);
			this.ResumeLayout(false);

			// Must follow the creation of designChart, because LoadSettings reads into it; the
			// handlers are attached after the copy.
			this.LoadSettings();			
			this.designChart.Chart.ChartSelectionChangedEvent += new IxsaVex.Charting.Chart.ChartSelectionChangedHandler(this.Chart_ChartSelectionChanged);
			this.designChart.Chart.MouseClickChartEvent += new IxsaVex.Charting.Chart.ChartMouseEventHandler(this.Chart_ChartMouseClick);
			this.designChart.Chart.ChartEventsToEnable.EnableChartMouseClickEvent = true;
			this.designChart.KeyDown += new KeyEventHandler(this.Chart_ChartKeyDown);
		}

		/// <summary>
		/// Without a chart, OK does nothing and the dialog stays open.
		/// </summary>
		protected virtual void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.Chart == null)
				return;	

			this.RestoreImmutableProperties();
			this.SaveSettings();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Closes without SaveSettings, so the given chart keeps its earlier properties.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected virtual void Chart_ChartKeyDown(object sender, KeyEventArgs e)
		{
			string txtMsg = string.Empty;
			
			// Acts only when a visual object is selected. The chart decides whether that object
			// can be deleted, and a message is shown in both cases.
			if (e.KeyCode == Keys.Delete && this.designChart.Chart.IsVisualObjectSelected())
			{
				if (this.designChart.Chart.CanDeleteSelectedChartObject()) 
				{
					this.designChart.Chart.DeleteSelectedChartObject();
					txtMsg = "Annotation has been removed.";
				}
				else
				{
					txtMsg = "The selected chart object cannot be deleted.";
				}

				MessageBox.Show(txtMsg, "Chart Designer", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Deselect events and senders of any other type leave selectedItem unchanged. The types
		/// are compared exactly, so subclasses do not match.
		/// </summary>
		protected virtual void Chart_ChartSelectionChanged(object sender, ChartSelectionChangedEventArgs e)
		{
			System.Type type;

			if (e.Selected)
			{
				type = sender.GetType();
				if (type == typeof(IxsaVex.Charting.Chart))
				{
					selectedItem = null;
					return;
				}

				if (type == typeof(Grid) || type == typeof(Title) || type == typeof(Legend) || type == typeof(Annotation))
				{
					selectedItem = (VisualChartObject)sender;
					return;
				}
			}
		}
		#endregion
	}
	#endregion
}
