using System;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.ComponentModel.Design;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Class to represent a simple rectangular cage in 3D space used as a backing dimensional
	/// surface for a chart object, which is also a 3D object.
	/// </summary>
    [BrowsableAttribute(true)]
    [DescriptionAttribute("Expand to see 3D properties")]
    [TypeConverter(typeof(CageConverter))] 
    public class Cage : PropertyObject
	{
        #region Public Properties

		/// <summary>
		/// Public object that specifies properties for the bottom wall of the cage. The bottom
		/// wall is the formal target of the ground projection for the Chart object.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for bottom wall of cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public CageWall WallBottom
        {
            get { return propWallBottom; }
        }

		/// <summary>
		/// Public object that specifies properties for the back wall of the cage.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for back wall of cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public CageWall WallBack
		{
			get	{ return propWallBack; }
		}
		
		/// <summary>
		/// Public object that specifies properties for the right wall of the cage.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for right wall of cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public CageWall WallRight
		{
			get	{ return propWallRight; }
		}
		
		/// <summary>
		/// Public object that specifies properties for the front wall of the cage.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for front wall of cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public CageWall WallFront
		{
			get	{ return propWallFront; }
		}
		
		/// <summary>
		/// Public object that specifies properties for the left wall of the cage.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for left wall of cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public CageWall WallLeft
		{
			get	{ return propWallLeft; }
		}
		
		/// <summary>
		/// Public object that specifies properties for the top wall of the cage.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for top wall of cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public CageWall WallTop
		{
			get	{ return propWallTop; }
		}

		/// <summary>
		/// Public object that specifies rotation (orbit) to apply to all cage walls.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(RotationEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DescriptionAttribute("Expand to see the rotation properties or click button to pop up rotation editor.")]
        [CategoryAttribute("Rotation")]
        [NotifyParentProperty(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public Rotation Rotation
        {
            get { return propRotation; }
        }

		/// <summary>
		/// Public property for thickness to apply to all cage walls.
		/// </summary>
        [DefaultValue(8.0F)]
        [BrowsableAttribute(true)]
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Thickness to apply to all cage walls (device units, values 0 thru n).")]
        public int WallThickness
		{
			// Thickness changes the cage geometry, so this raises a layout recalculation rather
			// than a plain property change. Nothing here clamps the value, so negatives are stored
			// as given.
			set	{ propWallThickness = value; FireRecalcLayoutEvent(); }
			get	{ return propWallThickness; }
		}
		
		/// <summary>
		/// Public object that used to specifying properties for the dashed line(s) drawn around
		/// the outside of the frame.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see line properties for edges of the cage.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public Line Outline
        {
            get { return propOutline; }
        }
        #endregion

        #region Protected Members

		/// <summary>
		/// Protected character data for wall objects.
		/// </summary>
		private	CageWall		propWallBottom	= null;
		private	CageWall		propWallBack	= null;
		private	CageWall		propWallRight	= null;
		private	CageWall		propWallFront	= null;
		private	CageWall		propWallLeft	= null;
		private	CageWall		propWallTop		= null;

		/// <summary>
		/// Protected data; character rotation for the cloud.
		/// </summary>
        internal	Rotation		propRotation		= new Rotation();
		
		/// <summary>
		/// Protected character data; cloud wall thickness
		/// </summary>
		internal 	int				propWallThickness	= 8;

		/// <summary>
		/// Protected object data; line drawing character data for cloud edges.
		/// </summary>
		internal Line            propOutline        = null;

        #endregion

        /// <summary>
        /// Constructor. Create instances of the child objects that this class manages.
        /// </summary>
        public Cage()
		{
			// Define wall properties
			propWallBottom	= new CageWall(true);
			// Only the bottom, back and left walls start visible; right, front and top start
			// hidden so the chart in front of them is not covered.
			propWallBack	= new CageWall(true);
			propWallRight	= new CageWall(false);
			propWallFront	= new CageWall(false);
			propWallLeft	= new CageWall(true);
			propWallTop		= new CageWall(false);
			
			// Cage frame outline settings
            propOutline = new Line();
            
            // Setup event handlers
	   		propWallBottom.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
	   		propWallBack.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
	   		propWallRight.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
	   		propWallFront.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
	   		propWallLeft.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
	   		propWallTop.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
            propRotation.PropertyChangedEvent    += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
            propOutline.PropertyChangedEvent     += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
        }

        /// <summary>
        /// Class destructor to release class events.
        /// </summary>
        ~Cage() 
        {
			// Remove event handlers
			propWallBottom.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
			propWallBack.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
			propWallRight.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
			propWallFront.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
			propWallLeft.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
			propWallTop.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
            propRotation.PropertyChangedEvent       -= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
            propOutline.PropertyChangedEvent        -= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
        }

        /// <summary>
        /// Map a surface to its wall. Any value other than the five named surfaces, including Top,
        /// returns the top wall, so this never returns null.
        /// </summary>
        public CageWall GetCageWall(Surface surface)
        {
            CageWall wall = null;

            switch (surface)
            {
                case Surface.Bottom:
                    wall = WallBottom;
                    break;
                case Surface.Back:
                    wall = WallBack;
                    break;
                case Surface.Right:
                    wall = WallRight;
                    break;
                case Surface.Front:
                    wall = WallFront;
                    break;
                case Surface.Left:
                    wall = WallLeft;
                    break;
                default:
                    wall = WallTop;
                    break;
            }

            return wall;
        }

        #region Private methods

		/// <summary>
		/// Event handler for wall objects. Fire this property changed event so
		/// any subscribers of our property changed will also get the event.
		/// </summary>
		/// <param name="sender">Sender object.
		/// <param name="e">Event object.
        protected void PropertyChangedHandler( object sender, PropertyEventArgs e )
        {
            FirePropertyChangedEvent(e);
		}

        #endregion 

        #region Template deserialization

        /// <summary>
        /// Serialize our properties into a template.>
        /// </summary>
        /// <param name="writer">XmlTextWriter object representing a
        /// template file to write version into.</param>
        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            // The element order written here must match the read order in SerializeFromElement,
            // because the reader consumes elements in sequence by name. Walls go bottom, back,
            // front, left, right, top, which is not the constructor order.
            try
            {
                // Thickness is written first and unconditionally, so every template from this path
                // carries it.
                writer.WriteElementString("wallThickness", WallThickness.ToString());

                WallBottom.SerializeToTemplate(writer, flags, "wallBottom");
                WallBack.SerializeToTemplate(writer, flags, "wallBack");
                WallFront.SerializeToTemplate(writer, flags, "wallFront");
                WallLeft.SerializeToTemplate(writer, flags, "wallLeft");
                WallRight.SerializeToTemplate(writer, flags, "wallRight");
                WallTop.SerializeToTemplate(writer, flags, "wallTop");
                Rotation.SerializeToTemplate(writer, flags, "rotation");
                Outline.SerializeToTemplate(writer, flags, "outline");
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Deserialize our properties from a template.
        /// </summary>
        /// <param name="reader">XmlTextReader object that represents given
        /// file tagging syntax.</param>
        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            // Reads in the same fixed order as SerializeToElement. If any step throws, the
            // exception is swallowed and the remaining elements are skipped; values already read
            // stay applied and the rest keep their current values.
            try
            {
                // Assigning through the property fires a layout recalculation as soon as the
                // thickness is read.
                WallThickness = Convert.ToInt32(reader.ReadElementString("wallThickness"));

                WallBottom.SerializeFromTemplate(reader, flags, "wallBottom");
                WallBack.SerializeFromTemplate(reader, flags, "wallBack");
                WallFront.SerializeFromTemplate(reader, flags, "wallFront");
                WallLeft.SerializeFromTemplate(reader, flags, "wallLeft");
                WallRight.SerializeFromTemplate(reader, flags, "wallRight");
                WallTop.SerializeFromTemplate(reader, flags, "wallTop");
                Rotation.SerializeFromTemplate(reader, flags, "rotation");
                Outline.SerializeFromTemplate(reader, flags, "outline");
            }
            catch (Exception e)
            {
            }
        }

        #endregion

        #region XML support

        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, System.Xml.XmlElement element)
        {
            try
            {
                // With IgnoreCage set, nothing is added to the element, so the cage is left out of
                // the template entirely.
                if (flags.IgnoreCage)
                    return;

                // Thickness is skipped when the flags say to omit values left at their default,
                // keeping templates small.
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "WallThickness")) 
                    XmlHelper.WriteElementString(doc, element, "wallThickness", WallThickness.ToString());

                // A child returns null when it has nothing to write, and only non-null nodes are
                // appended, so empty walls leave no element behind.
                XmlNode wall = WallBottom.WriteProperties(doc, flags, "wallBottom");
                if (wall!=null) element.AppendChild(wall);

                wall = WallBack.WriteProperties(doc, flags, "wallBack");
                if (wall!=null) element.AppendChild(wall);

                wall = WallFront.WriteProperties(doc, flags, "wallFront");
                if (wall!=null) element.AppendChild(wall);

                wall = WallLeft.WriteProperties(doc, flags, "wallLeft");
                if (wall!=null) element.AppendChild(wall);

                wall = WallRight.WriteProperties(doc, flags, "wallRight");
                if (wall!=null) element.AppendChild(wall);

                wall = WallTop.WriteProperties(doc, flags, "wallTop");
                if (wall!=null) element.AppendChild(wall);

                XmlNode node = Rotation.WriteProperties(doc, flags, "rotation");
                if (node!=null) element.AppendChild(node);

                node = Outline.WriteProperties(doc, flags, "outline");
                if (node!=null) element.AppendChild(node);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Unlike the sequential template reader, each element is looked up by name, so order does
        /// not matter and any missing element leaves that part unchanged. A throw part way through
        /// keeps what was read before it.
        /// </summary>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                // Mirrors the writer: with IgnoreCage set, the existing cage settings are left as
                // they are.
                if (flags.IgnoreCage)
                    return;

                if (XmlHelper.DoesElementExist(node, "wallThickness")) 
                    WallThickness = XmlHelper.ReadElementInt(node, "wallThickness");
                if (XmlHelper.DoesElementExist(node, "wallBottom")) 
                    WallBottom.ReadProperties(XmlHelper.GetChildNode(node, "wallBottom"), flags);
                if (XmlHelper.DoesElementExist(node, "wallBack")) 
                    WallBack.ReadProperties(XmlHelper.GetChildNode(node, "wallBack"), flags);
                if (XmlHelper.DoesElementExist(node, "wallFront")) 
                    WallFront.ReadProperties(XmlHelper.GetChildNode(node, "wallFront"), flags);
                if (XmlHelper.DoesElementExist(node, "wallLeft")) 
                    WallLeft.ReadProperties(XmlHelper.GetChildNode(node, "wallLeft"), flags);
                if (XmlHelper.DoesElementExist(node, "wallRight")) 
                    WallRight.ReadProperties(XmlHelper.GetChildNode(node, "wallRight"), flags);
                if (XmlHelper.DoesElementExist(node, "wallTop")) 
                    WallTop.ReadProperties(XmlHelper.GetChildNode(node, "wallTop"), flags);
                if (XmlHelper.DoesElementExist(node, "rotation")) 
                    Rotation.ReadProperties(XmlHelper.GetChildNode(node, "rotation"), flags);
                if (XmlHelper.DoesElementExist(node, "outline")) 
                    Outline.ReadProperties(XmlHelper.GetChildNode(node, "outline"), flags);
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
	}

	/// <summary>
	/// 3D space Type converter mainly to support property expanding in grid.
	/// </summary>
	public class CageConverter : ExpandableObjectConverter 
	{
		/// <summary>
		/// Override converter function to check for the correct type.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			// Treating the cage as convertible to its own type lets the property grid use this
			// converter for the object.
			if (destinationType == typeof(Cage)) {
				return true;
			}
			
			// Refusing InstanceDescriptor keeps designer code generation from trying to rebuild
			// the cage through a constructor; its content is persisted through the child
			// properties instead.
			if (destinationType == typeof(InstanceDescriptor)) {
			  return false;
			}
			
			return base.CanConvertTo(context, destinationType);
		}
		
		/// <summary>
		/// Override converter function to check for the correct type.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) {
			  return true;
			}
			
			return base.CanConvertFrom(context, sourceType);
		}
				
		/// <summary>
		/// Convert the object to a different type.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// An empty string leaves the collapsed grid row without summary text; the user expands
			// it to see the walls.
			if (destinationType == typeof(string) && value is Cage) 
			{
				return "";
			}
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		/// <summary>
		/// Convert the object from a different type.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>
	/// Class used to represent the wall of the geometric cage.
	/// </summary>
    [BrowsableAttribute(true)]
    [DescriptionAttribute("Expand to see 3D properties")]
    [TypeConverter(typeof(CageWallConverter))]
    public class CageWall : PropertyObject
	{
		/// <summary>
		/// Public object that specifies properties for the wall to apply to the "inside" surface.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for interior side of cage wall.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public Background InteriorBackground
        {
			get { return propInteriorBackground; }
        }

		/// <summary>
		/// Public object that specifies properties for the wall to apply to the "outside" surface.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(true)]  // avoid confusion in editor if enabled
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Expand to see properties for exterior side of cage wall.")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public Background ExteriorBackground
        {
			get { return propExteriorBackground; }
        }
		
		/// <summary>
		/// Do we present this wall to the user.
		/// </summary>
        [DefaultValue(true)]
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Set to true to turn wall on and false to hide the wall.")]
        public bool IsVisible
		{
			// Showing or hiding a wall changes what is drawn around the chart, so this raises a
			// layout recalculation.
			set	{ propIsVisible = value; FireRecalcLayoutEvent(); }
			get	{ return propIsVisible; }
		}

		/// <summary>
		/// Protected character data to support properties
		/// </summary>
		private 		bool		propIsVisible;
		private 		bool		propDefaultIsVisible;
		private 		Background	propInteriorBackground = null;
		private 		Background	propExteriorBackground = null;

        /// <summary>
        /// Class constructor. Create instances of the child objects in our charting hierarchy.
        /// </summary>
		/// <param name="bIsVisible">Initial setting of wall visibility (true or false).
        public CageWall( bool bIsVisible )
        {
			// Create objects for appearance
	        propInteriorBackground = new Background();
	   		// Handlers are attached as soon as each background is created, so edits to wall fills
	   		// propagate up through the wall to the cage.
	   		propInteriorBackground.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
        	propExteriorBackground = new Background();
	   		propExteriorBackground.PropertyChangedEvent	 += new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
        	
			// Set object properties from passed parameters
        	propIsVisible = bIsVisible;
        	propDefaultIsVisible = bIsVisible;
        }

        /// <summary>
        /// Class destructor to release events setup in class constructor.
        /// </summary>
        ~CageWall() 
        {
			// Remove event handlers
			propInteriorBackground.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
			propExteriorBackground.PropertyChangedEvent		-= new PropertyObject.PropertyChangedEventHandler( PropertyChangedHandler );
        }

        #region Private methods

		/// <summary>
		/// Event handler for appearance. Fire this property changed event so
		/// any subscribers of our property changed will also get the event.
		/// </summary>
		/// <param name="sender">Sender object.
		/// <param name="e">Event object.
        protected void PropertyChangedHandler( object sender, PropertyEventArgs e )
        {
            FirePropertyChangedEvent(e);
		}

        #endregion 

        #region Template deserialization

        /// <summary>
        /// Serialize our properties into a template.
        /// </summary>
        /// <param name="writer">XmlTextWriter object that represents a
        /// given file tagging syntax to write to.</param>
        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                // Visibility comes first, and SerializeFromElement reads it first; the two methods
                // must keep the same order.
                writer.WriteElementString("isVisible", IsVisible.ToString());
                InteriorBackground.SerializeToTemplate(writer, flags, "interiorBackground");
                ExteriorBackground.SerializeToTemplate(writer, flags, "exteriorBackground");
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Deserialize our properties from a template.
        /// </summary>
        /// <param name="reader">XmlTextReader object that represents a
        /// given file tagging syntax.</param>
        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            try
            {
                // Parses with the current culture's default boolean text; the "True" or "False"
                // written by bool.ToString reads back.
                IsVisible = Convert.ToBoolean(reader.ReadElementString("isVisible"));
                InteriorBackground.SerializeFromTemplate(reader, flags, "interiorBackground");
                ExteriorBackground.SerializeFromTemplate(reader, flags, "exteriorBackground");
            }
            catch (Exception e)
            {
            }
        }

        #endregion

        #region XML support

        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, System.Xml.XmlElement element)
        {
            try
            {
				// Visibility is written unless the flags drop default values and it matches the
				// constructor's setting; a missing element on read keeps the constructor's per-wall default.
				if (IsVisible != propDefaultIsVisible || !XmlHelper.IgnoreDefaultValue(flags, this, "IsVisible")) 
	                XmlHelper.WriteElementString(doc, element, "isVisible", IsVisible.ToString());

                XmlNode node = InteriorBackground.WriteProperties(doc, flags, "interiorBackground");
                if (node!=null) element.AppendChild(node);

                node = ExteriorBackground.WriteProperties(doc, flags, "exteriorBackground");
                if (node!=null) element.AppendChild(node);
            }
            catch (Exception ex)
            {
            }
        }

        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                // Absent elements leave the wall's current settings unchanged, so partial
                // templates apply only what they contain.
                if (XmlHelper.DoesElementExist(node, "isVisible")) 
                    IsVisible = XmlHelper.ReadElementBoolean(node, "isVisible");
                if (XmlHelper.DoesElementExist(node, "interiorBackground")) 
                    InteriorBackground.ReadProperties(XmlHelper.GetChildNode(node, "interiorBackground"), flags);
                if (XmlHelper.DoesElementExist(node, "exteriorBackground")) 
                    ExteriorBackground.ReadProperties(XmlHelper.GetChildNode(node, "exteriorBackground"), flags);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
	}

	/// <summary>
	/// Cage Wall Type converter mainly to support property expanding in grid.
	/// </summary>
	public class CageWallConverter : ExpandableObjectConverter 
	{
		/// <summary>
		/// Override converter function to check for the correct type.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			// Same pattern as CageConverter: lets the grid expand the wall and blocks
			// InstanceDescriptor code generation.
			if (destinationType == typeof(CageWall)) {
				return true;
			}
			
			if (destinationType == typeof(InstanceDescriptor)) {
			  return false;
			}
			
			return base.CanConvertTo(context, destinationType);
		}
		
		/// <summary>
		/// Override converter function to check for the correct type.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) {
			  return true;
			}
			
			return base.CanConvertFrom(context, sourceType);
		}
				
		/// <summary>
		/// Convert the object to a different type.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// An empty display string keeps the collapsed wall row blank in the grid.
			if (destinationType == typeof(string) && value is CageWall) 
			{
				return "";
			}
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		/// <summary>
		/// Convert the object from a different type.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			return base.ConvertFrom(context, culture, value);
		}
	}

}
