/*
 * Interval3 variant whose _Projector property hides the base one with an IntervalProjector type;
 * the getter casts the base projector, so a projector of another type makes it throw
 * InvalidCastException.
 */
using System.ComponentModel;
namespace LimitsLib.Constraints2
{
    public class IntervalProjectedInterval : Interval3
    {
        [Browsable(false)]
        public IntervalProjector _Projector
        {
            get
            {
                return (IntervalProjector)base._Projector;
            }
            set
            {
                base._Projector = value;
            }
        }

        public IntervalProjectedInterval(System.Type numericType)
            : base(numericType)
        {
        }
        public IntervalProjectedInterval(Scalar min, Scalar max, bool useToleranceMode)
            : base(min, max, useToleranceMode)
        {
        }

        public IntervalProjectedInterval(Scalar min, Scalar max)
            : this(min, max, false)
        {

        }

        public IntervalProjectedInterval(Interval3 src)
            : base(src)
        {
            // Gives the copy its own projector instance made with CreateCopy from the source's
            // projector, rather than leaving it to whatever the base copy constructor handles.
            this._Projector = IntervalProjector.CreateCopy((IntervalProjector)src._Projector);
        }

    }
}
