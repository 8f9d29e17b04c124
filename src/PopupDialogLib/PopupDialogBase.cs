using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using Misc.GUI;

namespace PopupDialogLib
{
    public partial class RaisedEdge
    {
        private static RaisedEdge s_instance = null;
        
        private uint[] _CornerAlpha20;
        private uint[] _CornerAlpha10;
        
        /// <summary>
        /// Created on first call and reused afterwards, so both corner tables are computed only
        /// once.
        /// </summary>
        public static RaisedEdge Instance()
        {
            if( s_instance == null )
            {
                s_instance = new RaisedEdge();
            }
            return s_instance;
        }
        
        private RaisedEdge()
        {
        	// compute the corners
        	_CornerAlpha20 = new uint[ 20 * 20 ];
        	for( int w = 0; w < 20; ++w )
        	{
        		for( int h = 0; h < 20; ++h )
        		{
        			// Distance from the corner point (w = 0, h = 19). Alpha ramps linearly from 0
        			// at radius 9 to 255 at radius 19. For example, dist 14 gives 255 * 5 / 10 =
        			// 127.5, which truncates to 127.
        			double dist = Math.Sqrt( w*w + (19 - h) * (19-h) );
        			uint alpha = 0;
        			if( dist >= 19.0 )
        				alpha = 255;
        			else if( dist < 9.0 )
        				alpha = 0;
        			else
        				alpha = (uint)(255.0 * ( dist - 9.0 ) / 10.0);
        			// The w axis is mirrored on store, so w = 0 lands in row 19.
        			_CornerAlpha20[ (19-w) * 20 + h ] = alpha;
        		}
        	}
          	_CornerAlpha10 = new uint[ 10 * 10 ];
        	for( int w = 0; w < 10; ++w )
        	{
        		for( int h = 0; h < 10; ++h )
        		{
        			// Same ramp at half scale: 0 below radius 4.5, 255 from radius 9. For example,
        			// dist 6.75 gives 127.
        			double dist = Math.Sqrt( w*w + (9 - h) * (9-h) );
        			uint alpha = 0;
        			if( dist >= 9.0 )
        				alpha = 255;
        			else if( dist < 4.5 )
        				alpha = 0;
        			else
        				alpha = (uint)(255.0 * ( dist - 4.5 ) / 4.5);
        			_CornerAlpha10[ (9-w) * 10 + h ] = alpha;
        		}
        	} 
        }
        
        public void AddEdge( IntPtr pBits, int BitmapWidth, int BitmapHeight, bool UseSmallBorder )
        {
            // A small border selects the 10x10 table, otherwise the 20x20 one.
            AddEdge(pBits, BitmapWidth, BitmapHeight, UseSmallBorder ? 10 : 20);
        }
    }

    public partial class PopupDialogBase : PShadowForm
    {
        /// <summary>
        /// Width of the popup dialog.
        /// </summary>
        public const int DialogWidth = 1155;
        public const int DialogHeight = 1050;

        // user32 (ReleaseCapture, SendMessage WM_NCLBUTTONDOWN) is not there under Mono: the header drag
        // moves the form by the distance the mouse went since the last move.
        private Point m_lastDragPoint = Point.Empty;
        private void DragWindow(bool buttonDown)
        {
            Point now = Cursor.Position;
            if (buttonDown && m_lastDragPoint != Point.Empty)
                Location = new Point(Location.X + now.X - m_lastDragPoint.X, Location.Y + now.Y - m_lastDragPoint.Y);
            m_lastDragPoint = buttonDown ? now : Point.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupDialogBase"/> class.
        /// </summary>
        public PopupDialogBase()
        {
            InitializeComponent();
            SetTextAuto();
            _AllowWindowMove = true;
            // Undo stays disabled until EnableUndo is set.
            this.buttonUndo.Enabled = false;

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupDialogBase));

