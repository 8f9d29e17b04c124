using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Misc;
using Misc.Exceptions;
using RangeTrackbar;

namespace SmartPropertyGridExtendedLib
{
	/// <summary>
	/// Wires the grid's in-place controls to commit on mouse release and to run button clicks, for
	/// one grid that also implements IHasInplaceControls.
	/// </summary>
	internal class InplaceControlHandler
	{
		#region variables
		private readonly VisualHint.SmartPropertyGrid.PropertyGrid m_pgThis;

		private readonly PropertyGrid m_pgMaster;
		
		private readonly IHasInplaceControls m_ipcs;
		#endregion

		#region constructors
		public InplaceControlHandler(IHasInplaceControls ipc)
		{
			m_ipcs = ipc;
			m_pgMaster = m_ipcs._MasterGrid;
			// The cast throws if the handler object is not itself a SmartPropertyGrid
			// PropertyGrid, so only grids may be passed in.
			m_pgThis = (VisualHint.SmartPropertyGrid.PropertyGrid)ipc;
			m_pgThis.InPlaceCtrlVisible += new VisualHint.SmartPropertyGrid.PropertyGrid.InPlaceCtrlVisibleEventHandler(PropertyGrid_InPlaceCtrlVisible);
			m_pgThis.InPlaceCtrlHidden += new VisualHint.SmartPropertyGrid.PropertyGrid.InPlaceCtrlHiddenEventHandler(PropertyGrid_InPlaceCtrlHidden);
		}
		#endregion

		#region methods

		#region event handlers
		/// <summary>
		/// Mirrors PropertyGrid_InPlaceCtrlVisible step for step; every handler attached there must
		/// be detached here or a reused control fires twice.
		/// </summary>
		private void PropertyGrid_InPlaceCtrlHidden(object sender, VisualHint.SmartPropertyGrid.InPlaceCtrlVisibleEventArgs e)
		{
			// Ignores events raised by other grids that may share this handler's callbacks.
			if (sender != m_pgThis)
				return;

			// Detach event handler(s) is/are needed. 

			// TrackBar.
			var pText = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceTrackbar;
			if (pText != null)
			{
				if (null != pText.TrackBar)
				{
					pText.TrackBar.MouseUp -= InPlaceCtrl_MouseUp;
					if (null != pText.TextBox)
						m_ipcs.NotifyTextBoxHidden(pText.TextBox, 
							e.PropertyEnum, 
							false);
				}
			}

			var pText2 = e.InPlaceCtrl as RangeTrackbar.PropInPlaceRangeTrackBar;
			if (pText2 != null)
			{
				if (null != pText2.TrackBar)
				{
					pText2.TrackBar.MouseUp -= InPlaceCtrl_MouseUp;
					if (null != pText2.LeftTextBox)
						m_ipcs.NotifyTextBoxHidden(pText2.LeftTextBox, 
							e.PropertyEnum, 
							false);
					// The right text box is reported with true and the left with false, matching
					// the calls in PropertyGrid_InPlaceCtrlVisible.
					if (null != pText2.RightTextBox)
						m_ipcs.NotifyTextBoxHidden(pText2.RightTextBox,
							e.PropertyEnum,
							true);
				}
			}

			// List
			var pText3 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceList;
			if (pText3 != null)
			{
				pText3.MouseUp -= InPlaceCtrl_MouseUp;
			}

			// Checkbox.
			var pText4 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceCheckbox;
			if (pText4 != null)
			{
				pText4.MouseUp -= InPlaceCtrl_MouseUp;
			}

			// Radiobutton.
			var pText5 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceRadioButton;
			if (pText5 != null)
			{
				pText5.MouseUp -= InPlaceCtrl_MouseUp;
			}

			// Button.
			Control pButton = e.InPlaceCtrl as PropInPlaceCommandButton<PropertyGrid>;
			// The button may be built for either grid type, so both closed generic types are
			// tried.
			if (pButton == null)
				pButton = e.InPlaceCtrl as PropInPlaceCommandButton<XPG_SlaveGrid>;

			if (null != pButton)
			{
				pButton.MouseClick -= InPlaceButton_MouseClick;
			}

			// Textbox
			var pText6 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceTextbox;
			if (pText6 != null)
			{
				m_ipcs.NotifyTextBoxHidden(pText6.TextBox,
					e.PropertyEnum,
					false);
			}
		}

