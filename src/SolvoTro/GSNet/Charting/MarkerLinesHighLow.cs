/*
 * Groups the four optional open, close, high and low marker lines of a high-low chart so they
 * appear as one expandable object in a property grid. Each line has its own enable flag. Changing
 * a flag raises the change notification through FireChangedEvent. Edits made inside any of the
 * four Line objects are passed up to this object's listeners by PropertyChangedHandler.
 * MarkerLinesHighLowConverter makes the grid show the object as a blank-valued node whose child
 * properties can be expanded.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
    [TypeConverter(typeof(MarkerLinesHighLowConverter))]
    [Description("Expand to see the Open-High-Low-Close Line Options")]
    [CLSCompliant(true)]
    [Browsable(true)]
    public class MarkerLinesHighLow: PropertyObject
    {
        #region Declarations
        /// <summary>
        /// The Line object is created once and only exposed through a getter, so callers edit its
        /// properties and never replace the instance. The constructor subscribes to this exact
        /// object's change event.
        /// </summary>
        internal Line propMarkerOpenLine = new Line();
        
      
        /// <summary>
        /// Off by default, which matches the DefaultValue(false) on MarkerOpenLineEnabled, so a
        /// designer leaves it out of serialized output unless it is turned on.
        /// </summary>
        internal bool propMarkerOpenLineEnabled = false;
       
        internal Line propMarkerCloseLine = new Line();
        
      
        internal bool propMarkerCloseLineEnabled = false;
       

        internal Line propMarkerHighLine = new Line();
      
        
        internal bool propMarkerHighLineEnabled = false;
        
     
        internal Line propMarkerLowLine = new Line();
       
        
        internal bool propMarkerLowLineEnabled = false;
        #endregion
        #region Properties

        /// <summary>
        /// Content serialization together with ReadOnly means designers persist and edit the
        /// members of the existing Line rather than assigning a new one. In ASP.NET markup it is
        /// written as an inner element.
        /// </summary>
        [Description("Expand to see line properties used to draw line markers.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        [NotifyParentProperty(true),
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public Line MarkerOpenLine
        {
            get { return propMarkerOpenLine; }
        }

        [Description("Set to true to use the MarkerOpenLine.")]
        [Browsable(true), DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool MarkerOpenLineEnabled
        {
            get { return propMarkerOpenLineEnabled; }
            // The field is stored before the event fires, so handlers that read the property see
            // the new value. The notification fires even when the value has not changed.
            set { propMarkerOpenLineEnabled = value; FireChangedEvent(); }
        }


        [Description("Expand to see line properties used to draw line markers.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        [NotifyParentProperty(true),
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public Line MarkerCloseLine
        {
            get { return propMarkerCloseLine; }
        }

        [Description("Set to true to use the MarkerCloseLine.")]
        [Browsable(true), DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool MarkerCloseLineEnabled
        {
            get { return propMarkerCloseLineEnabled; }
            set { propMarkerCloseLineEnabled = value; FireChangedEvent(); }
        }


        [Description("Expand to see line properties used to draw line markers.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        [NotifyParentProperty(true),
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public Line MarkerHighLine
        {
            get { return propMarkerHighLine; }
        }

        [Description("Set to true to use the MarkerHighLine.")]
        [Browsable(true), DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool MarkerHighLineEnabled
        {
            get { return propMarkerHighLineEnabled; }
            set { propMarkerHighLineEnabled = value; FireChangedEvent(); }
        }



        [Description("Expand to see line properties used to draw line markers.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        [NotifyParentProperty(true),
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public Line MarkerLowLine
        {
            get { return propMarkerLowLine; }
        }

        [Description("Set to true to use the MarkerLowLine.")]
        [Browsable(true), DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool MarkerLowLineEnabled
        {
            get { return propMarkerLowLineEnabled; }
            set { propMarkerLowLineEnabled = value; FireChangedEvent(); }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Wires the four owned lines to one shared handler, so a change in any of them is raised
        /// again from this object.
        /// </summary>
        public MarkerLinesHighLow()
        {
			propMarkerOpenLine.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerCloseLine.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerHighLine.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerLowLine.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
        }

        ~MarkerLinesHighLow()
        {
			// Detaches the same handler from the four lines. A new delegate over the same method
			// and target compares equal, so the removal matches the one added in the constructor.
			propMarkerOpenLine.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerCloseLine.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerHighLine.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerLowLine.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Forwards the child line's event arguments unchanged, so listeners on this object receive
        /// the original property details rather than a generic change.
        /// </summary>
        protected void PropertyChangedHandler(object sender, PropertyEventArgs e)
        {
            FirePropertyChangedEvent(e);
        }
        #endregion
    }
        
 
  
    /// <summary>
    /// Type converter that lets a property grid expand MarkerLinesHighLow into its child properties
    /// and gives it no summary text.
    /// </summary>
    public class MarkerLinesHighLowConverter : ExpandableObjectConverter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            // Conversion to its own type is reported as supported, while InstanceDescriptor is
            // refused. Refusing InstanceDescriptor keeps designers from generating a constructor
            // call for the object, which fits the Content serialization of its parent property.
            if (destinationType == typeof(MarkerLinesHighLow))
            {
                return true;
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                return false;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override System.Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Object value, System.Type destinationType)
        {
            // A MarkerLinesHighLow shown as a string becomes empty, so the grid row displays no
            // value text next to the expand button. Other values and target types fall back to the
            // base converter.
            if ((destinationType == typeof(string)) 
                && value is MarkerLinesHighLow)
            {
                return "";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override System.Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Object value)
        {
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Returning true is what makes the grid list the object's public properties beneath it.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