            // Only this theme swaps the OK and Cancel images. The designer resource is passed
            // along with each theme name.
            if (ThemesHelper.Is6i)
            {
                this.buttonOK.BackgroundImage = (Image)ThemesHelper.GetSixiImageResized("Okay_LG", ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage"))));
                this.buttonOK.UnpressedImage = ThemesHelper.GetSixiImageResized("Okay_LG", ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage"))));
                this.buttonOK.PressedImage = ThemesHelper.GetSixiImageResized("OkayPressed_LG", ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage"))));

                this.buttonCancel.BackgroundImage = (Image)ThemesHelper.GetSixiImage("Cancel", ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage"))));
                this.buttonCancel.UnpressedImage = ThemesHelper.GetSixiImage("Cancel", Properties.Resources.CancelDisabled);
            } 

            // This virtual call reaches overrides before a derived constructor's body has run.
            OnAllowWindowMoveChanged();
        }

        private void SetTextAuto()
        {
            // Replaces the designer's placeholder text.
            this.Text = "RightSidePopupForm";
            transLabelHeader.Text = "Title";
        }

        public bool EnableUndo
        {
            get
            {
                return this.buttonUndo.Enabled;
            }
            set
            {
                this.buttonUndo.Enabled = value;
            }
        }
      
        [Browsable(true)]
        [Category("Appearance")]
        public string Title
        {
            get
            {
                return transLabelHeader.Text;
            }
            set
            {
                transLabelHeader.Text = value;
            }
        }

        #region Methods

        /// <summary>
        /// Called when [allow window move changed].
        /// </summary>
        protected virtual void OnAllowWindowMoveChanged()
        {
            // When moving is off, the header shows the form's own cursor.
            transLabelHeader.Cursor = (_AllowWindowMove) ? Cursors.SizeAll : this.Cursor;
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        protected virtual void OnOK(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Called when [cancel].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        protected virtual void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected virtual void OnUndo(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // AutoSize is switched on briefly to measure the title's natural width, then off so
            // later width changes stay fixed.
            transLabelHeader.AutoSize = true;
            transLabelHeader.PerformLayout();
            transLabelHeader.AutoSize = false;

            int w = this.Width;
            int transw = transLabelHeader.Width;
            // Widen the form to fit the title plus 10 px.
            if (transw + 10 > w)
                w = transw + 10;

            // fixes the bug where the dialog box doesn't show up completely
            if (this.MaximumSize.Width != 0)
            {
                // A MaximumSize width of 0 means no limit, so clamping applies only when one is
                // set.
                if (w > this.MaximumSize.Width)
                    w = this.MaximumSize.Width;
            }

            this.Width = w;
            transLabelHeader.Width = w;
            // The label is as wide as the form, so this always yields Left = 0.
            transLabelHeader.Left = (this.Width - transLabelHeader.Width) / 2;
        }

        /// <summary>
        /// Called when [text rendering hint changed].
        /// </summary>
        protected virtual void OnTextRenderingHintChanged()
        {
            transLabelHeader._TextRenderingHint = this._TextRenderingHint;
        }


        /// <summary>
        /// Gets or sets a value indicating whether [allow window move].
        /// </summary>
        /// <value><c>true</c> if [allow window move]; otherwise, <c>false</c>.</value>
        public bool _AllowWindowMove
        {
            get
            {
                return m_allowWindowMove;
            }
            set
            {
                // Compared before assigning so the hook runs only on a real change.
                bool changed = _AllowWindowMove != value;

                m_allowWindowMove = value;
                if (changed)
                {
                    OnAllowWindowMoveChanged();
                }
            }
        }
        private bool m_allowWindowMove;

        public bool _PreventMoveButtons
        {
            get;
            set;
        }
        #endregion

        public TextRenderingHint _TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                bool changed = _TextRenderingHint != value;

                m_textRenderingHint = value;
                if (changed)
                    OnTextRenderingHintChanged();
            }
        }
        private TextRenderingHint m_textRenderingHint;

        /// <summary>
        /// Handles the MouseMove event of the transLabelHeader control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void transLabelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held the form follows the mouse; otherwise the drag ends.
            DragWindow(e.Button == MouseButtons.Left && _AllowWindowMove);
        }

        private void PopupDialogBase_ClientSizeChanged(object sender, EventArgs e)
        {
            // Lets a derived dialog keep its own button layout.
            if (this._PreventMoveButtons)
                return;

            // Offsets use the outer Width/Height, not ClientSize. Buttons sit 100 px apart from
            // the right. For example, Width 1155 gives Cancel x = 1055, OK x = 955, Undo x = 855.
            buttonCancel.Location = new System.Drawing.Point(this.Width - 100, this.Height - 100);
            buttonOK.Location = new System.Drawing.Point(this.Width - 200, this.Height - 100);
            buttonUndo.Location = new System.Drawing.Point(this.Width - 300, this.Height - 100);
        }      
    }
}
