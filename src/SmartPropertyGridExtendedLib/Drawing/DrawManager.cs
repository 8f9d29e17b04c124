/*
 * Custom renderer for the property grid that takes every color, font and mode setting from the
 * IGridCustomDrawInfo passed to the constructor. Each draw override first asks the shared helpers
 * whether the row is selected, its parent is selected, or it is focused or disabled, then picks
 * brushes to match. Label and value backgrounds share one brush helper whose result depends on the
 * grid's background mode. In alternating mode, a row's parity comes from counting displayed
 * properties from the top. A diagnostics flag switches many areas to fixed marker colors or
 * outlines. DrawCommandButton sizes, centers and colors a command button from its state and an
 * optional appearance attribute.
 */
using VisualHint.SmartPropertyGrid;
using System.Drawing;
using Misc.Exceptions;
using System.Windows.Forms;

using Utilit = SmartPropertyGridExtendedLib.Utilities.Helpers;
using IntellispecResources;

using Misc;
using SmartPropertyGridExtendedLib.Attributes;

namespace SmartPropertyGridExtendedLib.Drawing
{
	public class DrawManager: CustomDrawManager
	{

		/// <summary>
		/// The source of all colors, the font, the background mode and the diagnostics flag, read
		/// on each draw call rather than copied into this class.
		/// </summary>
		readonly IGridCustomDrawInfo m_pg;

		public DrawManager(IGridCustomDrawInfo pg)
		{
			m_pg = pg;
		}

		/// <summary>
		/// Forwards unchanged to the base renderer, as does DrawRadioButton.
		/// </summary>
		public override void DrawCheckBox(System.Drawing.Graphics graphics,
			Control control,
			System.Drawing.Rectangle buttonRect,
			bool drawChecked,
			bool drawEnabled,
			PropertyValue.DrawValueIn drawValueIn)
		{
			base.DrawCheckBox(graphics, control, buttonRect, drawChecked, drawEnabled, drawValueIn);
		}

		public override void DrawRadioButton(System.Drawing.Graphics graphics,
			Control control,
			Rectangle radioRect,
			bool drawChecked,
			bool drawEnabled,
			PropertyValue.DrawValueIn drawValueIn)
		{
			base.DrawRadioButton(graphics, control, radioRect, drawChecked, drawEnabled, drawValueIn);
		}

		public override void DrawGridBackground(Graphics graphics, Rectangle rect)
		{
			// The whole rect gets the grid's plain back color whatever the background mode is, and
			// the brush is disposed right after the fill.
			using (SolidBrush bkBrush = new SolidBrush(m_pg._BackColor))
			{
				graphics.FillRectangle(bkBrush, rect);
			}
		}

		/// <summary>
		/// These wrappers delegate to the shared Helpers class, so every draw method reads row
		/// state the same way.
		/// </summary>
		bool isCategoryDesignSelected(PropertyEnumerator p)
		{
			return Utilit.isCategoryDesignSelected(p);
		}

		bool isSelected(PropertyEnumerator p)
		{
			return Utilit.isSelected(p);
		}

		bool isParentSelected(PropertyEnumerator p)
		{
			return Utilit.isParentSelected(p);
		}

		bool isFocused(PropertyEnumerator p)
		{
			return Utilit.isFocused(p);
		}

		bool isDisabled(PropertyEnumerator p)
		{
			return Utilit.isDisabled(p);
		}

		public override Color GetValueBackgroundColor(PropertyEnumerator propEnum)
		{
			// Selection of color is done in DrawPropertyValueBackground()
			bool isSelected = this.isSelected(propEnum);
			// Parent selection is evaluated only when the row itself is not selected, so at most
			// one flag is true and the selected color takes precedence.
			bool isParentSelected = !isSelected && this.isParentSelected(propEnum);

			if ( isSelected )
				return m_pg._SelectedBackColor;
			if ( isParentSelected )
				return m_pg._ParentSelectedBackColor;
			// Rows with neither flag fall back to the library's own color.
			return base.GetValueBackgroundColor(propEnum);
		}

