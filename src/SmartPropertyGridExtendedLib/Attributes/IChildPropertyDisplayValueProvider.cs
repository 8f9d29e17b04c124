/*
 * Lets an object supply the display text for a given child property descriptor.
 */
using Misc.GUI;
using System.ComponentModel;


namespace SmartPropertyGridExtendedLib.Attributes
    {
    public interface IChildPropertyDisplayValueProvider
        {
        string getDisplayValue(PropertyDescriptor prop);
        }
    }