		/// <summary>
		/// Attaches per-control handlers each time an in-place control is shown, since the grid
		/// reuses controls between properties.
		/// </summary>
		private void PropertyGrid_InPlaceCtrlVisible(object sender, VisualHint.SmartPropertyGrid.InPlaceCtrlVisibleEventArgs e)
		{
			if (sender != m_pgThis)
				return;

			// Attach event handler(s) is/are needed. 

			// TrackBar.
			var pText = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceTrackbar;
			if (pText != null)
			{
				if (null != pText.TrackBar)
				{
					pText.TrackBar.MouseUp += InPlaceCtrl_MouseUp;
					if (null != pText.TextBox)
						m_ipcs.NotifyTextBoxDisplayed(pText.TextBox, 
							e.PropertyEnum, 
							false);
				}
			}

			var pText2 = e.InPlaceCtrl as RangeTrackbar.PropInPlaceRangeTrackBar;
			if (pText2 != null)
			{
				if (null != pText2.TrackBar)
				{
					pText2.TrackBar.MouseUp += InPlaceCtrl_MouseUp;
					if (null != pText2.LeftTextBox)
						m_ipcs.NotifyTextBoxDisplayed(pText2.LeftTextBox, 
							e.PropertyEnum, 
							false);
					if (null != pText2.RightTextBox)
						m_ipcs.NotifyTextBoxDisplayed(pText2.RightTextBox,
							e.PropertyEnum,
							true);
				}
			}

			// List
			var pText3 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceList;
			if (pText3 != null)
			{
				pText3.MouseUp += InPlaceCtrl_MouseUp;
				// show the master grid's context menu.
				pText3.TextBox.ContextMenuStrip = m_pgMaster.ContextMenuStrip;
				// Stops a double-click on the list from cycling the value, which would otherwise
				// commit a change through this handler.
				pText3.ForbidScrollValueOnDoubleClick = true;
			}

			// Checkbox.
			var pText4 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceCheckbox;
			if (pText4 != null)
			{
				pText4.MouseUp += InPlaceCtrl_MouseUp;
			}

			// Radiobutton.
			var pText5 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceRadioButton;
			if (pText5 != null)
			{
				pText5.MouseUp += InPlaceCtrl_MouseUp;
			}

			// Button.
			Control pButton = e.InPlaceCtrl as PropInPlaceCommandButton<PropertyGrid>;
			if (pButton == null)
				pButton = e.InPlaceCtrl as PropInPlaceCommandButton<XPG_SlaveGrid>;

			if (pButton != null)
			{
				Object pValue = e.PropertyEnum.Property.Value.GetValue();
				// The cast throws if a button-feel property value does not implement
				// IDisplayedAsButton.
				var pIDisplayedAsButton = (Interfaces.IDisplayedAsButton)pValue;
				// A null caption falls back to the localized "click" caption in parentheses.
				pButton.Text = (pIDisplayedAsButton._CaptionText != null) ?
					pIDisplayedAsButton._CaptionText :
					Selmerix.Localization.TextHelper.SurroundWith_Parens(Selmerix.Localization.Msg.F_Caps(Selmerix.Localization.Str.Click.ButtonCaption).ToTranslatedString());

				pButton.MouseClick += InPlaceButton_MouseClick;
			}

			// Textbox
			var pText6 = e.InPlaceCtrl as VisualHint.SmartPropertyGrid.PropInPlaceTextbox;
			if (pText6 != null)
			{
				m_ipcs.NotifyTextBoxDisplayed(pText6.TextBox, 
					e.PropertyEnum, 
					false);
			}
		}

