/*
 * A Form base that records whether a close was asked for through its own Close, or by setting
 * DialogResult on a modal form. It passes that flag to Utility.GuiUtility.CheckAllowFormClosing on
 * every closing attempt. Subclasses put their closing logic in OnFormClosing2, which runs again
 * after a cancelled attempt but not after one that went through. OnFormClosed resets that state
 * for the form's next close.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace PopupDialogLib
{
    public class FormBase : Form
    {
        #region -------------- members -------------- 
        bool m_closeCalled;
        bool m_formClosingCalledOnce; // used since the form can call this multiple times when it fails to close
        #endregion
        #region -------------- methods -------------- 
        /// <summary>
        /// This hides Form.Close with new, so a call made through a Form reference does not set the
        /// flag.
        /// </summary>
        public new void Close()
        {
            m_closeCalled = true;
            base.Close();
        }

        public new DialogResult DialogResult
        {
            get
            {
                return base.DialogResult;
            }

            set
            {
                // Setting DialogResult closes a modal form, so it counts as a requested close; on
                // a modeless form the flag is left as it is.
                if (Modal)
                    m_closeCalled = true;
                base.DialogResult = value;
            }
        }
        #endregion
        #region --------- event handlers -----------
        protected virtual void OnFormClosing2(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }
        protected sealed override void OnFormClosing(FormClosingEventArgs e)
        {
            Utility.GuiUtility.CheckAllowFormClosing(this, m_closeCalled, e);

            
            if (!(e.Cancel))
            {
                // Once a pass has finished without a cancel, later closing events before
                // OnFormClosed skip the subclass handler.
                if (!m_formClosingCalledOnce)
                    OnFormClosing2(e);
                if (!(e.Cancel))
                    m_formClosingCalledOnce = true;
            }
        }
        protected sealed override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e); // no need to do anything here because OnFormClosing was already handled.
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cleared here so the form runs OnFormClosing2 again if it is shown and closed once
            // more.
            m_formClosingCalledOnce = false;
            base.OnFormClosed(e);
        }
        #endregion
    }
}
