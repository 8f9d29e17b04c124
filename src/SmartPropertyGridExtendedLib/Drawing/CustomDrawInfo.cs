/*
 * Shares one set of drawing settings among a master property grid and any registered slave grids.
 * The constructor adds the master, which stays first in the list, so the Font and color getters
 * read from it; RegisterSlave and UnregisterSlave add or remove further grids. The color and mode
 * properties are stored here, and when a value changes every visible grid is repainted. The Set
 * methods instead write a value straight onto each grid's own property, skipping the grid that
 * made the call.
 */
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using S = System;
using SD = System.Drawing;
using VH = VisualHint.SmartPropertyGrid;

using PG = SmartPropertyGridExtendedLib.PropertyGrid;


namespace SmartPropertyGridExtendedLib.Drawing {
    /// <summary>
    /// Every setter below follows one pattern: compare with the stored value, store it, then
    /// repaint only if it differed, so assigning the same value twice costs no redraw.
    /// </summary>
    class CustomDrawInfo : IGridCustomDrawInfo {

        PG.LineMode m_lineMode;

        public PG.LineMode _LineMode {
            get { return m_lineMode; }
            set {

                // The change test is taken before the field is overwritten; testing afterwards
                // would always see equal values and never repaint.
                var b = (value != m_lineMode);
                m_lineMode = value;
                if (b) Refresh();
            }
        }

        PG.BackGroundMode m_backGroundMode;

        public PG.BackGroundMode _BackGroundMode {
            get { return m_backGroundMode; }
            set {

                var b = (value != m_backGroundMode);
                m_backGroundMode = value;
                if (b) Refresh();
            }
        }

