/*
 * Shows a popup with up to eight lane buttons, each labelled from DiscoveryConfiguration, and
 * records which one the user presses. The constructor names the buttons and hides any beyond
 * NumberOfLanes. It also hides the OK and Undo buttons, so pressing a lane is the only way to end
 * with OK. Each press handler stores a zero-based index in m_LaneIndex and sets DialogResult to
 * OK, and callers read LaneIndex afterwards. If the dialog is cancelled, LaneIndex stays 0, so
 * DialogResult must be checked first.
 */
using System.Windows.Forms;

using PopupDialogLib;

using Selmerix.Localization;


namespace DiscoveryLib
{
	public partial class FormWhichLane : PopupDialogBase
	{

		#region Construction and Destruction

		public FormWhichLane() {

			InitializeComponent();
			SetText();

			buttonUndo.Visible = false;
			buttonOK.Visible = false;
			m_LaneIndex = 0;

			// Buttons 1 and 2 are labelled without checking NumberOfLanes, so LaneConfiguration
			// must hold at least two entries.
			pTransTextButtonLane1.Text = DiscoveryConfiguration.LaneConfiguration[0].Name;
			pTransTextButtonLane2.Text = DiscoveryConfiguration.LaneConfiguration[1].Name;
			// Button N is kept only when NumberOfLanes exceeds N-1; for example, with 3 lanes,
			// buttons 4 through 8 are hidden.
			if ( DiscoveryConfiguration.NumberOfLanes > 2 ) {
				pTransTextButtonLane3.Text = DiscoveryConfiguration.LaneConfiguration[2].Name;
			}
			else {
				pTransTextButtonLane3.Visible = false;
			}

			if ( DiscoveryConfiguration.NumberOfLanes > 3 ) {
				pTransTextButtonLane4.Text = DiscoveryConfiguration.LaneConfiguration[3].Name;
			}
			else {
				pTransTextButtonLane4.Visible = false;
			}

			if ( DiscoveryConfiguration.NumberOfLanes > 4 ) {
				pTransTextButtonLane5.Text = DiscoveryConfiguration.LaneConfiguration[4].Name;
			}
			else {
				pTransTextButtonLane5.Visible = false;
			}

			if ( DiscoveryConfiguration.NumberOfLanes > 5 ) {
				pTransTextButtonLane6.Text = DiscoveryConfiguration.LaneConfiguration[5].Name;
			}
			else {
				pTransTextButtonLane6.Visible = false;
			}

			if ( DiscoveryConfiguration.NumberOfLanes > 6 ) {
				pTransTextButtonLane7.Text = DiscoveryConfiguration.LaneConfiguration[6].Name;
			}
			else {
				pTransTextButtonLane7.Visible = false;
			}

			if ( DiscoveryConfiguration.NumberOfLanes > 7 ) {
				pTransTextButtonLane8.Text = DiscoveryConfiguration.LaneConfiguration[7].Name;
			}
			else {
				pTransTextButtonLane8.Visible = false;
			}

			// With four lanes or fewer, the right-hand column (buttons 5 to 8, at x 305) is
			// hidden. The left column then moves from x 22 to 172, centring the 262-wide buttons
			// in the 600-wide client area (172 + 131 = 303).
			if ( DiscoveryConfiguration.NumberOfLanes < 5 ) {
				pTransTextButtonLane1.Left = 172;
				pTransTextButtonLane2.Left = 172;
				pTransTextButtonLane3.Left = 172;
				pTransTextButtonLane4.Left = 172;
			}

		}

		#endregion

		private int		m_LaneIndex;

		public int		LaneIndex
		{
			get
			{
				return (m_LaneIndex);
			}
		}

		#region Resolution

		protected override void OnLoad(System.EventArgs e)
		{

			// Placement runs after the base load handling, using the form's width and height at
			// that point.
			base.OnLoad (e);
			DoLayout();

		}

		#endregion

		#region Layout

		private void DoLayout()
		{

			Misc.GUI.LayoutHelper.PlaceOnScreen( this , this.Width , this.Height );
		}

		private void SetText()
		{

			// Title and Text both get the same translated prompt, so the dialog header and the
			// window caption match.
			this.Title = this.Text = Msg.F( Str.Which_Lane_.Dflt ).ToTranslatedString();

		}
		#endregion

		#region PTransTextButtonLane1_ButtonPressed
		/// <summary>
		/// Button N stores N-1, the same LaneConfiguration index used for its label. Setting
		/// DialogResult then closes the dialog.
		/// </summary>
		private void pTransTextButtonLane1_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 0;
			this.DialogResult = DialogResult.OK;
		}

		#endregion

		#region PTransTextButtonLane2_ButtonPressed
		private void pTransTextButtonLane2_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 1;
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region PTransTextButtonLane3_ButtonPressed
		private void pTransTextButtonLane3_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 2;
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region PTransTextButtonLane4_ButtonPressed
		private void pTransTextButtonLane4_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 3;
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region PTransTextButtonLane5_ButtonPressed
		private void pTransTextButtonLane5_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 4;
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region PTransTextButtonLane6_ButtonPressed
		private void pTransTextButtonLane6_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 5;
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region PTransTextButtonLane7_ButtonPressed
		private void pTransTextButtonLane7_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 6;
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region PTransTextButtonLane8_ButtonPressed
		private void pTransTextButtonLane8_ButtonPressed( object sender, System.EventArgs e )
		{

			m_LaneIndex = 7;
			this.DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
