/*
 * Manages the Auto-Learn Configuration menu item for the lane window. It wires the item's click to
 * open a modal configuration form, sets its localized caption, and enables or shows it according
 * to user permission and lane configuration. Initialize must run first, because the caption,
 * permission and visibility updates all write to the stored menu item reference.
 */
using System;
using System.Windows.Forms;

using PermissionsLib;

using Selmerix.Localization;
using LaneConfigurationLib;

using Misc.Exceptions;
using Misc.Enumerations;


namespace Lane_GUI
{
    internal class Lane_GUI_AutoLearn
    {

    private readonly StrDict m_text = new StrDict();

    #region singleton

    static Lane_GUI_AutoLearn s_instance;

    private Lane_GUI_AutoLearn()
    {

    }

    /// <summary>
    /// Creates the shared instance on the first call, and later calls return the same object.
    /// </summary>
    internal static Lane_GUI_AutoLearn Instance()
    {
        if (s_instance == null)
        {
            s_instance = new Lane_GUI_AutoLearn();
        }

        return s_instance;
    }

    #endregion singleton

    private ToolStripMenuItem m_tsmiAutoLearnConfiguration;

    public bool AutoLearnConfigurationHasItemsToShow()
    {
        // True when the lane configuration reports an extended IO board, or when the testing
        // switch that simulates one is on.
        return LaneConfiguration.Instance().PartTracker_HasExtendedIOBoard
               ||
               Environment.SeriesV.Testing.SimulateExtendedIOBoard.On;
    }

    public bool IsAutoLearnMenuItemVisible()
    {
        LaneConfiguration laneConfig = LaneConfiguration.Instance();

        // Both conditions are needed, so Auto-Learn being enabled still leaves the item hidden
        // when there is no extended IO board, real or simulated.
        return laneConfig.AutoLearnEnabled && AutoLearnConfigurationHasItemsToShow();
    }

    public void Initialize(ToolStripMenuItem tsmiAutoLearnConfiguration)
    {
        // Must run before ReSetText, UpdatePermissions and UpdateVisibilities, because each of
        // them dereferences this stored item.
        m_tsmiAutoLearnConfiguration = tsmiAutoLearnConfiguration;
        tsmiAutoLearnConfiguration.Click += new EventHandler(this.Event_tsmiAutoLearnConfiguration_Click);

        SetText();
    }

    public void Event_tsmiAutoLearnConfiguration_Click(object sender, EventArgs e)
    {
        try
        {
            LaunchAutoLearnConfiguration();
        }
        catch (Exception eX)
        {
            // Exceptions go to the default handler, and the original exception is rethrown only
            // when the handler returns true.
            if (DefaultExceptionHandler.Handle(eX)) throw;
        }
    }

    void SetText()
    {
        // Registers the key with its default text so that GetText can resolve the caption that
        // ReSetText applies.
        m_text.Add("@Auto-Learn Configuration", Str.Auto_minus_Learn_Configuration.Dflt);

        ReSetText();
    }

    public void ReSetText()
    {
        m_tsmiAutoLearnConfiguration.Text = GetText("@Auto-Learn Configuration");
    }

    private string GetText(string sKeyFormat, params ArgBase[] args)
    {
        return m_text.GetText(sKeyFormat, args);
    }


    public void UpdatePermissions()
    {
        m_tsmiAutoLearnConfiguration.Enabled = Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, Permission.Auto_Learn_Configuration_Canbe_changed);
    }

    public void UpdateVisibilities()
    {
        LaneConfiguration laneConfig = LaneConfiguration.Instance();

        m_tsmiAutoLearnConfiguration.Visible = IsAutoLearnMenuItemVisible();
    }

    public void LaunchAutoLearnConfiguration()
    {
        using (FormAutoLearnConfiguration formAutoLearn = new FormAutoLearnConfiguration())
        {
            Program.FormLane.ShowModalForm(formAutoLearn);
        }
    }
    }

}