		public override void DrawCategoryLabelText(Graphics graphics, Rectangle itemRect,
			Rectangle labelRect, Color textColor,
			PropertyEnumerator propEnum)
		{
			bool isSelected = this.isSelected(propEnum);
			bool isParentSelected = !isSelected && this.isParentSelected(propEnum);
			bool isDisabled = this.isDisabled(propEnum);
			bool isFocused = this.isFocused(propEnum);

			// The brush color comes from row state: disabled wins; otherwise selected rows use the
			// focused or unfocused selection color, and all other rows are black.
			using(SolidBrush brush = GetCategoryLabelForegroundBrush(propEnum, isSelected, isFocused, isDisabled, isSubCategory:false))
			{
				Font font = propEnum.Property.Font;
				// Properties without their own font use the grid font.
				if (null == font)  font = m_pg._Font;

				Rectangle workingRect = propEnum.Property.GetLabelTextRect(labelRect, propEnum);
				// Dividing by HeightMultiplier limits the text to one line's height of a
				// multi-line row, e.g. a 48 px rect with multiplier 3 becomes 16 px.
				workingRect.Height = workingRect.Height / propEnum.Property.HeightMultiplier;
				// Widening by 20 px gives DrawString extra room before it clips the text.
				workingRect.Width += 20;

				graphics.DrawString(propEnum.Property.DisplayName, font, brush,workingRect);
			}
		}

		public override void DrawSubCategoryLabelText(Graphics graphics, Rectangle itemRect,
			Rectangle labelRect, Color textColor,
			PropertyEnumerator propEnum)
		{
			bool isSelected = this.isSelected(propEnum);
			bool isParentSelected = !isSelected && this.isParentSelected(propEnum);
			bool isDisabled = this.isDisabled(propEnum);
			bool isFocused = this.isFocused(propEnum);

			using(SolidBrush brush = GetCategoryLabelForegroundBrush(propEnum, isSelected, isFocused, isDisabled, isSubCategory: true))
			{
				System.Drawing.Font font = propEnum.Property.Font;
				if (null == font)  font = m_pg._Font;

				// Unlike the category version, this text rectangle is derived from itemRect.
				Rectangle workingRect = propEnum.Property.GetLabelTextRect(itemRect, propEnum);
				workingRect.Height = workingRect.Height / propEnum.Property.HeightMultiplier;
				workingRect.Width += 20;

				graphics.DrawString(propEnum.Property.DisplayName, font, brush, workingRect);
			}
		}

		public override void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum, PropertyValue.DrawValueIn drawValueIn)
		{
			bool isSelected = this.isSelected(propEnum);
			bool isParentSelected = !isSelected && this.isParentSelected(propEnum);
			bool isFocused = this.isFocused(propEnum);

			// The mode helper returns a new brush of one of several kinds, so it is disposed after
			// use.
			using (Brush brush = GetPropertyValueBackgroundBrush(propEnum, rect, isSelected, isFocused, isParentSelected))

			{
				graphics.FillRectangle(brush, rect);
			}
		}

		public override void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
		{
			bool isSelected = this.isSelected(propEnum);
			bool isFocused = this.isFocused(propEnum);
			// Only diagnostics mode paints anything here; otherwise the left column is left
			// untouched and the base implementation is not called.
			if ( m_pg._ShowDiagnosticsColors )
			{
				graphics.FillRectangle(Brushes.Chartreuse, rect);
			}
		}

		public override void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
		{
			bool isSelected = this.isSelected(propEnum);
			bool isFocused = this.isFocused(propEnum);
			bool isParentSelected = !isSelected && this.isParentSelected(propEnum);
		
			using (Brush brush = GetPropertyLabelBackgroundBrush(propEnum, rect, isSelected, isFocused, isParentSelected))
			{
				graphics.FillRectangle(brush, rect);
			}
		}

