using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Misc.Attributes;

using Selmerix.Localization;
using System.Windows.Forms;
using System.Globalization;

using Misc.Intellispec;


namespace Misc.Enumerations
{
    /// <summary>
    /// A TypeConverter that deals consistently with enumerations that are maskable
    /// (unlike the MS EnumConverter).
    /// </summary>
    /// <remarks>
    /// The only way I could make the design-time editing of properties of 
    /// enumerated type consistently, for both standard enumerations and bit-mapped
    /// enumerations (i.e. integers beyond the legal range of single enumerated values), is 
    /// to double the effort by providing my own EnumInfo to keep track of the 
    /// VisibleValues, DisplayValues and DescriptionValues, and a custom IConverter
    /// to use it for the GetStandardValues().
    /// </remarks>
    public class MaskableEnumConverter : TypeConverter
    {
        /// <summary>
        /// Creates a new EnumConverter for the property's declared type on every call. This
        /// requires a context with a PropertyDescriptor; a null context throws
        /// NullReferenceException.
        /// </summary>
        private static EnumConverter cv(ITypeDescriptorContext ctx)
        {
            // The EnumConverter does all the work except for a maskable enumeration...
            return new EnumConverter(ctx.PropertyDescriptor.PropertyType);
        }

        /// <summary>
        /// Offers EnumInfo's visible values, not every member of the enum, as the designer's
        /// drop-down list.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            EnumInfo ei = EnumInfo.ForProperty(context.PropertyDescriptor, EnumInfo.CreationMode.ProcessAttributes);
            return new TypeConverter.StandardValuesCollection(ei._VisibleValues);
        }

