/*
 * Wraps a reflected property or field behind one abstract Variable so callers can read, write and
 * describe either kind the same way. create inspects the MemberInfo and returns a PropVar for a
 * PropertyInfo or a FieldVar for a FieldInfo, throwing ArgumentException for any other member
 * kind. Each subclass keeps its typed MemberInfo alongside the base copy and forwards value access
 * and metadata to reflection. canGetValue and canSetValue combine the CanRead or CanWrite
 * capability with a non-null target object.
 */
using System;
using Misc.Diagnostics;
using System.Reflection;

namespace Misc.Reflection
{
    public abstract class Variable
    {
        readonly MemberInfo m_member;        // the underlying property or field

        public MemberInfo Member
        {
            get { return m_member; }
        }

        public Variable(MemberInfo member)
        {
            ArgumentCheck.FailOnNullR(0, member);
            m_member = member;
        }

        public abstract object getValue(object thisObj);

        public abstract void setValue(object thisObj, object val);

        public virtual bool canSetValue(object thisObj)
        {
            // A null target gives false here even for static members, whose reflection access
            // would not need an instance.
            return this.CanWrite && null != thisObj;
        }

        public virtual bool canGetValue(object thisObj)
        {
            return this.CanRead && null != thisObj;
        }

        public abstract Type ValueType
        {
            get;
        }

        public abstract string Name
        {
            get;
        }

        public abstract bool CanWrite
        {
            get;
        }

        public abstract bool CanRead
        {
            get;
        }

        public abstract string Signature
        {
            get;
        }

        public abstract string ShortSignature
        {
            get;
        }

        static public Variable create(MemberInfo member)
        {
            ArgumentCheck.FailOnNullR(0, member);
            // Properties are tested before fields; a member matching neither, such as a method,
            // reaches the throw.
            PropertyInfo prop = member as PropertyInfo;
            if (null != prop) {
                return new PropVar(prop);
            }
            FieldInfo field = member as FieldInfo;
            if (null != field) {
                return new FieldVar(field);
            }
            throw new ArgumentException(String.Format(
                "Passed member info {0} in type {1} is neither a property or field",
                member.Name, Reflection.Name.get(member.DeclaringType)));
        }

        /// <summary>
        /// Return signature of this instance in a reasonable format.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return String.Format(
                "[{0}] {1}",
                Reflection.Name.get(this.GetType()),
                this.Signature);
        }
    }

    public class PropVar : Variable
    {
        private readonly PropertyInfo m_prop;

        public PropertyInfo Prop
        {
            get { return m_prop; }
        }

        /// <summary>
        /// Creates instance to an existing property.
        /// </summary>
        /// <param name="prop"></param>
        public PropVar(PropertyInfo prop)
            : base(prop)
        {
            this.m_prop = prop;
        }

        public override object getValue(object thisObj)
        {
            // Passes no index arguments, so this targets non-indexed properties; the same holds
            // for setValue.
            return this.m_prop.GetValue(thisObj, null);
        }

        public override void setValue(object thisObj, object val)
        {
            this.m_prop.SetValue(thisObj, val, null);
        }

        public override Type ValueType
        {
            get { return m_prop.PropertyType; }
        }

        public override string Name
        {
            get { return this.m_prop.Name; }
        }

        public override bool CanRead
        {
            get { return this.m_prop.CanRead; }
        }

        public override bool CanWrite
        {
            get { return this.m_prop.CanWrite; }
        }

        public override string Signature
        {
            // Signature and ShortSignature both delegate formatting to Reflection helpers, one
            // with the full and one with the short property form.
            get { return Reflection.PropertySignature(this.m_prop); }
        }

        public override string ShortSignature
        {
            get { return Reflection.ShortPropertySignature(this.Prop); }
        }
    }
    public class FieldVar : Variable
    {
        private readonly FieldInfo m_field;

        public FieldInfo Field
        {
            get { return m_field; }
        }

        /// <summary>
        /// Creates instance to an existing field.
        /// </summary>
        /// <param name="field"></param>
        public FieldVar(FieldInfo field)
            : base(field)
        {
            this.m_field = field;
        }

        public override object getValue(object thisObj)
        {
            return this.m_field.GetValue(thisObj);
        }

        public override void setValue(object thisObj, object val)
        {
            this.m_field.SetValue(thisObj, val);
        }

        public override Type ValueType
        {
            get { return m_field.FieldType; }
        }

        public override string Name
        {
            get { return this.m_field.Name; }
        }

        public override bool CanRead
        {
            // Fields report readable unconditionally, whereas a property may lack a getter.
            get { return true; }
        }

        public override bool CanWrite
        {
            // readonly fields (IsInitOnly) and const fields (IsLiteral) are not writable; for
            // example a const field returns false here.
            get { return !this.m_field.IsInitOnly && !this.m_field.IsLiteral; }
        }

        public override string Signature
        {
            // Built from the field's type name and its own name separated by a space;
            // ShortSignature reuses this same string.
            get { return String.Format("{0} {1}", Reflection.Name.get(this.m_field.FieldType), this.m_field.Name); }
        }

        public override string ShortSignature
        {
            get { return Signature; }
        }
    }

}
