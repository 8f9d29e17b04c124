/*
 * Holds rotation amounts about the X, Y and Z axes and a projection type for turning 3D chart data
 * into a 2D view. Every setter fires a layout-recalc event, so any change to the view prompts a
 * new layout. The settings are persisted in the same two XML styles as the other chart property
 * objects: a strict sequential reader/writer pair, and an XmlDocument pair that can skip defaults
 * and accepts missing elements.
 */
namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml;

	// ---------------------------------------------------
	//	PUBLIC ROTATION CLASS
	// ---------------------------------------------------
    /// <summary>
	///		Defines 3D projections and axis rotations
	/// </summary>
	[Description("Expand to see 3D rotational properties")]
	[Browsable(true)]
	[TypeConverter(typeof(RotationConverter))]
	public class Rotation : PropertyObject
	{
		// ---------------------------------------
		// Instance Variables
		// ---------------------------------------
		internal float 		propYAxisRotation = 25f;
		/// <summary>
		/// The starting values are 25 about Y, 10 about X and 0 about Z, with Perspective
		/// projection, and each matches the DefaultValue attribute on its property.
		/// </summary>
		internal float 		propXAxisRotation = 10f;
		internal float 		propZAxisRotation = 0f;
		internal Projection	propProjectionType = Projection.Perspective;

		// ----------------------------------------
		//	Constructor
		// ----------------------------------------
		public Rotation()
		{
		}

		// ---------------------------------------------
		//	[YAxisRotation]
		// ---------------------------------------------
		/// <summary>
		///		Amount of rotation about the Y-axis.
		/// </summary>
		[Description("Rotation about the Y-axis.")]
        [DefaultValue(25f)]
		[NotifyParentProperty(true)]
        public float YAxisRotation
		{
			get
			{
				return propYAxisRotation;
			}

			set
			{
				// The layout event fires on every assignment, even when the value does not change.
				propYAxisRotation = value;
                FireRecalcLayoutEvent();
			}
		}

		// --------------------------------------------
		//	[XAxisRotation]
		// --------------------------------------------
		/// <summary>
		///		Amount of rotation about the X-axis
		/// </summary>
		[Description("Rotation about the X-axis.")]
        [DefaultValue(10f)]
		[NotifyParentProperty(true)]
        public float XAxisRotation
		{
			get
			{
				return propXAxisRotation;
			}

			set
			{
				propXAxisRotation = value;
                FireRecalcLayoutEvent();
			}
		}

		// --------------------------------------------
		//	[ZAxisRotation]
		// --------------------------------------------
		/// <summary>
		///		Amount of rotation about the Z-axis.
		/// </summary>
		[Description("Rotation about the Z-axis.")]
        [DefaultValue(0f)]
		[NotifyParentProperty(true)]
		public float ZAxisRotation
		{
			get
			{
				return propZAxisRotation;
			}

			set
			{
				// The Z rotation follows the same pattern as the X and Y rotations, and no range
				// is imposed on any of the three.
				propZAxisRotation = value;
                FireRecalcLayoutEvent();
			}
		}

		// ---------------------------------------------
		//	ProjectionType
		// ---------------------------------------------
		/// <summary>
		///		Projection of the 3d data into 2d space.
		/// </summary>
		[Description("Type of projection onto the \"viewing plane\"")]
        [DefaultValue(SolvoTro.IxsaVex.Charting.Projection.Perspective)]
		[NotifyParentProperty(true)]
		public Projection ProjectionType
		{
			get
			{
				return propProjectionType;
			}

			set
			{
				// A change of projection also counts as a layout change, so it uses the same
				// recalc event as the rotations.
				propProjectionType = value;
                FireRecalcLayoutEvent();
			}
		}

        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                // The order here is yAxisRotation, xAxisRotation, zAxisRotation, projectionType,
                // and SerializeFromElement must read in exactly this order.
                writer.WriteElementString("yAxisRotation", YAxisRotation.ToString());
                writer.WriteElementString("xAxisRotation", XAxisRotation.ToString());
                writer.WriteElementString("zAxisRotation", ZAxisRotation.ToString());
                writer.WriteElementString("projectionType", ProjectionType.ToString());
            }
            catch (Exception ex)
            {
                // A failure is only logged to the debug output, so a caller sees no error and may
                // get partial output.
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }

        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            try
            {
                // Each ReadElementString call needs the next element to have the given name. A
                // mismatch or a number Convert.ToSingle cannot parse throws, and the catch then
                // leaves the remaining properties at their previous values.
                YAxisRotation = Convert.ToSingle(reader.ReadElementString("yAxisRotation"));
                XAxisRotation = Convert.ToSingle(reader.ReadElementString("xAxisRotation"));
                ZAxisRotation = Convert.ToSingle(reader.ReadElementString("zAxisRotation"));
                // Case-insensitive parsing accepts the projection name in any letter case.
                ProjectionType = (Projection)Enum.Parse(typeof(Projection), reader.ReadElementString("projectionType"), true);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }

        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                // A rotation is written only when XmlHelper.IgnoreDefaultValue returns false for
                // the flags and property name, so unchanged settings can be left out.
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "YAxisRotation"))
                {
                    XmlHelper.WriteElementString(doc, element, "yAxisRotation", YAxisRotation.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "XAxisRotation"))
                {
                    XmlHelper.WriteElementString(doc, element, "xAxisRotation", XAxisRotation.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "ZAxisRotation"))
                {
                    XmlHelper.WriteElementString(doc, element, "zAxisRotation", ZAxisRotation.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "ProjectionType"))
                {
                    XmlHelper.WriteElementString(doc, element, "projectionType", ProjectionType.ToString());
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }

        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                // Elements are looked up by name and are optional, so a node carrying only
                // projectionType changes just the projection and keeps the current rotations.
                if (XmlHelper.DoesElementExist(node, "yAxisRotation"))
                {
                    YAxisRotation = XmlHelper.ReadElementSingle(node, "yAxisRotation");
                }
                if (XmlHelper.DoesElementExist(node, "xAxisRotation"))
                {
                    XAxisRotation = XmlHelper.ReadElementSingle(node, "xAxisRotation");
                }
                if (XmlHelper.DoesElementExist(node, "zAxisRotation"))
                {
                    ZAxisRotation = XmlHelper.ReadElementSingle(node, "zAxisRotation");
                }
                if (XmlHelper.DoesElementExist(node, "projectionType"))
                {
                    // Parsing is case-insensitive here too, and a name that matches no Projection
                    // member throws into the catch below, after any rotations above have already
                    // been applied.
                    ProjectionType = (Projection)Enum.Parse(typeof(Projection), XmlHelper.ReadElementString(node, "projectionType"), true);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }
	}
}
