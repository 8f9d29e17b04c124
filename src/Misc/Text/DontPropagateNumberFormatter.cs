/*
 * Declares a marker attribute with no data and no usage restriction.
 */
using System;

namespace Misc.Text {
    public class DontPropagateNumberFormatter : Attribute {
        public DontPropagateNumberFormatter() { }
    }
}
