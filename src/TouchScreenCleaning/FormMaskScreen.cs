/*
 * Covers the system screen with a topmost, borderless form that blocks input while the touch
 * screen is cleaned, and counts down to when input returns. OnLoad fixes the end time, and
 * DoLayout starts a one-second timer. Each tick refreshes the countdown label; at zero the tick
 * handler flags a timeout and calls Close. OnFormClosing then asks whether to extend cleaning, or,
 * after Escape, whether to stop. A background thread waits on a named system event and, once it is
 * set, closes the form without asking.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using PopupDialogLib;
using Selmerix.Localization;
using Misc.Exceptions;
using Misc.Text;

namespace TouchScreenCleaning
{
	public class FormMaskScreen : Form
	{
		/// <summary>
		/// Maps lookup keys to localized texts. SetText clears it before adding, so calling it
		/// again does not add the same keys twice.
		/// </summary>
		readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
		readonly Settings m_settings;
		/// <summary>
		/// True only from a countdown expiry until the next OnFormClosing resets it.
		/// </summary>
		bool m_closeCalled = false;
		/// <summary>
		/// Written by the background thread and never cleared, so once set, every later close skips
		/// the prompts.
		/// </summary>
		bool m_closeNoConfirm = false;
        /// <summary>
        /// Overwritten in OnLoad; this initial value matters only before the form loads.
        /// </summary>
        DateTime m_dtDisabled = DateTime.Now;
        /// <summary>
        /// Unset until OnLoad. The timer starts only after it is set, so ticks never read the
        /// default.
        /// </summary>
        DateTime m_dtReEnable;

        Thread m_dispatchGlobalEventsThread = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.tmrReEnable = new System.Windows.Forms.Timer(this.components);
            this.lblTime = new PopupDialogLib.PTransLabelV2();
            this.lblInfo = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrReEnable
            // 
            this.tmrReEnable.Interval = 1000;
            this.tmrReEnable.Tick += new System.EventHandler(this.Event_tmrReEnable_Tick);
            // 
            // lblTime
            // 
            this.lblTime._AutoAdjustFontSize = false;
            this.lblTime._BackgroundMode = PopupDialogLib.BackgroundMode.Form;
            this.lblTime._LineSkip_em = 0.1F;
            this.lblTime._ShowBorderOutline = PopupDialogLib.ShowMode.Always;
            this.lblTime.Location = new System.Drawing.Point(12, 105);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(125, 62);
            this.lblTime.TabIndex = 1;
            this.lblTime.TabStop = false;
            this.lblTime.Text = "`00:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo
            // 
            this.lblInfo._AutoAdjustFontSize = true;
            this.lblInfo._BackgroundMode = PopupDialogLib.BackgroundMode.Form;
            this.lblInfo._LineSkip_em = 0.1F;
            this.lblInfo._ShowBorderOutline = PopupDialogLib.ShowMode.Always;
            this.lblInfo._UseEqualVerticalSpacing = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 3);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(12);
            this.lblInfo.Size = new System.Drawing.Size(403, 101);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.TabStop = false;
            this.lblInfo.Text = "lblInfo";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormMaskScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkGreen;
            this.ClientSize = new System.Drawing.Size(511, 299);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTime);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMaskScreen";
            this.Text = "FormMaskScreen";
            ((System.ComponentModel.ISupportInitialize)(this.lblTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
            this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private PopupDialogLib.PTransLabelV2 lblTime;
		private System.Windows.Forms.Timer tmrReEnable;
        private PTransLabelV2 lblInfo;

		public FormMaskScreen(Settings settings)
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			m_settings = settings;

			// Must run before SetText and DoLayout, which use the labels and timer it creates.
			InitializeComponent();

            TopMost = true;
			SetText();
			this.Cursor = IntellispecResources.CursorPool.GetCursor(IntellispecResources.PoolCursor.Empty);

			// Started in the constructor, before the form is shown.
			m_dispatchGlobalEventsThread =
				new Thread(new ThreadStart(this.DispatchGlobalEventsThread));
			m_dispatchGlobalEventsThread.IsBackground = true;
			m_dispatchGlobalEventsThread.Name = "DispatchGlobalEventsThread";
			m_dispatchGlobalEventsThread.Start();

			// The form sees keys before its child controls, so Escape always reaches OnKeyUp.
			this.KeyPreview = true;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			try {
				base.OnKeyUp(e);
				// Escape reaches OnFormClosing with m_closeCalled false, so the user is asked
				// about stopping rather than extending.
				if ( e.KeyCode == Keys.Escape ) {
					Close();
				}
			} catch (Exception exc) {
				// A true result rethrows; false swallows the exception and leaves the form open.
				if ( DefaultExceptionHandler.Handle(exc) ) {
					throw;
				}
			}
		}

		void DispatchGlobalEventsThread()
		{
			try {
				Program.TraceLine("DispatchGlobalEventsThread started.");
				// Named system-wide event. WaitOne blocks with no timeout, and the background
				// thread does not keep the process alive.
				using ( EventWaitHandle ewh =
						new EventWaitHandle(false, EventResetMode.AutoReset,
											"BiometricTouch") )
				{
					// With auto-reset, one set releases a single waiter and returns the event to
					// unsignaled. Any process that opens the same name can set it. This thread
					// waits only once and then ends.
					if ( ewh.WaitOne() ) {
						// got signal.
						m_closeNoConfirm = true;
						// Close must run on the UI thread, so the call is marshalled with Invoke.
						this.Invoke(new Action(Close));
					}
				}
				Program.TraceLine("DispatchGlobalEventsThread returns.");
			} catch (ThreadInterruptedException) {
                // ignore
			} catch (ThreadAbortException) {
				Program.TraceLine_Forced("DispatchGlobalEventThread ABORTED!");
			} catch (Exception exc) {
				Program.TraceLine_Forced("DispatchGlobalEventThread ERROR: " + exc.Message);
				if ( DefaultExceptionHandler.Handle(exc) )
					throw;
			}
		}

        void SetText()
        {
            m_text.Clear();
            // Each key is paired with a default text. ReSetText reads the texts back by the same
            // key strings, so the keys in both places must match exactly.
            m_text.Add("@Clean Touch Screen", Str.Clean_Touch_Screen.Caption);
            m_text.Add("@Input disabled for touch screen cleaning.", Str.Input_disabled_for_touch_screen_cleaning_.Dflt);
            ReSetText();
        }
        void ReSetText()
        {
            this.Text = GetText("@Clean Touch Screen");
            this.lblInfo.Text = GetText("@Input disabled for touch screen cleaning.");
        }
        string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
		

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_dtDisabled = DateTime.Now;
            // Example: at 10:00:00 with InitialTime_seconds of 90, the end time is 10:01:30 and
            // the label starts at 90 seconds left.
            m_dtReEnable = m_dtDisabled.AddSeconds(m_settings.InitialTime_seconds);
            UpdateRenableTime();
            DoLayout();
        }
        void DoLayout()
        {
            // The form takes the bounds of the system screen so that it covers all of it.
            Screen scr = Screens.SystemScreen.GetSystemScreen();
            this.Bounds = scr.Bounds;
            
            // This is a fixed pixel position, not scaled to the screen. lblTime goes below it at
            // the same left edge: lblInfo's bottom is 800 + 101 = 901, plus both labels' margins.
            this.lblInfo.Location = new Point(1410, 800);
            int nLeft = this.lblInfo.Left;
            int nTop = this.lblInfo.Bottom + this.lblInfo.Margin.Bottom + this.lblTime.Margin.Top;
            this.lblTime.Location = new Point(nLeft, nTop);
            // The countdown starts only once the end time is set and the form covers the screen.
            this.tmrReEnable.Start();
        }

        
        /// <summary>
        /// Nothing is painted, not even the background. Only the labels draw.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// Base OnPaint is not called, so handlers of the form's Paint event are never raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Returns before base.OnFormClosing when the global signal closed the form, so no
        /// confirmation is shown and FormClosing subscribers are not raised.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (m_closeNoConfirm) {
                Program.TraceLine("Closing without confirm (biometric touch)");
                return; // exit without going to default impl.
            } else if (e.CloseReason == CloseReason.UserClosing) {
                bool bCancel = false;

                // m_closeCalled set means the countdown ran out. Here OK cancels the close and
                // extends cleaning, while in the other branch OK lets the close go ahead.
                if (m_closeCalled) {
                    DialogResult dlgRes =
                        PMessageBoxV2.Show(
                            Msg.S(
                                Str.Do_you_wish_to_continue_cleaning_for_another_R0_minutes_.Dflt,
                                Formatted.Number((long)(m_settings.ContinueTime_seconds / 60), "#.#")),
                                Msg.F(Str.Continue_Cleaning_.Caption),
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);
                    // OK or Yes cancels the close, so cleaning continues; Cancel lets the form
                    // close and input return.
                    bCancel = (dlgRes == DialogResult.OK || dlgRes == DialogResult.Yes);
                } else {
                    DialogResult dlgRes =
                        PMessageBoxV2.Show(
                                Msg.S(Str.Do_you_wish_to_stop_cleaning_.Dflt),
                                Msg.F(Str.Stop_Cleaning_.Caption),
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question);
                    // Cancel or No keeps the form open; OK lets it close.
                    bCancel = (dlgRes == DialogResult.Cancel || dlgRes == DialogResult.No);
                }
                
                if (bCancel) {
                    e.Cancel = true;
                    // Only an extension restarts the countdown. A declined stop keeps the current
                    // end time.
                    if (m_closeCalled) {
                        this.m_dtDisabled = DateTime.Now;
                        // Example: with ContinueTime_seconds of 300, the countdown restarts at
                        // five minutes from now. The timer must be restarted because the tick
                        // handler stopped it at zero.
                        this.m_dtReEnable = m_dtDisabled.AddSeconds(m_settings.ContinueTime_seconds);
                        UpdateRenableTime();
                        this.tmrReEnable.Start();
                    }
                }
                
            }
            // Cleared after every attempt so a later Escape is not taken as a timeout.
            this.m_closeCalled = false;

            // Reached for user closes and other close reasons alike; raises FormClosing, whose
            // handlers may still cancel.
            base.OnFormClosing(e);
        }
        TimeSpan UpdateRenableTime()
        {
            // Measured from the clock on every call, so a late or missed tick does not skew the
            // countdown.
            TimeSpan tsToWait = m_dtReEnable - DateTime.Now;
            // Clamped to zero so the label never shows a negative time and the tick handler's
            // exact zero check can match.
            if (tsToWait.TotalSeconds < 0)
            {
                tsToWait = TimeSpan.FromSeconds(0);
            }
            this.lblTime.Text = TimeAndDate.FormatMMSS(tsToWait);
            return tsToWait;
        }

        void Event_tmrReEnable_Tick(object sender, EventArgs e)
        {
            try {
                TimeSpan tsToWait = UpdateRenableTime();
                if (tsToWait.TotalSeconds == 0)
                {
                    // Set before Close so OnFormClosing asks about extending rather than stopping.
                    m_closeCalled = true;
                    // Stopped before Close so no further tick can call Close again while the modal
                    // prompt is open.
                    tmrReEnable.Stop();
                    Close();
                }

            } catch (Exception exc) {
                if ( DefaultExceptionHandler.Handle(exc) ) {
                    throw;
                }
            }
        }


	}
}