		public override void DrawPropertyLabelText(
			Graphics graphics, Rectangle labelColumnRect, Rectangle strRect, Color textColor, PropertyVisibleDeepEnumerator propEnum)
		{
			bool isSelected = this.isSelected(propEnum);
			bool isDisabled = this.isDisabled(propEnum);

			// Rows that are neither selected nor disabled keep the library's drawing; only those
			// two states get custom colors.
			if ( !isSelected  &&  !isDisabled )
			{
				// Common case:
				// draw name using default method.
				if ( m_pg._ShowDiagnosticsColors )
				{
					var rectA = propEnum.Property.GetLabelTextRect(strRect, propEnum);
					graphics.DrawRectangle(Pens.DarkRed, rectA);
				}
				base.DrawPropertyLabelText(graphics, labelColumnRect, strRect, textColor, propEnum);
				return;
				}

			// Special case:
			// Draw custom name:
			if (isDisabled  &&  Utilit.IsPropertyReadOnlyButEditable(propEnum))
				isDisabled = false;
			bool isFocused = this.isFocused(propEnum);

			// A read-only but editable property was cleared of the disabled flag just above, so it
			// draws in the normal or selected color rather than the disabled one.
			using(SolidBrush brush = this.GetPropertyLabelForegroundBrush(propEnum, isSelected, isFocused, isDisabled))
			{
				Font font = propEnum.Property.Font;
				if (null == font)  font = m_pg._Font;

				Rectangle workingRect = propEnum.Property.GetLabelTextRect(strRect, propEnum);
				workingRect.Height = workingRect.Height / propEnum.Property.HeightMultiplier;

				// The text is shifted 4 px left and widened by 20 px relative to the label text
				// rect before drawing.
				workingRect.Offset(-4, 0);
				workingRect.Width += 20;

				graphics.DrawString(propEnum.Property.DisplayName, font, brush,workingRect);

				if ( m_pg._ShowDiagnosticsColors )
				{
					// The diagnostics outline is derived from the already shifted and widened
					// rect.
					Rectangle rectA = propEnum.Property.GetLabelTextRect(workingRect, propEnum);
					graphics.DrawRectangle(Pens.DarkRed, rectA);
				}
			}
		}

		public override void DrawSeparationLines(Graphics graphics, Rectangle itemRect, Rectangle labelRect, PropertyEnumerator propEnum)
		{
			// The four points trace the row starting at the label's left edge: top-left,
			// top-right, bottom-right, bottom-left.
			Point
				pt1 = new Point(labelRect.Left, labelRect.Top),
				pt2 = new Point(itemRect.Right, itemRect.Top),
				pt3 = new Point(itemRect.Right, itemRect.Bottom),
				pt4 = new Point(labelRect.Left, itemRect.Bottom);
			Point[] pts = new Point[] {pt1, pt2, pt3, pt4};

			bool isSelected = this.isSelected(propEnum);

			Color separationMarginBackColor,
			      separationLineColor = m_pg._SeparationLineColor;

			// In alternating mode, the line takes the row's own background color, chosen by the
			// same parity as the background brush, so separators blend into the row. Selected rows
			// use the selected pair of colors.
			if ( m_pg._BackGroundMode == PropertyGrid.BackGroundMode.Alternating )
			{
				int idx = this.FindPropertyPosition(propEnum);
				if ( isSelected )
					separationMarginBackColor = 
						(idx % 2 == 0) ?
						m_pg._AlternatingBackgroundSelectedFirstColor :
						m_pg._AlternatingBackgroundSelectedSecondColor;
				else
					separationMarginBackColor = 
						(idx % 2 == 0) ?
						m_pg._AlternatingBackgroundFirstColor :
						m_pg._AlternatingBackgroundSecondColor;
				separationLineColor = separationMarginBackColor;
			}
			else
				separationMarginBackColor = separationLineColor;

			// Diagnostics overrides both colors after the mode-based choice.
			if ( m_pg._ShowDiagnosticsColors )
			{
				separationLineColor = Color.LightSkyBlue;
				separationMarginBackColor = Color.DarkCyan;
			}

			// Selected rows get a 2-pixel outline; a width of 0 draws GDI+'s thinnest line.
			using(Pen pen = new Pen(separationLineColor, isSelected ? 2.0f : 0.0f))
			{
				graphics.DrawPolygon(pen, pts);
			}

			using(Pen pen2 = new Pen(separationMarginBackColor))
			{
				// labelRect is outlined separately in the margin color.
				graphics.DrawRectangle(pen2, labelRect);
			}
		}

		public override void DrawGridNonClientArea(Graphics graphics, Rectangle rect)
		{
			base.DrawGridNonClientArea(graphics, rect);
		}

		public override void DrawButtonsBackground(Graphics graphics, Rectangle rect)
		{
			// Diagnostics fills the buttons area red instead of drawing the library's background.
			if ( m_pg._ShowDiagnosticsColors )
			{
				graphics.FillRectangle(Brushes.Red, rect);
			}
			else
			{
				base.DrawButtonsBackground(graphics, rect);
			}
		}

