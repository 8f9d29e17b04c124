/*
 * Draws a device as a column or row of bulbs taken from its BulbList and decides which bulbs are
 * lit. Painting first computes the area inside the margins and an equal slot per bulb, then
 * PaintStopLight places each bulb in its slot, padded by BulbSpacing percent, and lets the bulb
 * paint itself, optionally in reverse order. The SetBulbActive overloads turn a bulb or a name
 * into an index, and StopLightMode then decides which bulbs go on. Properties and the bulb list
 * are written to and read back from XML child elements, and StopLightConverter lets designers
 * expand the device and recreate it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.GSNet.Charting;
using System.Web.UI;
using SolvoTro.IxsaVex.Widgets;
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Widgets
{
    [TypeConverter(typeof(StopLightConverter)),
    CLSCompliant(true),
    Browsable(true),
    Description ("Expand to see the linear StopLight Options")]
    public class StopLight : DeviceBase
    {
        private bool propIsVertical = true;
        private bool propReverseBulbOrder = false;
        /// <summary>
        /// Percentage of a bulb slot left empty at each end along the stacking axis; see
        /// PaintStopLight.
        /// </summary>
        private float propBulbSpacing = 3f;

        // only friend internal access
        internal BulbList propBulbList;
 
        /// <summary>
        /// Chooses how SetBulbActive lights bulbs.
        /// </summary>
        private StopLightMode propStopLightMode = StopLightMode.SingleBulb;

        // dervied classes will adjust this
        protected float bulbRectWidth;
        /// <summary>
        /// Size of one bulb slot, filled by CalculateLayout and read by PaintStopLight.
        /// </summary>
        protected float bulbRectHeight;
        protected Rectangle scaleRectInt;
        /// <summary>
        /// Device-local area within the margins; scaleRectInt holds its rounded copy.
        /// </summary>
        protected RectangleF marginRect;

        /// <summary>The area inside the device's margins that the bulbs share.</summary>
        protected void CalculateMarginRect()
        {
            // Width and height are clamped at zero when the margins exceed the size. For example,
            // size 100 by 200 with margins of 10 on every side gives (10, 10, 80, 180).
            marginRect = new RectangleF(MarginLeft, MarginTop,
                Math.Max(0, Size.Width - MarginLeft - MarginRight), Math.Max(0, Size.Height - MarginTop - MarginBottom));
            scaleRectInt = Rectangle.Round(marginRect);
        }

        /// <summary>Each bulb gets an equal slot along the stop light (down it when vertical).</summary>
        protected void CalculateLayout()
        {
            // Kept at 1 or more so an empty bulb list divides safely and gets one full slot. A
            // 180-high vertical area with 3 bulbs gives 60-high slots.
            int numBulbs = Math.Max(1, BulbList.Count);
            if (IsVertical)
            {
                bulbRectWidth = marginRect.Width;
                bulbRectHeight = marginRect.Height / numBulbs;
            }
            else
            {
                bulbRectWidth = marginRect.Width / numBulbs;
                bulbRectHeight = marginRect.Height;
            }
        }

        /// <summary>With AutoSize the bulbs follow the device's current size.</summary>
        protected void AutoReSize()
        {
            CalculateMarginRect();
            CalculateLayout();
        }
        
        [NotifyParentProperty(true),
        Category("Layout"),
        Description("Determines whether the stoplight device is vertical or horizontal."),
        DefaultValue(true)] 

        public bool IsVertical
        {
            get { return propIsVertical; }
            // Every setter here calls FireChangedEvent, even when the value does not change.
            set { propIsVertical = value; FireChangedEvent(); }
        }

        [Description("Determines whether the bulb order is reversed."),
        Category("Layout"),
        NotifyParentProperty(true),
        DefaultValue(false)]
        public bool ReverseBulbOrder
        {
            get { return propReverseBulbOrder; }
            set { propReverseBulbOrder = value; FireChangedEvent();}
        }        

        [NotifyParentProperty(true),
        Category("Layout"),
        Description("Sets and gets the percent of space above and below the bulb."),
        DefaultValue((float) 3.0)]
        public float BulbSpacing
        {
            get { return propBulbSpacing; }
            set { propBulbSpacing = value; FireChangedEvent(); }
        }
        
        [Description("Press the button to pop up the Bulb list dialog."), 
        Category("Data"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Browsable(true),
        Editor(typeof(BulbListEditor), typeof(System.Drawing.Design.UITypeEditor))] 
        public BulbList BulbList
        {
            // Get-only. Content serialization makes the designer write the bulbs themselves
            // instead of assigning a new list.
            get { return propBulbList; }
        }

        [Category("Data"),
        Description("Gets and sets the StopLightMode."),
        NotifyParentProperty(true),
        DefaultValue(StopLightMode.SingleBulb),
        Browsable(true)]
        public StopLightMode StopLightMode
        {
            get {return propStopLightMode;}
            set {propStopLightMode = value; FireChangedEvent();}
        }

        //----------------------------------------------
        // GC needs to know about this function so it will 
        // remove references to this object. This function removes the 
        // event handler we have in our list when this object is deconstructed.
        //----------------------------------------------
        ~StopLight()
        {
            // Unhooks PropertyChangedHandlerProxy from each bulb; a newly built delegate compares
            // equal to the subscribed one when target and method match.
            foreach(Bulb bulb in BulbList)
            {
                bulb.PropertyChangedEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler (this.PropertyChangedHandlerProxy);
            }
        }
        public StopLight() : base("StopLight")
        {
        	CommonConstructor();
        }

        public StopLight(string deviceName) : base(deviceName)
        {
        	CommonConstructor();
        }

        private void CommonConstructor()
        {
            //----------------------------------------------
            // set the device back point to this object for future use
            // use of Bulbs
            //----------------------------------------------
            propBulbList.SetDeviceBackPointer(this);
        }

        public override DeviceType GetDeviceType()
        {
            return DeviceType.StopLight;
        }

        public override double  GetScaleValue(PointF devicePoint)
        {
            return 0.0;
        }
        /// <summary>
        /// Turns on the indicated bulb.
        /// </summary>
        /// <param name="bulb"></param>
        public void SetBulbActive(Bulb bulb)
        {            
            // Searches by reference. When the bulb is not in the list, the loop ends with hit
            // equal to Count, which the int overload ignores, so a foreign or null bulb changes
            // nothing.
            int hit = 0;
            for(hit = 0; hit < this.BulbList.Count; hit++)
            {
                if((Bulb)this.BulbList[hit] == bulb)
                {
                    break;
                }
            }
            SetBulbActive(hit);
        }
        // turns on the bulb with name bulbname
        public void SetBulbActive(string bulbName)
        {
            // The name match is ordinal and case-sensitive, and the first matching bulb wins. An
            // unknown name leaves hit at Count and changes nothing.
            int hit = 0;
            for(hit = 0; hit < this.BulbList.Count; hit++)
            {
                if(((Bulb)this.BulbList[hit]).BulbName == bulbName)
                {
                    break;
                }
            }
            SetBulbActive(hit);
        
        }
        /// <summary>
        /// This routine sets the Bulb at the specified index in
        /// the list active.
        /// if the bulbIndex is -1, then all bulbs are marked inactive;
        /// if it is out of bounds, nothing changes.
        /// </summary>
        /// <param name="bulbIndex"></param>
        // turns on the bulb at bulbIndex index
        public void SetBulbActive(int bulbIndex)
        {
            // have an empty list - turn off.
            if(-1 == bulbIndex)
            {
                // -1 turns every bulb off whatever the StopLightMode.
                foreach(Bulb bulb in BulbList)
                {
                     bulb.IsActive = false;

                }
                return;
            }
            
            // cannot be out of bounds.
            if(bulbIndex >= BulbList.Count)
            {
                return;
            }
            
            // Indexes below -1 pass the checks above. In LED and SingleBulb mode no position
            // matches them, so every bulb goes off, while in MultiBulb mode the list indexer
            // throws.
            switch (StopLightMode)
            {
                case StopLightMode.LED:
                    ProcessLEDMode(bulbIndex);
                    break;
                case StopLightMode.SingleBulb:
                    ProcessSingleMode(bulbIndex);
                    break;
                // MultiBulb only switches bulbs on; bulbs lit earlier stay lit until a call with
                // -1 clears them.
                case StopLightMode.MultiBulb:
                    ((Bulb)BulbList[bulbIndex]).IsActive = true; // Just light the one for the specified value
                    break;
                default:
                    break;
            }
        }
        // comment on the ProcessX functions is the same.
        private void ProcessLEDMode(int bulbIndex)
        {
            // LED mode lights a bar from the first bulb up to bulbIndex: with 5 bulbs and index 2,
            // bulbs 0 to 2 go on and bulbs 3 and 4 go off.
            for(int i = 0; i < this.BulbList.Count; i++)
            {
                if(i <= bulbIndex)                    
                {
                    // on
                    ((Bulb)this.BulbList[i]).IsActive = true;
                }
                else
                {
                    //off
                    ((Bulb)this.BulbList[i]).IsActive = false;
                }
            }
        }
        private void ProcessSingleMode(int bulbIndex)
        {
            // SingleBulb mode leaves exactly one bulb on: index 2 of 5 lights bulb 2 and turns the
            // other four off.
            for(int i = 0; i < this.BulbList.Count; i++)
            {
                if(i == bulbIndex)                    
                {
                    // on
                    ((Bulb)this.BulbList[i]).IsActive = true;
                }
                else
                {
                    //turn off
                    ((Bulb)this.BulbList[i]).IsActive = false;
                }
            }
        }
        //----------------------------------------------
        // Paint the StopLight Device.  
        //----------------------------------------------
        protected override void PaintDevice(PaintEventArgs e)
        {
            try
            {
                // Slots are recomputed on every paint, so changes to size, margins or bulb count
                // take effect without other bookkeeping. Any exception, here or while painting, is
                // swallowed, and the device is left partly drawn.
                CalculateMarginRect();
                CalculateLayout();

                // paint the gauge
                if(AutoSize)
                    AutoReSize();

                PaintStopLight(e);
            }
            catch (Exception) 
            {
                // mute - we do not need this exceptions getting thrown
            }              
        }
        /// <summary>
        /// Paints the current device to the Graphics object e.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void PaintStopLight(PaintEventArgs e)
        {
            try
            {
                int numBulbs = BulbList.Count;
                for(int i = 0; i < numBulbs; i++)
                {
                    float left = 0;
                    float top = 0;
                    float width = 0;
                    float height = 0;

                    // Spacing is a percentage of the slot, applied at both ends along the stacking
                    // axis only. A 60-high slot with BulbSpacing 3 leaves 1.8 above and 1.8 below,
                    // giving a 56.4-high bulb.
                    float topSpace = bulbRectHeight * (BulbSpacing/100);
                    float leftSpace = bulbRectWidth * (BulbSpacing/100);

                    if(this.IsVertical == true)
                    {  // if vertical, bulb is horizonal
                        left = marginRect.X;
                        // Slot i starts i slot heights below the margin top: with marginRect.Y 10,
                        // 60-high slots and 1.8 spacing, slot 1 starts at 10 + 60 + 1.8 = 71.8.
                        top = marginRect.Y + (i * bulbRectHeight) + topSpace;
                    
                        width = bulbRectWidth;
                        height = bulbRectHeight - (2 * topSpace);
                    }
                    else
                    {   // if horizonal, bulb is vertical
                        left = marginRect.X + (i * bulbRectWidth) + leftSpace;
                        top = marginRect.Y;
                    
                        width = bulbRectWidth - (2 * leftSpace);
                        height = bulbRectHeight;
                    }

                    // The rectangle depends only on the slot index. With ReverseBulbOrder, slot i
                    // draws bulb numBulbs-1-i instead of bulb i, so the first bulb ends up in the
                    // last slot.
                    RectangleF bulbRect = new RectangleF(left, top, width, height);

                    //paint the bulb
                    if(ReverseBulbOrder == true)
                    {
                        // Draw the Bulb in reverse order - from bottom to the top.
                        Bulb bulb = (Bulb)BulbList[numBulbs - i - 1];
                        bulb.PaintBulb(e, bulbRect);      
                    }
                    else
                    {
                        // Draw the Bulb in order - from the top to the bottom.
                        Bulb bulb = (Bulb)BulbList[i];                
                        bulb.PaintBulb(e, bulbRect);                
                    }
                }
            }
            catch (Exception) 
            {
                // mute - we do not need this exceptions getting thrown
            }              
        }

        protected override bool IsPointInSubObject(Point p, WidgetMouseEventArgs widgetArgs)
        {
            bool returnVal = false;

            // Returns true at the first bulb that reports the point, checking from last to first;
            // an empty bulb list gives false.
            int numBulbs = BulbList.Count;

            // go through in reverse order - as shadows are sticking out.
            for(int i = numBulbs - 1; i >= 0; i--)
            {
                Bulb bulb = (Bulb)this.BulbList[i];
                if (bulb.IsPointInBulb(p, widgetArgs)) 
                {
                    returnVal = true;
                    break;
                }
            }

            return returnVal;
        }
        //----------------------------------------------
        // writes the stoplight object's properties
        //----------------------------------------------
        protected override void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element)
        {
            try
            {
                // Base properties are written first. Each StopLight value is then skipped when
                // IgnoreDefaultValue says it may be left out, and the element names match those
                // that ReadDeviceFromXmlNode looks for.
                base.WriteDeviceToXmlNode(doc, flags, element);
                if(!XmlHelper.IgnoreDefaultValue(flags, this, "IsVertical"))
                    XmlHelper.WriteElementString(doc, element, "isVertical",IsVertical.ToString());

                if(!XmlHelper.IgnoreDefaultValue(flags, this, "ReverseBulbOrder"))
                    XmlHelper.WriteElementString(doc, element, "reverseBulbOrder",ReverseBulbOrder.ToString());

                if(!XmlHelper.IgnoreDefaultValue(flags, this, "BulbSpacing"))
                    XmlHelper.WriteElementString(doc, element, "bulbSpacing", BulbSpacing.ToString());

                if(!XmlHelper.IgnoreDefaultValue(flags, this, "StopLightMode"))
                    XmlHelper.WriteElementString(doc, element, "stopLightMode", StopLightMode.ToString());

                // The bulb list element is added only when WriteProperties returns a node.
                XmlElement node = this.BulbList.WriteProperties(doc, flags, "bulbList");
                if(node != null)
                    element.AppendChild(node);

            }
            catch (Exception) 
            {
                // mute - we do not need this exceptions getting thrown
            }              
        }
        protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
        {
            // Each element is optional, and an absent one keeps the current value. Values go
            // through the setters, so each one read fires a changed event. An exception ends the
            // remaining reads, so a bulb list that fails to read also leaves stopLightMode unread.
            try
            {
                base.ReadDeviceFromXmlNode(node, flags);
                if(XmlHelper.DoesElementExist(node, "isVertical"))
                {
                    IsVertical = XmlHelper.ReadElementBoolean(node, "isVertical");
                }
                if(XmlHelper.DoesElementExist(node, "reverseBulbOrder"))
                {
                    ReverseBulbOrder = XmlHelper.ReadElementBoolean(node, "reverseBulbOrder");
                }
                if(XmlHelper.DoesElementExist(node, "bulbSpacing"))
                {
                    BulbSpacing = (float)XmlHelper.ReadElementSingle(node, "bulbSpacing");
                }
                if(XmlHelper.DoesElementExist(node, "bulbList"))
                {
                    BulbList.ReadProperties(XmlHelper.GetChildNode(node, "bulbList"), flags);
                }
                if(XmlHelper.DoesElementExist(node, "stopLightMode"))
                {
                    // Parsing ignores case, so "singlebulb" and "SingleBulb" both give SingleBulb.
                    StopLightMode = (StopLightMode)Enum.Parse(typeof(StopLightMode), 
                    XmlHelper.ReadElementString(node, "stopLightMode"), true);
                }
                
            }
            catch (Exception) 
            {
                // mute - we do not need this exceptions getting thrown
            }              
        }

        public override void WriteImageMapInfo(HtmlTextWriter output)
        {
            if(IsVisible)
            {
                // The bulbs write their entries first, offset by the device's Location, and the
                // base class then adds its own. An invisible stop light writes nothing.
                this.BulbList.WriteImageMapInfo(output, this.Location);

                // handle all the rest
                base.WriteImageMapInfo(output);
            }
        }
    }

    /// <summary>
    /// Lets property grids expand a StopLight and show it by its DeviceName, and lets the designer
    /// recreate it through the parameterless constructor.
    /// </summary>
    internal class StopLightConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
        {
            if (destinationType == typeof(StopLight)) 
            {
                return true;
            }
            if (destinationType == typeof(InstanceDescriptor)) 
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
        {
            if (sourceType == typeof(string)) 
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
        object value, Type destinationType) 
        {
            if ((destinationType == typeof(string)) && value is StopLight) 
            {
                StopLight StopLight = (StopLight)value;
                return StopLight.DeviceName;
            }
            if ((destinationType == typeof(InstanceDescriptor)) && value is StopLight) 
            {
                ConstructorInfo ctor = null;
                // isComplete is false, so the designer must still serialize the stop light's
                // properties after constructing it with no arguments.
                ctor = typeof(StopLight).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(ctor, new object[0], false);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
