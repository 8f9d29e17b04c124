/*
 * Tags an enum with a single integer button limit, stored once at construction and read back
 * through MaxButtonCount.
 */
using System;

namespace SmartPropertyGridExtendedLib.Attributes
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class MaxButtonCountAttribute : Attribute
    {
        private readonly int m_maxButtonCount;
        public int MaxButtonCount { get { return m_maxButtonCount; } }

        public MaxButtonCountAttribute(int maxButtonCount) { m_maxButtonCount = maxButtonCount; }
    }
}
