using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;        // for Debug.Assert().

using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Selmerix.Localization;


namespace PopupDialogLib
{
    public partial class FormStatusMessage: PShadowForm
    {

        #region fields

        readonly StrDict
            m_text;
        readonly Settings
            m_settings;
        EventWaitHandle
            m_whReady;               // if not null, then needed to wait until form was visible.

        #endregion


        #region members

        /// <summary>
        /// settings must not be null. whReady may be null; when given, it is signaled once, after
        /// the form first becomes visible.
        /// </summary>
        internal FormStatusMessage(Settings settings, EventWaitHandle whReady)
        {
            m_text = new StrDict();

            Debug.Assert( settings != null );
            m_settings = settings;
            m_whReady = whReady;

            InitializeComponent();

            // Set form variable(s) from their corresponding settings params:
            TopMost = m_settings.TopMost;

            // The designer shows OK by default, so this must clear it when ShowOK is false.
            ucControlButtons._ShowButtons = settings.ShowOK ? ControlButtons.OK : ControlButtons.None;

            SetText();

            new MoveHandle( (Control)lblStatus, Color.Red );

        }//end FormStatusMessage()



        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // OnShown runs once per form, so the waiting thread wakes only after the popup is
            // actually on screen. Clearing the field stops any second Set(). The form only clears
            // its reference and does not dispose the handle.
            if (m_whReady != null)
            {
                // We were waiting for this event, so wake up the Waiting thread:
                m_whReady.Set();

                // Determined that this form will be around for a while, so free this object:
                m_whReady = null;

            }//end if it's the right time to Set() the event
                

        }//end OnShown()



        #region static launchers

        /// <summary>
        /// alignTo must not be null. Bounds, FindForm() and Parent may only be read on alignTo's
        /// thread, so calls from other threads are marshaled there; Invoke blocks until the result
        /// is ready.
        /// </summary>
        internal static Settings GetSettings(IMsg caption, bool showOK, Control alignTo, ContentAlignment alignHow)
        {

            //  Because known to be called from non GUI thread, we need to conditionally Invoke the parent's thread:
            if (alignTo.InvokeRequired)
            {
                return (Settings)alignTo.Invoke(new Func<IMsg, bool, Control, ContentAlignment, Settings>(GetSettings), caption, showOK, alignTo, alignHow);
            }
            else
            {
                // We're on the control's thread, so we can access its properties and functions:
                Settings retval = new Settings()
                {
                    Caption = caption,
                    ShowOK = showOK,
                    AlignTo = alignTo.Bounds,
                    AlignHow = alignHow
                };

                // The popup copies the TopMost setting of the form that hosts alignTo.
                retval.TopMost = alignTo.FindForm().TopMost;

                // If alignTo has non-zero location, then correct alignTo Bounds for its Parent's location:
                if( alignTo.Parent != null )
                    retval.AlignTo = alignTo.Parent.RectangleToScreen( alignTo.Bounds );

                // When alignTo has a parent, AlignTo is now in screen coordinates; otherwise it is
                // alignTo's own Bounds.
                return retval;

            }//end else the parent is on this thread

        }//end GetSettings()



        /// <summary>
        /// Returns a reference to the newly displayed FormStatusMessage.
        /// </summary>
        public static FormStatusMessage ShowNonModal(IMsg caption, bool showOK, Control alignTo, ContentAlignment alignHow)
        {
            FormStatusMessage retval =
                    new FormStatusMessage(GetSettings(caption, showOK, alignTo, alignHow), whReady: null);

            retval.Show((IWin32Window)alignTo);

            return retval;

        }//end ShowNonModal()

        #endregion static launcher


        #region layout

