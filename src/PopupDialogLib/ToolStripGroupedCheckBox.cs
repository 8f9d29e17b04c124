using System;
using System.Collections.Generic;
using Selmerix.Localization;
using System.Drawing;

using Misc.Diagnostics;

using Misc.Collections;

namespace PopupDialogLib
{
	/// <summary>
	/// A ToolStripCheckBox that can be grouped with other ToolStripCheckBoxes.
	/// </summary>
	public class ToolStripGroupedCheckBox : ToolStripCheckBox
	{
			
		private Group group;

		public Group ItsGroup
		{ get { return group; } }


		// Hide the CheckedChanged event so we don't encourage people to depend upon it.
		// (Instead, clients should subscribe to the events that the Group class exposes).
		public new event EventHandler CheckedChanged
		{
			// Subscribing or unsubscribing throws at run time, so code that uses += CheckedChanged
			// on this type fails only when it runs, not when it compiles.
			add { throw new NotSupportedException("This event is not supported. Consider using ToolStripCheckBox.Group.ItemClicked and ItemsCheckedChanged"); }
			remove { throw new NotSupportedException("This event is not supported. Consider using ToolStripCheckBox.Group.ItemClicked ItemsCheckedChanged"); }
		}


		private List<ToolStripGroupedCheckBox> tscSiblings = new List<ToolStripGroupedCheckBox>();


		public ToolStripGroupedCheckBox(
			Group group, DictionaryKey keyInGroup, MsgF label,
			Image imgEnabledUnchecked, Image imgEnabledChecked,
			Image imgDisabledUnchecked, Image imgDisabledChecked
		)
				: base(
					label, imgEnabledUnchecked, imgEnabledChecked,
					imgDisabledUnchecked, imgDisabledChecked
			)
		{
			ArgumentCheck.FailOnNullR(0, group);
			this.group = group;

			// This also hooks Click. A key already in the group makes Dictionary.Add throw, so
			// construction fails.
			group.add(keyInGroup, this);
		}
		



		/// <summary>
		/// Manages a group of ToolStripGroupedCheckBoxes. Any operations that must consider more
		/// than 1 ToolStripGroupedCheckBox at a time occur here. Also, we're exposing events here
		/// so that clients won't need to handle any events at the checkbox level.
		/// </summary>
		public class Group
		{
			/// <summary>
			/// See MSDN: Raise Events Correctly (Guidelines for Implementing Code)
			/// </summary>
			public delegate void Event(Group tscg, EventArgs args);
			public event Event ItemClicked;
			public event Event ItemsCheckedChanged;
			public event Event ItemsEnabledChanged;
			public event Event ItemsVisibleChanged;


			private Dictionary<DictionaryKey, ToolStripGroupedCheckBox> items
				= new Dictionary<DictionaryKey, ToolStripGroupedCheckBox>();

			/// <summary>
			/// Keys must be unique within a group. The item's group is set to this one even though
			/// the constructor already set it.
			/// </summary>
			internal void add(DictionaryKey key, ToolStripGroupedCheckBox item)
			{
				items.Add(key, item);
				item.group = this;
				item.Click += new EventHandler(item_Click);
			}

			private void item_Click(object clickedCheckBox, System.EventArgs args)
			{
				// With no ItemClicked subscribers, the key lookup is skipped.
				if (this.ItemClicked == null)
					return;

				DictionaryKey dk = null;
				// The key is found by a linear scan that compares references, once per click.
				foreach (KeyValuePair<DictionaryKey, ToolStripGroupedCheckBox> kvp in items)
				{
					if (Object.ReferenceEquals(kvp.Value, clickedCheckBox))
						dk = kvp.Key;
				}
				// A click from a checkbox that is not registered in this group throws instead of
				// being ignored.
				if (Object.ReferenceEquals(dk, null))
					throw new InvalidOperationException("key not found in items");

				// Handlers get the group as sender and the clicked checkbox's key in args.
				ItemClicked.Invoke(this, new EventArgs(dk));
					// (sender is ignored)
			}

			
			/// <summary>
			/// These setters, getters and toggle throw KeyNotFoundException for an unknown key.
			/// They raise none of the group's events, so callers must call the matching notify
			/// method themselves.
			/// </summary>
			public void setChecked(DictionaryKey key, bool isChecked)
			{
				ToolStripGroupedCheckBox tsx = items[key];
				tsx.Checked = isChecked;
			}
			public bool getChecked(DictionaryKey key)
			{
				return items[key].Checked;
			}
			
			public void setEnabled(DictionaryKey key, bool isEnabled)
			{
				ToolStripGroupedCheckBox tsx = items[key];
				tsx.Enabled = isEnabled;
			}
			public bool getEnabled(DictionaryKey key)
			{
				return items[key].Enabled;
			}
			
			public void setVisible(DictionaryKey key, bool isVisible)
			{
				ToolStripGroupedCheckBox tsx = items[key];
				tsx.Visible = isVisible;
			}
			public bool getVisible(DictionaryKey key)
			{
				return items[key].Visible;
			}
			
			public bool toggle(DictionaryKey key)
			{
				bool newState = items[key].Checked;
				newState = !newState;
				items[key].Checked = newState;
				return newState;
			}


			/// <summary>
			/// Even though this information (did they click on an item) is available on
			/// ItemsCheckedChanged, it's good to receive a notification when the client
			/// actually wants to display it -- not just update to, but to receive a
			/// user's click.
			/// </summary>
			public void notifyCheckedStateHandlers(EventArgs args)
			{
				// Null args become Group.EventArgs.Empty, whose CheckBoxApplied is null, so
				// handlers must accept a null key.
				if (args == null)
					args = EventArgs.Empty;
				if (this.ItemsCheckedChanged != null)
					ItemsCheckedChanged.Invoke(this, args);
			}
			public void notifyEnabledStateHandlers(EventArgs args)
			{
				if (args == null)
					args = EventArgs.Empty;
				if (this.ItemsEnabledChanged != null)
					ItemsEnabledChanged.Invoke(this, args);
			}
			public void notifyVisibleStateHandlers(EventArgs args)
			{
				if (args == null)
					args = EventArgs.Empty;
				if (this.ItemsVisibleChanged != null)
					ItemsVisibleChanged.Invoke(this, args);
			}


			/// <summary>
			/// See MSDN: EventArgs: Advice for Deriving From EventArgs (Guidelines for Implementing Code)
			/// </summary>
			public class EventArgs : System.EventArgs
			{
				/// <summary>
				/// Indicates which checkbox is checked.
				/// </summary>
				public DictionaryKey CheckBoxApplied { get; protected set; }


				public EventArgs(DictionaryKey checkBoxApplied)
				{
					this.CheckBoxApplied = checkBoxApplied;
				}


				private EventArgs()
				{
					this.CheckBoxApplied = null;
				}


				private static EventArgs empty = new EventArgs();
				/// <summary>
				/// "new" hides System.EventArgs.Empty so that this returns the derived type, with a
				/// null key.
				/// </summary>
				public static new EventArgs Empty
				{ get { return Group.EventArgs.empty; } }
			}
			
		} // end class


		
	} // end class ToolStripGroupedCheckBox
}
