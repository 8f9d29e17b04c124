/*
 * Holds the fonts and colour palette that list items copy into their styles. Bold and regular
 * fonts are built from the owning control's font family and point size, and are rebuilt whenever
 * that control raises FontChanged. The colours are virtual so subclasses can change the palette.
 * The base uses black text, gray when disabled, and empty back colours, except for light grays on
 * clickable-disabled selection, hover and focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

namespace PopupDialogLib.ListViewHandling
	{
	public class ListViewItemTextAppearanceBase : IDisposable
		{
		private Font m_fontBold;
		private Font m_fontNormal;

		public Font _FontBold
			{
			get { return m_fontBold; }
			}

		public Font _FontNormal
			{
			get { return m_fontNormal; }
			}
		

		public virtual Color _TextColor_Normal { get { return Color.Black; } }
		public virtual Color _TextColor_Selected { get { return Color.Black; } }
		public virtual Color _TextColor_Disabled { get { return Color.Gray; } }
		public virtual Color _TextColor_Hover { get { return Color.Black; } }
		public virtual Color _TextColor_Focused { get { return Color.Black; } }

		public virtual Color _BackColor_Normal { get { return Color.Empty; } }
		public virtual Color _BackColor_Selected { get { return Color.Empty; } }
		public virtual Color _BackColor_Disabled { get { return Color.Empty; } }
		public virtual Color _BackColor_Hover { get { return Color.Empty; } }
		public virtual Color _BackColor_Focused { get { return Color.Empty; } }

		public virtual Color _TextColor_ClickableDisabled_Normal { get { return Color.Gray; } }
		public virtual Color _TextColor_ClickableDisabled_Selected { get { return Color.Gray; } }
		public virtual Color _TextColor_ClickableDisabled_Disabled { get { return Color.Gray; } }
		public virtual Color _TextColor_ClickableDisabled_Hover { get { return Color.Gray; } }
		public virtual Color _TextColor_ClickableDisabled_Focused { get { return Color.DimGray; } }

		public virtual Color _BackColor_ClickableDisabled_Normal { get { return Color.Empty; } }
		/// <summary>
		/// The grays darken from selected at 240, through hover at 220, to focused at 200, so the
		/// clickable-disabled states stay distinguishable.
		/// </summary>
		public virtual Color _BackColor_ClickableDisabled_Selected { get { return Color.FromArgb(240, 240, 240); } }
		public virtual Color _BackColor_ClickableDisabled_Disabled { get { return Color.Empty; } }
		public virtual Color _BackColor_ClickableDisabled_Hover { get { return Color.FromArgb(220, 220, 220); } }
		public virtual Color _BackColor_ClickableDisabled_Focused { get { return Color.FromArgb(200, 200, 200); } }

		public ListViewItemTextAppearanceBase(Control outer)
			{
			this.SetFonts(outer);
			outer.FontChanged += this.Event_OuterFontChanged;
			}

		private void SetFonts(Control outer)
			{
			var fontFamily = outer.Font.FontFamily;
			// Point size is used instead of Size so the new fonts match the source font whatever
			// its unit, since this Font constructor takes points.
			var sizeInPoints = outer.Font.SizeInPoints;

			m_fontBold = new Font(fontFamily, sizeInPoints, FontStyle.Bold);
			m_fontNormal = new Font(fontFamily, sizeInPoints, FontStyle.Regular);
			}

		/// <summary>
		/// The sender is the control the constructor subscribed to, so the cast holds. Items pick
		/// up the new fonts only at their next UpdateAppearance.
		/// </summary>
		private void Event_OuterFontChanged(object sender, EventArgs e)
			{
			this.SetFonts((Control)sender);
			}
		
		
		
		private bool disposed = false;

		protected virtual void Dispose(bool disposing)
			{
			if(!disposed)
				{
				// The fonts are GDI+ objects and are released only on an explicit Dispose.
				if(disposing)
					{
					if(m_fontBold != null)
						{
						m_fontBold.Dispose();
						}

					if(m_fontNormal != null)
						{
						m_fontNormal.Dispose();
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

		~ListViewItemTextAppearanceBase()
			{ 
			Dispose(false);
			}
		}
	}