		private void InPlaceButton_MouseClick(object sender, MouseEventArgs e)
		{
			// Only the control currently shown by this grid may run the command; a stale control
			// still wired up is ignored.
			if (sender != m_pgThis.InPlaceControl)
				return;

			bool bClickInButtonArea = true;
			var pHasClickButtonInfo = sender as IHasClickButtonInfo;
			// Controls that do not report a button area count every click as inside it.
			if (pHasClickButtonInfo != null)
				bClickInButtonArea = pHasClickButtonInfo._WasClickedInButtonArea;
			if (!bClickInButtonArea)
				return;

			Object pValue = m_pgThis.SelectedPropertyEnumerator.Property.Value.GetValue();
			var pIDisplayedAsButton = (Interfaces.IDisplayedAsButton)pValue;
			// Reads the value from the selected property at click time rather than from the value
			// cached when the control was shown.
			pIDisplayedAsButton.ButtonClicked(sender as Control, m_ipcs._MasterGrid._EditContext);
		}

		/// <summary>
		/// Handles the event when a mouse-up event is fired within the 
		/// in-place control.
		/// 
		/// Ensures that the control commits it's changes when the mouse is
		/// lifted; This ensures that value of the property is updated, even 
		/// when the user may never actually "leave" the control and thus 
		/// cause the data to be pushed to the cell and eventually, model.
		/// </summary>
		/// <param name="sender">object with the event</param>
		/// <param name="e">event arguments</param>
		void InPlaceCtrl_MouseUp(object sender, MouseEventArgs e)
		{
			// The sender will be the in-place control held within m_pgThis,
			// or the inner trackbar of a trackbar in-place control. As all of the specializations below will
			// call CommitChanges, we need to make sure that this handler
			// only fires events for the controls it's supposed to (otherwise,
			// we're going to have multiple validation errors pop).
			if (!IsCurrentInPlaceSender(sender))
			{
				// Returning here keeps one release from committing twice.
				return;
			}

			var pText = m_pgThis.InPlaceControl as VisualHint.SmartPropertyGrid.PropInPlaceTrackbar;
			if (pText != null)
			{
				// Each control is tested separately; at most one cast succeeds because the
				// in-place control has a single type.
				pText.CommitChanges(true);
			}

			var pText2 = m_pgThis.InPlaceControl as RangeTrackbar.PropInPlaceRangeTrackBar;
			if (pText2 != null)
			{
				pText2.CommitChanges(true);
			}

			var pText3 = m_pgThis.InPlaceControl as VisualHint.SmartPropertyGrid.PropInPlaceList;
			if (pText3 != null)
			{
				pText3.CommitChanges(true);
			}

			var pText4 = m_pgThis.InPlaceControl as VisualHint.SmartPropertyGrid.PropInPlaceCheckbox;
			if (pText4 != null)
			{
				pText4.CommitChanges(true);
			}

			var pText5 = m_pgThis.InPlaceControl as VisualHint.SmartPropertyGrid.PropInPlaceRadioButton;
			if (pText5 != null)
			{
				pText5.CommitChanges(true);
			}

			// Need to force an update of modified highlights. Ordinarily,
			// the property grid will handle this only at certain times.
			// Without this call, user is left with a buggy looking 
			// application. refreshModifiedAppearance will force highlights
			// to appear or disappear,as appropriate.
			m_pgMaster.refreshModifiedAppearance();
		}

		private bool IsCurrentInPlaceSender(object sender)
		{
			Control pCtrl = m_pgThis.InPlaceControl;
			if (sender == pCtrl)
				return true;
			var pTrack = pCtrl as VisualHint.SmartPropertyGrid.PropInPlaceTrackbar;
			if (pTrack != null && pTrack.TrackBar != null && sender == (object)pTrack.TrackBar)
				return true;
			var pRange = pCtrl as RangeTrackbar.PropInPlaceRangeTrackBar;
			return pRange != null && pRange.TrackBar != null && sender == (object)pRange.TrackBar;
		}
		#endregion

		#endregion
	}
}
