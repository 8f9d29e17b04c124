using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using InspectionEditorLib;
using InspectionManagerLib;
using InspectionManagerLib.Inspection;
using Misc.Attributes;
using Misc.Enumerations;
using Misc.PropertyDescriptionCompanion;
using PropertyGridDescriptionCompanion;
using RegionOfInterestLib;
using RemoteClassLib;
using SmartPropertyGridExtendedLib;
using Grid = SmartPropertyGridExtendedLib.PropertyGrid;

namespace TreeViewLib
{
    /// <summary>
    /// The inspection editor that the part tree opens: the edited inspection's parameters in the
    /// extended property grid (names and visibility from their companions), a selected number set
    /// on the floating numpad within its limits, a rectangle region moved or sized on the sensor's
    /// image; OK applies the edit (sent and saved), Cancel discards it.
    /// </summary>
    public class FormRetroSpec : Form
    {
        readonly PartTreeView m_owner;
        readonly PopupDialogLib.ImageBox m_image = new PopupDialogLib.ImageBox() { Dock = DockStyle.Right, Width = 640, SizeMode = PictureBoxSizeMode.Normal, BackColor = Color.Black };
        readonly Button m_btnOK = new Button();
        readonly Button m_btnCancel = new Button();
        readonly Panel m_instructions = new Panel() { Dock = DockStyle.Bottom, Height = 130, Visible = false };
        readonly PopupDialogLib.ucTableText m_instructionsText = new PopupDialogLib.ucTableText() { Dock = DockStyle.Fill };
        readonly Button m_btnApplyInstructions = new Button() { Dock = DockStyle.Right, Width = 130 };
        readonly Button m_btnCancelInstructions = new Button() { Dock = DockStyle.Right, Width = 130 };
        InstructionsDisplaySettings m_shownInstructions;
        InspectionBase.RootEditor.NotifyImagePosition m_imagePositionSelected;
        int m_sensorIndex;
        Grid m_grid;
        TabControl m_tabs;
        XPG_MultiViewBinder m_binder;
        NumericEntryGroup m_numericEntry;
        RectangularRingRegionOverlay m_region;
        InspectionManagerLib.Regions.RectangleRegion m_regionInspection;
        FormFloatingNumPad m_numPad;
        AssociatedInspections m_inspections;
        EditLock m_editLock;
        bool m_launchedOnce;

        public FormRetroSpec(PartTreeView owner)
        {
            m_owner = owner;
            Size = new Size(1300, 750);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(300, 150);
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            m_btnOK.Text = "OK";
            m_btnCancel.Text = "Cancel";
            buttons.Controls.Add(m_btnCancel);
            buttons.Controls.Add(m_btnOK);
            m_instructions.Controls.AddRange(new Control[] { m_instructionsText, m_btnApplyInstructions, m_btnCancelInstructions });
            Controls.Add(m_image);
            Controls.Add(m_instructions);
            Controls.Add(buttons);
            m_btnApplyInstructions.Click += (s, e) => CloseInstructionsByUser(InstructionsResult.Applied);
            m_btnCancelInstructions.Click += (s, e) => CloseInstructionsByUser(InstructionsResult.Cancelled);
            // A click in the picture, while an inspection asks for one, is its point in the image's pixels (shown unscaled).
            m_image.MouseClick += (s, e) => { if (m_imagePositionSelected != null) m_imagePositionSelected(e.X, e.Y); };
            m_btnOK.Click += (s, e) => Finish(ApplyOrDiscard.Apply);
            m_btnCancel.Click += (s, e) => Finish(ApplyOrDiscard.Discard);
            FormClosing += (s, e) => { if (m_editLock != null) Finish(ApplyOrDiscard.Discard); };
            // A grid from the start: the edit session, opened before its inspection is shown, refreshes it.
            NewGrid();
        }