        // All of these could be done by EnumConverter...
        #region Other boiler-plate code
        // As of now I can't come up with anything better than just passing through to an EnumConverter...
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return cv(context).CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return cv(context).ConvertFrom(context, culture, value);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return cv(context).CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return cv(context).ConvertTo(context, culture, value, destinationType);
        }
        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            return cv(context).CreateInstance(context, propertyValues);
        }
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return cv(context).GetCreateInstanceSupported(context);
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return cv(context).GetProperties(context, value, attributes);
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return cv(context).GetPropertiesSupported(context);
        }
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            return cv(context).IsValid(context, value);
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return cv(context).GetStandardValuesExclusive(context);
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return cv(context).GetStandardValuesSupported(context);
        }
        #endregion
    }

    #region EnumData<T>
    /// <summary>
    /// Wraps an enum value for list controls so that ToString shows the localized display name. A
    /// null Value displays as an empty string.
    /// </summary>
    [Serializable]
    public class EnumData
    {
        public readonly Enum Value;
        public EnumData(Enum value) { Value = value; ; }
        public override string ToString()
        {
            return (Value == null) ? "" : EnumGUITools.EnumGetItemDisplayName(Value);
        }
        public static implicit operator Enum(EnumData data)
        {
            // Lets a null wrapper convert to a null Enum instead of throwing.
            if (data == null)
                return null;
            return data.Value;
        }
    }

    [Serializable]
    public class EnumData<T> : EnumData where T : struct
    {
        /// <summary>
        /// The double cast is needed because T is constrained only to struct. A T that is not an
        /// enum throws InvalidCastException here.
        /// </summary>
        public EnumData(T value) : base((Enum)(object)value) { }
        /// <summary>
        /// A null wrapper throws NullReferenceException on this conversion.
        /// </summary>
        public static implicit operator T(EnumData<T> data) { return (T)(object)data.Value; }
        public static implicit operator EnumData<T>(T value) { return new EnumData<T>(value); }


    }
    #endregion

    public class EnumGUITools
    {
        #region Attribute Handling : Constructor, Getting Attributes
        public EnumGUITools()
        {
        } //EnumGUITools  

        public static string EnumGetDescription(System.Enum Value)
        {
            Selmerix.Localization.MsgS desc;
            desc = GetDescription(Value);
            return desc.ToTranslatedString();
        }

        public static MsgS GetDescription(System.Enum value)
        {
            MsgInfo mi = GetDescriptionInfo(value);
            return mi.CreateMsgS();
        }

        /// <summary>
        /// Returns null when the value lacks DescribedItemAttribute or the generator returns no
        /// description for it.
        /// </summary>
        public static IMsg GetProviderGeneratedDescriptionMsg(Enum value)
        {
            DescribedItemAttribute dia = EnumGetItemAttribute<DescribedItemAttribute>(value);
            if (dia != null)
            {
                IMsg msg = DescriptionGenerator._Instance.GetDescription(dia._WhichItemToDescribe);
                if (msg != null)
                    return msg;
            }
            return null;
        }


        // This method returns an object of underlying type MsgInfo because the enum might
        // contain the format info for either a LocalizedDescriptionAttribute or a DescriptionAttribute;
        // the caller might want the format for a Msg or the format for a MsgS...
        // When the enum isn't decorated we construct one with an empty format.
        public static MsgInfo GetDescriptionInfo(System.Enum value)
        {
            // A LocalizedDescriptionAttribute takes precedence over a plain DescriptionAttribute
            // when both are present.
            LocalizedDescriptionAttribute lda = EnumGetItemAttribute<LocalizedDescriptionAttribute>(value);
            if (lda != null)
                return lda._MsgInfo;

            DescriptionAttribute da = EnumGetItemAttribute<DescriptionAttribute>(value);
            if (da != null)
                return new MsgInfo(-1, -1, da.Description);

            return new MsgInfo(-1, -1, "");
        }

        public static MsgInfo GetNameInfo(System.Enum value)
        {
            EnumItemDisplayNameAttribute naiad = EnumGetItemAttribute<EnumItemDisplayNameAttribute>(value);
            if (naiad != null)
                return naiad._MsgInfo;

            // An undecorated value falls back to its enum name.
            return new MsgInfo(-1, -1, value.ToString());
        }


        /// <summary>
        /// A general implementation for retrieving custom attributes of an enum having potentially multiple attributes.
        /// </summary>
        /// <typeparam name="T">the type of attribute</typeparam>
        /// <param name="Value">the enum</param>
        /// <returns>array of attributes of not null, can be zero-length</returns>
        public static T[] EnumGetItemAttributes<T>(System.Enum Value)
        {
            object[] objs = EnumGetItemAttributes(Value, typeof(T));
            if (objs == null)
                return new T[0];
            T[] ts = new T[objs.Length];
            for (int i = 0; i < objs.Length; i++)
                ts[i] = (T)objs[i];

            return ts;
        }

        public static object[] EnumGetItemAttributes(System.Enum Value, Type tAttr)
        {
            // The member of that value that carries the attribute: a value with several names
            // prints as any of them under Mono (AREA_CAMERA for GrayscaleCamera). Combined flag
            // values and undefined numbers match no member and yield null, and callers then get
            // empty results. A null attribute type returns every attribute on the member.
            FieldInfo fInfo = System.Array.Find(Value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static),
                f_ => f_.GetValue(null).Equals(Value) && f_.IsDefined(tAttr ?? typeof(Attribute), false));
            if (fInfo == null)
                return null;
            if (tAttr == null)
                return fInfo.GetCustomAttributes(false);
            return fInfo.GetCustomAttributes(tAttr, false);
        }

        /// <summary>
        /// General-use implementation for retrieving custom attributes for an enum from decorated types.
        /// </summary>
        /// <typeparam name="T">type of attribute - good to use with classes</typeparam>
        /// <param name="Value">the enum</param>
        /// <returns>null if not found; first found attribute of type otherwise</returns>
        public static T EnumGetItemAttribute<T>(System.Enum Value) where T : class
        {
            // Returns the first matching attribute, or null; inherited attributes are not
            // searched.
            return (T)EnumGetItemAttribute(Value, typeof(T));
        }

        /// <summary>
        /// General-use implementation for retrieving custom attributes for an enum from decorated types.
        /// </summary>
        /// <param name="Value">the enum</param>
        /// <param name="tAttr">the type of attribute</param>
        /// <returns>null if not found; first found attribute of type otherwise</returns>
        public static object EnumGetItemAttribute(System.Enum Value, Type tAttr)
        {
            object[] objAttrs = EnumGetItemAttributes(Value, tAttr);
            if (objAttrs == null)
                return null;

            return objAttrs[0];
        }
        #endregion

        #region DisplayName : Getting Strings by Calling Routines

        /// <summary>
        /// Serve up an enum for display by the display name, 
        /// if it exists, or the name of the enum if it does not.
        /// </summary>
        /// <param name="Value">the enum to display</param>
        /// <returns>a string, guaranteed not null</returns>
        public static string EnumGetItemDisplayName(System.Enum Value)
        {
            // Why not just return value.ToString()?  Because this routine gets called by the 
            // designer to display choice combo boxes, and we need the option of having different local-
            // friendly names that are different from the searchable items in the UI...
            if (Misc.Diagnostics.RuntimeUtils.IsDesignTime())
                return Value.ToString(); // attribs not accessible, not even for (Only) containing class!


            MsgF fmt = GetDisplayName(Value);
            return fmt.ToTranslatedString();
        }

        public static MsgF GetDisplayName(System.Enum value)
        {
            MsgInfo mi = GetNameInfo(value);
            return mi.CreateMsgF();
        }

        /// <summary>
        /// Uses the display-name message if its info produces a MsgF or MsgS. Otherwise it tries
        /// the description, checking MsgS before MsgF. If neither matches, it falls back to the
        /// display name as a MsgF.
        /// </summary>
        public static LocalizableMsg GetDisplayNameOrDescription(System.Enum value)
        {
            MsgInfo miDn = GetNameInfo(value);
            Msg dn = miDn.CreateMsg();
            if (dn is MsgF)
                return miDn.CreateMsgF();
            if (dn is MsgS)
                return miDn.CreateMsgS();

            MsgInfo miDescr = GetDescriptionInfo(value);
            Msg descr = miDescr.CreateMsg();
            if (descr is MsgS)
                return miDescr.CreateMsgS();
            if (descr is MsgF)
                return miDescr.CreateMsgF();

            return miDn.CreateMsgF();
        }


        #endregion

        #region Dictionary and List Helper methods
        public static IList<MsgF> GetDisplayNames<T>()
        {
            List<MsgF> alist = new List<MsgF>();
            // Items follow Enum.GetValues order, sorted by unsigned value, and a value with two
            // names appears twice.
            foreach (Enum en in Enum.GetValues(typeof(T)))
            {
                alist.Add(GetDisplayName(en));
            }
            return alist;
        }
        
        public static Dictionary<Enum, MsgF> GetDisplayNamesDictionary<T>()
        {
            return GetDisplayNamesDictionary(typeof(T));
        }
        
        public static Dictionary<Enum, MsgF> GetDisplayNamesDictionary(Type enumType)
        {
            Dictionary<Enum, MsgF> newVal = new Dictionary<Enum, MsgF>();

            foreach (Enum en in Enum.GetValues(enumType))
            {
                // Enum.GetValues returns one entry per name, so an enum with two names for the
                // same value makes Add throw ArgumentException.
                newVal.Add(en, GetDisplayName(en));
            }

            return newVal;
        }

        public static List<KeyValuePair<Enum, string>> GetList(Type enumType)
        {
            List<KeyValuePair<Enum, string>> newVal = new List<KeyValuePair<Enum, string>>();

            string descr;
            foreach (System.Enum en in System.Enum.GetValues(enumType))
            {
                // Undecorated values get an empty description.
                descr = EnumGetDescription(en);
                KeyValuePair<Enum, string> kv = new KeyValuePair<Enum, string>(en, descr);
                newVal.Add(kv);
            }

            return newVal;
        }
        #endregion

        #region ImplementState, IsDisplayable

        /// <summary>
        /// IsDisplayable works with the Misc.Intellispec.NLnnnn attributes
        /// to decide whether an enum value is a value that is currently valid
        /// for display or selection.
        /// </summary>
        /// <returns>true if this is displayable or selectable in this release.</returns>
        /// <typeparam name="T">The enum type.</typeparam>
        public static bool IsDisplayable<T>(T enumItem) where T : struct
        {
            // An item is displayable only if every present attribute allows it; absent attributes
            // impose nothing. A value with no named field passes all checks. The version window is
            // inclusive: for example, NotImplementedUntil 5 and NotUsedAfter 7 show the item in
            // versions 5 through 7.
            bool displayable = true;
            BrowsableAttribute ba = null;
            NotImplementedUntilVersion niv = null;
            NotUsedAfterVersionAttribute nua = null;
            NotDisplayedAsUserSelectableAttribute ndas = null;
            EnabledViaEnvironmentAttribute eva = null;
            FieldInfo fInfo = typeof(T).GetField(enumItem.ToString());
            if (fInfo != null)
            {
                object[] objAttrs = fInfo.GetCustomAttributes(false);

                for (int i = 0; i < objAttrs.Length; i++)
                {
                    // If an attribute type appears more than once, the last one read wins.
                    Attribute a = objAttrs[i] as Attribute;
                    if (a is BrowsableAttribute)
                        ba = (BrowsableAttribute)a;
                    else if (a is NotImplementedUntilVersion)
                        niv = (NotImplementedUntilVersion)objAttrs[i];
                    else if (a is NotUsedAfterVersionAttribute)
                        nua = (NotUsedAfterVersionAttribute)objAttrs[i];
                    else if (a is NotDisplayedAsUserSelectableAttribute)
                        ndas = (NotDisplayedAsUserSelectableAttribute)objAttrs[i];
                    else if (a is EnabledViaEnvironmentAttribute)
                        eva = (EnabledViaEnvironmentAttribute)objAttrs[i];
                }
            }
            displayable &= (ba == null || ba.Browsable);
            displayable &= (niv == null || SeriesVersion.Version >= (niv.Version));
            displayable &= (nua == null || SeriesVersion.Version <= (nua.Version));
            // The mere presence of this attribute hides the item.
            displayable &= (ndas == null);
            displayable &= (eva == null || eva.Enabled);

            return displayable;
        }

        /// <summary>
        /// GetImplementedState works with the Misc.Intellispec.NLnnnn attributes
        /// to decide whether an enum value is implemented (i.e. it returns implemented)
        /// or not.
        /// </summary>
        /// <returns>the implementation state of the item.</returns>
        /// <param name="enumItem">the enumeration value of interest - an item in ebCategories, for example</param>
        /// <typeparam name="T">the generic enum type of the enumItem</typeparam>
        public static ImplementedState GetImplementedState<T>(T enumItem)
        {
            // Unlike IsDisplayable, T is unconstrained here, and a value with no named field
            // reports Implemented.
            NotImplementedAttribute nia = null;
            NotImplementedUntilVersion niv = null;
            FieldInfo fInfo = typeof(T).GetField(enumItem.ToString());
            
            if (fInfo != null)
            {
                object[] objAttrs = fInfo.GetCustomAttributes(false);
                for (int i = 0; i < objAttrs.Length; i++)
                {
                    Attribute a = objAttrs[i] as Attribute;
                    if (a is NotImplementedAttribute)
                        nia = (NotImplementedAttribute)a;
                    else if (a is NotImplementedUntilVersion)
                        niv = (NotImplementedUntilVersion)objAttrs[i];
                }
            }

            ImplementedState ist = ImplementedState.Implemented;
            if (nia != null)
                ist = ImplementedState.NotImplemented;
            // Checked after NotImplemented, so a version attribute that reports
            // not-implemented-this-version overrides the plain NotImplemented state.
            if (niv != null && niv.NotImplementedThisVersion)
                ist = ImplementedState.NotImplementedNoEnvironmentOverride;

            return ist;
        }
        #endregion

        /// <summary>
        /// ListDisplayableItems takes the values of the enum, and removes all those
        /// that are not displayable (or selectable).
        /// </summary>
        /// <returns>the reduced List.</returns>
        /// <typeparam name="T">the enum type</typeparam>
        public static List<T> ListDisplayableItems<T>() where T : struct
        {
            List<T> alist = new List<T>();
            // Keeps Enum.GetValues order and drops each value that IsDisplayable rejects.
            foreach (T en in Enum.GetValues(typeof(T)))
            {
                if (IsDisplayable<T>(en))
                    alist.Add(en);
            }
            
            return alist;
        }
    }

    /// <summary>An enum value's display name, called on the value.</summary>
    public static class EnumDisplayNames
    {
        public static MsgF GetDisplayName(this System.Enum value)
        {
            return EnumGUITools.GetDisplayName(value);
        }

        public static ImplementedState GetImplementedState<T>(this T value) where T : struct, System.Enum
        {
            return EnumGUITools.GetImplementedState(value);
        }
    }
}