		public override void DrawPlusMinusSign(Graphics graphics, Control control,
			Rectangle itemRect, PropertyEnumerator propEnum)
		{
			Rectangle rect = propEnum.Property.GetSignRect(itemRect, propEnum);

			if ( m_pg._ShowDiagnosticsColors )
			{
				graphics.FillRectangle(Brushes.Red, rect);
			}

			bool expanded = propEnum.Property.Expanded;
			// The sign uses the same color as the label text, so it follows selection, focus and
			// disabled state in the same way.
			Color signColor = GetPropertyLabelForegroundColor(
				propEnum,
				isSelected(propEnum),
				isFocused(propEnum),
				isDisabled(propEnum));

			DefaultRenderers.drawPlusMinusSign(graphics, signColor, rect, expanded);
		}

		/// <summary>
		/// The caller disposes the returned brush. Disabled takes precedence, and unselected
		/// categories are black whether focused or not.
		/// </summary>
		private SolidBrush GetCategoryLabelForegroundBrush(PropertyEnumerator propEnum,
			bool isSelected, bool isFocused, bool isDisabled, bool isSubCategory)
		{
			if ( isDisabled )  return new SolidBrush(m_pg._DisabledForeColor);
			else if ( isFocused )
			{
				return new SolidBrush(
					isSelected? m_pg._SelectedForeColor : Color.Black);
			}
			else
			{
				return new SolidBrush(
					isSelected? m_pg._SelectedNotFocusedForeColor : Color.Black);
			}
		}

		private Brush GetCategoryLabelBackgroundBrush(
			Rectangle rect, PropertyEnumerator propEnum,
			bool isSelected, bool isFocused, bool isDisabled, bool isSubCategory)
		{
			// Diagnostics marks subcategories olive and categories orange. Otherwise categories
			// are shaded exactly like property rows, with parent selection recomputed here.
			if ( m_pg._ShowDiagnosticsColors )
			{
				return new SolidBrush(isSubCategory ? Color.Olive : Color.Orange);
			}

			bool isParentSelected = Utilit.isParentSelected(propEnum);
			return this.GetPropertyLabelBackgroundBrush(propEnum, rect,isSelected,isFocused,isParentSelected);
		}

		/// <summary>
		/// Disabled rows get the disabled color. Selected and focused rows get the selected color,
		/// and selected but unfocused rows get the unfocused selection color. Every other case gets
		/// the grid fore color.
		/// </summary>
		private Color GetPropertyLabelForegroundColor(PropertyEnumerator propEnum,
			bool isSelected, bool isFocused, bool isDisabled)
		{
			if ( isDisabled ) return m_pg._DisabledForeColor;
			if ( !isFocused )
			{
				if ( isSelected )  return m_pg._SelectedNotFocusedForeColor;
			}
			else
			{
				if ( isSelected )  return m_pg._SelectedForeColor;
				else return m_pg._GridForeColor;
			}
			return m_pg._GridForeColor;
		}

		private SolidBrush GetPropertyLabelForegroundBrush(PropertyEnumerator propEnum, bool isSelected, bool isFocused, bool isDisabled)
		{
			return new SolidBrush(
				GetPropertyLabelForegroundColor(propEnum, isSelected, isFocused, isDisabled));
		}

		/// <summary>
		/// Returns placeholder text instead of throwing when the enumerator, its property or its
		/// display name is null.
		/// </summary>
		static string Name(PropertyEnumerator propEnum)
		{
			if ( null == propEnum )  return "(propEnum is null)";
			if ( null == propEnum.Property )  return "(property is null)";
			if ( null == propEnum.Property.DisplayName) return "(name is null)";
			return propEnum.Property.DisplayName;
		}


