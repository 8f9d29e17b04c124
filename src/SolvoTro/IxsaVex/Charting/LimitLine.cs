/*
 * Holds a high and a low limit value, which limit lines to show and how they are filled, plus
 * nested line and fill styling. GenerateDrawingObjects turns this into one visual line and one
 * visual fill per call. Edits made inside the nested Line and Background objects come back out as
 * this object's own property-changed events through PropertyChangedHandler. Setting a value fires
 * a layout-recalc event, while setting a mode fires a changed event. Two XML paths persist the
 * state: a sequential reader/writer pair that needs a fixed element order, and an XmlDocument pair
 * in which every element is optional.
 */
namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Drawing.Design;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml;
    using System.Web.UI;
    using SolvoTro.GSNet.Charting;

	// --------------------------------------------------------
	//	PUBLIC LimitLine CLASS
	// --------------------------------------------------------
	/// <summary>
	///		Defines a limit line and fill properties
	/// </summary>
    [TypeConverter(typeof(LimitLineConverter))]
    [Description("Expand to see Limit Line properties")]
    [Browsable(true)]

    public class LimitLine : PropertyObject
    {
        // --------------------------------------
	    // Instance Variables
	    // --------------------------------------
        internal double             propHighValue = 0;
	    /// <summary>
	    /// Both limits start at 0, matching the DefaultValue(0.0) attributes on HighValue and
	    /// LowValue.
	    /// </summary>
	    internal double             propLowValue = 0;
	    /// <summary>
	    /// Both modes start at Off, matching the DefaultValue attributes on their properties.
	    /// </summary>
	    internal LimitLineMode      propLimitLineMode = LimitLineMode.Off;
	    internal LimitFillMode      propLimitFillMode = LimitFillMode.Off;
	    /// <summary>
	    /// The two nested objects are created here and never replaced, because LineProperties and
	    /// FillProperties have no setters; this keeps the constructor's event subscriptions
	    /// attached to the objects callers actually edit.
	    /// </summary>
	    internal Line               propLineProperties = new Line();
	    internal Background         propFillProperties = new Background();

	    // --------------------------------------
	    //	Constructor
	    // --------------------------------------
	    public LimitLine()
	    {
            // Monitor the contained objects for changes
		    propLineProperties.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
		    // Without these subscriptions, a change such as a new line colour would stay inside
		    // the child object and never reach whatever listens to this LimitLine.
		    propFillProperties.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
	    }

	    // -------------------------------------
	    //	Destructor
	    // -------------------------------------
	    ~LimitLine()
	    {
		    // Stop monitoring the contained objects for changes
		    propLineProperties.PropertyChangedEvent -= new PropertyChangedEventHandler(this.PropertyChangedHandler);
		    // Removal works with a freshly built delegate because delegates compare equal by
		    // target and method, so this removes the handler that the constructor added.
		    propFillProperties.PropertyChangedEvent -= new PropertyChangedEventHandler(this.PropertyChangedHandler);
	    }

	    // -----------------------------------------
	    //	PropertyChangedHandler
	    // -----------------------------------------
	    protected void PropertyChangedHandler(object sender, PropertyEventArgs e)
	    {
            // Pass the property changed event back up
            FirePropertyChangedEvent(e);
	    }

	    // -----------------------------------------
	    //	GenerateDrawingObjects
	    // -----------------------------------------
	    internal void GenerateDrawingObjects(ArrayList visObjListLine, ArrayList visObjListFill, 
	            AxisX X, AxisY Y)
	    {
		    // One line object and one fill object are produced on every call, whatever
		    // LimitLineMode and LimitFillMode are set to; the modes are not checked here.
		    LimitVisualLine	l = new LimitVisualLine(this, X, Y);
		    visObjListLine.Add(l);

		    // Fills go to the beginning of the list.
		    LimitVisualFill f = new LimitVisualFill(this, X, Y);
		    // Inserting at index 0 puts the newest fill in front, so a list holding [A, B] becomes
		    // [F, A, B], while the line list only grows at its end.
		    visObjListFill.Insert(0, f);
	    }

	    // -----------------------------------------
	    //	[HighValue]
	    // -----------------------------------------
	    [Description("Specifies the high limit line value.")]
	    [DefaultValue(0.0)]
	    [NotifyParentProperty(true)]
	    public double HighValue
		{
			get
			{
				return propHighValue;
			}

			set
			{
				// The layout event fires on every assignment, including one that repeats the
				// current value.
				propHighValue = value;
                FireRecalcLayoutEvent();
			}
		}

        // -----------------------------------------
	    //	[LowValue]
	    // -----------------------------------------
	    [Description("Specifies the low limit line value.")]
	    [NotifyParentProperty(true)]
	    [DefaultValue(0.0)]
	    public double LowValue
		{
			get
			{
				return propLowValue;
			}

			set
			{
				// LowValue follows the same pattern as HighValue, and no relation between the two
				// values is checked here.
				propLowValue = value;
                FireRecalcLayoutEvent();
			}
		}

        // -----------------------------------------
	    //	LimitLineMode
	    // -----------------------------------------
	    [Description("Determine which limit lines to display.")]
	    [NotifyParentProperty(true)]
	    [DefaultValue(SolvoTro.IxsaVex.Charting.LimitLineMode.Off)]
	    public LimitLineMode LimitLineMode
		{
			get
			{
				return propLimitLineMode;
			}

			set
			{
				// Mode changes call FireChangedEvent rather than FireRecalcLayoutEvent, so they go
				// out on a different notification path from the two values.
				propLimitLineMode = value;
                FireChangedEvent();			
			}
		}

        // -----------------------------------------
	    //	LimitFillMode
	    // -----------------------------------------
	    [Description("Determine whether/how limit lines will be filled.")]
	    [NotifyParentProperty(true)]
	    [DefaultValue(SolvoTro.IxsaVex.Charting.LimitFillMode.Off)]
	    public LimitFillMode LimitFillMode
		{
			get
			{
				return propLimitFillMode;
			}

			set
			{
				propLimitFillMode = value;
                FireChangedEvent();			
			}
		}

	    // -----------------------------------------
	    //	LineProperties
	    // -----------------------------------------
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [ReadOnly(true)]
        [NotifyParentProperty(true)]
	    [Description("Expand to see line properties for controlling the display of limit lines.")]
	    [PersistenceMode(PersistenceMode.InnerProperty)]
	    public Line LineProperties
		{
			get
			{
				// The same instance is returned each time, so callers change it in place, and
				// those changes are reported through the constructor's subscription.
				return propLineProperties; 
			}
		}

        // -----------------------------------------
        //	FillProperties
        // -----------------------------------------
        [Description("Expand to see background properties for controlling the limit line fill.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public Background FillProperties
        {
            get
            {
                return propFillProperties; 
            }
        }

        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                // Elements are written in a fixed order (highValue, lowValue, limitLineMode,
                // limitFillMode, then the two nested blocks), and SerializeFromElement reads them
                // back in that same order.
                writer.WriteElementString("highValue", HighValue.ToString());
                writer.WriteElementString("lowValue", LowValue.ToString());
                writer.WriteElementString("limitLineMode", LimitLineMode.ToString());
                writer.WriteElementString("limitFillMode", LimitFillMode.ToString());
                // Each nested object writes its own block under the element name given here, and
                // the reader must ask for the same name.
                LineProperties.SerializeToTemplate(writer, flags, "lineProperties");
                FillProperties.SerializeToTemplate(writer, flags, "fillProperties");
            }
            catch (Exception ex)
            {
                // Any failure is only logged to the debug output, and anything already written
                // stays in the writer.
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }

        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            try
            {
                // ReadElementString(name) requires the current element to carry that name, so
                // reading out of order throws. That exception is caught below, leaving earlier
                // properties set and later ones unchanged. Each assignment also raises its
                // property's event.
                HighValue = Convert.ToDouble(reader.ReadElementString("highValue"));
                LowValue = Convert.ToDouble(reader.ReadElementString("lowValue"));
                // The final true makes parsing case-insensitive, so "off" and "Off" give the same
                // mode.
                this.LimitLineMode = (LimitLineMode)Enum.Parse(typeof(LimitLineMode), reader.ReadElementString("limitLineMode"), true);
                this.LimitFillMode = (LimitFillMode)Enum.Parse(typeof(LimitFillMode), reader.ReadElementString("limitFillMode"), true);
                LineProperties.SerializeFromTemplate(reader, flags, "lineProperties");
                FillProperties.SerializeFromTemplate(reader, flags, "fillProperties");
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
                // Each scalar is written only when XmlHelper.IgnoreDefaultValue returns false for
                // the given flags and property name, so the output can leave out some elements.
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "LimitLineMode"))
                {
                    XmlHelper.WriteElementString(doc, element, "limitLineMode", LimitLineMode.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "LimitFillMode"))
                {
                    XmlHelper.WriteElementString(doc, element, "limitFillMode", LimitFillMode.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "HighValue"))
                {
                    XmlHelper.WriteElementString(doc, element, "highValue", HighValue.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "LowValue"))
                {
                    XmlHelper.WriteElementString(doc, element, "lowValue", LowValue.ToString());
                }
                // WriteProperties can return null, and a nested block is appended only when it
                // returns a node.
                XmlNode e0 = LineProperties.WriteProperties(doc, flags, "lineProperties");
                if(e0!=null)
                    element.AppendChild(e0);
                e0 = FillProperties.WriteProperties(doc, flags, "fillProperties");
                if(e0!=null)
                    element.AppendChild(e0);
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
                // Every element is looked up by name, so their order does not matter. An absent
                // element leaves the current value untouched, which lets a partial node change
                // just some properties.
                if (XmlHelper.DoesElementExist(node, "limitLineMode"))
                {
                    this.LimitLineMode = (LimitLineMode)Enum.Parse(typeof(LimitLineMode), XmlHelper.ReadElementString(node, "limitLineMode"), true);
                }
                if (XmlHelper.DoesElementExist(node, "limitFillMode"))
                {
                    this.LimitFillMode = (LimitFillMode)Enum.Parse(typeof(LimitFillMode), XmlHelper.ReadElementString(node, "limitFillMode"), true);
                }
                if (XmlHelper.DoesElementExist(node, "highValue"))
                {
                    // As in the other read path, each assignment goes through the property setter
                    // and fires its event.
                    HighValue = XmlHelper.ReadElementDouble(node, "highValue");
                }
                if (XmlHelper.DoesElementExist(node, "lowValue"))
                {
                    LowValue = XmlHelper.ReadElementDouble(node, "lowValue");
                }
                if (XmlHelper.DoesElementExist(node, "lineProperties"))
                {
                    // The nested node is handed to the child object, which reads its own
                    // properties from it.
                    LineProperties.ReadProperties(XmlHelper.GetChildNode(node, "lineProperties"), flags);
                }
                if (XmlHelper.DoesElementExist(node, "fillProperties"))
                {
                    FillProperties.ReadProperties(XmlHelper.GetChildNode(node, "fillProperties"), flags);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }
    }
}
