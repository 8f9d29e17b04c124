/*
 * Region-editing dialogs built on WinForms. The base form lays out any editor control with a
 * file-name label and OK/Cancel buttons. Each derived form creates its own editor control, hands
 * it to the base for layout, and keeps a typed reference to it. Its properties pass straight
 * through to that control, so callers set the image and region before showing the dialog and read
 * the region back afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using RegionOfInterestLib;

namespace InspectionManagerLib.Registrations
{
    /// <summary>
    /// Base of the region dialogs of the pattern difference: an image with the region editor
    /// over it, OK and Cancel below. The image is given in ImageSize's coordinates.
    /// </summary>
    public class FormRegion_EditorBase : Form
    {
        /// <summary>
        /// Shows ImageFilename under the editor; it is display text only and loads nothing.
        /// </summary>
        readonly Label m_fileLabel = new Label();

        /// <summary>
        /// The editor fills a 640x480 area at the top and is anchored on all four sides, so it
        /// grows with the form while the label and buttons stay pinned to the bottom edge.
        /// </summary>
        protected FormRegion_EditorBase(Control editor)
        {
            // Each button carries a DialogResult, so clicking it closes a ShowDialog call with
            // that result without any click handler.
            var ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ClientSize = new Size(660, 560);
            editor.SetBounds(10, 10, 640, 480);
            editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_fileLabel.SetBounds(10, 500, 440, 20);
            m_fileLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ok.SetBounds(480, 525, 80, 25);
            cancel.SetBounds(570, 525, 80, 25);
            Controls.AddRange(new Control[] { editor, m_fileLabel, ok, cancel });
            // Enter and Escape trigger these buttons, giving OK and Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// FormTitle is simply the window caption.
        /// </summary>
        public string FormTitle { get { return Text; } set { Text = value; } }
        public string ImageFilename { get { return m_fileLabel.Text; } set { m_fileLabel.Text = value; } }
    }

    /// <summary>Edits a circle or ring region over an image.</summary>
    public class FormRegion_CircleEditor : FormRegion_EditorBase
    {
        readonly CircleEditorControl m_editor;

        /// <summary>
        /// The public constructor builds the control once and passes it through the private one.
        /// The same instance is then both placed on the form by the base and kept in m_editor; two
        /// separate instances would leave the properties driving a control nobody sees.
        /// </summary>
        public FormRegion_CircleEditor() : this(new CircleEditorControl()) { }
        FormRegion_CircleEditor(CircleEditorControl editor) : base(editor) { m_editor = editor; }

        public Size ImageSize { get { return m_editor.ExpectedImageSize; } set { m_editor.ExpectedImageSize = value; } }
        public bool ImageViewOnly { get { return m_editor.ViewOnly; } set { m_editor.ViewOnly = value; } }
        public bool AllowRegionMovement { get { return m_editor.AllowRegionMovement; } set { m_editor.AllowRegionMovement = value; } }
        public Image DisplayImage { get { return m_editor.DisplayImage; } set { m_editor.DisplayImage = value; } }
        public bool IsRingRegion { get { return m_editor.IsRingRegion; } set { m_editor.IsRingRegion = value; } }
        /// <summary>
        /// Setters narrow double to float, so values beyond float precision change; 0.1 reads back
        /// as about 0.100000001490116.
        /// </summary>
        public double CircleCenterX { get { return m_editor.CenterX; } set { m_editor.CenterX = (float)value; } }
        public double CircleCenterY { get { return m_editor.CenterY; } set { m_editor.CenterY = (float)value; } }
        public double CircleRadius { get { return m_editor.Radius; } set { m_editor.Radius = (float)value; } }
        public double CircleInnerRadius { get { return m_editor.InnerRadius; } set { m_editor.InnerRadius = (float)value; } }
    }

    /// <summary>Edits a rectangle region over an image.</summary>
    public class FormRegion_RectangleEditor : FormRegion_EditorBase
    {
        readonly RectangleEditorControl m_editor;

        /// <summary>
        /// Uses the same single-instance pattern as the circle editor.
        /// </summary>
        public FormRegion_RectangleEditor() : this(new RectangleEditorControl()) { }
        FormRegion_RectangleEditor(RectangleEditorControl editor) : base(editor) { m_editor = editor; }

        public Size ImageSize { get { return m_editor.ExpectedImageSize; } set { m_editor.ExpectedImageSize = value; } }
        public bool ImageViewOnly { get { return m_editor.ViewOnly; } set { m_editor.ViewOnly = value; } }
        public bool AllowRegionMovement { get { return m_editor.AllowRegionMovement; } set { m_editor.AllowRegionMovement = value; } }
        public bool AllowCornerMarkers { get { return m_editor.AllowCornerMarkers; } set { m_editor.AllowCornerMarkers = value; } }
        public Image DisplayImage { get { return m_editor.DisplayImage; } set { m_editor.DisplayImage = value; } }
        /// <summary>
        /// These setters narrow double to float in the same way.
        /// </summary>
        public double RectangleTopLeftX { get { return m_editor.RectangleTopLeftX; } set { m_editor.RectangleTopLeftX = (float)value; } }
        public double RectangleTopLeftY { get { return m_editor.RectangleTopLeftY; } set { m_editor.RectangleTopLeftY = (float)value; } }
        public double RectangleWidth { get { return m_editor.RectangleWidth; } set { m_editor.RectangleWidth = (float)value; } }
        public double RectangleHeight { get { return m_editor.RectangleHeight; } set { m_editor.RectangleHeight = (float)value; } }
    }
}
