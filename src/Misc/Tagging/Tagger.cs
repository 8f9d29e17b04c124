/*
 * Attaches tags to arbitrary objects through an object-keyed association cache built with capacity
 * 5000. A garbage-collection notification triggers pruning of dead entries. Tags are read back as
 * the live subset of each object's TagsAttribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Misc.Exceptions;
using Misc.GarbageCollection;

namespace Misc.Tagging
{
    public static class Tagger
    {
        private static ObjectAssociationsCache<TagsAttribute> m_tagsCache;

        static Tagger()
        {
            m_tagsCache =
                new ObjectAssociationsCache<TagsAttribute>(5000);
            // The subscription is made once in the static constructor and stays in place for the
            // life of the process.
            GCMonitor.GCMaxGenerationEnteredFinalization += GCMonitor_GCMaxGenerationEnteredFinalization;
        }

        private static void GCMonitor_GCMaxGenerationEnteredFinalization(int generation)
        {
            RemoveDeadReferences();
        }

        public static void RemoveDeadReferences()
        {
            m_tagsCache.RemoveDeadReferences();
        }

        public static IEnumerable<Tag> getTags(Object o)
        {
            TagsAttribute tags;
            // Callers get null rather than an empty sequence when the object was never tagged.
            if (!m_tagsCache.GetIfPresent(o, out tags))
                return null;
            return tags.getLiveTags();
        }

        /// <summary>
        /// Null, value types and strings are rejected, but addTag does not call this check itself.
        /// </summary>
        public static Boolean isTaggable(Object o)
        {
            if(o == null)
                return false;
            if (o.GetType().IsValueType)
                return false;
            if (o is string)
                return false;
            return true;
        }

        public static void addTag(Object o, Tag tag)
        {
            TagsAttribute tags;
            // The first tag for an object creates its TagsAttribute entry.
            if (!m_tagsCache.GetIfPresent(o, out tags))
            {
                tags = new TagsAttribute();
                m_tagsCache.Add(o, tags);
            }

            tags.addTag(tag);
            IEnumerable<Tag> liveTags = tags.getLiveTags();
			// A tag that was just added must show up as live, so null or empty here throws.
			if (liveTags == null)
				throw new PostConditionFailed();
			if (liveTags.Count() == 0)
				throw new PostConditionFailed();
        }
    }
}
