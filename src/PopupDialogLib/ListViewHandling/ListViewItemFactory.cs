/*
 * Abstract creator of list items that builds one text appearance from the owning control's font,
 * owns it, and disposes it on Dispose. Subclasses implement NewItem and pass that appearance to
 * each item they create.
 */
using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

namespace PopupDialogLib.ListViewHandling
	{
	public abstract class ListViewItemFactory : IDisposable
		{
		private ListViewItemTextAppearanceBase m_lviTextAppearance;

		protected ListViewItemTextAppearanceBase _TextAppearance
			{
			get { return m_lviTextAppearance; }
			}
		
		protected ListViewItemFactory(Control outer)
			{
			m_lviTextAppearance = new ListViewItemTextAppearanceBase(outer);
			}

		private bool disposed = false;

		protected virtual void Dispose(bool disposing)
			{
			if(!disposed)
				{
				if(disposing)
					{
					if(m_lviTextAppearance != null)
						{
						m_lviTextAppearance.Dispose();
						}
					}

				disposed = true;
				}
			}

		public void Dispose()
			{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			}

		~ListViewItemFactory()
			{ 
			// The finalizer passes false, so the appearance is released only by an explicit
			// Dispose.
			Dispose(false);
			}

		public abstract ListViewItemBase NewItem(string text);
		}
	}
