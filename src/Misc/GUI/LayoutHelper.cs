/*
 * Static Windows Forms helpers for positioning and sizing controls and forms, and for measuring
 * and fitting text. Coordinate helpers walk parent chains to map points and rectangles between
 * controls and the screen. Docking and placement helpers compute a rectangle beside another
 * rectangle or on a screen and clamp it inside bounds. Text helpers measure strings with
 * TextRenderer or Graphics, scan a rendered bitmap for tight ink bounds, wrap text greedily at
 * spaces and extra break characters, and shrink fonts step by step until the wrapped text fits.
 * The font-fitting path runs through ReduceFontSizeV2, WordWrapV2 and
 * WordWrapWithEmbeddedNewLines, using a measuring function the caller passes in. The only shared
 * state is the lazily cached pixels-per-point ratio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Misc.Enumerations;
using System.Runtime.InteropServices;
using Misc.GUI.FontHelpers;
using System.Globalization;


namespace Misc.GUI
{
	public static class LayoutHelper
	{
		/// <summary>
		/// Builds the rectangle in the control's own client coordinates, starting at the client
		/// origin and grown by the margin on each side when includeMargins is set.
		/// RectangleToScreen then moves it to screen coordinates. Example: a 100x20 control with a
		/// margin of 3 on every side gives (-3, -3, 106, 26) before conversion.
		/// </summary>
		public static Rectangle GetScreenBounds(Control ctrl, bool includeMargins)
		{
			int adjX = includeMargins ? -ctrl.Margin.Left : 0;
			int adjW = includeMargins ? ctrl.Margin.Left + ctrl.Margin.Right : 0;
			int adjY = includeMargins ? -ctrl.Margin.Top : 0;
			int adjH = includeMargins ? ctrl.Margin.Top + ctrl.Margin.Bottom : 0;

			Rectangle rectAdj = new Rectangle(adjX, adjY, ctrl.Width + adjW, ctrl.Height + adjH);
			return ctrl.RectangleToScreen(rectAdj);
		}
		/// <summary>
		/// Appends to the list without clearing it first. Each visible leaf control under the panel
		/// adds its screen bounds. A nested TableLayoutPanel is not added itself; the method
		/// recurses into it, so only its visible descendants count. A hidden control or hidden
		/// nested panel is skipped together with all of its children.
		/// </summary>
		public static void ListBoundsForChildren(TableLayoutPanel tl, List<Rectangle> boundsForChildren, bool includeMargins)
		{
			foreach (Control ctrl in tl.Controls)
			{
				if(ctrl.Visible) 
				{ 
					if(ctrl is TableLayoutPanel)
					{
						TableLayoutPanel tl2 = (TableLayoutPanel)ctrl;
						ListBoundsForChildren(tl2, boundsForChildren, includeMargins);
					}else{
						boundsForChildren.Add(GetScreenBounds(ctrl, includeMargins));
					}
				}
			}
		}


		/// <summary>
		/// Returns the control followed by its parent, grandparent and so on up to the top-level
		/// ancestor. Index 0 is the control itself and the last entry is the root. A null control
		/// gives an empty list.
		/// </summary>
		static List<Control> GetContainmentChain(Control ctrl)
		{
			List<Control> containmentChain = new List<Control>();
			for (; !ReferenceEquals(ctrl, null); ctrl = ctrl.Parent)
			{
				containmentChain.Add(ctrl);
			}
			return containmentChain;
		}

		static string ShowContainmentChain(Control ctrl)
		{
			List<Control> containmentChain = GetContainmentChain(ctrl);
			// Reversed so the text reads from the root down to the control, e.g. "(form
			// [Form],panel [Panel],button [Button])", with commas only between entries.
			containmentChain.Reverse();

			string result = "(";
			for (int n = 0; n < containmentChain.Count; n++)
			{
				Control item = containmentChain[n];
				if(ReferenceEquals(item, null))
				{
					result += "(null)";
				}else{
					result += item.Name ?? "(no name)";
					result += " [" + item.GetType().Name + "]";
					if(n < containmentChain.Count-1)
					result += ",";
				}
			}
			result += ")";
			return result;
		}

		/// <summary>
		/// Converts a point in src's coordinate space into trg's. It climbs from src to the nearest
		/// shared ancestor, adding each Location on the way, then descends to trg, subtracting each
		/// Location. Location is relative to the parent, so each step moves the point one level.
		/// Example: a button at (10,5) inside a panel at (20,30) on a form, and a label at (4,4) on
		/// the same form. Point (1,1) in the button becomes (31,36) in the form and (27,32) in the
		/// label.
		/// </summary>
		public static Point PointToPoint(Control src, Control trg, Point pt)
		{
			List<Control> srcContainmentChain = GetContainmentChain(src);
			List<Control> trgContainmentChain = GetContainmentChain(trg);

			//We need to figure out which part of the containment chains
			//are the same.
			//If none are the same it will be hard to make the needed correction, since the
			//containment chains don't have a common parent.

			Control containsBoth = null;
			// Walks the target chain from trg upward and takes the first entry that is also in the
			// source chain, so the result is the nearest shared ancestor. This also covers src
			// being trg itself or one of trg's ancestors.
			foreach(Control trgContainmentItem in trgContainmentChain)
			{
				containsBoth = srcContainmentChain.Find((ctrl)=>ReferenceEquals(ctrl, trgContainmentItem));
				if(!ReferenceEquals(containsBoth, null)) break;
			}

			if(ReferenceEquals(containsBoth, null))
			{
				// With no shared ancestor the conversion still goes ahead when each side either is
				// null or has a Form at the top of its chain. missingFormIndex becomes 0 or 1 only
				// to mark a side that fails this test.
				bool hasClosingForm = srcContainmentChain.Count > 0 && srcContainmentChain[srcContainmentChain.Count-1] is Form;
				bool isClosingForm = ReferenceEquals(src, null);
				bool formAtTrailingEnd = trgContainmentChain.Count > 0 && trgContainmentChain[trgContainmentChain.Count-1] is Form;
				bool trgIsClosingForm = ReferenceEquals(trg, null);
				//missingFormIndex <0 indicates that both chains end in a form.
				int missingFormIndex = -1;
				if(!hasClosingForm && !isClosingForm) missingFormIndex = 0;
				if(!formAtTrailingEnd && !trgIsClosingForm) missingFormIndex = 1;
				if(missingFormIndex >= 0)
				{
					string srcContainment = ShowContainmentChain(src);
					string trgContainment = ShowContainmentChain(trg);
					string message = "Require common parent; found: Src="+srcContainment+"; Trg="+trgContainment;
					throw new InvalidOperationException(message);
				}else{
					// Appending null gives both chains a shared last entry. IndexOf(null) below
					// then equals the original chain length, so every Location up to and including
					// the top Form is applied. A top-level Form's Location is a screen position,
					// so the point is carried through screen space.
					srcContainmentChain.Add(null);
					trgContainmentChain.Add(null);
				}
			}
			// Each index counts the controls that lie below the shared ancestor on that side. The
			// ancestor's own Location is never applied, because both sides are measured relative
			// to it.
			int srcCommonParentIndex = srcContainmentChain.IndexOf(containsBoth);
			int trgCommonParentIndex = trgContainmentChain.IndexOf(containsBoth);
			Point result = pt;
			for (int n = 0; n < srcCommonParentIndex; n++)
			{
				Control parentCtrl = srcContainmentChain[n];
				Point parentLocation = parentCtrl.Location;
				result.Offset(parentLocation);
			}
			// Subtracts from the ancestor's child downward, so the last offset removed is trg's
			// own Location, leaving the point relative to trg.
			for (int n = trgCommonParentIndex - 1; n >= 0; n--)
			{
				Control parentCtrl = trgContainmentChain[n];
				Point parentLocation = parentCtrl.Location;
				result.Offset(-parentLocation.X, -parentLocation.Y);
			}
			return result;
		}


		/// <summary>
		/// Tries candidate placements in a fixed order and returns the first that lies fully inside
		/// rectScreen: below with left edges aligned, then above with left edges aligned, then to
		/// the right with bottoms aligned. If none fits, the placement to the left with bottoms
		/// aligned is used. It is pushed right or down so its left and top edges are on screen, and
		/// is returned even if its right or bottom edge still lies outside.
		/// </summary>
		public static Rectangle FindDockingBounds(Rectangle rectDockTo, Size sizeDockedControl, Rectangle rectScreen)
		{
			//If the form will fit below and lined up at the left, that's what we'll do:
			//if rectForm is in the screen bounds, then we are done.
			//otherwise, the alternatives we choose to dock against

			//option 1 - place below, aligned to left
			Rectangle rectForm = FindPlacementOnScreen(rectDockTo, sizeDockedControl, GUI.ControlDocking.BelowAlignLeft);
			if(rectScreen.Contains(rectForm))
			{
				return rectForm;
			}

			//option 2 - place above, aligned to left
			rectForm = FindPlacementOnScreen(rectDockTo, sizeDockedControl, GUI.ControlDocking.AboveAlignLeft);
			if(rectScreen.Contains(rectForm))
			{
				return rectForm;
			}

			//option 3 - place to the right, aligned to bottom
			rectForm = FindPlacementOnScreen(rectDockTo, sizeDockedControl, GUI.ControlDocking.RightOfAlignBottom);
			if(rectScreen.Contains(rectForm))
			{
				return rectForm;
			}else{
				//Try to adjust the y-coordinate to be within rectScreen
				if(rectForm.Right <= rectScreen.Right)
				{
					if(rectScreen.Bottom <= rectForm.Bottom && rectScreen.Top >= rectForm.Top)
					{
						rectForm.Y = rectScreen.Top;
					}
				}
			}

			//option 4 - place to the left, aligned to bottom
			rectForm = FindPlacementOnScreen(rectDockTo, sizeDockedControl, GUI.ControlDocking.LeftOfAlignBottom);
			if(rectForm.Left < rectScreen.Left)
				rectForm = new Rectangle(new Point(rectScreen.Left, rectForm.Y), rectForm.Size);
			if(rectForm.Top < rectScreen.Top)
				rectForm = new Rectangle(new Point(rectForm.X, rectScreen.Top), rectForm.Size);
			return rectForm;
		}

		public static Rectangle FindDockingBounds(Rectangle rectDockTo, Size sizeDockedControl)
		{
			// Same search, bounded by the rectangle returned by
			// Screens.SystemScreen.GetSystemScreen().
			return FindDockingBounds(rectDockTo, sizeDockedControl, Screens.SystemScreen.GetSystemScreen().Bounds);
		}

		/// <summary>
		/// Computes the offset of the docked rectangle's top-left from rectDockTo's top-left for
		/// the chosen docking, then adds rectDockTo's position. The size is always
		/// sizeDockedControl and nothing is clipped to a screen. Example: rectDockTo (100, 200, 80,
		/// 30) with size 50x40 and BelowAlignRight gives offset (30, 30) and result (130, 230, 50,
		/// 40).
		/// </summary>
		public static Rectangle FindPlacementOnScreen(Rectangle rectDockTo, Size sizeDockedControl, GUI.ControlDocking docking)
		{
			int consX, consY;
			switch (docking)
			{
				// Above and left-of cases use negative offsets, so the docked rectangle ends
				// exactly at rectDockTo's top or left edge. The At... cases place it inside
				// rectDockTo.
				case ControlDocking.AboveAlignLeft: consX = 0; consY = -sizeDockedControl.Height; break;

				case ControlDocking.AboveAlignRight:  consX = rectDockTo.Width - sizeDockedControl.Width; consY = -sizeDockedControl.Height; break;

				case ControlDocking.LeftOfAlignTop: consX = -sizeDockedControl.Width; consY = (0); break;

				case ControlDocking.LeftOfAlignBottom: consX = -sizeDockedControl.Width; consY = rectDockTo.Height - sizeDockedControl.Height; break;

				case ControlDocking.RightOfAlignTop:  consX = rectDockTo.Width; consY = (0); break;

				case ControlDocking.RightOfAlignBottom: consX = rectDockTo.Width; consY = rectDockTo.Height - sizeDockedControl.Height; break;

				case ControlDocking.BelowAlignLeft: consX = 0; consY = rectDockTo.Height; break;

				case ControlDocking.BelowAlignRight:  consX = rectDockTo.Width - sizeDockedControl.Width; consY = rectDockTo.Height; break;

				case ControlDocking.AtTopAlignLeft:  consX = 0; consY = 0; break;

				case ControlDocking.AtBottomAlignLeft:  consX = 0; consY = rectDockTo.Height - sizeDockedControl.Height; break;

				case ControlDocking.AtTopAlignRight: consX = rectDockTo.Width - sizeDockedControl.Width; consY = 0; break;

				case ControlDocking.AtBottomAlignRight: consX = rectDockTo.Width - sizeDockedControl.Width; consY = rectDockTo.Height - sizeDockedControl.Height; break;

				// A docking value with no case here throws instead of returning a default
				// placement.
				default: throw new Misc.Exceptions.IllegalDefaultCase(docking);
			}
			return new Rectangle(consX + rectDockTo.X, consY + rectDockTo.Y, sizeDockedControl.Width, sizeDockedControl.Height);
		}

		public static Rectangle FindPlacementOnScreen(Control controlDockTo, int wForm, int hForm, ControlDocking docking)
		{
			// PointToScreen(Point.Empty) gives the screen position of the control's client-area
			// origin, paired here with the control's full Size.
			Rectangle rectDockTo = new Rectangle(controlDockTo.PointToScreen(Point.Empty), controlDockTo.Size);
			return FindPlacementOnScreen(rectDockTo, new Size(wForm, hForm), docking);
		}

		public static Rectangle FindPlacementOnScreen(Form formDockTo, int wForm, int hForm, ControlDocking docking)
		{
			// Form.Bounds is used directly as the dock rectangle; for a top-level form these are
			// screen coordinates.
			return FindPlacementOnScreen(formDockTo.Bounds, new Size(wForm, hForm), docking);
		}


		/// <summary>
		/// Clamps the requested size to the form's MaximumSize and then MinimumSize; a zero
		/// dimension means that limit is not set, and the minimum wins when the two conflict. It
		/// then picks an anchor inside placement's screen rectangle, puts the chosen corner or
		/// centre of the form on that anchor, and keeps the result inside the screen rectangle.
		/// Example: on a 1920x1080 screen with centre anchor and a centred 800x600 form, the anchor
		/// is (960, 540) and the form origin (560, 240), before the screen's own X and Y are added.
		/// </summary>
		public static Rectangle FindPlacementOnScreen(Form form, int wForm, int hForm, ControlPlacement placement)
		{
			int maxWidth = form.MaximumSize.Width;
			int maxHeight = form.MaximumSize.Height;
			int minWidth = form.MinimumSize.Width;
			int minHeight = form.MinimumSize.Height;
			if (maxWidth != 0) if (wForm > maxWidth) wForm = maxWidth;
			if (minWidth != 0) if (wForm < minWidth) wForm = minWidth;
			if (maxHeight != 0) if (hForm > maxHeight) hForm = maxHeight;
			if (minHeight != 0) if (hForm < minHeight) hForm = minHeight;

			int xForm = 0;
			int yForm = 0;
			int xLoc = 0;
			int yLoc = 0;
			// Anchor coordinates are relative to the screen rectangle's origin. For
			// ExplicitScreenPoint, _PlacedOn is read the same way, because the origin is added at
			// the end. A ScreenComponent without a case leaves the anchor at (0, 0).
			switch (placement._ScreenComponent)
			{
				case ScreenComponent.Center:
					xLoc = placement._ScreenRectangle.Width / 2;
					yLoc = placement._ScreenRectangle.Height / 2;
					break;
				case ScreenComponent.TopRightCorner:
					xLoc = placement._ScreenRectangle.Width;
					yLoc = 0;
					break;
				case ScreenComponent.BottomRightCorner:
					xLoc = placement._ScreenRectangle.Width;
					yLoc = placement._ScreenRectangle.Height;
					break;
				case ScreenComponent.ExplicitScreenPoint:
					xLoc = placement._PlacedOn.X;
					yLoc = placement._PlacedOn.Y;
					break;
				case ScreenComponent.HorizontalCenter:
					xLoc = placement._ScreenRectangle.Width / 2;
					yLoc = placement._PlacedOn.Y;
					break;
			}
			// A DialogComponent without a case leaves the form's position at (0, 0) whatever the
			// anchor is.
			switch (placement._ComponentToPlace)
			{
				case DialogComponent.TopLeftCorner: xForm = xLoc; yForm = yLoc; break;
				case DialogComponent.TopRightCorner: xForm = xLoc - wForm; yForm = yLoc; break;
				case DialogComponent.BottomRightCorner: xForm = xLoc - wForm; yForm = yLoc - hForm; break;
				case DialogComponent.Center: xForm = xLoc - (wForm / 2); yForm = yLoc - (hForm / 2); break;
				case DialogComponent.HorizontalCenter: xForm = xLoc - (wForm / 2); yForm = yLoc; break;
			}
			// Left and top are clamped first and right and bottom afterwards. A form wider or
			// taller than the screen rectangle therefore ends with its right or bottom edge on the
			// screen edge and a negative X or Y.
			if (xForm < 0) xForm = 0;
			if (yForm < 0) yForm = 0;
			if ((xForm + wForm) > placement._ScreenRectangle.Width)
				xForm = placement._ScreenRectangle.Width - wForm;
			if ((yForm + hForm) > placement._ScreenRectangle.Height)
				yForm = placement._ScreenRectangle.Height - hForm;

			int xMain = placement._ScreenRectangle.X;
			int yMain = placement._ScreenRectangle.Y;
			if (Misc.Diagnostics.RuntimeUtils.IsDesignTime())
			{
				return new Rectangle(xMain + xForm, yMain + yForm, wForm, hForm);
			}
			else
			{
				return new Rectangle(placement._ScreenRectangle.X + xForm, placement._ScreenRectangle.Y + yForm, wForm, hForm);
			}
		}

		public static void PlaceOnScreen(Form form, int wForm, int hForm)
		{
			// Sets the form's Bounds from the placement that ControlPlacement.CenterOnScreen
			// builds for the system screen's bounds, with the requested size clamped to the form's
			// limits.
			form.Bounds = LayoutHelper.FindPlacementOnScreen(form, wForm, hForm, ControlPlacement.CenterOnScreen(Screens.SystemScreen.GetSystemScreen().Bounds));
		}

		public static void PlaceOnSystemScreen(Form form)
		{
			// Moves only the location; the form keeps its size.
			form.Location = PointToSystemScreen(form.Location);
		}

		/// <summary>
		/// A point already on the system screen is returned unchanged. Otherwise it moves by the
		/// difference between the origins of its current screen and the system screen, keeping its
		/// position relative to the screen's top-left. Example: system screen at (0, 0) and point
		/// (2000, 100) on a screen at (1920, 0) give offset (-1920, 0) and result (80, 100).
		/// </summary>
		public static Point PointToSystemScreen(Point pt)
		{
			Point ptTarget = pt;

			Rectangle rectSysScreen = Screens.SystemScreen.GetSystemScreen().Bounds;
			if (!rectSysScreen.Contains(pt))
			{
				Rectangle rectCurScreen = Screen.GetBounds(pt);
				Point offset = new Point(rectSysScreen.X - rectCurScreen.X, rectSysScreen.Y - rectCurScreen.Y);
				ptTarget.Offset(offset);
			}
			return ptTarget;
		}

		/// <summary>
		/// Width a parent needs to hold this control: the control's width plus its left and right
		/// margins, plus the parent's left and right padding when there is a parent. A null control
		/// gives 0. Example: width 120, margins 3 and 3, parent padding 5 and 5 give 136.
		/// </summary>
		public static int FindMinimumParentWidth(Control ctrl)
		{
			if (ctrl == null) return 0;
			int width = ctrl.Width + ctrl.Margin.Left + ctrl.Margin.Right;
			if (ctrl.Parent != null)
			{
				width += ctrl.Parent.Padding.Left + ctrl.Parent.Padding.Right;
			}
			return width;
		}

		/// <summary>
		/// Sums, side by side, ctrlInner's margin, the margin and padding of every ancestor
		/// strictly between the two controls, and ctrlOuter's padding but not its margin. If
		/// ctrlOuter is not an ancestor, the loop runs to the top, every ancestor's margin and
		/// padding is included, and there is no extra padding term.
		/// </summary>
		public static Padding FindMarginsTo(Control ctrlInner, Control ctrlOuter)
		{
			Padding margins = ctrlInner.Margin;
			Padding parentalPaddings = new Padding();
			Control iter = ctrlInner.Parent;
			for (; !ReferenceEquals(iter, null) && !ReferenceEquals(iter, ctrlOuter); iter = iter.Parent)
			{
				parentalPaddings += iter.Padding;
				margins += iter.Margin;
			}
			if (!ReferenceEquals(iter, null) && ReferenceEquals(iter, ctrlOuter))
			{
				parentalPaddings += iter.Padding;
			}
			return margins + parentalPaddings;
		}
		
		/// <summary>
		/// Largest TextRenderer width among the strings; an empty sequence gives 0.
		/// </summary>
		public static int FindMaxTextWidth(IEnumerable<string> texts, Font font)
		{
			int maxWidth = 0;
			foreach (string text in texts)
			{
				Size newSize = TextRenderer.MeasureText(text, font);
				if(newSize.Width > maxWidth)
				{
					maxWidth = newSize.Width;
				}
			}
			return maxWidth;
		}


		/// <summary>
		/// Width and height maxima are tracked separately, so they may come from different strings;
		/// an empty sequence gives 0 by 0.
		/// </summary>
		public static Size FindMaxTextSize_pix(IEnumerable<string> texts, Font font)
		{
			int maxWidth = 0;
			int maxHeight = 0;
			foreach (string text in texts)
			{
				Size newSize = TextRenderer.MeasureText(text, font);
				if(newSize.Width > maxWidth)
				{
					maxWidth = newSize.Width;
				}
				if(newSize.Height > maxHeight)
				{
					maxHeight = newSize.Height;
				}
			}
			return new Size(maxWidth, maxHeight);
		}



		/// <summary>
		/// Find the max text size of all controls in controls.  If a control implements IHasMeasuredTextSize,
		/// then the MeasuredTextSize of the control is used to determine size; otherwise, it is estimated
		/// using the Font property of the control.
		/// </summary>
		/// <param name="controls"></param>
		/// <returns></returns>
		public static Size FindMaxTextSize_pix(IEnumerable<Control> controls)
		{
			int maxWidth = 0;
			int maxHeight = 0;
			foreach (var ctrl in controls)
			{
				// Controls that report their own measured size are used as is. The rest are
				// measured from Text and Font, with an empty string or the system default font
				// standing in for null.
				var ctrlIHMTS = ctrl as IHasMeasuredTextSize;
				Size newSize;
				if (ctrlIHMTS != null)
				{
					newSize = ctrlIHMTS._MeasuredTextSize;
				}
				else
				{
					newSize = TextRenderer.MeasureText(ctrl.Text ?? "", ctrl.Font ?? SystemFonts.DefaultFont);
				}
				if (newSize.Width > maxWidth)
				{
					maxWidth = newSize.Width;
				}
				if (newSize.Height > maxHeight)
				{
					maxHeight = newSize.Height;
				}
			}
			return new Size(maxWidth, maxHeight);
		}

		/// <summary>
		/// Walks up the parent chain, starting with the control itself, and returns the first
		/// non-null Font. Returns null when no control in the chain has one or when control is
		/// null.
		/// </summary>
		public static Font FindFont(Control control)
		{
			while (control != null)
			{
				Font font = control.Font;
				if (font != null) return font;
				control = control.Parent;
			}
			return null;
		}

		/// <summary>
		/// Measures each control's Text with the font FindFont finds, or with fallbackFont when
		/// none is found. Widths and heights are maximised separately; an empty sequence gives 0 by
		/// 0.
		/// </summary>
		public static Size FindMaxSizeByText(IEnumerable<Control> controls, Font fallbackFont)
		{
			int maxWidth = 0;
			int maxHeight = 0;
			foreach (Control ctrl in controls)
			{
				string text = ctrl.Text;
				Font font = LayoutHelper.FindFont(ctrl);
				if (font == null)
				{
					font = fallbackFont;
				}

				Size newSize = TextRenderer.MeasureText(text, font);
				if (maxWidth < newSize.Width) maxWidth = newSize.Width;
				if (maxHeight < newSize.Height) maxHeight = newSize.Height;
			}
			return new Size(maxWidth, maxHeight);
		}

		/// <summary>
		/// Largest width and largest height among the controls' Size values, possibly from
		/// different controls; 0 by 0 when empty.
		/// </summary>
		public static Size FindMaxControlSize(IEnumerable<Control> controls)
		{
			int maxWidth = 0;
			int maxHeight = 0;
			foreach (Control ctrl in controls)
			{
				Size size = ctrl.Size;
				if (size.Width  > maxWidth) maxWidth = size.Width;
				if (size.Height > maxHeight) maxHeight = size.Height;
			}
			return new Size(maxWidth, maxHeight);
		}

		public static Size FindMinControlSize(IEnumerable<Control> controls)
		{
			int minWidth = int.MaxValue;
			int minHeight = int.MaxValue;
			int n = 0;
			foreach (Control ctrl in controls)
			{
				Size size = ctrl.Size;
				if (size.Width < minWidth) minWidth = size.Width;
				if (size.Height < minHeight) minHeight = size.Height;
				n++;
			}
			// n tells an empty sequence apart, which would otherwise return int.MaxValue in both
			// dimensions; it returns 0 by 0 instead.
			if (n <= 0) return new Size();
			return new Size(minWidth, minHeight);
		}

		/// <summary>
		/// Gives every control the same width and right-aligns all of them at ptBottomRight.X. The
		/// width is the widest text, clamped by maxSize_pix and then minSize_pix, plus
		/// extraSpace_pix.Width. Vertically the group keeps its internal spacing and moves so that
		/// its lowest bottom edge lands on ptBottomRight.Y. Heights are not changed.
		/// </summary>
		public static void PlaceLowerRightByText(IList<Control> controls, Size? extraSpace_pix, Size? minSize_pix, Size? maxSize_pix, Font fallbackFont, Point ptBottomRight)
		{
			int extraSpace_x = 0;
			if (extraSpace_pix.HasValue)
			{
				extraSpace_x = extraSpace_pix.Value.Width;
			}
			// Tops are recorded before any control moves, because the last loop changes Top while
			// still needing the original offsets.
			List<int> tops = new List<int>(controls.Count);
			int minTop = int.MaxValue;
			int maxBottom = 0;
			for (int n = 0; n < controls.Count; n++)
			{
				int top = controls[n].Top;
				if (top < minTop) minTop = top;
				int bottom = controls[n].Bottom;
				if (bottom > maxBottom) maxBottom = bottom;
				tops.Add(top);
			}
			Size size = LayoutHelper.FindMaxSizeByText(controls, fallbackFont);
			if (maxSize_pix.HasValue)
			{
				if (size.Width > maxSize_pix.Value.Width) size.Width = maxSize_pix.Value.Width;
				if (size.Height > maxSize_pix.Value.Height) size.Height = maxSize_pix.Value.Height;
			}
			// The minimum is applied after the maximum, so it wins when they conflict. A negative
			// minimum dimension leaves that dimension unconstrained.
			if (minSize_pix.HasValue)
			{
				if (minSize_pix.Value.Width >= 0)
				{
					if (size.Width < minSize_pix.Value.Width) size.Width = minSize_pix.Value.Width;
				}
				if (minSize_pix.Value.Height >= 0)
				{
					if (size.Height < minSize_pix.Value.Height) size.Height = minSize_pix.Value.Height;
				}
			}
			int right = ptBottomRight.X;
			int bottom_r = ptBottomRight.Y;
			int pix_width = size.Width + extraSpace_x;
			for (int n = 0; n < controls.Count; n++)
			{
				// Distance from the control's original top to the group's original lowest bottom.
				// Example: tops 10 and 40, lowest bottom 60 and ptBottomRight.Y 200 give new tops
				// 150 and 180, so a 20-pixel control that started at 40 now ends at 200.
				int bottom = maxBottom - tops[n];
				controls[n].Width = pix_width;
				controls[n].Left = right - pix_width;
				controls[n].Top = bottom_r - (bottom);

			}
		}

		/// <summary>
		/// Builds one rectangle per screen, either the working area or the full bounds, and passes
		/// them to FindRectangleArrangement, which yields one entry per screen. For every screen
		/// whose working area intersects bounds, an edge of bounds is pulled back inside that
		/// working area, but only where the matching side of that screen's entry is negative.
		/// Returns true if any edge moved; the size of bounds never changes.
		/// </summary>
		public static bool EnsureInBoundsOverAllScreens(ref Rectangle bounds, bool restrictToWorkingArea)
		{
			Screen[] screens = Screen.AllScreens;
			Rectangle[] screenBounds = new Rectangle[screens.Length];
			int n;
			for (n = 0; n < screens.Length; n++)
			{
				if(restrictToWorkingArea)
					screenBounds[n] = screens[n].WorkingArea;
				else
					screenBounds[n] = screens[n].Bounds;
			}
			var neighbors = Misc.Math.Geometry.FindRectangleArrangement(screenBounds);
			bool adjusted = false;
			for (n = 0; n < screens.Length; n++)
			{
				// Clamping always uses WorkingArea, whatever restrictToWorkingArea says; that flag
				// only changes the rectangles given to FindRectangleArrangement. Screens are
				// handled in order, and each one sees the bounds as already moved by earlier ones.
				Rectangle screenWorkingArea = screens[n].WorkingArea;
				if(screenWorkingArea.IntersectsWith(bounds))
				{
					if (neighbors[n].Left < 0 && bounds.Left < screenWorkingArea.Left)
					{
						bounds.X = screenWorkingArea.Left;
						adjusted = true;
					}

					if (neighbors[n].Top < 0 && bounds.Y < screenWorkingArea.Top)
					{
						bounds.Y = screenWorkingArea.Top;
						adjusted = true;
					}

					if (neighbors[n].Right < 0 && bounds.Right > screenWorkingArea.Right)
					{
						bounds.X -= (bounds.Right - screenWorkingArea.Right);
						adjusted = true;
					}

					if (neighbors[n].Bottom < 0 && bounds.Bottom > screenWorkingArea.Bottom)
					{
						bounds.Y -= (bounds.Bottom - screenWorkingArea.Bottom);
						adjusted = true;
					}
				}
			}
			return adjusted;
		}


		/// <summary>
		/// Moves the control so its Bounds fit inside bounds, never resizing it. Right and bottom
		/// overflow are corrected before left and top, so a control larger than bounds ends with
		/// its top-left on bounds' top-left. Example: bounds (0, 0, 100, 100) and a 20x20 control
		/// at (90, -5): overX -10 moves it to x 80, and underY 5 moves it to y 0.
		/// </summary>
		public static void EnsureInBounds(Control ctrl, Rectangle bounds)
		{
			Rectangle boundsCtrl = ctrl.Bounds;
			if (bounds.Contains(boundsCtrl)) return;
			int overX = bounds.Right - boundsCtrl.Right;
			if (overX < 0)
			{
				boundsCtrl.Offset(overX, 0);
			}
			int underX = bounds.Left - boundsCtrl.Left;
			if (underX > 0)
			{
				boundsCtrl.Offset(underX, 0);
			}
			int overY = bounds.Bottom - boundsCtrl.Bottom;
			if (overY < 0)
			{
				boundsCtrl.Offset(0, overY);
			}
			int underY = bounds.Top - boundsCtrl.Top;
			if (underY > 0)
			{
				boundsCtrl.Offset(0, underY);
			}
			ctrl.Location = boundsCtrl.Location;
		}

		/// <summary>
		/// Same shifting rules as the Control overload, applied to a rectangle and returned; a
		/// rectangle already inside bounds comes back unchanged.
		/// </summary>
		public static Rectangle EnsureInBounds(Rectangle rectContained, Rectangle bounds)
		{
			if (bounds.Contains(rectContained)) return rectContained;
			int overX = bounds.Right - rectContained.Right;
			if (overX < 0)
			{
				rectContained.Offset(overX, 0);
			}
			int underX = bounds.Left - rectContained.Left;
			if (underX > 0)
			{
				rectContained.Offset(underX, 0);
			}
			int overY = bounds.Bottom - rectContained.Bottom;
			if (overY < 0)
			{
				rectContained.Offset(0, overY);
			}
			int underY = bounds.Top - rectContained.Top;
			if (underY > 0)
			{
				rectContained.Offset(0, underY);
			}
			return rectContained;
		}

		/// <summary>
		/// A top-level control is kept inside the full bounds of the screen Screen.FromControl
		/// picks. A child is kept inside a rectangle at (0, 0) with the parent's Size, the space
		/// its Location is measured in.
		/// </summary>
		public static void EnsureInParentBounds(Control ctrl)
		{
			Control ctrlParent = ctrl.Parent;
			if (ctrlParent == null)
			{
				EnsureInBounds(ctrl, Screen.FromControl(ctrl).Bounds);
			}else{
				EnsureInBounds(ctrl, new Rectangle(new Point(0, 0), ctrl.Parent.Size));
			}
		}

		/// <summary>
		/// Measures sample dates in the given format and font and returns the largest width and
		/// height, possibly from different samples. The samples are the first day of every month of
		/// the current year in the culture's calendar, plus every day of the first month with the
		/// most days. Example: with the Gregorian calendar that is 12 month samples plus the 31
		/// days of January.
		/// </summary>
		public static System.Drawing.Size FindMaxDateSize(CultureInfo culture, string format, System.Drawing.Font font)
		{
			DateTime timeNow = DateTime.Now;
			List<string> options = new List<string>(45);
			var cal = culture.Calendar;
			// The year comes from the current date, so the samples can differ between calls made
			// in different years.
			var year = cal.GetYear(timeNow);
			int decemberMonth = cal.GetMonthsInYear(year);
			int monthWithLongestDays = 1;
			int longestDays = 0;
			for (int month = 1; month <= decemberMonth; month++)
			{
				// A DateTime built with a Calendar argument reads year, month and day in that
				// calendar, matching the values the loop takes from cal.
				DateTime testMonth = new DateTime(year, month, 1, cal);
				int daysInMonth = cal.GetDaysInMonth(year, month);
				// The strict comparison keeps the earliest of the months that share the largest
				// day count.
				if(daysInMonth > longestDays)
				{
					longestDays = daysInMonth;
					monthWithLongestDays = month;
				}
				string sMonth = testMonth.ToString(format, culture);
				options.Add(sMonth);

			}
			for (int day = 1; day <= longestDays; day++)
			{
				DateTime testDateDay = new DateTime(year, monthWithLongestDays, day, cal);
				string sDay = testDateDay.ToString(format, culture);
				options.Add(sDay);
			}
			int maxWidth = 0;
			int maxHeight = 0;
			for (int n = 0; n < options.Count; n++)
			{
				string s = options[n];
				System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(s, font);
				int width = size.Width;
				int height = size.Height;
				if (width > maxWidth) maxWidth = width;
				if (height > maxHeight) maxHeight = height;
			}
			return new Size(maxWidth, maxHeight);
		}




		/// <summary>
		/// Gives every control the same size: the preferred size layoutInfo computes for the group,
		/// clamped by MinSize and MaxSize. A zero MaxSize dimension means no upper limit. The
		/// minimum is applied first and the maximum last, so the maximum wins when they conflict.
		/// </summary>
		public static void LayoutVerticalGroup(IEnumerable<Control> controls, TextLayoutInfo layoutInfo)
		{
			Size sizeLabel = layoutInfo.FindPreferredSize(controls);
			int minWidth = layoutInfo.MinSize.Width;
			int maxWidth = layoutInfo.MaxSize.Width;
			if (maxWidth == 0) maxWidth = int.MaxValue;
			int minHeight = layoutInfo.MinSize.Height;
			int maxHeight = layoutInfo.MaxSize.Height;
			if (maxHeight == 0) maxHeight = int.MaxValue;
			Size size;
			int adjHeight = sizeLabel.Height;
			int adjWidth = sizeLabel.Width;
			if (adjHeight < minHeight) adjHeight = minHeight;
			if (adjHeight > maxHeight) adjHeight = maxHeight;
			if (adjWidth < minWidth) adjWidth = minWidth;
			if (adjWidth > maxWidth) adjWidth = maxWidth;
			size = new Size(adjWidth, adjHeight);
			foreach (Control ctrl in controls)
			{
				ctrl.Size = size;
			}
		}



		/// <summary>
		/// Places the controls left to right in one row at bounds.Top. Each gets the preferred
		/// width from its TextLayoutInfo and keeps its current height. controlSeparators holds one
		/// gap before each control plus one after the last. Space in bounds beyond the summed gaps
		/// and widths is shared equally among Repel separators. All bounds are computed first and
		/// assigned in a second pass.
		/// </summary>
		public static void LayoutHorizontalGroup(List<Control> controls,
			List<TextLayoutInfo> textInfos, List<ControlSeparator> controlSeparators,
			Rectangle bounds)
		{
			Misc.Diagnostics.ArgumentCheck.FailOnNullR(0, controls);
			Misc.Diagnostics.ArgumentCheck.FailOnNullR(1, textInfos);
			Misc.Diagnostics.ArgumentCheck.FailOnNullR(2, controlSeparators);

			//This function does not wrap text.  Lay out by size before using.

			int nControls = controls.Count;
			// Mismatched list lengths throw before anything is measured. An empty control list
			// with one separator returns without changes.
			if (textInfos.Count != nControls) throw new ArgumentException(String.Format("The number of textInfos ({0}) is different from the number of controls ({1}).", textInfos.Count, nControls));
			if (controlSeparators.Count != nControls+1) throw new ArgumentException(String.Format("The number of controlSeparators ({0}) is different from the number of spaces between controls, including boundary ({1}).", controlSeparators.Count, nControls+1));
			if (controls.Count == 0)
			{
				return;
			}
			Size[] controlSizesPreferred = new Size[nControls];
			int n;
			for (n = 0; n < nControls; n++)
			{
				TextLayoutInfo textInfo = textInfos[n];
				controlSizesPreferred[n] = textInfo.FindPreferredSize();
			}
			int layoutWidth = 0;
			for (n = 0; n < nControls + 1; n++)
			{
				layoutWidth += controlSeparators[n].Gap_pix;
			}
			for (n = 0; n < nControls; n++)
			{
				layoutWidth += controlSizesPreferred[n].Width;
			}
			// Capped at bounds.Width so the share computed below is never negative.
			if (layoutWidth > bounds.Width) layoutWidth = bounds.Width;

			int nRepel = 0;
			for (n = 0; n < nControls + 1; n++)
			{
				nRepel += (controlSeparators[n].Mode == ControlSeparationMode.Repel) ? 1 : 0;
			}

			// Integer division drops the remainder. Example: bounds 300 wide, widths 50 and 60 and
			// three gaps of 5 give layoutWidth 125. If separators 0 and 2 repel, each share is 87,
			// the controls land at x 92 and 147, and 93 pixels remain after the second control.
			int extraRepel_x = (nRepel > 0) ? ((bounds.Width - layoutWidth) / nRepel) : 0;
			var controlBounds = new Rectangle[nControls];
			int x_n = bounds.Left;
			int y_n = bounds.Top;
			// The separator after the last control is counted in nRepel but is never stepped over
			// here; its gap and share only make up part of the space left after the final control.
			for (int c = 0; c < nControls; c++)
			{
				var controlSep_n = controlSeparators[c];
				x_n += controlSep_n.Gap_pix;
				if (controlSep_n.IsRepelling)
					x_n += extraRepel_x;
				int height_n = controls[c].Height;
				int width_n = controlSizesPreferred[c].Width;
				controlBounds[c] = new Rectangle(x_n, y_n, width_n, height_n);
				x_n = controlBounds[c].Right;
			}
			for (int c = 0; c < nControls; c++)
			{
				controls[c].Bounds = controlBounds[c];
			}
		}


		/// <summary>
		/// Default measurer for the string-returning WordWrapV2: a rectangle at the origin with the
		/// size from Graphics.MeasureString.
		/// </summary>
		private static RectangleF MeasureTextDirect(Graphics g, string s, Font font)
		{
			return new RectangleF(new PointF(), g.MeasureString(s, font));
		}


		/// <summary>
		/// Lazily computes how many pixels make one point, then keeps the value in
		/// s_pixelsPerPoint. It builds a font 20 pixels high and reads its SizeInPoints; at 96 DPI
		/// that font is 15 points, giving 1.333.
		/// </summary>
		public static float GetPixelsPerPoint()
		{
			if (s_pixelsPerPoint == 0)
			{
				try
				{
					using (Font f = new Font(SystemFonts.DefaultFont.FontFamily, 20, GraphicsUnit.Pixel))
					{
						s_pixelsPerPoint = 20.0f / f.SizeInPoints;
					}
				}catch(Exception e)
				{
					// The handler decides whether the failure propagates. If it does not, the
					// 96-DPI ratio of 4/3 is cached instead.
					if(Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;

					s_pixelsPerPoint = 4.0f/3.0f;
				}
			}
			return s_pixelsPerPoint;
		}

		/// <summary>
		/// Cache for GetPixelsPerPoint; 0 means not computed yet.
		/// </summary>
		static private float s_pixelsPerPoint;

		/// <summary>
		/// A point is 1/72 inch, so pixels = points * DpiX / 72; 12 points at 96 DPI give 16
		/// pixels. Only the horizontal resolution is used.
		/// </summary>
		public static float PointsToPixels(Graphics g, float points)
		{
			float dotsPerInch = g.DpiX;
			float dotsPerPoint = dotsPerInch / 72.0f;
			return points * dotsPerPoint;
		}

		/// <summary>
		/// One em is the font size, so pixels per em is the point size times the cached pixels per
		/// point. Example: a 12-point font at 4/3 gives 16 pixels per em, so 24 pixels are 1.5 em.
		/// </summary>
		public static float PixelsToEm(int pixels, Font font)
		{
			float pixelsPerPoint = LayoutHelper.GetPixelsPerPoint();
			float pointsPerEm = font.SizeInPoints;
			float pixelsPerEm = pixelsPerPoint * pointsPerEm;
			return pixels / pixelsPerEm;
		}

		/// <summary>
		/// Passing 0 as the resolution makes Pixel and Display units fall back to the screen DPI.
		/// </summary>
		public static float GetFontUnitPerInch(Font font)
		{
			return LayoutHelper.GetGraphicsUnitPerInch(font.Unit, 0, false);
		}

		public static float GetGraphicsUnitPerInch(Graphics g, VerticalOrHorizontal vOrH,  bool isPrinter)
		{
			// A vOrH value of 0 selects DpiY; any other value selects DpiX.
			return LayoutHelper.GetGraphicsUnitPerInch(g.PageUnit, (int)vOrH==0 ? g.DpiY : g.DpiX, isPrinter);
		}

		/// <summary>
		/// Number of the given units in one inch. When dpiXorY is 0 and the unit is Display or
		/// Pixel, DpiX of a Graphics for the desktop, made from a null window handle, is used.
		/// Display is 100 per inch on a printer and the device DPI elsewhere. Document is 300,
		/// Point 72 and Millimeter 25.4 per inch; World and any unlisted unit give 1.
		/// </summary>
		public static float GetGraphicsUnitPerInch(GraphicsUnit unit, float dpiXorY, bool isPrinter)
		{
			if (dpiXorY == 0)
			{
				if (unit == GraphicsUnit.Display || unit == GraphicsUnit.Pixel)
				{
					using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
					{
						dpiXorY = g.DpiX;
					}
				}
			}
			float result = 1;
			switch (unit)
			{
				case GraphicsUnit.Display: result = isPrinter ? 100.0f : dpiXorY; break;
				case GraphicsUnit.Document: result = 300.0f; break;
				case GraphicsUnit.Inch: result = 1.0f; break;
				case GraphicsUnit.Millimeter: result = 25.4f; break;
				case GraphicsUnit.Pixel: result = dpiXorY; break;
				case GraphicsUnit.Point: result = 72.0f; break;
				case GraphicsUnit.World: break;
			}
			return result;
		}


        /// <summary>
        /// Splits only at "\r\n" without measuring, so a lone "\r" or "\n" stays inside a line. An
        /// empty string gives an empty list, and a trailing "\r\n" adds no empty last line.
        /// Example: "a\r\n\r\nb" gives "a", "" and "b".
        /// </summary>
        public static List<string> SimpleWordWrap(string s)
        {
            if (s.Length == 0) return new List<string>(0);
            List<string> results = new List<string>();
            int iIndex = 0;
            while (iIndex < s.Length)
            {
                int cr = s.IndexOf("\r\n", iIndex);
                if (cr < 0) cr = s.Length;
                string substr = s.Substring(iIndex, cr - iIndex);
                results.Add(substr);
                iIndex = cr + "\r\n".Length;
            }
            return results;
        }


		/// <summary>
		/// Shrinks the font in steps of fTrySizeStep points until the text, word-wrapped to
		/// allowedSize.Width, fits allowedSize; a zero allowed width or height means that dimension
		/// is unlimited. Returns a new Font at the final size, owned by the caller. wrappedLines
		/// gets the lines for that size, or the text split only at "\r\n" if it fit before any size
		/// was tried. Null or empty text returns baseFont itself, not a copy, with one empty line.
		/// </summary>
		public static Font ReduceFontSizeV2(Graphics g, string s, Font baseFont, float fMinAllowedFontSize,
			float fTrySizeStep, float fFontSizeAtWhichToUseRegularStyle, Size allowedSize, out List<string> wrappedLines,
			float vLineSkip_em, Func<Graphics, string, Font, RectangleF> measureTextBounds)
		{
			bool wordWrappedWork = false;
			if (string.IsNullOrEmpty(s))
			{
				wrappedLines = new List<string>() { "" };
				return baseFont;
			}
			// Negative sizes are made positive, a step below 0.01 is raised so each pass changes
			// the size, and the minimum size is at least 1 point.
			if (fTrySizeStep < 0.01f) fTrySizeStep = 0.01f;
			if (fMinAllowedFontSize < 1.0f) fMinAllowedFontSize = 1.0f;
			if (allowedSize.Width < 0) allowedSize.Width = -allowedSize.Width;
			if (allowedSize.Height < 0) allowedSize.Height = -allowedSize.Height;
			const float tol = 0.001f;
            float allowedHeight = allowedSize.Height;
            float allowedWidth = allowedSize.Width;
			FontStyle style = baseFont.Style;
			float fontSizeInPts = baseFont.SizeInPoints;
			// First measurement of the unwrapped text with baseFont. It is repeated with the
			// minimum size or regular style when the base size already sits at the minimum or at
			// the regular-style threshold.
			RectangleF szText = measureTextBounds(g, s, baseFont);
			{
				bool atMinimum = false;
				if (fontSizeInPts <= fMinAllowedFontSize + tol)
				{
					fontSizeInPts = fMinAllowedFontSize;
					atMinimum = true;
				}
				if (fontSizeInPts <= fFontSizeAtWhichToUseRegularStyle + tol)
				{
					style = FontStyle.Regular;
					atMinimum = true;
				}
				if (atMinimum)
				{
					using (Font atMinFont = new Font(baseFont.FontFamily, fontSizeInPts, style))
					{
						szText = measureTextBounds(g, s, atMinFont);
					}
				}
			}
			float measuredHeight = szText.Height;
			float measuredWidth = szText.Width;
			// tol absorbs float rounding so a size equal to the limit counts as fitting.
			bool heightOK = allowedHeight == 0 || measuredHeight <= allowedHeight + tol;
			bool widthOK = allowedWidth == 0 || measuredWidth <= allowedWidth + tol;
			bool allowedOK = heightOK && widthOK;

			float fDotsPerInch = g.DpiX;
			float fPointsPerDot = 72 / fDotsPerInch;
			int submaxwi = 0;
			// Step limit: about 100 times the number of steps from the start size to the minimum,
			// never below 100. Example: 12 points down to 8 in steps of 0.5 is 8 steps, so maxwi
			// is 800; going past it throws PostConditionFailed instead of looping on.
			int maxwi = (int)(100 * (fontSizeInPts - fMinAllowedFontSize) / fTrySizeStep);
			if (maxwi < 100) maxwi = 100;
			wrappedLines = new List<string>() { s };
			// Each pass builds the font at the current size, switching to regular style at or
			// below fFontSizeAtWhichToUseRegularStyle, then wraps and measures. The size is
			// lowered only if the result still does not fit, so a fitting size ends the loop
			// unchanged.
			while (!allowedOK && fontSizeInPts >= fMinAllowedFontSize - tol)
			{
				if (fontSizeInPts <= fFontSizeAtWhichToUseRegularStyle + tol)
				{
					style = FontStyle.Regular;
				}
				Font font = new Font(baseFont.FontFamily, fontSizeInPts, style);
				try
				{
					{
                        List<string> wrappedLinesSize = WordWrapV2(g, s, font, allowedSize.Width, measureTextBounds);
						wrappedLines = wrappedLinesSize;
						wordWrappedWork = true;
						measuredHeight = 0;
                        measuredWidth = 0;
						// Pixels per em from the point size and the device DPI. Example: 12 points
						// at 96 DPI give 16 pixels per em, so a vLineSkip_em of 0.25 adds 4 pixels
						// between lines.
						float fPixelsPerEm = font.SizeInPoints / fPointsPerDot;
						float vLineSkip_pix = vLineSkip_em * fPixelsPerEm;
						// Total height is each line's measured height plus one line skip between
						// neighbouring lines; the width is that of the widest line.
						for (int ix = 0; ix < wrappedLines.Count; ix++)
						{
							szText = measureTextBounds(g, wrappedLines[ix], font);
							measuredHeight += szText.Height;
							if (ix < wrappedLines.Count - 1)
							{
								measuredHeight += vLineSkip_pix;
							}
							if (measuredWidth < szText.Width)
							{
								measuredWidth = szText.Width;
							}
						}
					}
				}finally
				{
					// The trial font is disposed on every pass; only the font created after the
					// loop leaves this method.
					if(font!=null) font.Dispose();
				}
				heightOK = allowedHeight == 0 || measuredHeight <= allowedHeight + tol;
				widthOK = allowedWidth == 0 || measuredWidth <= allowedWidth + tol;
				allowedOK = heightOK && widthOK;
				if (!allowedOK)
				{
					fontSizeInPts -= fTrySizeStep;
				}
				if (submaxwi++ > maxwi) throw new Exceptions.PostConditionFailed("Too many steps (infinite loop?)");
			}
			// Reached without wrapping when the first measurement already fit.
			if (!wordWrappedWork)
			{
				wrappedLines = SimpleWordWrap(s);
			}
			return new Font(baseFont.FontFamily, fontSizeInPts, style);
		}

		/// <summary>
		/// Word-wraps a string so that it fits into the allowed width; the lines are joined with "\r\n".
		/// </summary>
		/// <param name="g">Graphics object to use to measure string</param>
		/// <param name="s">The character string</param>
		/// <param name="font">The font which will be used to determine width</param>
		/// <param name="allowedWidth">The width that the result string will fit into</param>
		/// <returns>A word wrapped string that fits into the allowed width</returns>
		public static string WordWrapV2(Graphics g, string s, Font font, int allowedWidth)
		{
			// Joins the lines that the list-returning overload produces with MeasureTextDirect,
			// putting "\r\n" between them.
			List<string> wrappedLines = WordWrapV2(g, s, font, allowedWidth, MeasureTextDirect);
			string result = wrappedLines[0];
			for (int n = 1; n < wrappedLines.Count; n++)
			{
				result += "\r\n" + wrappedLines[n];
			}
			return result;
		}

		/// <summary>
		/// Picks break characters for text without spaces. It scans characters in order and stops
		/// at the first one at U+3000 or above, which marks the text as wide, or after 11 printable
		/// characters below U+3000; characters below U+0020 are not counted. Wide text gets the
		/// backslash plus ideographic and fullwidth punctuation, and other text gets only the
		/// backslash. Example: "Hello World" followed by ideographs stops after the 11 Latin
		/// characters and is not treated as wide.
		/// </summary>
		static char[] GetAdditionalSplitChars(string s)
		{
			//Because some languages don't put spaces between words, look for additional split chars.
			//In Japanese, period, comma, question mark and exclamation point become points where we
			//might want to have a new line to show an end of a sentence, even if there's no space.
			char splitBackslash = '\\';
			bool wideCharSeen = false;
			int empXCount = 10;
			int empXTotal = 0;
			for(int n = 0; n < s.Length; n++)
			{
				var ch = s[n];
				if(ch >= 0x3000)
				{
					wideCharSeen = true;
					break;
				}else if(ch >= 0x20)
				{
					empXTotal++;
					if(empXTotal > empXCount) break;
				}
			}
			if (wideCharSeen)
			{
				//In Japanese, period, comma, question, and exclamation mark can be used as
				//marks to split lines.
				var split_word = '\u3000';
				var split_enum_comma = '\u3001';
				var split_period = '\u3002';
				var split_comma = '\uFF0C';
				var split_question = '\uFF1F';
				var split_exclaim = '\uFF01';
				var split_colon = '\uFF1A';
				var split_semicolon = '\uFF1B';
				var split_semicolon2 = '\uFF1B';

				var result = new char[] {splitBackslash, split_word, split_enum_comma, split_period, split_comma, 
					split_question, split_exclaim, split_colon, split_semicolon, split_semicolon2};
				return result;
			}else{
				return new char[] { splitBackslash };
			}
		}

		/// <summary>
		/// Splits s at line breaks, wraps every piece with WordWrapV2 and concatenates the results
		/// in order. b holds the index of the last break character consumed, so each piece runs
		/// from b + 1 up to the next break. Example: "a\r\n\r\nb" yields pieces "a", "" and "b".
		/// </summary>
		static List<string> WordWrapWithEmbeddedNewLines(Graphics g, string s, Font font, int allowedWidth, 
			Func<Graphics, string, Font, RectangleF> measureTextBounds)
		{
			var result = new List<string>();
			int b = -1;

			int sLastIx = s.Length - 1;
			for (int n = 0; n < s.Length; n++)
			{
				char a = s[n];
				char aNext = (n<sLastIx) ? s[n + 1] : '\0';

				bool haveNewLine = (a == '\r' || a == '\n');
				if (haveNewLine)
				{
					int start = b + 1;
					b = n;
					string line = s.Substring(start, b - start);
					if (line.IndexOfAny("\r\n".ToCharArray()) < 0)
					{
						result.AddRange(WordWrapV2(g, line, font, allowedWidth, measureTextBounds));
					}
					// Two different newline characters in a row count as one break, so "\r\n" or
					// "\n\r" does not produce an extra empty piece; "\r\r" still counts as two
					// breaks.
					bool hadTwoConsecutiveNewLines = (a == '\r' && aNext == '\n') || (a == '\n' && aNext == '\r');
					if (hadTwoConsecutiveNewLines)
					{
						n += 1;
						b += 1;
					}
				}
			}
			//Stragglers
			int start_n = b + 1;
			// Text after the last break, or all of s when there was none, is wrapped as the final
			// piece; a trailing break leaves an empty final piece.
			string lines_n = s.Substring(start_n);
			if (lines_n.IndexOfAny("\r\n".ToCharArray()) < 0)
			{
				result.AddRange(WordWrapV2(g, lines_n, font, allowedWidth, measureTextBounds));
			}
			return result;
		}


		/// <summary>
		/// Greedy word wrap. Text with newline characters is split at them first. A zero width, or
		/// text that already fits, comes back as one line, as does text with no space and none of
		/// the extra break characters. Otherwise the whitespace-normalised text grows break by
		/// break while it measures within allowedWidth; when it would overflow, the part that
		/// fitted is emitted and the next line starts after it. Any exception is written to the
		/// trace and the unwrapped text is returned as one line.
		/// </summary>
		public static List<string> WordWrapV2(Graphics g, string s, Font font, int allowedWidth, 
			Func<Graphics, string, Font, RectangleF> measureTextBounds)
		{
			try
			{
				int index = s.IndexOfAny("\r\n".ToCharArray());
				if (index >= 0)
				{
					//Embedded new lines are kept as line breaks; each line is wrapped separately.
					return WordWrapWithEmbeddedNewLines(g, s, font, allowedWidth, measureTextBounds);
				}
				//Because some languages don't put spaces between words, look for additional split chars.
				char[] additionalSplitChars = GetAdditionalSplitChars(s);
				if (allowedWidth == 0)
				{
					return new List<string>() { s };
				}
				float fMeasuredWidth = measureTextBounds(g, s, font).Width;
				// Measured widths are rounded up, so being a fraction of a pixel over the limit
				// counts as overflowing.
				int wouldBeWidthInPixels = (int)System.Math.Ceiling(fMeasuredWidth);
				if (wouldBeWidthInPixels <= allowedWidth)
				{
					return new List<string>() { s };
				}else{
					string normString = Text.Strings.NormalizeWS(s);
					int indexFirstSpace = normString.IndexOf(' ');
					if (indexFirstSpace < 0)
					{
						//To count as having no breakable spaces, must also have no additionalSplitChars.
						//-1 means "has no split chars".  0-->still must continue.
						int hasAdditionalChars = -1;
						for (int n = 0; n < additionalSplitChars.Length; n++)
						{
							if (normString.IndexOf(additionalSplitChars[n]) >= 0)
							{
								hasAdditionalChars = 0;
								break;
							}
						}
						if (hasAdditionalChars < 0)
						{
							return new List<string>() { s };
						}
						//else we must still wrap the string by the additional separators.
					}
					//else we must still wrap the string.
					{
						var results = new List<string>();
						//A string that is not in results yet is added after the loop.

						int start = 0;
						int searchFrom = 0;
						string curString = "";
						var madeIt = true;
						// Example with allowedWidth 100 and "aaa bbb ccc", where each word
						// measures 40, "aaa bbb" 85 and the whole string 130. "aaa" and then "aaa
						// bbb" fit; "aaa bbb ccc" does not, so "aaa bbb" is emitted, start moves
						// past the space to 8 and the search resumes at 7. "ccc" then fits and is
						// added after the loop.
						while (searchFrom < normString.Length && start < normString.Length)
						{
							//Find next space or additional split char; isSpace tells whether
							//the break is at a split char.
							bool isSpace = false;
							// Extra break characters are looked for only when no space remains
							// after searchFrom. The first character in additionalSplitChars order
							// that occurs wins, not the nearest one.
							int posAfterNextSpace = normString.IndexOf(' ', searchFrom + 1);
							if(posAfterNextSpace < 0)
							{
								for(int n = 0; n < additionalSplitChars.Length; n++)
								{
									posAfterNextSpace = normString.IndexOf(additionalSplitChars[n], searchFrom + 1);
									if (posAfterNextSpace >= 0)
									{
										// isSpace is set when the break is an extra break
										// character rather than a space.
										isSpace = true;
										//The split char stays at the end of the line.
										posAfterNextSpace++;
										break;
									}
								}
							}
							if (posAfterNextSpace < 0) posAfterNextSpace = normString.Length;

							string substr = normString.Substring(start, posAfterNextSpace - start);
                            fMeasuredWidth = measureTextBounds(g, substr, font).Width;
                            wouldBeWidthInPixels = (int)System.Math.Ceiling(fMeasuredWidth);
							if (wouldBeWidthInPixels > allowedWidth)
							{
								if (curString == "")
								{
									//This is the case where there's just one word
									//and that one word is longer than allowed width.
									//Add it as a single result...
									results.Add(substr);
									madeIt = false;
									// Skips the emitted text and the one space after it. When the
									// break was an extra break character, that character is
									// already part of the emitted text, so the extra 1 is taken
									// back.
									start += substr.Length + 1;
									if (isSpace)
										start--;
								}else{
									results.Add(curString);
									madeIt = false;
									start += curString.Length + 1;
									if (isSpace)
										start--;
									//Since that didn't fit, we need to reset so we get the next full one in process...
									posAfterNextSpace = searchFrom;
								}
								curString = "";
							}else{
								curString = substr;
								madeIt = true;
							}
							searchFrom = posAfterNextSpace;
						}
						// madeIt is false when the last measured piece did not fit and was already
						// emitted; otherwise the text that fitted is still pending.
						if (madeIt)
						{
							//Last one
							results.Add(curString);
						}
						return results;
					}
				}
			}catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("ERR LayoutHelper::BreakString: "+e.Message);
				return new List<string>() {s};
			}
		}



		/// <summary>
		/// Find the bounds of all pixels in a 32-bit bitmap whose value is nonzero.
		/// </summary>
		/// <param name="bmd">Locked bitmap data in a 32 bits per pixel format</param>
		/// <returns>Bounds of the nonzero pixels</returns>
		private static unsafe Rectangle FindColorBounds(System.Drawing.Imaging.BitmapData bmd)
		{
			//LockBits returns pointers to buffers; this function uses pointers for sake of speed,
			//so the usage is wrapped in an unsafe context.

			//In this case, the color assumed is White (any nonzero Int32 value is assumed White).
			byte* ptrStride0 = (byte*)bmd.Scan0.ToPointer();
			// Rows are read in memory order from the lowest address. With a negative stride the
			// rows are stored bottom-up and Scan0 points at the top row, the highest address, so
			// the pointer is moved back to the start of the last stored row.
			int nSizeStride = bmd.Stride;
			bool negativeStride = false;
			if (nSizeStride < 0)
			{
				//Adjust the base pointer given that
				//the row order might be reversed.
				negativeStride = true;
				nSizeStride = -nSizeStride;
				ptrStride0 = ptrStride0 - (nSizeStride * (bmd.Height - 1));
			}


			// A pixel counts as inked when its four bytes, read as one Int32, are not zero, so
			// only a fully zero ARGB pixel is background; MeasureTextExact fills its bitmap to
			// match.
			const int testColorInt32 = 0;
			// The extremes start inverted so the first inked pixel sets them. If nothing is inked
			// they stay that way, giving width 1 - Width and height 1 - Height.
			int minx = bmd.Width;
			int miny = bmd.Height;
			int maxx = 0;
			int maxy = 0;
			for (int iByRow = 0; iByRow < bmd.Height; iByRow++)
			{
				int ix = 0;
				byte* ptrByRow = ptrStride0 + (iByRow * nSizeStride);
				// Each row is walked across its full stride, four bytes per pixel. For a 32-bit
				// format the stride is Width times 4, so ix runs from 0 to Width - 1.
				byte* ptrByRowEnd = ptrByRow + nSizeStride;
				bool wasInked = false;
				while (ptrByRow < ptrByRowEnd)
				{
					int fourByteCheck = *(int*)(ptrByRow + 0);
					if (fourByteCheck != testColorInt32)
					{
						//inked
						if (!wasInked)
						{
							//on edge of left
							if (ix < minx) minx = ix;
							if (iByRow < miny) miny = iByRow;
							wasInked = true;
						}
						if (ix > maxx) maxx = ix;
						if (iByRow > maxy) maxy = iByRow;
					}
					ptrByRow += 4;
					ix++;
				}
			}
			int width = 1 + maxx - minx;
			int height = 1 + maxy - miny;
			// For bottom-up data the scan ran in reversed row order, so the top edge is rebuilt
			// from the largest memory row.
			if (negativeStride)
			{
				miny = bmd.Height - maxy;
			}
            return new Rectangle(minx, miny, width, height);
        }

        /// <summary>
        /// Tight integer ink bounds from MeasureTextExact, widened to float.
        /// </summary>
        public static RectangleF MeasureTextExactF(Graphics g, string text, Font font)
        {
            Rectangle r = MeasureTextExact(g, text, font);
            return new RectangleF(r.X, r.Y, r.Width, r.Height);
        }

        /// <summary>
        /// Measures text as one character range, with typographic formatting, no wrapping and no
        /// clipping, in an effectively unbounded box. Empty text gives RectangleF.Empty. The result
        /// starts at x 1 and its width is the measured width plus 1. For TopRight alignment the
        /// vertical extent comes from the cached digit metrics, with top DigitTop and height
        /// NumberHeight, instead of the measured height.
        /// </summary>
        public static RectangleF MeasureTextAsNumberF(Graphics g, string text, Font font, ContentAlignment alignment)
        {
            if (text.Length == 0)
            {
                return RectangleF.Empty;
            }
            // The cache call receives the graphics, the font and the LCID of the currently
            // selected language.
            FontHelpers.FontMeasures measures = FontHelpers.FontMeasuresCache.MeasureFont(g, font, Selmerix.Localization.LanguageHelper.GetSelectedLanguage().LCID);
            float digitTop = measures.DigitTop;
            float digitHeight = measures.NumberHeight;
            RectangleF rv;
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.Trimming = StringTrimming.None;
                format.LineAlignment = StringAlignment.Far;
                format.Alignment = StringAlignment.Near;
                if (alignment == ContentAlignment.TopRight)
                {
                    format.LineAlignment = StringAlignment.Near;
                }
                format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                format.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, text.Length) });
                // Only the Size of the single region's bounds is kept; its position inside the
                // huge layout box is discarded.
                Region[] ranges = g.MeasureCharacterRanges(text, font, new RectangleF(0, 0, int.MaxValue, int.MaxValue), format);
                SizeF size = ranges[0].GetBounds(g).Size;
                int n = 1;
                rv = new RectangleF(n, 0, size.Width + n, size.Height);
                if (alignment == ContentAlignment.TopRight)
                {
                    rv = new RectangleF(n, digitTop, size.Width + n, digitHeight);
                }
            }
            return rv;
        }

        /// <summary>
        /// Copies scaling, unit and text and pixel rendering settings, so text drawn on the
        /// offscreen bitmap renders like text drawn on the caller's Graphics.
        /// </summary>
        private static void TransferGraphics(Graphics gSrc, Graphics gTrg)
        {
            gTrg.PageScale = gSrc.PageScale;
            gTrg.PageUnit = gSrc.PageUnit;
            gTrg.PixelOffsetMode = gSrc.PixelOffsetMode;
            gTrg.TextContrast = gSrc.TextContrast;
            gTrg.TextRenderingHint = gSrc.TextRenderingHint;
            gTrg.CompositingQuality = gSrc.CompositingQuality;
        }

        /// <summary>
        /// Determine exact size of text, within a factor of one whole pixel; exclude all surrounding space
        /// not inked by font; if text is all spaces, width will be zero.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns>Tight-ink-only bounds of text in the rectangle</returns>
        public static Rectangle MeasureTextExact(Graphics g, string text, Font font)
		{
			// Null or empty text gives an empty rectangle without allocating a bitmap.
			if (string.IsNullOrEmpty(text)) return new Rectangle();
			// TextRenderer's padded size only sets the size of the scratch bitmap; the result is
			// the ink found inside it.
			Size size = TextRenderer.MeasureText(g, text, font);

			using (Bitmap imgDownScaled = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
			{
				Rectangle rectImgDownScaled = new Rectangle(0, 0, size.Width, size.Height);
				using (Graphics gMeasure = Graphics.FromImage(imgDownScaled))
				{
					TransferGraphics(g, gMeasure);
					// Filling with Color.Empty, which is ARGB 0, makes every untouched pixel match
					// the zero background test in FindColorBounds. The text is then drawn in white
					// at the origin, so the returned bounds are relative to that origin.
					using (SolidBrush brushError = new SolidBrush(Color.Empty))
						gMeasure.FillRectangle(brushError, rectImgDownScaled);
					gMeasure.DrawString(text, font, Brushes.White, new PointF(0, 0));
				}
				// The Graphics is disposed before LockBits, so all drawing is finished on the
				// bitmap before its pixels are read.
				BitmapData bmd = imgDownScaled.LockBits(rectImgDownScaled, ImageLockMode.ReadOnly, imgDownScaled.PixelFormat);
				Rectangle boundsColors = FindColorBounds(bmd);
				imgDownScaled.UnlockBits(bmd);
				return boundsColors;
			}
		}

		/// <summary>
		/// Same as the full overload with a height scale of 1.
		/// </summary>
		public static float ReduceFontSize(Graphics g, string s, Font baseFont, float fMinAllowedFontSize, Size allowedSize, out string sWrapped)
		{
			return ReduceFontSize(g, s, baseFont, fMinAllowedFontSize, allowedSize, out sWrapped, 1.0f);
		}

		/// <summary>
		/// Reduces the font size in half-point steps until the word-wrapped text fits into allowedSize.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="s"></param>
		/// <param name="baseFont"></param>
		/// <param name="fMinAllowedFontSize"></param>
		/// <param name="allowedSize"></param>
		/// <param name="sWrapped"></param>
		/// <param name="heightScale">Factor applied to the measured text height.</param>
		/// <returns></returns>
		public static float ReduceFontSize(Graphics g, string s, Font baseFont, float fMinAllowedFontSize, Size allowedSize, out string sWrapped, float heightScale)
		{
			// sWrapped starts as the unwrapped text and is replaced by a wrapped version only
			// inside the loop.
			sWrapped = s;
			// A zero allowed height returns the base size at once, without checking the width.
			if (allowedSize.Height == 0)
			{
				return baseFont.SizeInPoints;
			}
			float allowedHeight = allowedSize.Height;
			float allowedWidth = allowedSize.Width;
			SizeF szMeasured = g.MeasureString(sWrapped, baseFont);
			float measuredHeight = szMeasured.Height*heightScale;
			float measuredWidth = szMeasured.Width;

			float fontSizeInPts = baseFont.SizeInPoints;
			bool heightOK = allowedHeight==0 || measuredHeight <= allowedHeight;
			bool widthOK = allowedWidth==0 || measuredWidth <= allowedWidth;
			bool allowedOK = heightOK && widthOK;

			// Each pass lowers the size by half a point before wrapping and measuring, so the
			// first size tried is 0.5 below the base. Example: if the text first fits at 10.5
			// points from a 12-point base, three passes run and 10.5 is returned with sWrapped for
			// that size. heightScale multiplies each measured height, so 0.9 accepts text whose
			// raw height is up to allowedHeight / 0.9.
			while (!allowedOK && fontSizeInPts >= fMinAllowedFontSize)
			{
				fontSizeInPts -= 0.5f;
				using (Font newFont = new Font(baseFont.FontFamily, fontSizeInPts, baseFont.Style))
				{
					sWrapped = WordWrap(g, s, newFont, allowedSize.Width);
					szMeasured = g.MeasureString(sWrapped, newFont);
					measuredHeight = szMeasured.Height * heightScale;
					measuredWidth = szMeasured.Width;
				}
				heightOK = allowedHeight==0 || measuredHeight <= allowedHeight;
				widthOK = allowedWidth==0 || measuredWidth <= allowedWidth;
				allowedOK = heightOK && widthOK;
			}
			return fontSizeInPts;
		}


		/// <summary>
		/// Greedy wrap at spaces only. It measures with Graphics.MeasureString and returns one
		/// string with "\r\n" between lines. A zero width, text that already fits, or text with no
		/// space after normalisation is returned unchanged. The input is also returned when an
		/// exception is caught and traced.
		/// </summary>
		public static string WordWrap(Graphics g, string s, Font font, int allowedWidth)
		{
			try
			{
				if (allowedWidth == 0)
				{
					return s;
				}
				float fMeasuredWidth = g.MeasureString(s, font).Width;
				int wouldBeWidthInPixels = (int)System.Math.Ceiling(fMeasuredWidth);
				if (wouldBeWidthInPixels <= allowedWidth)
				{
					return s;
				}
				else
				{
					string normString = Text.Strings.NormalizeWS(s);
					int indexFirstSpace = normString.IndexOf(' ');
					if (indexFirstSpace < 0) return s;
					{
						var results = new List<string>();
						//A string that is not in results yet is added after the loop.

						int start = 0;
						int searchFrom = 0;
						string curString = "";
						var madeIt = true;
						while (searchFrom < normString.Length && start < normString.Length)
						{
							// Only spaces are break points here. Otherwise the loop follows the
							// same steps as in WordWrapV2, always skipping one separating space
							// when a line is emitted.
							int posAfterSpace = normString.IndexOf(' ', searchFrom + 1);
							if (posAfterSpace < 0) posAfterSpace = normString.Length;
							string substr = normString.Substring(start, posAfterSpace - start);
                            fMeasuredWidth = g.MeasureString(substr, font).Width;
                            wouldBeWidthInPixels = (int)System.Math.Ceiling(fMeasuredWidth);
							if (wouldBeWidthInPixels > allowedWidth)
							{
								if (curString == "")
								{
									//This is the case where there's just one word
									//and that one word is longer than allowed width.
									//Add it as a single result...
									results.Add(substr);
									madeIt = false;
                                    start += substr.Length + 1;
								}else{
									results.Add(curString);
									madeIt = false;
                                    start += curString.Length + 1;
									//Since that didn't fit, we need to reset so we get the next full one in process...
									posAfterSpace = searchFrom;
								}
								curString = "";
							}else{
								curString = substr;
								madeIt = true;
                            }
							searchFrom = posAfterSpace;
						}
						if (madeIt)
						{
							//Last one
							results.Add(curString);
						}
						
						// The loop runs at least once and either emits a line or leaves madeIt
						// set, so results is never empty here.
						string sResults = results[0];
						for (int n = 1; n < results.Count; n++)
						{
							sResults = sResults + "\r\n" + results[n];
						}
						return sResults;
					}
				}
			}catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("ERR LayoutHelper::BreakString: "+e.Message);
				return s;
			}
		}


		/// <summary>
		/// Positions a box of size rectContained inside rectContainer by alignment, applies the
		/// edge clamps requested in ensureInsideContainer, and returns the box's top-left. A
		/// missing vertical or horizontal alignment leaves that coordinate at the container's
		/// origin. Centering uses integer division, which truncates toward zero. Example: container
		/// (0, 0, 100, 50) and centred 40x20 content give (30, 15); content 101 wide gives x = (100
		/// - 101) / 2 = 0 rather than -1.
		/// </summary>
		public static Point PositionContent(Rectangle rectContainer, Size rectContained, ContentAlignment alignment, ContentAlignment ensureInsideContainer)
		{
			int x = rectContainer.X;
			int y = rectContainer.Y;
			if (alignment.IsVCenter())
			{
				y = rectContainer.Y + (rectContainer.Height - rectContained.Height) / 2;
			}
			else if (alignment.IsTop())
			{
				y = rectContainer.Top;
			}
			else if (alignment.IsBottom())
			{
				y = rectContainer.Bottom - rectContained.Height;
			}
			if (alignment.IsHCenter())
			{
				x = rectContainer.X + (rectContainer.Width - rectContained.Width) / 2;
			}
			else if (alignment.IsRight())
			{
				x = rectContainer.Right - rectContained.Width;
			}
			else if (alignment.IsLeft())
			{
				x = rectContainer.Left;
			}
			// Top and left clamps run before right and bottom. When the content is larger than the
			// container and both sides are requested, its right or bottom edge ends on the
			// container's edge.
			if (ensureInsideContainer.IsTop() && y < rectContainer.Top)
			{
				y = rectContainer.Top;
			}
			if (ensureInsideContainer.IsLeft() && x < rectContainer.Left)
			{
				x = rectContainer.Left;
			}
			Rectangle result = new Rectangle(x, y, rectContained.Width, rectContained.Height);
			if (ensureInsideContainer.IsRight() && result.Right > rectContainer.Right)
			{
				result.X = result.X - (result.Right - rectContainer.Right);
			}
			if (ensureInsideContainer.IsBottom() && result.Bottom > rectContainer.Bottom)
			{
				result.Y -= result.Bottom - rectContainer.Bottom;
			}
			if (ensureInsideContainer.IsVCenter())
			{
				int yCenter = rectContainer.Y + (rectContained.Height / 2);
				if (yCenter < rectContainer.Top)
				{
					result.Y += rectContainer.Top - yCenter;
				}
				if (yCenter > rectContainer.Bottom)
				{
					result.Y -= yCenter - rectContainer.Bottom;
				}
			}
			if (ensureInsideContainer.IsHCenter())
			{
				int xCenter = rectContainer.X + (rectContained.Width / 2);
				if (xCenter < rectContainer.Left)
				{
					result.X += rectContainer.Left - xCenter;
				}
				if (xCenter > rectContainer.Right)
				{
					result.X -= xCenter - rectContainer.Right;
				}
			}
			return result.Location;
		}

		/// <summary>
		/// Float version of the overload above, with the same steps; centering divides exactly,
		/// with no truncation.
		/// </summary>
		public static PointF PositionContent(RectangleF rectContainer, SizeF rectContained, ContentAlignment alignment, ContentAlignment ensureInsideContainer)
		{
			float x = rectContainer.X;
			float y = rectContainer.Y;
			if (alignment.IsVCenter())
			{
				y = rectContainer.Y + (rectContainer.Height - rectContained.Height) / 2f;
			}
			else if (alignment.IsTop())
			{
				y = rectContainer.Top;
			}
			else if (alignment.IsBottom())
			{
				y = rectContainer.Bottom - rectContained.Height;
			}
			if (alignment.IsHCenter())
			{
				x = rectContainer.X + (rectContainer.Width - rectContained.Width) / 2f;
			}
			else if (alignment.IsRight())
			{
				x = rectContainer.Right - rectContained.Width;
			}
			else if (alignment.IsLeft())
			{
				x = rectContainer.Left;
			}
			if (ensureInsideContainer.IsTop() && y < rectContainer.Top)
			{
				y = rectContainer.Top;
			}
			if (ensureInsideContainer.IsLeft() && x < rectContainer.Left)
			{
				x = rectContainer.Left;
			}
			RectangleF result = new RectangleF(x, y, rectContained.Width, rectContained.Height);
			if (ensureInsideContainer.IsRight() && result.Right > rectContainer.Right)
			{
				result.X = result.X - (result.Right - rectContainer.Right);
			}
			if (ensureInsideContainer.IsBottom() && result.Bottom > rectContainer.Bottom)
			{
				result.Y -= result.Bottom - rectContainer.Bottom;
			}
			if (ensureInsideContainer.IsVCenter())
			{
				float yCenter = rectContainer.Y + (rectContained.Height / 2f);
				if (yCenter < rectContainer.Top)
				{
					result.Y += rectContainer.Top - yCenter;
				}
				if (yCenter > rectContainer.Bottom)
				{
					result.Y -= yCenter - rectContainer.Bottom;
				}
			}
			if (ensureInsideContainer.IsHCenter())
			{
				float xCenter = rectContainer.X + (rectContained.Width / 2f);
				if (xCenter < rectContainer.Left)
				{
					result.X += rectContainer.Left - xCenter;
				}
				if (xCenter > rectContainer.Right)
				{
					result.X -= xCenter - rectContainer.Right;
				}
			}
			return result.Location;
		}

		/// <summary>
		/// Measures text and each entry of additionalText with TextRenderer or with
		/// Graphics.MeasureString, rounding every size up to whole pixels. It keeps the largest
		/// width and largest height and adds szBorder. A null string measures as empty.
		/// </summary>
		public static Size FindMinimumControlSizeForText(Graphics g, Font font, bool useTextRenderer,
			Size szBorder, string text, params string[] additionalText)
		{
			int borderWidth = szBorder.Width;
			int borderHeight = szBorder.Height;
			// MeasureString results get an extra horizontal allowance of 6/18 of the font's Size,
			// truncated: Size 9 gives 3 pixels and Size 12 gives 4. TextRenderer results get none.
			int additionalGap = useTextRenderer ? 0 : (int)(6 * font.Size / 18.0f);

			Size[] sizes = new Size[1 + additionalText.Length];
			for (int n = 0; n < sizes.Length; n++)
			{
				//Get one string (an empty string if there's no valid applicable string)
				string s_n = n == 0 ? text : additionalText[n - 1];
				if (s_n == null) s_n = "";

				//Measure the string by TextRenderer (eg, as .Net standard controls are measured) or Graphics.MeasureString
				//(the method used on the Graphics object we are passed).
				SizeF sizeF_n;
                if (useTextRenderer)
                {
                    sizeF_n = TextRenderer.MeasureText(g, s_n, font);
                }
                else
                {
                    sizeF_n = g.MeasureString(s_n, font);
                }
                //Always getting a Size that's rounded up from the measured strings...
                sizes[n] = new Size((int)System.Math.Ceiling(sizeF_n.Width), (int)System.Math.Ceiling(sizeF_n.Height));
			}

			int width = sizes[0].Width;
			int height = sizes[0].Height;

			//Combine all of the sizes, taking the largest of each dimension.
			for (int n = 1; n < sizes.Length; n++)
			{
				if(width < sizes[n].Width)
				{
					width = sizes[n].Width;
				}
				if(height < sizes[n].Height)
				{
					height = sizes[n].Height;
				}
			}

			//Add the borderWidth/borderHeight which will accommodate the user border.
			return new Size(borderWidth + width + additionalGap, borderHeight + height);
	    }
	}
}
