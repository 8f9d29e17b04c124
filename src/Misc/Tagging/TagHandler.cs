/*
 * Keeps named tags in a dictionary that is created only on the first setTag, so an empty handler
 * has no dictionary. Copying goes through the copy constructor, which copies each tag through its
 * own ICopyable<Tag>. Every instance, copies included, gets a new ID from a static counter.
 */
using System;
using System.Collections.Generic;
using Misc.Copying;
using Misc.Diagnostics;
using System.Threading;

namespace Misc.Tagging
{
    /// <summary>
    /// Implements ITagHandler by storing a {name, Tag} dictionary.
    /// </summary>
    public class TagHandler : ITagHandler, ICopyable<TagHandler>, ICopyable, IHasInstanceID
    {
        #region Tag Infrastructure
        public TagHandler() { }

        /// <summary>
        /// A tag that does not implement ICopyable&lt;Tag&gt; throws InvalidCastException, and a
        /// null tag throws NullReferenceException.
        /// </summary>
        public TagHandler(TagHandler src)
        {
            if (src.m_tags != null)
            {
                m_tags = new Dictionary<string, Tag>(src.m_tags.Count);
                foreach (var kv in src.m_tags)
                {
                    m_tags.Add(kv.Key, ((ICopyable<Tag>)kv.Value).getCopy());
                }
            }
        }

        /// <summary>
        /// Works like the dictionary implementation.
        /// </summary>
        public bool constainsTag(string name)
        {
            return m_tags != null && m_tags.ContainsKey(name);
        }

        public Tag getTag(string name)
        {
            // Throws NullReferenceException before any tag is set and KeyNotFoundException for an
            // unknown name, so check constainsTag first.
            return m_tags[name];
        }

        public void setTag(string name, Tag tag)
        {
            if (m_tags == null)
            {
                m_tags = new Dictionary<string, Tag>();
            }
            // Adds or replaces, so setting the same name twice keeps only the last tag.
            if (!m_tags.ContainsKey(name))
            {
                m_tags.Add(name, tag);
            }
            else
            {
                m_tags[name] = tag;
            }
        }

        TagHandler ICopyable<TagHandler>.getCopy()
        {
            return (TagHandler)((ICopyable)this).getCopy_();
        }

        object ICopyable.getCopy_()
        {
            return new TagHandler(this);
        }

        #endregion

        #region Fields

        Dictionary<string, Tag> m_tags;
        static int nextID;
        private static int getNextID()
        {
            // Interlocked keeps IDs distinct when instances are built on several threads; the
            // first ID is 1.
            return Interlocked.Increment(ref nextID);
        }
        readonly int m_instanceID = getNextID();

        #endregion
        #region Instance ID
        
        int IHasInstanceID.InstanceID
        {
            get { return m_instanceID; }
        }

        #endregion
    }
}
