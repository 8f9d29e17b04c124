/*
 * Shows a dialog that moves part program files between the application's part program folder and a
 * folder picked in the folder selector, such as one on a USB stick. The left list holds the .ppp
 * files from the project part program path, and the right list holds the .ppp files in the
 * selector's current directory. Export first loads, fixes and re-saves each selected program
 * through InspectionManager, then copies its file to the chosen folder without overwriting an
 * existing file. Import hands each selected disk file to InspectionManager.ImportPart and reports
 * problems through a Recorder. Folder selector events rebuild the disk list and decide which
 * transfer buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using PopupDialogLib;
using Misc.GUI;
using Misc.File;
using Misc.Text;
using Misc;
using Misc.Exceptions;
using static Misc.Text.Message;
using Misc.Intellispec;
using GUIElementsLib;
using InspectionManagerLib;
using Misc.Delegates;
using Selmerix.Localization;
using Selmerix.Controls;

namespace Lane_GUI
{
    public class FormImportExportPartPrograms : PopupDialogBase
    {
        /// <summary>
        /// The managing form passed to the constructor; it is stored here and not read again in
        /// this class.
        /// </summary>
        private readonly frmManagePartPrograms m_owner;
        /// <summary>
        /// Set to true as soon as any selected disk file is picked up during an import, even if
        /// that import then reports errors; nothing in this class resets it. It is public so code
        /// outside the dialog can read it.
        /// </summary>
        public bool _ImportedFiles;

        /// <summary>
        /// One scratch buffer shared by every PartProgramFileHelper call in this dialog, both when
        /// parsing file info and when building export file names.
        /// </summary>
        private readonly StringBuilder m_sb = new StringBuilder();
        /// <summary>
        /// Maps the "@" keys used by GetText to their localized strings; SetText fills it and
        /// ReSetText reads it.
        /// </summary>
        private readonly StrDict m_text = new StrDict(); 

        public FormImportExportPartPrograms( frmManagePartPrograms owner )
        {
            m_owner = owner;
            InitializeForm();
        }

        private void SetText()
        {
            // Clearing first means a repeated call starts from an empty table and does not add the
            // same keys twice.
            m_text.Clear(); 
            m_text.Add("@Current Part Programs"     , Str.Current_Part_Programs.Dflt);
            m_text.Add("@Disk"                      , Str.Disk.ImportExport      );
            m_text.Add("@Drive does not exist."     , Str.Drive_does_not_exist_.Dflt     );
            m_text.Add("@Folder can't be read from or written to."  , Str.Folder_can_t_be_read_from_or_written_to_.Dflt  );
            m_text.Add("@Folder does not exist."                    , Str.Folder_does_not_exist_.Dflt                    );
            m_text.Add("@Folder is read-only."      , Str.Folder_is_read_minus_only_.Dflt      );
            m_text.Add("@Folder is write-only."     , Str.Folder_is_write_minus_only_.Dflt     );
            m_text.Add("@Import or Export Part Programs"  , Str.Import_or_Export_Part_Programs.Dflt  );
            m_text.Add("@Select All"                , Str.Select_All.PartPrograms     );
            
            ReSetText();
        }
        /// <summary>
        /// Copies the table's strings onto the labels and buttons, and blanks the two status labels
        /// under the lists; UpdateDiskListPP fills those later. The header Title and the window
        /// caption receive the same string.
        /// </summary>
        private void ReSetText()
        {
            btnSelectAllDiskPP      .Text       = GetText("@Select All"                     ) ;
            btnSelectAllCurrentPP   .Text       = GetText("@Select All"                     ) ;
            lblCurrentPartPrograms  .Text       = GetText("@Current Part Programs"          ) ;
            lblDiskPP               .Text       = GetText("@Disk"                           );
            btnSelectAllDiskPP      .Text       = GetText("@Select All"                     ) ;
            btnSelectAllCurrentPP   .Text       = GetText("@Select All"                     ) ;
            lblCurrentPartInfo      .Text       = ""                                          ;
            lblCurrentPart          .Text       = ""                                          ;
            Title                   =
            this.Text               = GetText("@Import or Export Part Programs");

        }
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Serves as the folder selector's display name provider. It uses the parsed info's
        /// ToString when the file parses; otherwise it falls back to the bare file name, so
        /// "D:\Export\Part1.ppp" shows as "Part1.ppp".
        /// </summary>
        private string GetPartProgramDisplayName(string sFullPath) 
        {
            ExtendedPartProgramFileInfo info = PartProgramFileHelper.ExtractInfo(m_sb, sFullPath);
            return info != null ? info.ToString() : System.IO.Path.GetFileName(sFullPath);
        }

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, SetText labels them, the
        /// folder selector is configured, themed images replace the designer images, and then the
        /// current list is filled. The disk list is filled later, by UpdateDiskListPP, when the
        /// selector raises its folder events.
        /// </summary>
        private void InitializeForm()
        {
            InitializeComponent();

            SetText();

            // Folder creation from inside the selector is switched off; the export handler creates
            // a missing target folder itself when its drive exists.
            PopupDialogLib.ucFolderSelector.Settings settings = new PopupDialogLib.ucFolderSelector.Settings("Part Program Import");
            settings._DefaultDirectory = "C:\\Selmerix\\DataExport";
            settings._FolderType = PopupDialogLib.FolderType.FileExportOrImport;
            settings._MRUProgamName = "Intellispec";
            settings._AllowCreateFolders = false;
            settings._DisplayNameProvider = this.GetPartProgramDisplayName;

            this.ucFolderSelector.Create(settings);


            // Gives the two status labels the same font as the disk header label, replacing the 12
            // pt font set in the designer.
            lblCurrentPart.Font     = this.lblDiskPP.Font;
            lblCurrentPartInfo.Font = this.lblDiskPP.Font;

            // Each themed image is looked up by name, and the matching image from this form's
            // resources is passed alongside it.
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(FormImportExportPartPrograms));

            this.btnExportPP.BackgroundImage    = (Image )Misc.GUI.ThemesHelper.GetSixiImage( "Next"                           , ( Image )resources.GetObject( "btnExportPP.BackgroundImage" ) )  ;
            this.btnImportPP.BackgroundImage    = (Image )Misc.GUI.ThemesHelper.GetSixiImage( "Prev_HRect_Green_Arrow_Unpressed" , ( Image )resources.GetObject( "btnImportPP.BackgroundImage" ) )  ;
            this.btnExportPP.UnpressedImage     = (Bitmap)Misc.GUI.ThemesHelper.GetSixiImage( "Next"                           , (Bitmap)resources.GetObject( "btnExportPP.UnpressedImage"  ) )  ;
            this.btnImportPP.UnpressedImage     = (Bitmap)Misc.GUI.ThemesHelper.GetSixiImage( "Prev_HRect_Green_Arrow_Unpressed" , (Bitmap)resources.GetObject( "btnImportPP.UnpressedImage"  ) )  ;
            this.buttonOK     .BackgroundImage  = (Image )Misc.GUI.ThemesHelper.GetSixiImage( "Okay_LG"                        , ( Image )resources.GetObject( "buttonOK.BackgroundImage"   ) )  ;
            this.buttonCancel .BackgroundImage  = (Image )Misc.GUI.ThemesHelper.GetSixiImage( "Cancel_LG"                      , ( Image )resources.GetObject( "buttonCancel.BackgroundImage") )  ;
            
            UpdateCurrentPartProgramList();
        }

        /// <summary>
        /// Layout runs after the base load so it measures the buttons at their final auto-sized
        /// widths.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Centers each Select All button under its list box. For example, with a list at Left 28
        /// and Width 304 and a button 256 wide, Left becomes 28 + (304 - 256) / 2 = 52.
        /// </summary>
        private void DoLayout()
        {
            btnSelectAllCurrentPP.Left = this.listBoxCurrentPartPrograms.Left + (this.listBoxCurrentPartPrograms.Width - this.btnSelectAllCurrentPP.Width) / 2;
            btnSelectAllDiskPP.Left = this.listBoxDiskPartPrograms.Left + (this.listBoxDiskPartPrograms.Width - this.btnSelectAllDiskPP.Width) / 2;

            LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }

        /// <summary>
        /// USB watching runs only while the dialog is shown and stops when it is hidden, so no
        /// watching is left running behind a hidden dialog.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible == true)
            {
                this.ucFolderSelector.StartWatchingForUSBStick(1000);
            }
            else
            {
                this.ucFolderSelector.StopWatchingForUSBStick();
            }
        }

        /// <summary>
        /// Before we export a part program. We first need to:
        /// 1. Update it to the new feature set.
        /// 2. Make sure that it works against newer versions of the server.
        /// </summary>
        private void PrepareForExport(ExtendedPartProgramFileInfo partProgramInfo)
        {
            // Finds the server descriptor with the same _ID. When none matches, nothing here is
            // loaded or saved, and the export handler then copies the file on disk exactly as it
            // is.
            PartProgramDescriptor partProgramToLoad = null;
            foreach (PartProgramDescriptor ppd in InspectionManager.Instance().GetAvailablePartPrograms())
            {
                if (ppd._ID == partProgramInfo._ID)
                {
                    partProgramToLoad = ppd;
                    break;
                }
            }

            if (partProgramToLoad != null)
            {
                InspectionPartProgram ppToCreateBackup = null;

                // Export the selected part program.

                string sPathToSelectedPartProgram = InspectionManager.Instance().GenerateFullPath(partProgramToLoad);

                // The progress bar's total defaults to 20 when the file length cannot be read.
                // Otherwise it is the file length, cast to int in the default unchecked context.
                int nBytesToMove = 20;
                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(sPathToSelectedPartProgram);
                    nBytesToMove = (int)fi.Length;
                }
                catch (Exception e)
                {
                    // When the handler returns true the exception is rethrown; otherwise it is
                    // swallowed and the default total of 20 is kept.
                    if (DefaultExceptionHandler.Handle(e) == true)
                        throw;
                }




                // A progress session is opened only when the program is not loaded yet, since only
                // that case reads the file. An already loaded program is fetched directly.
                if (!partProgramToLoad._IsLoaded)
                {
                    using (ProgressBarSession progressSession = ProgressBarManager.OpenSession(this, ProgressBarCaller.LoadPartProgram, nBytesToMove))
                    {
                        ppToCreateBackup = InspectionManager.Instance().GetPartProgram(partProgramToLoad._ID);
                    }
                }
                else
                {
                    ppToCreateBackup = InspectionManager.Instance().GetPartProgram(partProgramToLoad._ID);
                }

                // FixPartProgram runs with false as its second argument, and the program is saved
                // only when that call returns true, so an unchanged program is never rewritten.
                // The save must finish before the copy, because the export handler copies the file
                // from _FullPath on disk and not the program held in memory.
                if (ppToCreateBackup != null)
                {
                    // Fix the part program before it is exported. 
                    // Little is fixed in "fix" mode, BUT the part program is changed to look like
                    // it coming fresh off of a version of the server that is one version newer.

                    // Actually do the fix.

                    bool bPartWasFixed = InspectionManager.Instance().FixPartProgram(ppToCreateBackup, false);

                    if (bPartWasFixed)
                    {
                        // Save the newly fixed part program, so we export the most accurate part program.
                        using (ProgressBarSession progressSession = ProgressBarManager.OpenSession(this, ProgressBarCaller.SavePartProgram, nBytesToMove))
                        {
                            InspectionManager.Instance().SavePartProgram(ppToCreateBackup, false, false);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Creates the target folder only when its drive root exists; otherwise the user sees a
        /// message and nothing is copied. Any exception thrown during the loop stops the remaining
        /// items.
        /// </summary>
        private void Event_btnExportPP_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // Make sure that the selected directory exists.
                string sDir = ucFolderSelector._CurrentDirectory;
                if (!Directory.Exists(sDir))
                {
                    string sRoot = System.IO.Path.GetPathRoot(sDir);
                    if (Directory.Exists(sRoot))
                    {
                        // Try to create the directory
                        try
                        {
                            Directory.CreateDirectory(sDir);
                        }
                        catch (Exception)
                        {
                            PMessageBox.Show(Msg.S(Str.Cannot_export_to_the_selected_folder_it_does_not_exist_and_cannot_be_created_.Dflt), Msg.F(Str.Folder_can_t_be_created_.Dflt));
                            return;
                        }
                    }
                    else
                    {
                        PMessageBox.Show(Msg.S(Str.Cannot_export_to_the_selected_drive_it_does_not_exist_.Dflt), Msg.F(Str.Drive_does_not_exist_.Dflt));
                        return;
                    }
                }

                // Each item is deselected before it is processed, so after a failure the items
                // still selected are exactly the ones not yet exported.
                for (int i = 0; i < listBoxCurrentPartPrograms.Items.Count; i++)
                {
                    if (listBoxCurrentPartPrograms.GetSelected(i))
                    {
                        listBoxCurrentPartPrograms.SetSelected(i, false);

                        ExtendedPartProgramFileInfo ppFileInfo = (ExtendedPartProgramFileInfo)listBoxCurrentPartPrograms.Items[i];

                        PrepareForExport(ppFileInfo);

                        // PartProgramFileHelper builds the first-choice target file name from the
                        // parsed info.
                        string sFileNameWithExtension = PartProgramFileHelper.CreateFileNameWithExtension(m_sb, ppFileInfo);

                        string sFullPathSource = ppFileInfo._FullPath;
                        string sFullPathDest = System.IO.Path.Combine(sDir, sFileNameWithExtension);
                        // Never overwrites an existing file. If "Part.ppp" already exists, the
                        // loop tries "Part_1.PPP", then "Part_2.PPP", and so on until a free name
                        // turns up, rereading the selector's directory on each pass. File.Copy is
                        // called without an overwrite flag, so it only ever writes a new file.
                        int nRetryCount = 1;
                        while (File.Exists(sFullPathDest)) // make sure we don't overwrite
                        {
                            sDir = ucFolderSelector._CurrentDirectory;
                            sFullPathDest = System.IO.Path.Combine(sDir, ppFileInfo._Name + String.Format("_{0}", nRetryCount++) + ".PPP");
                        }
                        File.Copy(sFullPathSource, sFullPathDest);
                    }
                }
                // The disk list is rebuilt once, after all the copies, so the exported files
                // appear in it.
                UpdateDiskListPP();



            }
            catch (Exception ex)
            {
                // Exceptions go through DefaultExceptionHandler: one returning true is rethrown,
                // and any other is swallowed, leaving the remaining items alone.
                if( DefaultExceptionHandler.Handle(ex) == true )
                    throw;
            }
        }

        /// <summary>
        /// Every item must be an ExtendedPartProgramFileInfo; an item of any other type makes the
        /// cast throw. Returns each item's _Name in list order.
        /// </summary>
        private static List<string> ExtractNames(System.Collections.IEnumerable fileInfoItems)
        {
            // Turn them into a list of strings with just the name,
            // no file type extension.
            List<string> names = new  List<string>();
            foreach ( object o in fileInfoItems )
            {
                ExtendedPartProgramFileInfo pi = (ExtendedPartProgramFileInfo)o;
                names.Add(pi._Name);
            }
            return names;
        }

        /// <summary>
        /// Tries the name itself first; while the candidate is already in names, it tries the name
        /// plus "_" and the formatted counter, with the counter starting at 0. With an empty list,
        /// the name comes back unchanged.
        /// </summary>
        private static string MakeUniqueName(string name, List<string> names)
        {
            // Create a name that is unique in the current list.
            string s = name;
            int i = 0;
            while (names.Contains(s))
            {
                s = name + "_"+Misc.Text.Number.Format( i);
                ++i;
            }
            return s;
        }

        /// <summary>
        /// Imports each selected disk file in turn. An error on one file is reported without
        /// stopping the others, but a thrown exception ends the loop. The current list is rebuilt
        /// afterwards even when nothing was selected.
        /// </summary>
        private void Event_btnImportPP_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                if (this.listBoxDiskPartPrograms.Items.Count > 0)
                {
                    for (int i = 0; i < this.listBoxDiskPartPrograms.Items.Count; i++)
                    {
                        if (this.listBoxDiskPartPrograms.GetSelected(i))
                        {
                            _ImportedFiles = true;
                            this.Cursor = Cursors.WaitCursor;
                            this.listBoxDiskPartPrograms.SetSelected(i, false);
                            ExtendedPartProgramFileInfo ppFileInfo = (ExtendedPartProgramFileInfo)this.listBoxDiskPartPrograms.Items[i];

                            // Each file gets its own Recorder, so the messages shown belong to
                            // that file only. The Recorder is always written to the log.
                            Recorder msg = new Recorder();
                            using (ProgressBarSession progressSession = ProgressBarManager.OpenSession(this, ProgressBarCaller.ImportPartProgram, 0, new int[]{ 5, 10 }))
                            {
                                InspectionManager.Instance().ImportPart((FileName)ppFileInfo._FullPath , msg , false); 
                                msg.writeToLog();
                                if (msg.getHasAnyNonRecoverableErrors(true))
                                {
                                    // The two generic error lines are added only when the recorder
                                    // holds no user-displayable message, so the user never sees an
                                    // empty error box.
                                    if (msg.getHasUserDisplayableMessages(true) == false)// add extra messages if there are not any in this group. 
                                    {
                                        msg.add( MsgType.Error_User  , Msg.S( Str.A_non_minus_recoverable_error_occured_attempting_to_import_the_part_prgram_.Dflt ) ) ;
                                        msg.add( MsgType.Error_User , Msg.S( Str.The_part_program_will_not_be_imported_.Dflt ) );
                                    }
                                    msg.showMessageBox(this, true);
                                }
                            }
                        }
                    }
                }

                // Part programs may have been imported; update the current list.
                UpdateCurrentPartProgramList();

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true)
                    throw;
            }
            finally
            {
                // The finally block restores the cursor even when an exception is rethrown.
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Expands the horizontal scroll bar width if we need to, so all the text shows up.
        /// </summary>
        private static void ShowHScrollBarWhenNeeded(ListBox lb)
        {
            // Figure out if any of the items in the list are too long for the
            // display.
            List<string> oStringsToTest = new List<string>();
            // Null items are measured as "(null)". The scrollbar is switched on only when the
            // widest text is wider than the list's client area; this replaces the
            // HorizontalScrollbar value set in the designer.
            foreach (Object o in lb.Items)
            {
                oStringsToTest.Add(o != null ? o.ToString() : "(null)");
            }
            int nWidth = Misc.GUI.LayoutHelper.FindMaxTextWidth(oStringsToTest, Misc.GUI.LayoutHelper.FindFont(lb));
            lb.HorizontalScrollbar = lb.ClientRectangle.Width < nWidth;
        }


        /// <summary>
        /// Puts the part programs that are stored on the file system at the current
        /// directory selected in the folder selector into the disk list box.
        /// </summary>
        private void UpdateDiskListPP()
        {
            try
            {
                string sDir = ucFolderSelector._CurrentDirectory;
                // The list is cleared first, so a missing or unreachable folder leaves it empty
                // rather than showing stale entries.
                listBoxDiskPartPrograms.Items.Clear();
                if (Directory.Exists(sDir))
                {
                    // Make sure that the selected directory exists.
                    if (!Directory.Exists(sDir))
                    {
                        // Try to create the directory
                        try
                        {
                            Directory.CreateDirectory(sDir);
                        }
                        catch (Exception ex)
                        {
                            if (DefaultExceptionHandler.Handle(ex) == true)
                                throw;
                        }
                    }

                    // Figure out if it was successfully created.
                    if (Directory.Exists(sDir))
                    {
                        // Only files matching "*.ppp" are considered, and any file for which
                        // ExtractInfo returns null is left out of the list.
                        string[] sFileNames = Misc.File.DirectoryHelper.GetDirectoryFiles(sDir, "*.ppp");
                        foreach (string sFullPath in sFileNames)
                        {
                            ExtendedPartProgramFileInfo ppFileInfo = PartProgramFileHelper.ExtractInfo(m_sb, sFullPath);
                            if (ppFileInfo != null)
                            {
                                ppFileInfo._DisplayOnlyName = true;
                                listBoxDiskPartPrograms.Items.Add(ppFileInfo);
                            }
                        }
                    }
                }

                // Export is enabled only when the folder exists and lacks the ReadOnly attribute,
                // and import only when the folder exists. The path label shows the folder in angle
                // brackets, in red when it cannot be read.
                bool bIsWritable = FolderIsWriteable(sDir); // update the export button.
                bool bIsReadable = FolderIsReadable ( sDir); // update the import button.
                // Existence is looked up again only when the folder is not readable; otherwise it
                // is taken as true.
                bool bFolderExists = true;
                if (!bIsReadable)
                {
                    bFolderExists = System.IO.Directory.Exists(sDir);
                }
                this.btnExportPP.Enabled = bIsWritable;
                this.btnImportPP.Enabled = bIsReadable;
                this.lblCurrentPart.Text = String.Format("<{0}>", sDir);
                this.lblCurrentPart.ForeColor = bIsReadable ? Color.Black : Color.Red ;
                
                {
                    string sInfoText;
                    // Picks a single status line. For example, with "E:\Parts" selected and no E:
                    // drive, the root "E:\" is missing and the label reads "Drive does not exist."
                    // An existing folder with the ReadOnly attribute reads "Folder is read-only."
                    // The label is hidden when the folder can be both read and written.
                    if (!bIsReadable || !bIsWritable)
                    {
                        if (!bFolderExists)
                        {
                            string sRoot = System.IO.Path.GetPathRoot(sDir);
                            if (!Directory.Exists(sRoot))
                            {
                                sInfoText = GetText("@Drive does not exist.");
                            }
                            else
                            {
                                sInfoText = GetText("@Folder does not exist.");
                            }
                        }
                        else if (!bIsWritable && bIsReadable != false)
                        {
                            sInfoText = GetText("@Folder is read-only.");
                        }
                        else if (bIsWritable && !bIsReadable)
                        {
                            sInfoText = GetText("@Folder is write-only.");
                        }
                        else
                        {
                            sInfoText = GetText("@Folder can't be read from or written to.");
                        }
                        this.lblCurrentPartInfo.Text = sInfoText;
                        this.lblCurrentPartInfo.Visible = true;
                    }
                    else
                    {
                        this.lblCurrentPartInfo.Visible = false;
                    }
                    ShowHScrollBarWhenNeeded(listBoxDiskPartPrograms);
                }


            }
            catch (Exception ex)
            {
                // Exceptions go through DefaultExceptionHandler, and one that is swallowed can
                // leave the list only partly filled.
                if (DefaultExceptionHandler.Handle(ex) == true)
                    throw;
            }
        }

        /// <summary>
        /// Update the current part program list box.
        /// </summary>
        private void UpdateCurrentPartProgramList()
        {
            // Fills the left list from the project part program path, using the same "*.ppp"
            // filter and the same skipping of unparsable files as the disk list.
            try
            {
                listBoxCurrentPartPrograms.Items.Clear();


                {

                    string sFilePath = ProjectFileLocations.BuildPartProgramPath();
                    string [] sFileNames = Misc.File.DirectoryHelper.GetDirectoryFiles(sFilePath, "*.ppp");
                    foreach (string sFullPath in sFileNames)
                    {
                        ExtendedPartProgramFileInfo ppFileInfo = PartProgramFileHelper.ExtractInfo(m_sb, sFullPath);
                        if (ppFileInfo != null)
                        {
                            ppFileInfo._DisplayOnlyName = true;
                            listBoxCurrentPartPrograms.Items.Add(ppFileInfo);
                        }
                    }
                }

                ShowHScrollBarWhenNeeded(listBoxCurrentPartPrograms);


            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true)
                    throw;
            }
        }

        /// <summary>
        /// Selects every item in the current list; with an empty list nothing happens.
        /// </summary>
        private void Event_btnSelectAllCurrentPP_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listBoxCurrentPartPrograms.Items.Count > 0)
                {
                    for (int i = 0; i < this.listBoxCurrentPartPrograms.Items.Count; i++)
                    {
                        this.listBoxCurrentPartPrograms.SetSelected(i, true);
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true)
                    throw;
            }

        }

        /// <summary>
        /// Selects every item in the disk list, ready for an import.
        /// </summary>
        private void Event_btnSelectAllDiskPP_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listBoxDiskPartPrograms.Items.Count > 0)
                {
                    for (int i = 0; i < this.listBoxDiskPartPrograms.Items.Count; i++)
                    {
                        this.listBoxDiskPartPrograms.SetSelected(i, true);
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true)
                    throw;
            }

        }


        /// <summary>
        /// Takes the first three characters, such as "C:\", and compares them with each
        /// DriveInfo.Name. A drive that is not found counts as not writable, and a found drive
        /// counts as writable unless it is a CD-ROM. A string shorter than three characters makes
        /// Substring throw.
        /// </summary>
        private bool DriveIsWriteable(string sDrive)
        {
            // Is the current drive writable?
            DriveInfo[] dis = DriveInfo.GetDrives();
            string sDrive2 = sDrive.Substring(0, 3);
            foreach (DriveInfo di in dis)
            {
                if (di.Name == sDrive2)
                {
                    return di.DriveType != DriveType.CDRom;
                }
            }
            return false;


        }



        /// <summary>
        /// A missing folder counts as not writable. Otherwise only the ReadOnly file attribute is
        /// checked; access rights are not examined.
        /// </summary>
        private bool FolderIsWriteable(string sFolder)
        {
            if (!System.IO.Directory.Exists(sFolder) )
            {
                return false;
            }
            // Is the folder we are currently looking at writable?
            System.IO.FileAttributes fa = System.IO.File.GetAttributes(sFolder);

            Boolean bIsReadOnly = ((fa & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly);
            return !bIsReadOnly;
        }

        /// <summary>
        /// A folder counts as readable exactly when it exists.
        /// </summary>
        private bool FolderIsReadable(string sFolder)
        {
            // This could be checked, but this is easier for now. 
            return Directory.Exists(sFolder);
        }

        /// <summary>
        /// Changing the selected folder rebuilds the disk list and re-evaluates the buttons and the
        /// status labels.
        /// </summary>
        private void Event_ucFolderSelector_SelectedFolderChanged(PopupDialogLib.ucFolderSelector arg1, string arg2)
        {
            UpdateDiskListPP();
        }

        /// <summary>
        /// When the selected folder's availability changes, such as a stick being inserted or
        /// removed, the same refresh runs.
        /// </summary>
        private void Event_ucFolderSelector_SelectedFolderAvailableChanged(PopupDialogLib.ucFolderSelector obj)
        {
            UpdateDiskListPP();
        }

#region Dispose

		// Flag: Has Dispose already been called?
		private bool disposed = false;

		// Protected implementation of Dispose pattern.
        protected override void Dispose(bool disposing)
		{
			// The disposed flag makes a second call skip the cleanup, though base.Dispose is still
			// called each time.
			if (!this.disposed)
			{
				// Managed controls are disposed one by one, each checked for null, and only when
				// disposing is true.
				if (disposing)
				{
                    // Clean up managed.

                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (this.btnExportPP != null)
                    {
                        this.btnExportPP.Dispose();
                    }
                    if (this.btnImportPP != null)
                    {
                        this.btnImportPP.Dispose();
                    }
                    if (this.pTransGroupBox1PP != null)
                    {
                        this.pTransGroupBox1PP.Dispose();
                    }
                    if (this.btnSelectAllCurrentPP != null)
                    {
                        this.btnSelectAllCurrentPP.Dispose();
                    }
                    if (this.listBoxCurrentPartPrograms != null)
                    {
                        this.listBoxCurrentPartPrograms.Dispose();
                    }
                    if (this.lblCurrentPartPrograms != null)
                    {
                        this.lblCurrentPartPrograms.Dispose();
                    }
                    if (this.pTransGroupBox2PP != null)
                    {
                        this.pTransGroupBox2PP.Dispose();
                    }
                    if (this.lblDiskPP != null)
                    {
                        this.lblDiskPP.Dispose();
                    }
                    if (this.btnSelectAllDiskPP != null)
                    {
                        this.btnSelectAllDiskPP.Dispose();
                    }
                    if (this.listBoxDiskPartPrograms != null)
                    {
                        this.listBoxDiskPartPrograms.Dispose();
                    }
                    if (this.lblCurrentPart != null)
                    {
                        this.lblCurrentPart.Dispose();
                    }
                    if (this.ucFolderSelector != null)
                    {
                        this.ucFolderSelector.Dispose();
                    }
                    if (this.lblCurrentPartInfo != null)
                    {
                        this.lblCurrentPartInfo.Dispose();
                    }
				}

				// Note disposing has been done.
				disposed = true;

			}
            // Call base class implementation.
            base.Dispose(disposing);

		}
        /// <summary>
        /// Controls created in InitializeComponent; the Dispose method above releases each one.
        /// </summary>
        private PopupDialogLib.PTransRightButton btnExportPP;
        private PopupDialogLib.PTransLeftButton btnImportPP;
        private PopupDialogLib.PTransGroupBox pTransGroupBox1PP;
        private PopupDialogLib.PTransTextButtonV2 btnSelectAllCurrentPP;
        private System.Windows.Forms.ListBox listBoxCurrentPartPrograms;
        private PopupDialogLib.PTransLabelV2 lblCurrentPartPrograms;
        private PopupDialogLib.PTransGroupBox pTransGroupBox2PP;
        private PopupDialogLib.PTransLabelV2 lblDiskPP;
        private PopupDialogLib.PTransTextButtonV2 btnSelectAllDiskPP;
        private System.Windows.Forms.ListBox listBoxDiskPartPrograms;
        private PopupDialogLib.PTransLabelV2 lblCurrentPart;
        private PopupDialogLib.ucFolderSelector ucFolderSelector;
        private PopupDialogLib.PTransLabelV2 lblCurrentPartInfo;

        /// <summary>
        /// Container for designer components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Builds the layout: the current programs group sits on the left and the disk group on the
        /// right, each 360 by 690, with the export and import arrow buttons between them. Both
        /// lists allow extended multi-selection, Cancel and Undo are hidden, and every event
        /// handler in this class is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportExportPartPrograms));
            this.btnExportPP = new PopupDialogLib.PTransRightButton();
            this.btnImportPP = new PopupDialogLib.PTransLeftButton();
            this.pTransGroupBox1PP = new PopupDialogLib.PTransGroupBox();
            this.btnSelectAllCurrentPP = new PopupDialogLib.PTransTextButtonV2();
            this.listBoxCurrentPartPrograms = new System.Windows.Forms.ListBox();
            this.lblCurrentPartPrograms = new PopupDialogLib.PTransLabelV2();
            this.pTransGroupBox2PP = new PopupDialogLib.PTransGroupBox();
            this.ucFolderSelector = new PopupDialogLib.ucFolderSelector();
            this.lblDiskPP = new PopupDialogLib.PTransLabelV2();
            this.btnSelectAllDiskPP = new PopupDialogLib.PTransTextButtonV2();
            this.listBoxDiskPartPrograms = new System.Windows.Forms.ListBox();
            this.lblCurrentPart = new PopupDialogLib.PTransLabelV2();
            this.lblCurrentPartInfo = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            this.pTransGroupBox1PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAllCurrentPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPartPrograms)).BeginInit();
            this.pTransGroupBox2PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDiskPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAllDiskPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPartInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.Location = new System.Drawing.Point(760, 809);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.Location = new System.Drawing.Point(860, 809);
            this.buttonCancel.Visible = false;
            // 
            // buttonUndo
            // 
            this.buttonUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.BackgroundImage")));
            this.buttonUndo.Location = new System.Drawing.Point(660, 809);
            this.buttonUndo.Visible = false;
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(960, 40);
            // 
            // btnExportPP
            // 
            this.btnExportPP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExportPP.BackgroundImage")));
            this.btnExportPP.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("btnExportPP.DisabledImage")));
            this.btnExportPP.HoldDown = false;
            this.btnExportPP.IsPressed = false;
            this.btnExportPP.Location = new System.Drawing.Point(444, 344);
            this.btnExportPP.Name = "btnExportPP";
            this.btnExportPP.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnExportPP.PressedImage")));
            this.btnExportPP.Size = new System.Drawing.Size(77, 52);
            this.btnExportPP.TabIndex = 5;
            this.btnExportPP.UnpressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnExportPP.UnpressedImage")));
            this.btnExportPP.ButtonPressed += new System.EventHandler(this.Event_btnExportPP_ButtonPressed);
            // 
            // btnImportPP
            // 
            this.btnImportPP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImportPP.BackgroundImage")));
            this.btnImportPP.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("btnImportPP.DisabledImage")));
            this.btnImportPP.HoldDown = false;
            this.btnImportPP.IsPressed = false;
            this.btnImportPP.Location = new System.Drawing.Point(444, 455);
            this.btnImportPP.Name = "btnImportPP";
            this.btnImportPP.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnImportPP.PressedImage")));
            this.btnImportPP.Size = new System.Drawing.Size(77, 52);
            this.btnImportPP.TabIndex = 6;
            this.btnImportPP.UnpressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnImportPP.UnpressedImage")));
            this.btnImportPP.ButtonPressed += new System.EventHandler(this.Event_btnImportPP_ButtonPressed);
            // 
            // pTransGroupBox1PP
            // 
            this.pTransGroupBox1PP.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.WINDOWS_BACK_COLOR;
            this.pTransGroupBox1PP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransGroupBox1PP.BackgroundImage")));
            this.pTransGroupBox1PP.Controls.Add(this.btnSelectAllCurrentPP);
            this.pTransGroupBox1PP.Controls.Add(this.listBoxCurrentPartPrograms);
            this.pTransGroupBox1PP.Controls.Add(this.lblCurrentPartPrograms);
            this.pTransGroupBox1PP.Location = new System.Drawing.Point(27, 95);
            this.pTransGroupBox1PP.Name = "pTransGroupBox1PP";
            this.pTransGroupBox1PP.Size = new System.Drawing.Size(360, 690);
            this.pTransGroupBox1PP.TabIndex = 12;
            // 
            // btnSelectAllCurrentPP
            // 
            this.btnSelectAllCurrentPP._UnpressedText = "btnSelectAllCurrentPP";
            this.btnSelectAllCurrentPP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSelectAllCurrentPP.AutoSize = true;
            this.btnSelectAllCurrentPP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSelectAllCurrentPP.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAllCurrentPP.Location = new System.Drawing.Point(51, 601);
            this.btnSelectAllCurrentPP.MaximumSize = new System.Drawing.Size(333, 0);
            this.btnSelectAllCurrentPP.MinimumSize = new System.Drawing.Size(166, 47);
            this.btnSelectAllCurrentPP.Name = "btnSelectAllCurrentPP";
            this.btnSelectAllCurrentPP.Padding = new System.Windows.Forms.Padding(14);
            this.btnSelectAllCurrentPP.Size = new System.Drawing.Size(256, 47);
            this.btnSelectAllCurrentPP.TabIndex = 12;
            this.btnSelectAllCurrentPP.Click += new System.EventHandler(this.Event_btnSelectAllCurrentPP_Click);
            // 
            // listBoxCurrentPartPrograms
            // 
            this.listBoxCurrentPartPrograms.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxCurrentPartPrograms.FormattingEnabled = true;
            this.listBoxCurrentPartPrograms.HorizontalScrollbar = true;
            this.listBoxCurrentPartPrograms.ItemHeight = 28;
            this.listBoxCurrentPartPrograms.Location = new System.Drawing.Point(28, 130);
            this.listBoxCurrentPartPrograms.Name = "listBoxCurrentPartPrograms";
            this.listBoxCurrentPartPrograms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxCurrentPartPrograms.Size = new System.Drawing.Size(304, 424);
            this.listBoxCurrentPartPrograms.TabIndex = 10;
            // 
            // lblCurrentPartPrograms
            // 
            this.lblCurrentPartPrograms._AutoAdjustFontSize = false;
            this.lblCurrentPartPrograms._LineSkip_em = 0.1F;
            this.lblCurrentPartPrograms.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblCurrentPartPrograms.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPartPrograms.Location = new System.Drawing.Point(11, 26);
            this.lblCurrentPartPrograms.Name = "lblCurrentPartPrograms";
            this.lblCurrentPartPrograms.Size = new System.Drawing.Size(336, 83);
            this.lblCurrentPartPrograms.TabIndex = 11;
            this.lblCurrentPartPrograms.TabStop = false;
            this.lblCurrentPartPrograms.Text = "lblCurrentPartPrograms";
            this.lblCurrentPartPrograms.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pTransGroupBox2PP
            // 
            this.pTransGroupBox2PP.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.WINDOWS_BACK_COLOR;
            this.pTransGroupBox2PP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransGroupBox2PP.BackgroundImage")));
            this.pTransGroupBox2PP.Controls.Add(this.ucFolderSelector);
            this.pTransGroupBox2PP.Controls.Add(this.lblDiskPP);
            this.pTransGroupBox2PP.Controls.Add(this.btnSelectAllDiskPP);
            this.pTransGroupBox2PP.Controls.Add(this.listBoxDiskPartPrograms);
            this.pTransGroupBox2PP.Location = new System.Drawing.Point(574, 95);
            this.pTransGroupBox2PP.Name = "pTransGroupBox2PP";
            this.pTransGroupBox2PP.Size = new System.Drawing.Size(360, 690);
            this.pTransGroupBox2PP.TabIndex = 13;
            // 
            // ucFolderSelector
            // 
            this.ucFolderSelector._SensorIndex = -1;
            this.ucFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.ucFolderSelector.Location = new System.Drawing.Point(28, 53);
            this.ucFolderSelector.Name = "ucFolderSelector";
            this.ucFolderSelector.Size = new System.Drawing.Size(318, 52);
            this.ucFolderSelector.TabIndex = 16;
            this.ucFolderSelector.SelectedFolderAvailableChanged += new System.Action<PopupDialogLib.ucFolderSelector>(this.Event_ucFolderSelector_SelectedFolderAvailableChanged);
            this.ucFolderSelector.SelectedFolderChanged += new System.Action<PopupDialogLib.ucFolderSelector, string>(this.Event_ucFolderSelector_SelectedFolderChanged);
            // 
            // lblDiskPP
            // 
            this.lblDiskPP._AutoAdjustFontSize = true;
            this.lblDiskPP._LineSkip_em = 0.1F;
            this.lblDiskPP._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblDiskPP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblDiskPP.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiskPP.Location = new System.Drawing.Point(11, 22);
            this.lblDiskPP.Name = "lblDiskPP";
            this.lblDiskPP.Size = new System.Drawing.Size(337, 28);
            this.lblDiskPP.TabIndex = 15;
            this.lblDiskPP.TabStop = false;
            this.lblDiskPP.Text = "lblDiskPP";
            this.lblDiskPP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSelectAllDiskPP
            // 
            this.btnSelectAllDiskPP._UnpressedText = "btnSelectAllDiskPP";
            this.btnSelectAllDiskPP.AutoSize = true;
            this.btnSelectAllDiskPP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSelectAllDiskPP.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAllDiskPP.Location = new System.Drawing.Point(69, 601);
            this.btnSelectAllDiskPP.MaximumSize = new System.Drawing.Size(333, 0);
            this.btnSelectAllDiskPP.MinimumSize = new System.Drawing.Size(166, 47);
            this.btnSelectAllDiskPP.Name = "btnSelectAllDiskPP";
            this.btnSelectAllDiskPP.Padding = new System.Windows.Forms.Padding(14);
            this.btnSelectAllDiskPP.Size = new System.Drawing.Size(225, 47);
            this.btnSelectAllDiskPP.TabIndex = 14;
            this.btnSelectAllDiskPP.Click += new System.EventHandler(this.Event_btnSelectAllDiskPP_Click);
            // 
            // listBoxDiskPartPrograms
            // 
            this.listBoxDiskPartPrograms.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxDiskPartPrograms.FormattingEnabled = true;
            this.listBoxDiskPartPrograms.ItemHeight = 28;
            this.listBoxDiskPartPrograms.Location = new System.Drawing.Point(28, 130);
            this.listBoxDiskPartPrograms.Name = "listBoxDiskPartPrograms";
            this.listBoxDiskPartPrograms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxDiskPartPrograms.Size = new System.Drawing.Size(304, 424);
            this.listBoxDiskPartPrograms.TabIndex = 12;
            // 
            // lblCurrentPart
            // 
            this.lblCurrentPart._AutoAdjustFontSize = false;
            this.lblCurrentPart._LineSkip_em = 0.1F;
            this.lblCurrentPart.AutoSize = true;
            this.lblCurrentPart.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPart.Location = new System.Drawing.Point(27, 815);
            this.lblCurrentPart.Name = "lblCurrentPart";
            this.lblCurrentPart.Size = new System.Drawing.Size(115, 12);
            this.lblCurrentPart.TabIndex = 19;
            this.lblCurrentPart.TabStop = false;
            this.lblCurrentPart.Text = "`lblCurrentPart";
            this.lblCurrentPart.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCurrentPartInfo
            // 
            this.lblCurrentPartInfo._AutoAdjustFontSize = false;
            this.lblCurrentPartInfo._LineSkip_em = 0.1F;
            this.lblCurrentPartInfo.AutoSize = true;
            this.lblCurrentPartInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPartInfo.ForeColor = System.Drawing.Color.Red;
            this.lblCurrentPartInfo.Location = new System.Drawing.Point(27, 842);
            this.lblCurrentPartInfo.Name = "lblCurrentPartInfo";
            this.lblCurrentPartInfo.Size = new System.Drawing.Size(144, 12);
            this.lblCurrentPartInfo.TabIndex = 20;
            this.lblCurrentPartInfo.TabStop = false;
            this.lblCurrentPartInfo.Text = "`lblCurrentPartInfo";
            this.lblCurrentPartInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCurrentPartInfo.Visible = false;
            // 
            // FormImportExportPartPrograms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(960, 909);
            this.Controls.Add(this.lblCurrentPartInfo);
            this.Controls.Add(this.lblCurrentPart);
            this.Controls.Add(this.pTransGroupBox2PP);
            this.Controls.Add(this.pTransGroupBox1PP);
            this.Controls.Add(this.btnExportPP);
            this.Controls.Add(this.btnImportPP);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormImportExportPartPrograms";
            this.Text = "`FormExportUsers";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.btnImportPP, 0);
            this.Controls.SetChildIndex(this.btnExportPP, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.pTransGroupBox1PP, 0);
            this.Controls.SetChildIndex(this.pTransGroupBox2PP, 0);
            this.Controls.SetChildIndex(this.lblCurrentPart, 0);
            this.Controls.SetChildIndex(this.lblCurrentPartInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.pTransGroupBox1PP.ResumeLayout(false);
            this.pTransGroupBox1PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAllCurrentPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPartPrograms)).EndInit();
            this.pTransGroupBox2PP.ResumeLayout(false);
            this.pTransGroupBox2PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDiskPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAllDiskPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPartInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

  
}