		/// <summary>
		/// Returns the position of the property among the displayed properties, or -1 if not found.
		/// </summary>
		private int FindPropertyPosition(PropertyEnumerator propEnum)
		{
			// Walks from the first displayed property up to the right bound, counting only
			// displayed entries, so hidden rows in between do not shift the parity. E.g. with A
			// shown, B hidden, then C, C gets position 1. The walk repeats on every call, linear
			// in the rows before the target.
			PropertyEnumerator it = propEnum.Property.ParentGrid.FirstDisplayedProperty;
			int position = 0;
			while ( it != propEnum.RightBound )
			{
				if ( it == propEnum )
					return position;

				bool isDisplayed = it.Property.ParentGrid.IsPropertyDisplayed(it);

				if ( isDisplayed )
					position++;
				// MoveNext advances the enumerator obtained from the grid until it reaches
				// propEnum's right bound.
				it.MoveNext();
			}
			return -1; // property not found
		}

		/// <summary>
		/// Returns a new brush that the caller must dispose; only the background mode, the selected
		/// flag and, in alternating mode, the row position decide it.
		/// </summary>
		private Brush GetPropertyLabelBackgroundBrush(PropertyEnumerator propEnum, Rectangle rect, bool isSelected, bool isFocused, bool isParentSelected)
		{
			switch (m_pg._BackGroundMode)
			{
				case PropertyGrid.BackGroundMode.Gradient:
					// Unselected rows get a vertical gradient spanning this rect, so each row
					// repeats the full gradient.
					if ( !isSelected )
						return new System.Drawing.Drawing2D.LinearGradientBrush(rect, m_pg._GradientStartColor, m_pg._GradientEndColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
					else
						return new SolidBrush(m_pg._GradientModeSelectedBackColor);
				case PropertyGrid.BackGroundMode.Alternating:
					// The difficulty here is that the original code that determines the colors
					//    as alternating every-other row is not accounting for group controls.
					//    This means that we can have two background rows next to each other with
					//    the same color.
					// This counts only the displayed properties, so the colors alternate correctly.
					int idx = this.FindPropertyPosition(propEnum);
					// Even positions use the first color and odd ones the second. A -1 from a row
					// not found also gets the second color, since -1 % 2 is -1 in C#.
					if ( isSelected )
						return (new SolidBrush(
							(idx % 2 == 0) ?
							m_pg._AlternatingBackgroundSelectedFirstColor :
							m_pg._AlternatingBackgroundSelectedSecondColor));
					else
						return (new SolidBrush(
							(idx % 2 == 0) ?
							m_pg._AlternatingBackgroundFirstColor :
							m_pg._AlternatingBackgroundSecondColor));

				case PropertyGrid.BackGroundMode.Default:
					if ( !isSelected )
						return new SolidBrush(m_pg._BackColor);
					else
						return new SolidBrush(m_pg._SelectedBackColor);
				default:
					// Any other background mode throws.
					throw new IllegalDefaultCase(m_pg._BackGroundMode);
			}
		}

		private Brush GetPropertyValueBackgroundBrush(PropertyEnumerator propEnum, Rectangle rect, bool isSelected, bool isFocused, bool isParentSelected)
		{
			// Value backgrounds delegate to the label brush, so both columns of a row match in
			// every mode.
			return this.GetPropertyLabelBackgroundBrush(propEnum, rect, isSelected, isFocused, isParentSelected);
		}

		public override void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
		{
			bool isSelected = Utilit.isSelected(propEnum);
			bool isFocused  = Utilit.isFocused(propEnum);
			bool isDisabled = Utilit.isDisabled(propEnum);

			// The category helper applies the diagnostics colors before falling back to the row
			// background brush.
			using (Brush brush = this.GetCategoryLabelBackgroundBrush(rect, propEnum, isSelected, isFocused, isDisabled, isSubCategory: false))
			{
				graphics.FillRectangle(brush, rect);
			}
			
		}

		public override void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator propEnum)
		{
			bool isSelected = Utilit.isSelected(propEnum);
			bool isFocused = Utilit.isFocused(propEnum);
			bool isDisabled = Utilit.isDisabled(propEnum);

			using (Brush brush = this.GetCategoryLabelBackgroundBrush(rect, propEnum, isSelected, isFocused, isDisabled, isSubCategory: true))
				
			{
				graphics.FillRectangle(brush, rect);
			}
		}

		public override void DrawButtonsGap(Graphics graphics, Rectangle commentRect)
		{
			if ( m_pg._ShowDiagnosticsColors )
			{
				graphics.FillRectangle(Brushes.PaleGoldenrod, commentRect);
			}
			else
			{
				base.DrawButtonsGap(graphics, commentRect);
			}
		}

