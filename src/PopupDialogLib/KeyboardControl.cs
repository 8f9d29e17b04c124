/*
 * Draws an on-screen keyboard of five rows and turns left-button presses into characters or
 * editing commands for a TextBox, for KeyPressed subscribers and for registered key listeners.
 * OnMouseDown maps the click position to a row and column through the fixed layout fields. It
 * looks up the character in the half of the key table that GetRow picks for the shift and caps
 * state, paints the key pressed, and then edits the target through ProcessText or raises
 * KeyPressed. OnMouseUp and OnMouseLeave call ReleaseKey to repaint the key unpressed, and a 50 ms
 * timer repeats the last key while the button is held. Painting blits a background cached in
 * OnPaint and then draws each key image, restoring the background patch under a key before every
 * redraw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Misc.GUI;
using Misc.EventHandling;
using GUIElementsLib;

using PopupDialogLib.Properties;

namespace PopupDialogLib
{
	[System.ComponentModel.DefaultEvent("KeyPressed")]
    public class KeyboardControl : PTransGroupBox, IKeyboardControl
    {
		/// <summary>
		/// Special keys use negative codes so they can share the int key value with character
		/// codes, which are never negative; zero means no key was hit.
		/// </summary>
		public const int SpaceKey = -1;
		public const int BackspaceKey = -2;
		public const int ShiftKey = -3;
		public const int LockKey = -4;
		public const int EndKey = -5;
		public const int EnterKey = -6;

        /// <summary>
        /// GDI handle of the cached background with the raised edge applied; IntPtr.Zero means
        /// OnPaint must rebuild it, and OnResize and Dispose set it back to zero after deleting it.
        /// </summary>
        private IntPtr _hBackgroundBitmap;

        /// <summary>
        /// Code of the key last pressed: a character, one of the negative constants, or 0 when the
        /// press landed on no key. ReleaseKey may change its letter case, and KeyCharacter returns
        /// it.
        /// </summary>
        private int _KeyValue;
        private char[,] _KeyChar;
        /// <summary>
        /// Shift latches for one key: pressing Shift sets it and the next press clears it in
        /// OnMouseDown, while caps lock toggles and stays.
        /// </summary>
        private bool _Shift;
        private bool _CapsLock;
        private int _KeyLayout;
        /// <summary>
        /// Left x of each row's first key, so the rows are staggered; with the constructor values
        /// these are 101, 29, 65, 101 and 317.
        /// </summary>
        private int[] _RowStart;

        private int _KeyHeight;

        private int _KeyWidth;

        private int _FontHeight;

        private int _ControlKeyWidth;

        private int _SpaceBarWidth;

        /// <summary>
        /// Position of the last pressed key, kept so ReleaseKey can repaint that same key.
        /// </summary>
        private int _KeyRow;
        private int _KeyCol;
        private int _NumberOfCols;
        private int _NumberOfRows;
        private int _OffsetX;
        private int _OffsetY;

        private TextBox _TargetControl;
        /// <summary>
        /// Managed copy of the gradient background, without the raised edge; PaintKey and
        /// PaintStandardKey copy patches from it to erase a key before redrawing it.
        /// </summary>
        private Bitmap _BackgroundBitmap;

        /// <summary>
        /// Backing delegate for KeyPressed.
        /// </summary>
        private EventHandler eh;

        #region property _EnterCrlfTextOnReturnKey

        /// <summary>
        /// When true, Enter inserts a CR LF pair into the target; when false, Enter inserts
        /// nothing, but ProcessText still drops any selected text.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _EnterCrlfTextOnReturnKey
        {
            get
            {
                return this.m_EnterCrlfTextOnReturnKey;
            }

            set
            {
                this.m_EnterCrlfTextOnReturnKey = value;
            }
        }

        #endregion property _EnterCrlfTextOnReturnKey

        #region property _BackColor

        /// <summary>
        /// Chooses the gradient OnPaint builds: LightBlue gives the blue pair, any other value
        /// gives the green pair. The gradient is baked into the cached bitmap, which only OnResize
        /// and Dispose discard.
        /// </summary>
        public PTransGroupBox.BackColors _BackColor
        {
            get
            {
                return base.BackGroundColor;
            }

            set
            {
                base.BackGroundColor = value;
            }
        }

        #endregion property _BackColor

        #region IKeyboardControl Members

        /// <summary>
        /// Listeners are notified from OnMouseDown for every press that falls past a row's start,
        /// before painting and before any text changes, whether or not the key posts text.
        /// </summary>
        void IKeyboardControl.AddKeyListener(Misc.EventHandling.IWeakReferenceListener listener)
        {
            this.m_listeners.Add(listener);
        }

        void IKeyboardControl.RemoveKeyListener(Misc.EventHandling.IWeakReferenceListener listener)
        {
            this.m_listeners.Remove(listener);
        }

        #endregion IKeyboardControl Members

        public int KeyLayout
        {
            get
            {
                return this._KeyLayout;
            }

            set
            {
                this._KeyLayout = value;
            }
        }

        /// <summary>
        /// The accessors are synchronized, so they lock on this instance. Handlers get no key in
        /// the event args and read KeyCharacter instead. With a target control set, KeyPressed is
        /// raised only for Enter. Without one, it is raised for every press inside a row except
        /// Shift and caps lock, including presses that hit no key, where KeyCharacter is 0.
        /// </summary>
        public event EventHandler KeyPressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                eh += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                eh -= value;
            }
        }

        public TextBox GetTargetControl()
        {
            return _TargetControl;
        }
        /// <summary>
        /// Selecting all the text on assignment means the first typed key replaces the whole
        /// content, since ProcessText splices over the selection.
        /// </summary>
        public TextBox TargetControl
        {
            set
            {
                _TargetControl = value;
		        if(_TargetControl != null)
					_TargetControl.SelectAll();
            }
        }

        public int KeyCharacter
        {
            get
            {
                return _KeyValue;
            }
        }

        /// <summary>
        /// Rows 0-3 hold the unshifted faces and rows 4-7 the shifted ones, one row per keyboard
        /// row, and GetRow picks the half. A '\0' cell marks a column with no key, which gives a
        /// key value of 0.
        /// </summary>
        private char[,] _KeyCharUSA = {{ '1', '2','3', '4', '5', '6', '7', '8', '9', '0' },
                                       { 'q', 'w','e', 'r', 't', 'y', 'u', 'i', 'o', 'p' },         
                                       { 'a', 's','d', 'f', 'g', 'h', 'j', 'k', 'l', '\0' },       
                                       { 'z', 'x','c', 'v', 'b', 'n', 'm', '.', '\0', '\0' },     
                                       { '1', '2','3', '4', '5', '6', '7', '8', '9', '0' },		
                                       { 'Q', 'W','E', 'R', 'T', 'Y', 'U', 'I', 'O', 'P' },         
                                       { 'A', 'S','D', 'F', 'G', 'H', 'J', 'K', 'L', '\0' },       
                                       { 'Z', 'X','C', 'V', 'B', 'N', 'M', '.', '\0', '\0' } };   

        /// <summary>
        /// Time of the last press that started auto-repeat; the timer waits until
        /// _AutoUpdateDelay_ms has passed since this time.
        /// </summary>
        private DateTime _DtLastPress = DateTime.Now;
        private readonly int _AutoUpdateDelay_ms = 700;
        private readonly System.Windows.Forms.Timer m_timerAutoRepeat;
        /// <summary>
        /// Key repeated by the timer. It is copied at press time, so ReleaseKey changing the case
        /// of _KeyValue does not affect it.
        /// </summary>
        private int _LastKeyPressedOnMouseDown = -1;
        private readonly WeakReferenceListeners m_listeners = new WeakReferenceListeners();
        private bool m_EnterCrlfTextOnReturnKey = false;

        public KeyboardControl()
        {
            // 
            // KeyboardControl
            // 
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            // Sized to fit the layout: the backspace key ends at x 917 (101 + 10*72 + 96), and
            // five 72-pixel rows starting at y 25 end at 385.
            this.Size = new System.Drawing.Size(958, 411);

            _hBackgroundBitmap = IntPtr.Zero;

            _KeyHeight = 72;
            _KeyWidth = 72;
            _FontHeight = 36;
            _ControlKeyWidth = 104;
            _SpaceBarWidth = 379;
            _KeyRow = -1;
            _KeyCol = -1;
            _NumberOfCols = 10;
            _NumberOfRows = 4;
            _OffsetX = 29;
            _OffsetY = 25;
            _KeyChar = _KeyCharUSA;

            _Shift = false;
            _CapsLock = false;
            _KeyLayout = 0;

            // Row starts: row 0 = 72+29 = 101, row 1 = 29, row 2 = 36+29 = 65 (using the font
            // height as its offset), row 3 = 101, and row 4 = 4*72+29 = 317 for the space bar.
            _RowStart = new int[5] { _KeyWidth + _OffsetX, _OffsetX, _FontHeight + _OffsetX, _KeyWidth + _OffsetX, (4 * _KeyWidth) + _OffsetX };

            _TargetControl = null;
            _BackgroundBitmap = null;

            m_timerAutoRepeat = new System.Windows.Forms.Timer();
            // The 50 ms tick interval sets the repeat rate once the 700 ms delay has passed.
            m_timerAutoRepeat.Interval = 50;
            m_timerAutoRepeat.Tick += this.Event_TimerAutoRepeat_Tick;
        }
        
        private void Event_TimerAutoRepeat_Tick(Object sender, EventArgs e)
        {
            // Example: with a press at t=0, the ticks at 50, 100 and so on do nothing until the
            // first tick past 700 ms (about 750 ms). After that, each tick inserts the key again,
            // about 20 times a second, until OnMouseUp disables the timer. WinForms timer ticks
            // run on the UI thread, so they do not run at the same time as the mouse handlers.
            if ((DateTime.Now - this._DtLastPress).TotalMilliseconds > this._AutoUpdateDelay_ms && this._TargetControl != null )
            {
                ProcessText(this._LastKeyPressedOnMouseDown, this._TargetControl, this._EnterCrlfTextOnReturnKey);
            }
        }

        /// <summary>
        /// Release the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Release the managed resources you added in
            // this derived class here.
            if ( disposing )
            {
                // The Tick handler is detached and the timer disposed first. The HBITMAP from
                // GetHbitmap is a separate GDI object freed with DeleteObject; disposing the
                // Bitmap does not release it.
                this.m_timerAutoRepeat.Tick -= this.Event_TimerAutoRepeat_Tick;
                this.m_timerAutoRepeat.Dispose();
                if (_hBackgroundBitmap != IntPtr.Zero)
                {
                    GDI.DeleteObject(_hBackgroundBitmap);
                    _hBackgroundBitmap = IntPtr.Zero;
                }

                if (_BackgroundBitmap != null)
                {
                    _BackgroundBitmap.Dispose();
                    _BackgroundBitmap = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnResize(EventArgs e)
        {
            // Discards the cached background so the next OnPaint rebuilds it at the new size; the
            // rebuild is triggered by the handle being IntPtr.Zero.
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                GDI.DeleteObject(_hBackgroundBitmap);

                _hBackgroundBitmap = IntPtr.Zero;
            }
            if (_BackgroundBitmap != null)
            {
                _BackgroundBitmap.Dispose();
            }

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            IntPtr hMemDC, hDC;

            if (_hBackgroundBitmap == IntPtr.Zero)
            {
                // Builds the background once per size: a vertical gradient first, then a GDI copy
                // with a raised edge drawn into its pixels.
                _BackgroundBitmap = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb);

                Graphics BackgroundGraphics = Graphics.FromImage(_BackgroundBitmap);

                LinearGradientBrush brush;

                if (this._BackColor == PTransGroupBox.BackColors.LightBlue)
                {
                    brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), ProjectColors.LightBlueBackFadeColor, ProjectColors.LightBlueBackColor, LinearGradientMode.Vertical);
                }
                else
                {
                    brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), ProjectColors.LightGreenBackFadeColor, ProjectColors.LightGreenBackColor, LinearGradientMode.Vertical);
                }

                BackgroundGraphics.FillRectangle(brush, 0, 0, Width, Height);

                brush.Dispose();

                hDC = BackgroundGraphics.GetHdc();

                GDI.BITMAP bmp = new GDI.BITMAP();

                // GetObject fills bmp with the bitmap header, including bmBits, the pointer to its
                // pixels, which RaisedEdge draws the edge into. Only the GDI copy gets the edge;
                // _BackgroundBitmap keeps the plain gradient.
                _hBackgroundBitmap = _BackgroundBitmap.GetHbitmap();

                GDI.GetObject(_hBackgroundBitmap, GDI.BITMAP._SizeOf, ref bmp);

                RaisedEdge.Instance().AddEdge(bmp.bmBits, Width, Height, false);

                BackgroundGraphics.ReleaseHdc();

                BackgroundGraphics.Dispose();
            }

            // Copies the cached background to the screen with BitBlt through a memory DC,
            // restoring the DC's previous object before deleting it, then draws all keys on top.
            IntPtr hPaintDC = e.Graphics.GetHdc();
            hMemDC = GDI.CreateCompatibleDC(hPaintDC);
            IntPtr hOldObj = GDI.SelectObject(hMemDC, _hBackgroundBitmap);
            GDI.BitBlt(hPaintDC, 0, 0, Width, Height, hMemDC, 0, 0, GDI.TernaryRasterOperations.SRCCOPY);
            GDI.SelectObject(hMemDC, hOldObj);
            GDI.DeleteDC(hMemDC);
            e.Graphics.ReleaseHdc();
            Repaint(e.Graphics);
        }
         
        /// <summary>
        /// Left empty because OnPaint blits the whole background itself under the Opaque style.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // Clips the control to a rectangle with rounded corners of radius 20, so the corners
            // outside it are neither drawn nor hit by the mouse.
            GraphicsPath GP = RoundedRectangles.CreateBorder(ClientRectangle, 20);
            Region = new Region(GP);

            base.OnSizeChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // The row comes from the click height: for example, y=120 gives (120-25)/72 =
                    // 1. C# integer division truncates toward zero, so a y from 0 to 24 also gives
                    // row 0.
                    _KeyRow = (e.Y - _OffsetY)/_KeyHeight;
                    // Rows 0-4 are the four character rows plus the space-bar row.
                    if (_KeyRow >=0 && _KeyRow < _NumberOfRows + 1)
                    {
                        // Text goes out only if something will receive it; the Shift and caps lock
                        // branches set this to false below.
                        bool PostText = eh != null || _TargetControl != null;
                        // Shift state before this press: if Shift was already latched, any press,
                        // Shift included, clears it afterwards, so pressing Shift twice turns it
                        // off.
                        bool ResetShift = _Shift;
                        bool UpdateGraphics = false;
                        // Reset so that a press between keys, or left of a row's start, ends with
                        // 0, which PaintKey and ProcessText ignore.
                        _KeyValue = 0;

                        if (e.X > _RowStart[_KeyRow])
                        {
                            switch (_KeyRow)
                            {
                                case 0:
                                    // Example: x=400 gives (400-101)/72 = 4, the fifth key ('5');
                                    // any x from 821 on is past the ten keys and maps to
                                    // Backspace.
                                    _KeyCol = (e.X - _RowStart[_KeyRow])/_KeyWidth;
                                    if (_KeyCol < _NumberOfCols)
                                        _KeyValue = _KeyChar[GetRow(_KeyRow), _KeyCol];
                                    else
                                        _KeyValue = BackspaceKey;
                                    break;
                                case 1:
                                    // The first 104 pixels of rows 1-3 are the wide control key
                                    // (End, caps lock or Shift), and the character columns start
                                    // after it.
                                    if (e.X < _RowStart[_KeyRow] + _ControlKeyWidth)
                                    {
                                        _KeyCol = 0;
                                        _KeyValue = EndKey;
                                    }
                                    else
                                    {
                                        // Example: x=300 gives (300-29-104)/72 = 2, which is 'e'
                                        // with neither shift nor caps on, or 'E' from the shifted
                                        // half.
                                        _KeyCol = (e.X - _RowStart[_KeyRow] - _ControlKeyWidth)/_KeyWidth;
                                        if (_KeyCol < _NumberOfCols)
                                            _KeyValue = _KeyChar[GetRow(_KeyRow), _KeyCol];
                                        else
                                        {
                                            _KeyCol = 0;
                                            _KeyValue = 0;
                                        }
                                    }
                                    break;
                                case 2:
                                    if (e.X < _RowStart[_KeyRow] + _ControlKeyWidth)
                                    {
                                        _KeyCol = 0;
                                        _KeyValue = LockKey;
                                        PostText = false;
                                        // Caps lock toggles on each press and sends no text;
                                        // UpdateGraphics makes Repaint redraw every face in the
                                        // new case.
                                        _CapsLock = !_CapsLock;
                                        UpdateGraphics = true;
                                    }
                                    else
                                    {
                                        _KeyCol = (e.X - _RowStart[_KeyRow] - _ControlKeyWidth)/_KeyWidth;
                                        // Row 2 has nine letters; the tenth slot and anything
                                        // beyond it is the Enter key.
                                        if (_KeyCol < _NumberOfCols - 1)
                                            _KeyValue = _KeyChar[GetRow(_KeyRow), _KeyCol];
                                        else
                                        {
                                            _KeyCol = 0;
                                            _KeyValue = EnterKey;
                                        }
                                    }
                                    break;
                                case 3:
                                    if (e.X < _RowStart[_KeyRow] + _ControlKeyWidth)
                                    {
                                        _KeyCol = 0;
                                        _KeyValue = ShiftKey;
                                        PostText = false;
                                        if (!_Shift)
                                        {
                                            // Pressing Shift when it is off latches it; when it is
                                            // already on, this branch does nothing and the
                                            // ResetShift step below clears it.
                                            _Shift = true;
                                            UpdateGraphics = true;
                                        }
                                    }
                                    else
                                    {
                                        _KeyCol = (e.X - _RowStart[_KeyRow] - _ControlKeyWidth)/_KeyWidth;
                                        if (_KeyCol < _NumberOfCols)
                                            _KeyValue = _KeyChar[GetRow(_KeyRow), _KeyCol];
                                        else
                                        {
                                            _KeyCol = 0;
                                            _KeyValue = 0;
                                        }
                                    }
                                    break;
                                case 4:
                                    // Only x above 317 and below 696 is the space bar; outside
                                    // that range _KeyValue stays 0 and _KeyCol keeps its previous
                                    // value.
                                    if (e.X < _RowStart[_KeyRow] + _SpaceBarWidth)
                                    {
                                        _KeyCol = 0;
                                        _KeyValue = SpaceKey;
                                    }
                                    break;
                            }
                            this.m_listeners.NotifyAll(this, EventArgs.Empty);
                        }
                        
                        // The key is drawn pressed using the shift state in effect for this press,
                        // before the shift is cleared below.
                        PaintKey(_KeyRow, _KeyCol, _KeyValue, true);

                        if (ResetShift)
                        {
                            _Shift = false;
                            UpdateGraphics = true;
                        }
                        // A full Repaint redraws every key face in the case given by the new shift
                        // and caps state.
                        if (UpdateGraphics)
                        {
                            Graphics graphics = CreateGraphics();
                            Repaint(graphics);
                            graphics.Dispose();
                        }

                        if (PostText && IsKeyEnabled(_KeyValue))
                        {
                            // With a target, the key edits the text directly. Without one, the
                            // press is only reported through KeyPressed, whose delegate is
                            // non-null here because PostText required it.
                            if (_TargetControl != null)
                            {
                                ProcessText(_KeyValue, _TargetControl, this._EnterCrlfTextOnReturnKey);
                                bool _bAutoRepeatTextOnPress;

                                // Enter also raises KeyPressed after its text is applied, and End
                                // is not repeated. Lock and Shift never reach here, because
                                // PostText is false for them. All other keys, Backspace and space
                                // included, start auto-repeat.
                                switch (_KeyValue)
                                {
                                    case EnterKey:
                                        _bAutoRepeatTextOnPress = false;

                                        if (eh != null)
                                        {
                                            eh(this, new EventArgs());
                                        }

                                        break;

                                    case EndKey:
                                    case LockKey:
                                    case ShiftKey:
                                        _bAutoRepeatTextOnPress = false;
                                        break;

                                    default:
                                        _bAutoRepeatTextOnPress = true;
                                        break;
                                }

                                if (_bAutoRepeatTextOnPress == true)
                                {
                                    this._DtLastPress = DateTime.Now;
                                    this.m_timerAutoRepeat.Enabled = true;
                                    this._LastKeyPressedOnMouseDown = this._KeyValue;
                                }
                            }
                            else
                                eh(this, new EventArgs());
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The handler decides: on true the exception is rethrown with its stack
                    // intact, otherwise it is swallowed and the press is dropped.
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception))
                        throw;
                }
            }
        }

        /// <summary>
        /// Whether a press of the key types; every key does here.
        /// </summary>
        protected virtual bool IsKeyEnabled(int keyValue)
        {
            // Subclasses can return false to stop a key from posting text or raising KeyPressed;
            // the key is still painted pressed and listeners are still notified.
            return true;
        }

        /// <summary>
        /// Edits the text box as a typed key would: the text before the selection, plus the key's
        /// effect, plus the text after the selection, so any selection is replaced. It is static
        /// and works only from its arguments, which lets the timer call it with the saved key.
        /// </summary>
        static private void ProcessText(int keyValue, TextBox textBox, bool _EnterCrlfTextOnReturnKey)
        {
            // 0 is the code for no key.
            if (keyValue == 0)
                return;

            string OrignalText = textBox.Text;
            
            // End only moves the caret to the end of the text and focuses the box, leaving the
            // text untouched.
            if (keyValue == EndKey)
            {
                if (textBox.Text.Length > 0)
                    textBox.Select(textBox.Text.Length, 0);
                else
                    textBox.Select(0, 0);
                
                if ((textBox.Visible == true) && (textBox.Focused == false))
                {
                    textBox.Focus();
                }
                return;
            }

            // Selection bounds; with no selection, both are the caret position.
            int CurrentStart = textBox.SelectionStart; 
            int CurrentEnd = CurrentStart + textBox.SelectionLength;

            string strFirstPart = OrignalText.Substring(0, CurrentStart); 
            string strSecondPart = OrignalText.Substring(CurrentEnd);

		    switch(keyValue)
			{
				// Example: "abc" with the caret at 3 becomes "ab" with the caret at 2. At position
				// 0 nothing is removed and the caret goes to -1, which is clamped to 0 below.
				case BackspaceKey:
					if(strFirstPart.Length > 0)
                        strFirstPart = strFirstPart.Substring(0, strFirstPart.Length-1);
					CurrentStart--;
					break;

				case EndKey:
					CurrentStart = strFirstPart.Length + strSecondPart.Length;
					break;
				
				case EnterKey:
                    if (_EnterCrlfTextOnReturnKey)
                    {
                        // CR LF counts as two characters, so the caret advances by 2.
                        strFirstPart = strFirstPart + "\r\n";
                        CurrentStart += 2;
                    }
					break;

				case SpaceKey:
					strFirstPart += ' ';
					CurrentStart++;
					break;

				default:
					// Any other non-zero value is a character code from the key table and is
					// inserted as that character.
					strFirstPart += (char)keyValue;
					CurrentStart++;
					break;
			}

            string strConstructedText = strFirstPart + strSecondPart;

            // Clamps the caret into the range 0 to the text length, which Select needs.
            if (CurrentStart < 0)
                CurrentStart = 0;
            if (CurrentStart > strConstructedText.Length)
                CurrentStart = strConstructedText.Length;
            
            textBox.Text = strFirstPart + strSecondPart;

            // Collapses the selection to the caret, so the next key inserts text instead of
            // replacing it.
            textBox.Select(CurrentStart, 0);

            // Focus moves to the box so its caret shows; a hidden box is left unfocused.
            if ((textBox.Visible == true) && (textBox.Focused == false))
            {
                textBox.Focus();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // Repaints the key unpressed, then stops any auto-repeat.
                    ReleaseKey();
                    this.m_timerAutoRepeat.Enabled = false;
                }
                catch (Exception exception)
                {
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception))
                        throw;
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Repaints the held key as released when the pointer leaves; a press that hit no key
            // leaves nothing to redraw.
            if (_KeyValue != 0)
            {
                try
                {
                    ReleaseKey();
                }
                catch (Exception exception)
                {
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception))
                        throw;
                }
            }
        }

        /// <summary>
        /// Draws every key in its current face, with caps lock and Shift drawn pressed while
        /// latched. The column passed for special keys is not used by PaintKey, which places them
        /// from the layout fields.
        /// </summary>
        private void Repaint(Graphics graphics)
        {
            Font TextFont = new Font(ProjectFonts.SelmerixDefaultFontFamily, _FontHeight, FontStyle.Bold);
            SolidBrush TextBrush = new SolidBrush(Color.White);

            for (int j = 0; j < _NumberOfCols; j++)
                PaintKey(graphics, 0, j, (int)_KeyChar[GetRow(0), j], false, TextFont, TextBrush);
            PaintKey(graphics, 0, 0, BackspaceKey, false, TextFont, TextBrush);

            PaintKey(graphics, 1, 0, EndKey, false, TextFont, TextBrush);
            for (int j = 0; j < _NumberOfCols; j++)
                PaintKey(graphics, 1, j, (int)_KeyChar[GetRow(1), j], false, TextFont, TextBrush);

            PaintKey(graphics, 2, 0, LockKey, _CapsLock, TextFont, TextBrush);
            // Row 2 draws only nine characters, because Enter takes the tenth slot.
            for (int j = 0; j < _NumberOfCols - 1; j++)
                PaintKey(graphics, 2, j, (int)_KeyChar[GetRow(2), j], false, TextFont, TextBrush);
            PaintKey(graphics, 2, 0, EnterKey, false, TextFont, TextBrush);

            PaintKey(graphics, 3, 0, ShiftKey, _Shift, TextFont, TextBrush);
            for (int j = 0; j < _NumberOfCols; j++)
                PaintKey(graphics, 3, j, (int)_KeyChar[GetRow(3), j], false, TextFont, TextBrush);

            PaintKey(graphics, 4, 0, SpaceKey, false, TextFont, TextBrush);

            TextFont.Dispose();
            TextBrush.Dispose();
        }

        private void ReleaseKey()
        {
            // Caps lock is skipped, so its face keeps the latched look that Repaint gave it.
            if(_KeyValue != 0 && _KeyValue != LockKey)
            {
                // Shift was already cleared at press time, so the released face is redrawn in the
                // case that caps lock alone gives: with caps on, 'q' becomes 'Q' (113-32 = 81),
                // and with it off, 'Q' becomes 'q'. This also changes what KeyCharacter returns
                // afterwards.
                if (_CapsLock)
                {
                    if (_KeyValue >= 'a' && _KeyValue <= 'z')
                        _KeyValue -= 32;
                }
                else if (_KeyValue >= 'A' && _KeyValue <= 'Z')
                    _KeyValue += 32;

                PaintKey(_KeyRow, _KeyCol, _KeyValue, false);
            }
        }

        /// <summary>
        /// Overload for painting outside OnPaint: it creates and disposes its own Graphics, font
        /// and brush on each call.
        /// </summary>
        private void PaintKey(int Row, int Col, int KeyValue, bool pressed)
        {
            Graphics graphics = CreateGraphics();
            Font TextFont = new Font(ProjectFonts.SelmerixDefaultFontFamily, _FontHeight, FontStyle.Bold);
            SolidBrush TextBrush = new SolidBrush(Color.White);
            PaintKey(graphics, Row, Col, KeyValue, pressed, TextFont, TextBrush);
            TextFont.Dispose();
            TextBrush.Dispose();            
            graphics.Dispose();
        }

        /// <summary>
        /// Each branch first copies the matching patch of the cached background over the key's
        /// area, so pressed and unpressed images never stack, and then draws the image. A value of
        /// 0 draws nothing. Special keys are 96x64 images placed from the row start; character keys
        /// are 64x64 at a 72-pixel pitch, leaving 8-pixel gaps.
        /// </summary>
        private void PaintKey(Graphics graphics, int Row, int Col, int KeyValue, bool pressed, Font TextFont, Brush TextBrush)
        {
            Rectangle rect;
            if (KeyValue != 0)
            {
                // For example, row 2 is drawn at y = 2*72 + 25 = 169.
                int y = Row * _KeyHeight + _OffsetY;

                switch (Row)
                {
                    case 0:
                        if (KeyValue == BackspaceKey)
                        {
                            // Backspace sits right after the ten keys, at x = 101 + 72*10 = 821.
                            rect = new Rectangle(_RowStart[Row] + (_KeyWidth * _NumberOfCols), y, 96, 64);

                            if (_BackgroundBitmap != null)
                                graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);

                            if (pressed)
                                graphics.DrawImage(Resources.backspc_pressed_64, _RowStart[Row] + (_KeyWidth * _NumberOfCols), y);
                            else
                                graphics.DrawImage(Resources.backspc_64, _RowStart[Row] + (_KeyWidth * _NumberOfCols), y);
                        }
                        else
                        {
                            PaintStandardKey(graphics, _RowStart[Row] + (_KeyWidth * Col), y, KeyValue, pressed, TextFont, TextBrush);
                        }
                        break;
                    case 1:
                        if (KeyValue == EndKey)
                        {
                            rect = new Rectangle(_RowStart[Row], y, 96, 64);

                            if (_BackgroundBitmap != null)
                                graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);

                            if (pressed)
                                graphics.DrawImage(Resources.tab_pressed_64, _RowStart[Row], y);
                            else
                                graphics.DrawImage(Resources.tab_64, _RowStart[Row], y);
                        }
                        else
                        {
                            PaintStandardKey(graphics, _RowStart[Row] + _ControlKeyWidth + (_KeyWidth * Col), y, KeyValue, pressed, TextFont, TextBrush);
                        }
                        break;
                    case 2:
                        if (KeyValue == LockKey)
                        {
                            rect = new Rectangle(_RowStart[Row], y, 96, 64);

                            if (_BackgroundBitmap != null)
                                graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);
                                
                            if (pressed)
                                graphics.DrawImage(Resources.shiftLock_pressed_64, _RowStart[Row], y);
                            else
                                graphics.DrawImage(Resources.shiftlock_64, _RowStart[Row], y);
                        }
                        else if (KeyValue == EnterKey)
                        {
                            // Enter takes the tenth column of row 2, at x = 65 + 104 + 72*9 = 817.
                            rect = new Rectangle(_RowStart[Row] + _ControlKeyWidth + (_KeyWidth * (_NumberOfCols - 1)), y, 96, 64);
                            
                            if (_BackgroundBitmap != null)
                                graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);

                            if (pressed)
                                graphics.DrawImage(Resources.enter_pressed_64, _RowStart[Row] + _ControlKeyWidth + (_KeyWidth * (_NumberOfCols - 1)), y);
                            else
                                graphics.DrawImage(Resources.enter_64, _RowStart[Row] + _ControlKeyWidth + (_KeyWidth * (_NumberOfCols - 1)), y);
                        }
                        else
                        {
                            PaintStandardKey(graphics, _RowStart[Row] + _ControlKeyWidth + (_KeyWidth * Col), y, KeyValue, pressed, TextFont, TextBrush);
                        }
                        break;

                    case 3:
                        if (KeyValue == ShiftKey)
                        {
                            rect = new Rectangle(_RowStart[Row], y, 96, 64);

                            if (_BackgroundBitmap != null)
                                graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);

                            if (pressed)
                                graphics.DrawImage(Resources.shift_pressed_64, _RowStart[Row], y);
                            else
                                graphics.DrawImage(Resources.shift_64, _RowStart[Row], y);
                        }
                        else
                        {
                            PaintStandardKey(graphics, _RowStart[Row] + _ControlKeyWidth + (_KeyWidth * Col), y, KeyValue, pressed, TextFont, TextBrush);
                        }
                        break;

                    case 4:
                        // The space bar is drawn as a 352x64 area starting at x 317.
                        rect = new Rectangle(_RowStart[Row], y, 352, 64);

                        if (_BackgroundBitmap != null)
                            graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);
                            
                        if (pressed)
                            graphics.DrawImage(Resources.spacebar_pressed_64, _RowStart[Row], y);
                        else
                            graphics.DrawImage(Resources.spacebar_64, _RowStart[Row], y);
                        break;
                }
            }
        }
        
        private void PaintStandardKey(Graphics graphics, int x, int y, int KeyValue, bool pressed, Font TextFont, Brush TextBrush)
		{
            Rectangle rect = new Rectangle(x, y, 64, 64);
            // A pressed key's label shifts 2 pixels right and down so it looks pushed in.
            int Push = pressed ? 2 : 0;

            string str = "";
            str += (char)KeyValue;
            // The label is centred on the 72-pixel key pitch: a glyph 30 pixels wide is drawn at x
            // + (72-30)/2 = x + 21.
            int StringWidth = (int) graphics.MeasureString(str, TextFont).Width;

            if (_BackgroundBitmap != null)
                graphics.DrawImage(_BackgroundBitmap, rect, rect, GraphicsUnit.Pixel);

            if (pressed)
                graphics.DrawImage(Resources.key_pressed_64, x, y);
            else
                graphics.DrawImage(Resources.key_64, x, y);

            graphics.DrawString(str, TextFont, TextBrush, x + (_KeyWidth - StringWidth) / 2 + Push, y + Push);
        }

        /// <summary>
        /// Maps a keyboard row to a table row: caps lock and Shift each switch to the shifted half
        /// (row+4), and both on together cancel out. Example: row 1 with caps on and Shift off
        /// gives table row 5, 'QWERTYUIOP'.
        /// </summary>
        private int GetRow(int Row)
        {
            if(_CapsLock)
            {
                if(_Shift)
                    return Row;
                else
                    return Row+4;
            }
            else
            {
                if(_Shift)
                    return Row+4;
                else
                    return Row;
            }
        }
    }

    /// <summary>
    /// BMID Information group structure.
    /// </summary>
    public struct BMID_GroupInformation
    {
        /// <summary>
        /// Four public fields and no behavior; being a struct, it is copied on assignment and
        /// whenever it is passed by value.
        /// </summary>
        public string GroupName;
        public string GroupPath;
        public int GroupID;
        public bool GroupEnabled;
    }
}
