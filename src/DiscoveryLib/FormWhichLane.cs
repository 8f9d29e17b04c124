/*
 * Shows a popup with up to eight lane buttons, each labelled from a
 * DiscoveryConfiguration.LaneConfiguration name, and reports the pressed lane's zero-based index
 * through LaneIndex. The constructor builds the controls and sets the translated title. It then
 * hides undo and OK and hides buttons beyond NumberOfLanes. With four or fewer lanes it moves the
 * left column toward the middle. Each click handler stores its index and sets DialogResult to OK,
 * which closes the form when it is shown modally. OnLoad places the window on screen, and callers
 * should check DialogResult before reading LaneIndex.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Misc.GUI;
using PopupDialogLib;
using GUIElementsLib;
using OverviewControlsLib;

namespace DiscoveryLib
{
	/// <summary>
	/// Dialog that lets the operator pick one of the configured lanes.
	/// </summary>
	public class FormWhichLane : PopupDialogBase
	{
		#region Member Variables
		private System.ComponentModel.IContainer components;
		private PTransTextButtonV2 btnLane8;
		private PTransTextButtonV2 btnLane7;
		private PTransTextButtonV2 btnLane6;
		private PTransTextButtonV2 btnLane5;
		private PTransTextButtonV2 btnLane4;
		private PTransTextButtonV2 btnLane3;
		private PTransTextButtonV2 btnLane2;
		private PTransTextButtonV2 btnLane1;
		/// <summary>
		/// Written only by the constructor, which sets 0, and by the eight click handlers; read
		/// through LaneIndex.
		/// </summary>
		private int m_LaneIndex;
		#endregion

		#region Construction / Destruction
		/// <summary>
		/// Designer components are released only when disposing is true; the base Dispose runs in
		/// both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out two columns of four buttons, lanes 1 to 4 at x=22 and lanes 5 to 8 at x=305, in
		/// rows 62 pixels apart from y=79 to y=265. BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout bracket all property setting.
		/// </summary>
		private void InitializeComponent()
		{
			btnLane8 = new PTransTextButtonV2();
			btnLane7 = new PTransTextButtonV2();
			btnLane6 = new PTransTextButtonV2();
			btnLane5 = new PTransTextButtonV2();
			btnLane4 = new PTransTextButtonV2();
			btnLane3 = new PTransTextButtonV2();
			btnLane2 = new PTransTextButtonV2();
			btnLane1 = new PTransTextButtonV2();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(400, 337);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(500, 337);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(300, 337);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(589, 40);
            // 
            // btnLane8
            // 
            this.btnLane8._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane8._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane8._IsPressed = false;
            this.btnLane8._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane8._UnpressedText = "`Lane 8";
            this.btnLane8.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane8.Location = new System.Drawing.Point(305, 265);
            this.btnLane8.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane8.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane8.Name = "btnLane8";
            this.btnLane8.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane8.Size = new System.Drawing.Size(262, 47);
            this.btnLane8.TabIndex = 18;
            this.btnLane8.Click += new System.EventHandler(this.Event_btnLane8_ButtonPressed);
            // 
            // btnLane7
            // 
            this.btnLane7._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane7._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane7._IsPressed = false;
            this.btnLane7._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane7._UnpressedText = "`Lane 7";
            this.btnLane7.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane7.Location = new System.Drawing.Point(305, 203);
            this.btnLane7.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane7.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane7.Name = "btnLane7";
            this.btnLane7.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane7.Size = new System.Drawing.Size(262, 47);
            this.btnLane7.TabIndex = 17;
            this.btnLane7.Click += new System.EventHandler(this.Event_btnLane7_ButtonPressed);
            // 
            // btnLane6
            // 
            this.btnLane6._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane6._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane6._IsPressed = false;
            this.btnLane6._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane6._UnpressedText = "`Lane 6";
            this.btnLane6.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane6.Location = new System.Drawing.Point(305, 141);
            this.btnLane6.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane6.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane6.Name = "btnLane6";
            this.btnLane6.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane6.Size = new System.Drawing.Size(262, 47);
            this.btnLane6.TabIndex = 16;
            this.btnLane6.Click += new System.EventHandler(this.Event_btnLane6_ButtonPressed);
            // 
            // btnLane5
            // 
            this.btnLane5._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane5._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane5._IsPressed = false;
            this.btnLane5._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane5._UnpressedText = "`Lane 5";
            this.btnLane5.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane5.Location = new System.Drawing.Point(305, 79);
            this.btnLane5.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane5.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane5.Name = "btnLane5";
            this.btnLane5.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane5.Size = new System.Drawing.Size(262, 47);
            this.btnLane5.TabIndex = 15;
            this.btnLane5.Click += new System.EventHandler(this.Event_btnLane5_ButtonPressed);
            // 
            // btnLane4
            // 
            this.btnLane4._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane4._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane4._IsPressed = false;
            this.btnLane4._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane4._UnpressedText = "`Lane 4";
            this.btnLane4.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane4.Location = new System.Drawing.Point(22, 265);
            this.btnLane4.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane4.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane4.Name = "btnLane4";
            this.btnLane4.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane4.Size = new System.Drawing.Size(262, 47);
            this.btnLane4.TabIndex = 14;
            this.btnLane4.Click += new System.EventHandler(this.Event_btnLane4_ButtonPressed);
            // 
            // btnLane3
            // 
            this.btnLane3._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane3._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane3._IsPressed = false;
            this.btnLane3._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane3._UnpressedText = "`Lane 3";
            this.btnLane3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane3.Location = new System.Drawing.Point(22, 203);
            this.btnLane3.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane3.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane3.Name = "btnLane3";
            this.btnLane3.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane3.Size = new System.Drawing.Size(262, 47);
            this.btnLane3.TabIndex = 13;
            this.btnLane3.Click += new System.EventHandler(this.Event_btnLane3_ButtonPressed);
            // 
            // btnLane2
            // 
            this.btnLane2._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane2._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane2._IsPressed = false;
            this.btnLane2._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane2._UnpressedText = "`Lane 2";
            this.btnLane2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane2.Location = new System.Drawing.Point(22, 141);
            this.btnLane2.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane2.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane2.Name = "btnLane2";
            this.btnLane2.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane2.Size = new System.Drawing.Size(262, 47);
            this.btnLane2.TabIndex = 12;
            this.btnLane2.Click += new System.EventHandler(this.Event_btnLane2_ButtonPressed);
            // 
            // btnLane1
            // 
            this.btnLane1._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.btnLane1._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnLane1._IsPressed = false;
            this.btnLane1._ShowButton = PopupDialogLib.ShowMode.Enabled;
            this.btnLane1._UnpressedText = "`Lane 1";
            this.btnLane1.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLane1.Location = new System.Drawing.Point(22, 79);
            this.btnLane1.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnLane1.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnLane1.Name = "btnLane1";
            this.btnLane1.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnLane1.Size = new System.Drawing.Size(262, 47);
            this.btnLane1.TabIndex = 11;
            this.btnLane1.Click += new System.EventHandler(this.Event_btnLane1_ButtonPressed);
            // 
            // FormWhichLane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(600, 437);
            this.Controls.Add(this.btnLane8);
            this.Controls.Add(this.btnLane7);
            this.Controls.Add(this.btnLane6);
            this.Controls.Add(this.btnLane5);
            this.Controls.Add(this.btnLane4);
            this.Controls.Add(this.btnLane3);
            this.Controls.Add(this.btnLane2);
            this.Controls.Add(this.btnLane1);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormWhichLane";
            this.Text = "`FormSelectLane";
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.btnLane1, 0);
            this.Controls.SetChildIndex(this.btnLane2, 0);
            this.Controls.SetChildIndex(this.btnLane3, 0);
            this.Controls.SetChildIndex(this.btnLane4, 0);
            this.Controls.SetChildIndex(this.btnLane5, 0);
            this.Controls.SetChildIndex(this.btnLane6, 0);
            this.Controls.SetChildIndex(this.btnLane7, 0);
            this.Controls.SetChildIndex(this.btnLane8, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLane1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#region Methods
		/// <summary>
		/// Zero-based position in LaneConfiguration of the lane the operator pressed.
		/// </summary>
		public int LaneIndex
		{
			get { return m_LaneIndex; }
		}
		#endregion

		public FormWhichLane()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the translated title replaces the designer Text.
			SetText();
			// OK is hidden because each lane button sets DialogResult.OK itself, which closes the
			// modal form.
			this.buttonUndo.Visible = false;
			this.buttonOK.Visible = false;

			// If the dialog is cancelled, LaneIndex still reads 0, so callers must check
			// DialogResult before using it.
			m_LaneIndex = 0;
			// Lanes 1 and 2 are labelled without a check, so LaneConfiguration must hold at least
			// two entries.
			btnLane1.Text = DiscoveryConfiguration.LaneConfiguration[0].Name;
			btnLane2.Text = DiscoveryConfiguration.LaneConfiguration[1].Name;
			// Each later button follows one pattern: the button at index k is labelled only when
			// NumberOfLanes > k and is hidden otherwise. For example, with NumberOfLanes = 3,
			// lanes 1 to 3 are labelled and lanes 4 to 8 are hidden.
			if( DiscoveryConfiguration.NumberOfLanes > 2 )
			{
				btnLane3.Text = DiscoveryConfiguration.LaneConfiguration[2].Name;
			}
			else
			{
				btnLane3.Visible = false;
			}
			if( DiscoveryConfiguration.NumberOfLanes > 3 )
			{
				btnLane4.Text = DiscoveryConfiguration.LaneConfiguration[3].Name;
			}
			else
			{
				btnLane4.Visible = false;
			}
			if( DiscoveryConfiguration.NumberOfLanes > 4 )
			{
				btnLane5.Text = DiscoveryConfiguration.LaneConfiguration[4].Name;
			}
			else
			{
				btnLane5.Visible = false;
			}
			if( DiscoveryConfiguration.NumberOfLanes > 5 )
			{
				btnLane6.Text = DiscoveryConfiguration.LaneConfiguration[5].Name;
			}
			else
			{
				btnLane6.Visible = false;
			}
			if( DiscoveryConfiguration.NumberOfLanes > 6 )
			{
				btnLane7.Text = DiscoveryConfiguration.LaneConfiguration[6].Name;
			}
			else
			{
				btnLane7.Visible = false;
			}
			if( DiscoveryConfiguration.NumberOfLanes > 7 )
			{
				btnLane8.Text = DiscoveryConfiguration.LaneConfiguration[7].Name;
			}
			else
			{
				btnLane8.Visible = false;
			}
			// With four or fewer lanes only the left column (lanes 1 to 4) is shown. Moving it
			// from x=22 to x=172 puts the 262-wide buttons near the middle of the 600-wide client
			// area.
			if( DiscoveryConfiguration.NumberOfLanes < 5 )
			{
				btnLane1.Left = 172;
				btnLane2.Left = 172;
				btnLane3.Left = 172;
				btnLane4.Left = 172;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Placement runs after the base OnLoad and uses the form's current Width and Height.
			this.DoLayout();
		}

		private void DoLayout()
		{
			LayoutHelper.PlaceOnScreen( this, this.Width, this.Height );
		}
		void SetText()
		{
			// The same translated string is assigned to both the base Title and the window Text.
			base.Title = this.Text = Selmerix.Localization.Msg.F( Selmerix.Localization.Str.Which_Lane_.Dflt ).ToTranslatedString();
		}

		/// <summary>
		/// Handler indices are zero-based, one less than the button number.
		/// </summary>
		private void Event_btnLane1_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 0;
			// LaneIndex is set before DialogResult, so it already holds the choice when the modal
			// dialog returns.
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane2_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 1;
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane3_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 2;
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane4_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 3;
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane5_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 4;
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane6_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 5;
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane7_ButtonPressed(object sender, EventArgs e)
		{
			m_LaneIndex = 6;
			DialogResult = DialogResult.OK;
		}

		private void Event_btnLane8_ButtonPressed(object sender, EventArgs e)
		{
			// Index 7 can only be chosen when NumberOfLanes exceeds 7, because btnLane8 is hidden
			// otherwise.
			m_LaneIndex = 7;
			DialogResult = DialogResult.OK;
		}

	}
}
