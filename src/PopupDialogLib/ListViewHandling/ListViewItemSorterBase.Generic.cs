/*
 * Typed comparer that orders list items by Text using string CompareTo. The untyped entry point
 * casts both arguments to T, and both entry points forward to one overridable Compare.
 */
using System;
using System.Collections.Generic;
using LidorSystems.IntegralUI.Lists;
using Misc.Diagnostics;
using WelsaRia;

namespace PopupDialogLib.ListViewHandling
	{
	public abstract class ListViewItemSorterBase<T> : ListViewItemSorterBase, System.Collections.Generic.IComparer<T>
		where T : ListViewItemBase
		{
		protected virtual int Compare(T x, T y)
			{
			return x.Text.CompareTo(y.Text);
			}

		protected override int Compare_(object x, object y)
			{
			return this.Compare((T)x, (T)y);
			}

		int System.Collections.Generic.IComparer<T>.Compare(T x, T y)
			{
			return this.Compare(x, y);
			}
		}
	}
