/*
 * Shows a message on a target control and fades it out, driven by a WinForms timer that ticks
 * every 200 ms. StartFeedback saves the target's text colour, sets the text, shows the target and
 * restarts the count. Ticks 1 to 10 hold the text, ticks 11 to 20 blend it towards the background,
 * and tick 20 hides the target and restores the colour, about four seconds in all.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
    /// <summary>
    /// Shows a short feedback text on its target control (e.g. "File saved.") that fades out and
    /// hides itself after a few seconds.
    /// </summary>
    public class FadeFeedback : Component
    {
        private const int FadeSteps = 10;
        private readonly Timer m_timer = new Timer();
        private int m_step;
        private Color m_foreColor;

        public Control _Target { get; set; }

        public FadeFeedback()
        {
            m_timer.Interval = 200;
            m_timer.Tick += Event_timer_Tick;
        }

        public FadeFeedback(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public void StartFeedback(string text)
        {
            // With no target nothing is shown and the timer never starts, so Tick never sees a
            // null target.
            if (_Target == null)
                return;
            m_foreColor = _Target.ForeColor;
            _Target.Text = text;
            _Target.Visible = true;
            m_step = 0;
            m_timer.Start();
        }

        private void Event_timer_Tick(object sender, EventArgs e)
        {
            ++m_step;
            // Held for half the time, then blended towards the background.
            if (m_step > FadeSteps)
            {
                int i = m_step - FadeSteps;
                // A fully transparent background is replaced by the system control colour, so the
                // fade ends on a visible colour.
                Color back = _Target.BackColor.A == 0 ? SystemColors.Control : _Target.BackColor;
                // A per-channel linear blend in integer arithmetic, with i running 1 to 10. For
                // example, a channel going from 0 towards 240 at i = 5 gives 0 + 240*5/10 = 120.
                // The result is opaque.
                _Target.ForeColor = Color.FromArgb(
                    m_foreColor.R + (back.R - m_foreColor.R) * i / FadeSteps,
                    m_foreColor.G + (back.G - m_foreColor.G) * i / FadeSteps,
                    m_foreColor.B + (back.B - m_foreColor.B) * i / FadeSteps);
            }
            if (m_step >= 2 * FadeSteps)
            {
                m_timer.Stop();
                _Target.Visible = false;
                // Restores the saved colour so the next message starts from the original text
                // colour.
                _Target.ForeColor = m_foreColor;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
