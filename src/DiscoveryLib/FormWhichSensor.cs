/*
 * Builds a modal picker for one sensor of one inspection module. The form is laid out as two
 * columns of four buttons, and each button is labelled from the static DiscoveryConfiguration
 * entry for the lane and module passed in. Buttons beyond the module's sensor count are hidden,
 * and the left column is recentred when the right column is empty. Each button's handler records
 * its position before closing the form, and the caller then reads that position through
 * SensorIndex. Button images come from the theme helper, with the designer resources as the
 * fallback, and the form is placed on screen when it loads.
 */
using System.Drawing;

using System;
using System.ComponentModel;
using System.Windows.Forms;

using PopupDialogLib;

using Selmerix.Localization;



namespace DiscoveryLib
{
	/// <summary>
	/// Modal picker for one sensor of an inspection module; the chosen button closes the dialog
	/// with OK and its zero-based position is read back through SensorIndex.
	/// </summary>
	public class FormWhichSensor : PopupDialogBase
	{
		#region Private Members

		#region Controls
		/// <summary>
		/// Buttons 1 to 4 form the left column at x 22, and buttons 5 to 8 form the right column at
		/// x 305. Rows start at y 76 and are 62 pixels apart (76, 138, 200, 262), so each 47-high
		/// button leaves a 15-pixel gap.
		/// </summary>
		private PTransTextButton pTransTextButtonSensor8;
		private PTransTextButton pTransTextButtonSensor7;
		private PTransTextButton pTransTextButtonSensor6;
		private PTransTextButton pTransTextButtonSensor5;
		private PTransTextButton pTransTextButtonSensor4;
		private PTransTextButton pTransTextButtonSensor3;
		private PTransTextButton pTransTextButtonSensor2;
		private PTransTextButton pTransTextButtonSensor1;
		#endregion Controls

		private IContainer components = null;
		/// <summary>
		/// Written only by the constructor and the eight button handlers, and read only through
		/// SensorIndex.
		/// </summary>
		private int m_SensorIndex;
		#endregion Private Members

