/*
 * Builds, for one property item in the grid, a set of attributes to add to and remove from its
 * descriptor, chosen by the property's type, plus an LNF tag naming the kind of editor that
 * results. createLookAndFeel unwraps the type and checks whether the item is a min/max child of an
 * interval. It then dispatches to the bool, enum, range, number, button or default builder. The
 * range and number builders get bounds from isConstrained and getConstraint, and fall back to the
 * default builder when no lower bound is found. The enum builder also creates an EnumAppearance,
 * which resolves per-value button and list icons; applyApperance later pushes them onto the grid
 * row. showAttribute and attributeDescribesLookAndFeel let callers recognise and print the kinds
 * of attribute these builders produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Design;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;

using Misc;
using Misc.Collections;
using Misc.Collections.Generic;
using Misc.Exceptions;
using Misc.Reflection;
using Misc.Attributes;
using Misc.TypeManipulation;
using Misc.Math;
using Misc.Enumerations;

using Environment;

using LimitsLib.Constraints;


using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Interfaces;
using SmartPropertyGridExtendedLib.CustomLookAndFeels;


using Selmerix.Localization;
using IntellispecResources;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// Useful when a new look and feel is required for a property item, which is derived from a
    /// look and feel for its type.  
    /// </summary>
    public class LookAndFeel
    {
        /// <summary>
        /// The look and feel type.
        /// </summary>
        public enum LNF
        {
             /// <summary>
             /// Default is also the tag carried by createEmptyLookAndFeel and by the fallback that
             /// the range and number builders take when no lower bound is found.
             /// </summary>
             Default            // A look and feel created by the attributes on the property (not a custom look and feel).
            ,Button             // An IDisplayButton
            ,Bool               // A boolean property
            ,EnumCheckBox       // An enum property rendered with a checkbox
            ,EnumRadioButton    // An enum property rendered with a radio button and a text label.
                                // There is no closed list of possible enum values.
            ,EnumList           // An enum property rendered on as a list.
            
            ,RangeSliderFloat   // A range property of floating point values
            ,RangeSliderInt     // A range property of integer values

            ,SingleSliderFloat  // A single value property with floating point values
            ,SingleSliderInt    // A single value property with integer values

            ,RangeSliderFloatWithOptionaPin   // A range property of floating point values with optional pin
            ,RangeSliderIntWithOptionalPin    // A range property of integer values with optional pin

            ,ToleranceInterval    
        }

        /// <summary>
        /// A property may need special handling,  which requires the save and load procedure
        /// to do things other than the default.
        /// </summary>
        public enum Special
        {
             /// <summary>
             /// createLookAndFeel starts with None and switches to HideIntervalMin only when an
             /// IntervalAppearanceAttribute asking to hide the left pin is found above an interval
             /// child.
             /// </summary>
             None
            ,HideIntervalMin    // The interval is shown with only one pin,  the minimum pin is hidden.
        }

        /// <summary>
        /// Set once by the constructor; it records which builder in the Factory region produced
        /// this instance.
        /// </summary>
        private readonly LNF                m_lnf;
        /// <summary>
        /// The only field with a setter; createLookAndFeel writes it after the builder returns, so
        /// every builder leaves it at None.
        /// </summary>
        private          Special            m_special;


        /// <summary>
        /// Filled by copying the caller's list in the constructor; only the enum builder puts
        /// anything here, namely the original PropertyValueDisplayedAsAttribute that it replaces.
        /// </summary>
        private readonly List<Attribute>    removedAttrs_ = new List<Attribute>();
        /// <summary>
        /// Filled by copying the caller's list in the constructor; a null list leaves it empty, as
        /// in createEmptyLookAndFeel.
        /// </summary>
        private readonly List<Attribute>    addedAttrs_ = new List<Attribute>();
        /// <summary>
        /// For range look and feels this is the unwrapped type of the child item, not the type of
        /// the interval property whose item was passed in.
        /// </summary>
        private readonly Type               effectiveType;
        private readonly PropertyGrid.ContextKey  contextKey;
        /// <summary>
        /// Non-null only for enum look and feels; applyApperance does nothing when it is null.
        /// </summary>
        private readonly EnumAppearance     m_enumAppearance;
        /// <summary>
        /// Set only by the enum builder; every other path passes null.
        /// </summary>
        private readonly EnumInfo           m_enumInfo;



        #region Access


        /// <summary>
        /// Read-only after construction; the Factory builders choose it.
        /// </summary>
        public LNF                                               LookAndFeelType     { get { return m_lnf; } }
        /// <summary>
        /// Settable so that createLookAndFeel can attach the interval handling after the
        /// type-specific builder has run.
        /// </summary>
        public Special                                           SpecialHandling     { get { return m_special; } set { m_special = value; } }
        public Type                                              EffectiveType       { get { return effectiveType; } }
        public PropertyGrid.ContextKey                           ContextKey          { get { return contextKey; } }
        /// <summary>
        /// Returns the live list rather than a copy, so callers can still change its contents.
        /// </summary>
        public System.Collections.Generic.List<System.Attribute> RemovedAttrs        { get { return removedAttrs_; } }
        /// <summary>
        /// Returns the live list rather than a copy, so callers can still change its contents.
        /// </summary>
        public System.Collections.Generic.List<System.Attribute> AddedAttrs          { get { return addedAttrs_; } }


        /// <summary>
        /// Only valid when _LookAndFeelType is one of the enum look and feels.
        /// </summary>
        public EnumAppearance _EnumAppearance           { get { return m_enumAppearance; } }

        /// <summary>
        /// Null unless the enum builder created this instance.
        /// </summary>
        public EnumInfo _EnumInfo                       { get { return m_enumInfo; } }

        #endregion


        #region Construction



        /// <summary>
        /// Used by every builder except the enum one; it passes null for both enum members.
        /// </summary>
        private LookAndFeel(List<Attribute> addedAttrs, List<Attribute> removedAttrs, Type effectiveType, PropertyGrid.ContextKey contextKey, LNF lnf)
            : this(addedAttrs, removedAttrs, effectiveType, contextKey, null, null, lnf)
        {
        }

        /// <summary>
        /// The lists are copied with AddRange, so later changes to the caller's lists do not reach
        /// this instance. Null lists are accepted and leave the stored list empty.
        /// </summary>
        private LookAndFeel(List<Attribute> addedAttrs, List<Attribute> removedAttrs, Type effectiveType, PropertyGrid.ContextKey contextKey, EnumAppearance enumAppearance, EnumInfo enumInfo, LNF lnf)
        {
            this.contextKey = contextKey;
            this.effectiveType = effectiveType;

            if (addedAttrs != null)
                this.addedAttrs_.AddRange(addedAttrs);

            if (removedAttrs != null)
                this.removedAttrs_.AddRange(removedAttrs);

            m_enumAppearance = enumAppearance;
            m_enumInfo = enumInfo;

            m_lnf = lnf;
        }
        #endregion

        #region Factory



        /// <summary>
        /// Fills in checkbox look, checkbox feel and localized true/false display strings, each
        /// only when the descriptor does not already carry that kind of attribute. An attribute
        /// already on the property therefore always wins over these defaults.
        /// </summary>
        private static LookAndFeel createBoolLookAndFeel(PropertyItem originalProperty, PropertyGrid.ContextKey contextKey)
        {
            // The attributes are taken from the descriptor itself; unlike the enum builder, this
            // one has no override list.
            AttributeCollection attrCollection = originalProperty.Descriptor.Attributes;

            // At most three attributes can be added; the capacity of two is only an initial size.
            List<Attribute> addedAttrs = new List<Attribute>(2);

            PropertyLookAttribute         attrPropertyLook          = attrCollection.FindSingleOfBase<PropertyLookAttribute        >();
            PropertyFeelAttribute         attrPropertyFeel          = attrCollection.FindSingleOfBase<PropertyFeelAttribute        >();
            PropertyValueDisplayedAsAttribute          attrPropertyDisplayedAs   = attrCollection.FindSingleOfBase<PropertyValueDisplayedAsAttribute>();


            // Each of the three checks below is independent, so a property can keep its own look
            // while still getting the default feel, or the reverse.
            if (attrPropertyLook == null)
            {
                // a checkbox is the default look for bools.  (not sure if visual hints forces
                // this behavior,  we have some problems with visual hints so its simpler and
                // more reliable to set this)
                addedAttrs.Add(new PropertyLookAttribute(typeof(PropertyCheckboxLook)));
            }


            if (attrPropertyFeel == null)
            {
                // a checkbox is the default look for bools.  (not sure if visual hints forces
                // this behavior,  we have some problems with visual hints so its simpler and
                // more reliable to set this)
                addedAttrs.Add(new PropertyFeelAttribute("checkbox"));
            }


            if (attrPropertyDisplayedAs == null)
            {
                //
                // Loading the visual file seems to screw this up so set it explicitly again.
                //

                DisplayInfo[] items = DisplayInfo.getBoolDescriptions((string) contextKey);
                // The array is sized from the description count, but only slots 0 and 1 are
                // written, so getBoolDescriptions must return at least two entries or the index
                // below throws.
                string[] displayItems = new string[items.Length];

                // The order is reversed relative to the descriptions: the first displayed string
                // comes from items[1] and the second from items[0].
                displayItems[0] = items[1].DisplayName.makeHumanReadableString(Msg.Mode.FormForDisplayWithScript);
                displayItems[1] = items[0].DisplayName.makeHumanReadableString(Msg.Mode.FormForDisplayWithScript);

                // Only when the untranslated marker is switched off is a single leading backquote
                // stripped from each string; e.g. "`Yes" becomes "Yes", while "Yes" is left as it
                // is.
                if (Environment.SeriesV.Localization.MarkUntranslated.Off)
                {
                    // Remove the prepended localization mark from phrases that are still being used.
                    if (displayItems[0].StartsWith("`"))            displayItems[0] = displayItems[0].Substring(1);
                    // Only one backquote is removed, so a string starting with two keeps the
                    // second.
                    if (displayItems[1].StartsWith("`"))            displayItems[1] = displayItems[1].Substring(1);
                }

                addedAttrs.Add(new PropertyValueDisplayedAsAttribute(displayItems));
            }

            // The effective type is the declared property type, even if createLookAndFeel
            // unwrapped it before choosing this builder.
            return new LookAndFeel(addedAttrs, null, originalProperty.Descriptor.PropertyType, contextKey, LookAndFeel.LNF.Bool);
        }






        /// <summary>
        /// Chooses between checkbox, radio-button and list presentation for an enum property. It
        /// records the matching look and feel attributes and converts the displayed strings into
        /// localized names. A null attrs means the descriptor's own attributes are used; a non-null
        /// list replaces them for every lookup, including the EnumInfo and EnumAppearance built
        /// here.
        /// </summary>
        internal static LookAndFeel createEnumLookAndFeel(PropertyItem originalProperty, PropertyGrid.ContextKey contextKey, PropertyGrid pg, List<Attribute> attrs, PropertyTree.Node.CompanionInfo nodeCompanion)
        {
            Type propType = originalProperty.Descriptor.PropertyType;

            // The ToList copy lets the rest of the method search one List regardless of where the
            // attributes came from.
            if (attrs == null)
                attrs = originalProperty.Descriptor.Attributes.ToList<Attribute>();

            // The companion's localized names feed both EnumInfo here and EnumAppearance below,
            // which fetches them again for itself.
            IKeyAddressable<Enum, MsgInfo[]> enumDisplayNames = nodeCompanion.GetEnumItemDisplayNameAndDescriptions2();
            // EnumInfo decides which values are visible; _VisibleCount below drives both the
            // radio-button choice and EnumAppearance's list choice.
            EnumInfo enumInfo = EnumInfo.ForType(originalProperty.Descriptor.PropertyType, attrs, enumDisplayNames);

            List<Attribute> addedAttrs = new List<Attribute>(3);
            List<Attribute> removedAttrs = new List<Attribute>(2);

            // FindSingleOfBase is used for every lookup, so subclasses of these attribute types
            // are matched as well.
            FlagsAttribute attrFlags = attrs.FindSingleOfBase<FlagsAttribute>();
            PropertyLookAttribute attrPropLook = attrs.FindSingleOfBase<PropertyLookAttribute>();
            PropertyFeelAttribute attrPropFeel = attrs.FindSingleOfBase<PropertyFeelAttribute>();
            PropertyValueDisplayedAsAttribute attrPropDisplayedAs = attrs.FindSingleOfBase<PropertyValueDisplayedAsAttribute>();
            EnumValuesSelectableFromAttribute attrEnumValuesSelFrom = attrs.FindSingleOfBase<EnumValuesSelectableFromAttribute>();

            // whatever made use add the converter,  its ok,  lets not do it twice
            // this also allows the item to be extended without losing the base capabilities
            if (attrEnumValuesSelFrom != null && !attrs.ContainsSingleOfBase<TypeConverterAttribute>())
            {
                // The masking converter is added only when the property restricts selectable
                // values and has no converter of its own; an existing TypeConverterAttribute is
                // left in charge.
                addedAttrs.Add(new TypeConverterAttribute(typeof(MaskableEnumConverter)));
            }

            // Built before the presentation is chosen; it makes its own list-or-buttons decision
            // from the visible count and the grid's max button count.
            EnumAppearance enumAppearance = new EnumAppearance(pg, originalProperty.Descriptor, enumInfo, attrs, nodeCompanion);


            // The branches below leave exactly one of these three true; the list starts as the
            // default.
            bool useCheckbox = false;
            bool useRadioButtons = false;
            bool useList = true;


            // bool
            if (attrFlags != null)
            {
                // Looked up on the enum type itself, without inherited attributes.
                DefaultEnumModeAttribute m = enumInfo._EnumType.GetCustomAttributes(false).FindSingleOfBase<DefaultEnumModeAttribute>();
                bool noDefaultsSet = m == null;
                // The short-circuit OR means _Mode is read only when the attribute exists; a flags
                // enum gets checkboxes unless its type declares DefaultEnumModeAttribute with mode
                // Built.
                noDefaultsSet = noDefaultsSet || m._Mode != Misc.Attributes.EnumMode.Built;


                if (noDefaultsSet)
                {
                    useCheckbox = true;
                    useList = false;
                }
            }
            else
            {
                // radio buttons
                int numToDisplay = enumInfo._VisibleCount;
                // The grid setting gives the default limit; a MaxButtonCountAttribute on the
                // property replaces it in the next lines.
                int numIfUseButtons = PropertyGrid.Settings.getMaxButtonCount(pg, originalProperty.Descriptor, attrs);

                MaxButtonCountAttribute _numIfUseButtons = attrs.FindSingleOfBase<MaxButtonCountAttribute>();
                if (_numIfUseButtons != null)
                    numIfUseButtons = _numIfUseButtons.MaxButtonCount;

                // Example: 3 visible values with a limit of 4 gives radio buttons; 5 visible
                // values with the same limit stays a list.
                if (numToDisplay <= numIfUseButtons)
                {
                    useRadioButtons = true;
                    useList = false;
                }
            }



            // Always enforce @ SelMode
            {
                // Applied after the type-based choice, so a selection-mode attribute can override
                // it.
                if (attrEnumValuesSelFrom != null)
                {
                    switch (attrEnumValuesSelFrom._Mode)
                    {
                        // All keeps whatever presentation was chosen above.
                        case EnumMode.All:
                            break;

                        case EnumMode.Built:
                            // Built turns a checkbox choice into radio buttons; a list choice is
                            // left unchanged.
                            if (useCheckbox)
                            {
                                // default is not legal for enum
                                useCheckbox = false;
                                useRadioButtons = true;
                            }
                            break;

                        default:
                            // Any mode other than All or Built throws instead of being ignored.
                            throw new IllegalDefaultCase(attrEnumValuesSelFrom._Mode);
                    }
                }
            }


            // EnumList is kept when neither checkbox nor radio buttons was chosen; no look or feel
            // attribute is added in that case.
            LNF enumLnf = LNF.EnumList;

            if (useCheckbox)
            {
                // apply checkbox settings
                {
                    // As with bools, an explicit look or feel on the property is never replaced;
                    // only missing ones are added.
                    if (attrPropLook == null)
                    {
                        addedAttrs.Add(new PropertyLookAttribute(typeof(PropertyCheckboxLook)));
                    }


                    if (attrPropFeel == null)
                    {
                        // a checkbox is the default look for bools.  (not sure if visual hints forces
                        // this behavior,  we have some problems with visual hints so its simpler and
                        // more reliable to set this)
                        addedAttrs.Add(new PropertyFeelAttribute("checkbox"));
                    }

                    enumLnf = LNF.EnumCheckBox;
                }
            }
            else if (useRadioButtons)
            {
                // apply the radioPush settings
                {
                    // The radio-button look and its "radiobutton" feel are added independently of
                    // each other.
                    if (attrPropLook == null)
                    {
                        addedAttrs.Add(new PropertyLookAttribute(typeof(PropertyRadioButtonLook)));
                    }

                    if (attrPropFeel == null)
                    {
                        addedAttrs.Add(new PropertyFeelAttribute("radiobutton"));
                    }

                    enumLnf = LNF.EnumRadioButton;
                }
            }
            else if (useList)
            {
                // pass -- default values work
            }
            else
            {
                // Reached only if all three flags are false, a state the branches above do not
                // produce.
                throw new IllegalDefaultCase("Unexpected state");
            }



            // PropertyValueDisplayedAs needs to be transformed into display names 
            {
                // Either way, the result is one PropertyValueDisplayedAsAttribute holding
                // human-readable strings: a given one is translated, and a missing one is built
                // from EnumInfo.
                if (attrPropDisplayedAs != null)
                {
                    List<string> ssDisplayedValues;
                    {
                        // Each entry is expected to be the key string of an enum item.
                        object[] displayedValues = attrPropDisplayedAs.DisplayedValues;
                        ssDisplayedValues = new System.Collections.Generic.List<string>(displayedValues.Length);

                        foreach (object item in displayedValues)
                        {
                            string ssItem = item as string;

                            if (ssItem == null)
                            {
                                // A non-string entry keeps its slot as "???", so positions stay
                                // aligned with the enum values.
                                ssDisplayedValues.Add("???");
                            }
                            else
                            {
                                // The context key, cast to string, selects which localization
                                // context the item name is looked up in.
                                var itemNames = DisplayInfo.getEnumItemDescription((string)contextKey, ssItem, "");

                                Msg name = itemNames.DisplayName;

                                ssDisplayedValues.Add(name.makeHumanReadableString(Msg.Mode.FormForDisplayWithScript));
                            }
                        }
                        // The original is listed for removal and the translated one added, so the
                        // grid ends up with a single displayed-as attribute.
                        removedAttrs.Add(attrPropDisplayedAs);
                        addedAttrs.Add(new PropertyValueDisplayedAsAttribute(ssDisplayedValues));
                    }
                }
                else
                {
                    // Without an explicit attribute, the visible values' localized names are used
                    // in EnumInfo's order.
                    addedAttrs.Add(new PropertyValueDisplayedAsAttribute(enumInfo.GetLocalizedVisibleNames()));
                }
            }


            // The enum builder is the only one that passes a non-empty removed list and the enum
            // appearance data.
            return new LookAndFeel(addedAttrs, removedAttrs, originalProperty.Descriptor.PropertyType, contextKey, enumAppearance, enumInfo, enumLnf);
        }








        // Try to determine the constrained, from the original property.
        //
        // The standard approach is to create another property descriptor if its
        // compound,  but here that could result in a mind numbing approach since the
        // SPGE architecture makes a restriction that descriptors can't be compund,
        // and the human mind finds it difficult to evalute more then say two levels of 
        // recusion.  
        //
        // In the case of IInterval,  we know if its an IInterval directly or IInterval in a
        // IIntervalRange,  other approaches are not supported yet.
        private static bool isConstrained(PropertyItem prop, out IIntervalConstrained constrained)
        {
            // Climbs from the item through its parents until a value implements
            // IIntervalConstrained. Returns false when the root is passed without a match, and
            // then the out value is null. Example: for a number inside an interval, the number is
            // checked first, then the interval holding it.
            object value = prop.getValue();
            constrained = value as IIntervalConstrained;

            PropertyItem parent = prop;
            while (constrained == null)
            {
                PropertyItem p = parent.Parent;
                // Reaching an item with no parent ends the search with no constrained object.
                if (p == null)                              return false;
                constrained = p.getValue() as IIntervalConstrained;
                parent = p;
            }

            return true;
        }

        /// <summary>
        /// Produces the bounds used for a min/max validator. A read-only item gets the full range
        /// of the boundary type. Otherwise the constraint's Min_ and Max_ are used, narrowed by the
        /// sibling value when the item is marked as an interval's min or max. Both outputs are null
        /// only when a root constraint object has no constraint of its own.
        /// </summary>
        private static void getConstraint(PropertyItem prop, IIntervalConstrained constrained, out object oMin, out object oMax)
        {
            // The read-only path returns before the null check below, so it relies on a non-null
            // constrained argument.
            if (prop.isReadOnly())
            {
                // We can't bound the max/min if the object is read only,  so we set the bounds
                // to type min/max,  we will trust the type not the value since we wont
                // be able to change it anyway.
                oMin = NumberType.getMin(constrained.BoundaryType);
                oMax = NumberType.getMax(constrained.BoundaryType);
                return;
            }

            // A null argument triggers the parent search here; if that finds nothing, an exception
            // carries the item's value path and typed path for diagnosis.
            if (constrained == null)
            {
                if (!isConstrained(prop, out constrained))
                {
                    string ssValueTree = prop.ToString();
                    string ssTypeTree = prop.getTypedPath();
                    throw new InvalidStateException("Did not find a constrained item in the containment hierarchy. The property might have the wrong type ({0}).\r\nValue Path:{1}\r\nType Path:{2}", Misc.Reflection.Reflection.Name.get(prop.Descriptor.PropertyType), ssValueTree, ssTypeTree);
                }
            }

            // A missing constraint is accepted only when the object is itself an
            // IIntervalConstraint; then both bounds come back null, which makes the callers fall
            // back to the default look and feel.
            if (constrained.Constraint_ == null)
            {
                oMin = null;
                oMax = null;

                if (constrained as IIntervalConstraint == null)                  
                    throw new InvalidStateException("A non-root constrained item must have a non-null constraint.");
                return;
            }


            // These start as the constraint's own limits; the MinMaxAttribute checks below can
            // replace one of them.
            oMin = constrained.Constraint_.Min_;
            oMax = constrained.Constraint_.Max_;

            AttributeCollection attributes = prop.Descriptor.Attributes;
            Interval.MinMaxAttribute attrMinMax = attributes.FindSingleOfBase<Interval.MinMaxAttribute>();

            // For an item marked as the minimum, the upper bound comes from
            // Interval.getConjugateMax for this item instead of the constraint's Max_.
            bool isMin = attrMinMax != null && attrMinMax._IsMin;
            if (isMin)
            {
                oMax = Interval.getConjugateMax(prop);
            }

            // For an item marked as the maximum, the lower bound likewise comes from
            // Interval.getConjugateMin.
            bool isMax = attrMinMax != null && attrMinMax._IsMax;
            if (isMax)
            {
                oMin = Interval.getConjugateMin(prop);
            }

            // Every path that reaches here must have produced both bounds.
            if (oMin == null)               throw new PostConditionFailed();
            if (oMax == null)               throw new PostConditionFailed();
        }

        /// <summary>
        /// Receives the interval's own item (the parent of the min/max child) and the child's
        /// unwrapped type. It adds a min/max validator, the range trackbar look and feel, and for
        /// floating types default trackbar settings; the LNF tag reflects int versus float and
        /// whether an optional pin is supported.
        /// </summary>
        private static LookAndFeel createRangeLookAndFeel(PropertyItem originalProperty, System.Type effectiveType, PropertyGrid.ContextKey contextKey)
        {
            // MinMaxAttribute may need ot be applied before we create this though
            IInterval original = (IInterval)originalProperty.getValue();

            AttributeCollection attrs = originalProperty.Descriptor.Attributes;

            List<Attribute> addedAttrs = new List<Attribute>();

            PropertyFeelAttribute attrPropertyFeel   = attrs.FindSingleOfBase<PropertyFeelAttribute     >();
            PropertyLookAttribute attrPropertyLook   = attrs.FindSingleOfBase<PropertyLookAttribute     >();
            PropertyValidatorAttribute attrValidator = attrs.FindSingleOfBase<PropertyValidatorAttribute>();



            // augment LimitsLib.Constraints.Interval.MinMaxAttribute to provide a validator for the property
            if (attrValidator == null)
            {
                object oMin = null;
                object oMax = null;

                IIntervalConstrained constrained;
                if (isConstrained(originalProperty, out constrained))
                {
                    // getConstraint is given the interval item, so any MinMaxAttribute it checks
                    // is the one on the interval property, not on the child.
                    getConstraint(originalProperty, constrained, out oMin, out oMax);
                }

                // Only the lower bound is checked; getConstraint either sets both or neither, or
                // throws.
                if (oMin == null)
                {
                    // A minmax without any constraints to derive min/max from

                    return createDefaultLookAndFeel(originalProperty, contextKey); 
                }

                addedAttrs.Add(new PropertyValidatorAttribute
                (
                    typeof(PropertyValidatorMinMax),
                    oMin,
                    oMax
                ));
            }


            // Always true, so the feel added below is always the editable variant,
            // "FeelTrackBarRangeEdit".
            bool resizableVertically = true;

            if (attrPropertyFeel == null)
            {
                addedAttrs.Add(new PropertyFeelAttribute(resizableVertically ? "FeelTrackBarRangeEdit" : "FeelTrackBarRange"));
            }


            if (attrPropertyLook == null)
            {
                addedAttrs.Add(new PropertyLookAttribute(typeof(RangeTrackbar.PropertyTrackBarRangeLook)));
            }

            // Four outcomes: integer or floating type, each with or without an optional pin. The
            // pin check repeats in the floating branch because RangeSliderFloat overwrites the
            // earlier integer choice.
            LNF lnf = LNF.RangeSliderInt;
            {
                if (original as IOptionalPinRangeTrackbar  !=null)
                    lnf = LNF.RangeSliderIntWithOptionalPin;

                if (NumberType.isFloating(effectiveType))
                {
                    TrackBarSettingsAttribute attrTrackbarSettings = attrs.FindSingleOfBase<TrackBarSettingsAttribute>();
                    if (attrTrackbarSettings == null)
                    {
                        // Added only when absent; showAttribute prints these three numbers as
                        // resolution, small change and large change.
                        addedAttrs.Add(new TrackBarSettingsAttribute(0.1, 0.1, 1.0));
                    }

                    lnf = LNF.RangeSliderFloat;
                    if (original as IOptionalPinRangeTrackbar !=null)
                        lnf = LNF.RangeSliderFloatWithOptionaPin;
                }
            }

            return new LookAndFeel(addedAttrs, null, effectiveType, contextKey, lnf);
        }

        /// <summary>
        /// Always adds the command-button look and feel, even when the descriptor already carries a
        /// look or feel attribute.
        /// </summary>
        private static LookAndFeel createButtonLookAndFeel(PropertyItem originalProperty, Type effectiveType, PropertyGrid.ContextKey contextKey)
        {
            AttributeCollection attrs = originalProperty.Descriptor.Attributes;

            List<Attribute> addedAttrs = new List<Attribute>()
            {
                new PropertyLookAttribute(typeof(PropertyCommandButtonLook)),
                new PropertyFeelAttribute(LookAndFeelHelper._FeelCommandButton)
            };

            return new LookAndFeel(addedAttrs, null, effectiveType, contextKey, LNF.Button);
        }


        /// <summary>
        /// Follows the same pattern as the range builder for a single value: a min/max validator
        /// when bounds can be found, and the "trackbaredit" feel unless one is set. Floating types
        /// also get default trackbar settings. No look attribute is added here. Without a lower
        /// bound it returns the default look and feel instead.
        /// </summary>
        private static LookAndFeel createNumberLookAndFeel(PropertyItem originalProperty, Type effectiveType, PropertyGrid.ContextKey contextKey)
        {
            AttributeCollection attrs = originalProperty.Descriptor.Attributes;

            List<Attribute> addedAttrs = new List<Attribute>();

            PropertyFeelAttribute attrPropertyFeel = attrs.FindSingleOfBase<PropertyFeelAttribute>();
            // An existing validator suppresses the bounds lookup entirely.
            PropertyValidatorAttribute attrValidator = attrs.FindSingleOfBase<PropertyValidatorAttribute>();

            // augment number limits information to be displayed to the user
            if (attrValidator == null)
            {
                object oMin = null;
                object oMax = null;

                IIntervalConstrained constrained;
                if (isConstrained(originalProperty, out constrained))
                {
                    // For a Min or Max child of an interval, getConstraint narrows the bound by
                    // the sibling value.
                    getConstraint(originalProperty, constrained, out oMin, out oMax);
                }

                if (oMin == null)
                {
                    // Really??? A number without upper and lower constraints??? 
                    // I wonder why,  probably what happens when this is part of a legacy structure.

                    return createDefaultLookAndFeel(originalProperty, contextKey);
                }


                addedAttrs.Add(new PropertyValidatorAttribute
                (
                    typeof(PropertyValidatorMinMax),
                     oMin,
                     oMax
                ));
            }




            // Always true, so the "trackbaredit" feel is the one added.
            bool resizableVertically = true;

            if (attrPropertyFeel == null)
            {
                addedAttrs.Add(new PropertyFeelAttribute(resizableVertically ? "trackbaredit" : "edit"));
            }



            // Starts as the integer slider and switches to the float slider only when the
            // effective type is floating.
            LNF lnf = LNF.SingleSliderInt;
            {
                if (NumberType.isFloating(effectiveType))
                {
                    TrackBarSettingsAttribute attrTrackBarSettings = attrs.FindSingleOfBase<TrackBarSettingsAttribute>();
                    if (attrTrackBarSettings == null)
                    {
                        // The same defaults as the range builder: 0.1 resolution, 0.1 small change
                        // and 1.0 large change.
                        addedAttrs.Add(new TrackBarSettingsAttribute(0.1, 0.1, 1.0));
                    }

                    lnf = LNF.SingleSliderFloat;
                }
            }


            return new LookAndFeel(addedAttrs, null, effectiveType, contextKey, lnf);
        }

        /// <summary>
        /// Adds nothing unless the property type, or a base type, carries
        /// ContainsTypeConverterAttribute. In that case the converter found on the type chain is
        /// added with a displayed-as attribute built from true.
        /// </summary>
        private static LookAndFeel createDefaultLookAndFeel(PropertyItem originalProperty, PropertyGrid.ContextKey contextKey)
        {
            AttributeCollection attrCollection = originalProperty.Descriptor.Attributes;

            List<Attribute> addedAttrs = new List<Attribute>();
            Type effectiveType = originalProperty.Descriptor.PropertyType;

            // The true argument includes attributes inherited from base types in this check.
            object[] hasTypeConvs = effectiveType.GetCustomAttributes(typeof(ContainsTypeConverterAttribute), true);
            if (hasTypeConvs.Length > 0)
            {
                TypeConverterAttribute tca = null;

                Type t = effectiveType;
                // Walks from the property type toward its base types until FindConverter returns a
                // converter.
                while (tca == null)
                {
                    tca = ContainsTypeConverterAttribute.FindConverter(t);
                    t = t.BaseType;
                }

                // When a converter is found, it and the displayed-as marker are added together.
                if (tca != null)
                {
                    addedAttrs.Add(tca);
                    addedAttrs.Add(new PropertyValueDisplayedAsAttribute(true));
                }
            }


            return new LookAndFeel(addedAttrs, null, originalProperty.Descriptor.PropertyType, contextKey, LNF.Default);
        }

        /// <summary>
        /// Used for items that have no descriptor yet; every member is null or empty and the type
        /// is Default.
        /// </summary>
        private static LookAndFeel createEmptyLookAndFeel()
        {
            return new LookAndFeel(null, null, null, null, null, null, LNF.Default);
        }

        #endregion

        #region Factory Interface

        // There are two common categories,  handle them
        public static LookAndFeel createLookAndFeel(PropertyItem originalProperty, PropertyGrid.ContextKey contextKey, PropertyGrid pg, PropertyTree.Node.CompanionInfo nodeCompanion)
        {
            // Checked first, since every later step reads the descriptor.
            if (originalProperty.Descriptor == null)
            {
                // This property might have been created to group a wrapped type,  and its not yet realised?

                return createEmptyLookAndFeel();
            }


            // A wrapped type is replaced by the type it wraps, so the checks below see the inner
            // type; the builders still read the descriptor's declared type where they use it.
            Type type = originalProperty.Descriptor.PropertyType;
            Type tWrapped = Misc.TypeManipulation.TypeWrapping.getWrappedType(type);
            if (tWrapped != null)
                type = tWrapped;



            // Read-only numbers and buttons fall through to the default builder in the dispatch
            // below.
            bool isReadOnly = originalProperty.isReadOnly();
            Special special = Special.None;

            // True only when the parent value is an IInterval that is not an IIntervalSet and this
            // item carries Interval.MinMaxAttribute; the item is then edited through its parent
            // with the range builder.
            bool useIntervalMin = false;
            {
                if (originalProperty.Parent != null)
                {
                    object parentValue = originalProperty.Parent.getValue();
                    useIntervalMin = parentValue as IInterval != null && !(parentValue is IIntervalSet);

                    if (useIntervalMin && originalProperty.Descriptor.Attributes.FindSingleOfBase<Interval.MinMaxAttribute>() == null)
                        useIntervalMin = false;

                    if (useIntervalMin)
                    {
                        // Determine whether the user wants min control here or not
                        PropertyItem itemSearch = originalProperty.Parent;
                        PropertyItem itemFound = itemSearch;
                        var attrIntervalAppearance = itemSearch.Descriptor.Attributes.FindSingleOfBase<IntervalAppearanceAttribute>();
                        while (!itemSearch.isRoot() && attrIntervalAppearance == null)
                        {
                            attrIntervalAppearance = itemSearch.Descriptor.Attributes.FindSingleOfBase<IntervalAppearanceAttribute>();
                            // itemFound is the item whose attribute was examined last, i.e. where
                            // the search stopped.
                            itemFound = itemSearch;

                            itemSearch = itemSearch.Parent;
                        }
                        {
                            // HideLeftPin switches this item from the range look and feel to the
                            // per-type path below and marks it for special save/load handling.
                            if (attrIntervalAppearance != null && attrIntervalAppearance._AppearanceMode == IntervalAppearanceMode.HideLeftPin)
                            {
                                // Enforce the limitation,  this "hack" only can work if hidden node is the root
                                var attrValuePropertyAttribute = itemFound.Descriptor.Attributes.FindSingleOfBase<ValuePropertyAttribute>();
                                if (attrValuePropertyAttribute != null)
                                {
                                    // Is the name we are supposed to control in the Min:max interval
                                    var subProp = itemFound.Descriptor.GetChildProperties().Find(attrValuePropertyAttribute.PropertyName, false);
                                    {
                                        // Do a walk up the hierarchy to see if we find the subProprety we are looking to modify
                                        {
                                            var itemS = originalProperty.Parent;
                                            bool found = false;
                                            // Walks from the parent up to the root, stopping early
                                            // at the item that carries the attribute.
                                            while (!itemS.isRoot())
                                            {
                                                if (subProp == originalProperty.Parent.Descriptor)
                                                {
                                                    found = true;
                                                    break;
                                                }
                                                if (ReferenceEquals(itemS.Descriptor, itemFound.Descriptor))        // when you hit item found,  you can stop
                                                    break;

                                                itemS = itemS.Parent;
                                            }

                                            if (found)
                                            {
                                                useIntervalMin = false;
                                                special = Special.HideIntervalMin;
                                            }
                                        }
                                    }
                                }

                                // Set whenever the hide-left-pin appearance is present, whether or
                                // not the walk above found the named sub-property.
                                useIntervalMin = false;
                                special = Special.HideIntervalMin;
                            }


                        }
                    }
                }
            }

            // The filter accepts only IDisplayedAsButton, so the result is non-empty exactly when
            // the type implements that interface.
            Type[] disp = type.FindInterfaces(
                    delegate(Type t, object o_ignored)
                    {
                        return t == typeof(IDisplayedAsButton);
                    },
                    null);

            bool isIDisplayItemAsButton = disp.Length != 0;
            LookAndFeel lf = null;


            // Dispatch order matters: bool first, then enum, then the interval child, then
            // writable integer and fractional numbers, then writable button types; anything else
            // gets the default.
            if (type == typeof(bool))
            {
                // Bools are always single selected,  but this is an important
                // enough case to specialize for
                lf = createBoolLookAndFeel(originalProperty, contextKey);
            }
            else if (type.IsEnum)
            {
                // A null attribute list makes the enum builder use the descriptor's own
                // attributes.
                lf = createEnumLookAndFeel(originalProperty, contextKey, pg, null, nodeCompanion);
            }
            else if (useIntervalMin)
            {
                // The parent item is passed so that the range builder works on the whole interval,
                // with the child's unwrapped type as the effective type.
                lf = createRangeLookAndFeel(originalProperty.Parent, type, contextKey);
            }
            else if (!isReadOnly && NumberType.isInteger(type))
            {
                lf = createNumberLookAndFeel(originalProperty, type, contextKey);
            }
            else if (!isReadOnly && NumberType.isFractional(type))
            {
                lf = createNumberLookAndFeel(originalProperty, type, contextKey);
            }
            else if (!isReadOnly && isIDisplayItemAsButton)   // isReadOnly might be useless here?
            {
                lf = createButtonLookAndFeel(originalProperty, type, contextKey);
            }
            else
            {
                lf = createDefaultLookAndFeel(originalProperty, contextKey);
            }


            // Applied after dispatch, so even the enum or bool paths can carry HideIntervalMin.
            lf.SpecialHandling = special;
            return lf;
        }
        #endregion



        /// <summary>
        /// Joins the entries with ", " between them and none after the last; e.g. ["a", "b", "c"]
        /// gives "a, b, c". A null entry adds nothing but keeps its separators, so ["a", null]
        /// gives "a, ".
        /// </summary>
        private static string getArgList(List<string> args)
        {
            string s = "";

            int lastArg = args.Count - 1;
            for (int iArg = 0; iArg < args.Count; iArg++)
            {
                string ssArg = args[iArg];
                if (args[iArg] != null)
                {
                    ssArg = '"' + ssArg + '"';
                }

                s += args[iArg];

                if (iArg != lastArg)
                    s += ", ";
            }

            return s;
        }

        /// <summary>
        /// Recognises the attribute kinds a look and feel is made of, matching subclasses as well.
        /// It also accepts validators and height multipliers, which showAttribute does not print.
        /// </summary>
        public static bool attributeDescribesLookAndFeel(Attribute attr)
        {
            if (attr as PropertyLookAttribute != null)
                return true;
            if (attr as PropertyFeelAttribute != null)
                return true;

            if (attr as PropertyValueDisplayedAsAttribute != null)
                return true;
            if (attr as PropertyHeightMultiplierAttribute != null)
                return true;
            if (attr as PropertyValidatorAttribute != null)
                return true;

            if (attr as TrackBarSettingsAttribute != null)
                return true;

            return false;
        }

        /// <summary>
        /// Renders a look, feel, displayed-as or trackbar-settings attribute in a form resembling
        /// its source declaration, e.g. PropertyLook(typeof(PropertyCheckboxLook)). Any other
        /// attribute returns null.
        /// </summary>
        public static string showAttribute(Attribute attr)
        {
            // Make this somewhat readable in code

            {
                PropertyLookAttribute attrLook = attr as PropertyLookAttribute;
                if (attrLook != null)
                {
                    // A null parameter array counts as zero; the extra two capacity slots cover
                    // the child name and the type.
                    int parLen = (attrLook.Parameters == null) ? 0 : attrLook.Parameters.Length;
                    List<String> args = new List<string>(parLen + 2);

                    // The child property name comes first, and only when it is non-empty.
                    if (attrLook.ChildPropertyName != null && attrLook.ChildPropertyName != "")
                    {
                        args.Add(attrLook.ChildPropertyName);
                    }

                    // Only the short type name is shown, not its namespace.
                    args.Add(String.Format("typeof({0})", attrLook.LookType.Name));


                    if (attrLook.Parameters != null)
                    {
                        for (int i = 0; i < attrLook.Parameters.Length; i++)
                        {
                            object current = attrLook.Parameters[i];

                            // Each look parameter is printed with ToString, and a null one as the
                            // word null.
                            args.Add(String.Format("{0}", current != null ? current.ToString() : "null"));
                        }
                    }

                    return String.Format("PropertyLook({0})", getArgList(args));
                }
            }




            {
                PropertyFeelAttribute attrFeel = attr as PropertyFeelAttribute;
                if (attrFeel != null)
                {
                    List<string> args = new List<string>(2);

                    // Feel arguments are quoted here before joining, e.g.
                    // PropertyFeel("checkbox").
                    if (attrFeel.ChildPropertyName != null && attrFeel.ChildPropertyName != "")
                    {
                        args.Add('"' + attrFeel.ChildPropertyName + '"');
                    }

                    args.Add('"' + attrFeel.PropertyFeelName + '"');

                    return String.Format("PropertyFeel({0})", getArgList(args));
                }
            }

            {
                PropertyValueDisplayedAsAttribute attrDispAll = attr as PropertyValueDisplayedAsAttribute;
                if (attrDispAll != null)
                {
                    // The capacity matches the number of displayed values, or zero when there are
                    // none.
                    int paramLen = attrDispAll.DisplayedValues == null ? 0 : attrDispAll.DisplayedValues.Length;
                    List<string> args = new List<string>(paramLen);

                    if (attrDispAll.DisplayedValues != null)
                    {
                        for (int i = 0; i < attrDispAll.DisplayedValues.Length; i++)
                        {
                            object current = attrDispAll.DisplayedValues[i];

                            // Null values are printed as the word null, so their positions stay
                            // visible.
                            args.Add(current != null ? current.ToString() : "null");
                        }
                    }

                    // Note,  we loose the portion that tag this as a child...

                    if (args.Count > 1)
                        args.Add(" -may have other parameters- ");

                    return String.Format("PropertyValueDisplayedAs({0})", getArgList(args));
                }
            }


            {
                TrackBarSettingsAttribute attrTrackBarSettings = attr as TrackBarSettingsAttribute;
                if (attrTrackBarSettings != null)
                {
                    // The three numbers are printed in the same order the builders pass them to
                    // the constructor.
                    return String.Format("TrackBarSettings(Resolution={0}, SmallChange={1}, LargeChange={2})",
                        attrTrackBarSettings.Resolution, attrTrackBarSettings.SmallChange, attrTrackBarSettings.LargeChange);
                }
            }

            // Returned for every other attribute, including validators and height multipliers.
            return null;
        }







        /// <summary>
        /// Only enum look and feels have an EnumAppearance; for all others this does nothing.
        /// </summary>
        public void applyApperance(PropertyEnumerator prop)
        {
            if (_EnumAppearance != null)
                _EnumAppearance.applyAppearance(prop);
        }




        /// <summary>
        /// Resolves, for each visible enum value, the icon for its checked state, its unchecked
        /// state and its list entry. Button icons are taken, in order of precedence, from the
        /// property, the enum type, the value itself or a built-in default. List icons come from
        /// the value or a default. Whether a list or buttons are used is fixed in the constructor.
        /// </summary>
        public class EnumAppearance
        {
            // These settings overwite any that go along with the items
            // Note that it's possible for some to be set and others to be undefined

            // If user specifies its property handler,  it applys to all of state
            ButtonCheckedAppearanceAttribute m_chkPropAttr;
            /// <summary>
            /// Taken from the property's attributes; when set, it overrides every value's unchecked
            /// icon.
            /// </summary>
            ButtonUncheckedAppearanceAttribute m_unchkPropAttr;

            // If all states for any have the property,  we use that otherwise we apply enum's appearance
            ButtonCheckedAppearanceAttribute m_chkEnumAttr;
            /// <summary>
            /// Taken from the enum type's attributes; used only when the property sets none.
            /// </summary>
            ButtonUncheckedAppearanceAttribute m_unchkEnumAttr;

            // ... etc for items as defined for enum
            ButtonCheckedAppearanceAttribute[] m_chkItemAttrs;
            /// <summary>
            /// Index-aligned with the visible values; entries may stay null until
            /// applyItemButtonAppearance fills them.
            /// </summary>
            ButtonUncheckedAppearanceAttribute[] m_unchkItemAttrs;
            /// <summary>
            /// Index-aligned with the visible values; each entry is never null, because missing
            /// ones get the shared default.
            /// </summary>
            ListItemAppearanceAttribute[] m_listItemAttrs;


            /// <summary>
            /// Fallback used only when no other source supplies a checked appearance.
            /// </summary>
            ButtonCheckedAppearanceAttribute m_selDefaultAttr = new ButtonCheckedAppearanceAttribute(PoolIcon.Selected, PoolIcon.Selected_warm);
            ButtonUncheckedAppearanceAttribute m_unselDefaultAttr = new ButtonUncheckedAppearanceAttribute(PoolIcon.UnSelected, PoolIcon.Unselected_black);
            /// <summary>
            /// Default list icon; getImageList returns null when every value uses Off.
            /// </summary>
            ListItemAppearanceAttribute m_listItemDefaultAttr = new ListItemAppearanceAttribute(PoolIcon.Off);

            /// <summary>
            /// Taken from the grid settings for this property; MaxButtonCountAttribute is not
            /// consulted here as it is in the enum builder.
            /// </summary>
            int m_maxButtons;
            /// <summary>
            /// True when there are more visible values than max buttons; it decides whether list
            /// icons or button icons are prepared.
            /// </summary>
            bool m_useList;


            /// <summary>
            /// Gathers the four attribute sources in order and, in button mode only, merges them
            /// per value. The list icons are always collected, but applyAppearance sets them only
            /// in list mode.
            /// </summary>
            public EnumAppearance(PropertyGrid pg, PropertyDescriptor prop, EnumInfo info, List<Attribute> attrs, PropertyTree.Node.CompanionInfo nodeCompanion)
            {
                m_maxButtons = PropertyGrid.Settings.getMaxButtonCount(pg, prop, attrs);
                var enumDisplayNames = nodeCompanion.GetEnumItemDisplayNameAndDescriptions2();
                {
                    // Make EnumInfo,  see if we think we should use list
                    if (info == null)
                        info = attrs == null ? EnumInfo.ForProperty(prop, EnumInfo.CreationMode.OnlyValidValues, enumDisplayNames) : EnumInfo.ForType(prop.PropertyType, attrs, enumDisplayNames);
                }

                int sizeOfInfoInIconButtonArea = info._VisibleCount;
                // Example: 6 visible values with a limit of 4 gives list mode; 4 values with the
                // same limit gives buttons.
                m_useList = sizeOfInfoInIconButtonArea > m_maxButtons;


                // findListItemAppearance and findItemAppearance size their arrays from the same
                // visible count, so all three arrays line up by index.
                findListItemAppearance(prop, info);
                findEnumAppearance(prop);
                findItemAppearance(prop, info);
                findPropertyAppearance(prop, attrs);

                if (!m_useList)
                {
                    // Skipped in list mode, so the button arrays keep only the per-value
                    // attributes found there.
                    applyItemButtonAppearance();
                }
            }

            // If any of the items have the ListItemAppearanceAttribute and component are different,  we want to return the 
            // individual components.
            private System.Windows.Forms.ImageList getImageList()
            {
                // One image is added per visible value, in order, so image indexes match value
                // positions.
                var _imageList = new System.Windows.Forms.ImageList();

                bool foundNonOff = false;
                // The loop runs over the checked-item array's length but reads the list-item
                // array; both are sized to the visible count.
                for (int iEnum = 0; iEnum < m_chkItemAttrs.Length; iEnum++)
                {
                    PoolIcon component = m_listItemAttrs[iEnum]._PoolIcon;

                    _imageList.Images.Add(IntellispecResources.IconPool.getImage(component));

                    if (component != PoolIcon.Off)
                        foundNonOff = true;
                }

                // Return null to denote all the same and use the slist default
                if (!foundNonOff)
                    return null;

                return _imageList;
            }

            /// <summary>
            /// Does nothing in button mode; in list mode it replaces the row's image list, possibly
            /// with null.
            /// </summary>
            public void applyAppearance(PropertyEnumerator prop)
            {
                if (!m_useList)
                    return;

                // A new ImageList is built on every call.
                prop.Property.Value.ImageList = getImageList();
            }






            /// <summary>
            /// Creates its own EnumInfo when none is given, using only valid values and no
            /// localized names.
            /// </summary>
            private void findListItemAppearance(PropertyDescriptor prop, EnumInfo info)
            {
                if (info == null)
                    info = EnumInfo.ForProperty(prop, EnumInfo.CreationMode.OnlyValidValues, null);

                m_listItemAttrs = new ListItemAppearanceAttribute[info._VisibleCount];

                for (int iEnum = 0; iEnum < info._VisibleValues.Length; iEnum++)
                {
                    Enum enum_ = info._VisibleValues[iEnum];

                    Attribute[] attrs = Misc.Attributes.AttributeHandling.EnumItemAttributes.getCustomAttributes(enum_);


                    var _listItemAttr = attrs.FindSingleOfBase<ListItemAppearanceAttribute>();
                    // Values without their own attribute all share the single default instance.
                    m_listItemAttrs[iEnum] = _listItemAttr == null ? m_listItemDefaultAttr : _listItemAttr;
                }
            }

            /// <summary>
            /// Collects each visible value's own checked and unchecked attributes; values without
            /// them keep null entries, and null values are skipped.
            /// </summary>
            private void findItemAppearance(PropertyDescriptor prop, EnumInfo info)
            {
                if (info == null)
                    info = EnumInfo.ForProperty(prop, EnumInfo.CreationMode.OnlyValidValues, null);

                m_chkItemAttrs = new ButtonCheckedAppearanceAttribute[info._VisibleCount];
                m_unchkItemAttrs = new ButtonUncheckedAppearanceAttribute[info._VisibleCount];


                for (int i = 0; i < info._VisibleValues.Length; i++)
                {
                    if (info._VisibleValues[i] != null)
                    {
                        Enum @enum = info._VisibleValues[i];

                        // Combine all the needed attributes
                        // Item       (Unselected/Selected)       (ListItem)
                        // Enum       (Unselected/Selected) 
                        // Prop       (Unselected/Selected)     
                        Attribute[] attrs = Misc.Attributes.AttributeHandling.EnumItemAttributes.getCustomAttributes(@enum);

                        m_chkItemAttrs[i] = attrs.FindSingleOfBase<ButtonCheckedAppearanceAttribute>();
                        m_unchkItemAttrs[i] = attrs.FindSingleOfBase<ButtonUncheckedAppearanceAttribute>();
                    }
                }
            }

            /// <summary>
            /// Reads the enum type's attributes, including inherited ones, without looking at any
            /// single value.
            /// </summary>
            private void findEnumAppearance(PropertyDescriptor prop)
            {
                Type enumType = prop.PropertyType;
                object[] attrsType = enumType.GetCustomAttributes( true);
                m_chkEnumAttr = attrsType.FindSingleOfBase<ButtonCheckedAppearanceAttribute>();
                m_unchkEnumAttr = attrsType.FindSingleOfBase<ButtonUncheckedAppearanceAttribute>();
            }


            /// <summary>
            /// An explicit attribute list replaces the descriptor's attributes for both lookups,
            /// matching how the enum builder treats a non-null list.
            /// </summary>
            private void findPropertyAppearance(PropertyDescriptor prop, List<Attribute> attrs)
            {
                AttributeCollection attrsPropertyDesc = prop.Attributes;
                m_chkPropAttr = attrs != null ? attrs.FindSingleOfBase<ButtonCheckedAppearanceAttribute>() : attrsPropertyDesc.FindSingleOfBase<ButtonCheckedAppearanceAttribute>();
                m_unchkPropAttr = attrs != null ? attrs.FindSingleOfBase<ButtonUncheckedAppearanceAttribute>() : attrsPropertyDesc.FindSingleOfBase<ButtonUncheckedAppearanceAttribute>();

            }



            //
            // applyItemButtonAppearance
            //  Combines all the knowledge of the states to fill in undefined areas
            private void applyItemButtonAppearance()
            {
                // Precedence for each state is property, then enum type, then the value's own
                // attribute, then the default. Example: if the enum type carries a checked
                // appearance and the property does not, every value's own checked attribute is
                // replaced by the type's one.
                for (int i = 0; i < m_chkItemAttrs.Length; i++)
                {
                    // Combination rules.  
                    if (m_chkPropAttr != null)
                        m_chkItemAttrs[i] = m_chkPropAttr;
                    else if (m_chkEnumAttr != null)
                        m_chkItemAttrs[i] = m_chkEnumAttr;
                    else if (m_chkItemAttrs[i] == null)
                        m_chkItemAttrs[i] = m_selDefaultAttr;


                    // Combination rules.  
                    if (m_unchkPropAttr != null)
                        m_unchkItemAttrs[i] = m_unchkPropAttr;
                    else if (m_unchkEnumAttr != null)
                        m_unchkItemAttrs[i] = m_unchkEnumAttr;
                    else if (m_unchkItemAttrs[i] == null)
                        m_unchkItemAttrs[i] = m_unselDefaultAttr;

                }
            }

        }
    }

}
