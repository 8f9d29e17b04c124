/*
 * A WinForms panel that never draws its own foreground and can turn off background painting, while
 * its BackColor can be replaced by global invalid-image display settings. BeginInit and EndInit
 * are empty, so designer initialization calls do nothing.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PopupDialogLib
{
    public class PaintlessImagePanel : Panel, ISupportInitialize
    {
        [System.ComponentModel.DefaultValue(true)]
        public bool _UseInvalidImageDisplay
        {
            get
            {
                return m_useInvalidImageBackColor;
            }

            set
            {
                m_useInvalidImageBackColor = value;
            }
        }
        private bool m_useInvalidImageBackColor = true;

        [System.ComponentModel.DefaultValue(true)]
        public bool _PaintBackgroundEnabled
        {
            get
            {
                return m_paintBackgroundEnabled;
            }

            set
            {
                m_paintBackgroundEnabled = value;
            }
        }
        private bool m_paintBackgroundEnabled = true;


        /// <summary>
        /// When _UseInvalidImageDisplay is true and the global settings display a background, the
        /// getter returns the global color and ignores any set value, though the setter still
        /// stores it.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                if ((_UseInvalidImageDisplay == false) || (Misc.Intellispec.GlobalSettings.InvalidImageDisplaySettings.IsBackgroundDisplayed == false))
                    return base.BackColor;

                return Misc.Intellispec.GlobalSettings.InvalidImageDisplaySettings.BackgroundColor;
            }

            set
            {
                base.BackColor = value;
            }
        }

        public PaintlessImagePanel()
        {
            // This goes through the overridden setter, so black is stored but the global color may
            // hide it.
            BackColor = Color.Black;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            //Don't do anything, avoid initial black screen, which will occur if Image we're displaying
            // is invalid!
        }

        /// <summary>
        /// With _PaintBackgroundEnabled false, the panel draws nothing, because OnPaint is also
        /// empty.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_PaintBackgroundEnabled)
                base.OnPaintBackground(e);
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion
    }//end class PaintlessImagePanel
}
