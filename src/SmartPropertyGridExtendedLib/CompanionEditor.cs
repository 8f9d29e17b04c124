/*
 * Adds hidden, editable rows beneath a described property in a PropertyGrid so that a companion's
 * display name, description, visibility rule and enum item names and descriptions can be changed
 * in place. AttachManagedProperties appends these rows. It tags each one with a TagInfo that
 * records what the row edits, its parent row and the companion. The PropertyChanged handler hooked
 * up in the constructor reads that tag, writes the edited value back to the companion and
 * refreshes the grid. The static helpers let grid code recognise tagged rows, take their
 * visibility from the grid's display mode and pass edit-mode switches on to the companion.
 */
using System;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using Selmerix.Localization;
using System.Collections;
using PropertyGridDescriptionCompanion;
using static SmartPropertyGridExtendedLib.PropertyTree;
using Misc.Exceptions;
using Misc.Reflection;

namespace SmartPropertyGridExtendedLib
{
    public class CompanionEditor : IPropertyDescriptionCompanionEditor
    {
        private readonly PropertyGrid m_pg;

        public CompanionEditor(PropertyGrid pg)
        {
            m_pg = pg;
            // This subscription lasts as long as the grid does. The handler ignores changes on
            // rows without a TagInfo, so ordinary properties pass through untouched.
            m_pg.PropertyChanged += Event_PropertyChanged;
        }

        /// <summary>
        /// True only for rows tagged by AttachManagedProperties, that is, rows whose Tag is a
        /// TagInfo.
        /// </summary>
        public static bool AppliesTo(PropertyEnumerator propE)
        {
            return propE.Property.Tag is TagInfo;
        }

        /// <summary>
        /// Untagged rows get null, so the caller can fall back to its own visibility decision.
        /// Tagged rows answer with TagInfo.IsVisible, which is true only in editor display mode.
        /// </summary>
        public static bool? Show(PropertyEnumerator propE)
        {
            TagInfo tag = (propE.Property.Tag as TagInfo);
            if (tag == null)
                return null;    //  No answer

            return tag.IsVisible;
        }

        /// <summary>
        /// Passes the edit-mode switch to the companion of a tagged row and leaves untagged rows
        /// alone.
        /// </summary>
        public static void SetEditMode(PropertyEnumerator propE, bool editing)
        {
            TagInfo tag = (propE.Property.Tag as TagInfo);
            if (tag == null)
                return;         //  Not our enum

            tag._CompanionInfo._Companion.SetEditMode(editing);
        }

        #region ChangeEnumItemDisplayName

        /// <summary>
        /// Stores a member row's value as the new display name of its enum item. It then rewrites
        /// the parent grid property's PropertyValueDisplayedAsAttribute so the old name is swapped
        /// for the new one. Requires a tagged row with _EnumItem set, a string value, and a parent
        /// grid property that carries that attribute.
        /// </summary>
        private void ChangeEnumItemDisplayName(PropertyEnumerator propE)
        {
            TagInfo tag = (propE.Property.Tag as TagInfo);
            if (tag == null)
                return;

            #region Set display name
            // The old name is read before storing the new one, so it can still be found among the
            // parent's displayed values.
            string sOldKey = tag._CompanionInfo.GetEnumItemDisplayName(tag._EnumItem);
            object oVal = propE.Property.Value.GetValue();
            string sNewKey = (string)oVal;
            tag._CompanionInfo.SetEnumItemDisplayName(tag._EnumItem, sNewKey);
            #endregion

            #region Change replaced parent property in parent grid's active PropertyValueDisplayedAs attribute            
            // _ParentGridPropID is the described property's row, not the 'Selection Names' header,
            // so this reaches the list of names shown for the enum value.
            PropertyEnumerator parentPropE = m_pg.FindProperty(tag._ParentGridPropID);
            PropertyValueDisplayedAsAttribute attr = (PropertyValueDisplayedAsAttribute)parentPropE.Property.Value.GetAttribute(typeof(PropertyValueDisplayedAsAttribute));
            List<object> displayed = new List<object>();
            // Every entry equal to the old name is replaced and the others keep their order. For
            // example, displayed {Red, Green} with old Green and new Lime becomes {Red, Lime}. The
            // result is set as a new attribute instance.
            foreach (string dspInKey in attr.DisplayedValues)
            {
                if (dspInKey == sOldKey)
                {
                    displayed.Add((object)sNewKey);
                }
                else
                {
                    displayed.Add((object)dspInKey);
                }
            }
            var newAttr = new PropertyValueDisplayedAsAttribute((ICollection)displayed.ToArray());
            parentPropE.Property.Value.SetAttribute(newAttr);
            #endregion
        }

