/*
 * Lets the user set up and toggle simulated inspection-failure forcing, which is sent as a
 * ForcedInspectionFailureSettings object through RemoteCommands. The constructor builds the
 * controls, creates one checkbox for each RTCategoryTypeAttribute found on InspectionNodeType
 * values, and then fills the controls from a last-settings file. Closing the form writes the same
 * keys back to that file. The Force Now button alternates between sending the slider values with
 * the checked categories and sending a disabled settings object. The checkbox array and the tags
 * on its checkboxes are shared by loading, saving and starting, so they must exist before
 * LoadSettings runs.
 */
using Misc.Intellispec;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Misc.Exceptions;
using PopupDialogLib;
using Misc.File;
using System.IO;
using Misc.GUI;
using RemoteClassLib;

namespace Lane_GUI {
	public partial class FormRTSimulateInspectionFailure : PShadowForm {

        #region Utility Classes
        /// <summary>
        /// Stored in each inspection checkbox's Tag. LoadSettings, SaveSettings and StartForcing
        /// cast Tag back to this type to get the node type, used as a settings key, and the RT
        /// category number, which is sent to the remote side.
        /// </summary>
        private class InspectionTag {
            public readonly InspectionNodeType NodeType;
            public readonly int RTCategoryType;
            public InspectionTag(InspectionNodeType nodeType, int rtCategoryType) {
                NodeType = nodeType;
                RTCategoryType = rtCategoryType;
            }
        }