        /// <summary>
        /// Kept here rather than on a grid; changing it only triggers a repaint of the visible
        /// grids.
        /// </summary>
        SD.Color m_gradientStartColor;
        public SD.Color _GradientStartColor {
            get { return m_gradientStartColor; }
            set {

                // SD.Color equality compares more than the ARGB value: a named color such as
                // Color.Red and Color.FromArgb(255, 0, 0) are unequal, so switching between them
                // still repaints.
                var b = (value != m_gradientStartColor);
                m_gradientStartColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_gradientEndColor;
        public SD.Color _GradientEndColor {
            get { return m_gradientEndColor; }
            set {

                var b = (value != m_gradientEndColor);
                m_gradientEndColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_gradientModeSelectedBackColor;
        public SD.Color _GradientModeSelectedBackColor {
            get { return m_gradientModeSelectedBackColor; }
            set {

                var b = (value != m_gradientModeSelectedBackColor);
                m_gradientModeSelectedBackColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_alternatingBackgroundFirstColor;
        public SD.Color _AlternatingBackgroundFirstColor {
            get { return m_alternatingBackgroundFirstColor; }
            set {

                var b = (value != m_alternatingBackgroundFirstColor);
                m_alternatingBackgroundFirstColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_alternatingBackgroundSecondColor;
        public SD.Color _AlternatingBackgroundSecondColor {
            get { return m_alternatingBackgroundSecondColor; }
            set {

                var b = (value != m_alternatingBackgroundSecondColor);
                m_alternatingBackgroundSecondColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_alternatingBackgroundSelectedFirstColor;
        public SD.Color _AlternatingBackgroundSelectedFirstColor {
            get { return m_alternatingBackgroundSelectedFirstColor; }
            set {

                var b = (value != m_alternatingBackgroundSelectedFirstColor);
                m_alternatingBackgroundSelectedFirstColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_alternatingBackgroundSelectedSecondColor;
        public SD.Color _AlternatingBackgroundSelectedSecondColor {
            get { return m_alternatingBackgroundSelectedSecondColor; }
            set {

                var b = (value != m_alternatingBackgroundSelectedSecondColor);
                m_alternatingBackgroundSelectedSecondColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_commentsGapColor;
        public SD.Color _CommentsGapColor {
            get { return m_commentsGapColor; }
            set {

                var b = (value != m_commentsGapColor);
                m_commentsGapColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_selectedForeColor;
        public SD.Color _SelectedForeColor {
            get { return m_selectedForeColor; }
            set {

                var b = (value != m_selectedForeColor);
                m_selectedForeColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_selectedNotFocusedForeColor;
        public SD.Color _SelectedNotFocusedForeColor {
            get { return m_selectedNotFocusedForeColor; }
            set {

                var b = (value != m_selectedNotFocusedForeColor);
                m_selectedNotFocusedForeColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_parentSelectedBackColor;
        public SD.Color _ParentSelectedBackColor {
            get { return m_parentSelectedBackColor; }
            set {

                var b = (value != m_parentSelectedBackColor);
                m_parentSelectedBackColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_parentSelectedValueBackColor;
        public SD.Color _ParentSelectedValueBackColor {
            get { return m_parentSelectedValueBackColor; }
            set {

                var b = (value != m_parentSelectedValueBackColor);
                m_parentSelectedValueBackColor = value;
                if (b) Refresh();
            }
        }

        SD.Color m_separationLineColor;
        public SD.Color _SeparationLineColor {
            get { return m_separationLineColor; }
            set {

                var b = (value != m_separationLineColor);
                m_separationLineColor = value;
                if (b) Refresh();
            }
        }

        bool m_showDiagnosticsColors;
        public bool _ShowDiagnosticsColors {
            get { return m_showDiagnosticsColors; }
            set {
                // Unlike the other setters this one has no change test, so each assignment
                // repaints even when the value is the same.
                m_showDiagnosticsColors = value;
                Refresh();
            }
        }

        /// <summary>
        /// Index 0 is the master given to the constructor, as long as it is not passed to
        /// UnregisterSlave; the single-value getters below depend on that.
        /// </summary>
        readonly List<VH.PropertyGrid> m_grids = new List<VH.PropertyGrid>();

        public CustomDrawInfo(VH.PropertyGrid pg_master) {
            m_grids.Add(pg_master);
        }

        /// <summary>
        /// There is no duplicate check: registering the same grid twice lists it twice, so it is
        /// refreshed and assigned twice.
        /// </summary>
        public void RegisterSlave(VH.PropertyGrid pg_slave) {
            m_grids.Add(pg_slave);
        }

        /// <summary>
        /// Removes only the first matching reference; a grid that is not in the list is ignored
        /// without error.
        /// </summary>
        public void UnregisterSlave(VH.PropertyGrid pg_slave) {
            m_grids.Remove(pg_slave);
        }

        /// <summary>
        /// Returns the master's font; a slave's own font is not consulted.
        /// </summary>
        public SD.Font _Font { get { return m_grids[0].Font; } }

        /// <summary>
        /// Assigns the font to every registered grid except pg_caller, compared by reference; when
        /// pg_caller is not registered, every grid, master included, receives it. With master M and
        /// slaves S1 and S2, a call from S1 sets M and S2 only.
        /// </summary>
        public void SetFont(VH.PropertyGrid pg_caller, SD.Font font) {
            foreach (VH.PropertyGrid pg in m_grids) {
                if (!ReferenceEquals(pg_caller, pg)) {
                    pg.Font = font;
                }
            }
        }

        public SD.Color _GridForeColor { get { return m_grids[0].GridForeColor; } }

        public void SetGridForeColor(VH.PropertyGrid pg_caller, SD.Color color) {

            foreach (VH.PropertyGrid pg in m_grids) {
                if (!ReferenceEquals(pg_caller, pg)) {
                    pg.GridForeColor = color;
                }
            }
        }

        public SD.Color _SelectedBackColor {
            get { return m_grids[0].SelectedBackColor; }
        }

        /// <summary>
        /// Same propagation rule as SetFont: the caller is left untouched and the other grids take
        /// the color.
        /// </summary>
        public void SetSelectedBackColor(VH.PropertyGrid pg_caller, SD.Color color) {

            foreach (VH.PropertyGrid pg in m_grids) {
                if (!ReferenceEquals(pg_caller, pg)) {
                    pg.SelectedBackColor = color;
                }
            }
        }

        public SD.Color _DisabledForeColor {
            get { return m_grids[0].DisabledForeColor; }
        }

        public void SetDisabledForeColor(VH.PropertyGrid pg_caller, SD.Color color) {

            foreach (VH.PropertyGrid pg in m_grids) {
                if (!ReferenceEquals(pg_caller, pg)) {
                    pg.DisabledForeColor = color;
                }
            }
        }

        public SD.Color _BackColor { get { return m_grids[0].BackColor; } }

        public void SetBackColor(VH.PropertyGrid pg_caller, SD.Color color) {

            foreach (VH.PropertyGrid pg in m_grids) {
                if (!ReferenceEquals(pg_caller, pg)) {
                    pg.BackColor = color;
                }
            }
        }

        public SD.Color _ForeColor { get { return m_grids[0].ForeColor; } }

        public void SetForeColor(VH.PropertyGrid pg_caller, SD.Color color) {

            foreach (VH.PropertyGrid pg in m_grids) {
                if (!ReferenceEquals(pg_caller, pg)) {
                    pg.ForeColor = color;
                }
            }
        }

        /// <summary>
        /// Hidden grids are skipped, so a grid that becomes visible later is not repainted by this
        /// call.
        /// </summary>
        private void Refresh() {
            foreach (var pg in m_grids) {
                if (pg.Visible) {
                    pg.Refresh();
                }
            }
        }

    }
}
