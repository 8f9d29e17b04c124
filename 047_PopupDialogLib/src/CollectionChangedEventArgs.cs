using System;
using System.Windows.Forms;
using System.Media;
using Misc.Collections;
using Misc.Database;
using Misc.Exceptions;
using Misc.Enumerations;
using Misc.Extensions;
using Misc.GenericData;
using Misc.GUI;
using Templates_v2;
using Templates_v2.Tree;
using Misc.TreeView;
using Misc;


namespace PopupDialogLib {
	/// <summary>
	/// Event data for one collection change: what kind of change it was, at which position, and
	/// which item.
	/// </summary>
	public class CollectionChangedEventArgs<T>	: EventArgs {
		public readonly CollectionChangeState	Change;
		public readonly int						Index;
		public readonly T 						Item;

		public CollectionChangedEventArgs(CollectionChangeState change, int index, T item) {
			Change = change;
			Index = index;
			Item = item;
		}
	} //end class
}
