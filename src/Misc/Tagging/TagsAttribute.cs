/*
 * Keeps tags through weak references, so attaching a Tag never keeps it alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Misc.Tagging {
	public class TagsAttribute : Attribute {
		private List<WeakReference> m_tags = new List<WeakReference>();

		public TagsAttribute() {
		}
		
		/// <summary>
		/// Returns the targets that are still reachable, then prunes the dead references after the
		/// loop, because the list cannot change while it is being enumerated.
		/// </summary>
		public IEnumerable<Tag> getLiveTags() {
			List<Tag> liveTags = new List<Tag>(this.m_tags.Count);
			List<WeakReference> deadTags = new List<WeakReference>();
			Tag t;
			foreach(WeakReference w in this.m_tags) {
				t = w.Target as Tag;
				if(!w.IsAlive) {
					deadTags.Add(w);
				}
				if(t != null) {
					liveTags.Add(t);
				}
			}
			foreach(WeakReference w in deadTags) {
				m_tags.Remove(w);
			}
			return liveTags;
		}

		/// <summary>
		/// The argument check rejects a null tag before it is wrapped.
		/// </summary>
		public void addTag(Tag tag) {
			Diagnostics.ArgumentCheck.FailOnNullR(0, tag);
			WeakReference w = new WeakReference(tag);
			m_tags.Add(w);
		}

	}
}