        /// <summary>
        /// Passed to ExtendTableRows to create the controls for added cells. Only checkbox
        /// templates are handled; any other template type throws IllegalDefaultCase.
        /// </summary>
        private class Factory : ITemplateControlFactory {
            public System.Windows.Forms.Control NewControl(
                int row, int column, System.Windows.Forms.Control ctrlTemplate) {
                if (ctrlTemplate is PTransCheckBoxV2)
                    return new PTransCheckBoxV2();
                throw new IllegalDefaultCase("Unhandled control type: {0}", ctrlTemplate.GetType().Name);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Holds one checkbox per collected attribute, in enum order. It is assigned once in the
        /// constructor and read by load, save and start.
        /// </summary>
        readonly PTransCheckBoxV2[] m_chksInspectionType;

        public FormRTSimulateInspectionFailure() {
			InitializeComponent();

            SetText();
            // Must run before LoadSettings, which reads the Tag of every checkbox in this array.
            m_chksInspectionType = InitializeInspections();

            LoadSettings();

            // make title label draggable
            new MoveHandle(lblTitle, Color.Red);
        }

        private PTransCheckBoxV2[] InitializeInspections() {
            TableLayoutTemplate tableLayout_inspections = new TableLayoutTemplate();

            var nodes = new List<InspectionNodeType>();
            var rtCategoryTypes = new List<int>();

            // A value with no RTCategoryTypeAttribute gets no checkbox. Each matching attribute
            // adds its own entry, so nodes and rtCategoryTypes stay index-aligned.
            foreach (InspectionNodeType nodeType in Enum.GetValues(typeof(InspectionNodeType))) {
                var attributes = Misc.Attributes.AttributeHandling.EnumItemAttributes.getCustomAttributes(nodeType);
                foreach (var attribute in attributes) {
                    var rtCategoryType = attribute as RTCategoryTypeAttribute;
                    if (rtCategoryType != null) {
                        nodes.Add(nodeType);
                        rtCategoryTypes.Add(rtCategoryType.RT_ICT_value);
                    }
                }
            }

            // The designer row already holds chkInspectionNodeType0, so only nodes.Count - 1 rows
            // are added. For example, 5 node types add 4 rows, and the returned grid is indexed
            // from row 0 to row 4 in column 0.
            var trigPowers = tableLayout_inspections.ExtendTableRows((System.Windows.Forms.TableLayoutPanel)tlInspections, nodes.Count - 1, 0, new Factory());
            var checkBoxes = new PTransCheckBoxV2[nodes.Count];
            for (int iEntry = 0; iEntry < nodes.Count; iEntry++) {
                var chkInspection = (PTransCheckBoxV2)trigPowers[iEntry, 0];
                checkBoxes[iEntry] = chkInspection;

                var tag = new InspectionTag(nodes[iEntry], rtCategoryTypes[iEntry]);
                chkInspection.Tag = tag;
                chkInspection.Text = Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(nodes[iEntry]);
            }
            return checkBoxes;
        }

        /// <summary>
        /// Defaults are put into the dictionary first, and ReadValuesOrDefault replaces those found
        /// in the file. The key strings must match SaveSettings exactly. Every node type defaults
        /// to checked except AccumulatorSector and TriggerSector. Exceptions go to
        /// DefaultExceptionHandler and are rethrown only when it returns true; otherwise controls
        /// not yet assigned keep their designer values.
        /// </summary>
        private void LoadSettings() {
            try {
                string strFolder = GUIElementsLib.ProjectFileLocations.BuildLastSettingPath();
                string strFileName = System.IO.Path.Combine(strFolder, "ForceInspection.last-settings");

                var dict = new Dictionary<string, object>();

                dict.Add("Start Delay [parts]", 100);
                dict.Add("Dwell Count", 100);
                dict.Add("Dwell [parts]", 10);
                dict.Add("Delay [parts]", 50);
                dict.Add("Frequency [parts]", 1);
                dict.Add("Tracing Enabled", false);

                for (int i=0; i<m_chksInspectionType.Length; i++) {
                    var tag = (InspectionTag)m_chksInspectionType[i].Tag;
                    bool isChecked = tag.NodeType!=InspectionNodeType.AccumulatorSector
                                  && tag.NodeType!=InspectionNodeType.TriggerSector;
			        dict.Add(tag.NodeType.ToString(),isChecked);
		        }
		
		        Misc.File.Settings.ReadValuesOrDefault(strFileName,dict);
		
		        // The defaults above are boxed ints, which is why these unbox with (int); the
		        // start-delay default of 100 here replaces the designer value of 200.
		        sliderStartDelayParts.Value = (int) dict["Start Delay [parts]"];
		        sliderDwellCount.Value = (int) dict["Dwell Count"];
		        sliderDwellParts.Value = (int) dict["Dwell [parts]"];
		        sliderDelayParts.Value = (int) dict["Delay [parts]"];
		        sliderFrequencyParts.Value = (int) dict["Frequency [parts]"];
		        chkEnableTracing.Checked = (bool)dict["Tracing Enabled"];
		        for (int i=0; i<m_chksInspectionType.Length; i++) {
		            var tag = (InspectionTag)m_chksInspectionType[i].Tag;
			        m_chksInspectionType[i].Checked = (bool) dict[tag.NodeType.ToString()];
		        }
            } catch (Exception e) {
	            if (DefaultExceptionHandler.Handle(e))
		            throw;
            }
        }

        /// <summary>
        /// Runs on every close, whether the dialog was accepted or cancelled. It has no try/catch,
        /// so a write failure propagates out of OnFormClosing2.
        /// </summary>
        private void SaveSettings() {
            string strFolder = GUIElementsLib.ProjectFileLocations.BuildLastSettingPath();
            string strFileName = System.IO.Path.Combine(strFolder, "ForceInspection.last-settings");

            var dict = new Dictionary<string,object>();

            dict.Add("Start Delay [parts]",sliderStartDelayParts.Value);
            dict.Add("Dwell Count",sliderDwellCount.Value);
            dict.Add("Dwell [parts]",sliderDwellParts.Value);
            dict.Add("Delay [parts]",sliderDelayParts.Value);
            dict.Add("Frequency [parts]",sliderFrequencyParts.Value);
            dict.Add("Tracing Enabled",chkEnableTracing.Checked);

            for (int i=0; i<m_chksInspectionType.Length; i++) {
                var tag = (InspectionTag)m_chksInspectionType[i].Tag;
		        dict.Add(tag.NodeType.ToString(), m_chksInspectionType[i].Checked);
	        }
	
	        Misc.File.Settings.WriteValues(strFileName, dict);
        }
        #endregion

        #region Layout
	    protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// The size comes from tlInspections, which has grown after rows were added. With the
        /// designer sizes (Bottom 153, Right 1075, button strip 88 tall), height is 153 + 88 + 30 =
        /// 271 and width is 1075 + 50 = 1125.
        /// </summary>
        private void DoLayout() {
            int width = this.Width;
            int height = this.Height;

            height = (tlInspections.Bottom + ucControlButtons.Height) + 30;
            width = tlInspections.Right + 50;

            // center on screen
            LayoutHelper.PlaceOnScreen(this, width, height);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        private void SetText() {
            ReSetText();
        }
        /// <summary>
        /// Event_btnForceNow_Click compares btnForceNow.Text with the literal "Force Now" to decide
        /// which action to take. The strings set here must stay identical to the ones used there.
        /// </summary>
        private void ReSetText() {
            lblTitle.Text = this.Text = "Force Inspection Failure";
            lblDelayParts.Text = "Delay [Parts]";
            lblDwellCount.Text = "Dwells";
            lblDwellParts.Text = "Dwell [Parts]";
            lblFrequencyParts.Text = "Frequency [Parts]";
            lblStartDelayParts.Text = "Start Delay [Parts]";
            btnForceNow.Text = "Force Now";
            btnForceNow.SetLayoutTexts("Force Now","Stop Forcing");
            chkEnableTracing.Text = "Enable Tracing";
        }
        #endregion

		#region Events
	    /// <summary>
	    /// Settings are saved before the base closing logic runs.
	    /// </summary>
	    protected override void OnFormClosing2(FormClosingEventArgs e) {
		    SaveSettings();
		    base.OnFormClosing2(e);
	    }

        protected virtual void OnCancel() {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        protected virtual void OnOK() {
            this.DialogResult = DialogResult.OK;
            Close();        
        }

        /// <summary>
        /// Only ButtonDefault (cancel) and ButtonAccept (OK) are handled. Every other button throws
        /// IllegalDefaultCase, which is then passed to DefaultExceptionHandler.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e) {
            try {
                switch (e.ButtonClicked) {
                    case ControlButton.ButtonDefault:
                        OnCancel();
                        break;
                    case ControlButton.ButtonAccept:
                        OnOK();
                        break;
                    case ControlButton.Button1:
                    case ControlButton.Button3:
                    case ControlButton.Button4:
                    case ControlButton.Button5:
                    case ControlButton.Button6:
                    default:
	                    throw new IllegalDefaultCase(e.ButtonClicked);
                }
            } catch(Exception ex) {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion

	    /// <summary>
	    /// Slider values are unboxed from decimal to int; the sliders use zero decimals, so nothing
	    /// is lost.
	    /// </summary>
	    private void StartForcing() {
		    // obtain defaults
		    var settings = new RemoteClassLib.RemoteCommands.ForcedInspectionFailureSettings();
		    settings.Enabled = 1;
		    settings.TracingEnabled = chkEnableTracing.Checked?1:0;
		    settings.ForceFirstDelay_parts = (int)sliderStartDelayParts.Value;
		    settings.ForceTimes_starts = (int)sliderDwellCount.Value;
		    settings.ForceDwell_parts = (int)sliderDwellParts.Value;
		    settings.ForceDelay_parts = (int)sliderDelayParts.Value;
		    settings.ForceFrequency_parts = (int)sliderFrequencyParts.Value;
		    bool createdNew;
		    var securityObj = new System.Security.AccessControl.EventWaitHandleSecurity();
		    var result = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset,
			    null, out createdNew, securityObj);

		    // All 16 slots are cleared to -1 first. Checked categories are then packed from slot 0
		    // in checkbox order. For example, if checkboxes 0, 2 and 3 are checked, slots 0–2
		    // receive their categories and slots 3–15 stay -1.
		    for (int i = 0; i < 16; i++) {
			    settings.SetInspectionType(i, -1);
		    }

		    int iSlot = 0;
		    for (int iEntry = 0; iEntry < m_chksInspectionType.Length; iEntry++) {
			    if (!m_chksInspectionType[iEntry].Checked)
				    continue;
			    var tag = (InspectionTag)m_chksInspectionType[iEntry].Tag;
			    settings.SetInspectionType(iSlot++, tag.RTCategoryType);
		    }
		    
		    RemoteCommands.Instance().ConfigureSimulatedInspectionFailureForcing(settings);
	    }

	    /// <summary>
	    /// Sends a new settings object with only Enabled set to 0.
	    /// </summary>
	    private void StopForcing() {
		    var settings = new RemoteClassLib.RemoteCommands.ForcedInspectionFailureSettings();
		    settings.Enabled = 0;
            RemoteCommands.Instance().ConfigureSimulatedInspectionFailureForcing(settings);
	    }

	    /// <summary>
	    /// The button's text is the only toggle state kept. It changes only after the remote call
	    /// returns, so if StartForcing throws, the button still reads "Force Now".
	    /// </summary>
	    private void Event_btnForceNow_Click(object sender, EventArgs e) {
            try {
                if (btnForceNow.Text == "Force Now") {
				    StartForcing();
					btnForceNow.Text = "Stop Forcing";
                } else {
					StopForcing();
					btnForceNow.Text = "Force Now";
                }
		    } catch (Exception ex) {
			    if (DefaultExceptionHandler.Handle(ex))
				    throw;
		    }
	    }
    }
}