		#region Form Methods

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWhichSensor));
			this.pTransTextButtonSensor8 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor7 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor6 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor5 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor4 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor3 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor2 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonSensor1 = new PopupDialogLib.PTransTextButton();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(401, 337);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(501, 337);
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(301, 337);
			// 
			// pTransTextButtonSensor8
			// 
			this.pTransTextButtonSensor8.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor8.DisabledImage")));
			this.pTransTextButtonSensor8.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor8.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor8.IsPressed = false;
			this.pTransTextButtonSensor8.Location = new System.Drawing.Point(305, 262);
			this.pTransTextButtonSensor8.Name = "pTransTextButtonSensor8";
			this.pTransTextButtonSensor8.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor8.PressedImage")));
			this.pTransTextButtonSensor8.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor8.TabIndex = 18;
			this.pTransTextButtonSensor8.Text = "`Sensor 8";
			this.pTransTextButtonSensor8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor8.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor8.UnpressedImage")));
			this.pTransTextButtonSensor8.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor8_ButtonPressed);
			// 
			// pTransTextButtonSensor7
			// 
			this.pTransTextButtonSensor7.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor7.DisabledImage")));
			this.pTransTextButtonSensor7.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor7.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor7.IsPressed = false;
			this.pTransTextButtonSensor7.Location = new System.Drawing.Point(305, 200);
			this.pTransTextButtonSensor7.Name = "pTransTextButtonSensor7";
			this.pTransTextButtonSensor7.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor7.PressedImage")));
			this.pTransTextButtonSensor7.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor7.TabIndex = 17;
			this.pTransTextButtonSensor7.Text = "`Sensor 7";
			this.pTransTextButtonSensor7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor7.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor7.UnpressedImage")));
			this.pTransTextButtonSensor7.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor7_ButtonPressed);
			// 
			// pTransTextButtonSensor6
			// 
			this.pTransTextButtonSensor6.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor6.DisabledImage")));
			this.pTransTextButtonSensor6.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor6.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor6.IsPressed = false;
			this.pTransTextButtonSensor6.Location = new System.Drawing.Point(305, 138);
			this.pTransTextButtonSensor6.Name = "pTransTextButtonSensor6";
			this.pTransTextButtonSensor6.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor6.PressedImage")));
			this.pTransTextButtonSensor6.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor6.TabIndex = 16;
			this.pTransTextButtonSensor6.Text = "`Sensor 6";
			this.pTransTextButtonSensor6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor6.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor6.UnpressedImage")));
			this.pTransTextButtonSensor6.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor6_ButtonPressed);
			// 
			// pTransTextButtonSensor5
			// 
			this.pTransTextButtonSensor5.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor5.DisabledImage")));
			this.pTransTextButtonSensor5.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor5.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor5.IsPressed = false;
			this.pTransTextButtonSensor5.Location = new System.Drawing.Point(305, 76);
			this.pTransTextButtonSensor5.Name = "pTransTextButtonSensor5";
			this.pTransTextButtonSensor5.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor5.PressedImage")));
			this.pTransTextButtonSensor5.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor5.TabIndex = 15;
			this.pTransTextButtonSensor5.Text = "`Sensor 5";
			this.pTransTextButtonSensor5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor5.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor5.UnpressedImage")));
			this.pTransTextButtonSensor5.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor5_ButtonPressed);
			// 
			// pTransTextButtonSensor4
			// 
			this.pTransTextButtonSensor4.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor4.DisabledImage")));
			this.pTransTextButtonSensor4.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor4.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor4.IsPressed = false;
			this.pTransTextButtonSensor4.Location = new System.Drawing.Point(22, 262);
			this.pTransTextButtonSensor4.Name = "pTransTextButtonSensor4";
			this.pTransTextButtonSensor4.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor4.PressedImage")));
			this.pTransTextButtonSensor4.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor4.TabIndex = 14;
			this.pTransTextButtonSensor4.Text = "`Sensor 4";
			this.pTransTextButtonSensor4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor4.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor4.UnpressedImage")));
			this.pTransTextButtonSensor4.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor4_ButtonPressed);
			// 
			// pTransTextButtonSensor3
			// 
			this.pTransTextButtonSensor3.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor3.DisabledImage")));
			this.pTransTextButtonSensor3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor3.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor3.IsPressed = false;
			this.pTransTextButtonSensor3.Location = new System.Drawing.Point(22, 200);
			this.pTransTextButtonSensor3.Name = "pTransTextButtonSensor3";
			this.pTransTextButtonSensor3.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor3.PressedImage")));
			this.pTransTextButtonSensor3.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor3.TabIndex = 13;
			this.pTransTextButtonSensor3.Text = "`Sensor 3";
			this.pTransTextButtonSensor3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor3.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor3.UnpressedImage")));
			this.pTransTextButtonSensor3.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor3_ButtonPressed);
			// 
			// pTransTextButtonSensor2
			// 
			this.pTransTextButtonSensor2.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor2.DisabledImage")));
			this.pTransTextButtonSensor2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor2.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor2.IsPressed = false;
			this.pTransTextButtonSensor2.Location = new System.Drawing.Point(22, 138);
			this.pTransTextButtonSensor2.Name = "pTransTextButtonSensor2";
			this.pTransTextButtonSensor2.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor2.PressedImage")));
			this.pTransTextButtonSensor2.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor2.TabIndex = 12;
			this.pTransTextButtonSensor2.Text = "`Sensor 2";
			this.pTransTextButtonSensor2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor2.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor2.UnpressedImage")));
			this.pTransTextButtonSensor2.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor2_ButtonPressed);
			// 
			// pTransTextButtonSensor1
			// 
			this.pTransTextButtonSensor1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor1.DisabledImage")));
			this.pTransTextButtonSensor1.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonSensor1.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonSensor1.IsPressed = false;
			this.pTransTextButtonSensor1.Location = new System.Drawing.Point(22, 76);
			this.pTransTextButtonSensor1.Name = "pTransTextButtonSensor1";
			this.pTransTextButtonSensor1.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor1.PressedImage")));
			this.pTransTextButtonSensor1.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonSensor1.TabIndex = 11;
			this.pTransTextButtonSensor1.Text = "`Sensor 1";
			this.pTransTextButtonSensor1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonSensor1.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSensor1.UnpressedImage")));
			this.pTransTextButtonSensor1.ButtonPressed += new System.EventHandler(this.pTransTextButtonSensor1_ButtonPressed);
			// 
			// FormWhichCamera
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(601, 437);
			this.Controls.Add(this.pTransTextButtonSensor8);
			this.Controls.Add(this.pTransTextButtonSensor7);
			this.Controls.Add(this.pTransTextButtonSensor6);
			this.Controls.Add(this.pTransTextButtonSensor5);
			this.Controls.Add(this.pTransTextButtonSensor4);
			this.Controls.Add(this.pTransTextButtonSensor3);
			this.Controls.Add(this.pTransTextButtonSensor2);
			this.Controls.Add(this.pTransTextButtonSensor1);
			this.EnableUndo = true;
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.Name = "FormWhichCamera";
			this.Text = "`FormChooseCamera";
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor1, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor2, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor3, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor4, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor5, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor6, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor7, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonSensor8, 0);
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code

		#endregion Form Methods

		#region Public Methods

		#region Construction
		public FormWhichSensor(int LaneNumber, int InspectNumber)
		{
			// This must run first, because the button fields stay null until it creates them.
			InitializeComponent();

			// This overwrites the designer's placeholder form Text, so it must come after
			// InitializeComponent.
			this.SetText();

			// A sensor button confirms the choice itself, so OK and Undo are not needed.
			this.buttonUndo.Visible = false;
			this.buttonOK.Visible = false;
			// This stays 0 after Cancel, so callers must check DialogResult before using
			// SensorIndex.
			m_SensorIndex = 0;

			// Lane and module numbers are used as indexes with no range check. Sensors 1 and 2 are
			// always labelled, so the module needs at least two sensor entries.
			InspectionModuleDiscoveryConfiguration IM = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[InspectNumber];
			// Example: with NumberOfSensors 3, entries 0 to 2 label buttons 1 to 3 and buttons 4
			// to 8 are hidden. The left-column shift below also applies, because 3 is under 5.
			pTransTextButtonSensor1.Text = IM.SensorConfiguration[0].Name;
			pTransTextButtonSensor2.Text = IM.SensorConfiguration[1].Name;
			// Button N is labelled only when NumberOfSensors exceeds N-1; otherwise it is hidden,
			// so entries past the count are never read.
			if(IM.NumberOfSensors > 2)
			{
				pTransTextButtonSensor3.Text = IM.SensorConfiguration[2].Name;
			}
			else
			{
				pTransTextButtonSensor3.Visible = false;
			}
		
			if(IM.NumberOfSensors > 3)
			{
				pTransTextButtonSensor4.Text = IM.SensorConfiguration[3].Name;
			}
			else
			{
				pTransTextButtonSensor4.Visible = false;
			}
		
			if(IM.NumberOfSensors > 4)
			{
				pTransTextButtonSensor5.Text = IM.SensorConfiguration[4].Name;
			}
			else
			{
				pTransTextButtonSensor5.Visible = false;
			}
			
			if(IM.NumberOfSensors > 5)
			{
				pTransTextButtonSensor6.Text = IM.SensorConfiguration[5].Name;
			}
			else
			{
				pTransTextButtonSensor6.Visible = false;
			}
		
			if(IM.NumberOfSensors > 6)
			{
				pTransTextButtonSensor7.Text = IM.SensorConfiguration[6].Name;
			}
			else
			{
				pTransTextButtonSensor7.Visible = false;
			}
		
			if(IM.NumberOfSensors > 7)
			{
				pTransTextButtonSensor8.Text = IM.SensorConfiguration[7].Name;
			}
			else
			{
				pTransTextButtonSensor8.Visible = false;
			}

			// With four or fewer sensors only the left column is in use. Moving it to 172 places
			// the 262-wide buttons about mid-way across the 601-wide client area.
			if(IM.NumberOfSensors < 5)
			{
				// (601 − 262) / 2 is about 170, so 172 lies within a few pixels of exact centre.
				// Buttons 5 to 8 are all hidden whenever this branch runs, so nothing overlaps.
				pTransTextButtonSensor1.Left = 172;
				pTransTextButtonSensor2.Left = 172;
				pTransTextButtonSensor3.Left = 172;
				pTransTextButtonSensor4.Left = 172;	
			}
        

             // This reads the same designer resources that InitializeComponent loaded. The images
             // set there are then replaced in the loop below.
             ComponentResourceManager mgr = new ComponentResourceManager(typeof(FormWhichSensor));

            PTransTextButton[] buttons = new PTransTextButton[] {  this.pTransTextButtonSensor1,
                                                                   this.pTransTextButtonSensor2,
                                                                   this.pTransTextButtonSensor3,
                                                                   this.pTransTextButtonSensor4,
                                                                   this.pTransTextButtonSensor5,
                                                                   this.pTransTextButtonSensor6,
                                                                   this.pTransTextButtonSensor7,
                                                                   this.pTransTextButtonSensor8,
            };

            // Visibility is not checked here, so hidden buttons are restyled as well.
            foreach (PTransTextButton button in buttons)
            {
                // Every button falls back to sensor 1's designer images, so all eight share one
                // look unless the theme supplies its own.
                button.DisabledImage = Misc.GUI.ThemesHelper.GetSixiImage("TextButton_disabled", (Image)(mgr.GetObject("pTransTextButtonSensor1.DisabledImage")));                                                                        
                button.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("TextButton_pressed", (Image)mgr.GetObject("pTransTextButtonSensor1.PressedImage"));                                                                       
                button.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("TextButton", (Image)mgr.GetObject("pTransTextButtonSensor1.UnpressedImage")); 
                // Outside this theme the designer's white text stays.
                if (Misc.GUI.ThemesHelper.Is6i)
                {
                    // This colour replaces the designer's white on all eight buttons, whether they
                    // are shown or hidden.
                    button.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
                }
            }
        }
		#endregion Construction

		#endregion Public Methods

		#region Private Methods
		
		#region OnLoad
		protected override void OnLoad(EventArgs e)
		{
			// The base class runs first, and DoLayout runs after it.
			base.OnLoad(e);
			// Placement runs after base loading, when Width and Height are final.
			DoLayout();
		}
		#endregion OnLoad

		private void DoLayout()
		{
			Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
		}

		private void SetText()
		{
			// Title and Text get the same translated string.
			Title = Text = Msg.F(Str.Which_Sensor_.Dflt).ToTranslatedString();
		}
		#endregion Private Methods

		#region Public Properties
		/// <summary>
		/// Zero-based: button 1 gives 0 and button 8 gives 7.
		/// </summary>
		public int SensorIndex
		{
			get
			{
				return m_SensorIndex;
			}
		}
		#endregion Public Properties

		#region Event Handlers
		/// <summary>
		/// The index is set before DialogResult, because setting DialogResult closes a modal form.
		/// </summary>
		private void pTransTextButtonSensor1_ButtonPressed(object sender, EventArgs e)
		{
			// The index matches the SensorConfiguration entry that the constructor used for this
			// button's label, so the caller can use it directly on that array.
			m_SensorIndex = 0;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor2_ButtonPressed(object sender, EventArgs e)
		{
			m_SensorIndex = 1;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor3_ButtonPressed(object sender, EventArgs e)
		{
			m_SensorIndex = 2;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor4_ButtonPressed(object sender, EventArgs e)
		{
			m_SensorIndex = 3;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor5_ButtonPressed(object sender, EventArgs e)
		{
			m_SensorIndex = 4;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor6_ButtonPressed(object sender, EventArgs e)
		{
			m_SensorIndex = 5;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor7_ButtonPressed(object sender, EventArgs e)
		{
			m_SensorIndex = 6;
			DialogResult = DialogResult.OK;
		}

		private void pTransTextButtonSensor8_ButtonPressed(object sender, EventArgs e)
		{
			// This must stay in step with the constructor, which labels this button from
			// SensorConfiguration[7]. If the two disagree, the index would point at a different
			// sensor than the name the user chose.
			m_SensorIndex = 7;
			DialogResult = DialogResult.OK;
		}
		#endregion Event Handlers
	}
}
