/*
 * Wraps a value, exposes it through Value, and reports through reflection which public field holds
 * it.
 */
using System;
using System.Reflection;

namespace Misc.UtilityClasses
{
    public class Holder
    {
        public Object oItem;

		/// <summary>
		/// The field is looked up by name, so renaming oItem makes this null.
		/// </summary>
		private static readonly FieldInfo s_field = typeof(Holder).GetField("oItem");

        public virtual Object Value { get { return oItem; } }

		public virtual FieldInfo Field { get { return s_field; } }

		protected Holder()
		{

		}

		public Holder(Object oItem)
        {
            this.oItem = oItem;
        }
    }

    public class Holder<T> : Holder
    {
        [PSerialization.Attributes.PSerializable]
        public T item;

		private static readonly FieldInfo s_field = typeof(Holder<T>).GetField("item");

		protected Holder()
		{

		}

		public Holder(T item) 
            : base(item)
        {
            // Both oItem and item hold the value after construction, but a later write to one
            // public field does not update the other.
            this.item = item;
        }

		public override FieldInfo Field { get { return s_field; } }

		public override Object Value { get { return item; } }
    }
}
