/*
 * Represents one node in a chain of properties reached by reflection from a root object. A root
 * item holds the object itself. Each child item holds a PropertyDescriptor and takes as its owner
 * the value its parent yields when the child is built. Values, names, paths, read-only checks and
 * ToString all walk the Parent links up to the root. Tags live in a TagHandler that is created
 * only on the first setTag. An item with neither owner nor descriptor is the empty item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;


using Misc.Exceptions;
using Misc.Diagnostics;
using Misc.Collections;
using Misc.Tagging;


namespace Misc.Reflection
{
    public class PropertyItem : ITagHandler
    {
        public class TagInfo { }
        public class AttributeOverrideTag : TagInfo
        { 
            public List<System.Attribute> Overrides { get; set; }
        }

        /// <summary>
        /// A separate slot from the named tags in m_tagHandler. It is set and read from outside and
        /// never used by this class.
        /// </summary>
        public TagInfo Tag { get; set; }
        private readonly PropertyItem m_parent;
        public PropertyItem Parent { get { return m_parent; } }
        private readonly PropertyDescriptor m_descriptor;
        public PropertyDescriptor Descriptor { get { return m_descriptor; } }
        private readonly object m_owner;
        public object Owner { get { return m_owner; } }

        /// <summary>
        /// Stays null until setTag creates it. constainsTag treats null as "no such tag".
        /// </summary>
        private TagHandler m_tagHandler;

        public PropertyItem()
        {
            m_parent = null;
            m_owner = null;
            m_descriptor = null;
            m_tagHandler = null;
        }
        public PropertyItem(object root)
        {
            // A root needs a real object, because its name and value both come from Owner.
            ArgumentCheck.FailOnNullR(0, root);
            m_owner = root;
            m_descriptor = null;
            m_parent = null;
            m_tagHandler = null;
        }
        public PropertyItem(PropertyItem parent, PropertyDescriptor descr)
        {
            ArgumentCheck.FailOnNullD(0, parent);
            ArgumentCheck.FailOnNullD(1, descr);
            m_descriptor = descr;
            m_parent = parent;
            // The owner is read from the parent once, here, and cannot change. If the parent's
            // value is later replaced, this item keeps reading from the old object. A parent
            // yielding null is rejected by the check below.
            m_owner = parent.getValue(); 
            if (m_owner == null) { throw new Exceptions.PostConditionFailed(); }

            m_tagHandler = null;
        }
        public PropertyItem(PropertyItem src)
        {
            m_descriptor = src.Descriptor;
            m_owner = src.Owner;
            m_parent = src.m_parent;
            // The copy gets its own TagHandler object built from the source's, so a later setTag
            // on either item goes into that item's handler only.
            m_tagHandler = (src.m_tagHandler!=null) ? new TagHandler(src.m_tagHandler) : null;
        }
        public bool constainsTag(string name)
        {
            return m_tagHandler != null && m_tagHandler.constainsTag(name);
        }
        public Tag getTag(string name)
        {
            return m_tagHandler.getTag(name);
        }
        public void setTag(string name, Tag tag)
        {
            if (m_tagHandler==null) { m_tagHandler = new TagHandler(); }
            m_tagHandler.setTag(name, tag);
        }
        /// <summary>
        /// A root (no descriptor) returns its object. A child reads its property from the owner
        /// captured at construction. The empty item returns null.
        /// </summary>
        public object getValue()
        {
            if (Descriptor == null) { return Owner; }
            if (Owner == null) { return null; }
            return Descriptor.GetValue(this.Owner);
        }
        /// <summary>
        /// isEmpty and isRoot are exclusive. A child item has a descriptor and so is neither.
        /// </summary>
        public bool isEmpty() { return Owner == null && null == Descriptor; }
        public bool isRoot() { return (Owner != null && null == Descriptor); }
        /// <summary>
        /// A child uses its property name and a root uses the name of its object's type. "no-name"
        /// covers the empty item.
        /// </summary>
        public string getName()
        {
            if (!isRoot())
            {
                if (Descriptor == null) { return "no-name"; }
                return Descriptor.Name;
            }
            return getRootName();
        }
        private string getRootName()
        {
            return Reflection.Name.get(Owner.GetType());
        }
        public string getTypedName()
        {
            if (!isRoot())
            {
                if (Descriptor == null) { return "no-name[no-type]"; }
                return Descriptor.Name + "[" + Reflection.Name.get(Descriptor.PropertyType) + "]";
            }
            return getRootName();
        }
        /// <summary>
        /// Walks from this item up to the root and reports true if any descriptor on the way is
        /// read-only. So a writable property reached through a read-only property still counts as
        /// read-only.
        /// </summary>
        public bool isReadOnly()
        {
            PropertyItem pdHlp = this;
            while (!pdHlp.isRoot())
            {
                if (pdHlp.Descriptor.IsReadOnly) { return true; }
                pdHlp = pdHlp.Parent;
            }
            return false;
        }
        /// <summary>
        /// Starts with this item's name and inserts each ancestor's name in front. For a root named
        /// R with child A and grandchild B, the path of B is "R.A.B".
        /// </summary>
        public string getPath()
        {
            StringBuilder path = new StringBuilder();
            path.Append(getName());
            for (PropertyItem pdHlp = Parent; pdHlp != null; pdHlp = pdHlp.Parent)
            {
                path.Insert(0, pdHlp.getName() + ".");
            }
            return path.ToString();
        }
        /// <summary>
        /// Same walk as getPath but with typed names, so the path of B becomes
        /// "R.A[TypeOfA].B[TypeOfB]", where the root keeps its plain type name.
        /// </summary>
        public string getTypedPath()
        {
            StringBuilder path = new StringBuilder();
            path.Append(getTypedName());
            for (PropertyItem pdHlp = Parent; pdHlp != null; pdHlp = pdHlp.Parent)
            {
                path.Insert(0, pdHlp.getTypedName() + ".");
            }
            return path.ToString();
        }

        /// <summary>
        /// Each step, from this item up to the root, inserts "(name)value" at the front, and every
        /// step after the first puts "-&gt;" before its segment. This puts the root's segment
        /// first. Any exception thrown during the walk, for example by a property getter, is turned
        /// into "Exception: " plus its message instead of escaping.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder nameList = new StringBuilder();

                PropertyItem pdHlp = this;
                bool first = true;
                bool isRoot = pdHlp.isRoot();
                do
                { 
                    object hlpValue = pdHlp.getValue();
                    string name = pdHlp.getName();
                    string namedValue = string.Format("{0}({1}){2}", (first ? "" : "->"), name, hlpValue != null ? hlpValue : "null");

                    nameList.Insert(0, namedValue);
                    first = false;

                    isRoot = pdHlp.isRoot();
                    pdHlp = pdHlp.Parent;
                }
                while (!isRoot);

                return "[" + nameList.ToString() + "]";
            }
            catch(Exception e)
            {
                return "Exception: " + e.Message;
            }
        }
    }
}
