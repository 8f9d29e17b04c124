/*
 * Draws a semi-transparent rectangular patch over paintRect, with its position and size given as
 * percentages of that area, and saves and loads its settings as XML elements. Each property setter
 * stores the value and calls FireChangedEvent, while XPercent, YPercent and Transparency drop
 * values outside 0 to 100. PaintEffect moves the graphics origin to paintRect's corner, scales the
 * percentages to pixels, and fills either with a solid brush or with a gradient from the centre to
 * the edge before it restores the transform. ReadFromXmlNode and WriteToXmlNode call the base
 * class first and then handle the same eight element names. A converter lets the designer show the
 * effect by its Name and recreate it through the parameterless constructor.
 */
namespace SolvoTro.IxsaVex.Charting
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Reflection;
    using System.Web.UI;
    using System.Xml;
    using SolvoTro.GSNet.Charting;

    /// <summary>
    /// A rectangular light patch placed and sized as percentages of paintRect.
    /// </summary>
    [TypeConverter(typeof(RectangularLightingConverter))]
    public class RectangularLighting : SpecialEffectBase
    {
        /// <summary>
        /// Left edge as a percentage of paintRect.Width, measured from paintRect's left side once
        /// PaintEffect has translated the origin. The default of 20 puts the left edge a fifth of
        /// the way across.
        /// </summary>
        internal int propXPercent = 20;
        [DefaultValue(20), NotifyParentProperty(true), Description("Assigns the x location (left edge) of the rectangle."), PersistenceMode(PersistenceMode.Attribute), Browsable(true), Category("Special Effect"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int XPercent
        {
            get
            {
                return this.propXPercent;
            }
            set
            {
                // Accepts only 0 to 100 (0x65 is 101). Other values are ignored without any event.
                if ((value < 0x65) && (value > -1))
                {
                    this.propXPercent = value;
                    this.FireChangedEvent();
                }
            }
        }

        /// <summary>
        /// Top edge as a percentage of paintRect.Height, measured from paintRect's top. It follows
        /// the same 0 to 100 rule as XPercent, so a rejected value leaves the last valid one in
        /// place.
        /// </summary>
        internal int propYPercent = 20;
        [DefaultValue(20), PersistenceMode(PersistenceMode.Attribute), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Special Effect"), NotifyParentProperty(true), Description("Assigns the y location (top edge) of the rectangle.")]
        public int YPercent
        {
            get
            {
                return this.propYPercent;
            }
            set
            {
                if ((value < 0x65) && (value > -1))
                {
                    this.propYPercent = value;
                    this.FireChangedEvent();
                }
            }
        }

        /// <summary>
        /// Width and Height default to 125 percent (0x7d) and have no range check, so the patch can
        /// extend past paintRect unless the graphics object is clipped.
        /// </summary>
        internal int propWidthPercent = 0x7d;
        [Browsable(true), DefaultValue(0x7d), PersistenceMode(PersistenceMode.Attribute), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Special Effect"), Description("Assigns the rectangle's width."), NotifyParentProperty(true)]
        public int WidthPercent
        {
            get
            {
                return this.propWidthPercent;
            }
            set
            {
                // Any integer is stored, including negative values or values over 100. For
                // example, the default 125 makes the patch 1.25 times as wide as paintRect.
                this.propWidthPercent = value;
                this.FireChangedEvent();
            }
        }

        /// <summary>
        /// With the default YPercent of 20, a height of 125 puts the bottom edge at 145 percent of
        /// paintRect.Height, well below the area.
        /// </summary>
        internal int propHeightPercent = 0x7d;
        [DefaultValue(0x7d), Description("Assigns the rectangle's height."), NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Special Effect")]
        public int HeightPercent
        {
            get
            {
                return this.propHeightPercent;
            }
            set
            {
                this.propHeightPercent = value;
                this.FireChangedEvent();
            }
        }

        /// <summary>
        /// Only the red, green and blue parts matter when painting, because PaintEffect replaces
        /// the alpha with one derived from Transparency. There is no DefaultValue attribute, so
        /// whether WriteToXmlNode emits it depends on how XmlHelper.IgnoreDefaultValue treats such
        /// a property.
        /// </summary>
        internal Color propColor = Color.White;
        [NotifyParentProperty(true), Category("Special Effect"), PersistenceMode(PersistenceMode.Attribute), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Defines the color of the light that will be drawn.")]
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

        internal int propTransparency = 80;
        [Category("Special Effect"), DefaultValue(80), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), PersistenceMode(PersistenceMode.Attribute), Description("Defines the transparency, how light or dark, the lighting will be drawn.")]
        public int Transparency
        {
            get
            {
                return this.propTransparency;
            }
            set
            {
                // Only 0 to 100 is kept, and the value is later converted to alpha by
                // Background.ConvertTransparencyToAlpha.
                if ((value < 0x65) && (value > -1))
                {
                    this.propTransparency = value;
                    this.FireChangedEvent();
                }
            }
        }

        /// <summary>
        /// This is read only when EdgeColorEnabled is true, where it becomes the gradient's
        /// surround colour. The default Transparent has alpha 0, so the patch fades to fully
        /// see-through at its boundary.
        /// </summary>
        internal Color propEdgeColor = Color.Transparent;
        [Category("Special Effect"), PersistenceMode(PersistenceMode.Attribute), Description("Defines the color of the rectangular diagonal lighting edge."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), NotifyParentProperty(true)]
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

        /// <summary>
        /// Unlike XPercent and the other numeric properties, this has no DefaultValue attribute.
        /// </summary>
        internal bool propEdgeColorEnabled = false;
        [Category("Special Effect"), PersistenceMode(PersistenceMode.Attribute), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), NotifyParentProperty(true), Description("Defines whether or not to use the EdgeColor for the rectangular diagonal lighting.")]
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

        public RectangularLighting()
        {
        }

        /// <summary>
        /// Exceptions are swallowed. If an exception is thrown after the translate, the original
        /// transform is not restored.
        /// </summary>
        public override void PaintEffect(Graphics gfx)
        {
            try
            {
                // Reading gfx.Transform returns a copy of the current matrix, so the
                // TranslateTransform below does not change the saved value.
                Matrix transform = gfx.Transform;
                gfx.TranslateTransform(this.paintRect.X, this.paintRect.Y);
                // The rectangle is in translated coordinates. For example, a 200 by 100 paintRect
                // with all defaults gives (40, 20, 250, 125), which runs past the right and bottom
                // sides.
                RectangleF rect = new RectangleF(0f, 0f, 0f, 0f);
                // The zero checks make no difference to the result, since 0 percent already gives
                // 0. For example, XPercent 20 on a 300-wide area gives an x of 60.
                if (this.XPercent != 0)
                {
                    rect.X = (this.XPercent / 100f) * this.paintRect.Width;
                }
                if (this.YPercent != 0)
                {
                    rect.Y = (this.YPercent / 100f) * this.paintRect.Height;
                }
                if (this.WidthPercent != 0)
                {
                    rect.Width = (this.WidthPercent / 100f) * this.paintRect.Width;
                }
                if (this.HeightPercent != 0)
                {
                    rect.Height = (this.HeightPercent / 100f) * this.paintRect.Height;
                }
                // Color.FromArgb keeps the RGB of Color and uses the computed alpha. If that alpha
                // fell outside 0 to 255 it would throw ArgumentException, which the catch below
                // absorbs, and nothing would be drawn.
                int alpha = Background.ConvertTransparencyToAlpha(this.Transparency);
                Color color = Color.FromArgb(alpha, this.Color);
                // The gradient path is built from the rectangle's position and size, so with
                // EdgeColorEnabled the patch is drawn at XPercent and YPercent.
                if (this.EdgeColorEnabled)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // The two lines join through the right side, and CloseFigure adds the left
                        // side, giving a full rectangle outline.
                        path.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
                        path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
                        path.CloseFigure();
                        // The brush puts CenterColor at the path's centre point. With a single
                        // surround colour, every boundary point gets EdgeColor, so all four sides
                        // blend the same way.
                        using (PathGradientBrush brush2 = new PathGradientBrush(path))
                        {
                            brush2.CenterColor = color;
                            Color[] colorArray = new Color[] { this.EdgeColor };
                            brush2.SurroundColors = colorArray;
                            gfx.FillPath(brush2, path);
                        }
                    }
                }
                else
                {
                    // The plain case fills the computed rectangle directly, and the using block
                    // disposes the brush after the fill.
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        gfx.FillRectangle(brush, rect);
                    }
                }
                // This is reached only when nothing above threw. It removes the paintRect offset
                // so that later drawing on the same Graphics is not shifted.
                gfx.Transform = transform;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Values go through the setters, so out-of-range XPercent, YPercent or Transparency values
        /// are ignored. An exception stops the elements that follow from being read.
        /// </summary>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                // The base class reads its shared settings before this class reads its own
                // elements.
                base.ReadFromXmlNode(node, flags);
                // Each element is looked up by name, so the order in which WriteToXmlNode writes
                // them does not need to match this order.
                if (XmlHelper.DoesElementExist(node, "xPercent"))
                {
                    this.XPercent = XmlHelper.ReadElementInt(node, "xPercent");
                }
                if (XmlHelper.DoesElementExist(node, "yPercent"))
                {
                    this.YPercent = XmlHelper.ReadElementInt(node, "yPercent");
                }
                if (XmlHelper.DoesElementExist(node, "widthPercent"))
                {
                    // The WidthPercent and HeightPercent setters do no range check, so whatever
                    // integer the XML holds is stored, including a negative value.
                    this.WidthPercent = XmlHelper.ReadElementInt(node, "widthPercent");
                }
                if (XmlHelper.DoesElementExist(node, "heightPercent"))
                {
                    this.HeightPercent = XmlHelper.ReadElementInt(node, "heightPercent");
                }
                if (XmlHelper.DoesElementExist(node, "transparency"))
                {
                    // A value outside 0 to 100 goes through the setter and is ignored, so the
                    // earlier Transparency remains.
                    this.Transparency = XmlHelper.ReadElementInt(node, "transparency");
                }
                if (XmlHelper.DoesElementExist(node, "edgeColorEnabled"))
                {
                    this.EdgeColorEnabled = XmlHelper.ReadElementBoolean(node, "edgeColorEnabled");
                }
                if (XmlHelper.DoesElementExist(node, "color"))
                {
                    // If ReadElementColor throws here, edgeColor below is not read and keeps its
                    // current value.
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
        /// Element names must match the ones ReadFromXmlNode reads. Defaults may be omitted
        /// depending on flags.
        /// </summary>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                // The base class writes its elements into the same element before these are added.
                base.WriteToXmlNode(doc, flags, element);
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "XPercent"))
                {
                    XmlHelper.WriteElementString(doc, element, "xPercent", this.XPercent.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "YPercent"))
                {
                    XmlHelper.WriteElementString(doc, element, "yPercent", this.YPercent.ToString());
                }
                // Both size percentages are written as plain integers, so a value above 100 reads
                // back unchanged.
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "WidthPercent"))
                {
                    XmlHelper.WriteElementString(doc, element, "widthPercent", this.WidthPercent.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "HeightPercent"))
                {
                    XmlHelper.WriteElementString(doc, element, "heightPercent", this.HeightPercent.ToString());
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
                    // bool.ToString gives "True" or "False", which ReadElementBoolean must accept
                    // when the template is loaded again.
                    XmlHelper.WriteElementString(doc, element, "edgeColorEnabled", this.EdgeColorEnabled.ToString());
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Designer converter: it shows Name as text and serializes the object through its
    /// parameterless constructor.
    /// </summary>
    internal class RectangularLightingConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Reporting InstanceDescriptor as a target lets designer serializers ask ConvertTo for a
        /// constructor description.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(RectangularLighting))
            {
                return true;
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Strings are reported as a source, but this class has no ConvertFrom of its own, so the
        /// conversion itself is left to the inherited ExpandableObjectConverter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value is RectangularLighting))
            {
                // In the property grid this shows the effect's Name in place of the type name.
                return (value as RectangularLighting).Name;
            }
            if ((destinationType == typeof(InstanceDescriptor)) && (value is RectangularLighting))
            {
                ConstructorInfo constructor = null;
                // This looks up RectangularLighting's own public parameterless constructor rather
                // than the runtime type's. That constructor is declared above, so the lookup does
                // not return null.
                constructor = typeof(RectangularLighting).GetConstructor(Type.EmptyTypes);
                // Passing false for isComplete tells the serializer that the empty argument list
                // does not carry the property values, so they are serialized as separate
                // assignments after construction.
                return new InstanceDescriptor(constructor, new object[0], false);
            }
            // Any other destination type, or a value that is not a RectangularLighting, falls
            // through to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
