/*
 * Holds layout settings for Windows Forms controls. ControlSeparator pairs a separation mode with
 * a gap in pixels. TextLayoutInfo gathers the texts a control may show, together with a font and
 * size limits. It computes a preferred size from the widest and tallest measured text plus
 * ExtraSpace, clamped to MinSize and MaxSize, where a zero dimension means no limit. Its static
 * helpers merge limits across several instances.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Delegates;

namespace Misc.GUI {
    public class ControlSeparator {
        public ControlSeparationMode Mode;
        public int Gap_pix;
        public bool IsRepelling { get { return this.Mode == ControlSeparationMode.Repel; } }
        public bool IsAttracting { get { return this.Mode == ControlSeparationMode.Attract; } }

    }
    /// <summary>
    /// Assist with setting best font size, min size, etc. for controls to show their text.
    /// </summary>
    public class TextLayoutInfo {
        public readonly List<string> TextSet = new List<string>();

        public Font LayoutFont;
        public Size MinSize;
        public Size MaxSize;
        public Size ExtraSpace;
        public TextLayoutInfo() { }
        /// <summary>
        /// Copies the limits and the font reference, and gives the copy its own text list, so
        /// adding texts to one instance does not affect the other.
        /// </summary>
        public TextLayoutInfo(TextLayoutInfo src) {
            this.LayoutFont = src.LayoutFont;
            this.MinSize = src.MinSize;
            this.MaxSize = src.MaxSize;
            this.ExtraSpace = src.ExtraSpace;
            this.TextSet = new List<string>(src.TextSet);
        }
        /// <summary>
        /// Null entries are skipped. A control contributes its Text, with null read as empty, and
        /// any other object contributes its ToString result.
        /// </summary>
        public void AddTexts(IEnumerable<object> texts) {
            foreach (object text in texts) {
                if (object.ReferenceEquals(text, null)) { continue; }
                Control ctrl = text as Control;
                if (ctrl != null) {
                    this.TextSet.Add(ctrl.Text ?? "");
                } else {
                    this.TextSet.Add(text.ToString());
                }
            }
        }

        /// <summary>
        /// Takes the largest width and the largest height separately, possibly from different
        /// infos: (100,20) and (80,30) give (100,30). Empty input, or input with only nulls, gives
        /// (0,0).
        /// </summary>
        public static Size FindMaxSize(IEnumerable<TextLayoutInfo> infos) {
            int maxWidth = 0;
            int maxHeight = 0;
            int infoWidth, infoHeight;
            foreach (TextLayoutInfo info in infos) {
                if (info == null) { continue; }
                infoWidth = info.MaxSize.Width;
                infoHeight = info.MaxSize.Height;
                if (infoWidth > maxWidth) { maxWidth = infoWidth; }
                if (infoHeight > maxHeight) { maxHeight = infoHeight; }
            }
            return new Size(maxWidth, maxHeight);
        }
        /// <summary>
        /// Zero dimensions are treated as unset and ignored, and int.MaxValue marks that none was
        /// found before becoming 0. Widths 0, 50 and 40 give 40; all zeros give 0.
        /// </summary>
        public static Size FindMinSize(IEnumerable<TextLayoutInfo> infos) {
            int minWidth = int.MaxValue;
            int minHeight = int.MaxValue;
            int infoWidth, infoHeight;
            foreach (TextLayoutInfo info in infos) {
                if (info == null) { continue; }
                infoWidth = info.MinSize.Width;
                infoHeight = info.MinSize.Height;
                if (infoWidth != 0 && infoWidth < minWidth) { minWidth = infoWidth; }
                if (infoHeight != 0 && infoHeight < minHeight) { minHeight = infoHeight; }
            }
            if (minWidth == int.MaxValue) { minWidth = 0; }
            if (minHeight == int.MaxValue) { minHeight = 0; }
            return new Size(minWidth, minHeight);
        }
        public Size FindPreferredSize() {
            return this.FindPreferredSize((IEnumerable<string>)this.TextSet);
        }
        /// <summary>
        /// Execute AFTER setting font size; based on the specified font size.
        /// </summary>
        public Size FindPreferredSize(IEnumerable<string> textSet) {
            // The minimum is applied before the maximum, so when MinSize exceeds MaxSize the
            // maximum wins. For example, a 90-pixel text plus 10 extra gives 100, which is raised
            // to a minimum of 120 and then cut to a maximum of 110.
            Size size = LayoutHelper.FindMaxTextSize_pix(textSet, this.LayoutFont);
            int prefWidth = size.Width + this.ExtraSpace.Width;
            int prefHeight = size.Height + this.ExtraSpace.Height;
            int minWidth = this.MinSize.Width;
            int minHeight = this.MinSize.Height;
            int maxWidth = this.MaxSize.Width;
            int maxHeight = this.MaxSize.Height;
            if (minWidth != 0 && prefWidth < minWidth) { prefWidth = minWidth; }
            if (maxWidth != 0 && prefWidth > maxWidth) { prefWidth = maxWidth; }
            if (minHeight != 0 && prefHeight < minHeight) { prefHeight = minHeight; }
            if (maxHeight != 0 && prefHeight > maxHeight) { prefHeight = maxHeight; }
            // A negative ExtraSpace can push the result below zero, so both dimensions are floored
            // at 0.
            if (prefWidth < 0) { prefWidth = 0; }
            if (prefHeight < 0) { prefHeight = 0; }
            return new Size(prefWidth, prefHeight);
        }
        public Size FindPreferredSize(IEnumerable<Control> controls) {
            // Measures the controls themselves through LayoutHelper; LayoutFont is not passed in,
            // but the same ExtraSpace and clamping rules follow.
            Size size = LayoutHelper.FindMaxTextSize_pix(controls);
            int prefWidth = size.Width + this.ExtraSpace.Width;
            int prefHeight = size.Height + this.ExtraSpace.Height;
            int minWidth = this.MinSize.Width;
            int minHeight = this.MinSize.Height;
            int maxWidth = this.MaxSize.Width;
            int maxHeight = this.MaxSize.Height;
            if (minWidth != 0 && prefWidth < minWidth) { prefWidth = minWidth; }
            if (maxWidth != 0 && prefWidth > maxWidth) { prefWidth = maxWidth; }
            if (minHeight != 0 && prefHeight < minHeight) { prefHeight = minHeight; }
            if (maxHeight != 0 && prefHeight > maxHeight) { prefHeight = maxHeight; }
            if (prefWidth < 0) { prefWidth = 0; }
            if (prefHeight < 0) { prefHeight = 0; }
            return new Size(prefWidth, prefHeight);
        }
    }
}
