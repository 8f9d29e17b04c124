using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc.GUI
{
    /// <summary>
    /// This function calculates the required height to display some text with
    /// the given font.  This is useful for WordWrapped labels.  Once the required
    /// height is known, the calling program can insure that the label is tall
    /// enough to display the entire text at the given width.
    /// </summary>
    /// <example>
    /// <code>
    /// InitialLabelSetupForPatientNameFeedback("Default Text", "Default Text Line 2", "Default Text Line 3");
    /// 
    /// Dictionary&lt;Control, int&gt; feedbackLabel_To_MinimumHeight = CalculateFeedbackLabel_To_MinimumHeight(lblPatientNameFeedback1);
    /// SetupWordWrapFeedbackLabel(lblOnscreenFeedback, feedbackLabel_To_MinimumHeight);
    /// </code>
    /// </example>
    public static class ControlText
    {
        /// <summary>
        /// This can be useful for wordwrapped labels.  Once the required
        /// height is known, the calling program can insure that the label is tall
        /// enough to display the entire text at the given width.  Example:
        /// <code>
        /// InitialLabelSetupForPatientNameFeedback("Default Text", "Default Text Line 2", "Default Text Line 3");
        /// 
        /// Dictionary&lt;Control, int&gt; feedbackLabel_To_MinimumHeight = CalculateFeedbackLabel_To_MinimumHeight(lblPatientNameFeedback1);
        /// SetupWordWrapFeedbackLabel(lblOnscreenFeedback, feedbackLabel_To_MinimumHeight);
        /// </code>
        /// </summary>
        public static int FindRequiredTextHeight(String text, Font font, int width)
        {
            // Siz specifies a desired width of width for the resulting text height, but
            // an infinite desired height (int.MaxValue).  So, the function finds the
            // height required for displaying the text at the given width.
            Size sz = new Size(width, int.MaxValue);

            // The height passed is int.MaxValue, so only the width constrains layout and the
            // returned height is what the wrapped text needs. WordBreak makes MeasureText wrap at
            // word boundaries within the given width; without it the text is measured as a single
            // line.
            return TextRenderer.MeasureText(text, font, sz, TextFormatFlags.WordBreak).Height;
        }
    }
}
