/*
 * A popup dialog that edits, for one sensor, twelve SPC measurement slots, each pairing an
 * inspection ID with a result index. The constructor copies the slots from the current part
 * program's sensor part. It then fills the inspection list by walking InspectionManager's
 * GetNextInspectionName, and SetText fills the result list with thirteen localized entries. Add
 * writes into the first slot whose ID is -1, and Remove shifts later slots down. Both then redraw
 * the current list through UpdateMeasurementList, which looks up each name again. OnOK copies the
 * slots back into the sensor part and saves the part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using InspectionManagerLib;
using Selmerix.Localization;
using Misc.GUI;
using Misc.Text;

namespace Lane_GUI
{
    /// <summary>
    /// Form to allow user to select SPC measurements
    /// </summary>
    public class frmSelectMeasurementsForSPC : PopupDialogBase
    {
        #region Variables
        private IContainer components;
        private PTransLabel pTransLabelCurrent;
        private ListBox listBoxCurrent;
        private PTransTextButton pTransTextButtonRemove;
        private PTransGroupBox pTransGroupBox1;
        private PTransLabel pTransLabelInspection;
        private PTransTextButton pTransTextButtonAdd;
        private PTransLabel pTransLabelResult;
        private ListBox listBoxInspection;
        private ListBox listBoxResult;

        /// <summary>
        /// Inspection IDs for SPC
        /// </summary>
        private List<int> _AvailableInspectionIDs;
        /// <summary>
        /// Zero-based sensor index: one is added to it to get the SensorID for GetSensorPart, while
        /// GetNextInspectionName receives it unchanged.
        /// </summary>
        private int _SensorIndex;

        /// <summary>
        /// Measurements that are currently selected
        /// </summary>
        private int[] _MeasurementInspectionIDs;
        /// <summary>
        /// Parallel to _MeasurementInspectionIDs: slot i holds the zero-based listBoxResult index
        /// chosen for that slot. A slot counts as empty when its inspection ID is -1.
        /// </summary>
        private int[] _MeasurementResults;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectMeasurementsForSPC));
            this.pTransLabelCurrent = new PopupDialogLib.PTransLabel();
            this.listBoxCurrent = new System.Windows.Forms.ListBox();
            this.pTransTextButtonRemove = new PopupDialogLib.PTransTextButton();
            this.pTransGroupBox1 = new PopupDialogLib.PTransGroupBox();
            this.listBoxResult = new System.Windows.Forms.ListBox();
            this.listBoxInspection = new System.Windows.Forms.ListBox();
            this.pTransLabelResult = new PopupDialogLib.PTransLabel();
            this.pTransLabelInspection = new PopupDialogLib.PTransLabel();
            this.pTransTextButtonAdd = new PopupDialogLib.PTransTextButton();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            this.pTransGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.Location = new System.Drawing.Point(1159, 723);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.Location = new System.Drawing.Point(1259, 723);
            // 
            // buttonUndo
            // 
            this.buttonUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.BackgroundImage")));
            this.buttonUndo.Location = new System.Drawing.Point(1059, 723);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(1131, 40);
            // 
            // pTransLabelCurrent
            // 
            this.pTransLabelCurrent._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransLabelCurrent.AutoSize = true;
            this.pTransLabelCurrent.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelCurrent.Location = new System.Drawing.Point(83, 86);
            this.pTransLabelCurrent.Name = "pTransLabelCurrent";
            this.pTransLabelCurrent.Size = new System.Drawing.Size(313, 28);
            this.pTransLabelCurrent.TabIndex = 3;
            this.pTransLabelCurrent.Text = "`Current SPC Measurements";
            // 
            // listBoxCurrent
            // 
            this.listBoxCurrent.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxCurrent.FormattingEnabled = true;
            this.listBoxCurrent.ItemHeight = 28;
            this.listBoxCurrent.Location = new System.Drawing.Point(27, 132);
            this.listBoxCurrent.Name = "listBoxCurrent";
            this.listBoxCurrent.Size = new System.Drawing.Size(440, 536);
            this.listBoxCurrent.TabIndex = 4;
            // 
            // pTransTextButtonRemove
            // 
            this.pTransTextButtonRemove._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransTextButtonRemove._Behavior = ((PopupDialogLib.ButtonBehavior)(PopupDialogLib.ButtonBehavior.PressAndRelease));
            this.pTransTextButtonRemove._PressedText = null;
            this.pTransTextButtonRemove._UnpressedText = "`Remove";
            this.pTransTextButtonRemove.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonRemove.DisabledImage")));
            this.pTransTextButtonRemove.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonRemove.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonRemove.IsPressed = false;
            this.pTransTextButtonRemove.Location = new System.Drawing.Point(836, 641);
            this.pTransTextButtonRemove.Name = "pTransTextButtonRemove";
            this.pTransTextButtonRemove.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonRemove.PressedImage")));
            this.pTransTextButtonRemove.Size = new System.Drawing.Size(186, 47);
            this.pTransTextButtonRemove.TabIndex = 5;
            this.pTransTextButtonRemove.Text = "`Remove";
            this.pTransTextButtonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonRemove.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonRemove.UnpressedImage")));
            this.pTransTextButtonRemove.ButtonPressed += new System.EventHandler(this.pTransTextButtonRemove_ButtonPressed);
            // 
            // pTransGroupBox1
            // 
            this.pTransGroupBox1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.pTransGroupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransGroupBox1.BackgroundImage")));
            this.pTransGroupBox1.Controls.Add(this.listBoxResult);
            this.pTransGroupBox1.Controls.Add(this.listBoxInspection);
            this.pTransGroupBox1.Controls.Add(this.pTransLabelResult);
            this.pTransGroupBox1.Controls.Add(this.pTransLabelInspection);
            this.pTransGroupBox1.Controls.Add(this.pTransTextButtonAdd);
            this.pTransGroupBox1.Location = new System.Drawing.Point(505, 132);
            this.pTransGroupBox1.Name = "pTransGroupBox1";
            this.pTransGroupBox1.Size = new System.Drawing.Size(810, 488);
            this.pTransGroupBox1.TabIndex = 6;
            // 
            // listBoxResult
            // 
            this.listBoxResult.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxResult.FormattingEnabled = true;
            this.listBoxResult.ItemHeight = 28;
            this.listBoxResult.Location = new System.Drawing.Point(419, 65);
            this.listBoxResult.Name = "listBoxResult";
            this.listBoxResult.Size = new System.Drawing.Size(360, 340);
            this.listBoxResult.TabIndex = 6;
            // 
            // listBoxInspection
            // 
            this.listBoxInspection.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxInspection.FormattingEnabled = true;
            this.listBoxInspection.ItemHeight = 28;
            this.listBoxInspection.Location = new System.Drawing.Point(34, 65);
            this.listBoxInspection.Name = "listBoxInspection";
            this.listBoxInspection.Size = new System.Drawing.Size(360, 340);
            this.listBoxInspection.TabIndex = 5;
            // 
            // pTransLabelResult
            // 
            this.pTransLabelResult._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransLabelResult.AutoSize = true;
            this.pTransLabelResult.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelResult.Location = new System.Drawing.Point(550, 27);
            this.pTransLabelResult.Name = "pTransLabelResult";
            this.pTransLabelResult.Size = new System.Drawing.Size(86, 28);
            this.pTransLabelResult.TabIndex = 2;
            this.pTransLabelResult.Text = "`Result";
            // 
            // pTransLabelInspection
            // 
            this.pTransLabelInspection._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransLabelInspection.AutoSize = true;
            this.pTransLabelInspection.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelInspection.Location = new System.Drawing.Point(150, 27);
            this.pTransLabelInspection.Name = "pTransLabelInspection";
            this.pTransLabelInspection.Size = new System.Drawing.Size(128, 28);
            this.pTransLabelInspection.TabIndex = 1;
            this.pTransLabelInspection.Text = "`Inspection";
            // 
            // pTransTextButtonAdd
            // 
            this.pTransTextButtonAdd._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransTextButtonAdd._Behavior = ((PopupDialogLib.ButtonBehavior)(PopupDialogLib.ButtonBehavior.PressAndRelease));
            this.pTransTextButtonAdd._PressedText = null;
            this.pTransTextButtonAdd._UnpressedText = "`Add";
            this.pTransTextButtonAdd.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonAdd.DisabledImage")));
            this.pTransTextButtonAdd.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonAdd.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonAdd.IsPressed = false;
            this.pTransTextButtonAdd.Location = new System.Drawing.Point(331, 421);
            this.pTransTextButtonAdd.Name = "pTransTextButtonAdd";
            this.pTransTextButtonAdd.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonAdd.PressedImage")));
            this.pTransTextButtonAdd.Size = new System.Drawing.Size(186, 47);
            this.pTransTextButtonAdd.TabIndex = 0;
            this.pTransTextButtonAdd.Text = "`Add";
            this.pTransTextButtonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonAdd.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonAdd.UnpressedImage")));
            this.pTransTextButtonAdd.ButtonPressed += new System.EventHandler(this.pTransTextButtonAdd_ButtonPressed);
            // 
            // frmSelectMeasurementsForSPC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1359, 823);
            this.Controls.Add(this.pTransLabelCurrent);
            this.Controls.Add(this.listBoxCurrent);
            this.Controls.Add(this.pTransGroupBox1);
            this.Controls.Add(this.pTransTextButtonRemove);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSelectMeasurementsForSPC";
            this.Text = "`frmSelectSPCMeasurements";
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonRemove, 0);
            this.Controls.SetChildIndex(this.pTransGroupBox1, 0);
            this.Controls.SetChildIndex(this.listBoxCurrent, 0);
            this.Controls.SetChildIndex(this.pTransLabelCurrent, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.pTransGroupBox1.ResumeLayout(false);
            this.pTransGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Maps text keys to default strings; SetText fills it and GetText formats from it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        public frmSelectMeasurementsForSPC(int SensorIndex)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because ReSetText writes into the controls and
            // fills listBoxResult.
            SetText();
            buttonUndo.Visible = false;

            _AvailableInspectionIDs = new List<int>();
            // Twelve slots; every copy, search and shift loop in this form runs over indices 0 to
            // 11.
            _MeasurementInspectionIDs = new int[12];
            _MeasurementResults = new int[12];

            _SensorIndex = SensorIndex;

            //fill in current measurements
            InspectionPartProgram PartProgram = InspectionManager.Instance()._CurrentPartProgram;
            if (PartProgram != null)
            {
                SensorPartProgram SPP = PartProgram.GetSensorPart((SensorID)(SensorIndex + 1));
                if (SPP != null)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        _MeasurementInspectionIDs[i] = SPP._SPCMeasurementInspections[i];
                        _MeasurementResults[i] = SPP._SPCMeasurementResults[i];
                    }
                }
            }

            _AvailableInspectionIDs.Clear();

            InspectionBase Inspection;
            bool resultOK = true;
            // Starting at -1, GetNextInspectionName advances index by ref and returns false when
            // no inspection is left, which ends the loop. Names and IDs are appended in the same
            // order, so listBoxInspection.SelectedIndex is also a position in
            // _AvailableInspectionIDs.
            int index = -1;
            while (resultOK == true)
            {
                resultOK = InspectionManager.Instance().GetNextInspectionName(_SensorIndex, ref index, out Inspection);
                if (resultOK == true)
                {
                    listBoxInspection.Items.Add(Inspection._InspectionName);
                    _AvailableInspectionIDs.Add(Inspection._UniqueID.ID);
                }
            }

            UpdateMeasurementList();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        private void DoLayout()
        {
            LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        private void SetText()
        {
            StrDict dict = this.m_text;
            dict.Clear();

            dict.Add("@Add",
                Str.Add.Dflt);
            dict.Add("@Current SPC Measurements",
                Str.Current_SPC_Measurements.Dflt);
            dict.Add("@Inspection",
                Str.Inspection.Dflt);
            dict.Add("@ITEM_SEPARATOR",
                Str.ITEM_SEPARATOR_.Dflt);
            dict.Add("@Remove",
                Str.Remove.Dflt);
            dict.Add("@Result",
                Str.Result.Inspection);
            dict.Add("@Result {0}",
                Str.Result_R0.Dflt);
            dict.Add("@Select Measurements for SPC",
                Str.Select_Measurements_for_SPC.Dflt);

            ReSetText();
        }

        private void ReSetText()
        {
            base.Title =
                this.Text =
                this.GetText("@Select Measurements for SPC");
            pTransTextButtonAdd.Text =
                GetText("@Add");
            pTransLabelInspection.Text =
                GetText("@Inspection");
            pTransLabelResult.Text =
                GetText("@Result");
            pTransTextButtonRemove.Text =
                GetText("@Remove");
            pTransLabelCurrent.Text =
                GetText("@Current SPC Measurements");
            listBoxResult.Items.Clear();
            // Runs i from 1 to 13, giving thirteen entries. List index 0 is shown as Result 1,
            // which is why UpdateMeasurementList adds one when displaying a stored result.
            for (int i = 1; i < 14; i++)
            {
                listBoxResult.Items.Add(
                    GetText("@Result {0}",
                    /*0*/ i));
            }
        }

        private string GetText(string sKeyFormat,
            params ArgBase[] args)
        {
            // Passes the format arguments through, so "@Result {0}" with 3 becomes the localized
            // third result label.
            return this.m_text.GetText(sKeyFormat, args); ;
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            //save settings to PartProgram
            InspectionPartProgram PartProgram = InspectionManager.Instance()._CurrentPartProgram;
            if (PartProgram != null)
            {
                // Written back only when a part program and this sensor's part exist; base.OnOK
                // runs in either case.
                SensorPartProgram SPP = PartProgram.GetSensorPart((SensorID)(_SensorIndex + 1));
                if (SPP != null)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        SPP._SPCMeasurementInspections[i] = _MeasurementInspectionIDs[i];
                        SPP._SPCMeasurementResults[i] = _MeasurementResults[i];
                    }

                    // Saves the whole current part after all twelve slots have been copied.
                    InspectionManager.Instance().SaveCurrentPart();
                }
            }

            base.OnOK(sender, e);
        }

        /// <summary>
        /// Walks this sensor's inspections from the start on every call and returns the first name
        /// whose unique ID matches, or an empty string when none does. UpdateMeasurementList calls
        /// it once per filled slot, so each refresh may walk the list up to twelve times.
        /// </summary>
        private string FindName(int InspectionID)
        {
            InspectionBase Inspection;
            bool resultOK = true;
            int index = -1;
            string Name = "";
            while (resultOK == true)
            {
                resultOK = InspectionManager.Instance().GetNextInspectionName(_SensorIndex, ref index,
                    out Inspection);
                if (resultOK == true)
                {
                    if (InspectionID == Inspection._UniqueID.ID)
                    {
                        Name = Inspection._InspectionName;
                        break;
                    }
                }
            }

            return Name;
        }

        private void pTransTextButtonAdd_ButtonPressed(object sender, EventArgs e)
        {
            // Both an inspection and a result must be selected before a slot is filled.
            if (listBoxInspection.SelectedIndex < 0 || listBoxResult.SelectedIndex < 0)
                return;

            // Takes the first slot whose ID is -1. For example, with slots 0 to 2 filled and slot
            // 3 at -1, the pair goes into slot 3. When all twelve are filled, nothing changes, but
            // the list is still redrawn.
            for (int i = 0; i < 12; i++)
            {
                if (_MeasurementInspectionIDs[i] == -1)
                {
                    _MeasurementInspectionIDs[i] = _AvailableInspectionIDs[listBoxInspection.SelectedIndex];
                    _MeasurementResults[i] = listBoxResult.SelectedIndex;
                    break;
                }
            }

            UpdateMeasurementList();
        }

        private void pTransTextButtonRemove_ButtonPressed(object sender, EventArgs e)
        {
            if (listBoxCurrent.Items.Count > 0)
            {
                // Row i of listBoxCurrent is treated as slot i. Example: with rows A, B, C and B
                // selected (i = 1), slots 1 to 10 take the values of slots 2 to 11, so C moves to
                // slot 1.
                for (int i = 0; i < listBoxCurrent.Items.Count; i++)
                {
                    if (listBoxCurrent.GetSelected(i))
                    {
                        // For i = 11 there is nothing to shift; the clear below removes that slot
                        // directly.
                        if (i < 11)
                        {
                            for (int j = i; j < 11; j++)
                            {
                                _MeasurementInspectionIDs[j] = _MeasurementInspectionIDs[j + 1];
                                _MeasurementResults[j] = _MeasurementResults[j + 1];
                            }
                        }

                        // The last slot is cleared after the shift, because its contents have
                        // moved to slot 10 or it was the one removed.
                        _MeasurementInspectionIDs[11] = -1;
                        _MeasurementResults[11] = -1;
                    }
                }

                UpdateMeasurementList();
            }
        }

        private void UpdateMeasurementList()
        {
            listBoxCurrent.Items.Clear();
            for (int i = 0; i < 12; i++)
            {
                // Skips empty slots. Each filled slot is shown as the name, the separator, a space
                // and the result index plus one, so a stored 0 reads as 1, matching the "Result 1"
                // entry.
                if (_MeasurementInspectionIDs[i] != -1)
                {
                    listBoxCurrent.Items.Add(
                        FindName(_MeasurementInspectionIDs[i]) +
                        GetText("@ITEM_SEPARATOR") +
                        " " + Number.Format(_MeasurementResults[i] + 1));
                }
            }
        }

    }
}
