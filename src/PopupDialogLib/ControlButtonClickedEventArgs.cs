using System;

namespace PopupDialogLib
{
	/// <summary>
	/// Argument passed along the ControlButtonClicked event.
	/// </summary>
	public class ControlButtonClickedEventArgs : EventArgs
	{
		#region Attributes
		/// <summary>
		/// Button that was clicked.
		/// </summary>
		private readonly ControlButton m_buttonClicked;
		#endregion

		#region Properties
		/// <summary>
		/// Button that was clicked.
		/// </summary>
		public ControlButton ButtonClicked { get { return m_buttonClicked; } }
		#endregion

		#region Fields
		/// <summary>
		/// Set or get whether the event was handled. Once a popup is closed and has determined which button was clicked, it
		/// raises this event and if accepted by a subscriber the popup won't close.
		/// </summary>
		public bool Handled;
		#endregion

		#region Constructors
		/// <summary>
		/// Construct the event object with the button clicked.
		/// </summary>
		public ControlButtonClickedEventArgs(ControlButton buttonClicked)
		{
			// The button is fixed at construction; only Handled can change afterwards.
			m_buttonClicked = buttonClicked;
		}
		#endregion
	}
}