        /// <summary>
        /// A grid of its own for each inspection edited (a grid's tree tags the objects it shows, under
        /// node numbers that each tree starts anew), in the tabs of its views.
        /// </summary>
        void NewGrid()
        {
            if (m_tabs != null) m_tabs.Dispose();
            if (m_numPad != null) m_numPad.Close();
            m_numPad = null;
            m_tabs = new TabControl() { Dock = DockStyle.Fill };
            Controls.Add(m_tabs);
            m_tabs.BringToFront();
            m_grid = new Grid();
            m_grid.create((o, prop) => true, (o, prop) => prop == null ? null : prop.DisplayName, (o, prop) => prop == null ? null : prop.Description, Grid.NumericLook.InPlaceTrackbars);
            m_binder = new XPG_MultiViewBinder(m_grid, m_tabs, true);
            m_grid.Dock = DockStyle.Fill;
            m_numericEntry = new NumericEntryGroup(m_binder);
            // A number selected in the grid is typed on the numpad, which refuses a value outside its limits.
            m_grid._PropertySelectedVirtually += propE =>
            {
                if (!m_binder._TrackbarInfo._SelectedPropertyHasTrackbar)
                {
                    m_numericEntry.Close();
                    return;
                }
                m_numPad = m_numericEntry.ShowNumPad(NumericEntryEditors.All);
                if (m_numPad.Owner != this)
                {
                    // At the top right of the editor's image, in front of the editor.
                    m_numPad.Owner = this;
                    m_numPad.Location = new Point(Right - m_numPad.Width, Top + 40);
                }
            };
            m_grid.PropertyChanged += (s, e) => ShowRegionValues();
            // A parameter's companion describes its value, not the parameter (the grid finds it through the value).
            m_grid.RegisterDescriptionCompanion(CompanionBase.Provider.DescribedTypes.Where(t => !typeof(IPropertyValueCompanionPair).IsAssignableFrom(t)),
                CompanionBase.Provider.Factory, new CompanionEditor(m_grid), null);
        }

        // Lane_GUI's start-up self-tests call this by reflection to run the static set-up first.
        private static void ForceStaticConstruction()
        {
        }

        public bool _LaunchedOnce { get { return m_launchedOnce; } }

        public void LaunchEditInspectionTemplate(AssociatedInspections inspections, InspectionID editInspection, List<InspectionID> selection, EditLock editLock)
        {
            LaunchEditInspection(inspections, editInspection, selection, editLock);
        }

        public void LaunchEditInspection(AssociatedInspections inspections, InspectionID editInspection, List<InspectionID> selection, EditLock editLock)
        {
            m_launchedOnce = true;
            m_inspections = inspections;
            m_editLock = editLock;
            m_sensorIndex = m_owner._CurrentSensorID.ToIndex();
            InspectionBase inspection = editInspection.getInspection();
            InspectionManager.Instance().OpenEditSession(editLock, m_owner._CurrentSensorID, editInspection);
            SwitchInspection(inspection);
        }

        public void SwitchInspection(InspectionBase inspection)
        {
            NewGrid();
            IGridRootObject root = inspection as IGridRootObject;
            m_grid.SetObjects(root == null ? new GridRootObjectInfo[0] : new[] { new GridRootObjectInfo(root) }, null, null);
            m_grid.endSetup();
            m_imagePositionSelected = null;
            ShowPicture(inspection == null || inspection._CameraDimensions_pix.IsEmpty ? new Size(640, 480) : inspection._CameraDimensions_pix);
            ShowRegion(inspection as InspectionManagerLib.Regions.RectangleRegion);
            Text = inspection == null ? string.Empty : inspection._FullInspectionNameDisplay;
        }

        /// <summary>
        /// The sensor's current picture as its view in the lane shows it (the last part the real-time process shares in the
        /// sensor's heartbeat image), in the camera's size; none before the sensor's first part.
        /// </summary>
        void ShowPicture(Size size)
        {
            using (Control picture = new Control() { Size = size })
            {
                Lane_GUI.Lane_GUI_HeartbeatImages.Instance().ShowLaneThumbnail(m_sensorIndex, picture);
                Image old = m_image.Image;
                m_image.Image = picture.BackgroundImage;
                picture.BackgroundImage = null;
                if (old != null) old.Dispose();
            }
        }

        /// <summary>The editor's picture of the sensor, as a bitmap file (false when it has none).</summary>
        public bool SaveImage(string fullPath)
        {
            if (m_image.Image == null) return false;
            // (through a file stream: the station's paths are written with backslashes, which only the file streams map)
            using (System.IO.FileStream file = System.IO.File.Create(fullPath))
                m_image.Image.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            return true;
        }

