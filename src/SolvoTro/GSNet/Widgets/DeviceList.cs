/*
 * Keeps a widget's devices in an ArrayList and, once the owning widget is known, routes each
 * device's property changes to that widget. Add and SetDeviceAt subscribe the widget's
 * PropertyChangedHandler and raise DeviceAddEvent, while Remove and RemoveDevice take the
 * subscription off again. Layout runs in two passes: GenerateDeviceLayoutData gathers one Layout
 * per device, and DeviceLayout later hands each entry back to its device. The list writes its
 * devices to "device" XML children and reads them back. DeviceListEditor rebuilds the list from
 * the designer's item array; it caches the widget in GetItems, and CreateInstance uses that widget
 * to size new devices.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Xml;
using SolvoTro.GSNet.Charting;
using System.Web.UI;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Widgets;

namespace SolvoTro.GSNet.Widgets
{
   [
   CLSCompliant(true)
   ]
   public class DeviceList : ArrayList
   {
      /// <summary>
      /// Owning widget. While this is null, devices are stored without event wiring and without
      /// DeviceAddEvent. It is set by the owner constructor or SetWidgetBackPointer, and
      /// DeviceListEditor.GetItems reads it.
      /// </summary>
      internal Widget widget = null;

      /// <summary>
      /// Lets the widget attach itself to a list built without an owner; devices already in the
      /// list are not rewired by this call.
      /// </summary>
      internal void SetWidgetBackPointer(Widget w)
      {
         widget = w;
      }

      public DeviceList() : base()
      {
      }

      /// <summary>The devices of a widget; each device added is wired to it.</summary>
      public DeviceList(Widget owner) : base()
      {
         widget = owner;
      }

      /// <summary>
      /// Copies the collection's items without wiring any of them, since no widget is set yet.
      /// </summary>
      public DeviceList(ICollection c)
                : base (c)
      {
      }

      /// <summary>
      /// With a widget set, DeviceAddEvent fires before the base add, so its handlers still see a
      /// Count without the new device. Because of the cast, a non-DeviceBase value throws
      /// InvalidCastException before anything is stored. The return value is the index from
      /// ArrayList.Add.
      /// </summary>
      public override int Add(object value)
      {	
         if(widget != null)
         {
            ((DeviceBase)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler (widget.PropertyChangedHandler);	
            FireDeviceAddEvent((DeviceBase)value);
         }

         return base.Add(value);
      }
      
      public override void  Remove(object value)
      {
         if(value == null)
            return;

         // Unsubscribing with a freshly built delegate works because delegates compare equal when
         // their target and method match.
         if(widget != null)
         {
            ((DeviceBase) value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler (widget.PropertyChangedHandler);	
         }
         // ArrayList.Remove takes out only the first equal item and does nothing if the value is
         // absent.
         base.Remove(value);
      }

      #region add/remove/get/set device methods

      /// <summary>
      /// Replaces the device at index, moves the widget subscription from the old device to the new
      /// one and fires DeviceAddEvent; the old device raises no removal event. An index outside
      /// 0..Count-1 appends instead and returns the new position: with 3 devices and index 7, the
      /// device lands at 3 and 3 is returned.
      /// </summary>
      public int SetDeviceAt(int index, DeviceBase device)
      {
         int returnVal = index;
         DeviceBase dev = GetDevice(index);
         if(dev != null)
         {
            dev.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler (widget.PropertyChangedHandler);	
            base[index] = device; //overwrite 
            device.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler (widget.PropertyChangedHandler);	
            FireDeviceAddEvent(device);
         }
         else
         {
            // just append to the end.
            returnVal = Add(device);
         }
         return returnVal;
      }

      /// <summary>
      /// Returns null instead of throwing for a negative index or one at or past Count; SetDeviceAt
      /// and RemoveDevice rely on this to detect a missing slot.
      /// </summary>
      public DeviceBase GetDevice(int index)
      {
          if(index >= 0 && index < this.Count)
          {
              return (DeviceBase)base[index];
          }
          return null;
      }

      /// <summary>
      /// Linear search that returns the first device whose DeviceName matches by ordinal,
      /// case-sensitive string equality, or null when none matches.
      /// </summary>
      public DeviceBase GetDevice(string name)
      {
          DeviceBase device = null;
          foreach(DeviceBase dev in this)
          {
              if(dev.DeviceName == name)
              {
                  device = dev;
                  break;
              }
          }
          return device;
      }
     

      /// <summary>
      /// Out-of-range indexes do nothing. The handler is taken off here because this class does not
      /// override RemoveAt.
      /// </summary>
      public void RemoveDevice(int index)
      {

         DeviceBase dev = GetDevice(index);
         if(dev != null)
         {
            dev.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler (widget.PropertyChangedHandler);
            this.RemoveAt(index);
         }
      }
      #endregion

      // This method generates the Layout for the Widget, which 
      // consists of a LayoutData objec containing a ArrayList of
      // Layout objects.
      internal LayoutData GenerateDeviceLayoutData(Size parentSize)
      {
         LayoutData layoutData = new LayoutData();
         // An exception from any device ends the loop, but the layouts gathered so far are still
         // returned, so layoutData can hold fewer entries than there are devices.
         try
         {
            // Loop thorugh all widgets in the list and call their 
            // composite class 
            for(int i = 0; i < this.Count ; i++)
            {
                DeviceBase device = (DeviceBase)this[i];
                Layout deviceLayout = device.GenerateDeviceLayout(parentSize);
               layoutData.Add(deviceLayout);
            }
         }
         catch (Exception) 
         {
            // mute - we do not need this exceptions getting thrown
         }
         return layoutData;
         
      }
      // usually callled by the parentObject (Widget or Gauge)
      // which has already aggregated its layout.
      internal void DeviceLayout(LayoutData layoutData, int numToSkip, Size parentSize)
      {
         // A zero or negative parent width or height skips layout entirely.
         if(parentSize.Width > 0 && parentSize.Height > 0 )
         {
            // for each layout object in layoutData's list
            for(int i = 0; i < layoutData.Count ; i++)
            {
                // Entry i of layoutData belongs to device i+numToSkip, so the first numToSkip
                // devices are left out. layoutData.Count plus numToSkip must not exceed Count, or
                // the indexer throws, and nothing here catches it. Each device receives the whole
                // layoutData together with its own entry index.
                DeviceBase device = (DeviceBase)this[i+numToSkip];
                device.DeviceLayout(layoutData, i, parentSize);
            }
            
         }
      }
      /// <summary>
      /// Returns null both when devices are ignored and when no device produced a node, so callers
      /// append the result only if it is non-null. An exception keeps the children already
      /// appended.
      /// </summary>
      public XmlElement WriteProperties(XmlDocument doc, TemplateWidgetFlags flags, string nodeName)
      {
         if(flags.IgnoreDevices)
            return null;

         XmlElement returnVal = doc.CreateElement(nodeName);
         try
         {
            foreach(DeviceBase device in this)
            {
               XmlElement node = device.WriteProperties(doc, flags, "device");
               if(node != null)
                  returnVal.AppendChild(node);
            }
         }
         catch (Exception) 
         {
            // mute - we do not need this exceptions getting thrown
         }
         if(!returnVal.HasChildNodes)
            returnVal = null;

         return returnVal;
      }
      /// <summary>
      /// Appends devices to whatever the list already holds and does not clear it first.
      /// SelectNodes("device") matches only direct children of node. Devices that
      /// CreateDeviceFromXML cannot build are skipped, and any exception stops reading at that
      /// element. Through Add, each device is wired to the widget when one is set.
      /// </summary>
      public void ReadProperties(XmlNode node, TemplateWidgetFlags flags)
      {
         if(flags.IgnoreDevices)
            return;
         try
         {
            XmlNodeList xmlNodeList = node.SelectNodes("device");
            if(xmlNodeList.Count == 0)
               return;

            for(int i = 0; i < xmlNodeList.Count; i++)
            {
               DeviceBase device = DeviceBase.CreateDeviceFromXML(xmlNodeList[i], flags); //construct device from type info
               if(device != null)
               Add(device);
            }

         }
         catch (Exception) 
         {
            // mute - we do not need this exceptions getting thrown
         }
      }
      public void WriteImageMapInfo(HtmlTextWriter output)
      {
         try 
         {
            // Walks from the last device to the first, so the last device's entries come first in
            // the output; in an HTML image map the first matching area takes the click. Invisible
            // devices write nothing.
            for(int i = this.Count -1; i >= 0; i--)
            {    
               DeviceBase dev = GetDevice(i);
               if(dev.IsVisible)
               {
                  dev.WriteImageMapInfo(output);      
               }
            }
         }
         catch (Exception)
         {
            // mute - we do not need this exceptions getting thrown
         }
      }

      /// <summary>
      /// Raised only from Add and SetDeviceAt, and from Add only when a widget is set.
      /// </summary>
      protected void FireDeviceAddEvent(DeviceBase device)
      {
         if(this.DeviceAddEvent != null)
         {
            DeviceAddEventArgs e = new DeviceAddEventArgs(device);
            this.DeviceAddEvent(this, e);
         }
      }
      internal delegate void DeviceAddEventHandler(object sender, DeviceAddEventArgs e);
      [Browsable(false)]
      internal event DeviceAddEventHandler DeviceAddEvent;                        
  }
   /// <summary>
   /// classes needed by the DeviceAddEventHandler
   /// </summary>
   public class DeviceAddEventArgs : EventArgs
   {
      public DeviceBase Device
      {
         get{return propDevice;}
         set{propDevice = value;}
      }
      private DeviceBase propDevice = null;
      public DeviceAddEventArgs() : base()
      {
      }

      public DeviceAddEventArgs(DeviceBase device)
      {
          propDevice = device;
      }
   }

   #region class DeviceListEditor
   /// <summary>
   /// Design-time collection editor whose new items can be one of five device types, sized from the
   /// widget that GetItems caches.
   /// </summary>
   public class DeviceListEditor : CollectionEditor
   {
      #region data fields
      private Type[] types;
      /// <summary>
      /// Set by GetItems. CreateInstance sizes new devices only when this is non-null, so sizing
      /// depends on GetItems having run first.
      /// </summary>
      private Widget widget = null;

      #endregion
      public DeviceListEditor(Type type)
          : base(type)
      {
         types = new Type[] { typeof(Gauge), typeof(Meter), typeof(Slider), typeof(StopLight), typeof(Thermometer)};
      }

      protected override Type[] CreateNewItemTypes()
      {
         return types;
      }

      protected override Type CreateCollectionItemType()
      {
        return typeof(Gauge);
      }
      /// <summary>
      /// Instantiates an instance of the specified type
      /// </summary>
      /// <param name="itemType"></param>
      /// <returns></returns>
      protected override object CreateInstance(Type itemType)
      {
         // Any type other than the five listed leaves this null, and null is returned.
         DeviceBase item = null; 

         if(itemType == typeof(Gauge))
         {
            item = new Gauge();
         }
         else if(itemType == typeof(Slider))
         {
            item = new Slider();
         }
         else if(itemType == typeof(Thermometer))
         {
            item = new Thermometer();
         }
         else if(itemType == typeof(Meter))
         {
            item = new Meter();
         }
         else if(itemType == typeof(StopLight))
         {
            item = new StopLight();                       
         }

         if(item != null)
         {
            item.Anchor = GSAnchorStyles.TopLeft;
            // New devices take half the widget's size by integer division: a 201 by 100 widget
            // gives 100 by 50.
            if (this.widget != null)
               item.Size = new Size(widget.Size.Width/2, widget.Size.Height/2);
         }

         return item;
      }
      /// <summary>
      /// Determines whether the current instance can be removed
      /// </summary>
      /// <param name="value"></param>
      /// <returns></returns>
      protected override bool CanRemoveInstance(object value)
      {
         return true;
      }
      protected override bool CanSelectMultipleInstances()
      {
         return false;
      }
      protected override object SetItems(object editValue, object[] value)
      {
         // A null edit value is returned unchanged.
         DeviceList list = (DeviceList)editValue;
         if(list != null)
         {
            // Remove takes each removed device's handler to the widget off.
            while(list.Count > 0)
               list.Remove(list[list.Count - 1]); //delete all items
            // Only items whose exact runtime type is one of the five are added; subclasses and
            // other types are dropped without notice.
            for(int i = 0; i < value.Length; i++)
            {
               if(typeof(Gauge) == value[i].GetType())
               {
                  Gauge g = (Gauge)value[i];
                  list.Add(g);
               }
               else if(typeof(Slider) == value[i].GetType())
               {
                  Slider s = (Slider)value[i];
                  list.Add(s);
               }
               else if(typeof(Thermometer) == value[i].GetType())
               {
                  Thermometer s = (Thermometer)value[i];
                  list.Add(s);
               }
               else if(typeof(Meter) == value[i].GetType())
               {
                  Meter s = (Meter)value[i];
                  list.Add(s);
               }
               else if(typeof(StopLight) == value[i].GetType())
               {
                  StopLight s = (StopLight)value[i];
                  list.Add(s);
               }
            }

            // Calls the widget handler directly with a null sender so the widget processes the
            // rebuilt list once.
            PropertyEventArgs p = new PropertyEventArgs();
            list.widget.PropertyChangedHandler(null, p); // Force process of this property

            // this signals the propertiesgrid that the user changed the list 
            // (editvalue object) so it can process the changed property list.
            this.Context.OnComponentChanged();
         }
         // The same list instance is returned, so the property keeps its reference and only the
         // contents change.
         return editValue;
      }
      protected override object[] GetItems(object editValue)
      {
         DeviceList list = (DeviceList)editValue;
         widget = list.widget; //cache it;
         // Hands the editor a copy of the items; edits reach the list only through SetItems.
         return ((ArrayList)editValue).ToArray();
      }

   }
   #endregion

}
