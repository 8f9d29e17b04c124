/*
 * Builds the value text shown for a numeric or interval row in a property grid. AttachProperty
 * must run before DisplayString is read. It records the row's id and, for an interval element,
 * swaps the displayed property for the whole interval node. It also captures the node's
 * special-handling mode and numeric type override. DisplayString then chooses scalar or range
 * text, formatting each number through GetScalarDisplayString, and reads the grid's trackbar state
 * to highlight the end being edited.
 */
using VisualHint.SmartPropertyGrid;
using Misc.GUI;

using System.Drawing;
using System.Windows.Forms;

using Selmerix.Localization;

using Misc.Reflection;
using Misc.Attributes.AttributeHandling;

using LimitsLib.Constraints;
using SmartPropertyGridExtendedLib.Interfaces;

namespace SmartPropertyGridExtendedLib.CustomLookAndFeels
{
    /// <summary>
    /// Draws a numeric or interval property as text, with localized fractions and optional
    /// hexadecimal integers.
    /// </summary>
    public class PropertyNumericSimpleLook : PropertyLook
    {
        PropertyGrid m_xpg;
        /// <summary>
        /// Starts as the constructor's property but is replaced by the interval node's property in
        /// AttachProperty when the row is an interval element.
        /// </summary>
        PropertyItem m_displayedProp;
        System.Type m_numericTypeOverride;
        /// <summary>
        /// Stays null for plain scalar rows, which makes DisplayString take the scalar path.
        /// </summary>
        IInterval m_intervalObject;
        LookAndFeel.Special m_lnfSpecial;
        int m_propertyID;

        public PropertyNumericSimpleLook(PropertyGrid xpg, PropertyItem displayedProp)
        {
            m_xpg = xpg;
            m_displayedProp = displayedProp;
        }

        /// <summary>
        /// Fractions use the selected language's separators and show one or two decimals, e.g. 2.5
        /// becomes "2.5" and 3 becomes "3.0". Integers with a Hexadecimal attribute use its width
        /// only when it is between 2 and 49.
        /// </summary>
        string GetScalarDisplayString(object oVal)
        {
            // When set, the override decides the branch instead of the runtime type, so a double
            // value with an int override is treated as an integer.
            System.Type type = m_numericTypeOverride != null ? m_numericTypeOverride : oVal.GetType();
            if (Misc.Math.NumberType.isNumericPrimitive(type))
            {
                if (Misc.Math.NumberType.isFractional(type))
                {
                    System.Globalization.NumberFormatInfo nfi = Selmerix.Localization.LanguageHelper.GetSelectedLanguage().NumberFormat;
                    // The pattern keeps at least one and at most two decimals, e.g. 0.5 gives
                    // "0.5" and 1.256 gives "1.26".
                    return string.Format(nfi, "{0:#0.0#}", oVal);
                }
                else
                {
                    Misc.Attributes.HexadecimalAttribute hexAttr =
                        AttributeFinder.findUnique<Misc.Attributes.HexadecimalAttribute>(m_displayedProp.Descriptor);
                    if(hexAttr != null){
                        // Width 8 yields the format string "x8", while Width 1 or 50 yields plain
                        // "x".
                        string fmt = hexAttr.Width > 1 && hexAttr.Width < 50 ? "x" + hexAttr.Width : "x";
                        return Selmerix.Localization.Msg.F(Str._0xR0.HexNumber,
                            (Literal)Misc.Text.Number.Format(oVal, fmt)).ToTranslatedString();
                    }
                }
            }
            // Non-numeric types, and integers without a Hexadecimal attribute, end up here.
            return oVal.ToString();
        }

        bool IsThisSelected()
        {
            // Selection is matched by id, so this stays false until AttachProperty has stored
            // m_propertyID and the grid has a selected property.
            return
                null != m_xpg.SelectedPropertyEnumerator
                && m_xpg.SelectedPropertyEnumerator.Property != null
                && m_xpg.SelectedPropertyEnumerator.Property.Id == m_propertyID;
        }

        string GetIntervalDisplayString()
        {
            string strVal0 = GetScalarDisplayString(m_intervalObject.Min_);
            string strVal1 = GetScalarDisplayString(m_intervalObject.Max_);

            return Selmerix.Localization.Msg.F(Str.R0_R1.WideRange, (Literal)strVal0, (Literal)strVal1).ToTranslatedString();
        }