        /// <summary>An inspection's instructions with its Apply and Cancel buttons, at the foot of the editor.</summary>
        public void ShowInstructions(InstructionsDisplaySettings instructions)
        {
            m_shownInstructions = instructions;
            m_instructionsText.SetMsg(instructions.Instructions);
            m_btnApplyInstructions.Text = instructions.MsgApplyButtonCaption == null ? null : instructions.MsgApplyButtonCaption.ToTranslatedString();
            m_btnApplyInstructions.Visible = instructions.MsgApplyButtonCaption != null;
            m_btnCancelInstructions.Text = instructions.MsgCancelButtonCaption == null ? null : instructions.MsgCancelButtonCaption.ToTranslatedString();
            m_btnCancelInstructions.Visible = instructions.MsgCancelButtonCaption != null;
            m_instructions.Visible = true;
        }

        public void HideInstructions()
        {
            m_instructions.Visible = false;
            m_shownInstructions = null;
        }

        /// <summary>The user's Apply or Cancel: the instructions go and their inspection is told (a Cancel asks no more clicks).</summary>
        void CloseInstructionsByUser(InstructionsResult result)
        {
            InstructionsDisplaySettings instructions = m_shownInstructions;
            HideInstructions();
            if (result == InstructionsResult.Cancelled) m_imagePositionSelected = null;
            if (instructions != null && instructions.Inspection != null) instructions.Inspection.NotifyInstructionsClosedByUser(result);
        }

        /// <summary>Enabled: a click in the picture calls back with its point in the image (disabled: none).</summary>
        public void SetupImagePositionSelected(bool enabled, InspectionBase.RootEditor.NotifyImagePosition imagePositionSelected)
        {
            m_imagePositionSelected = enabled ? imagePositionSelected : null;
        }

        /// <summary>The region's outer and inner rectangles over the sensor's image, moved or sized there.</summary>
        void ShowRegion(InspectionManagerLib.Regions.RectangleRegion region)
        {
            if (m_region != null) m_region.Remove();
            m_region = null;
            m_regionInspection = region;
            if (region == null) return;
            Size size = region._CameraDimensions_pix.IsEmpty ? new Size(640, 480) : region._CameraDimensions_pix;
            m_region = new RectangularRingRegionOverlay(m_image, Rect(region._RectangleRing_Outer._Rectangle), Rect(region._RectangleRing_Inner._Rectangle), size);
            m_region.RegionChanged += (s, e) =>
            {
                SetRect(region._RectangleRing_Outer._Rectangle, m_region.OuterRect);
                SetRect(region._RectangleRing_Inner._Rectangle, m_region.InnerRect);
                ShowRegionValues();
                RefreshChart();
            };
        }

        /// <summary>The overlay shows the rectangles as the parameters hold them (within their limits).</summary>
        void ShowRegionValues()
        {
            if (m_region != null) m_region.Set(Rect(m_regionInspection._RectangleRing_Outer._Rectangle), Rect(m_regionInspection._RectangleRing_Inner._Rectangle));
        }

        static Rectangle Rect(Regions.RectangleROI2 r)
        {
            return new Rectangle((int)r._CornerX._PValue, (int)r._CornerY._PValue, (int)r._Width._PValue, (int)r._Height._PValue);
        }

        static void SetRect(Regions.RectangleROI2 r, Rectangle rect)
        {
            r._CornerX._Value = rect.X;
            r._CornerY._Value = rect.Y;
            r._Width._Value = rect.Width;
            r._Height._Value = rect.Height;
        }

        public void RefreshChart()
        {
            m_grid.Refresh();
        }

        public bool OKButtonEnabled()
        {
            return m_btnOK.Enabled && m_editLock != null;
        }

        void Finish(ApplyOrDiscard applyOrDiscard)
        {
            EditLock editLock = m_editLock;
            m_editLock = null;
            m_numericEntry.Close();
            if (editLock != null)
            {
                InspectionManager manager = InspectionManager.Instance();
                manager.CloseEditSession(editLock, applyOrDiscard);
                if (applyOrDiscard == ApplyOrDiscard.Apply)
                {
                    manager.Update(editLock);
                    m_owner.NotifyEditApplied(m_inspections);
                }
            }
            Hide();
            m_owner.OnEditorClosed();
        }
    }
}
