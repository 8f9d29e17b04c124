/*
 * Shows a window that lists the snapshots a ContextDiscovery finds, optionally limited to one
 * lane, and renders the selected snapshot's reports into a read-only text box. Selecting a list
 * entry drives ShowReport. The buttons act on the same selection through SelectedSnapshot, which
 * maps the list index into the parallel m_snapshots list. Save As hands the work to a Downloader
 * running on its own thread, and the thread's exit callback is marshalled back to the UI thread to
 * re-enable the buttons and report the outcome. Deleting removes the snapshot folder and rebuilds
 * the list. Every event handler passes exceptions to DefaultExceptionHandler and rethrows only
 * when Handle returns true.
 */
namespace SnapshotSampling
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Misc.Exceptions;
    using PopupDialogLib;
    using Selmerix.Localization;

    /// <summary>
    /// The snapshot sampling reports: lists the snapshots found under the data export's
    /// SnapshotSampling folder (of one lane, or of all with lane -1), shows the report of the
    /// chosen one (lane, sensors and groups of each part program), and does what the permissions
    /// allow with it: save the report and its images to a folder (Save As), open its folder,
    /// delete it.
    /// </summary>
    public class FormGenerateSnapshotReport : PShadowForm
    {
        private readonly int m_laneID;
        private readonly bool m_isStandalone;
        private readonly bool m_isSupport;
        private readonly SnapshotPermissions m_permissions;
        private readonly ContextDiscovery m_discovery = new ContextDiscovery();
        /// <summary>
        /// Kept parallel to lstSnapshots.Items: entry i of both describes the same snapshot, so
        /// both are cleared and filled together in FindSnapshots.
        /// </summary>
        private readonly List<SnapshotLocation> m_snapshots = new List<SnapshotLocation>();
        /// <summary>
        /// The download in progress or the last one finished. It is replaced only when its thread
        /// is no longer active, and it is disposed in Cleanup.
        /// </summary>
        private Downloader m_downloader;

        private PTransLabelV2 lblTitle;
        private ListBox lstSnapshots;
        private TextBox txtReport;
        private PTransLabelV2 lblStatus;
        private PTransTextButtonV2 btnSaveAs;
        private PTransTextButtonV2 btnOpenFolder;
        private PTransTextButtonV2 btnDelete;
        private PTransTextButtonV2 btnClose;

        /// <summary>
        /// False when the form failed while it was built; the program then does not show it.
        /// </summary>
        public bool _StartupOK { get; private set; }

        /// <summary>
        /// InitializeComponent must run before FindSnapshots, because FindSnapshots writes to the
        /// list box, the buttons and the status label. The permission flags must already be stored,
        /// because button visibility is derived from them during layout.
        /// </summary>
        public FormGenerateSnapshotReport(int laneID, bool isStandalone, bool isSupport, SnapshotPermissions permissions)
        {
            m_laneID = laneID;
            m_isStandalone = isStandalone;
            m_isSupport = isSupport;
            m_permissions = permissions;
            try
            {
                InitializeComponent();
                FindSnapshots();
                _StartupOK = true;
            }
            catch (Exception exc)
            {
                // When Handle returns false, the exception is swallowed and _StartupOK stays
                // false.
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// All buttons share the font, the 190 by 47 size and the bottom row at y 520. With x at
        /// 12, 208, 404 and 600 they sit 196 pixels apart, leaving a 6-pixel gap between
        /// neighbours.
        /// </summary>
        private static PTransTextButtonV2 NewButton(string name, string text, int x, EventHandler click)
        {
            var button = new PTransTextButtonV2();
            button.Name = name;
            button._UnpressedText = Msg.F(text).ToTranslatedString();
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Font = new Font("Arial Unicode MS", 14F, FontStyle.Bold, GraphicsUnit.Point);
            button.Location = new Point(x, 520);
            button.Size = new Size(190, 47);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Lays the form out by hand. The list is on the left, the report box fills the right, the
        /// status label sits under the report, and the buttons run along the bottom. Save As, Open
        /// Folder and Delete are shown only when their permission bit is set in m_permissions.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblTitle = new PTransLabelV2();
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Size = new Size(776, 32);
            this.lblTitle.Text = Msg.F("`Snapshot Sampling").ToTranslatedString();

            this.lstSnapshots = new ListBox();
            this.lstSnapshots.Name = "lstSnapshots";
            this.lstSnapshots.Font = new Font("Arial Unicode MS", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lstSnapshots.Location = new Point(12, 48);
            this.lstSnapshots.Size = new Size(250, 460);
            this.lstSnapshots.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstSnapshots.SelectedIndexChanged += new EventHandler(this.Event_lstSnapshots_SelectedIndexChanged);

            this.txtReport = new TextBox();
            this.txtReport.Name = "txtReport";
            this.txtReport.Font = new Font(FontFamily.GenericMonospace, 10F);
            this.txtReport.Location = new Point(272, 48);
            this.txtReport.Size = new Size(516, 406);
            this.txtReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtReport.Multiline = true;
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = ScrollBars.Both;
            this.txtReport.WordWrap = false;

            this.lblStatus = new PTransLabelV2();
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Font = new Font("Arial Unicode MS", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblStatus.Location = new Point(272, 460);
            this.lblStatus.Size = new Size(516, 52);
            this.lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.btnSaveAs = NewButton("btnSaveAs", "`Save As", 12, new EventHandler(this.Event_btnSaveAs_Click));
            this.btnOpenFolder = NewButton("btnOpenFolder", "`Open Folder", 208, new EventHandler(this.Event_btnOpenFolder_Click));
            this.btnDelete = NewButton("btnDelete", "`Delete", 404, new EventHandler(this.Event_btnDelete_Click));
            this.btnClose = NewButton("btnClose", "`Close", 600, new EventHandler(this.Event_btnClose_Click));
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSaveAs.Visible = (m_permissions & SnapshotPermissions.Download) != 0;
            this.btnOpenFolder.Visible = (m_permissions & SnapshotPermissions.OpenFolder) != 0;
            this.btnDelete.Visible = (m_permissions & SnapshotPermissions.DeleteSnapshot) != 0;

            this.ClientSize = new Size(800, 580);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lstSnapshots);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.Name = "FormGenerateSnapshotReport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Msg.F("`Snapshot Sampling").ToTranslatedString();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lists the snapshots of the lane (all lanes with a lane ID below 1), newest first.
        /// </summary>
        private void FindSnapshots()
        {
            // Discovery is rerun on every call, so after a delete the list reflects what is on
            // disk.
            m_discovery.FindSystemSnapshots();
            m_snapshots.Clear();
            lstSnapshots.Items.Clear();
            // Walks the discovered snapshots from the highest index down to 0. With m_laneID 3,
            // only lane 3 snapshots are kept; with 0 or -1, all of them are kept.
            for (int i = m_discovery.SnapshotCount - 1; i >= 0; i--)
            {
                SnapshotLocation snapshot = m_discovery.GetSnapshot(i);
                if (m_laneID > 0 && snapshot.SnapshotID.LaneID != m_laneID) continue;
                m_snapshots.Add(snapshot);
                string item = snapshot.SnapshotID.ToString();
                Name laneName = m_discovery.GetLaneName(snapshot.SnapshotID);
                // The lane name is appended after a space only when the discovery returns one.
                if (laneName != null) item += " " + (string)laneName;
                lstSnapshots.Items.Add(item);
            }

            bool anyFound = m_snapshots.Count > 0;
            btnSaveAs.Enabled = anyFound;
            btnOpenFolder.Enabled = anyFound;
            btnDelete.Enabled = anyFound;
            if (anyFound)
            {
                // Setting the index raises SelectedIndexChanged, which shows the first snapshot's
                // report. When nothing is found, the report and status are set directly instead.
                lstSnapshots.SelectedIndex = 0;
            }
            else
            {
                txtReport.Text = "";
                lblStatus.Text = Msg.F("`No Snapshots Found").ToTranslatedString();
            }
        }

        private SnapshotLocation SelectedSnapshot
        {
            get
            {
                int ndx = lstSnapshots.SelectedIndex;
                // Returns null when nothing is selected (index -1) or when the index lies past the
                // list. Every button handler checks for null before acting.
                return (ndx >= 0 && ndx < m_snapshots.Count) ? m_snapshots[ndx] : null;
            }
        }

        /// <summary>
        /// Reads the snapshot and writes the report of each of its part programs.
        /// </summary>
        private void ShowReport(SnapshotLocation snapshot)
        {
            var locations = new SnapshotFileLocations();
            locations.SetSource(snapshot);
            var reader = new SnapshotSamplingResultsReader(locations);
            reader.Read();
            // The contexts gathered by the reader are stored in the locations object, which is
            // later passed to GetImageCount.
            reader.ReduceAll();
            locations.SetAllContextsInSnapshot(reader.GetContexts());

            using (var stream = new MemoryStream())
            {
                // Disposing the writer at the end of this block flushes its buffered text into the
                // stream before ToArray reads it; ToArray still works once the MemoryStream is
                // closed. UTF8Encoding(false) writes no byte order mark.
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    var target = new ReportGenerator.Target();
                    target.SetWriter(writer);
                    target.Language = LanguageTarget2.Display;
                    foreach (ReportGenerator generator in reader.GetReportGenerators())
                    {
                        generator.CreateReport(target);
                        // A blank line separates the reports of consecutive part programs.
                        target.WriteLine();
                    }
                }
                // Line ends are first reduced to LF and then all widened to CRLF, so mixed endings
                // come out uniform in the multiline TextBox. Without the first Replace, an
                // existing CRLF would become CR CR LF.
                txtReport.Text = Encoding.UTF8.GetString(stream.ToArray()).Replace("\r\n", "\n").Replace("\n", "\r\n");
            }

            int imageCount = m_discovery.GetImageCount(locations);
            string status = Msg.F("`{0} images", imageCount).ToTranslatedString();
            // Only the last entry's destination is shown. A null or empty list leaves just the
            // image count in the status.
            List<ContextDiscovery.DownloadInfo> downloads = m_discovery.GetDownloadInfos(snapshot.SnapshotID, true);
            if (downloads != null && downloads.Count > 0)
            {
                ContextDiscovery.DownloadInfo last = downloads[downloads.Count - 1];
                status += ", " + Msg.F("`Saved to {0}", (Name)last.WhereToAsPath).ToTranslatedString();
            }
            lblStatus.Text = status;
        }

        /// <summary>
        /// Saves the report and the images of the snapshot under the folder, in the background.
        /// </summary>
        private void SaveAs(SnapshotLocation snapshot, string sFolder)
        {
            // While a save is running, the call does nothing, so at most one download thread
            // exists. A finished downloader is disposed before it is replaced.
            if (m_downloader != null && m_downloader.IsDownloadThreadActive()) return;
            if (m_downloader != null) m_downloader.Dispose();

            var locations = new SnapshotFileLocations();
            locations.SetSource(snapshot);
            m_downloader = new Downloader(locations, sFolder, LanguageTarget2.Report);
            m_downloader.ThreadExits = Event_downloader_ThreadExits;
            // Save As and Delete stay disabled until OnSaveDone re-enables them, so the snapshot
            // cannot be deleted or saved again while the download runs.
            btnSaveAs.Enabled = false;
            btnDelete.Enabled = false;
            lblStatus.Text = Msg.F("`Saving to {0}", (Name)sFolder).ToTranslatedString();
            m_downloader.ExtractSingleAsThread();
        }

        /// <summary>
        /// Called on the download thread when it ends.
        /// </summary>
        private void Event_downloader_ThreadExits(Downloader downloader, bool successfulComplete)
        {
            try
            {
                // The form may already be disposed when the thread ends. BeginInvoke queues
                // OnSaveDone onto the UI thread, because the controls may only be touched there.
                if (IsDisposed) return;
                BeginInvoke(new Action(() => OnSaveDone(downloader, successfulComplete)));
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// A disconnected drive takes precedence over the success flag when choosing the message.
        /// </summary>
        private void OnSaveDone(Downloader downloader, bool successfulComplete)
        {
            btnSaveAs.Enabled = true;
            btnDelete.Enabled = true;
            string text;
            if (downloader.DriveWasDisconnected)
            {
                text = Msg.F("`The target drive {0} was disconnected; the snapshot was not saved completely.", (Name)downloader.OutputDir).ToTranslatedString();
            }
            else if (!successfulComplete)
            {
                text = Msg.F("`The snapshot was not saved completely to {0}.", (Name)downloader.OutputDir).ToTranslatedString();
            }
            else
            {
                text = Msg.F("`The snapshot was saved to {0}.", (Name)downloader.OutputDir).ToTranslatedString();
            }
            lblStatus.Text = text;
        }

        private void DeleteSnapshot(SnapshotLocation snapshot)
        {
            // The recursive delete removes the snapshot folder with everything in it. A folder
            // that is already gone is skipped, and the list is rebuilt either way.
            if (Directory.Exists(snapshot.SnapshotDirectory))
            {
                Directory.Delete(snapshot.SnapshotDirectory, true);
            }
            FindSnapshots();
        }

        private void Event_lstSnapshots_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SnapshotLocation snapshot = SelectedSnapshot;
                if (snapshot != null) ShowReport(snapshot);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_btnSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                SnapshotLocation snapshot = SelectedSnapshot;
                if (snapshot == null) return;
                var settings = new FormSelectReportFolder.Settings();
                settings._Title = Msg.F("`Save As").ToTranslatedString();
                settings._FileSelectionMode = FileSelectionMode.FSM_OnlyAllowDirectories;
                using (FormSelectReportFolder dialog = new FormSelectReportFolder(settings))
                {
                    // An empty path is treated like Cancel.
                    if (dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dialog.SelectedPath))
                    {
                        SaveAs(snapshot, dialog.SelectedPath);
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                SnapshotLocation snapshot = SelectedSnapshot;
                if (snapshot == null) return;
                // Mono does not hand a folder on to the desktop's opener: there it is started by name.
                if (System.Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + snapshot.SnapshotDirectory.Replace('\\', '/') + "\"");
                else
                    Process.Start(new ProcessStartInfo(snapshot.SnapshotDirectory) { UseShellExecute = true });
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                SnapshotLocation snapshot = SelectedSnapshot;
                if (snapshot == null) return;
                // Nothing is deleted unless the user answers Yes.
                DialogResult answer = PMessageBox.Show(
                    Msg.F("`Delete snapshot {0}?", (Name)snapshot.SnapshotID.ToString()),
                    Msg.F("`Delete"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    DeleteSnapshot(snapshot);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Program.PrepareShutDown is called before Close each time this button is used.
                Program.PrepareShutDown();
                Close();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Releases the downloader from the last Save As, if any, and clears the field so it is
        /// never disposed twice.
        /// </summary>
        protected override void Cleanup()
        {
            if (m_downloader != null)
            {
                m_downloader.Dispose();
                m_downloader = null;
            }
        }
    }
}
