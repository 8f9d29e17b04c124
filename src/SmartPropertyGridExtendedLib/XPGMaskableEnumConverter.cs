/*
 * Supplies a maskable enum converter whose standard values come from the tree node behind the
 * edited property. It reads the node from the property's NodeReferenceAttribute, then builds
 * EnumInfo from the property type, the node's creation attributes and the companion's display
 * names.
 */
using System.ComponentModel;
using Misc.Exceptions;
using Selmerix.Localization;
using PropertyDescriptionCompanion;
using Misc.Collections;
using Misc.Enumerations;
using static SmartPropertyGridExtendedLib.PropertyTree;

namespace SmartPropertyGridExtendedLib
{
    public class XPGMaskableEnumConverter : MaskableEnumConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The context must be the grid's PropertyTypeDescriptorContext; only visible values
            // are returned.
            var propE = ((VisualHint.SmartPropertyGrid.PropertyTypeDescriptorContext)context).OwnerPropertyEnumerator;
            var nra = ((NodeReferenceAttribute)propE.Property.Value.GetAttribute(typeof(PropertyTree.NodeReferenceAttribute)));
            PreNode treeNode = nra._Node;

            var displayDescAndVals = treeNode._Companion.GetEnumItemDisplayNameAndDescriptions2();
            EnumInfo eInfo = EnumInfo.ForType(
                treeNode.Property.Descriptor.PropertyType,
                treeNode._PropertyCreationAttributes,
                displayDescAndVals);
            return new StandardValuesCollection(eInfo._VisibleValues);
        }
    }
}
