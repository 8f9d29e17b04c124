/*
 * Wraps a coloured trackbar in a plain Control that it fills. The constructor sets up the inner
 * trackbar with an outer range of 0 to 10, boxed pins and a light blue background, then places it
 * at the origin; OnSizeChanged copies this control's size onto it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using IntellispecResources;
using Misc.Math;
using Misc.GUI;
using Misc.Text;
using Misc.Exceptions;

namespace InspectionEditorLib
{
    public class ucCustomTrackbar : Control
	{

        CustomTrackbar.CColoredTrackBar m_trackbar;

        private IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing) { if (components != null) { components.Dispose(); } }
			base.Dispose(disposing);
		}

        private void InitializeComponent() { components = new Container(); }

        /// <summary>
        /// Callers set the range, values and pins on the inner trackbar directly, since this
        /// wrapper forwards nothing else.
        /// </summary>
        public CustomTrackbar.CColoredTrackBar _TrackBar { get { return m_trackbar; } }

		public ucCustomTrackbar()
		{
			InitializeComponent();
			m_trackbar = new CustomTrackbar.CColoredTrackBar();
			m_trackbar.Cursor = System.Windows.Forms.Cursors.Hand;
			m_trackbar.Location = new System.Drawing.Point(12, 72);
			m_trackbar.Name = "rbRangeBar";
			m_trackbar.Size = new System.Drawing.Size(722, 42);
			m_trackbar.TabStop = false;
			m_trackbar.LowerOuterValue = 0;
			m_trackbar.UpperOuterValue = 10;
            System.Drawing.Color color = System.Drawing.Color.FromArgb(221, 234, 244);
			m_trackbar.BackColor = color;
            m_trackbar.BoxThePins = true;

			this.Controls.Add(m_trackbar);
			m_trackbar.Location = new System.Drawing.Point(0, 0);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}
		
		/// <summary>
		/// The inner trackbar is resized before the base handler runs, so anchoring or docking this
		/// control resizes the trackbar too.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			m_trackbar.Size = this.Size;
			base.OnSizeChanged(e);
		}

	}

	
}
