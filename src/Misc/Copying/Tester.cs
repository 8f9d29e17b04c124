/*
 * Checks that copying through ICopyable<A> keeps the runtime type: a B viewed as an A is copied,
 * cast back to B and compared on X and Y. Each class's typed getCopy calls its own explicit
 * getCopy_, which runs the copy constructor. Because B lists ICopyable again, the call made inside
 * A's getCopy goes to B's getCopy_ when the object is a B.
 */
using Misc.Exceptions;

using static Selmerix.Localization.Msg;

namespace Misc.Copying
{
    public static class Tester
    {
        public class A : ICopyable<A>, ICopyable
        {
            int m_x;
            public int X
            {
                get
                {
                    return m_x;
                }
            }
            public A(int x)
            {
                m_x = x;
            }
            public A(A src)
            {
                this.m_x = src.m_x;
            }
            A ICopyable<A>.getCopy()
            {
                // The 'as' cast yields null rather than throwing if getCopy_ returns something
                // that is not an A.
                return ((ICopyable)this).getCopy_() as A;
            }
            object ICopyable.getCopy_()
            {
                return new A(this);
            }
        }
        public class B : A, ICopyable<B>, ICopyable
        {
            /// <summary>
            /// Separate from A's private m_x; B's copy constructor copies both, A's one through
            /// base(src).
            /// </summary>
            int m_x;
            public int Y
            {
                get
                {
                    return m_x;
                }
            }
            public B(A srcA, int x)
                : base(srcA)
            {
                m_x = x;
            }
            public B(B src)
                : base(src)
            {
                this.m_x = src.m_x;
            }
            B ICopyable<B>.getCopy()
            {
                return ((ICopyable)this).getCopy_() as B;
            }
            object ICopyable.getCopy_()
            {
                return new B(this);
            }
        }

        static public bool test(MsgList result)
        {
            var a = new A(1);
            var b = new B(a, 2);
            var cc = (A)b;
            var d = ((ICopyable<A>)cc).getCopy();
            var b2 = (B)d;
            if((b2.X != b.X) || (b2.Y != b.Y))
            {
                throw new PostConditionFailed();
            }
            return true;
        }
    }
}
