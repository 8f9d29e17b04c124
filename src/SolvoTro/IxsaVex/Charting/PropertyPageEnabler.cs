namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Xml;


	/// <summary>
	/// Utility class to configure the Chart Wizard property page.
	/// </summary>
	/// <remarks>
	/// This class can be used to configure the Chart Wizard property page by selecting which property pages and context menu options to use.
	/// Property pages can be enabled or disabled, along with the context menu.
	/// This class is shown at design-time as an expandable node to allow configuration of the Chart Wizard at design-time.
	/// </remarks>
	[System.ComponentModel.Description("Expand to see possible property pages.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.TypeConverter(typeof(PropertyPageEnablerConverter))]
	public class PropertyPageEnabler : PropertyObject
	{
		#region members
		/// <summary>
		/// These initial values must match the DefaultValue attributes on the properties. The
		/// designer compares against those attributes to decide whether a value is shown as changed
		/// and whether it is persisted.
		/// </summary>
		internal SolvoTro.IxsaVex.Charting.ContextMenuItem					propContextMenuItems = SolvoTro.IxsaVex.Charting.ContextMenuItem.Both;
		/// <summary>
		/// This is the page the wizard opens on. Whether that page is also enabled is not checked
		/// here.
		/// </summary>
		internal SolvoTro.IxsaVex.Charting.PropertyPage						propStartingPropertyPage = SolvoTro.IxsaVex.Charting.PropertyPage.Series;
		/// <summary>
		/// By default every wizard page is shown.
		/// </summary>
		internal bool										propDisplayAboutPage = true; 
		internal bool										propDisplayAnnotationPage = true;
		internal bool										propDisplayAxisPage = true; 
		internal bool										propDisplayGalleryPage = true;
		internal bool										propDisplayLegendPage = true; 
		internal bool										propDisplayQuickLayoutPage = true;
		internal bool										propDisplaySeriesPage = true;  
		internal bool										propDisplayTitlePage = true;
		internal bool										propDisplaySystemPage = true;  
		internal bool										propDisplay3DPage = true;
		#endregion members

		/// <summary>
		/// A value in the <see cref="Charting.ContextMenuItem"/>
		/// enumeration specifying which context menu items to use at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Specifies which context menu items to use at run time.")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue( SolvoTro.IxsaVex.Charting.ContextMenuItem.Both )]
		public SolvoTro.IxsaVex.Charting.ContextMenuItem ContextMenuItems
		{
			get
			{
				return this.propContextMenuItems;
			}
			set
			{
				this.propContextMenuItems = value;
			}
		}

		/// <summary>
		/// A value in the <see cref="Charting.PropertyPage"/>
		/// enumeration specifying the initial property page to use at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Specifies the property page to display initially when used at run time.")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue( SolvoTro.IxsaVex.Charting.PropertyPage.Series )]
		public SolvoTro.IxsaVex.Charting.PropertyPage StartingPropertyPage
		{
			get
			{
				return this.propStartingPropertyPage;
			}
			set
			{
				this.propStartingPropertyPage = value;
			}
		}

		/// <summary>
		/// A Boolean value specifying the <see cref="SolvoTro.IxsaVex.Wizard.AboutPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the About page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayAboutPage
		{
			get
			{
				return this.propDisplayAboutPage;
			}
			set
			{
				this.propDisplayAboutPage = value;
			}
		}

		/// <summary>
		/// A Boolean value specifying whether the <see cref="SolvoTro.IxsaVex.Wizard.AnnotationPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Annotation page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayAnnotationPage
		{
			get
			{
				return this.propDisplayAnnotationPage;
			}
			set
			{
				this.propDisplayAnnotationPage = value;
			}
		}

		/// <summary>
		/// A Boolean value specifying whether the <see cref="SolvoTro.IxsaVex.Wizard.AxisPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Axis page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayAxisPage
		{
			get
			{
				return this.propDisplayAxisPage;
			}
			set
			{
				this.propDisplayAxisPage = value;
			}
		}

		/// <summary>
		/// A Boolean value specifying whether the <see cref="SolvoTro.IxsaVex.Wizard.GalleryPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Gallery page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayGalleryPage
		{
			get
			{
				return this.propDisplayGalleryPage;
			}
			set
			{
				this.propDisplayGalleryPage = value;
			}
		}

		/// <summary>
		/// A Boolean value specifying whether the <see cref="SolvoTro.IxsaVex.Wizard.LegendPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Legend page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayLegendPage
		{
			get
			{
				return this.propDisplayLegendPage;
			}
			set
			{
				this.propDisplayLegendPage = value;
			}
		}

		/// <summary>
		/// A <see cref="System.Boolean">Boolean</see> valuespecify whether the <see cref="SolvoTro.IxsaVex.Wizard.QuickLayoutPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Quick Layout page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayQuickLayoutPage
		{
			get
			{
				return this.propDisplayQuickLayoutPage;
			}
			set
			{
				this.propDisplayQuickLayoutPage = value;
			}
		}

		/// <summary>
		/// A <see cref="System.Boolean">Boolean</see> value specifying whether the Series page is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Series page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplaySeriesPage
		{
			get
			{
				return this.propDisplaySeriesPage;
			}
			set
			{
				this.propDisplaySeriesPage = value;
			}
		}

		/// <summary>
		/// A <see cref="System.Boolean">Boolean</see> value specifying whether the Title page is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the Title page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplayTitlePage
		{
			get
			{
				return this.propDisplayTitlePage;
			}
			set
			{
				this.propDisplayTitlePage = value;
			}
		}

		/// <summary>
		/// A <see cref="System.Boolean">Boolean</see> value specifying whether the <see cref="SolvoTro.IxsaVex.Wizard.SystemPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the System page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool DisplaySystemPage
		{
			get
			{
				return this.propDisplaySystemPage;
			}
			set
			{
				this.propDisplaySystemPage = value;
			}
		}

		/// <summary>
		/// A <see cref="System.Boolean">Boolean</see> value specifying whether the <see cref="SolvoTro.IxsaVex.Wizard.ThreeDPage"/> is displayed at run-time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Enables or disables the 3D page at run time.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.NotifyParentProperty(true)]
		public bool Display3DPage
		{
			get
			{
				return this.propDisplay3DPage;
			}
			set
			{
				this.propDisplay3DPage = value;
			}
		}

		#region serialization

		/// <summary>
		/// Serialize attributes specific to the PropertyPageEnabler control
		/// to the template <see cref="System.Xml.XmlNode">XmlNode</see>..
		/// </summary>
		/// <param name="writer"><see cref="System.Xml.XmlTextWriter">XmlTextWriter</see></param>
		/// <param name="flags">
		/// <see cref="TemplateFlags">TemplateFlags</see>
		/// </param>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			// Any exception is discarded, so the writer may be left with only some of the elements
			// written.
			try
			{
				// The write order here must stay in step with the read order in
				// SerializeFromElement. Adding, removing or reordering an element on one side
				// alone makes every later read fail.
				writer.WriteElementString("displayAboutPage", this.propDisplayAboutPage.ToString() );
				writer.WriteElementString("displayAnnotationPage", this.propDisplayAnnotationPage.ToString() );
				writer.WriteElementString("displayAxisPage", this.propDisplayAxisPage.ToString() );
				writer.WriteElementString("displayGalleryPage", this.propDisplayGalleryPage.ToString() );
				writer.WriteElementString("displaySeriesPage", this.propDisplaySeriesPage.ToString() );
				writer.WriteElementString("displayTitlePage", this.propDisplayTitlePage.ToString() );
				writer.WriteElementString("displaySystemPage", this.propDisplaySystemPage.ToString() );
				writer.WriteElementString("display3DPage", this.propDisplay3DPage.ToString() );
			} 
			catch (System.Exception) 
			{
			}
		}

		/// <summary>
		/// Deserialize element-specific options from the specified
		/// <see cref="System.Xml.XmlTextReader">XmlTextReader</see> and
		/// <see cref="TemplateFlags">TemplateFlags</see>.
		/// </summary>
		/// <param name="reader"><see cref="System.Xml.XmlTextReader">XmlTextReader</see></param>
		/// <param name="flags"><see cref="TemplateFlags">TemplateFlags</see></param>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags) 
		{
			// Exceptions from a missing element, an element out of order or a value that is not a
			// Boolean are discarded here, so a bad template never stops loading.
			try
			{
				// Each ReadElementString call expects the next element to carry exactly this name,
				// so the reads must follow the order that SerializeToElement writes. If a name
				// does not match or a value does not parse, an exception is thrown and caught
				// below. Flags read before the failure keep their new values, and the rest keep
				// their previous values.
				this.propDisplayAboutPage = bool.Parse( reader.ReadElementString("displayAboutPage") );
				this.propDisplayAnnotationPage = bool.Parse( reader.ReadElementString("displayAnnotationPage") );
				this.propDisplayAxisPage = bool.Parse( reader.ReadElementString("displayAxisPage") );
				this.propDisplayGalleryPage = bool.Parse( reader.ReadElementString("displayGalleryPage") );
				this.propDisplaySeriesPage = bool.Parse( reader.ReadElementString("displaySeriesPage") );
				this.propDisplayTitlePage = bool.Parse( reader.ReadElementString("displayTitlePage") );
				this.propDisplaySystemPage = bool.Parse( reader.ReadElementString("displaySystemPage") );
				this.propDisplay3DPage = bool.Parse( reader.ReadElementString("display3DPage") );
			} 
			catch (System.Exception) 
			{

			}
		}
		#endregion serialization
	}


	/// <summary>
	/// PropertyPageEnablerConverter is used at design time to dynamically expand the properties of the PropertyPageEnabler
	/// property.
	/// </summary>
	/// <remarks>
	/// This class is not intended to be used outside of the charting classes.
	/// </remarks>
	public class PropertyPageEnablerConverter : System.ComponentModel.ExpandableObjectConverter
	{
		/// <summary>
		/// Overrides the <see cref="System.ComponentModel.TypeConverter.CanConvertTo">TypeConverter.CanConvertTo</see> method 
		/// to specify whether this object supports conversion to another <see cref="System.Type">Type</see>.
		/// </summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext">ITypeDescriptorContext</see></param>
		/// <param name="destinationType"><see cref="System.Type">Type</see> to check for whether conversion is allowed.</param>
		/// <returns>Returns <see langword="true">true</see> if this conversion is supported, 
		/// <see langword="false">false</see> if it is not.</returns>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType) 
		{
			// This reports conversion to the enabler's own type as supported, so the property grid
			// can treat the value as an instance of this type.
			if (destinationType == typeof(PropertyPageEnabler)) 
			{
				return true;
			}

			// Refusing InstanceDescriptor keeps the designer from generating constructor code for
			// the whole object. The individual properties are persisted through their own
			// attributes and NotifyParentProperty.
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
			{
				// don't serialize everything to code 
				return false;
			}

			return base.CanConvertTo(context, destinationType);
		}
		
		/// <summary>
		/// Overrides the <see cref="System.ComponentModel.TypeConverter.CanConvertFrom">TypeConverter.CanConvertFrom</see> method
		/// to specify whether this object supports conversion from another <see cref="System.Type">Type</see>.
		/// </summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext">ITypeDescriptorContext</see> </param>
		/// <param name="sourceType"><see cref="System.Type">Type</see> to check for whether conversion is allowed.</param>
		/// <returns>Returns <see langword="true">true</see> if this conversion is supported,
		/// <see langword="false">false</see> if it is not.</returns>
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType) 
		{
			// Strings are accepted so the property grid can hand back the text typed into the
			// collapsed node.
			if (sourceType == typeof(string)) 
			{
				return true;
			}

			return base.CanConvertFrom(context,sourceType);
		}
		
		/// <summary>
		/// Overrides the <see cref="System.ComponentModel.TypeConverter.ConvertTo">TypeConverter.ConvertTo</see> method
		/// to convert the object to the specified <see cref="System.Type">Type</see>.
		/// </summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext">ITypeDescriptorContext</see></param>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo">CultureInfo</see></param>
		/// <param name="value">An <see cref="System.Object">Object</see> to convert from this <see cref="System.Type">Type</see>.</param>
		/// <param name="destinationType"><see cref="System.Type">Type</see> to convert the specified object to.</param>
		/// <returns><see cref="System.Object">Object</see> of the requested <see cref="System.Type">Type</see>.</returns>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
			object value, System.Type destinationType) 
		{
			// An empty string is returned so the collapsed node shows no summary text. The
			// sub-properties are still listed when the node is expanded.
			if (destinationType == typeof(string) && value is PropertyPageEnabler)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		/// <summary>
		/// Overrides the <see cref="System.ComponentModel.TypeConverter.ConvertFrom">TypeConverter.ConvertFrom</see> method
		/// to convert the object from the specified <see cref="System.Type">Type</see>.
		/// </summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext">ITypeDescriptorContext</see></param>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo">CultureInfo</see></param>
		/// <param name="value">An <see cref="System.Object">Object</see> to convert to this <see cref="System.Type">Type</see>.</param>
		/// <returns><see cref="System.Object">Object</see> of the requested <see cref="System.Type">Type</see>.</returns>
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// There is no custom parsing here. Conversion is left entirely to the base converter.
			return base.ConvertFrom(context, culture, value);
		}
	}
}
