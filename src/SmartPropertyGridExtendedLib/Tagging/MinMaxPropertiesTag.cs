/*
 * Tag attached to an IInterval that records the grid Property editing one of its bounds, and
 * whether that bound is the min. applyMin and applyMax create the tag and attach it through
 * Tagger.addTag. Copying produces a new tag that refers to the same grid Property.
 */
using LimitsLib.Constraints;
using Misc.Tagging;
using VisualHint.SmartPropertyGrid;
using Misc.Diagnostics;

namespace SmartPropertyGridExtendedLib.Tagging
{  
    public class MinMaxPropertiesTag : Tag
    {
        readonly Property m_minmaxProperty;
        readonly bool m_isMin;

        MinMaxPropertiesTag(MinMaxPropertiesTag src)
        {
            m_minmaxProperty = src.m_minmaxProperty;
            m_isMin = src.m_isMin;
        }
        MinMaxPropertiesTag(Property gridPropMinMax, bool isMin)
        {
            m_minmaxProperty = gridPropMinMax;
            m_isMin = isMin;
        }
        internal static MinMaxPropertiesTag applyMinMax(IInterval interval, Property gridPropMinMax, bool isMin)
        {
            var tag = new MinMaxPropertiesTag(gridPropMinMax, isMin);
            Tagger.addTag(interval, tag);
            return tag;
        }
        internal static void applyMin(IInterval interval, Property gridPropMin)
        {
            applyMinMax(interval, gridPropMin, true);
        }
        internal static void applyMax(IInterval interval, Property gridPropMax)
        {
            applyMinMax(interval, gridPropMax, false);
        }
        public Property MinMaxProperty { get { return m_minmaxProperty; } }
        public bool IsMin { get { return m_isMin; } }
        protected override Tag getCopy()
        {
            return new MinMaxPropertiesTag(this);
        }
        public override string ToString()
        {
            // Formats as property name, min or max, and the instance ID in parentheses, for
            // example Width:min (3).
            return string.Format("{0}:{1} ({2})", m_minmaxProperty.Name, IsMin ? "min" : "max", ((IHasInstanceID)this).InstanceID);
        }
    }
}
