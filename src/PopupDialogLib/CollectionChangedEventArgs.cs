/*
 * Immutable event data for one collection change: the kind of change, its index and the item
 * involved, all set once by the constructor.
 */
using System;
using System.Windows.Forms;
using System.Media;
using Misc.Collections;
using Misc.Exceptions;
using Misc.Enumerations;
using Misc.GUI;
using Misc;


namespace PopupDialogLib {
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
