using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lane_GUI;
using Misc.Exceptions;
using IntellispecResources;
using Misc.GUI;
using PopupDialogLib;
using RemoteClassLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmRejecterEnable : PShadowForm
    {
        private Int32 m_numberOfSensors;

        // Array of checkboxes, one per sensor
        private PTransCheckBoxV2[] m_checkBoxSensor;

        // Localized text
        StrDict m_text = new StrDict();
        Color m_enabledForeColor = Color.Black;
        Color m_disabledForeColor = Color.Red;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmRejecterEnable()
        {
            m_numberOfSensors = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;
            // Sized before InitializeComponent because SetText, called from the constructor, fills
            // this array through SetupControls. With zero sensors it stays empty, so Select All
            // and Select None do nothing.
            m_checkBoxSensor = new PTransCheckBoxV2[m_numberOfSensors];

            InitializeComponent();
            SetText();

            // Move-able from title bar drag too
            new MoveHandle( lblTitle, Color.Red );
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            DoLayout();
        }

        /// <summary>
        /// Manually lays out the form depending on the number of sensors configured
        /// </summary>
        private void DoLayout()
        {
            tlCheckBoxes.SuspendLayout();

            // Space the All / None buttons 
            PTransTextButtonV2.LayoutVerticalGroup( btnSelectAll, btnSelectNone );

            // With one sensor the designer layout is kept, and SetupControls hides the All and
            // None buttons.
            if( m_numberOfSensors > 1 )
            {
                // Add a controls and extend the rows enough to hold them
                int col = 0;
                // The row count here already includes the checkbox rows added by SetupControls.
                // Everything below is appended after them.
                int row = tlCheckBoxes.RowCount;

                row++;      // Skip a spot for the title

                // Select All/None buttons
                tlCheckBoxes.Controls.Add( btnSelectAll );
                tlCheckBoxes.SetCellPosition( btnSelectAll, new TableLayoutPanelCellPosition( col, row ) );
                row++;
                // Example: with RowCount 3, All goes to row 4, None to row 6, and RowCount becomes
                // 7.
                row++;      // Skip a spot
                tlCheckBoxes.Controls.Add( btnSelectNone );
                tlCheckBoxes.SetCellPosition( btnSelectNone, new TableLayoutPanelCellPosition( col, row ) );
                row++;

                tlCheckBoxes.RowCount = row;                    // Different from extents, because of the extra spot for the title

                // Set up the row styles
                tlCheckBoxes.RowStyles.Clear();

                // Each sensor after the first gets a 30 pixel spacer style before its auto-size
                // row. For n sensors this makes 2n - 1 styles.
                for( int i = 0; i < m_numberOfSensors; i++ )
                {
                    if( i > 0 ) tlCheckBoxes.RowStyles.Add( new RowStyle( SizeType.Absolute, 30 ) );  // Space the checkboxes

                    tlCheckBoxes.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
                }

                // Select All/None buttons
                tlCheckBoxes.RowStyles.Add( new RowStyle( SizeType.Absolute, 50 ) );  // skipped row
                tlCheckBoxes.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
                tlCheckBoxes.RowStyles.Add( new RowStyle( SizeType.Absolute, 30 ) );  // skipped row
                tlCheckBoxes.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
            }

            tlCheckBoxes.ResumeLayout();

            // The form is laid out based on the number of sensors: width is min title width, height is based on upper left to the lower right buttons

            int minWidth = Padding.Left + lblTitle.Margin.Left + lblTitle.GetPreferredSize().Width + lblTitle.Margin.Right + Padding.Right;

            tlCheckBoxes.Left = Padding.Left + tlCheckBoxes.Margin.Left;
            // This places the table directly under the title. The table's top margin of 50
            // supplies the visual gap.
            tlCheckBoxes.Top = lblTitle.Bottom;               // Space the checkboxes further away from the title label

            // The height runs from the top of the form to the bottom of the control strip,
            // stacking the table's bottom edge, the strip with its margins, and the form padding.
            int formHeight = tlCheckBoxes.Bottom + tlCheckBoxes.Margin.Bottom + 
                ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom +
                Padding.Bottom;

            int formWidth = Padding.Left + tlCheckBoxes.Margin.Left + tlCheckBoxes.Width + tlCheckBoxes.Margin.Right + Padding.Right;
            if( formWidth < minWidth ) formWidth = minWidth;

            // Measure the extents of the lower right buttons, set the alignment to allow its extent to set the size of the form

            Point ptLR = LayoutHelper.PointToPoint( btnSelectNone, this, new Point( btnSelectNone.Right, btnSelectNone.Top ) );
            // The None button and the OK/Cancel strip share the bottom edge, so the form must be
            // at least as wide as both side by side, including their margins.
            int minWidthForBottomButtons = ptLR.X + btnSelectNone.Margin.Right + 
                ucControlButtons.Margin.Left + ucControlButtons.Width + ucControlButtons.Margin.Right + Padding.Right;
            if( minWidthForBottomButtons > formWidth )
            {
                // Set the window width to match
                formWidth = minWidthForBottomButtons;
            }

            
            LayoutHelper.PlaceOnScreen( this, formWidth, formHeight );

            lblTitle.PerformLayoutAsTitleLabel();
        }

        //
        // Language / display functions
        //

        /// <summary>
        /// Sets the form to the correct text and location, conforming to the number of sensors
        /// </summary>
        void SetText()
        {
            m_text.Clear();
            m_text.Add( "@No Sensor Configured", Str.No_Sensor_Configured.Dflt );
            m_text.Add( "@All", Str.All.Sensor );
            m_text.Add( "@None", Str.None.Sensor );
            m_text.Add( "@Enable Rejecting for Sensor", Str.Enable_Rejecting_for_Sensor.Dflt );

            // ReSetText runs SetupControls, so the checkbox rows already exist when DoLayout runs
            // in OnLoad. DoLayout depends on that order.
            ReSetText();            // Safe to call before the OnLoad, unlike other dialogs
        }

        void ReSetText()
        {
            Text = lblTitle.Text = GetText( "@Enable Rejecting for Sensor" );
            btnSelectAll.Text = GetText( "@All" );
            btnSelectNone.Text = GetText( "@None" );
            SetupControls();
        }

        // Local wrapper
        string GetText( string sKeyFormat, params ArgBase[] args )
        {
            return m_text.GetText( sKeyFormat, args );
        }

        /// <summary>
        /// Sets up the sensor checkboxes
        /// </summary>
        void SetupControls()
        {
            // With zero sensors no checkbox rows are built, and the array is left empty.
            if( m_numberOfSensors == 0 )
            {
                // Degenerate case, no sensor configured
                tlCheckBoxes.Visible = false;
                btnSelectAll.Visible = false;
                btnSelectNone.Visible = false;
                lblInfo.Text = GetText( "@No Sensor Configured" );
                lblInfo.Visible = true;

                // This centres the label using the form width at construction time, before
                // PlaceOnScreen resizes the form.
                lblInfo.Left = (this.Width - lblInfo.Width) / 2;         // Center title

                return;
            }
                       
            float heightOfCheckBoxRow = 30F;   // Fixed 30 pixel height
            TableLayoutTemplate template = new TableLayoutTemplate();
            // The designer table already holds one checkbox row as the template, so only
            // m_numberOfSensors - 1 rows are added. Column 0 of the result holds one checkbox per
            // sensor, the template included.
            Control[,] ctrls = template.ExtendTableRows( tlCheckBoxes, m_numberOfSensors - 1, 0, 
                new Factory(), new RowStyle( SizeType.Absolute, heightOfCheckBoxRow ) );     

            // Set our convenience references
            for( int i = 0; i < m_numberOfSensors; i++ )
            {
                // This cast only holds while Factory returns a PTransCheckBoxV2 for each template
                // checkbox.
                m_checkBoxSensor[i] = (PTransCheckBoxV2)ctrls[i, 0];
            }

            // Set check boxes
            for( int i = 0; i < m_numberOfSensors; i++ )
            {
                PTransCheckBoxV2 chk = m_checkBoxSensor[i];
                chk.AutoSize = true;
                chk.Text = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].Name;
                // A checked box means rejection is enabled, which is the inverse of the stored
                // DisableRejecter flag.
                chk.Checked = !LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].DisableRejecter;
                chk.Tag = i;
                // The handler is attached after Checked is first set, so the colour for the
                // starting state is set on the next line instead.
                chk.CheckedChanged += new EventHandler( Event_chk_CheckedChanged );

                chk.ForeColor = chk.Checked ? m_enabledForeColor : m_disabledForeColor;
            }

            // A single sensor needs no bulk selection. This also matches DoLayout, which only
            // moves the buttons into the table when there is more than one sensor.
            if( m_numberOfSensors <= 1 )
            {
                btnSelectAll.Visible = false;
                btnSelectNone.Visible = false;
            }
        }

        void Event_chk_CheckedChanged( object sender, EventArgs e )
        {
            PTransCheckBoxV2 chk = (PTransCheckBoxV2)sender;
            // This keeps the text colour in step with the state, whether the box is changed by a
            // click or by Select All or Select None.
            chk.ForeColor = chk.Checked ? m_enabledForeColor : m_disabledForeColor;
        }

        //
        // Event handlers, to commit the changes
        //

        // the OK button was clicked     
        protected void OnOK( object sender, EventArgs e )
        {
            List<bool> sensorsEnabledOld = new List<bool>();
            List<bool> sensorsEnabledNew = new List<bool>();

            for( int i = 0; i < m_numberOfSensors; i++ )
            {
                // Converts the checkbox state back to the stored DisableRejecter meaning.
                bool disableRejecter = !m_checkBoxSensor[i].Checked;            // Invert the logic
                // The old value is read before it is overwritten below, so the log can show both
                // old and new states.
                bool disableRejecterExist = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].DisableRejecter;

                // Add to the lists for logging
                sensorsEnabledOld.Add( !disableRejecterExist );
                sensorsEnabledNew.Add( !disableRejecter );

                // Update the lane configuration
                LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].DisableRejecter = disableRejecter;

                // Send the setting to the hardware
                RemoteCommands.Instance().SetRejectorDisable( i, disableRejecter );
            }

            // Log it
            LaneChangeLogging.LogRejectorChanges( sensorsEnabledOld, sensorsEnabledNew );

            // Update sensor data based on disable rejector option
            Lane_GUI_LaneRTSetup.UpdateMissedPacketsThreshold();
        }

        // Event handler for the lower right button strip of standard buttons
        private void Event_ucControlButtons_ButtonClicked( object sender, ControlButtonClickedEventArgs e )
        {
            if( e.ButtonClicked == ControlButton.OK )
            {
                // If OnOK throws, DialogResult is never set to OK.
                OnOK( this, EventArgs.Empty );
                DialogResult = DialogResult.OK;
            }
            else if( e.ButtonClicked == ControlButton.Cancel )
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Only OK and Cancel are shown in the strip, so any other button is treated as an
                // unexpected case.
                throw new IllegalDefaultCase( e.ButtonClicked );
            }
        }

        /// <summary>
        /// Both/all
        /// </summary>
        private void Event_btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach( PTransCheckBoxV2 chk in m_checkBoxSensor )
            {
                chk.Checked = true;
            }
        }

        /// <summary>
        /// None
        /// </summary>
        private void Event_btnSelectNone_Click(object sender, EventArgs e)
        {
            foreach( PTransCheckBoxV2 chk in m_checkBoxSensor )
            {
                chk.Checked = false;
            }
        }

        // 
        // Factories
        //

        /// <summary>
        /// Factory to allow for copying control instances when the panel is laid out to have more rows than the template currently has.
        /// </summary>
        class Factory : ITemplateControlFactory
        {
            public Control NewControl( int row, int column, Control ctrlTemplate )
            {
                if( ctrlTemplate is PTransCheckBoxV2 )
                {
                    // The name follows the designer pattern chkEnableRejectSensorN, using the
                    // table row passed in.
                    return new PTransCheckBoxV2() { Name = "chkEnableRejectSensor" + row };
                }
                else
                {
                    throw new NotImplementedException( "missing control type: " + ctrlTemplate.GetType().Name );
                }
            }
        }
    }
}
