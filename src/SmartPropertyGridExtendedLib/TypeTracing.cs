using System;
using System.Collections.Generic;
using System.IO;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// Writes attribute lists for the grid's diagnostics, one attribute a line.
    /// </summary>
    public static class TypeTracing
    {
        /// <summary>
        /// Text of one attribute in the listing.
        /// </summary>
        public delegate string AttributeDisplay(Attribute attr);

        public static void showAttributes(string indent, List<Attribute> attrs, TextWriter wr, AttributeDisplay displayAttr)
        {
            foreach (Attribute attr in attrs)
                wr.WriteLine("{0}    {1}", indent, displayAttr(attr));
        }
    }
}
