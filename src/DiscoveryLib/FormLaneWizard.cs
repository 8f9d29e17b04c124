/*
 * A modal wizard that edits one lane's discovery settings in place: its name, part tracker device,
 * part type, correlation flags and rejector count, plus a PDN I/O device, a servo gateway and a
 * servo profile when such devices exist. The constructor binds m_LaneConfig to the live lane
 * entry, adds only the steps whose devices are present, records each step's position in an int
 * field, and snapshots the lane into m_SaveConfig. OnNext, OnBack and OnStepSelected route by
 * comparing CurrentStep with those fields, closing the current step before opening another. Open
 * methods refill their controls from m_LaneConfig, while Close methods and control handlers write
 * back into it. OK reconciles the unassigned device pool against the snapshot, and Cancel copies
 * the snapshot back over the lane.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using WelsaRia;
using Misc.Exceptions;
using Selmerix.Localization;

using Misc;

namespace DiscoveryLib
{
	/// <summary>
	/// Relies on the base wizard for AddStep, SetFunctionalArea, SetWizardName and CurrentStep. It
	/// overrides the base's Next, Back, step-selection, OK and Cancel callbacks to route between
	/// this lane's steps.
	/// </summary>
	public class FormLaneWizard : PopupDialogLib.ResizableWizardBase
	{
		
		/// <summary>
		/// Each step field holds the position its panel took when added to the base wizard, or -1
		/// when the step was left out. Navigation compares CurrentStep and iStep with these fields
		/// rather than with fixed numbers, because positions after the rejectors step shift with
		/// the devices present.
		/// </summary>
		int LaneNameStep;
		int SelectPartTrackerStep;
		int SelectPartTypeStep;
		int CorrelationStep;
		int RejectersStep;
		int SelectPDNIOStep;
		int SelectGatewayStep;
		int SelectServoProfileStep;
		int FinishStep;

		/// <summary>
		/// Both flags are set once in the constructor. The step list and the Next/Back routing both
		/// read them, so a device that appears or disappears while the wizard is open does not add
		/// or remove a step.
		/// </summary>
		bool bIsPdnIoPresent;
		bool bIsGatewayPresent;

		/// <summary>
		/// This equals the eight device buttons the designer creates per list. More candidates than
		/// that have no slot to go in.
		/// </summary>
		const int MAXIMUM_PART_TRACKERS = 8;
		/// <summary>
		/// The PDN I/O and gateway lists also have eight designer buttons each, so the same cut-off
		/// of eight candidates applies to them.
		/// </summary>
		const int MAXIMUM_PDNIOS = 8;
		const int MAXIMUM_GATEWAYS = 8;

		/// <summary>
		/// Index of the edited entry in DiscoveryConfiguration.LaneConfiguration. The device steps
		/// also use it to skip this lane when checking whether another lane already holds a device.
		/// </summary>
		private readonly int m_LaneNumber;
		private bool m_ConfigurationIsModified;
		/// <summary>
		/// This is the live lane entry itself, so each step's edits take effect on it at once.
		/// m_SaveConfig is a separate object, kept to undo those edits on Cancel and to spot device
		/// changes on OK.
		/// </summary>
		private LaneDiscoveryConfiguration m_LaneConfig;
		private LaneDiscoveryConfiguration m_SaveConfig;
		/// <summary>
		/// For each device list, the button array holds the eight designer buttons. The index array
		/// maps a used button slot to the device's position in DiscoveredDevices, and the count
		/// says how many leading slots are in use. The index array and count are rebuilt each time
		/// the step opens.
		/// </summary>
		private PopupDialogLib.PTransDevice[] m_devicesPT;
		private int[] m_PTDeviceIndex;
		private int m_PTDeviceCount;
		private PopupDialogLib.PTransDevice[] m_devicesPDNIO;
		private int[] m_PDNIODeviceIndex;
		private int m_PDNIODeviceCount;
		private PopupDialogLib.PTransDevice[] m_devicesGateway;
		private int[] m_GatewayDeviceIndex;
		private int m_GatewayDeviceCount;

		/// <summary>
		/// Raised on Cancel and when the name, tracker, rejectors, PDN I/O, gateway and servo
		/// profile steps close. Listeners can then redraw from the lane entry that this wizard
		/// edits in place.
		/// </summary>
		public event EventHandler UpdateTree;

        /// <summary>
        /// Key-to-text table filled by SetText and read through GetText.
        /// </summary>
        readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        /// <summary>
        /// SetText must run before the Init steps, because the servo profile step reads localized
        /// button text through GetText.
        /// </summary>
        public FormLaneWizard(int Lane) : 
            base(PopupDialogLib.ResizableWizardBase.DisplayMode.Modal) 
        {
			m_LaneNumber = Lane;
			// The wizard edits this lane entry directly while it runs. Cancel depends on
			// m_SaveConfig to put the fields back.
			m_LaneConfig = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber];
			// This creates the panels, buttons and keyboard that every later line of the
			// constructor uses, so it has to come first.
			InitializeComponent();

			// An empty list allows every key, and only the hidden carriage return is kept out.
			keyboardControl1._DisabledCharacters = "";
			keyboardControl1._HiddenCharacters = Misc.Ascii.Str.Cr; // don't allow lane name to have a CR since is a STP 0 field

			// Presence is decided before steps are added, because it decides which panels become
			// steps.
			bIsPdnIoPresent = IsPdnIoPresent();
			bIsGatewayPresent = IsGatewayPresent();

			// These values replace the designer's keyboard position of (0, 198) and list size of
			// 543 by 480. DoLayout may move the keyboard again when the form loads.
			keyboardControl1.Location = new Point(10, 200);
			listBoxPartType.Size = new Size(525, 452);

            SetText();

			// Every Init step runs, even for a step that is about to be left out. All button and
			// index arrays therefore exist, and the rejector and servo profile panels get their
			// buttons and handlers exactly once.
			InitLaneNameStep();
			InitSelectPartTrackerStep(); 
			InitPartTypeStep();
			InitCorrelationStep();
			InitRejectersStep();
			InitSelectPDNIOStep();
			InitSelectGatewayStep();
			InitSelectServoProfileStep();
			InitFinishStep();

            // add steps
            SetFunctionalArea(GetText("@Discovery"));

            // i counts only the steps actually added. Each step field then equals its position in
            // the base wizard's list. With no PDN I/O but a gateway, the order is 0 name, 1
            // tracker, 2 part type, 3 correlation, 4 rejectors, 5 gateway, 6 servo profile, 7
            // finish.
            int i = 0;
            {
		
				// The first five steps are always added, so their positions are 0 to 4 on every
				// lane.
				AddStep(panelLaneName, GetText("@Lane Name")); 
				LaneNameStep = i;
				++i;

				AddStep(panelSelectPartTracker, GetText("@Part Tracker"));   
				SelectPartTrackerStep = i;
				++i;

				AddStep(panelPartType, GetText("@Part Type")); 
				SelectPartTypeStep = i;
				++i;

				AddStep(panelCorrelation, GetText("@Correlation")); 
				CorrelationStep = i;
				++i;

				AddStep(panelRejecters, GetText("@Rejectors")); 
				RejectersStep = i;
				++i;

				if(bIsPdnIoPresent)
				{
					AddStep(panelSelectPDNIO, GetText("@PDN I/O"));   
					SelectPDNIOStep = i;
					++i;
				}
				else
				{
					panelSelectPDNIO.Visible = false;		// always init step so we don't have to worry if this was done
					// A step that was not added gets -1, a value CurrentStep never takes. Every
					// comparison against it in the navigation code is therefore false.
					SelectPDNIOStep = -1;
				}

				// The servo profile step has no presence test of its own. It is added, or hidden
				// with -1, together with the gateway step.
				if(bIsGatewayPresent)
				{
					AddStep(panelSelectGateway, GetText("@Servo Gateway"));   
					SelectGatewayStep = i;
					++i;

					AddStep(panelSelectServoProfile, GetText("@Servo Profile"));
					SelectServoProfileStep = i;
					++i;
                }
                else
				{
					panelSelectGateway.Visible = false;		// always init step so we don't have to worry if this was done
					SelectGatewayStep = -1;

					panelSelectServoProfile.Visible = false;		// always init step so we don't have to worry if this was done
					SelectServoProfileStep = -1;
				}

				// Finish is always added last, so FinishStep is the number of steps added minus
				// one. It is 8 when both optional device kinds are present, and 5 when neither is.
				AddStep(panelFinish, GetText("@Finished")); 
				FinishStep = i;
				++i;
            }

			m_ConfigurationIsModified = false;
			m_SaveConfig = new LaneDiscoveryConfiguration();
			// The snapshot is taken after every Init step but before any step is opened.
			// Selections the wizard makes on its own later, such as a lone device being picked,
			// therefore count as changes when OK compares against it.
			SaveLaneConfiguration();

            // The name step is opened here directly and CurrentStep is set afterwards, the same
            // open-then-assign order that OnNext and OnBack use.
            OpenLaneNameStep();
            CurrentStep = LaneNameStep;
        }

        /// <summary>
        /// Layout runs after base.OnLoad, so the keyboard is measured against its parent as sized
        /// when the form loads rather than during construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Fits the keyboard horizontally into its parent panel. When its left edge plus its needed
        /// width already fits, nothing changes.
        /// </summary>
        void DoLayout()
        {
	        int w, d;
            int nLeft;
            int nMargin;

            Size size = keyboardControl1._NeedsSize;
            w = size.Width;
            d = keyboardControl1.Parent.Width; // with the full client area of the other controls, including panelGuidance and our Next/Back

            if (keyboardControl1.Left + w > keyboardControl1.Parent.Width)
            {
                // The keyboard is wider than its parent, so the overflow d is taken out of the
                // left and right padding, half from each side, with each side never going below 0.
                // For example, a parent of 1043, a needed width of 1100 and padding of 40+40 give
                // d = 57 and a new side margin of (80 - 57) / 2 = 11.
                d = w - keyboardControl1.Parent.Width;
                if (d > 0)
                {
                    nMargin = (keyboardControl1.Padding.Left + keyboardControl1.Padding.Right - d) / 2;
                    if (nMargin < 0) {
                        nMargin = 0;
                    }

                    keyboardControl1.Padding = new Padding(nMargin, keyboardControl1.Padding.Top, nMargin, keyboardControl1.Padding.Bottom);

                    // The needed width is read again because the padding was just changed. If it
                    // still overflows, the keyboard is pinned at 0. Otherwise it is centred: a
                    // re-read width of 1031 gives d = -12 and Left = 6.
                    d = keyboardControl1._NeedsSize.Width - keyboardControl1.Parent.Width;
                    if (d >= 0)
                    {
                        nLeft = 0;
                    }
                    else
                    {
                        nLeft = -d / 2;
                    }
                }
                else
                {
                    // Here the needed width fits, but the current left edge pushes the keyboard
                    // past the parent's edge, so it is centred in the parent. For example, a width
                    // of 954 in a parent of 1043 gives d = -89 and Left = 44.
                    nLeft = -d / 2;
                }
                keyboardControl1.Left = nLeft;
            }
        }

        /// <summary>
        /// Clear empties the table first, so every call starts from the same set of keys. Most
        /// texts come from the Str resources, but five servo profile texts are literal strings
        /// starting with a backtick.
        /// </summary>
        void SetText()
        {
            m_text.Clear();
            m_text.Add("@2-Channel Part Tracker", 
			           Str._2_minus_Channel_Part_Tracker.Dflt);
            m_text.Add("@8-Channel Part Tracker",
			           Str._8_minus_Channel_Part_Tracker.Dflt);
            m_text.Add("@Correlation",
			           Str.Correlation.MachinePart);
            m_text.Add("@Correlation Forwarding",
			           Str.Correlation_Forwarding.Dflt);
            m_text.Add("@Correlation Forwarding Master",
			           Str.Correlation_Forwarding_Master.Dflt);
			m_text.Add($"@Customized Profile", "`Customized Profile");
			m_text.Add("@Discovery",
			           Str.Discovery.Dflt);
            m_text.Add("@Enable Correlation",
			           Str.Enable_Correlation.MachinePart);
			m_text.Add($"@FHCP Lift", "`FHCP Lift");
			m_text.Add($"@FHCP Lift and Rails", "`FHCP Lift and Rails");
            m_text.Add("@Finished",
			           Str.Finished.Dflt);
            m_text.Add("@Lane Configuration",
			           Str.Lane_Configuration.Dflt);
            m_text.Add("@Lane Name",
			           Str.Lane_Name.Dflt);
            m_text.Add("@Lane Wizard",
			           Str.Lane_Wizard.Dflt);
            m_text.Add("@Part Tracker", 
			           Str.Part_Tracker.Dflt);
            m_text.Add("@Part Type", 
			           Str.Part_Type.Dflt);
            m_text.Add("@PDN I/O",
			           Str.PDN_I_O.Dflt);
            m_text.Add("@Rejectors",
			           Str.Rejectors.Setup);
            m_text.Add("@Rename the lane.", 
			           Str.Rename_the_lane_.Dflt);
            m_text.Add("@Select a part type for this lane.", 
			           Str.Select_a_part_type_for_this_lane_.Dflt);
            m_text.Add("@Select the device to use as this lane's part tracker.",
			           Str.Select_the_device_to_use_as_this_lane_s_part_tracker_.Dflt);
            m_text.Add("@Select the device to use as this lane's PDN I/O.",
			           Str.Select_the_device_to_use_as_this_lane_s_PDN_I_O_.Dflt);
            m_text.Add("@Select the device to use as this lane's servo gateway.",
			           Str.Select_the_device_to_use_as_this_lane_s_servo_gateway_.Dflt);
            m_text.Add($"@Select the items under servo control in this lane.", "`Select the items under servo control in this lane.");
            m_text.Add("@Select the number of rejectors for this lane.",
			           Str.Select_the_number_of_rejectors_for_this_lane_.Dflt);
            m_text.Add("@Servo Gateway",
			           Str.Servo_Gateway.Dflt);
			m_text.Add($"@Servo Profile", "`Servo Profile");
            m_text.Add("@Specify if this lane uses machine part correlation.",
			           Str.Specify_if_this_lane_uses_machine_part_correlation_.Dflt);

            // The texts are applied right after the table is filled, because ReSetText reads them
            // through GetText.
            ReSetText();
        }

		/// <summary>
		/// Pushes the current texts to the fixed labels and check boxes and rebuilds the wizard
		/// title from the lane name. The three device help boxes are not set here. Their Open
		/// methods set them, because each of those texts includes the lane name as it stands at
		/// that moment.
		/// </summary>
		void ReSetText()
		{
			// The lane name is shown in the wizard title and is refreshed whenever the name step
			// closes.
			SetWizardName(GetText("@Lane Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_LaneConfig.Name));
			rb2ChannelPT.Text = GetText("@2-Channel Part Tracker");
			rb8ChannelPT.Text = GetText("@8-Channel Part Tracker");
			Text = GetText("@Lane Wizard");

			helpBoxSelectUseCorrelation.Text = GetText("@Specify if this lane uses machine part correlation.");
			chkEnableCorrelation.Text = GetText("@Enable Correlation");
			chkEnableCorrelationForwarding.Text = GetText("@Correlation Forwarding");
			chkEnableCorrelationForwardingMaster.Text = GetText("@Correlation Forwarding Master");

			helpBoxPartType1.Text = GetText("@Select a part type for this lane.");
			helpBoxLaneName1.Text = GetText("@Rename the lane.");
			helpBoxRejecters1.Text = GetText("@Select the number of rejectors for this lane.");
			helpBoxSelectServoProfile.Text = GetText("@Select the items under servo control in this lane.");
			helpBoxFinish1.Text = GetText("@Finished"); 
			lblFinished.Text = GetText("@Finished");
            // These controls get the theme's blue text only with the 6i theme. Otherwise they keep
            // their designer colours.
            if (Misc.GUI.ThemesHelper.Is6i)
            {
			    helpBoxSelectUseCorrelation.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    chkEnableCorrelation.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    chkEnableCorrelationForwarding.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    chkEnableCorrelationForwardingMaster.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    helpBoxPartType1.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    helpBoxLaneName1.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    helpBoxRejecters1.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
			    helpBoxSelectServoProfile.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
                helpBoxFinish1.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
   			    lblFinished.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
            }
		}

        /// <summary>
        /// Keys start with "@" and map to the localized strings registered in SetText.
        /// </summary>
        string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args) {
            // The key and any args go straight to the table. Every call in this form passes a key
            // alone.
            return m_text.GetText(sKeyFormat, args);
        }

		/// <summary>
		/// If changes are flagged, the lane is restored and the base cancel runs only when the
		/// discard prompt returns OK or Yes. Any other answer leaves the wizard open with the edits
		/// still in the lane. If no changes are flagged, the lane is restored and the dialog
		/// cancelled without a prompt.
		/// </summary>
		protected override void OnCancel(object sender, EventArgs e)
		{
			if (m_ConfigurationIsModified)
			{
				DialogResult res = PopupDialogLib.PMessageBox.DiscardChanges();
				if (res == DialogResult.OK || res == DialogResult.Yes)
				{
					// The settings are restored before the base cancel runs. The lane entry holds
					// its original values by the time the dialog closes.
					RestoreLaneConfiguration();
					base.OnCancel( sender, e );
				}
			}
			else
			{
				RestoreLaneConfiguration();
				base.OnCancel( sender, e );
			}

			// UpdateTree is raised whichever branch ran. Listeners therefore redraw from whatever
			// the lane holds after the restore, or after a declined prompt.
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		/// <summary>
		/// OK and step selection can leave from any step, so they use this lookup to run the Close
		/// method that matches CurrentStep.
		/// </summary>
		void CloseCurrentStep()
		{
			if (CurrentStep == LaneNameStep) CloseLaneNameStep();
			else if (CurrentStep == SelectPartTrackerStep) CloseSelectPartTrackerStep();
			else if (CurrentStep == SelectPartTypeStep) ClosePartTypeStep();
			else if (CurrentStep == CorrelationStep) CloseCorrelationStep();
			else if (CurrentStep == RejectersStep) CloseRejectersStep();
			else if (CurrentStep == SelectPDNIOStep) CloseSelectPDNIOStep();
			else if (CurrentStep == SelectGatewayStep) CloseSelectGatewayStep();
			else if (CurrentStep == SelectServoProfileStep) CloseSelectServoProfileStep();
			else if (CurrentStep == FinishStep) CloseFinishStep();
		}

		/// <summary>
		/// Commits the open step, reconciles the unassigned device pool for each of the three
		/// device addresses, then lets the base close the dialog.
		/// </summary>
		protected override void OnOK( object sender, EventArgs e )
		{
			// This commits the edits of the step still open, such as the typed name or the
			// correlation boxes, before the device addresses are compared and the dialog closes.
			CloseCurrentStep();

			// The comparison is against the snapshot from construction. If the lane's device
			// changed, the old one goes back into the unassigned pool and the new one is taken out
			// of it. An unchanged device leaves the pool untouched.
			if (!m_LaneConfig.PartTracker_MACAddress.Compare(m_SaveConfig.PartTracker_MACAddress))
			{
				// For example, if the lane moved from tracker A to tracker B, A is added back to
				// the unassigned pool and B is removed from it.
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.PartTracker_MACAddress);
				DiscoveryConfiguration.RemoveUnassignedDevice(m_LaneConfig.PartTracker_MACAddress);
			}

			if (!m_LaneConfig.PDNIO_MACAddress.Compare(m_SaveConfig.PDNIO_MACAddress))
			{
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.PDNIO_MACAddress);
				DiscoveryConfiguration.RemoveUnassignedDevice(m_LaneConfig.PDNIO_MACAddress);
			}

			if (!m_LaneConfig.Gateway_MACAddress.Compare(m_SaveConfig.Gateway_MACAddress))
			{
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.Gateway_MACAddress);
				DiscoveryConfiguration.RemoveUnassignedDevice(m_LaneConfig.Gateway_MACAddress);
			}
				
			// The base OK runs only after the lane entry and the pool agree.
			base.OnOK( sender, e );
		}

		/// <summary>
		/// Each branch closes the current step, opens the next one and only then sets CurrentStep,
		/// so every Open method sees the lane as the previous Close left it. The step that follows
		/// the rejectors depends on the tracker type and on the two presence flags.
		/// </summary>
		protected override void OnNext()
		{
			if (CurrentStep == LaneNameStep)
			{
				CloseLaneNameStep();
				OpenSelectPartTrackerStep();
				CurrentStep = SelectPartTrackerStep;
			}
			else if (CurrentStep == SelectPartTrackerStep)
			{
				CloseSelectPartTrackerStep();
				OpenPartTypeStep();
				CurrentStep = SelectPartTypeStep;
			}
			else if (CurrentStep == SelectPartTypeStep)
			{
				ClosePartTypeStep();
				OpenCorrelationStep();
				CurrentStep = CorrelationStep;
			}
			else if (CurrentStep == CorrelationStep)
			{
				CloseCorrelationStep();
				OpenRejectersStep();
				CurrentStep = RejectersStep;
			}
			else if (CurrentStep == RejectersStep)
			{
				CloseRejectersStep();
				// A gate leak detector lane skips the PDN I/O, gateway and servo profile steps and
				// goes straight to Finish. OnBack mirrors this routing.
				if (m_LaneConfig.PartTrackerType == 
					LaneConfigurationLib.LaneConfiguration.PartTracker_t.GateLeakDetector)
				{
					OpenFinishStep();
					CurrentStep = FinishStep;
				}
				else  if(bIsPdnIoPresent) 
				{
					// For example, a 2-channel lane with PDN I/O present goes from the rejectors
					// to PDN I/O. From there it reaches the gateway step only if a gateway is
					// present.
					OpenSelectPDNIOStep();
					CurrentStep = SelectPDNIOStep;
				}
				else  if(bIsGatewayPresent) 
				{
					OpenSelectGatewayStep();
					CurrentStep = SelectGatewayStep;
				}
				else
				{
					OpenFinishStep();
					CurrentStep = FinishStep;
				}
			}
			else if (CurrentStep == SelectPDNIOStep)
			{
				CloseSelectPDNIOStep();
				if(bIsGatewayPresent) 
				{
					OpenSelectGatewayStep();
					CurrentStep = SelectGatewayStep;
				}
				else
				{
					OpenFinishStep();
					CurrentStep = FinishStep;
				}
			}
			else if (CurrentStep == SelectGatewayStep)
			{
				// The servo profile step is always added together with the gateway step, so it
				// always follows it.
				CloseSelectGatewayStep();
				OpenSelectServoProfileStep();
				CurrentStep = SelectServoProfileStep;				
			}
			else if (CurrentStep == SelectServoProfileStep)
			{
				CloseSelectServoProfileStep();
				OpenFinishStep();
				CurrentStep = FinishStep;
			}
			else if (CurrentStep == FinishStep)
			{
				// Next on Finish only closes the step. CurrentStep stays on Finish and the dialog
				// stays open until OK or Cancel.
				CloseFinishStep();
			}
		}

		/// <summary>
		/// Steps backwards with the same close, open, assign order as OnNext. From Finish, the
		/// previous step is chosen by the same tests as the forward route, checked from the far
		/// end.
		/// </summary>
		protected override void OnBack()
		{            
			if (CurrentStep == FinishStep)
			{
				CloseFinishStep();
				// This mirrors the forward routing in OnNext. A gateway lane comes back through
				// the servo profile step, and a lane with PDN I/O only comes back through PDN I/O.
				if (m_LaneConfig.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.GateLeakDetector)
				{
					OpenRejectersStep();
					CurrentStep = RejectersStep;
				}
				else if(bIsGatewayPresent) 
				{
					OpenSelectServoProfileStep();
					CurrentStep = SelectServoProfileStep;
				}
				else if(bIsPdnIoPresent)
				{
					OpenSelectPDNIOStep();
					CurrentStep = SelectPDNIOStep;
				}
                else
				{
					OpenRejectersStep();
					CurrentStep = RejectersStep;
				}
			}
			else if (CurrentStep == SelectServoProfileStep)
			{
				CloseSelectServoProfileStep();
				OpenSelectGatewayStep();
				CurrentStep = SelectGatewayStep;
			}
			else if (CurrentStep == SelectGatewayStep)
			{
				CloseSelectGatewayStep();
				if(bIsPdnIoPresent) 
				{
					OpenSelectPDNIOStep();
					CurrentStep = SelectPDNIOStep;
				}
				else
				{
					OpenRejectersStep();
					CurrentStep = RejectersStep;
				}
			}
			else if (CurrentStep == SelectPDNIOStep)
			{
				CloseSelectPDNIOStep();
				OpenRejectersStep();
				CurrentStep = RejectersStep;
			}
			else if (CurrentStep == RejectersStep)
			{
				CloseRejectersStep();
				OpenCorrelationStep();
				CurrentStep = CorrelationStep;
			}
			else if (CurrentStep == CorrelationStep)
			{
				CloseCorrelationStep();
				OpenPartTypeStep();
				CurrentStep = SelectPartTypeStep;
			}
			else if (CurrentStep == SelectPartTypeStep)
			{
				ClosePartTypeStep();
				OpenSelectPartTrackerStep();
				CurrentStep = SelectPartTrackerStep;
			}
			else if (CurrentStep == SelectPartTrackerStep)
			{
				CloseSelectPartTrackerStep();
				OpenLaneNameStep();
				CurrentStep = LaneNameStep;
			}
            else if (CurrentStep == LaneNameStep)
			{
				// stay on LaneNameStep
			}
		}

		/// <summary>
		/// Lets the user jump to any added step from the base wizard's step list. The chosen step
		/// is opened directly, so the gate leak detector routing that Next and Back apply is not
		/// used here.
		/// </summary>
		protected override void OnStepSelected(int iStep)
		{
			// The current step is closed before the chosen one opens, so its edits are committed
			// first.
			CloseCurrentStep();

			if (iStep == LaneNameStep) OpenLaneNameStep();
			else if (iStep == SelectPartTrackerStep) OpenSelectPartTrackerStep();
			else if (iStep == SelectPartTypeStep) OpenPartTypeStep();
			else if (iStep == CorrelationStep) OpenCorrelationStep();
			else if (iStep == RejectersStep) OpenRejectersStep();
			else if (iStep == SelectPDNIOStep) OpenSelectPDNIOStep();
			else if (iStep == SelectGatewayStep) OpenSelectGatewayStep();
			else if (iStep == SelectServoProfileStep) OpenSelectServoProfileStep();
			else if (iStep == FinishStep) OpenFinishStep();

			// CurrentStep takes iStep even if no step field matched it, in which case no step was
			// opened.
			CurrentStep = iStep;
		}

		/// <summary>
		/// Copies the editable lane fields one for one with RestoreLaneConfiguration, so Cancel
		/// puts back exactly the fields recorded here.
		/// </summary>
		private void SaveLaneConfiguration()
		{
			try
			{
				m_SaveConfig.Name = m_LaneConfig.Name;
				// The addresses are copied into the snapshot's own address objects rather than
				// assigned. Later edits to the lane therefore cannot change the snapshot.
				m_SaveConfig.PartTracker_MACAddress.Copy(m_LaneConfig.PartTracker_MACAddress);
				m_SaveConfig.PDNIO_MACAddress.Copy(m_LaneConfig.PDNIO_MACAddress);
				m_SaveConfig.Gateway_MACAddress.Copy(m_LaneConfig.Gateway_MACAddress);
				m_SaveConfig.NumberOfRejecters = m_LaneConfig.NumberOfRejecters;
				m_SaveConfig.ConfiguredPartType = m_LaneConfig.ConfiguredPartType;
				m_SaveConfig.EnableCorrelation = m_LaneConfig.EnableCorrelation;
				m_SaveConfig.EnableCorrelationForwarding = m_LaneConfig.EnableCorrelationForwarding;
				m_SaveConfig.EnableCorrelationForwardingMaster = m_LaneConfig.EnableCorrelationForwardingMaster;
				m_SaveConfig.CorrelationForwardingMachinePartAlignment = m_LaneConfig.CorrelationForwardingMachinePartAlignment;
				m_SaveConfig.PartTrackerType = m_LaneConfig.PartTrackerType;
				m_SaveConfig.ServoProfile = m_LaneConfig.ServoProfile;
			}
			catch (Exception exc)
			{
				// The exception is passed on only when the default handler asks for it. Otherwise
				// it is reported there and the wizard stays open.
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// This writes the snapshot back field by field into the same lane entry the wizard edited.
		/// </summary>
		private void RestoreLaneConfiguration()
		{
			// Unlike the save, this has no exception handler, so a failure here propagates to
			// OnCancel.
			m_LaneConfig.Name = m_SaveConfig.Name;
			m_LaneConfig.PartTracker_MACAddress.Copy(m_SaveConfig.PartTracker_MACAddress);
			m_LaneConfig.PDNIO_MACAddress.Copy(m_SaveConfig.PDNIO_MACAddress);
			m_LaneConfig.Gateway_MACAddress.Copy(m_SaveConfig.Gateway_MACAddress);
			m_LaneConfig.NumberOfRejecters = m_SaveConfig.NumberOfRejecters;
			m_LaneConfig.ConfiguredPartType = m_SaveConfig.ConfiguredPartType;
			m_LaneConfig.EnableCorrelation = m_SaveConfig.EnableCorrelation;
			m_LaneConfig.EnableCorrelationForwarding = m_SaveConfig.EnableCorrelationForwarding;
			m_LaneConfig.EnableCorrelationForwardingMaster = m_SaveConfig.EnableCorrelationForwardingMaster;
			m_LaneConfig.CorrelationForwardingMachinePartAlignment = m_SaveConfig.CorrelationForwardingMachinePartAlignment;
			m_LaneConfig.PartTrackerType = m_SaveConfig.PartTrackerType;
			m_LaneConfig.ServoProfile = m_SaveConfig.ServoProfile;
		}
		
		/// <summary>
		/// Points the on-screen keyboard at the name box so that its keys type there.
		/// </summary>
		private void InitLaneNameStep()
		{
			keyboardControl1.TargetControl = textBoxLaneName;
		}

		private void OpenLaneNameStep()
		{
			// The box is refilled from the lane on every open, so it starts from the last name
			// that CloseLaneNameStep committed.
			textBoxLaneName.Text = m_LaneConfig.Name;
		}

		/// <summary>
		/// The typed name is applied here and not on each keystroke. The wizard title and the tree
		/// update only when the step closes.
		/// </summary>
		private void CloseLaneNameStep()
		{
			// if user types property name, it should be propagated to propety page

			m_LaneConfig.Name = textBoxLaneName.Text;
			SetWizardName(GetText("@Lane Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_LaneConfig.Name));
			// Closing a step raises UpdateTree because edits were made directly on the live lane
			// entry, and the tree shows them.
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		/// <summary>
		/// The designer gives the tracker buttons no Tag. The int set here is therefore the only
		/// slot index their press and double-click handlers can read.
		/// </summary>
		private void InitSelectPartTrackerStep()
		{
			m_devicesPT = new PopupDialogLib.PTransDevice[]{devicePT1, devicePT2, devicePT3, devicePT4, devicePT5, devicePT6, devicePT7, devicePT8};
		
			for(int i=0; i<m_devicesPT.Length; i++)
			{
				((Control)m_devicesPT[i]).Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
				((Control)m_devicesPT[i]).Tag = i;
			}

			m_PTDeviceIndex = new int[MAXIMUM_PART_TRACKERS];
		}

		/// <summary>
		/// Rebuilds the tracker list from DiscoveredDevices on every open, so it reflects the
		/// devices found so far and the other lanes' current assignments.
		/// </summary>
		private void OpenSelectPartTrackerStep()
		{
			m_PTDeviceCount = 0;

			// bGate records whether any listed device is a gate leak detector. It is read only
			// when exactly one device is listed, and then it describes that device.
			bool bGate = false;

			helpBoxSelectPartTracker1.Text = GetText("@Select the device to use as this lane's part tracker.") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_LaneConfig.Name);
			if (Misc.GUI.ThemesHelper.Is6i)
            	helpBoxSelectPartTracker1.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
 			
			int i;
			for (i=0; i<DiscoveredDevices.Count; i++)
			{
				// A device is listed only if no other lane already holds its address. The device
				// this lane already holds stays listed and is shown pressed.
				if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.PartTracker || 
					DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.GateLeakDetector)
				{
					bool bInUse = false;
					if (DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for (int lane=0; lane<DiscoveryConfiguration.NumberOfLanes; lane++)
						{
							if (lane != m_LaneNumber && DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[lane].PartTracker_MACAddress))
							{
								bInUse = true;
							}
						}
					}
					if (!bInUse && m_PTDeviceCount < MAXIMUM_PART_TRACKERS)
					{
						if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.GateLeakDetector)
						{
							bGate = true;
						}
						m_devicesPT[m_PTDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
						m_devicesPT[m_PTDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_devicesPT[m_PTDeviceCount].Visible = true;
						// This maps the button slot to the device's index in DiscoveredDevices.
						// The selection handlers read it, so a slot is valid only below
						// m_PTDeviceCount.
						m_PTDeviceIndex[m_PTDeviceCount] = i;
						m_devicesPT[m_PTDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_LaneConfig.PartTracker_MACAddress);
						// The type stored on the button is what Handle_DevicePT_ButtonPressed
						// later reads to choose the gate leak detector case.
						m_devicesPT[m_PTDeviceCount].DeviceType = DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.GateLeakDetector ? PopupDialogLib.PTransDevice.DeviceTypes.GateLeakDetector : PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
						
						m_PTDeviceCount++;
					}
				}
			}
			// Slots beyond the listed devices are hidden so that stale entries from an earlier
			// opening do not stay visible.
			if (m_PTDeviceCount < MAXIMUM_PART_TRACKERS)
			{
				for (i=m_PTDeviceCount; i<MAXIMUM_PART_TRACKERS; i++)
				{
					m_devicesPT[i].Visible = false;
				}
			}

			// When exactly one device is offered, it is selected without a tap. The tracker type
			// is then derived the same way as in Handle_DevicePT_ButtonPressed.
			if (m_PTDeviceCount == 1)
			{
				m_LaneConfig.PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress);
				m_devicesPT[0].IsPressed = true;


				// For example, a lone tracker whose name contains 8CHN gives
				// EightChannelPartTracker, any other name gives TwoChannelPartTracker, and a gate
				// leak detector gives GateLeakDetector whatever its name.
				m_LaneConfig.PartTrackerType = bGate ? 
					LaneConfigurationLib.LaneConfiguration.PartTracker_t.GateLeakDetector : 
					DiscoveredDevices.Devices[m_PTDeviceIndex[0]].Name.ToEnglishString().Contains("8CHN") ? 
						LaneConfigurationLib.LaneConfiguration.PartTracker_t.EightChannelPartTracker :
						LaneConfigurationLib.LaneConfiguration.PartTracker_t.TwoChannelPartTracker;
			}

			// Arranges the buttons once their text, visibility and pressed state are final for
			// this opening.
			DiscoveryLayoutHelpers.DoLayout(this.m_devicesPT);
		}

		/// <summary>
		/// The button handlers have already written the selection into the lane, so closing only
		/// notifies listeners.
		/// </summary>
		private void CloseSelectPartTrackerStep()
		{
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		/// <summary>
		/// Unlike the tracker buttons, these carry designer string tags such as "0". They are
		/// replaced with ints because the press handler casts Tag to int.
		/// </summary>
		private void InitSelectPDNIOStep()
		{
			m_devicesPDNIO = new PopupDialogLib.PTransDevice[]{devicePDN1, devicePDN2, devicePDN3, devicePDN4, devicePDN5, devicePDN6, devicePDN7, devicePDN8};
		
			for(int i=0; i<m_devicesPDNIO.Length; i++)
			{
				((Control)m_devicesPDNIO[i]).Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
				((Control)m_devicesPDNIO[i]).Tag = i;
			}

			m_PDNIODeviceIndex = new int[MAXIMUM_PDNIOS];
		}

		/// <summary>
		/// Lists RabbitIO devices that no other lane holds as its PDN I/O. It follows the same
		/// slot, hide and lone-device rules as the tracker list, but has no type to derive and no
		/// double-click shortcut.
		/// </summary>
		private void OpenSelectPDNIOStep()
		{
			m_PDNIODeviceCount = 0;

			helpBoxSelectPDNIO.Text = GetText("@Select the device to use as this lane's PDN I/O.") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_LaneConfig.Name);
			
			for (int i=0; i<DiscoveredDevices.Count; i++)
			{
				if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.RabbitIO) 
				{
					bool bInUse = false;
					if (DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for (int lane=0; lane<DiscoveryConfiguration.NumberOfLanes; lane++)
						{
							if (lane != m_LaneNumber && DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[lane].PDNIO_MACAddress))
							{
								bInUse = true;
							}
						}
					}
					if (!bInUse && m_PDNIODeviceCount < MAXIMUM_PDNIOS)
					{
						m_devicesPDNIO[m_PDNIODeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
						m_devicesPDNIO[m_PDNIODeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_devicesPDNIO[m_PDNIODeviceCount].Visible = true;
						m_PDNIODeviceIndex[m_PDNIODeviceCount] = i;
						m_devicesPDNIO[m_PDNIODeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_LaneConfig.PDNIO_MACAddress);
						m_PDNIODeviceCount++;
					}
				}
			}
			if (m_PDNIODeviceCount < MAXIMUM_PDNIOS)
			{
				for (int i=m_PDNIODeviceCount; i<MAXIMUM_PDNIOS; i++)
				{
					m_devicesPDNIO[i].Visible = false;
				}
			}

			// A lone candidate is written into the lane at once, even if the lane had none, and OK
			// then takes it out of the unassigned pool.
			if (m_PDNIODeviceCount == 1)
			{
				m_LaneConfig.PDNIO_MACAddress.Copy(DiscoveredDevices.Devices[m_PDNIODeviceIndex[0]].MACAddress);
				m_devicesPDNIO[0].IsPressed = true;
			}

			DiscoveryLayoutHelpers.DoLayout(this.m_devicesPDNIO);
		}

		private void CloseSelectPDNIOStep()
		{
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		private void InitSelectGatewayStep()
		{
			m_devicesGateway = new PopupDialogLib.PTransDevice[]{deviceGateway1, deviceGateway2, deviceGateway3, deviceGateway4, deviceGateway5, deviceGateway6, deviceGateway7, deviceGateway8};
		
			// This does the same as for the part tracker buttons: each gateway slot's Tag becomes
			// its int index, replacing the designer's string.
			for(int i=0; i<m_devicesPDNIO.Length; i++)
			{
				((Control)m_devicesGateway[i]).Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
				((Control)m_devicesGateway[i]).Tag = i;
			}

			m_GatewayDeviceIndex = new int[MAXIMUM_GATEWAYS];
		}

		/// <summary>
		/// Lists StepperController devices that no other lane holds as its gateway, following the
		/// same pattern as the PDN I/O list.
		/// </summary>
		private void OpenSelectGatewayStep()
		{
			m_GatewayDeviceCount = 0;

			helpBoxSelectGateway.Text = GetText("@Select the device to use as this lane's servo gateway.") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_LaneConfig.Name);
			
			for (int i=0; i<DiscoveredDevices.Count; i++)
			{
				if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.StepperController) 
				{
					bool bInUse = false;
					if (DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for (int lane=0; lane<DiscoveryConfiguration.NumberOfLanes; lane++)
						{
							if (lane != m_LaneNumber && DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[lane].Gateway_MACAddress))
							{
								bInUse = true;
							}
						}
					}
					if (!bInUse && m_GatewayDeviceCount < MAXIMUM_GATEWAYS)
					{
						m_devicesGateway[m_GatewayDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
						m_devicesGateway[m_GatewayDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_devicesGateway[m_GatewayDeviceCount].Visible = true;
						m_GatewayDeviceIndex[m_GatewayDeviceCount] = i;
						m_devicesGateway[m_GatewayDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_LaneConfig.Gateway_MACAddress);
						m_GatewayDeviceCount++;
					}
				}
			}
			if (m_GatewayDeviceCount < MAXIMUM_GATEWAYS)
			{
				for (int i=m_GatewayDeviceCount; i<MAXIMUM_GATEWAYS; i++)
				{
					m_devicesGateway[i].Visible = false;
				}
			}

			if (m_GatewayDeviceCount == 1)
			{
				m_LaneConfig.Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_GatewayDeviceIndex[0]].MACAddress);
				m_devicesGateway[0].IsPressed = true;
			}

			DiscoveryLayoutHelpers.DoLayout(this.m_devicesGateway);
		}

		private void CloseSelectGatewayStep()
		{
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		private void Event_deviceGatewayN_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// The Tag is an int index set in InitSelectGatewayStep. It selects the device
				// behind that slot and moves on to the next step.
				int Index = (int)((Control)sender).Tag;
				Handle_DeviceGateway_DoubleClick(Index);
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The address is copied before OnNext runs, so the gateway step's close and the UpdateTree
		/// listeners already see the new gateway.
		/// </summary>
		private void Handle_DeviceGateway_DoubleClick(int Index)
		{
			m_LaneConfig.Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_GatewayDeviceIndex[Index]].MACAddress);
			OnNext();
		}

		/// <summary>
		/// The panel's selection is read from the lane only here, at construction.
		/// OpenSelectServoProfileStep is empty, so later visits show whatever the panel last held.
		/// </summary>
		private void InitSelectServoProfileStep()
		{
			punchPanelServoProfiles.NumberOfSelections = 3;
			punchPanelServoProfiles.SetButtonText(0, GetText("@Customized Profile"));
			punchPanelServoProfiles.SetButtonText(1, GetText("@FHCP Lift"));
			punchPanelServoProfiles.SetButtonText(2, GetText("@FHCP Lift and Rails"));
			// The button index is the profile value minus one. Button 0 (Customized Profile) is
			// value 1, and FHCP Lift and Rails is value 3.
			punchPanelServoProfiles.SelectedIndex = (int)m_LaneConfig.ServoProfile - 1;
			// The handler is attached after SelectedIndex is set, so the startup selection is not
			// written back into the lane.
			punchPanelServoProfiles.SelectionChanged += Event_punchPanelServoProfiles_SelectionChanged;
		}

		private void OpenSelectServoProfileStep()
		{
		}

		/// <summary>
		/// The selection handler has already stored the profile, so closing only notifies
		/// listeners.
		/// </summary>
		private void CloseSelectServoProfileStep()
		{
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		private void Event_punchPanelServoProfiles_SelectionChanged(object sender, System.EventArgs e)
		{
			// This stores the profile as index + 1. It keeps the same 1-based mapping used when
			// the panel was filled.
			m_LaneConfig.ServoProfile = (LaneConfigurationLib.ServoProfiles)(punchPanelServoProfiles.SelectedIndex + 1);
		}

		/// <summary>
		/// Any exception goes to the default handler, which decides whether to rethrow. Otherwise
		/// the wizard carries on.
		/// </summary>
		private void Event_devicePTN_ButtonPressed(object sender, EventArgs e)
		{
			try
			{
				int Index = (int)((Control)sender).Tag;
				Handle_DevicePT_ButtonPressed(Index);
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// For example, pressing slot 2 when m_PTDeviceIndex[2] is 5 copies the address of
		/// DiscoveredDevices entry 5 and releases slots 0, 1 and 3 to 7.
		/// </summary>
		private void Handle_DevicePT_ButtonPressed(int Index)
		{
			m_LaneConfig.PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);

			// Only one tracker button stays pressed. Every other slot is released, including
			// hidden ones.
			for (int i=0; i<MAXIMUM_PART_TRACKERS; i++)
			{
				if (i != Index)
				{
					m_devicesPT[i].IsPressed = false;
				}
			}

			// The type shown on the button decides the gate case. Otherwise the same "8CHN" name
			// test as in the single-device case applies.
			if (m_devicesPT[Index].DeviceType == PopupDialogLib.PTransDevice.DeviceTypes.GateLeakDetector)
			{
				m_LaneConfig.PartTrackerType = LaneConfigurationLib.LaneConfiguration.PartTracker_t.GateLeakDetector;
			}
			else
			{
				m_LaneConfig.PartTrackerType = DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].Name.ToEnglishString().Contains("8CHN") ?
					LaneConfigurationLib.LaneConfiguration.PartTracker_t.EightChannelPartTracker :
					LaneConfigurationLib.LaneConfiguration.PartTracker_t.TwoChannelPartTracker;
			}
		}

		private void Event_PDNIOButtonPressed(object sender, EventArgs e)
		{
			try
			{
				// The slot comes from the int Tag set in InitSelectPDNIOStep. m_PDNIODeviceIndex
				// turns it into the DiscoveredDevices position recorded when the list was last
				// opened.
				int index = (int)((Control)sender).Tag;
				m_LaneConfig.PDNIO_MACAddress.Copy(DiscoveredDevices.Devices[m_PDNIODeviceIndex[index]].MACAddress);

				// Pressing a PDN I/O button releases all the other slots, so only one stays
				// pressed.
				for (int i=0; i<MAXIMUM_PDNIOS; i++)
				{
					if (i != index)
					{
						m_devicesPDNIO[i].IsPressed = false;
					}
				}

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		private void Event_GatewayButtonPressed(object sender, EventArgs e)
		{
			try
			{
				// The slot maps through m_GatewayDeviceIndex to the DiscoveredDevices position
				// recorded when the gateway list was last opened.
				int index = (int)((Control)sender).Tag;
				m_LaneConfig.Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_GatewayDeviceIndex[index]].MACAddress);

				// Pressing a gateway button releases all the other slots, so only one stays
				// pressed.
				for (int i=0; i<MAXIMUM_GATEWAYS; i++)
				{
					if (i != index)
					{
						m_devicesGateway[i].IsPressed = false;
					}
				}

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		void Event_devicePTN_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				int Index = (int)((Control)sender).Tag;
				Handle_DevicePT_DoubleClick(Index);
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Unlike a single press, this path does not release the other buttons or set the tracker
		/// type. It only copies the address and advances.
		/// </summary>
		private void Handle_DevicePT_DoubleClick(int Index)
		{
			// This selects the device in this slot and moves on to the next step.
			m_LaneConfig.PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);
			OnNext();
		}

		/// <summary>
		/// Fills the part type list from WalkByBitmaps. OpenPartTypeStep calls this again on every
		/// visit.
		/// </summary>
		private void InitPartTypeStep()
		{
			ImageLib.WalkByBitmaps.FillListBox(listBoxPartType);
		}

		private void OpenPartTypeStep()
		{
			InitPartTypeStep();
			// The list index is the part type number itself. The selection is set only when that
			// number is in range, and otherwise it is left unchanged.
			if (listBoxPartType.Items.Count > m_LaneConfig.ConfiguredPartType)
			{
				// For example, with 12 rows, part type 11 selects the last row, while 12 leaves
				// the selection as it was.
				listBoxPartType.SelectedIndex = m_LaneConfig.ConfiguredPartType;
			}

			// The graphic is given the lane's part type even when the list could not select it.
			partGraphic1._PartType = (short)m_LaneConfig.ConfiguredPartType;
		}
		/// <summary>
		/// There is nothing to commit here, because the list handler stores the part type whenever
		/// the selected row changes.
		/// </summary>
		private void ClosePartTypeStep()
		{
		}

		private void Event_listBoxPartType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// A selected row becomes the part type number directly.
				m_LaneConfig.ConfiguredPartType = listBoxPartType.SelectedIndex;
				// The graphic follows the stored number. If no row is selected, SelectedIndex is
				// -1, and that value is stored and shown.
				partGraphic1._PartType = (short)m_LaneConfig.ConfiguredPartType;
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Nothing is prepared here. The correlation controls are filled from the lane every time
		/// the step opens.
		/// </summary>
		private void InitCorrelationStep()
		{
		}

		private void OpenCorrelationStep()
		{
			chkEnableCorrelation.Checked = m_LaneConfig.EnableCorrelation;
			chkEnableCorrelationForwarding.Checked = m_LaneConfig.EnableCorrelationForwarding;
			chkEnableCorrelationForwardingMaster.Checked = m_LaneConfig.EnableCorrelationForwardingMaster;

			// Forwarding is only available with correlation on, and the master option only with
			// forwarding on. Turning a level off clears the levels below it.
			if (chkEnableCorrelation.Checked)
			{
				chkEnableCorrelationForwarding.Enabled = true;
			}
			else
			{
				chkEnableCorrelationForwarding.Enabled = false;
				chkEnableCorrelationForwarding.Checked = false;				
			}
			
			// This reads the forwarding box after the step above may have cleared it. With
			// correlation off, both lower levels therefore end up unchecked and disabled.
			if (chkEnableCorrelationForwarding.Checked)
			{
				chkEnableCorrelationForwardingMaster.Enabled = true;
			}
			else
			{
				chkEnableCorrelationForwardingMaster.Enabled = false;
				chkEnableCorrelationForwardingMaster.Checked = false;				
			}

			if (m_LaneConfig.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.TwoChannelPartTracker)
			{
				rb2ChannelPT.Checked = true;
			}
			else
			{
				// Any tracker type other than 2-channel, including a gate leak detector, is shown
				// as 8-channel here.
				rb8ChannelPT.Checked = true;
			}
		}

		/// <summary>
		/// Writes the boxes back as they stand, so a level cleared by the enabling rules is cleared
		/// in the lane too.
		/// </summary>
		private void CloseCorrelationStep()
		{
			m_LaneConfig.EnableCorrelation = chkEnableCorrelation.Checked;
			m_LaneConfig.EnableCorrelationForwarding = chkEnableCorrelationForwarding.Checked;
			m_LaneConfig.EnableCorrelationForwardingMaster = chkEnableCorrelationForwardingMaster.Checked;
			// Only the two radio choices can be written back. The type leaving this step is always
			// 2- or 8-channel.
			m_LaneConfig.PartTrackerType = rb2ChannelPT.Checked ? 
				LaneConfigurationLib.LaneConfiguration.PartTracker_t.TwoChannelPartTracker : 
				LaneConfigurationLib.LaneConfiguration.PartTracker_t.EightChannelPartTracker;
		}

		/// <summary>
		/// Button i is labelled with the count i + 1, formatted by Misc.Text.Number.
		/// </summary>
		private void InitRejectersStep()
		{
			punchPanelNumberOfRejecters.NumberOfSelections = 4;
			punchPanelNumberOfRejecters.SetButtonText(0, Misc.Text.Number.Format(1));
			punchPanelNumberOfRejecters.SetButtonText(1, Misc.Text.Number.Format(2));
			punchPanelNumberOfRejecters.SetButtonText(2, Misc.Text.Number.Format(3));
			punchPanelNumberOfRejecters.SetButtonText(3, Misc.Text.Number.Format(4));
			// No SelectedIndex is set here. The lane's count is shown when the step opens.
			punchPanelNumberOfRejecters.SelectionChanged += Event_punchPanelNumberOfRejecters_SelectionChanged;
		}

		/// <summary>
		/// The enabled buttons depend on the tracker type chosen in earlier steps, so they are
		/// reset on every open.
		/// </summary>
		private void OpenRejectersStep()
		{
			// A 2-channel tracker allows only 1 or 2 rejectors, so buttons 3 and 4 are disabled.
			if (m_LaneConfig.PartTrackerType ==LaneConfigurationLib.LaneConfiguration.PartTracker_t.TwoChannelPartTracker)
			{
				punchPanelNumberOfRejecters.SetButtonEnabled(2, false);
				punchPanelNumberOfRejecters.SetButtonEnabled(3, false);
			}
			else
			{
				punchPanelNumberOfRejecters.SetButtonEnabled(2, true);
				punchPanelNumberOfRejecters.SetButtonEnabled(3, true);
			}
			// The button index is the count minus one. For example, 3 rejectors selects button 2.
			punchPanelNumberOfRejecters.SelectedIndex = m_LaneConfig.NumberOfRejecters  - 1;
		}

		/// <summary>
		/// The count is stored by the selection handler, so closing only notifies listeners.
		/// </summary>
		private void CloseRejectersStep()
		{
			if (UpdateTree != null)
			{
				UpdateTree(this, new EventArgs());
			}
		}

		private void Event_punchPanelNumberOfRejecters_SelectionChanged(object sender, EventArgs e)
		{
			// The count is 1-based: button 0 means 1 rejector, up to button 3 meaning 4.
			m_LaneConfig.NumberOfRejecters = punchPanelNumberOfRejecters.SelectedIndex + 1;
		}

		/// <summary>
		/// The finish step has no controls to fill or commit. Its Init, Open and Close methods are
		/// empty so that the routing can call every step the same way.
		/// </summary>
		private void InitFinishStep()
		{
		}
		
		private void OpenFinishStep()
		{
		}

		private void CloseFinishStep()
		{
		}

		/// <summary>
		/// Clearing correlation also clears and disables the master box directly, rather than
		/// relying on the forwarding box's own handler.
		/// </summary>
		private void Event_chkEnableCorrelation_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkEnableCorrelation.Checked)
				{
					chkEnableCorrelationForwarding.Enabled = true;
				}
				else
				{
					chkEnableCorrelationForwarding.Enabled = false;
					chkEnableCorrelationForwarding.Checked = false;
					chkEnableCorrelationForwardingMaster.Enabled = false;
					chkEnableCorrelationForwardingMaster.Checked = false;
				}
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Checking forwarding only enables the master box. It does not check it.
		/// </summary>
		private void Event_chkEnableCorrelationForwarding_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkEnableCorrelationForwarding.Checked)
				{
					chkEnableCorrelationForwardingMaster.Enabled = true;
				}
				else
				{
					chkEnableCorrelationForwardingMaster.Enabled = false;
					chkEnableCorrelationForwardingMaster.Checked = false;
				}
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle( exc ))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The master box needs no reaction of its own, because CloseCorrelationStep reads its
		/// value.
		/// </summary>
		private void Event_chkEnableCorrelationForwardingMaster_CheckedChanged(object sender, EventArgs e)
		{
		}

		bool IsPdnIoPresent()
		{
			// This is true if an unassigned PDN I/O device exists, or if this lane already has
			// one. An existing assignment therefore stays editable even when the pool has none
			// left. The result is read once, at construction.
			bool isPresent = false;
			// The whole unassigned pool is scanned, and one RabbitIO entry is enough to set the
			// flag.
			for (int i=0; i<DiscoveryConfiguration.NumberOfUnassignedDevices; i++)
			{
				DeviceDescription d = DiscoveryConfiguration.UnassignedDevices[i];
				if (d.DeviceType == DeviceTypes.RabbitIO)
				{
					isPresent = true;
				}
			}
			// A lane address that is not null counts as this lane already having a PDN I/O device.
			if (!DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PDNIO_MACAddress.IsNull())
			{
				isPresent = true;
			}

            return isPresent;
		}

		/// <summary>
		/// Applies the same rule as IsPdnIoPresent, but for StepperController devices and the
		/// lane's gateway address.
		/// </summary>
		bool IsGatewayPresent()
		{
			// This is true if an unassigned gateway exists, or if this lane already has one. The
			// result is read once, at construction.
			bool isPresent = false;
			for (int i=0; i<DiscoveryConfiguration.NumberOfUnassignedDevices; i++)
			{
				DeviceDescription d = DiscoveryConfiguration.UnassignedDevices[i];
				if (d.DeviceType == DeviceTypes.StepperController)
				{
					isPresent = true;
				}
			}
			if (!DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress.IsNull())
			{
				isPresent = true;
			}

            return isPresent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when disposing is true. The base call runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLaneWizard));
			this.panelFinish = new PopupDialogLib.PTransPanel();
			this.lblFinished = new PopupDialogLib.PTransLabel();
			this.helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
			this.panelRejecters = new PopupDialogLib.PTransPanel();
			this.punchPanelNumberOfRejecters = new PopupDialogLib.PTransPunchPanel();
			this.helpBoxRejecters1 = new PopupDialogLib.PTransHelpBox();
			this.panelCorrelation = new PopupDialogLib.PTransPanel();
			this.chkEnableCorrelationForwardingMaster = new PopupDialogLib.PTransCheckBoxV2();
			this.chkEnableCorrelationForwarding = new PopupDialogLib.PTransCheckBoxV2();
			this.rb8ChannelPT = new PopupDialogLib.PTransRadioButtonV2();
			this.rb2ChannelPT = new PopupDialogLib.PTransRadioButtonV2();
			this.chkEnableCorrelation = new PopupDialogLib.PTransCheckBoxV2();
			this.helpBoxSelectUseCorrelation = new PopupDialogLib.PTransHelpBox();
			this.panelLaneName = new PopupDialogLib.PTransPanel();
			this.keyboardControl1 = new PopupDialogLib.KeyboardControlV2();
			this.helpBoxLaneName1 = new PopupDialogLib.PTransHelpBox();
			this.textBoxLaneName = new System.Windows.Forms.TextBox();
			this.panelPartType = new PopupDialogLib.PTransPanel();
			this.listBoxPartType = new System.Windows.Forms.ListBox();
			this.partGraphic1 = new PopupDialogLib.PartGraphic();
			this.helpBoxPartType1 = new PopupDialogLib.PTransHelpBox();
			this.panelSelectPDNIO = new PopupDialogLib.PTransPanel();
			this.devicePDN8 = new PopupDialogLib.PTransDevice();
			this.devicePDN7 = new PopupDialogLib.PTransDevice();
			this.devicePDN6 = new PopupDialogLib.PTransDevice();
			this.devicePDN5 = new PopupDialogLib.PTransDevice();
			this.devicePDN4 = new PopupDialogLib.PTransDevice();
			this.devicePDN3 = new PopupDialogLib.PTransDevice();
			this.devicePDN2 = new PopupDialogLib.PTransDevice();
			this.devicePDN1 = new PopupDialogLib.PTransDevice();
			this.helpBoxSelectPDNIO = new PopupDialogLib.PTransHelpBox();
			this.panelSelectPartTracker = new PopupDialogLib.PTransPanel();
			this.devicePT8 = new PopupDialogLib.PTransDevice();
			this.devicePT7 = new PopupDialogLib.PTransDevice();
			this.devicePT6 = new PopupDialogLib.PTransDevice();
			this.devicePT5 = new PopupDialogLib.PTransDevice();
			this.devicePT4 = new PopupDialogLib.PTransDevice();
			this.devicePT3 = new PopupDialogLib.PTransDevice();
			this.devicePT2 = new PopupDialogLib.PTransDevice();
			this.devicePT1 = new PopupDialogLib.PTransDevice();
			this.helpBoxSelectPartTracker1 = new PopupDialogLib.PTransHelpBox();
			this.panelSelectGateway = new PopupDialogLib.PTransPanel();
			this.deviceGateway8 = new PopupDialogLib.PTransDevice();
			this.deviceGateway7 = new PopupDialogLib.PTransDevice();
			this.deviceGateway6 = new PopupDialogLib.PTransDevice();
			this.deviceGateway5 = new PopupDialogLib.PTransDevice();
			this.deviceGateway4 = new PopupDialogLib.PTransDevice();
			this.deviceGateway3 = new PopupDialogLib.PTransDevice();
			this.deviceGateway2 = new PopupDialogLib.PTransDevice();
			this.deviceGateway1 = new PopupDialogLib.PTransDevice();
			this.helpBoxSelectGateway = new PopupDialogLib.PTransHelpBox();
			this.panelSelectServoProfile = new PopupDialogLib.PTransPanel();
			this.punchPanelServoProfiles = new PopupDialogLib.PTransPunchPanel();
			this.helpBoxSelectServoProfile = new PopupDialogLib.PTransHelpBox();
			this.panelFinish.SuspendLayout();
			this.panelRejecters.SuspendLayout();
			this.panelCorrelation.SuspendLayout();
			this.panelLaneName.SuspendLayout();
			this.panelPartType.SuspendLayout();
			this.panelSelectPDNIO.SuspendLayout();
			this.panelSelectPartTracker.SuspendLayout();
			this.panelSelectGateway.SuspendLayout();
			this.panelSelectServoProfile.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFinish
			// 
			this.panelFinish.BackColor = System.Drawing.Color.White;
			this.panelFinish.Controls.Add(this.lblFinished);
			this.panelFinish.Controls.Add(this.helpBoxFinish1);
			this.panelFinish.Location = new System.Drawing.Point(229, 173);
			this.panelFinish.Name = "panelFinish";
			this.panelFinish.Size = new System.Drawing.Size(1043, 700);
			this.panelFinish.TabIndex = 6;
			// 
			// lblFinished
			// 
			this.lblFinished._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.lblFinished.AutoSize = true;
			this.lblFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinished.Location = new System.Drawing.Point(411, 314);
			this.lblFinished.Name = "lblFinished";
			this.lblFinished.Size = new System.Drawing.Size(236, 64);
			this.lblFinished.TabIndex = 31;
			this.lblFinished.Text = "`Finished";
			// 
			// helpBoxFinish1
			// 
			this.helpBoxFinish1.BackColor = System.Drawing.Color.White;
			this.helpBoxFinish1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxFinish1.Location = new System.Drawing.Point(11, 21);
			this.helpBoxFinish1.Name = "helpBoxFinish1";
			this.helpBoxFinish1.Size = new System.Drawing.Size(364, 94);
			this.helpBoxFinish1.TabIndex = 30;
			this.helpBoxFinish1.Text = "`Finish.";
			this.helpBoxFinish1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelRejecters
			// 
			this.panelRejecters.BackColor = System.Drawing.Color.White;
			this.panelRejecters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRejecters.BackgroundImage")));
			this.panelRejecters.Controls.Add(this.punchPanelNumberOfRejecters);
			this.panelRejecters.Controls.Add(this.helpBoxRejecters1);
			this.panelRejecters.Controls.Add(this.panelCorrelation);
			this.panelRejecters.Controls.Add(this.panelLaneName);
			this.panelRejecters.Location = new System.Drawing.Point(229, 173);
			this.panelRejecters.Name = "panelRejecters";
			this.panelRejecters.Size = new System.Drawing.Size(1043, 700);
			this.panelRejecters.TabIndex = 7;
			// 
			// punchPanelNumberOfRejecters
			// 
			this.punchPanelNumberOfRejecters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("punchPanelNumberOfRejecters.BackgroundImage")));
			this.punchPanelNumberOfRejecters.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.punchPanelNumberOfRejecters.LayoutVertical = true;
			this.punchPanelNumberOfRejecters.Location = new System.Drawing.Point(488, 21);
			this.punchPanelNumberOfRejecters.Name = "punchPanelNumberOfRejecters";
			this.punchPanelNumberOfRejecters.NumberOfSelections = 1;
			this.punchPanelNumberOfRejecters.SelectedIndex = 0;
			this.punchPanelNumberOfRejecters.Size = new System.Drawing.Size(245, 339);
			this.punchPanelNumberOfRejecters.TabIndex = 31;
			// 
			// helpBoxRejecters1
			// 
			this.helpBoxRejecters1.BackColor = System.Drawing.Color.White;
			this.helpBoxRejecters1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxRejecters1.Location = new System.Drawing.Point(34, 21);
			this.helpBoxRejecters1.Name = "helpBoxRejecters1";
			this.helpBoxRejecters1.Size = new System.Drawing.Size(378, 103);
			this.helpBoxRejecters1.TabIndex = 30;
			this.helpBoxRejecters1.Text = "helpBoxRejecters1";
			this.helpBoxRejecters1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelCorrelation
			// 
			this.panelCorrelation.BackColor = System.Drawing.Color.White;
			this.panelCorrelation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCorrelation.BackgroundImage")));
			this.panelCorrelation.Controls.Add(this.chkEnableCorrelationForwardingMaster);
			this.panelCorrelation.Controls.Add(this.chkEnableCorrelationForwarding);
			this.panelCorrelation.Controls.Add(this.rb8ChannelPT);
			this.panelCorrelation.Controls.Add(this.rb2ChannelPT);
			this.panelCorrelation.Controls.Add(this.chkEnableCorrelation);
			this.panelCorrelation.Controls.Add(this.helpBoxSelectUseCorrelation);
			this.panelCorrelation.Location = new System.Drawing.Point(147, 21);
			this.panelCorrelation.Name = "panelCorrelation";
			this.panelCorrelation.Size = new System.Drawing.Size(1043, 700);
			this.panelCorrelation.TabIndex = 60;
			// 
			// chkEnableCorrelationForwardingMaster
			// 
			this.chkEnableCorrelationForwardingMaster._AutoAdjustFontSize = false;
			this.chkEnableCorrelationForwardingMaster.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.chkEnableCorrelationForwardingMaster.Location = new System.Drawing.Point(25, 390);
			this.chkEnableCorrelationForwardingMaster.Name = "chkEnableCorrelationForwardingMaster";
			this.chkEnableCorrelationForwardingMaster.Size = new System.Drawing.Size(456, 43);
			this.chkEnableCorrelationForwardingMaster.TabIndex = 37;
			this.chkEnableCorrelationForwardingMaster.Text = "chkEnableCorrelationForwardingMaster";
			this.chkEnableCorrelationForwardingMaster.CheckedChanged += new System.EventHandler(this.Event_chkEnableCorrelationForwardingMaster_CheckedChanged);
			// 
			// chkEnableCorrelationForwarding
			// 
			this.chkEnableCorrelationForwarding._AutoAdjustFontSize = false;
			this.chkEnableCorrelationForwarding.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.chkEnableCorrelationForwarding.Location = new System.Drawing.Point(25, 334);
			this.chkEnableCorrelationForwarding.Name = "chkEnableCorrelationForwarding";
			this.chkEnableCorrelationForwarding.Size = new System.Drawing.Size(388, 43);
			this.chkEnableCorrelationForwarding.TabIndex = 36;
			this.chkEnableCorrelationForwarding.Text = "chkEnableCorrelationForwarding";
			this.chkEnableCorrelationForwarding.CheckedChanged += new System.EventHandler(this.Event_chkEnableCorrelationForwarding_CheckedChanged);
			// 
			// rb8ChannelPT
			// 
			this.rb8ChannelPT._AutoAdjustFontSize = false;
			this.rb8ChannelPT.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb8ChannelPT.Location = new System.Drawing.Point(328, 218);
			this.rb8ChannelPT.Name = "rb8ChannelPT";
			this.rb8ChannelPT.Size = new System.Drawing.Size(203, 43);
			this.rb8ChannelPT.TabIndex = 35;
			this.rb8ChannelPT.Text = "rb8ChannelPT";
			// 
			// rb2ChannelPT
			// 
			this.rb2ChannelPT._AutoAdjustFontSize = false;
			this.rb2ChannelPT.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb2ChannelPT.Location = new System.Drawing.Point(25, 218);
			this.rb2ChannelPT.Name = "rb2ChannelPT";
			this.rb2ChannelPT.Size = new System.Drawing.Size(203, 43);
			this.rb2ChannelPT.TabIndex = 34;
			this.rb2ChannelPT.Text = "rb2ChannelPT";
			// 
			// chkEnableCorrelation
			// 
			this.chkEnableCorrelation._AutoAdjustFontSize = false;
			this.chkEnableCorrelation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkEnableCorrelation.Location = new System.Drawing.Point(25, 277);
			this.chkEnableCorrelation.Name = "chkEnableCorrelation";
			this.chkEnableCorrelation.Size = new System.Drawing.Size(275, 43);
			this.chkEnableCorrelation.TabIndex = 31;
			this.chkEnableCorrelation.Text = "chkEnableCorrelation";
			this.chkEnableCorrelation.CheckedChanged += new System.EventHandler(this.Event_chkEnableCorrelation_CheckedChanged);
			// 
			// helpBoxSelectUseCorrelation
			// 
			this.helpBoxSelectUseCorrelation.BackColor = System.Drawing.Color.White;
			this.helpBoxSelectUseCorrelation.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxSelectUseCorrelation.Location = new System.Drawing.Point(13, 21);
			this.helpBoxSelectUseCorrelation.Name = "helpBoxSelectUseCorrelation";
			this.helpBoxSelectUseCorrelation.Size = new System.Drawing.Size(378, 94);
			this.helpBoxSelectUseCorrelation.TabIndex = 30;
			this.helpBoxSelectUseCorrelation.Text = "helpBox1";
			this.helpBoxSelectUseCorrelation.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelLaneName
			// 
			this.panelLaneName.BackColor = System.Drawing.Color.White;
			this.panelLaneName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLaneName.BackgroundImage")));
			this.panelLaneName.Controls.Add(this.keyboardControl1);
			this.panelLaneName.Controls.Add(this.helpBoxLaneName1);
			this.panelLaneName.Controls.Add(this.textBoxLaneName);
			this.panelLaneName.Controls.Add(this.panelPartType);
			this.panelLaneName.Location = new System.Drawing.Point(80, 80);
			this.panelLaneName.Name = "panelLaneName";
			this.panelLaneName.Size = new System.Drawing.Size(1043, 700);
			this.panelLaneName.TabIndex = 9;
			// 
			// keyboardControl1
			// 
			this.keyboardControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.ColorB;
			this.keyboardControl1._DisabledCharacters = "";
			this.keyboardControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyboardControl1.BackgroundImage")));
			this.keyboardControl1.Location = new System.Drawing.Point(0, 198);
			this.keyboardControl1.MaximumSize = new System.Drawing.Size(954, 402);
			this.keyboardControl1.MinimumSize = new System.Drawing.Size(954, 402);
			this.keyboardControl1.Name = "keyboardControl1";
			this.keyboardControl1.Size = new System.Drawing.Size(954, 402);
			this.keyboardControl1.TabIndex = 31;
			// 
			// helpBoxLaneName1
			// 
			this.helpBoxLaneName1.BackColor = System.Drawing.Color.White;
			this.helpBoxLaneName1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxLaneName1.Location = new System.Drawing.Point(11, 21);
			this.helpBoxLaneName1.Name = "helpBoxLaneName1";
			this.helpBoxLaneName1.Size = new System.Drawing.Size(364, 94);
			this.helpBoxLaneName1.TabIndex = 30;
			this.helpBoxLaneName1.Text = "helpBoxLaneName1";
			this.helpBoxLaneName1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// textBoxLaneName
			// 
			this.textBoxLaneName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxLaneName.Location = new System.Drawing.Point(151, 145);
			this.textBoxLaneName.Name = "textBoxLaneName";
			this.textBoxLaneName.Size = new System.Drawing.Size(728, 36);
			this.textBoxLaneName.TabIndex = 0;
			// 
			// panelPartType
			// 
			this.panelPartType.BackColor = System.Drawing.Color.White;
			this.panelPartType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPartType.BackgroundImage")));
			this.panelPartType.Controls.Add(this.listBoxPartType);
			this.panelPartType.Controls.Add(this.partGraphic1);
			this.panelPartType.Controls.Add(this.helpBoxPartType1);
			this.panelPartType.Location = new System.Drawing.Point(308, 72);
			this.panelPartType.Name = "panelPartType";
			this.panelPartType.Size = new System.Drawing.Size(1043, 700);
			this.panelPartType.TabIndex = 59;
			// 
			// listBoxPartType
			// 
			this.listBoxPartType.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBoxPartType.FormattingEnabled = true;
			this.listBoxPartType.ItemHeight = 28;
			this.listBoxPartType.Location = new System.Drawing.Point(444, 68);
			this.listBoxPartType.Name = "listBoxPartType";
			this.listBoxPartType.Size = new System.Drawing.Size(543, 480);
			this.listBoxPartType.TabIndex = 32;
			this.listBoxPartType.SelectedIndexChanged += new System.EventHandler(this.Event_listBoxPartType_SelectedIndexChanged);
			// 
			// partGraphic1
			// 
			this.partGraphic1._LockSelection = false;
			this.partGraphic1._PartType = ((short)(10));
			this.partGraphic1._SelectedGroup = -1;
			this.partGraphic1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("partGraphic1.BackgroundImage")));
			this.partGraphic1.Location = new System.Drawing.Point(21, 134);
			this.partGraphic1.Name = "partGraphic1";
			this.partGraphic1.Size = new System.Drawing.Size(400, 385);
			this.partGraphic1.TabIndex = 31;
			// 
			// helpBoxPartType1
			// 
			this.helpBoxPartType1.BackColor = System.Drawing.Color.White;
			this.helpBoxPartType1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxPartType1.Location = new System.Drawing.Point(13, 21);
			this.helpBoxPartType1.Name = "helpBoxPartType1";
			this.helpBoxPartType1.Size = new System.Drawing.Size(378, 63);
			this.helpBoxPartType1.TabIndex = 30;
			this.helpBoxPartType1.Text = "helpBoxPartType1";
			this.helpBoxPartType1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelSelectPDNIO
			// 
			this.panelSelectPDNIO.BackColor = System.Drawing.Color.White;
			this.panelSelectPDNIO.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelectPDNIO.BackgroundImage")));
			this.panelSelectPDNIO.Controls.Add(this.devicePDN8);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN7);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN6);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN5);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN4);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN3);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN2);
			this.panelSelectPDNIO.Controls.Add(this.devicePDN1);
			this.panelSelectPDNIO.Controls.Add(this.helpBoxSelectPDNIO);
			this.panelSelectPDNIO.Location = new System.Drawing.Point(286, 131);
			this.panelSelectPDNIO.Name = "panelSelectPDNIO";
			this.panelSelectPDNIO.Size = new System.Drawing.Size(1043, 700);
			this.panelSelectPDNIO.TabIndex = 9;
			// 
			// devicePDN8
			// 
			this.devicePDN8.Address = "";
			this.devicePDN8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN8.BackgroundImage")));
			this.devicePDN8.DeviceName = null;
			this.devicePDN8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN8.IsPressed = false;
			this.devicePDN8.Location = new System.Drawing.Point(447, 628);
			this.devicePDN8.Name = "devicePDN8";
			this.devicePDN8.Size = new System.Drawing.Size(250, 70);
			this.devicePDN8.TabIndex = 66;
			this.devicePDN8.Tag = "7";
			this.devicePDN8.Text = "\r\n";
			this.devicePDN8.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN7
			// 
			this.devicePDN7.Address = "";
			this.devicePDN7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN7.BackgroundImage")));
			this.devicePDN7.DeviceName = null;
			this.devicePDN7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN7.IsPressed = false;
			this.devicePDN7.Location = new System.Drawing.Point(447, 540);
			this.devicePDN7.Name = "devicePDN7";
			this.devicePDN7.Size = new System.Drawing.Size(250, 70);
			this.devicePDN7.TabIndex = 65;
			this.devicePDN7.Tag = "6";
			this.devicePDN7.Text = "\r\n";
			this.devicePDN7.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN6
			// 
			this.devicePDN6.Address = "";
			this.devicePDN6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN6.BackgroundImage")));
			this.devicePDN6.DeviceName = null;
			this.devicePDN6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN6.IsPressed = false;
			this.devicePDN6.Location = new System.Drawing.Point(447, 452);
			this.devicePDN6.Name = "devicePDN6";
			this.devicePDN6.Size = new System.Drawing.Size(250, 70);
			this.devicePDN6.TabIndex = 64;
			this.devicePDN6.Tag = "5";
			this.devicePDN6.Text = "\r\n";
			this.devicePDN6.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN5
			// 
			this.devicePDN5.Address = "";
			this.devicePDN5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN5.BackgroundImage")));
			this.devicePDN5.DeviceName = null;
			this.devicePDN5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN5.IsPressed = false;
			this.devicePDN5.Location = new System.Drawing.Point(447, 364);
			this.devicePDN5.Name = "devicePDN5";
			this.devicePDN5.Size = new System.Drawing.Size(250, 70);
			this.devicePDN5.TabIndex = 63;
			this.devicePDN5.Tag = "4";
			this.devicePDN5.Text = "\r\n";
			this.devicePDN5.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN4
			// 
			this.devicePDN4.Address = "";
			this.devicePDN4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN4.BackgroundImage")));
			this.devicePDN4.DeviceName = null;
			this.devicePDN4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN4.IsPressed = false;
			this.devicePDN4.Location = new System.Drawing.Point(447, 276);
			this.devicePDN4.Name = "devicePDN4";
			this.devicePDN4.Size = new System.Drawing.Size(250, 70);
			this.devicePDN4.TabIndex = 62;
			this.devicePDN4.Tag = "3";
			this.devicePDN4.Text = "\r\n";
			this.devicePDN4.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN3
			// 
			this.devicePDN3.Address = "";
			this.devicePDN3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN3.BackgroundImage")));
			this.devicePDN3.DeviceName = null;
			this.devicePDN3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN3.IsPressed = false;
			this.devicePDN3.Location = new System.Drawing.Point(447, 188);
			this.devicePDN3.Name = "devicePDN3";
			this.devicePDN3.Size = new System.Drawing.Size(250, 70);
			this.devicePDN3.TabIndex = 61;
			this.devicePDN3.Tag = "2";
			this.devicePDN3.Text = "\r\n";
			this.devicePDN3.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN2
			// 
			this.devicePDN2.Address = "";
			this.devicePDN2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN2.BackgroundImage")));
			this.devicePDN2.DeviceName = null;
			this.devicePDN2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN2.IsPressed = false;
			this.devicePDN2.Location = new System.Drawing.Point(447, 100);
			this.devicePDN2.Name = "devicePDN2";
			this.devicePDN2.Size = new System.Drawing.Size(250, 70);
			this.devicePDN2.TabIndex = 60;
			this.devicePDN2.Tag = "1";
			this.devicePDN2.Text = "\r\n";
			this.devicePDN2.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// devicePDN1
			// 
			this.devicePDN1.Address = "";
			this.devicePDN1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePDN1.BackgroundImage")));
			this.devicePDN1.DeviceName = null;
			this.devicePDN1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.RabbitIO;
			this.devicePDN1.IsPressed = false;
			this.devicePDN1.Location = new System.Drawing.Point(447, 12);
			this.devicePDN1.Name = "devicePDN1";
			this.devicePDN1.Size = new System.Drawing.Size(250, 70);
			this.devicePDN1.TabIndex = 59;
			this.devicePDN1.Tag = "0";
			this.devicePDN1.Text = "\r\n";
			this.devicePDN1.ButtonPressed += new System.EventHandler(this.Event_PDNIOButtonPressed);
			// 
			// helpBoxSelectPDNIO
			// 
			this.helpBoxSelectPDNIO.BackColor = System.Drawing.Color.White;
			this.helpBoxSelectPDNIO.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxSelectPDNIO.Location = new System.Drawing.Point(17, 31);
			this.helpBoxSelectPDNIO.Name = "helpBoxSelectPDNIO";
			this.helpBoxSelectPDNIO.Size = new System.Drawing.Size(378, 100);
			this.helpBoxSelectPDNIO.TabIndex = 29;
			this.helpBoxSelectPDNIO.Text = "helpBoxSelectPDNIO";
			this.helpBoxSelectPDNIO.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelSelectPartTracker
			// 
			this.panelSelectPartTracker.BackColor = System.Drawing.Color.White;
			this.panelSelectPartTracker.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelectPartTracker.BackgroundImage")));
			this.panelSelectPartTracker.Controls.Add(this.devicePT8);
			this.panelSelectPartTracker.Controls.Add(this.devicePT7);
			this.panelSelectPartTracker.Controls.Add(this.devicePT6);
			this.panelSelectPartTracker.Controls.Add(this.devicePT5);
			this.panelSelectPartTracker.Controls.Add(this.devicePT4);
			this.panelSelectPartTracker.Controls.Add(this.devicePT3);
			this.panelSelectPartTracker.Controls.Add(this.devicePT2);
			this.panelSelectPartTracker.Controls.Add(this.devicePT1);
			this.panelSelectPartTracker.Controls.Add(this.helpBoxSelectPartTracker1);
			this.panelSelectPartTracker.Location = new System.Drawing.Point(355, 119);
			this.panelSelectPartTracker.Name = "panelSelectPartTracker";
			this.panelSelectPartTracker.Size = new System.Drawing.Size(1043, 700);
			this.panelSelectPartTracker.TabIndex = 8;
			// 
			// devicePT8
			// 
			this.devicePT8.Address = "";
			this.devicePT8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT8.BackgroundImage")));
			this.devicePT8.DeviceName = null;
			this.devicePT8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT8.IsPressed = false;
			this.devicePT8.Location = new System.Drawing.Point(447, 628);
			this.devicePT8.Name = "devicePT8";
			this.devicePT8.Size = new System.Drawing.Size(250, 70);
			this.devicePT8.TabIndex = 66;
			this.devicePT8.Text = "\r\n";
			this.devicePT8.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT8.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT7
			// 
			this.devicePT7.Address = "";
			this.devicePT7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT7.BackgroundImage")));
			this.devicePT7.DeviceName = null;
			this.devicePT7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT7.IsPressed = false;
			this.devicePT7.Location = new System.Drawing.Point(447, 540);
			this.devicePT7.Name = "devicePT7";
			this.devicePT7.Size = new System.Drawing.Size(250, 70);
			this.devicePT7.TabIndex = 65;
			this.devicePT7.Text = "\r\n";
			this.devicePT7.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT7.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT6
			// 
			this.devicePT6.Address = "";
			this.devicePT6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT6.BackgroundImage")));
			this.devicePT6.DeviceName = null;
			this.devicePT6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT6.IsPressed = false;
			this.devicePT6.Location = new System.Drawing.Point(447, 452);
			this.devicePT6.Name = "devicePT6";
			this.devicePT6.Size = new System.Drawing.Size(250, 70);
			this.devicePT6.TabIndex = 64;
			this.devicePT6.Text = "\r\n";
			this.devicePT6.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT6.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT5
			// 
			this.devicePT5.Address = "";
			this.devicePT5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT5.BackgroundImage")));
			this.devicePT5.DeviceName = null;
			this.devicePT5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT5.IsPressed = false;
			this.devicePT5.Location = new System.Drawing.Point(447, 364);
			this.devicePT5.Name = "devicePT5";
			this.devicePT5.Size = new System.Drawing.Size(250, 70);
			this.devicePT5.TabIndex = 63;
			this.devicePT5.Text = "\r\n";
			this.devicePT5.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT5.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT4
			// 
			this.devicePT4.Address = "";
			this.devicePT4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT4.BackgroundImage")));
			this.devicePT4.DeviceName = null;
			this.devicePT4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT4.IsPressed = false;
			this.devicePT4.Location = new System.Drawing.Point(447, 276);
			this.devicePT4.Name = "devicePT4";
			this.devicePT4.Size = new System.Drawing.Size(250, 70);
			this.devicePT4.TabIndex = 62;
			this.devicePT4.Text = "\r\n";
			this.devicePT4.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT4.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT3
			// 
			this.devicePT3.Address = "";
			this.devicePT3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT3.BackgroundImage")));
			this.devicePT3.DeviceName = null;
			this.devicePT3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT3.IsPressed = false;
			this.devicePT3.Location = new System.Drawing.Point(447, 188);
			this.devicePT3.Name = "devicePT3";
			this.devicePT3.Size = new System.Drawing.Size(250, 70);
			this.devicePT3.TabIndex = 61;
			this.devicePT3.Text = "\r\n";
			this.devicePT3.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT3.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT2
			// 
			this.devicePT2.Address = "";
			this.devicePT2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT2.BackgroundImage")));
			this.devicePT2.DeviceName = null;
			this.devicePT2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT2.IsPressed = false;
			this.devicePT2.Location = new System.Drawing.Point(447, 100);
			this.devicePT2.Name = "devicePT2";
			this.devicePT2.Size = new System.Drawing.Size(250, 70);
			this.devicePT2.TabIndex = 60;
			this.devicePT2.Text = "\r\n";
			this.devicePT2.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT2.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// devicePT1
			// 
			this.devicePT1.Address = "";
			this.devicePT1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicePT1.BackgroundImage")));
			this.devicePT1.DeviceName = null;
			this.devicePT1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
			this.devicePT1.IsPressed = false;
			this.devicePT1.Location = new System.Drawing.Point(447, 12);
			this.devicePT1.Name = "devicePT1";
			this.devicePT1.Size = new System.Drawing.Size(250, 70);
			this.devicePT1.TabIndex = 59;
			this.devicePT1.Text = "\r\n";
			this.devicePT1.DoubleClick += new System.EventHandler(this.Event_devicePTN_DoubleClick);
			this.devicePT1.ButtonPressed += new System.EventHandler(this.Event_devicePTN_ButtonPressed);
			// 
			// helpBoxSelectPartTracker1
			// 
			this.helpBoxSelectPartTracker1.BackColor = System.Drawing.Color.White;
			this.helpBoxSelectPartTracker1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxSelectPartTracker1.Location = new System.Drawing.Point(17, 31);
			this.helpBoxSelectPartTracker1.Name = "helpBoxSelectPartTracker1";
			this.helpBoxSelectPartTracker1.Size = new System.Drawing.Size(378, 100);
			this.helpBoxSelectPartTracker1.TabIndex = 29;
			this.helpBoxSelectPartTracker1.Text = "helpBoxSelectPartTracker1";
			this.helpBoxSelectPartTracker1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelSelectGateway
			// 
			this.panelSelectGateway.BackColor = System.Drawing.Color.White;
			this.panelSelectGateway.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelectGateway.BackgroundImage")));
			this.panelSelectGateway.Controls.Add(this.deviceGateway8);
			this.panelSelectGateway.Controls.Add(this.deviceGateway7);
			this.panelSelectGateway.Controls.Add(this.deviceGateway6);
			this.panelSelectGateway.Controls.Add(this.deviceGateway5);
			this.panelSelectGateway.Controls.Add(this.deviceGateway4);
			this.panelSelectGateway.Controls.Add(this.deviceGateway3);
			this.panelSelectGateway.Controls.Add(this.deviceGateway2);
			this.panelSelectGateway.Controls.Add(this.deviceGateway1);
			this.panelSelectGateway.Controls.Add(this.helpBoxSelectGateway);
			this.panelSelectGateway.Location = new System.Drawing.Point(352, 108);
			this.panelSelectGateway.Name = "panelSelectGateway";
			this.panelSelectGateway.Size = new System.Drawing.Size(1043, 700);
			this.panelSelectGateway.TabIndex = 67;
			// 
			// deviceGateway8
			// 
			this.deviceGateway8.Address = "";
			this.deviceGateway8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway8.BackgroundImage")));
			this.deviceGateway8.DeviceName = null;
			this.deviceGateway8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway8.IsPressed = false;
			this.deviceGateway8.Location = new System.Drawing.Point(447, 628);
			this.deviceGateway8.Name = "deviceGateway8";
			this.deviceGateway8.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway8.TabIndex = 66;
			this.deviceGateway8.Tag = "7";
			this.deviceGateway8.Text = "\r\n";
			this.deviceGateway8.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway8.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway7
			// 
			this.deviceGateway7.Address = "";
			this.deviceGateway7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway7.BackgroundImage")));
			this.deviceGateway7.DeviceName = null;
			this.deviceGateway7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway7.IsPressed = false;
			this.deviceGateway7.Location = new System.Drawing.Point(447, 540);
			this.deviceGateway7.Name = "deviceGateway7";
			this.deviceGateway7.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway7.TabIndex = 65;
			this.deviceGateway7.Tag = "6";
			this.deviceGateway7.Text = "\r\n";
			this.deviceGateway7.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway7.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway6
			// 
			this.deviceGateway6.Address = "";
			this.deviceGateway6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway6.BackgroundImage")));
			this.deviceGateway6.DeviceName = null;
			this.deviceGateway6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway6.IsPressed = false;
			this.deviceGateway6.Location = new System.Drawing.Point(447, 452);
			this.deviceGateway6.Name = "deviceGateway6";
			this.deviceGateway6.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway6.TabIndex = 64;
			this.deviceGateway6.Tag = "5";
			this.deviceGateway6.Text = "\r\n";
			this.deviceGateway6.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway6.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway5
			// 
			this.deviceGateway5.Address = "";
			this.deviceGateway5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway5.BackgroundImage")));
			this.deviceGateway5.DeviceName = null;
			this.deviceGateway5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway5.IsPressed = false;
			this.deviceGateway5.Location = new System.Drawing.Point(447, 364);
			this.deviceGateway5.Name = "deviceGateway5";
			this.deviceGateway5.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway5.TabIndex = 63;
			this.deviceGateway5.Tag = "4";
			this.deviceGateway5.Text = "\r\n";
			this.deviceGateway5.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway5.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway4
			// 
			this.deviceGateway4.Address = "";
			this.deviceGateway4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway4.BackgroundImage")));
			this.deviceGateway4.DeviceName = null;
			this.deviceGateway4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway4.IsPressed = false;
			this.deviceGateway4.Location = new System.Drawing.Point(447, 276);
			this.deviceGateway4.Name = "deviceGateway4";
			this.deviceGateway4.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway4.TabIndex = 62;
			this.deviceGateway4.Tag = "3";
			this.deviceGateway4.Text = "\r\n";
			this.deviceGateway4.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway4.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway3
			// 
			this.deviceGateway3.Address = "";
			this.deviceGateway3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway3.BackgroundImage")));
			this.deviceGateway3.DeviceName = null;
			this.deviceGateway3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway3.IsPressed = false;
			this.deviceGateway3.Location = new System.Drawing.Point(447, 188);
			this.deviceGateway3.Name = "deviceGateway3";
			this.deviceGateway3.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway3.TabIndex = 61;
			this.deviceGateway3.Tag = "2";
			this.deviceGateway3.Text = "\r\n";
			this.deviceGateway3.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway3.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway2
			// 
			this.deviceGateway2.Address = "";
			this.deviceGateway2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway2.BackgroundImage")));
			this.deviceGateway2.DeviceName = null;
			this.deviceGateway2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway2.IsPressed = false;
			this.deviceGateway2.Location = new System.Drawing.Point(447, 100);
			this.deviceGateway2.Name = "deviceGateway2";
			this.deviceGateway2.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway2.TabIndex = 60;
			this.deviceGateway2.Tag = "1";
			this.deviceGateway2.Text = "\r\n";
			this.deviceGateway2.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway2.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// deviceGateway1
			// 
			this.deviceGateway1.Address = "";
			this.deviceGateway1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceGateway1.BackgroundImage")));
			this.deviceGateway1.DeviceName = null;
			this.deviceGateway1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
			this.deviceGateway1.IsPressed = false;
			this.deviceGateway1.Location = new System.Drawing.Point(447, 12);
			this.deviceGateway1.Name = "deviceGateway1";
			this.deviceGateway1.Size = new System.Drawing.Size(250, 70);
			this.deviceGateway1.TabIndex = 59;
			this.deviceGateway1.Tag = "0";
			this.deviceGateway1.Text = "\r\n";
			this.deviceGateway1.DoubleClick += new System.EventHandler(this.Event_deviceGatewayN_DoubleClick);
			this.deviceGateway1.ButtonPressed += new System.EventHandler(this.Event_GatewayButtonPressed);
			// 
			// helpBoxSelectGateway
			// 
			this.helpBoxSelectGateway.BackColor = System.Drawing.Color.White;
			this.helpBoxSelectGateway.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxSelectGateway.Location = new System.Drawing.Point(17, 31);
			this.helpBoxSelectGateway.Name = "helpBoxSelectGateway";
			this.helpBoxSelectGateway.Size = new System.Drawing.Size(378, 100);
			this.helpBoxSelectGateway.TabIndex = 29;
			this.helpBoxSelectGateway.Text = "`Select the device to use as this lane\'s gateway.";
			this.helpBoxSelectGateway.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panelSelectServoProfile
			// 
			this.panelSelectServoProfile.BackColor = System.Drawing.Color.White;
			this.panelSelectServoProfile.Controls.Add(this.punchPanelServoProfiles);
			this.panelSelectServoProfile.Controls.Add(this.helpBoxSelectServoProfile);
			this.panelSelectServoProfile.Location = new System.Drawing.Point(229, 173);
			this.panelSelectServoProfile.Name = "panelSelectServoProfile";
			this.panelSelectServoProfile.Size = new System.Drawing.Size(1043, 700);
			this.panelSelectServoProfile.TabIndex = 7;
			// 
			// punchPanelServoProfiles
			// 
			this.punchPanelServoProfiles.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.punchPanelServoProfiles.LayoutVertical = true;
			this.punchPanelServoProfiles.Location = new System.Drawing.Point(488, 21);
			this.punchPanelServoProfiles.Name = "punchPanelServoProfiles";
			this.punchPanelServoProfiles.NumberOfSelections = 1;
			this.punchPanelServoProfiles.SelectedIndex = 0;
			this.punchPanelServoProfiles.Size = new System.Drawing.Size(490, 339);
			this.punchPanelServoProfiles.TabIndex = 31;
			// 
			// helpBoxSelectServoProfile
			// 
			this.helpBoxSelectServoProfile.BackColor = System.Drawing.Color.White;
			this.helpBoxSelectServoProfile.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpBoxSelectServoProfile.Location = new System.Drawing.Point(11, 21);
			this.helpBoxSelectServoProfile.Name = "helpBoxSelectServoProfile";
			this.helpBoxSelectServoProfile.Size = new System.Drawing.Size(364, 94);
			this.helpBoxSelectServoProfile.TabIndex = 30;
			this.helpBoxSelectServoProfile.Text = "`Select the items under servo control in this lane.";
			this.helpBoxSelectServoProfile.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// FormLaneWizard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1843, 1047);
			this.Controls.Add(this.panelSelectPartTracker);
			this.Controls.Add(this.panelSelectGateway);
			this.Controls.Add(this.panelFinish);
			this.Controls.Add(this.panelSelectPDNIO);
			this.Controls.Add(this.panelRejecters);
			this.Controls.Add(this.panelSelectServoProfile);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "FormLaneWizard";
			this.Text = "`FormLaneWizard";
			this.Controls.SetChildIndex(this.panelRejecters, 0);
			this.Controls.SetChildIndex(this.transButtonOK, 0);
			this.Controls.SetChildIndex(this.transButtonCancel, 0);
			this.Controls.SetChildIndex(this.panelSelectPDNIO, 0);
			this.Controls.SetChildIndex(this.panelFinish, 0);
			this.Controls.SetChildIndex(this.panelSelectGateway, 0);
			this.Controls.SetChildIndex(this.panelSelectPartTracker, 0);
			this.Controls.SetChildIndex(this.panelSelectServoProfile, 0);
			this.panelFinish.ResumeLayout(false);
			this.panelFinish.PerformLayout();
			this.panelRejecters.ResumeLayout(false);
			this.panelCorrelation.ResumeLayout(false);
			this.panelCorrelation.PerformLayout();
			this.panelLaneName.ResumeLayout(false);
			this.panelLaneName.PerformLayout();
			this.panelPartType.ResumeLayout(false);
			this.panelSelectPDNIO.ResumeLayout(false);
			this.panelSelectPartTracker.ResumeLayout(false);
			this.panelSelectGateway.ResumeLayout(false);
			this.panelSelectServoProfile.ResumeLayout(false);
			this.panelSelectServoProfile.PerformLayout();
			this.ResumeLayout(false);

		}
			#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Controls built in InitializeComponent. When PDN I/O or gateway devices are absent, their
		/// panels are hidden in the constructor instead of being added as steps.
		/// </summary>
		private PopupDialogLib.PTransPanel panelFinish;
		private PopupDialogLib.PTransLabel lblFinished;
		private PopupDialogLib.PTransHelpBox helpBoxFinish1;
		private PopupDialogLib.PTransPanel panelRejecters;
		private PopupDialogLib.PTransPunchPanel punchPanelNumberOfRejecters;
		private PopupDialogLib.PTransHelpBox helpBoxRejecters1;
		/// <summary>
		/// devicePT1 to devicePT8 go into m_devicesPT in that order, so devicePT1 is slot 0 and
		/// devicePT8 is slot 7.
		/// </summary>
		private PopupDialogLib.PTransPanel panelSelectPartTracker;
		private PopupDialogLib.PTransDevice devicePT8;
		private PopupDialogLib.PTransDevice devicePT7;
		private PopupDialogLib.PTransDevice devicePT6;
		private PopupDialogLib.PTransDevice devicePT5;
		private PopupDialogLib.PTransDevice devicePT4;
		private PopupDialogLib.PTransDevice devicePT3;
		private PopupDialogLib.PTransDevice devicePT2;
		private PopupDialogLib.PTransDevice devicePT1;
		private PopupDialogLib.PTransHelpBox helpBoxSelectPartTracker1;
		private PopupDialogLib.PTransPanel panelLaneName;
		private PopupDialogLib.KeyboardControlV2 keyboardControl1;
		private PopupDialogLib.PTransHelpBox helpBoxLaneName1;
		private System.Windows.Forms.TextBox textBoxLaneName;
		private PopupDialogLib.PTransPanel panelPartType;
		private PopupDialogLib.PartGraphic partGraphic1;
		private PopupDialogLib.PTransHelpBox helpBoxPartType1;
		private PopupDialogLib.PTransPanel panelCorrelation;
		private PopupDialogLib.PTransCheckBoxV2 chkEnableCorrelation;
		private PopupDialogLib.PTransHelpBox helpBoxSelectUseCorrelation;
		private System.Windows.Forms.ListBox listBoxPartType;
		private PopupDialogLib.PTransRadioButtonV2 rb8ChannelPT;
		private PopupDialogLib.PTransRadioButtonV2 rb2ChannelPT;
		/// <summary>
		/// devicePDN1 to devicePDN8 fill m_devicesPDNIO in order, matching their designer tags 0 to
		/// 7 before those tags become ints.
		/// </summary>
		private PopupDialogLib.PTransPanel panelSelectPDNIO;
		private PopupDialogLib.PTransDevice devicePDN8;
		private PopupDialogLib.PTransDevice devicePDN7;
		private PopupDialogLib.PTransDevice devicePDN6;
		private PopupDialogLib.PTransDevice devicePDN5;
		private PopupDialogLib.PTransDevice devicePDN4;
		private PopupDialogLib.PTransDevice devicePDN3;
		private PopupDialogLib.PTransDevice devicePDN2;
		private PopupDialogLib.PTransDevice devicePDN1;
		private PopupDialogLib.PTransHelpBox helpBoxSelectPDNIO;
		private PopupDialogLib.PTransCheckBoxV2 chkEnableCorrelationForwarding;
		private PopupDialogLib.PTransCheckBoxV2 chkEnableCorrelationForwardingMaster;
		/// <summary>
		/// deviceGateway1 to deviceGateway8 fill m_devicesGateway in the same order, so
		/// deviceGateway1 is slot 0.
		/// </summary>
		private PopupDialogLib.PTransPanel panelSelectGateway;
		private PopupDialogLib.PTransDevice deviceGateway8;
		private PopupDialogLib.PTransDevice deviceGateway7;
		private PopupDialogLib.PTransDevice deviceGateway6;
		private PopupDialogLib.PTransDevice deviceGateway5;
		private PopupDialogLib.PTransDevice deviceGateway4;
		private PopupDialogLib.PTransDevice deviceGateway3;
		private PopupDialogLib.PTransDevice deviceGateway2;
		private PopupDialogLib.PTransDevice deviceGateway1;
		private PopupDialogLib.PTransHelpBox helpBoxSelectGateway;
		private PopupDialogLib.PTransPanel panelSelectServoProfile;
		private PopupDialogLib.PTransPunchPanel punchPanelServoProfiles;
		private PopupDialogLib.PTransHelpBox helpBoxSelectServoProfile;
	}
}
