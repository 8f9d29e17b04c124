/*
 * Holds the bounds of a constrained value: an absolute minimum and maximum and, inside them, an
 * application minimum and maximum, each marked for PSerialization under a fixed name. The interval
 * subclass adds its own Min and Max fields. Copy constructors duplicate the values field by field,
 * each object takes a fresh instance ID from a static counter, and MakeGarbage fills an instance
 * with fixed literals converted to T.
 */
using System;

using PSerializableAttribute = PSerialization.Attributes.PSerializableAttribute;
using PSerializedAsAttribute = PSerialization.Attributes.PSerializedAsAttribute;

namespace LimitsLib {
    //  Defaults class
    //  ConstrainedDefaults holds the absolute minimum and maximum and the application
    //  minimum and maximum of a value. ConstrainedIntervalDefaults adds the interval's
    //  own Min and Max.
    public class ConstrainedDefaults<T>
        : Misc.Diagnostics.IHasInstanceID where T : IComparable<T> {
        /// <summary>
        /// Starts at -1, so the first instance gets ID 0; because static fields belong to each
        /// constructed generic type, every T counts separately.
        /// </summary>
        private static int s_prevID = -1;
        private readonly int m_instanceID = nextID();
        private T m_absoluteMin;
        private T m_absoluteMax;

        [PSerializable, PSerializedAs( "AbsoluteMin" )]
        public T _AbsoluteMin {
            get { return m_absoluteMin; }
            set { m_absoluteMin = value; }
        }
        
        //  _AbsoluteMax value: 
        //  More semantically, absolute hardware maximum.
        [PSerializable, PSerializedAs( "AbsoluteMax" )]
        public T _AbsoluteMax {
            get { return m_absoluteMax; }
            set { m_absoluteMax = value; }
        }

        //  AppsMin property: Application minimum.
        [PSerializable, PSerializedAs( "AppsMin" )]
        public T _AppsMin { get; set; }

        //  _AppsMax value: 
        //  More semantically, the application maximum.
        [PSerializable, PSerializedAs( "AppsMax" )]
        public T _AppsMax { get; set; }

        public ConstrainedDefaults() { }
        /// <summary>
        /// Null src throws ArgumentNullException; the copy gets its own new instance ID, not src's.
        /// </summary>
        public ConstrainedDefaults( ConstrainedDefaults<T> src ) {
            if (src == null) {
                throw new ArgumentNullException();
            }

            this._AbsoluteMin = src._AbsoluteMin;
            this._AbsoluteMax = src._AbsoluteMax;
            this._AppsMin = src._AppsMin;
            this._AppsMax = src._AppsMax;
        }

        public override string ToString() {
            // Example: absolute bounds 0 and 100 with application bounds 10 and 90 give "[0 .. (10
            // .. 90) .. 100]".
            return string.Format(
                "[{0} .. ({1} .. {2}) .. {3}]",
                this._AbsoluteMin, this._AppsMin, this._AppsMax, this._AbsoluteMax
                );
        }
        public static ConstrainedDefaults<T> MakeGarbage() {
            ConstrainedDefaults<T> ret = new ConstrainedDefaults<T>();
            // Convert.ChangeType turns the int literals into T and throws when T cannot hold them
            // or is not convertible.
            ret._AbsoluteMin = (T)( Convert.ChangeType( -88888, typeof( T ) ) );
            ret._AbsoluteMax = (T)( Convert.ChangeType( 88888, typeof( T ) ) );
            ret._AppsMin = (T)( Convert.ChangeType( -77777, typeof( T ) ) );
            ret._AppsMax = (T)( Convert.ChangeType( 77777, typeof( T ) ) );
            return ret;
        }
        //  static method nextID: 
        //
        private static int nextID() {
            return ++s_prevID;
        }
        int Misc.Diagnostics.IHasInstanceID.InstanceID {
            get { return m_instanceID; }
        }
    }
    public class ConstrainedIntervalDefaults<T> : ConstrainedDefaults<T>
        where T : IComparable<T> {
        //  Min value: 
        //  In order to support Interval objects' Min/Max properties, I need these values
        //  to be accessible.
        [PSerializable, PSerializedAs( "Min" )]
        public T _Min;

        //  _Max value: 
        [PSerializable, PSerializedAs( "Max" )]
        public T _Max;

        public ConstrainedIntervalDefaults() { }
        /// <summary>
        /// Copies only the four base values; _Min and _Max keep T's default.
        /// </summary>
        public ConstrainedIntervalDefaults( ConstrainedDefaults<T> baseSrc )
            : base( baseSrc ) {
        }
        public ConstrainedIntervalDefaults( ConstrainedIntervalDefaults<T> src )
            : base( src ) {
            this._Min = src._Min;
            this._Max = src._Max;
        }
        /// <summary>
        /// Hides the base MakeGarbage, takes the four base values from it and also sets _Min and
        /// _Max.
        /// </summary>
        public new static ConstrainedIntervalDefaults<T> MakeGarbage() {
            ConstrainedIntervalDefaults<T> ret = new ConstrainedIntervalDefaults<T>(
                ConstrainedDefaults<T>.MakeGarbage()
                );
            ret._Min = (T)( Convert.ChangeType( -66666, typeof( T ) ) );
            ret._Max = (T)( Convert.ChangeType( 66666, typeof( T ) ) );
            return ret;
        }
    }
}
