using System.Linq;

namespace Misc.Tagging
{
    ///
    /// A Tag is a class useful for detecting whether a given object already has some attributes applied.
    /// It helps to check consistency. 
    /// It's an alternative to keeping an enum in an object and verifying that that enum is the appropriate 
    /// value before using some properties of the object.
    /// Tag is an abstract class for which you can inherit and implement as you see fit.
    ///
    /// A classic example is a tag of whether an object has been initialized or not. This can help prevent 
    /// exceptions from being thrown.
    /// 
    public abstract class Tag : Misc.Copying.ICopyable<Tag>, Misc.Diagnostics.IHasInstanceID
    {
        #region ICopyable<Tag> Members

        ///
        /// ->Implement this to do the copying and return the copy.<-
        ///
        protected abstract Tag getCopy();
        /// <summary>
        /// Both interface copy methods forward to the single abstract getCopy, so subclasses
        /// implement copying once.
        /// </summary>
        object Copying.ICopyable.getCopy_() { return getCopy(); }
        Tag Copying.ICopyable<Tag>.getCopy() { return getCopy(); }
        #endregion

        private static int nextID;
        private static int getNextID()
        {
            // Interlocked keeps the IDs distinct when tags are created on several threads. The
            // first tag gets 1.
            return System.Threading.Interlocked.Increment(ref nextID);
        }

        /// <summary>
        /// Assigned once in the field initializer, before any subclass constructor body runs.
        /// </summary>
        private readonly int m_instanceID = getNextID();
        ///
        /// Automatically generated unique serial number of this instance.
        ///
        int Diagnostics.IHasInstanceID.InstanceID { get { return m_instanceID; } }
    }
}
