/*
 * Makes a date and a time of day into one property object that the property grid expands into its
 * two parts. Each setter stores its value and then calls FireRecalcLayoutEvent. Two pairs of
 * persistence methods write and read a "date" and a "time" element: one pair uses a streaming
 * XmlTextWriter/XmlTextReader, the other uses an XmlDocument node. All four turn values into text
 * with ToString and back with Parse, and they swallow any exception. DateTimeExtConverter supplies
 * the expandable display, with an empty summary text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Design;
using System.Xml;

namespace SolvoTro.IxsaVex.Charting
{
	public class DateTimeExtConverter : ExpandableObjectConverter
        {

            /// <summary>
            /// Returning false for InstanceDescriptor keeps the base converter from answering that
            /// case.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Check to see if this type can be converted -- if it's
                // DateTimeExt, we can.
                //
                if (destinationType == typeof(DateTimeExt))
                    return true;

                // Additionally, check to see whether this type can be converted
                // to an InstanceDescriptor. 
                //
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return false;

                // Otherwise, call the base converter.
                //
                return base.CanConvertTo(context, destinationType);
            }


            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // We can convert from a String
                //
                if (sourceType == typeof(string))
                    return true;

                // Otherwise, call the base converter.
                //
                return base.CanConvertFrom(context, sourceType);
            }


            /// <summary>
            /// An empty string leaves the collapsed grid row blank, so the row shows only the
            /// expand glyph and the Date and Time sub-properties.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // Convert back to a string -- return an empty string
                if (destinationType == typeof(string) && value is DateTimeExt)
                    return "";

                // Otherwise, call the basic type converter!
                //
                return base.ConvertTo(context, culture, value, destinationType);
            }


            /// <summary>
            /// No parsing is done here; the base converter handles everything.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

        
        [TypeConverter(typeof(DateTimeExtConverter))]
        [Description("Expand to see Date and Time properties.")]
        [Browsable(true)]
	public class DateTimeExt : PropertyObject
	{
            #region Member Variables

            internal DateTime propDate;
            internal TimeSpan propTime;

            #endregion
            #region Persistence Methods

            /// <summary>
            /// Date is written before time, and SerializeFromElement reads them in that same order,
            /// because ReadElementString reads the elements in sequence. ToString and Parse both
            /// use the current culture, so a round trip depends on reading under the culture that
            /// wrote the values.
            /// </summary>
            protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
            {
                try
                {
                    writer.WriteElementString("date", Date.ToString());
                    writer.WriteElementString("time", Time.ToString());
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// If parsing the time fails, Date has already been assigned and keeps its new value,
            /// because the exception is swallowed.
            /// </summary>
            protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
            {
                try
                {
                    Date = DateTime.Parse(reader.ReadElementString("date"));
                    Time = TimeSpan.Parse(reader.ReadElementString("time"));
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Each element is written only when XmlHelper.IgnoreDefaultValue returns false for
            /// that property name under the given flags.
            /// </summary>
            protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
            {
                try
                {
                    if (!XmlHelper.IgnoreDefaultValue(flags, this, "Date"))
                        XmlHelper.WriteElementString(doc, element, "date", Date.ToString());
                    if (!XmlHelper.IgnoreDefaultValue(flags, this, "Time"))
                        XmlHelper.WriteElementString(doc, element, "time", Time.ToString());
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Each element is optional: a missing element leaves its property as it was, and the
            /// two checks are independent of each other.
            /// </summary>
            protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
            {
                try
                {
                    if (XmlHelper.DoesElementExist(node, "date"))
                        Date = DateTime.Parse(XmlHelper.ReadElementString(node, "date"));
                    if (XmlHelper.DoesElementExist(node, "time"))
                        Time = TimeSpan.Parse(XmlHelper.ReadElementString(node, "time"));
                }
                catch (Exception)
                {
                }
            }
            #endregion

            [Description("Specify a date, click button for pop up calender.")]
            [Browsable(true)]
            [NotifyParentProperty(true)]
            public DateTime Date
            {
                get { return propDate; }
                set
                {
                    propDate = value; 
                    // This fires even when the new value equals the old one.
                    FireRecalcLayoutEvent();
                }
            }
            /// <summary>
            /// A tick count of zero is the value ResetDate sets, so it is treated as the default:
            /// the date is not persisted and the grid does not show it in bold.
            /// </summary>
            public bool ShouldSerializeDate() 
            {   
                  if (propDate.Ticks == 0)
                      return false;
                  return true;
            }
            public void ResetDate() 
            {
                Date = new DateTime(0);
            }

            [Description("Specify a time.")]
            [Browsable(true)]
            [NotifyParentProperty(true)]
	    public TimeSpan Time 
            {
                get { return propTime; }
                set
                {
                    propTime = value; 
                    FireRecalcLayoutEvent();
                }
            }
            /// <summary>
            /// A zero TimeSpan counts as the default, matching what ResetTime sets.
            /// </summary>
            public bool ShouldSerializeTime() 
            {   
                if (propTime.Ticks == 0)
                    return false;
                return true;
            }
            public void ResetTime() 
            {
                // "00:00:00" parses to TimeSpan.Zero. Because the assignment goes through the
                // setter, a reset also fires the layout event.
                Time = TimeSpan.Parse("00:00:00");
            }
	}
}