        #endregion

        /// <summary>
        /// Tells a TagInfo, and through it the PropertyChanged handler, which piece of companion
        /// text its row edits.
        /// </summary>
        public enum Edited
        {
            DisplayName,
            Description,
            VisibilityRule,
            EnumItemDisplayName,
            EnumItemDescription,
        }

        /// <summary>
        /// Per-row state stored as the grid property's Tag. It holds the companion being edited,
        /// which part of it, the parent row's id, the enum item for member rows and the text shown
        /// when the row was built.
        /// </summary>
        internal class TagInfo : PropertyGrid.GridTag
        {
            private readonly PropertyGrid m_pg;
            public int _ParentGridPropID { get; private set; }
            private int _ThisPropertyID { get; set; }
            private Property _ThisProp { get; set; }

            private readonly Node.CompanionInfo m_companionInfo;
            public Node.CompanionInfo _CompanionInfo { get { return m_companionInfo; } }

            private readonly Type m_managedPropertyValueType;
            public Type _ManagedPropertyValueType { get { return m_managedPropertyValueType; } }

            private readonly Attribute[] m_attrs;
            public Attribute[] GetAttributes() { return m_attrs; }

            /// <summary>
            /// Visibility depends only on the grid's display mode; the setter discards any assigned
            /// value.
            /// </summary>
            public override bool? IsVisible
            {
                get
                {
                    return m_pg._DisplayMode == PropertyGridDisplayMode.Editor;
                }
                set
                {
                    //  Read-only
                }
            }

            readonly private string m_sOriginallyDisplayed;
            public Edited _Edited { get; private set; }
            public Enum _EnumItem { get; set; }

            public TagInfo(PropertyGrid pg, Node.CompanionInfo companionInfo, Edited edited, PropertyEnumerator parentPropE, PropertyEnumerator propE, Type managedPropertyValueType, params Attribute[] attrs)
                : base(propE.Property)
            {
                m_pg = pg;
                m_companionInfo = companionInfo;
                m_managedPropertyValueType = managedPropertyValueType;
                m_attrs = attrs;

                this._Edited = edited;
                // Only the parent row's id is kept. ChangeEnumItemDisplayName looks the row up
                // again through the grid.
                this._ParentGridPropID = parentPropE.Property.Id;
                this._ThisPropertyID = propE.Property.Id;
                this._ThisProp = propE.Property;
                IsVisible = false;

                // The label combines the described type's name with the described property.
                m_label = new PropertyGrid.GridItemLabel(_CompanionInfo._DescribesType.Name, _CompanionInfo._DescribedProperty);

                // Snapshot of the displayed text, compared later by IsSelfModified. The row's
                // value must be non-null at this point.
                m_sOriginallyDisplayed = propE.Property.Value.GetValue().ToString();
            }

            /// <summary>
            /// Compares the current text with the construction snapshot. Editing 'Name' to 'Label'
            /// reports modified, and editing it back to 'Name' reports unmodified again.
            /// </summary>
            public override bool IsSelfModified
            {
                get
                {
                    var oVal = _ThisProp.Value.GetValue();
                    var sDisp = oVal.ToString();
                    return sDisp != m_sOriginallyDisplayed;
                }
            }

            readonly PropertyGrid.GridItemLabel m_label;
            public override PropertyGrid.GridItemLabel Label
            {
                get { return m_label; }
            }
        }

        #region EventHandlers

        private void Event_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only rows tagged by AttachManagedProperties are handled.
            TagInfo tag = (e.PropertyEnum.Property.Tag as TagInfo);
            if (tag == null)
                return;

            //  Store new name/description/description/visibility rule
            object o = e.PropertyEnum.Property.Value.GetValue();