        /// <summary>
        /// Layout runs here, after SetText() in the constructor, so the label is measured with the
        /// final caption before the form is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DoLayout();

        }//end OnLoad()


        /// <summary>
        /// Sizes the form around the label and the optional button strip. For example, with zero
        /// form padding, margins of 12 and 15 and a 258-wide label, the width is 12+258+15 = 285.
        /// Adding the OK strip (3+84+12) makes it 384.
        /// </summary>
        void DoLayout()
        {

            // Set lblStatus to its preferred size:
            Size szLbl = lblStatus.GetPreferredSize();
            lblStatus.Size = szLbl;

            int requiredWidth, requiredHeight;

            requiredWidth = Padding.Left + lblStatus.Margin.Left + szLbl.Width + lblStatus.Margin.Right + Padding.Right;
            requiredHeight = Padding.Top + lblStatus.Margin.Top + szLbl.Height + lblStatus.Margin.Bottom + Margin.Bottom;

            // ucControlButtons:
            int requiredHeight2;
            // The button strip sits beside the label, so widths add while the height takes the
            // larger of the two.
            if( m_settings.ShowOK )
            {
                requiredWidth += ucControlButtons.Margin.Left + ucControlButtons.Width + ucControlButtons.Margin.Right;

                requiredHeight2 = Padding.Top + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;
                if( requiredHeight2 > requiredHeight )
                    requiredHeight = requiredHeight2;

            }//end if showing OK button


            // requiredWidth and requiredHeight are known at this point.

            // Now do alignment:
            int Left, Top;
            // Only TopLeft and TopRight are accepted; any other value throws. The form sits
            // directly above AlignTo, with left or right edges lined up. Top is not clamped to the
            // screen.
            if( m_settings.AlignHow == ContentAlignment.TopLeft )
            {
                Left = m_settings.AlignTo.Left;
                Top = m_settings.AlignTo.Top - requiredHeight;
            }
            else if( m_settings.AlignHow == ContentAlignment.TopRight )
            {
                Left = m_settings.AlignTo.Right - requiredWidth;
                Top = m_settings.AlignTo.Top - requiredHeight;
            }
            else
                throw new IllegalDefaultCase(m_settings.AlignHow);


            // Position this form:
            Bounds = new Rectangle(Left, Top, requiredWidth, requiredHeight);

        }// end DoLayout()

        #endregion

        #region language localization

        void SetText()
        {
            // Setting up StrDict required for GetText... methods
            m_text.Clear();

            ReSetText();

        }//end SetText()


        void ReSetText()
        {
            // Caption must not be null. It is rendered only here, so changing Settings.Caption
            // after construction has no effect.
            lblStatus.Text = m_settings.Caption.MakeHumanReadableString(Msg.Mode.Translated);
        }


        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        #endregion

        #region subroutines and event handlers

        /// <summary>
        /// On a modeless form, setting DialogResult does not close it, hence the explicit Close().
        /// </summary>
        protected virtual void OnCancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }//end OnCancel()


        protected virtual void OnOK()
        {
            DialogResult = DialogResult.OK;
            Close();
        }//end OnOK()



        /// <summary>
        /// Only OK and Cancel close the form; any other button throws. The handler decides whether
        /// the exception is rethrown.
        /// </summary>
        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;


                    case ControlButton.OK:
                        OnOK();
                        break;


                    // We're not OK or Cancel as the DialogResult:
                    case ControlButton.Apply:
                    case ControlButton.Redo:
                    case ControlButton.Help:
                    case ControlButton.Legend:              // I can't think of any useful Legend for this dialog panel.
                    case ControlButton.World:

                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);

                }//end switch on ButtonClicked

            }
            catch (Exception ee)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ee))
                    throw;
            }

        }// end Event_ucControlButtons_ButtonClicked()

        #endregion


        #region data structures

        ///<summary>
        ///  All the params that could be passed to
        ///  the codebehind.
        ///</summary>
        internal class Settings
        {
            public IMsg Caption;

            public bool
                ShowOK             ;

            /// <summary>
            /// DoLayout accepts only TopLeft or TopRight.
            /// </summary>
            public ContentAlignment
                AlignHow;

            public Rectangle
                AlignTo;                     // Rectangle to align against.  E.g. call aligns FormStatusMessage on top of this rectangle.

            public bool
                TopMost;

        }//end class Settings

        #endregion

        #endregion

    }//end class FormStatusMessage
}
