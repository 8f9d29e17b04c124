/*
 * Base class for interval types. It supplies per-instance IDs, plus static helpers that take a
 * grid PropertyItem for one bound and find the property or value of the other bound on the same
 * parent. Property lookup scans the parent type's descriptors for the MinMaxAttribute of the
 * wanted kind. Value lookup reads the parent's current value as an IInterval. The nested enums
 * describe how a value or interval lies relative to another, and whether interval ends are open or
 * closed.
 */
using System;
using Misc.ValueManagement;
using Misc.StateManagement;
using Misc.Copying;
using Misc.Diagnostics;
using Misc.Collections.Generic;
using Misc.Reflection;
using System.ComponentModel;
using System.Threading;

namespace LimitsLib.Constraints
{
    public abstract class Interval
        : ICopyable,
        IHasInstanceID
    { 
        /// <summary>
        /// An explicit implementation cannot be overridden, so a derived class has to re-implement
        /// ICopyable itself. Otherwise copying through ICopyable throws.
        /// </summary>
        object ICopyable.getCopy_()
        {
            throw new NotSupportedException("This method must be implemented by the derived class");
        }

        #region Find property on min/max counterpart
        /// <summary>
        /// Finds a sibling property on the parent's type by its MinMaxAttribute. Asking for the max
        /// matches the attribute marked as max, and likewise for the min. Throws if no match exists.
        /// </summary>
        private static PropertyItem getCjMinMaxProp(PropertyItem prop, bool getMax)
        {
            // Only prop.Parent is used. The result is the first descriptor, in TypeDescriptor
            // order, whose attribute has the wanted kind, and prop itself is not excluded.
            var cladProps = TypeDescriptor.GetProperties(prop.Parent.Descriptor.PropertyType);
            PropertyDescriptor piCj = null;
            MinMaxAttribute attr;
            foreach( PropertyDescriptor pd in cladProps )
            {
                attr = pd.Attributes.FindSingleOfBase<MinMaxAttribute>();
                if (attr != null)
                {
                    if ((getMax && attr._IsMax) || (!getMax && attr._IsMin))
                    {
                        piCj = pd;
                        break;
                    }
                }
            }
            if (piCj == null)
                throw new InvalidOperationException("Unable to find conjugate min/max property");
            return new PropertyItem(prop.Parent, piCj);
        }
        #endregion
        /// <summary>
        /// The parent's value is taken as an IInterval. If it is not one, the as cast yields null
        /// and reading Max_ or Min_ throws NullReferenceException.
        /// </summary>
        private static object getCjMinMax(PropertyItem prop, bool getMax)
        {
            var propParentValue = prop.Parent.getValue();
            var ival = propParentValue as IInterval;
            return getMax ? ival.Max_ : ival.Min_;
        }
        /// <summary>
        /// Given the min property, returns the interval's current Max_. getConjugateMin mirrors
        /// this for the max property.
        /// </summary>
        public static object getConjugateMax(PropertyItem minProp)
        {
            return getCjMinMax(minProp, true);
        }
        public static object getConjugateMin(PropertyItem maxProp)
        {
            return getCjMinMax(maxProp, false);
        }
        public static PropertyItem getConjugateMaxProp(PropertyItem minProp)
        {
            return getCjMinMaxProp(minProp, true);
        }
        /// <summary>
        /// This passes false, the opposite flag to getConjugateMaxProp.
        /// </summary>
        public static PropertyItem getConjugateMinProp(PropertyItem maxProp)
        {
            return getCjMinMaxProp(maxProp, false);
        }

        /// <summary>
        /// Interval is not generic, so one counter is shared by every derived interval type, and
        /// the first ID handed out is 1.
        /// </summary>
        readonly int m_instanceID = getNextID();
        int IHasInstanceID.InstanceID { get { return m_instanceID; } }
        static int nextID;
        private static int getNextID()
        {
            return Interlocked.Increment(ref nextID);
        }

        protected Interval() { }

        /// <summary>
        /// Marks a property of an interval type as its min or max bound for getCjMinMaxProp. At
        /// most one may be placed on each property.
        /// </summary>
        [global::System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
        internal class MinMaxAttribute : Attribute
        {
            readonly Misc.MinMax.MinMax m_minMax;
            public bool _IsMin { get { return m_minMax == Misc.MinMax.MinMax.Min; } }
            public bool _IsMax { get { return m_minMax == Misc.MinMax.MinMax.Max; } }
            public MinMaxAttribute(Misc.MinMax.MinMax minMax)
            {
                m_minMax = minMax;
            }
        }

        /// <summary>
        /// Result of Constrainable.GetOverlap for a single value tested against [min,max].
        /// </summary>
        internal enum Overlap
        {
            Inside, Overlapped, Outside
        }
        internal enum End
        {
            Closed, Open
        }
        /// <summary>
        /// Combined members are unions of bits: Open is 0x05 and Closed is 0x0A, so each side can
        /// be tested with a flag check.
        /// </summary>
        [Flags]
        internal enum ExtendedEnd
        {
            LeftOpen    = 0x01,
            LeftClosed  = 0x02,
            RightOpen   = 0x04,
            RightClosed = 0x08,
            Open        = LeftOpen | RightOpen,
            Closed      = LeftClosed | RightClosed
        }
        /// <summary>
        /// AEqualsB is 0x03, the union of AContainsB and AContainedInB, so a test for either
        /// containment bit is also true for equal intervals.
        /// </summary>
        [Flags]
        internal enum ExtendedOverlap
        {
            _Undefined      = 0x00,
            AEqualsB        = 0x03,
            AContainsB      = 0x01,
            AContainedInB   = 0x02,
            ALeftOfB        = 0x04,
            ARightOfB       = 0x08,
            ALeftOverlapsB  = 0x10,
            ARightOverlapsB = 0x20
        }
    }
}