            #region Store
            // Each case stores the new value in the companion. Display names and descriptions also
            // refresh how the grid shows them, while a new visibility rule is stored without a
            // refresh here.
            switch (tag._Edited)
            {
                case Edited.DisplayName:
                    tag._CompanionInfo.SetPropertyDisplayName((string)o);
                    m_pg.refreshDisplayNames();
                    break;
                case Edited.Description:
                    tag._CompanionInfo.SetPropertyDescription((string)o);
                    m_pg.refreshDescriptions();
                    break;
                case Edited.VisibilityRule:
                    tag._CompanionInfo.SetPropertyVisibilityRule(o);
                    break;
                // The 'Selection Names' and 'Selection Descriptions' header rows share these
                // Edited kinds but have no _EnumItem, so edits on them store nothing.
                case Edited.EnumItemDisplayName:
                    if (tag._EnumItem != null)
                        ChangeEnumItemDisplayName(e.PropertyEnum);
                    break;
                case Edited.EnumItemDescription:
                    if (tag._EnumItem != null)
                        tag._CompanionInfo.SetEnumItemDescription(tag._EnumItem, (string)o);
                    break;
                default:
                    // Every Edited value has a case above; a value added later without a case
                    // throws here.
                    throw new IllegalDefaultCase(tag._Edited);
            }
            #endregion

            // Runs after every handled edit so the grid can re-evaluate its changed state.
            m_pg.refreshAnyHasChangedState();
        }

        #endregion

        #region Managed property attachments

