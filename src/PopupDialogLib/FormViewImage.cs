/*
 * A popup form that shows one image taken from a Settings object, with a title label and a button
 * strip. The constructor keeps the settings, builds the controls and applies the size mode, title
 * text and image. OnLoad then sizes the picture box from the image or an override size, works out
 * the form's outer size and places the form with LayoutHelper. Button clicks set DialogResult
 * through the overridable OnOK and OnCancel. Any error during load shows a message box and closes
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;


namespace PopupDialogLib
{
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    public partial class FormViewImage : PShadowForm
    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    {
        /// <summary>
        /// Maps lookup keys to default strings; SetText fills it and GetText reads from it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public FormViewImage(Settings settings)
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            // m_settings is readonly and every later step reads it, so it is set before anything
            // else.
            m_settings = settings;
            InitializeComponent();


            // Applied after InitializeComponent, because picImage exists only once that has run.
            this.picImage.SizeMode = m_settings.SizeMode;
            SetText();
            // The new object is not kept in any field.
            new MoveHandle(this.lblTitle, System.Drawing.Color.Red);
            // DoLayout reads this image's Width and Height, so a null Image throws there and ends
            // up in the error path of OnLoad.
            picImage.Image = m_settings.Image;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        protected override void OnLoad(EventArgs e)
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            // Exceptions from Load handlers in base.OnLoad and from DoLayout both land in the
            // catch below.
            try
            {
                base.OnLoad(e);
                DoLayout();
            }
            catch(Exception x)
            {
                // Handle decides whether to rethrow; the message box and Close happen in both
                // cases.
                bool fRethrow = Misc.Exceptions.DefaultExceptionHandler.Handle(x);

                PMessageBox.Show
                    (Msg.S(Str.An_internal_error_occured_.Period)
                    , Msg.F(Str.Internal_Error.Dflt)
                    , MessageBoxIcon.Hand
                    );
                // Close runs before any rethrow, so the form is closing even when the exception
                // propagates.
                Close();
                if( fRethrow )
                    throw;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void DoLayout()
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            int nWidth = this.Width;
            int nHeight = this.Height;

            int nPicWidth = m_settings.Image.Width;
            int nPicHeight = m_settings.Image.Height;

            // A zero in either DisplaySize field keeps the image's own size for that axis; for
            // example an 800x600 image with DisplaySize (640, 0) gives a 640x600 picture box.
            if( m_settings.DisplaySize.Width != 0 )
                nPicWidth = m_settings.DisplaySize.Width;

            if( m_settings.DisplaySize.Height != 0 )
                nPicHeight = m_settings.DisplaySize.Height;

            int nTitleBottom = 0;

            // With the title hidden nTitleBottom stays 0, so the height sum starts at the
            // picture's top margin.
            if( m_settings.ShowTitle )
                nTitleBottom = this.lblTitle.Bottom + this.lblTitle.Margin.Bottom;

            this.picImage.Size = new Size(nPicWidth, nPicHeight);

            if( !m_settings.ShowTitle )
            {
                // The picture is moved up only when the title is hidden; otherwise it keeps its
                // designer position.
                this.picImage.Top = this.picImage.Margin.Top;
            }

            Padding margin = this.Padding;

            // The button strip sits beside the picture, so its width and margins are added across;
            // with zero form padding, a 640-wide picture and a 94-wide strip give 34 + 640 + 3 +
            // 50 + 94 + 12 = 833.
            nWidth = margin.Left
                + this.picImage.Margin.Left + this.picImage.Width + this.picImage.Margin.Right
                + this.ucControlButtons.Margin.Left + this.ucControlButtons.Width + this.ucControlButtons.Margin.Right
                + this.Padding.Right;

            // The button strip's height is not counted here; it keeps its place through its
            // bottom-right anchor.
            nHeight = nTitleBottom
                + this.picImage.Margin.Top + this.picImage.Height + this.picImage.Margin.Bottom
                + this.Padding.Bottom
                ;

            LayoutHelper.PlaceOnScreen(this, nWidth, nHeight);
            // The title is laid out last, after the form has been placed with its new size.
            this.lblTitle.PerformLayoutAsTitleLabel();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void SetText()
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            // Clearing first lets SetText run again without adding the same key twice.
            m_text.Clear();
            m_text.Add("@View Image", Str.View_Image.Dflt);
            ReSetText();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void ReSetText()
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            // Any non-null Caption wins, even an empty one; only null falls back to the default
            // title.
            this.lblTitle.Text = m_settings.Caption ?? GetText("@View Image");
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        #region GetText

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // The key and arguments go straight to m_text, which does the lookup and formatting.
            return m_text.GetText(sKeyFormat, args);
        }

        #endregion

        private readonly Settings m_settings;
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public class Settings
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            /// <summary>
            /// Must be set: DoLayout reads its size.
            /// </summary>
            public Image Image;
            public bool ShowTitle = true;
            public string Caption;
            /// <summary>
            /// A zero Width or Height means the image's own size is used for that axis.
            /// </summary>
            public Size DisplaySize;
            /// <summary>
            /// Left unset this is Normal, the enum's zero value.
            /// </summary>
            public PictureBoxSizeMode SizeMode;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        protected virtual void OnCancel()
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            // On a form shown modally, setting DialogResult also closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        protected virtual void OnOK()
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            this.DialogResult = DialogResult.OK;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            try
            {
                // Only OK and Cancel are handled; every other button throws, and the catch below
                // reports it.
                switch(e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.OK:
                        OnOK();
                        break;

                    case ControlButton.Redo:
                    case ControlButton.Help:
                    case ControlButton.World:
                    case ControlButton.Apply:
                    case ControlButton.Legend:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch(Exception x)
            {
                // The exception is rethrown only when Handle asks for it.
                if( DefaultExceptionHandler.Handle(x) )
                    throw;
            }
        }
    }
}
