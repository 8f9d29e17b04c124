/*
 * Paints Selmerix tool strips and context menus by overriding ToolStripProfessionalRenderer hooks,
 * with _Mode choosing the outer shape and the colors. The background pass reshapes the strip by
 * assigning its Region, using CreateRoundRectRgn in Default mode and RoundedRectangle.Create in
 * the drop-down mode, and then fills it. Item text for PToolStripMenuItem entries with
 * _WriteYesNoForCheckedState set is split from a marker string into a label and yes/no (or
 * not-applicable) parts, laid out by measured widths. Other items, selected-item backgrounds,
 * separators and check images get simple custom drawing, and the border pass draws nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Exceptions;
using Logging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Misc.GUI;
using GUIElementsLib;

using IntellispecResources;

namespace PopupDialogLib
{
    /// <summary>
    /// Gestor de el renderizado para <see cref="ToolStrip"/> de Selmerix.
    /// 
    /// De momento se cambió el borde de los popups de <see cref="ContextMenuStrip"/>,
    /// directamente usando engines de GDI.
    /// </summary>
    class SelmerixLookRenderer : ToolStripProfessionalRenderer
    {
        // Define el modo del gestor
        public enum Mode
        {
            /// <summary>
            /// Default gives the whole popup proportionally rounded corners and the light-blue
            /// background color.
            /// </summary>
            Default,
            /// <summary>
            /// Gives a flat top edge with only the bottom corners rounded, plus a fixed light blue
            /// fill, so the menu reads as a combo box list.
            /// </summary>
            PopupMenuAsComboBoxDropDown
        }
        /// <summary>
        /// Read on every render call, so a change applies to the next paint.
        /// </summary>
        public Mode _Mode { get; set; }

        /// <summary>
        /// The rounded rectangle region (gdi32's CreateRoundRectRgn is not there under Mono): corners
        /// are quarter ellipses of x3 by y3.
        /// </summary>
        protected static Region CreateRoundRectRgn(int x1, int y1, int x2, int y2, int x3, int y3)
        {
            // A corner size of zero or less yields a plain rectangle; in Default mode this happens
            // when the bounds are under 15 pixels wide or high, because the sizes come from
            // integer division by 15.
            if (x3 <= 0 || y3 <= 0)
                return new Region(new Rectangle(x1, y1, x2 - x1, y2 - y1));
            using (GraphicsPath path = new GraphicsPath())
            {
                // Each arc is a quarter of an x3 by y3 ellipse placed in its corner; the path's
                // implicit segments between the arcs form the straight edges.
                path.AddArc(x1, y1, x3, y3, 180, 90);
                path.AddArc(x2 - x3, y1, x3, y3, 270, 90);
                path.AddArc(x2 - x3, y2 - y3, x3, y3, 0, 90);
                path.AddArc(x1, y2 - y3, x3, y3, 90, 90);
                path.CloseFigure();
                // The Region is built while the path is alive; the using block disposes the path
                // once this returns.
                return new Region(path);
            }
        }

        /// <summary>
        /// Override del metodo que genera el tipo de borde external del contorl.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            try
            {

                // Both ends of the gradient are the same color, so the fill below comes out solid.
                Color light = ProjectColors.LightBlueBackFadeColor;
                Color dark = ProjectColors.LightBlueBackFadeColor;
                if (_Mode == Mode.PopupMenuAsComboBoxDropDown)
                {
                    light = Color.FromArgb(175, 196, 230);
                    dark = Color.FromArgb(175, 196, 230);
                }
                
                switch (_Mode)
                {
                    case Mode.Default:
                    {
                        // Example: bounds 150 by 90 give corner ellipses 10 by 6 pixels.
                        e.ToolStrip.Region = CreateRoundRectRgn(0, 0,
                            e.AffectedBounds.Right,
                            e.AffectedBounds.Bottom,
                            e.AffectedBounds.Width / 15,
                            e.AffectedBounds.Height / 15);
                        break;
                    }
                    case Mode.PopupMenuAsComboBoxDropDown:
                    {
                        // Despite the names, w and h hold the left and top of the bounds, not a
                        // size.
                        int w = e.AffectedBounds.Left;
                        int h = e.AffectedBounds.Top;
                        int aw = e.AffectedBounds.Width;
                        int ah = e.AffectedBounds.Height;
                        // Radius 10 with only the bottom flags set keeps the top corners square.
                        GraphicsPath path = RoundedRectangle.Create(
                            w,h, 
                            aw,ah, 
                            10, 
                            RoundedRectangle.RectangleCorners.BottomLeft|RoundedRectangle.RectangleCorners.BottomRight);
                        // The path is disposed whether or not assigning the Region throws.
                        try
                        {
                            e.ToolStrip.Region = new Region(path);
                        }
                        finally
                        {
                            if (path != null) path.Dispose();
                        }
                        break;
                    }
                }

                LinearGradientBrush b = new LinearGradientBrush(e.AffectedBounds, 
                    light, dark,  
                    LinearGradientMode.Horizontal);
                try
                {
                    // The fill runs 10 pixels wider than the affected bounds; the Region set above
                    // still clips what shows.
                    Rectangle newBound = new Rectangle( e.AffectedBounds.Location,
                                                        new Size(e.AffectedBounds.Width + 10,e.AffectedBounds.Height));
                    e.Graphics.FillRectangle(b,newBound);
                }
                finally
                {
                    if (b != null) b.Dispose();
                }
            }
            catch(Exception ex)
            {
                // Logs the bounds that were being painted, so a bad size can be traced from the
                // log.
                Log.writeIntErr(Msg.L("@Rendering error. Call arguments (AffectedBounds): L:{0},T:{1},W:{2},H:{3}",
                    e.AffectedBounds.Left,e.AffectedBounds.Top,e.AffectedBounds.Width,e.AffectedBounds.Height));
                // The exception is rethrown only when the default handler returns true; otherwise
                // the paint goes on without the background.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void RenderCheckBoxNotApplicableItemText(PToolStripMenuItem pitem, ToolStripItemTextRenderEventArgs e)
        {
            // Idea: usar el simbolo '#' como en RenderCheckBoxItemText para representar el texto
            //   de y. 
            // Usar el simbolo '$' para rep[resentar el texto NotApplicable
            // Sólo el primero '#' será tomado.  Si se intenta poner más de uno, éstos serán quitados.
            string msg = pitem.Text;

            // Adding one turns a missing marker into 0 and a found one into the index just past
            // it.
            int rightMost = msg.IndexOf('#') + 1;    // 0 if not found
            int rightMostNa = msg.IndexOf('$') + 1;  // 0 if not found
            // Picks whichever marker comes first, ignoring one that is absent. Example
            // "Option1+#Y#+$N$": '#' gives 9, '$' gives 13, so 9 is kept.
            int rightMostall = (rightMost > 0 && (rightMostNa == 0 || rightMost < rightMostNa)) ? rightMost : rightMostNa;
            // The label is everything before the last '+' that comes before the earlier of the two
            // opening markers.
            int max = msg.Substring(0, rightMostall).LastIndexOf('+');
            // Continuing the example, "Option1+#" has its last '+' at 7, so the label is
            // "Option1"; the yes and no texts are not drawn in this state.
            string msg1 = msg.Substring(0, max);
            string na = pitem._NotApplicableText==null ? "NA" : pitem._NotApplicableText;

            SizeF s1 = e.Graphics.MeasureString(msg1, e.Item.Font);
            SizeF s3 = e.Graphics.MeasureString(na, e.Item.Font);
            // The width of a '#' serves as the gap between the label and the not-applicable text.
            SizeF s4 = e.Graphics.MeasureString("#", e.Item.Font);

            // Label and not-applicable text are both drawn in _NotApplicableColor, so the whole
            // line looks greyed out.
            using (SolidBrush brush = new SolidBrush(pitem._NotApplicableColor))
            {
                Point point = e.TextRectangle.Location;
                e.Graphics.DrawString(msg1, pitem.Font, brush, e.TextRectangle.Location);
                point.Offset((int)(s1.Width + s4.Width), 0);
                e.Graphics.DrawString(na, e.Item.Font, brush, point);
                point.Offset((int)s3.Width, 0);
            }
        }

        private void RenderCheckBoxItemText(PToolStripMenuItem pitem, ToolStripItemTextRenderEventArgs e)
        {
            // Idea: usar el simbolo '#' para representar el texto de y.  Usar el simbolo '$' para
            // representar el texto de n.  Todos quedan en el mismo tipo de letra, y en el mismo tamaño.
            // Sólo los 2 primeros, '#' y '$' serán tomados.  Si se intenta poner más de dos, éstos serán quitados.
            // Ejemplos:
            //   "Option1#Y#NA$N$"
            //   "Option1+#Y#+$N$"
            string msg = pitem.Text;
            // Yes text lies between the first two '#' and no text between the first two '$'; any
            // further markers are ignored.
            int ry = msg.IndexOf('#') + 1;    // 0 if not found
            int ry2 = msg.IndexOf('#', ry);  // -1 if not found
            int rn = msg.IndexOf('$') + 1;    // 0 if not found
            int rn2 = msg.IndexOf('$', rn);  // -1 if not found
            // The label ends at the earlier opening marker. Example "Option1+#Y#+$N$": ry 9, ry2
            // 10, rn 13, rn2 14, so rightMost is 9 and the '+' at 7 cuts the label.
            int rightMost = ry < rn ? ry : rn;
            int max = msg.Substring(0, rightMost).LastIndexOf('+');

            string msg1 = msg.Substring(0, max);
            // With the same example y is "Y" and n is "N"; the "+" between the pairs is never
            // drawn.
            string y = msg.Substring(ry, ry2 - ry);
            string n = msg.Substring(rn, rn2 - rn);
            // The mark character, built from code point 10003, is placed after whichever answer
            // matches the checked state.
            string me = char.ConvertFromUtf32(10003); ;

            SizeF s1 = e.Graphics.MeasureString(msg1, e.Item.Font);
            SizeF s2 = e.Graphics.MeasureString(y, e.Item.Font);
            SizeF s3 = e.Graphics.MeasureString(n, e.Item.Font);
            SizeF s4 = e.Graphics.MeasureString(me, e.Item.Font);
            // The width of '#' is the unit for the gaps in the layout below.
            SizeF s5 = e.Graphics.MeasureString("#", e.Item.Font);

            Point point = e.TextRectangle.Location;
            // The label uses the item's current ForeColor, read before the theme change below.
            using (SolidBrush brush = new SolidBrush(pitem.Enabled ? e.Item.ForeColor : Color.Gray))
            {
                e.Graphics.DrawString(msg1, pitem.Font, brush, point);
                point.Offset((int)(s1.Width + s5.Width), 0);
            }

            Color color = pitem._CheckedColor;
            // Both fallbacks take ForeColor before the theme change below, so they keep the
            // earlier color.
            if(color == Color.Empty) color = pitem.ForeColor;
            Color backColor = pitem._UncheckedBackColor;
            if (backColor == Color.Empty)backColor = pitem.ForeColor;

            if( ThemesHelper.Is6i && ( ThemesHelper.isBlackMenuItem(pitem.ForeColor)))
            {
                // Assigns to the item itself, so the new ForeColor stays on it after this paint.
                pitem.ForeColor = ThemesHelper.PelbezoBlueText;
            }

            using (SolidBrush brushText = new SolidBrush(pitem.Enabled ? pitem.ForeColor : Color.Gray))
            {
                using (SolidBrush brushCheck = new SolidBrush(pitem.Enabled ? color : Color.Gray))
                {
                    using (SolidBrush brushUncheck = new SolidBrush(pitem.Enabled ? backColor : Color.Gray))
                    {
                        e.Graphics.DrawString(y, e.Item.Font, brushText, point);
                        point.Offset((int)s2.Width, 0);
                        // Checked puts the mark right after the yes text and pushes the no text
                        // further right by the mark width.
                        if (pitem.Checked)
                        {
                            e.Graphics.DrawString(me, e.Item.Font, brushCheck, point);
                            point.Offset((int)s4.Width, 0);
                        }
                        // A two '#' gap separates the yes group from the no group.
                        point.Offset((int)(s5.Width*2), 0);
                        e.Graphics.DrawString(n, e.Item.Font, brushText, point);
                        point.Offset((int)s3.Width, 0);
                        // Unchecked puts the mark after the no text, in _UncheckedBackColor or its
                        // fallback.
                        if(!pitem.Checked)
                        {
                            e.Graphics.DrawString(me, e.Item.Font, brushUncheck, point);
                        }
                    }
                }
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Set on the shared Graphics before any branch, so custom and base text share the same
            // rendering hint.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // NoPrefix stops '&' being taken as a mnemonic in the base text path; the custom paths
            // draw with DrawString and do not use this flag.
            e.TextFormat |= TextFormatFlags.NoPrefix;

            PToolStripMenuItem pitem = e.Item as PToolStripMenuItem;
            // Only yes/no items get the split-marker layout; plain items and any other
            // ToolStripItem go to the base renderer.
            if (pitem != null && pitem._WriteYesNoForCheckedState ){
                if (pitem._IsApplicable)
                {  
                    RenderCheckBoxItemText(pitem, e);
                }
                else
                {
                    RenderCheckBoxNotApplicableItemText(pitem, e);
                }
            }
            else
            {
                // Mono writes a disabled item in its own ForeColor where one is set (System_Overview's Exit System looked enabled)
                if (!e.Item.Enabled)
                    e.TextColor = SystemColors.GrayText;
                // Disabled items reach here with TextColor already forced to GrayText.
                base.OnRenderItemText(e);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Asignación default para non-default modes.
            Color light = Color.White;
            // Overwritten below in the drop-down mode.
            Color dark = ProjectColors.LightBlueBackColor;

            if (_Mode == Mode.PopupMenuAsComboBoxDropDown)
            {
                // Asignación individual de colores para "non-default" mode, y no usar aquí nuestro paleta de colores
                // `ProjectColor.cs' por que este nuevo mode no tendra incidencia en nada mas.
                light = Color.FromArgb(175, 196, 230);
                dark = Color.FromArgb(175, 196, 230);
            }
            // Unselected items get no background, so the strip background painted earlier shows
            // through.
            if (e.Item.Selected)
            {
                // Example: a 100 by 22 item gives (3,2,94,18), then the fill shrinks it to
                // (4,3,92,16).
                Rectangle rc = new Rectangle(3, 2, e.Item.Width - 6, e.Item.Height - 4);
                rc.Inflate(new Size(-1, -1));
                using (LinearGradientBrush brush = new LinearGradientBrush(rc,
                    light, dark, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, rc);
                }
                // Growing back to (3,2,94,18) lets the outline sit one pixel outside the gradient
                // fill.
                rc.Inflate(1, 1);
                // Radius 4 draws 8 by 8 corner arcs via RoundedRectangle.Create.
                using (GraphicsPath path = RoundedRectangle.Create(rc.Left, rc.Top, rc.Width, rc.Height, 4, RoundedRectangle.RectangleCorners.All))
                {
                    e.Graphics.DrawPath(Pens.Black, path);
                }
            }
        }

        /// <summary>
        /// Left empty so no border is drawn; the popup outline comes only from the Region shape set
        /// in the background pass.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // A black line at y 3 over a white line at y 4 spans the full item width as an etched
            // divider.
            Rectangle top = new Rectangle(0, 3, e.Item.Width, 1);
            Rectangle bott = new Rectangle(0, 4, e.Item.Width, 1);
            e.Graphics.FillRectangle(Brushes.Black, top);
            e.Graphics.FillRectangle(Brushes.White, bott);
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            // Unchecked items draw nothing in the image area.
            if( ((ToolStripMenuItem)e.Item).Checked)
            {
                e.Graphics.DrawImage(IconPool.getImage(PoolIcon.Check), e.ImageRectangle);
            }
        }

        /// <summary>
        /// <see cref="http://www.codeproject.com/KB/GDI-plus/RoundedRectangle.aspx">http://www.codeproject.com/KB/GDI-plus/RoundedRectangle.aspx</see>
        /// </summary>
        internal abstract class RoundedRectangle
        {
            /// <summary>
            /// Bit flags, combined with '|' and tested by masking in Create.
            /// </summary>
            public enum RectangleCorners
            {
                None = 0,
                TopLeft = 1,
                TopRight = 2,
                BottomLeft = 4,
                BottomRight = 8,
                All = TopLeft | TopRight | BottomLeft | BottomRight,
            }

            /// <summary>
            /// Returns a new GraphicsPath that the caller must dispose; both callers here do.
            /// </summary>
            public static GraphicsPath Create(int x, int y, int width, int height, int radius, RoundedRectangle.RectangleCorners corners)
            {
                int xw = x + width;
                int yh = y + height;
                int xwr = xw - radius;
                int yhr = yh - radius;
                int xr = x + radius;
                int yr = y + radius;
                // Arcs use diameter r2, while the straight edges start and stop radius pixels in
                // from each corner.
                int r2 = radius * 2;
                int xwr2 = xw - r2;
                int yhr2 = yh - r2;

                GraphicsPath p = new GraphicsPath();
                p.StartFigure();

                //Top Left Corner
                if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
                { p.AddArc(x, y, r2, r2, 180, 90); }
                else
                { p.AddLine(x, yr, x, y); p.AddLine(x, y, xr, y); }
                // Example x 0, width 100, radius 10: the top edge runs from 10 to 90 and the
                // top-right arc box spans 80 to 100.
                p.AddLine(xr, y, xwr, y);

                //Top Right Corner
                if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
                { p.AddArc(xwr2, y, r2, r2, 270, 90); }
                else
                { p.AddLine(xwr, y, xw, y); p.AddLine(xw, y, xw, yr); }
                // Each edge is added whether or not its corners are rounded, so the figure stays
                // connected either way.
                p.AddLine(xw, yr, xw, yhr);

                //Bottom Right Corner
                if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
                { p.AddArc(xwr2, yhr2, r2, r2, 0, 90); }
                else
                { p.AddLine(xw, yhr, xw, yh); p.AddLine(xw, yh, xwr, yh); }
                // A square corner is two lines meeting at the true corner point, so the edge
                // segments still join at radius offsets.
                p.AddLine(xwr, yh, xr, yh);

                //Bottom Left Corner
                if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
                { p.AddArc(x, yhr2, r2, r2, 90, 90); }
                else
                { p.AddLine(xr, yh, x, yh); p.AddLine(x, yh, x, yhr); }
                // The left edge closes back to the start of the top-left corner.
                p.AddLine(x, yhr, x, yr);

                // Closing the figure makes the path usable as a Region outline.
                p.CloseFigure();
                return p;
            }

        }

    }
}