        /// <summary>
        /// Appends the companion-editing rows for one node under parentGridNode, each one hidden
        /// and tagged. nextID is advanced once per appended row, so the caller's counter stays
        /// unique across nodes. For example, if display name, description and visibility rule are
        /// editable and the enum has 3 items, it advances by 3 + (1 + 3) + (1 + 3) = 11.
        /// </summary>
        public void AttachManagedProperties(PropertyGrid pg, PropertyEnumerator parentGridNode, Node node, ref int nextID)
        {
            Node.CompanionInfo companionInfo = node._Companion;

            // A node that replaces another is edited through the replaced node's companion.
            if (node.ReplacedNode_ != null)
            {
                companionInfo = node.ReplacedNode_._Companion;
            }

            // Nodes without a companion get no rows.
            if (companionInfo == null)
                return;

            #region Display Name

            if (companionInfo.CanEditDisplayName())
            {
                // Display names and descriptions are looked up by the companion's name path.
                string sDisplayName = companionInfo._Companion._DisplayName[companionInfo._NamePath];
                string sDisplayNameHint = ("Edit to change the display name.");
                PropertyEnumerator propEnumDisplayName = pg.AppendManagedProperty(parentGridNode, nextID++, "Display Name", typeof(string),
                                                            sDisplayName, sDisplayNameHint);

                propEnumDisplayName.Property.Tag = new TagInfo(pg, companionInfo, Edited.DisplayName, 
                                                                parentGridNode, propEnumDisplayName, typeof(string));

                m_pg.ShowProperty(propEnumDisplayName, false);
            }

            #endregion

            #region Description

            if (companionInfo.CanEditDescription())
            {
                string sDescription = companionInfo._Companion._Description[companionInfo._NamePath];
                string sDescriptionHint = ("Edit to change the description");
                PropertyEnumerator propEnumDescription = pg.AppendManagedProperty(parentGridNode, nextID++, "Description", typeof(string),
                                                            sDescription, sDescriptionHint);

                propEnumDescription.Property.Tag = new TagInfo(pg, companionInfo, Edited.Description, 
                                                            parentGridNode, propEnumDescription, typeof(string));

                m_pg.ShowProperty(propEnumDescription, false);
            }

            #endregion

            #region Visibility Rule

            if (companionInfo.CanEditVisibilityRule())
            {
                // The visibility-rule store is read as a string-keyed dictionary. The row's type
                // is the rule value's runtime type, so that value must not be null.
                object objVis = ((IDictionary<string, object>)companionInfo._Companion._VisibilityRule)[companionInfo._NamePath];
                string sVisHint = "Edit to change the visibility rule.";

                List<Attribute> attrs = new List<Attribute>(1);

                var t = objVis.GetType();
                // For an enum rule, the row shows each member's translated display name, in
                // Enum.GetValues order, in place of the raw names.
                if (t.IsEnum)
                {
                    List<string> transList = new List<string>();
                    foreach (Enum item in Enum.GetValues(t))
                    {
                        MsgF msgf = Misc.Enumerations.EnumGUITools.GetDisplayName(item);
                        transList.Add(msgf.ToTranslatedString());
                    }
                    attrs.Add(new PropertyValueDisplayedAsAttribute(transList.ToArray()));
                }

                Attribute[] attrArr = attrs.ToArray();

                PropertyEnumerator propEnumVis = pg.AppendManagedProperty(parentGridNode, nextID++, "Visibility Rule", objVis.GetType(),
                                                            objVis, sVisHint, attrArr);

                propEnumVis.Property.Tag = new TagInfo(pg, companionInfo, Edited.VisibilityRule, parentGridNode, propEnumVis, objVis.GetType(), attrArr);

                m_pg.ShowProperty(propEnumVis, false);
            }

            #endregion

            #region Bool value labels

            companionInfo.CanEditBoolValueLabel();

            #endregion

            #region Enum value labels

            if (companionInfo.CanEditEnumItemDisplayName())
            {
                // Each entry maps an enum item to its strings: index 0 is used as the display name
                // and index 1 as the description.
                var dictDispNames = companionInfo.GetEnumItemDisplayNamesAndDescriptions();

                #region Display Names

                //  Sub Grid
                string sDisplayNameHint = "Edit to change the display name of the item.";
                // Header row with an empty value. Its members are appended under it, and its own
                // tag has no _EnumItem.
                PropertyEnumerator propEnumDisplayNames = pg.AppendManagedProperty(parentGridNode, nextID++, "Selection Names", typeof(string),
                                                            "", sDisplayNameHint);
                propEnumDisplayNames.Property.Tag = new TagInfo(pg, companionInfo, Edited.EnumItemDisplayName, 
                                                                parentGridNode, propEnumDisplayNames, typeof(string));
                m_pg.ShowProperty(propEnumDisplayNames, false);

                //  Sub Grid Members
                foreach (Enum key in dictDispNames.Keys)
                {
                    var strings = dictDispNames[key];

                    // Each member row is both labelled and valued with the item's current display
                    // name.
                    PropertyEnumerator propEnumDisplayName = pg.AppendManagedProperty(propEnumDisplayNames, nextID++, strings[0], typeof(string),
                                                                strings[0], "");
                    // The tag's parent is parentGridNode, not the header, so
                    // ChangeEnumItemDisplayName updates the described property's displayed values.
                    var tagInfo = new TagInfo(pg, companionInfo, Edited.EnumItemDisplayName, parentGridNode, propEnumDisplayName, typeof(string));
                    tagInfo._EnumItem = key;
                    propEnumDisplayName.Property.Tag = tagInfo;

                    m_pg.ShowProperty(propEnumDisplayName, false);
                    // Runs the edit path once with the row's initial value. This stores it as the
                    // item's display name and rebuilds the parent's displayed-values attribute.
                    ChangeEnumItemDisplayName(propEnumDisplayName);
                }

                #endregion

                #region Descriptions

                //  Sub Grid
                string sDescriptionHint = "Edit to change the description of the item.";
                PropertyEnumerator propEnumDescriptions = pg.AppendManagedProperty(parentGridNode, nextID++, "Selection Descriptions", typeof(string),
                                                            "", sDescriptionHint);
                propEnumDescriptions.Property.Tag = new TagInfo(pg, companionInfo, Edited.EnumItemDescription, 
                                                                parentGridNode, propEnumDescriptions, typeof(string));
                m_pg.ShowProperty(propEnumDescriptions, false);

                //  Sub Grid Members
                foreach (Enum key in dictDispNames.Keys)
                {
                    var strings = dictDispNames[key];

                    // Description rows mirror the name rows and are keyed by the same enum items.
                    // Edits on them only store the description and leave the parent's attribute
                    // untouched.
                    PropertyEnumerator propEnumDescription = pg.AppendManagedProperty(propEnumDescriptions, nextID++, strings[1], typeof(string),
                                                                strings[1], "");
                    var tagInfo = new TagInfo(pg, companionInfo, Edited.EnumItemDescription, parentGridNode, propEnumDescription, typeof(string));
                    tagInfo._EnumItem = key;
                    propEnumDescription.Property.Tag = tagInfo;

                    m_pg.ShowProperty(propEnumDescription, false);
                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