        /// <summary>
        /// The highlight pattern shows which end of the interval the selected pin edits.
        /// </summary>
        string GetSelectedIntervalDisplayString()
        {
            string strVal0 = GetScalarDisplayString(m_intervalObject.Min_);
            string strVal1 = GetScalarDisplayString(m_intervalObject.Max_);
            // The pin comes from the grid's shared trackbar state, which follows whichever
            // property the grid selected last.
            TrackBarPin pin = m_xpg._TrackbarInfo._SelectedPin;
            if(pin == TrackBarPin.Left){
                return Selmerix.Localization.Msg.F(Str._R0_R1.LeftHighlightRange, (Literal)strVal0, (Literal)strVal1).ToTranslatedString();
            }
            else if(pin == TrackBarPin.Right){
                return Selmerix.Localization.Msg.F(Str.R0_R1_.RightHighlightRange, (Literal)strVal0, (Literal)strVal1).ToTranslatedString();
            }
           // Any other pin value gets the same text as an unselected row.
           return Selmerix.Localization.Msg.F(Str.R0_R1.WideRange, (Literal)strVal0, (Literal)strVal1).ToTranslatedString();
        }

        public override string DisplayString
        {
            get
            {
                object oVal = m_displayedProp.getValue();
                // Checks run in a fixed order: scalar rows, then a hidden second pin, then special
                // modes, and only then the selection highlight.
                if(m_intervalObject == null){
                    return GetScalarDisplayString(oVal);
                }
                var oPR = m_intervalObject as IOptionalPinRangeTrackbar;
                // With the second pin hidden, only the primary end is shown, as a scalar.
                if(oPR != null && oPR.IsSecondPinVisible == false){
                    oVal = oPR.PrimaryPin == TrackBarPin.Left ? m_intervalObject.Min_ : m_intervalObject.Max_;
                    return GetScalarDisplayString(oVal);
                }

                // HideIntervalMin shows only the upper end. Any other special mode throws.
                if(m_lnfSpecial != LookAndFeel.Special.None){
                    switch(m_lnfSpecial){
                    case LookAndFeel.Special.HideIntervalMin:
                    return GetScalarDisplayString(m_intervalObject.Max_);
                    case LookAndFeel.Special.None:
                    default:
                    throw new Misc.Exceptions.IllegalDefaultCase(m_lnfSpecial);
                    }
                }
                if(IsThisSelected()){
                    return GetSelectedIntervalDisplayString();
                }

                return GetIntervalDisplayString();
            }
        }
        
        public override void AttachProperty(PropertyEnumerator propEnum)
        {
            // The id is kept so that IsThisSelected can compare against the grid's selection
            // later.
            m_propertyID = propEnum.Property.Id;
            propEnum.Property.GetValueKeys();
            var tagObject = propEnum.Property.Tag;
            // A slave row keeps its tag info on its master property, so the master's tag is used
            // instead.
            XPG_SlaveTag slave = tagObject as XPG_SlaveTag;
            if(slave != null){
                tagObject = slave._MasterProperty.Tag;
            }
            // A TagInfo is required here, because pinfo is dereferenced below without a check.
            PropertyGrid.TagInfo pinfo = tagObject as PropertyGrid.TagInfo;
           
            // For an interval element, the displayed value comes from the whole interval node
            // instead of the element itself.
            PropertyTree.Node.IntervalElementInfo ei = pinfo.Node._IntervalElementInfo;
            if(ei != null){
                PropertyTree.Node intervalNode = ei._IntervalNode;
                m_displayedProp = intervalNode.Property;
                m_intervalObject = ei.IntervalObject;
            }
            
            // These settings come from the element's own node, even when m_displayedProp now
            // points at the interval node.
            m_lnfSpecial = pinfo.Node.UsedLookAndFeel.LookAndFeel.SpecialHandling;
            m_numericTypeOverride = pinfo.Node.NumericTypeOverride;
       }
       public override void OnDraw(Graphics g, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            base.OnDraw(g, valueRect, textColor, propEnum, drawAnotherString, multipleTexts, drawValueIn);
        }
        public override Rectangle GetDisplayStringRect(Graphics g, Rectangle valueRect, Point point)
        {
            // Only X moves and the size is kept. For example, a margin of 3 with valueRect at X 10
            // and width 100 gives X 13 and width 100, so the rectangle reaches 3 pixels past the
            // right edge.
            return new Rectangle(new Point(valueRect.X + m_xpg.GlobalTextMargin, valueRect.Y), valueRect.Size);
        }
    }
}
