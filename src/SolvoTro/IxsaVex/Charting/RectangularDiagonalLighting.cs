/*
 * Paints a translucent diagonal band across a chart rectangle and saves its settings to and from
 * XML. Start and Distance place the band's two edges as percentages of the rectangle width along
 * one of its diagonals. PaintEffect draws each edge as a 45-degree line through its point on that
 * diagonal and fills the shape between the two lines. Every setter fires FireChangedEvent, and
 * ReadFromXmlNode assigns through the setters, so loaded values get the same range checks.
 */
namespace SolvoTro.IxsaVex.Charting
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Web.UI;
    using System.Xml;
    using SolvoTro.GSNet.Charting;

    [TypeConverter(typeof(RectangularDiagonalLightingConverter))]
    public class RectangularDiagonalLighting : SpecialEffectBase
    {
        /// <summary>
        /// Percent of the rectangle width at which the band's first edge crosses the diagonal; the
        /// initial 5 matches DefaultValue(5).
        /// </summary>
        internal int propStart = 5;
        [PersistenceMode(PersistenceMode.Attribute), DefaultValue(5), Description("Defines where our lighting will start from on the left side of the rectangle."), NotifyParentProperty(true), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Start
        {
            get
            {
                return this.propStart;
            }
            set
            {
                // 0x65 is 101, so only 0 through 100 are stored; any other value is dropped
                // silently, which keeps the old value and fires no change event.
                if ((value < 0x65) && (value > -1))
                {
                    this.propStart = value;
                    this.FireChangedEvent();
                }
            }
        }

        /// <summary>
        /// Band width in percent of the rectangle width, added to Start; PaintEffect clamps the sum
        /// to 100.
        /// </summary>
        internal int propDistance = 3;
        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute), DefaultValue(3), Description("Defines how far lighting will extend from the Start."), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Distance
        {
            get
            {
                return this.propDistance;
            }
            set
            {
                if ((value < 0x65) && (value > -1))
                {
                    this.propDistance = value;
                    this.FireChangedEvent();
                }
            }
        }

        /// <summary>
        /// Picks both the diagonal and the sign conventions in PaintEffect; only TopLeft and
        /// BottomLeft are handled there, and any other value leaves every point empty, so nothing
        /// is drawn.
        /// </summary>
        internal DiagonalLightingStartPosition propDiagonalLightingStartPosition = DiagonalLightingStartPosition.TopLeft;
        [PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true), DefaultValue(DiagonalLightingStartPosition.TopLeft), Description("Defines if our diagonal lighting will start from the Top-Left or Bottom-Left."), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DiagonalLightingStartPosition DiagonalLightingStartPosition
        {
            get
            {
                return this.propDiagonalLightingStartPosition;
            }
            set
            {
                this.propDiagonalLightingStartPosition = value;
                this.FireChangedEvent();
            }
        }

        /// <summary>
        /// Base color of the band; its own alpha is discarded at paint time and replaced by the
        /// alpha derived from Transparency.
        /// </summary>
        internal Color propColor = Color.White;
        [PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true), Description("Defines the color of the light that will be drawn."), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color Color
        {
            get
            {
                return this.propColor;
            }
            set
            {
                this.propColor = value;
                this.FireChangedEvent();
            }
        }

        /// <summary>
        /// Percent from 0 to 100, turned into the fill alpha by
        /// Background.ConvertTransparencyToAlpha; the same silent range filter as Start applies.
        /// </summary>
        internal int propTransparency = 80;
        [Category("Special Effect"), DefaultValue(80), PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Defines the transparency, how light or dark, the lighting will be drawn.")]
        public int Transparency
        {
            get
            {
                return this.propTransparency;
            }
            set
            {
                if ((value < 0x65) && (value > -1))
                {
                    this.propTransparency = value;
                    this.FireChangedEvent();
                }
            }
        }

        /// <summary>
        /// Used only when EdgeColorEnabled is true, as the outer color of a gradient whose center
        /// is Color.
        /// </summary>
        internal Color propEdgeColor = Color.Transparent;
        [NotifyParentProperty(true), Description("Defines the color of the rectangular diagonal lighting edge."), PersistenceMode(PersistenceMode.Attribute), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color EdgeColor
        {
            get
            {
                return this.propEdgeColor;
            }
            set
            {
                this.propEdgeColor = value;
                this.FireChangedEvent();
            }
        }

        internal bool propEdgeColorEnabled = false;
        [Description("Defines whether or not to use the EdgeColor for the rectangular diagonal lighting."), PersistenceMode(PersistenceMode.Attribute), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), NotifyParentProperty(true), DefaultValue(false)]
        public bool EdgeColorEnabled
        {
            get
            {
                return this.propEdgeColorEnabled;
            }
            set
            {
                this.propEdgeColorEnabled = value;
                this.FireChangedEvent();
            }
        }

        public RectangularDiagonalLighting()
        {
        }

        /// <summary>
        /// Computes lines with y pointing up but draws in the y-down frame local to paintRect,
        /// which is why the point formulas pass through Math.Abs or a -1 sign.
        /// </summary>
        public override void PaintEffect(Graphics gfx)
        {
            // Any exception here is swallowed, so painting never throws to the caller.
            try
            {
                // The transform is saved so it can be put back after the translation, which moves
                // the origin to the rectangle's top-left corner.
                Matrix transform = gfx.Transform;
                gfx.TranslateTransform(this.paintRect.X, this.paintRect.Y);
                float slope = 0f;
                float intercept = 0f;
                // The diagonal is y = slope * x + intercept in the y-up frame: TopLeft runs from
                // (0,0) to (Width,-Height), BottomLeft from (0,-Height) to (Width,0).
                switch (this.DiagonalLightingStartPosition)
                {
                    case DiagonalLightingStartPosition.TopLeft:
                        intercept = 0f;
                        slope = -(this.paintRect.Height / this.paintRect.Width);
                        break;

                    case DiagonalLightingStartPosition.BottomLeft:
                        intercept = -this.paintRect.Height;
                        slope = this.paintRect.Height / this.paintRect.Width;
                        break;
                }
                // With Start 0 both x values stay 0, so all four points collapse onto one spot on
                // the left edge and no visible area is filled.
                float startX = 0f;
                if (this.Start > 0)
                {
                    startX = this.paintRect.Width * (this.Start / 100f);
                }
                float startY = (slope * startX) + intercept;
                float endX = 0f;
                if (this.Start > 0)
                {
                    // The far edge is clamped to the right side: Start 98 and Distance 5 give 103,
                    // clamped to 100, so endX equals Width.
                    int endPercent = this.Start + this.Distance;
                    if (endPercent > 100)
                    {
                        endPercent = 100;
                    }
                    endX = this.paintRect.Width * (endPercent / 100f);
                }
                float endY = (slope * endX) + intercept;
                // The edges are 45-degree lines in the y-up frame, slope +1 for TopLeft and -1 for
                // BottomLeft; the intercepts below are for lines through the start and end points.
                float direction = 1f;
                switch (this.DiagonalLightingStartPosition)
                {
                    case DiagonalLightingStartPosition.TopLeft:
                        direction = 1f;
                        break;

                    case DiagonalLightingStartPosition.BottomLeft:
                        direction = -1f;
                        break;
                }
                float startIntercept = startY - (direction * startX);
                float endIntercept = endY - (direction * endX);
                PointF lineStart1 = PointF.Empty;
                PointF lineEnd1 = PointF.Empty;
                PointF lineStart2 = PointF.Empty;
                PointF lineEnd2 = PointF.Empty;
                switch (this.DiagonalLightingStartPosition)
                {
                    // Each edge runs from the left side to the top side: y = x + b meets x = 0 at
                    // b and y = 0 at -b, and Math.Abs flips these into screen coordinates. For a
                    // 100 by 100 rectangle with Start 5 and Distance 3, the intercepts are -10 and
                    // -16, giving edges (0,10)-(10,0) and (16,0)-(0,16).
                    case DiagonalLightingStartPosition.TopLeft:
                        lineStart1 = new PointF(0f, Math.Abs(startIntercept));
                        lineEnd1 = new PointF(Math.Abs((float) (-startIntercept / direction)), 0f);
                        lineStart2 = new PointF(Math.Abs((float) (-endIntercept / direction)), 0f);
                        lineEnd2 = new PointF(0f, Math.Abs(endIntercept));
                        break;

                    case DiagonalLightingStartPosition.BottomLeft:
                    {
                        int sign = -1;
                        // Each edge runs from the bottom side to the left side: y = -x + b meets y
                        // = -Height at x = Height + b, and the -1 sign flips y onto the screen.
                        // For a 100 by 100 rectangle with Start 5 and Distance 3, the intercepts
                        // are -90 and -84, giving edges (10,100)-(0,90) and (0,84)-(16,100).
                        lineStart1 = new PointF(Math.Abs((float) ((-this.paintRect.Height - startIntercept) / direction)), ((float) sign) * -this.paintRect.Height);
                        lineEnd1 = new PointF(0f, ((float) sign) * startIntercept);
                        lineStart2 = new PointF(0f, ((float) sign) * endIntercept);
                        lineEnd2 = new PointF(Math.Abs((float) ((-this.paintRect.Height - endIntercept) / direction)), ((float) sign) * -this.paintRect.Height);
                        break;
                    }
                }
                // A point at (0,0) equals PointF.Empty, so the band is drawn only when no corner
                // lies at the origin; this rejects the TopLeft case with Start 0.
                if ((((lineStart1 != PointF.Empty) && (lineEnd1 != PointF.Empty)) && (lineStart2 != PointF.Empty)) && (lineEnd2 != PointF.Empty))
                {
                    // The second line is added in the opposite direction to the first, so the four
                    // points trace the outline in order, and CloseFigure joins the last point back
                    // to the first.
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(lineStart1, lineEnd1);
                    path.AddLine(lineStart2, lineEnd2);
                    path.CloseFigure();
                    int alpha = Background.ConvertTransparencyToAlpha(this.Transparency);
                    Color color = Color.FromArgb(alpha, this.Color);
                    SolidBrush brush = new SolidBrush(color);
                    if (this.EdgeColorEnabled)
                    {
                        // The path gradient shades from Color at the band's center to EdgeColor
                        // along its outline; a single surround color serves every outline point.
                        using (PathGradientBrush brush2 = new PathGradientBrush(path))
                        {
                            brush2.CenterColor = color;
                            Color[] colorArray = new Color[] { this.EdgeColor };
                            brush2.SurroundColors = colorArray;
                            gfx.FillPath(brush2, path);
                        }
                    }
                    else
                    {
                        gfx.FillPath(brush, path);
                    }
                }
                // Restores the saved transform so the caller's later drawing is not shifted by
                // paintRect's offset.
                gfx.Transform = transform;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the base settings first, then each element that is present; a missing element
        /// leaves its current value. Any exception is swallowed, so a malformed element stops the
        /// reading of every element after it.
        /// </summary>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                base.ReadFromXmlNode(node, flags);
                if (XmlHelper.DoesElementExist(node, "start"))
                {
                    this.Start = XmlHelper.ReadElementInt(node, "start");
                }
                if (XmlHelper.DoesElementExist(node, "distance"))
                {
                    this.Distance = XmlHelper.ReadElementInt(node, "distance");
                }
                if (XmlHelper.DoesElementExist(node, "diagonalLightingStartPosition"))
                {
                    // The name is parsed ignoring case; an unknown name throws and ends the read.
                    this.DiagonalLightingStartPosition = (DiagonalLightingStartPosition) Enum.Parse(typeof(DiagonalLightingStartPosition), XmlHelper.ReadElementString(node, "diagonalLightingStartPosition"), true);
                }
                if (XmlHelper.DoesElementExist(node, "transparency"))
                {
                    this.Transparency = XmlHelper.ReadElementInt(node, "transparency");
                }
                if (XmlHelper.DoesElementExist(node, "edgeColorEnabled"))
                {
                    this.EdgeColorEnabled = XmlHelper.ReadElementBoolean(node, "edgeColorEnabled");
                }
                if (XmlHelper.DoesElementExist(node, "color"))
                {
                    this.Color = XmlHelper.ReadElementColor(node, "color");
                }
                if (XmlHelper.DoesElementExist(node, "edgeColor"))
                {
                    this.EdgeColor = XmlHelper.ReadElementColor(node, "edgeColor");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the base settings first, then one element per property unless
        /// XmlHelper.IgnoreDefaultValue says to skip it for these flags; the element names match
        /// those ReadFromXmlNode reads.
        /// </summary>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                base.WriteToXmlNode(doc, flags, element);
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Start"))
                {
                    XmlHelper.WriteElementString(doc, element, "start", this.Start.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Distance"))
                {
                    XmlHelper.WriteElementString(doc, element, "distance", this.Distance.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "DiagonalLightingStartPosition"))
                {
                    XmlHelper.WriteElementString(doc, element, "diagonalLightingStartPosition", this.DiagonalLightingStartPosition.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Color"))
                {
                    XmlHelper.WriteElementColor(doc, element, "color", this.Color);
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Transparency"))
                {
                    XmlHelper.WriteElementString(doc, element, "transparency", this.Transparency.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "EdgeColor"))
                {
                    XmlHelper.WriteElementColor(doc, element, "edgeColor", this.EdgeColor);
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "EdgeColorEnabled"))
                {
                    XmlHelper.WriteElementString(doc, element, "edgeColorEnabled", this.EdgeColorEnabled.ToString());
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