		/// <summary>
		/// Tells the base renderer not to show the category vertical line.
		/// </summary>
		public override bool ShowCategoryVerticalLine
		{
			get {
				return false;
			}
		}

		public virtual Rectangle DrawCommandButton(
			Graphics g,
			Rectangle valueRect,
			TextInfo text,
			CommandButtonDrawState state,
			CommandButtonAppearanceAttribute appearanceAttr)
		{
			// Pink background and black text remain only when an appearance attribute supplies
			// neither colors nor an icon.
			Color backCol = ColorPool.getSystemColor(PoolColor.Pink);
			Color foreCol = ColorPool.getSystemColor(PoolColor.Black);
			Image backIcon = null;
			// Without an attribute, fixed colors mark the state, tested in the order normal,
			// pushed, focused, disabled. A state matching none of these uses WhiteSmoke.
			if ( appearanceAttr == null )
			{
				if ( DrawState.isNormal(state) )  backCol = Color.Turquoise;
				else if ( DrawState.isPushed(state) )  backCol = Color.Red;
				else if ( DrawState.isFocused(state) )  backCol = Color.Tomato;
				else if ( DrawState.isDisabled(state) )  backCol = Color.Brown;
				else backCol = Color.WhiteSmoke;
			}
			else if ( appearanceAttr._ButtonColors != null )
			{
				if ( DrawState.isNormal(state) )
				{
					backCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.BackColor.Normal);
					foreCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.ForeColor.Normal);
				}
				else if ( DrawState.isPushed(state) )
				{
					backCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.BackColor.Pushed);
					foreCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.ForeColor.Pushed);
				}
				else if ( DrawState.isFocused(state) )
				{
					backCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.BackColor.Focused);
					foreCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.ForeColor.Focused);
				}
				else if ( DrawState.isDisabled(state) )
				{
					backCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.BackColor.Disabled);
					foreCol = ColorPool.getSystemColor(appearanceAttr._ButtonColors.ForeColor.Disabled);
				}
				else
				{
					backCol = Color.WhiteSmoke;
					foreCol = Color.BlanchedAlmond;
				}
			}
			else if ( appearanceAttr._ButtonIcon != null )
			{
				if ( DrawState.isNormal(state) )
				{
					backIcon = IconPool.getImage(appearanceAttr._ButtonIcon.ForState.Normal);
				}
				else if ( DrawState.isDisabled(state) )
				{
					backIcon = IconPool.getImage(appearanceAttr._ButtonIcon.ForState.Disabled);
				}
				else if ( DrawState.isPushed(state) )
				{
					backIcon = IconPool.getImage(appearanceAttr._ButtonIcon.ForState.Pushed);
				}
				else if ( DrawState.isFocused(state) )
				{
					backIcon = IconPool.getImage(appearanceAttr._ButtonIcon.ForState.Focused);
				}
				
				text = appearanceAttr.TransformTextInfo(text);

				// The icon is drawn over the whole value rect with hScale 0.60 and vScale 0.95.
				return DefaultRenderers.drawCommandButton(g, valueRect, text, backIcon, hScale: 0.60, vScale: 0.95);
			}
			text.Color = foreCol;

			// Padding is 5 px per side horizontally and 2 px per vertical step; the height loses
			// four times that step.
			int extraRoomW = 0 + 5;
			int extraRoomH = 0 + 2;

			Size textSiz = text.Size_pix;

			// Worked example: a 30 by 12 text in a 100 by 20 value rect at (0,0) gives width 40
			// and height 12, placed at x 30, y 4, which centers it.
			int width = textSiz.Width + extraRoomW * 2;
			// The minimums keep the button at least 20 by 5 px even for empty text or very short
			// rows.
			if ( width < 20 )  width = 20;

			int vRoomH = valueRect.Height - extraRoomH * 4;
			if ( vRoomH < 5 )  vRoomH = 5;

			int x0 = valueRect.X + (valueRect.Width / 2) - width / 2;
			int y0 = valueRect.Y + (valueRect.Height / 2) - vRoomH / 2;

			Rectangle rect = new Rectangle(x0, y0, width, vRoomH);

			// Returns the rectangle reported by the shared renderer for the drawn button.
			return DefaultRenderers.drawCommandButton(g, rect, text, state, backCol);
		}
	}
}
