/*
 * Runs a three-step support wizard (configure, gather information, export) on a base wizard form.
 * It maps the WizardStep enum to the base's integer step indices through the order of
 * _StepsAvailable. The constructor registers one panel per step from ucSupportWizardPanels, starts
 * on Configure, and subscribes to the panel host's events. Packing-state events gate the Export
 * step and the close buttons, and they lock the step before Pack while a pack runs. The first
 * completed pack advances to Export automatically. The language button reapplies every caption
 * after new settings are accepted.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Selmerix.Localization;

using IntellispecResources;
using PopupDialogLib;

using Misc.Intellispec;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Computer;
using PopupDialogLib.PCommonControls;

namespace SupportPackaging {
  public partial class FormSupportWizard {
    /// <summary>
    /// A step's wizard index is its position in _StepsAvailable, not its enum value.
    /// </summary>
    internal enum WizardStep {
      Configure,
      Pack,
      Export,
    }

    /// <summary>
    /// Captions keyed by "@" strings, filled by SetText and read through GetText.
    /// </summary>
    private readonly StrDict m_text = new StrDict();
    
    /// <summary>
    /// The order steps are added sets their indices: Configure 0, Pack 1, Export 2, matching the
    /// SetStepName calls in ReSetText.
    /// </summary>
    private readonly List<WizardStep> _StepsAvailable = new List<WizardStep>(); 

    private List<PTransPanel> panels = new List<PTransPanel>();

    /// <summary>
    /// Converts between the base's integer CurrentStep and the enum. The getter yields null for an
    /// out-of-range index. The setter ignores null or unlisted steps, leaving CurrentStep
    /// unchanged.
    /// </summary>
    private WizardStep? _CurrentStep {
      get { return IndexToStep(CurrentStep); }
      set {
        int ndx = value != null ? StepToIndex((WizardStep) value) : -1;
        if (ndx >= 0) {
          CurrentStep = StepToIndex((WizardStep)value);
        }
      }
    }

    private int StepToIndex(WizardStep step) { return _StepsAvailable.IndexOf(step); }

    /// <summary>
    /// With three steps, an index of -1 or 3 gives null.
    /// </summary>
    private WizardStep? IndexToStep(int ndx) {
      if (ndx < 0 || ndx >= _StepsAvailable.Count) {
        return null;
      }
      return _StepsAvailable[ndx];
    }

    private bool HasStep(WizardStep step) { return _StepsAvailable.Contains(step); }
    private bool _HasKeyboard { get; set; }

    /// <summary>
    /// A step not in _StepsAvailable is silently ignored.
    /// </summary>
    private void EnableStep(WizardStep step, bool enable) {
      var ndx = StepToIndex(step);
      if (ndx < 0) {
        return;
      }
      if (enable) {
        EnableStep(ndx);
      }
      else {
        DisableStep(ndx);
      }
    }

    public FormSupportWizard() : this(false) { }

    /// <summary>
    /// InitializeComponent must run before SetText, because ReSetText already touches btnWorld and
    /// ucSupportWizardPanels.
    /// </summary>
    internal FormSupportWizard(bool isStandalone) : base(_DisplayMode: DisplayMode.STANDARD, _PanelMode: PanelMode.MULTIPLE, _NavigationMode: NavigationMode.CUSTOM) {
      SetFunctionalAreaVisibility(false);
      InitializeComponent();
      SetText();
      ReSetDisplayParameters();

      ucSupportWizardPanels.HidePanelLabels = true;
      btnWorld.Visible = isStandalone;

      // Maps each panel to the caption passed to AddStep.
      var panelNames = new Dictionary<PTransPanel, string>();

      // Configure
      var panelConfigure = ucSupportWizardPanels.GetPanel(SupportWizardStep.Configure);
      panelNames.Add(panelConfigure, GetText("@Configure"));
      _StepsAvailable.Add(WizardStep.Configure);

      // Pack
      var panelPack = ucSupportWizardPanels.GetPanel(SupportWizardStep.Pack);
      panelNames.Add(panelPack, GetText("@Gather Information"));
      _StepsAvailable.Add(WizardStep.Pack);

      // Export
      var panelExport = ucSupportWizardPanels.GetPanel(SupportWizardStep.Export);
      panelNames.Add(panelExport, GetText("@Export"));
      _StepsAvailable.Add(WizardStep.Export);

      // Panels are listed in the same order as _StepsAvailable, so each step's list position lines
      // up with its panel's AddStep order.
      panels.AddRange(new[] { panelConfigure, panelPack, panelExport });
      foreach (var panel in panels) {
        panel.Dock = DockStyle.None;
        panel.Anchor = AnchorStyles.None;
        AddStep(panel, panelNames[panel]);
      }

      // enable the steps we have
      foreach (var step in _StepsAvailable) {
        EnableStep(step, true);
      }
      // Export stays disabled until packing completes or fails (see Event_PackingStateChanged).
      EnableStep(WizardStep.Export, false);

      _EchoCurrentStepInNavigationBar = false;

      // Goes through the property, so Configure is translated to index 0.
      _CurrentStep = WizardStep.Configure;

      ucSupportWizardPanels.PackingStateChanged += Event_PackingStateChanged;
      ucSupportWizardPanels.CopiedOnce += Event_CopiedOnce;
      ucSupportWizardPanels.ConfigurationValidChanged += Event_ConfigurationValidChanged;
      // Applies the initial close-button state before any packing or copying has happened.
      SetCloseButtonsEnable();

      // Print-screen capture and screen placement apply only to a standalone wizard.
      if (isStandalone) {
        m_printScreenRequestListener.PrintScreenRequest += Event_PrintScreenRequest;
        LayoutHelper.PlaceOnScreen(this, Width, Height);
      }

      new MoveHandle(GetWizardName(), Color.Red);
    }

    private readonly Computer.PrintScreenRequestListener m_printScreenRequestListener = new Computer.PrintScreenRequestListener();
    private void Event_PrintScreenRequest(object sender, EventArgs e) {
      PopupDialogLib.ScreenCapture.CaptureScreen(this);
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      DoLayout();
    }

    /// <summary>
    /// Sizes each panel to its parent's inner width, and to its height minus fixed 100 px bands top
    /// and bottom, clamped to at least 1 and to MinimumSize. For example, a parent 700 high with no
    /// margins or padding gives 700-200 = 500, placed at y = 100.
    /// </summary>
    private void DoLayout() {
      foreach (var panel in panels) {
        if (panel == null) { continue; }

        panel.SuspendLayout();
        int width = panel.Parent.Width - panel.Margin.Left - panel.Margin.Right - panel.Parent.Padding.Left - panel.Parent.Padding.Right;
        // minimum width applies to all panels
        if (width < 1) { width = 1; }
        if (width < panel.MinimumSize.Width) { width = panel.MinimumSize.Width; }

        int topMargin = 100;
        int bottomMargin = 100;

        int height = panel.Parent.Height - panel.Margin.Top - panel.Margin.Bottom - panel.Parent.Padding.Top - panel.Parent.Padding.Bottom - topMargin - bottomMargin;
        if (height < 1) { height = 1; }
        if (height < panel.MinimumSize.Height) { height = panel.MinimumSize.Height; }
        panel.Size = new Size(width, height);

        panel.Location = new Point(panel.Parent.Padding.Left + panel.Margin.Left, topMargin);
        panel.ResumeLayout();
      }

      ucSupportWizardPanels.DoLayout();

      // Puts the language button 10 px left of OK, level with it.
      btnWorld.Left = transButtonOK.Left - btnWorld.Width - 10;
      btnWorld.Top = transButtonOK.Top;
      btnWorld.BringToFront();
    }

    /// <summary>
    /// The Next button follows configuration validity only while the Configure step is shown.
    /// </summary>
    private void Event_ConfigurationValidChanged(object sender, EventArgs e) {
      if (_CurrentStep == WizardStep.Configure) {
        EnableNext(ucSupportWizardPanels._ConfigurationValid);
      }
    }

    private void Event_CopiedOnce() {
      m_copiedOnce = true;
      SetCloseButtonsEnable();
    }

    private bool m_packedOnce;
    private bool m_copiedOnce;
    private PackingState m_packingState;
    /// <summary>
    /// Closing is allowed whenever packing is not running; the second flag reports whether the
    /// package was copied at least once.
    /// </summary>
    private void SetCloseButtonsEnable() {
      AllowClose(m_packingState != PackingState.Started, m_copiedOnce);
    }

    /// <summary>
    /// Export is enabled once packing has completed or failed. This happens before the auto-advance
    /// below, so OnNext can reach it. While on Pack, the previous step is disabled during packing
    /// and re-enabled otherwise. Only the first completion auto-advances; m_packedOnce stops
    /// repeats until OnNext clears it.
    /// </summary>
    private void Event_PackingStateChanged(PackingState newState) {
      m_packingState = newState;
      EnableStep(WizardStep.Export, newState == PackingState.Completed || newState == PackingState.Failed);
      if (_CurrentStep == WizardStep.Pack) {
        var index = StepToIndex(_CurrentStep.Value);
        if (newState == PackingState.Started) {
          DisableStep(index-1);
        }
        else {
          EnableStep(index - 1);
        }
      }
      if (newState == PackingState.Completed && ! m_packedOnce) {
        m_packedOnce = true;
        if (_CurrentStep == WizardStep.Pack) {
          OnNext();
        }
      }
      SetCloseButtonsEnable();
      this.Refresh();
    }

    /// <summary>
    /// Rebuilds the caption table from the Str resources, then pushes it to the UI.
    /// </summary>
    private void SetText() {
      m_text.Clear();
      m_text.Add("@Configure", Str.Configure.Dflt);
      m_text.Add("@Export", Str.Export.File);
      m_text.Add("@Gather Information", Str.Gather_Information.Dflt);
      m_text.Add("@Support Packaging", Str.Support_Packaging.Dflt);
      m_text.Add("@Language Settings", Str.Language_Settings.Dflt);
      ReSetText();
    }

    /// <summary>
    /// Bounds is saved and restored, so a caption change that alters the form's bounds does not
    /// move or resize it.
    /// </summary>
    private void ReSetText() {
      Rectangle oldRect = Bounds;
      SetStepName(0, GetText("@Configure"));
      SetStepName(1, GetText("@Gather Information"));
      SetStepName(2, GetText("@Export"));
      SetWizardName2(GetText("@Support Packaging"));
      // The language button's caption, in two lines of its width (its art is a blank placeholder).
      btnWorld.Font = new Font(Font.FontFamily, 9.75F, FontStyle.Bold);
      btnWorld.Text = GetText("@Language Settings");
      BaseReSetText();
      ucSupportWizardPanels.ReSetText();
      if (Bounds != oldRect) {
        Bounds = oldRect;
      }
    }

    /// <summary>
    /// Resolves a "@" key, plus optional arguments, through m_text.
    /// </summary>
    private string GetText(string sKeyFormat, params ArgBase[] args) { return m_text.GetText(sKeyFormat, args); }

    /// <summary>
    /// Tells the panel host the new step (null if the index is out of range) and refreshes Next
    /// when on Configure.
    /// </summary>
    private void OnStepChanged() {
      ucSupportWizardPanels.Notify_StepChanged(_CurrentStep);
      if (_CurrentStep == WizardStep.Configure) {
        EnableNext(ucSupportWizardPanels._ConfigurationValid);
      }
    }

    #region Overrides
    /// <summary>
    /// If the optional set changed since the last pack, the previous pack is forgotten. For
    /// example: a pack completes, the user goes back, changes the set and presses Next, so the flag
    /// resets and StartPack runs again.
    /// </summary>
    protected override void OnNext() {
      base.OnNext();
      Refresh();
      if (ucSupportWizardPanels.OptionalSetHasChanged) {
        m_packedOnce = false;
        ucSupportWizardPanels.OptionalSetHasChanged = false;
      }
      if (_CurrentStep == WizardStep.Pack && ! m_packedOnce) {
        ucSupportWizardPanels.StartPack();
      }
      OnStepChanged();
    }

    protected override void OnBack() {
      base.OnBack();
      OnStepChanged();
    }

    /// <summary>
    /// Jumping straight to Pack also starts a pack if none has completed yet.
    /// </summary>
    protected override void OnStepSelected(int iStep) {
      base.OnStepSelected(iStep);
      if (_CurrentStep == WizardStep.Pack && !m_packedOnce) {
        ucSupportWizardPanels.StartPack();
      }
      OnStepChanged();
    }

    /// <summary>
    /// PrepareShutDown runs before the base OK handling and Close; OnCancel follows the same order.
    /// </summary>
    protected override void OnOK(object sender, EventArgs e) {

      Program.PrepareShutDown();
      base.OnOK(sender, e);
      Close();
    }

    protected override void OnCancel(object sender, EventArgs e) {
      Program.PrepareShutDown();
      base.OnCancel(sender, e);
      Close();
    }
    #endregion

    // language button
    private void Event_btnWorld_Click(object sender, EventArgs e) {
      // Opens the language settings dialog on the current settings; only OK stores the result and
      // reapplies captions. Errors go to DefaultExceptionHandler and are rethrown when it returns
      // true.
      try {
        var langSetOrigTransient = CurrentLanguageSettings._LanguageSettings;
        using (var frm = new FormLanguageSettings(langSetOrigTransient, null, false, false)) {
          var dr = frm.ShowDialog(this);
          switch (dr) {
            case DialogResult.OK:
              CurrentLanguageSettings._LanguageSettings = frm._Settings;
              ReSetText();
              break;
          }
        }
      }
      catch (Exception ex) {
        if (DefaultExceptionHandler.Handle(ex)) { throw; }
      }
    }

    /// <summary>
    /// Each message is passed on to Computer.NotifyOnFormWndProc after base processing.
    /// </summary>
    protected override void WndProc(ref Message m) {
      base.WndProc(ref m);
      Computer.NotifyOnFormWndProc(this, m);
    }



  }
}
