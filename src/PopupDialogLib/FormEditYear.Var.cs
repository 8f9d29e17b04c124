/*
 * Pop-up dialog for choosing a year within a caller-given range, placed at a given point and kept
 * within the owner's screen. The constructor applies the range and starting year over the designer
 * defaults, then sets the label text and the OK button's state. Each value change re-checks
 * whether OK should be enabled. OK and Cancel only set DialogResult. Errors from event handlers go
 * to DefaultExceptionHandler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Drawing;
using C = System.Drawing.Color;
using Selmerix.Localization;

using Ns = PopupDialogLib;


namespace PopupDialogLib
{
    public partial class FormEditYear : FormBase
    {
        public int _SelectedYear
        {
            // The cast drops any fraction, though udYear is set up with zero decimals.
            get { return (int)udYear.Value; }
        }

        //Private
        Point m_ptPlacement;
        /// <summary>
        /// Starting year kept for comparison: with a default of 2013, stepping to 2014 enables OK
        /// and stepping back to 2013 disables it again.
        /// </summary>
        int m_originalYear;

        //Lang
        StrDict m_text = new StrDict();

        BorderMaker m_borderMaker = new BorderMaker
            (5, 5, C.SeaGreen, C.White, C.Black, C.White);

        public FormEditYear(int defaultYear, int minYear, int maxYear,
            Point ptPlacement)
        {
            m_ptPlacement = ptPlacement;
            m_originalYear = defaultYear;
            InitializeComponent();
            // These run after InitializeComponent so they replace the designer's zero range and
            // its sample value.
            udYear.MinValue = minYear;
            udYear.MaxValue = maxYear;
            udYear.Value = defaultYear;
            SetText();
            UpdateControlButtonsEnabled();

            new MoveHandle(lblYear, Color.Red);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
            // The path is only needed while the Region is built, so it is disposed right after.
            using (var gp = m_borderMaker.GetBounds(new Rectangle(new Point(), this.Size)))
            {
                Region = new Region(gp);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base method is not called, so BorderMaker paints the whole background.
            m_borderMaker.DrawBackground(e.Graphics,
                new Rectangle(new Point(), this.Size));
        }

        void DoLayout()
        {
            Location = m_ptPlacement;
            Rectangle rcBounds;
            // Without an owner the system screen's bounds are used; otherwise the bounds of the
            // owner's screen.
            if (Owner == null)
                rcBounds = Screens.SystemScreen.GetSystemScreen().Bounds;
            else
                rcBounds = Screen.GetBounds(Owner);
            LayoutHelper.EnsureInBounds(this, rcBounds);
        }

        /// <summary>
        /// Registers the localized default under a key; ReSetText then pushes it to the label.
        /// </summary>
        void SetText()
        {
            m_text.Clear();
            m_text.Add("@Year", Selmerix.Localization.Str.Year.Dflt);

            ReSetText();
        }

        void ReSetText()
        {
            lblYear.Text = GetText("@Year");
        }

        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        protected virtual void OnCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected virtual void OnOK()
        {
            this.DialogResult = DialogResult.OK;
        }

        void Event_ucControlButtons_ButtonClicked(object sender,
            ControlButtonClickedEventArgs e)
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
                    case ControlButton.Apply:
                    case ControlButton.Redo:
                    case ControlButton.Help:
                    case ControlButton.Legend:
                    case ControlButton.World:
                    default:
                        // Only OK and Cancel are expected here, so any other button throws; the
                        // catch rethrows only when the handler returns true.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        void UpdateControlButtonsEnabled()
        {
            bool okEnabled = ((int)udYear.Value != m_originalYear);

            ucControlButtons.EnableButton(ControlButton.OK, okEnabled);
        }

        void Event_udYear_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateControlButtonsEnabled();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        bool disposed;
        protected override void Dispose(bool disposing)
        {
            // The flag keeps components and the border maker from being disposed twice, while the
            // base call still runs every time.
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();

                    if (m_borderMaker != null)
                        m_borderMaker.Dispose();
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
