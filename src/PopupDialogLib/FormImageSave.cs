/*
 * Lets the user pick a folder and a base file name for saving an image as .bmp and/or an image
 * with graphics as .png, and previews the resulting file names. The constructor chooses a starting
 * name and binds the single designer folder selector either as the lane selector (sensor index -1)
 * or as the selector for one sensor. Folder changes flow into _SavePath, which re-runs validation
 * of the name control; availability changes enable OK and show or hide the not-found label. Name
 * edits are cleaned in UserStringChanging, checked by FilenameValidator and stored through
 * _Filename, which redraws the preview labels. The folder watch runs from OnShown until OnClosed.
 */
using GUIElementsLib;
using Misc.GUI;
using Misc.Text;
using Selmerix.Localization;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PopupDialogLib {
    public partial class FormImageSave : PShadowForm {
        /// <summary>
        /// Extension given to the plain image file; Path.ChangeExtension swaps it in for any
        /// extension the name already has.
        /// </summary>
        private const string m_ImageExtension = "bmp";
        /// <summary>
        /// Extension given to the image-with-graphics file, used in the preview labels and in the
        /// overwrite check.
        /// </summary>
        private const string m_GraphicsExtension = "png";

        /// <summary>
        /// Runs only InitializeComponent: no sensor index, folder selector, texts or validator are
        /// set up here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormImageSave() {
            InitializeComponent();
        }

        /// <summary>
        /// SensorIndex must be -1 for the lane or 0 to 7 for a sensor, because it indexes the
        /// eight-slot SensorFolderSelector array; any other value throws when that array is
        /// indexed.
        /// </summary>
        public FormImageSave(string FormTitle, int SensorIndex,
            string SensorName, bool SaveMultiple) {
            // Create the form, but don't show it yet
            SuspendLayout();

            // Required for Windows Form Designer support
            InitializeComponent();

            // legal characters for the file name
            ctrlFilenameWithOSK.AddAllowedCharacters(",");

            // The fields are set before CreateFilename and CreateFolderSelector because both read
            // the sensor index and CreateFilename also reads the sensor name.
            m_sensorIndex = SensorIndex;
            m_sensorName = SensorName;
            m_saveMultiple = SaveMultiple;

            // Both save flags are still false here, so the _Filename setter leaves both preview
            // labels empty until the caller sets _SaveImage or _SaveGraphics.
            if (this._SaveMultiple) {
                // Multiple saves use a fixed base name; DisplayFilenames adds "###" to it in the
                // preview.
                this._Filename = "Defects";
            }
            else {
                this._Filename = this.CreateFilename();
            }
            // On a new instance both selector slots are null, so this always creates exactly one
            // selector.
            CreateFolderSelector();

            // Fills the text table used by ReSetText and by DisplayFilenames.
            SetText(FormTitle);

            // The validator is attached before the initial name is placed in the control.
            ctrlFilenameWithOSK._CustomTextValidator = FilenameValidator;
            ctrlFilenameWithOSK._UserString = _Filename;

            ResumeLayout();
            return;
        }//public FormImageSave(string FormTitle,int SensorIndex,
         //string SensorName,bool SaveMultiple)

        private void CreateLaneFolderSelector() {
            // The lane selector and every sensor slot refer to the same designer control; only the
            // settings object passed to Create differs.
            LaneFolderSelector = this.ucFolderSelector;
            // The settings name keys the remembered folder; GetLastSelectedPath rebuilds the same
            // string to read it back.
            var settingsName = "Lane " + Misc.Intellispec.GlobalSettings.LaneID + " RetroSpec Manage Parts";
            var ucSetting = new ucFolderSelector.Settings(settingsName);
            ucSetting._MRUProgamName = "Intellispec";
            ucSetting._DefaultDirectory = GUIElementsLib.ProjectFileLocations.BuildImagesPath();
            ucSetting._USBIsDefaultWhenPresent = false;
            ucSetting._FolderType = FolderType.FT_ImageFiles;
            ucSetting._MustSelectFile = false;
            ucSetting._AutoSwitchToUSB = true;
            ucSetting._UseMRUDirectory = true;
            ucSetting._AllowCreateFolders = true;
            // -1 marks the lane, matching the value of m_sensorIndex that leads here.
            ucSetting._SensorIndex = -1;
            LaneFolderSelector.Create(ucSetting);
        }

        /// <summary>
        /// ii is a 0-based sensor index; the settings name uses ii + 1, so sensor 0 reads
        /// "...RetroSpec Manage Parts1".
        /// </summary>
        private void CreateSensorFolderSelector(int ii) {
            SensorFolderSelector[ii] = this.ucFolderSelector;
            var settingsName = "Lane " + Misc.Intellispec.GlobalSettings.LaneID
                + " RetroSpec Manage Parts" + (ii + 1).ToString();
            var setting = new ucFolderSelector.Settings(settingsName);
            setting._MRUProgamName = "Intellispec";
            // Each sensor defaults to its own images folder, while the lane uses the general
            // images path.
            setting._DefaultDirectory = GUIElementsLib.ProjectFileLocations.BuildSensorImagesPath(ii);
            setting._USBIsDefaultWhenPresent = false;
            setting._FolderType = FolderType.FT_ImageFiles;
            setting._MustSelectFile = false;
            setting._AutoSwitchToUSB = true;
            setting._UseMRUDirectory = true;
            setting._AllowCreateFolders = true;
            setting._SensorIndex = ii;
            SensorFolderSelector[ii].Create(setting);
        }

        private ucFolderSelector LaneFolderSelector;
        /// <summary>
        /// Eight slots, so valid sensor indexes are 0 to 7.
        /// </summary>
        private ucFolderSelector[] SensorFolderSelector = new ucFolderSelector[8];

        /// <summary>
        /// Builds a selector only when the slot for the current index is still empty, so a second
        /// call does not call Create on the shared control again.
        /// </summary>
        private void CreateFolderSelector() {
            if (m_sensorIndex == -1) {
                if (LaneFolderSelector == null) {
                    this.CreateLaneFolderSelector();
                }
            }
            else {
                if (this.SensorFolderSelector[m_sensorIndex] == null) {
                    this.CreateSensorFolderSelector(m_sensorIndex);
                }
            }
        }

        /// <summary>
        /// ii counts the lines filled so far: the first enabled file type goes to lblImageName1 and
        /// the second to lblImageName2. Example: with only _SaveGraphics set, the .png line lands
        /// in lblImageName1 and lblImageName2 stays empty.
        /// </summary>
        private void DisplayFilenames() {
            int ii = 0;
            this.lblImageName1.Text = "";
            this.lblImageName2.Text = "";
            // Example: _Filename "Defects" with _SaveMultiple gives "Defects###", which previews
            // as "Defects###.bmp" and "Defects###.png".
            var multiplePostfix = (this._SaveMultiple) ? (this._Filename + "###") : this._Filename;
            var sSpace = TextHelper.Space;
            if (this._SaveImage) {
                var sText = TextHelper.AppendColon(GetText("@Image File")) + sSpace
                    + System.IO.Path.ChangeExtension(multiplePostfix, m_ImageExtension);
                if (ii < 1) {
                    this.lblImageName1.Text = sText;
                }
                else {
                    this.lblImageName2.Text = sText;
                }
                ++ii;
            }
            if (this._SaveGraphics) {
                var sText = TextHelper.AppendColon(GetText("@Image with Graphics File")) + sSpace
                  + System.IO.Path.ChangeExtension(multiplePostfix, m_GraphicsExtension);
                if (ii < 1) {
                    this.lblImageName1.Text = sText;
                }
                else {
                    this.lblImageName2.Text = sText;
                }
                ++ii;
            }
            return;
        }//private void DisplayFilenames()

        private string CreateFilename() {
            string fileName;

            if (this._SensorIndex != -1) {
                // A sensor's name is prefixed with a hyphen before the time stamp; the lane (-1)
                // gets the time stamp alone.
                fileName = m_sensorName + "-" + TimeAndDate.GenerateFileTimeStampWithWeekday();
            }
            else {
                fileName = TimeAndDate.GenerateFileTimeStampWithWeekday();
            }

            // The assembled name is passed through the same cleaning as typed input in
            // UserStringChanging.
            fileName = TextValidation.CreateValidFileName(fileName);

            return fileName;
        }//private string CreateFilename()

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Placed after base.OnLoad so the final Width and Height are used to position the
            // form.
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
        }//protected override void OnLoad(EventArgs e)

        /// <summary>
        /// Reads the folder remembered under the same program name and settings name that the
        /// create methods register, so a caller can get the folder without opening the dialog.
        /// SensorIndex 2 reads the key ending in "Parts3".
        /// </summary>
        public static string GetLastSelectedPath(int SensorIndex) {
            string settingsName;
            if (SensorIndex >= 0) {
                settingsName = "Lane " + Misc.Intellispec.GlobalSettings.LaneID
                    + " RetroSpec Manage Parts" + (SensorIndex + 1).ToString();
            }
            else {
                settingsName = "Lane " + Misc.Intellispec.GlobalSettings.LaneID + " RetroSpec Manage Parts";
            }
            return ucFolderSelector.GetLastSelected("Intellispec", settingsName,
                ProjectFileLocations.BuildSensorImagesPath(SensorIndex));
        }//public static string GetLastSelectedPath()

        /// <summary>
        /// The watch is started on the selector created for the same m_sensorIndex in the
        /// constructor; 1000 is passed through to the selector unchanged.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            if (m_sensorIndex == -1) {
                LaneFolderSelector.StartWatchingForFolderPresent(1000);
            }
            else {
                SensorFolderSelector[m_sensorIndex].StartWatchingForFolderPresent(1000);
            }
            base.OnShown(e);
        }//protected override void OnShown(EventArgs e)

        /// <summary>
        /// Every slot is checked, so the watch is stopped whichever selector was created.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            if (this.LaneFolderSelector != null) {
                this.LaneFolderSelector.StopWatchingForFolderPresent();
            }
            for (int ii = 0; ii < SensorFolderSelector.Length; ++ii) {
                if (this.SensorFolderSelector[ii] != null) {
                    this.SensorFolderSelector[ii].StopWatchingForFolderPresent();
                }
            }
            base.OnClosed(e);
        }

        private void SetText(string title) {
            // The same title is used for the window caption and for the large centered label.
            this.Text = this.lblTitle.Text = title;

            // Cleared first so the table holds only this set of keys even when SetText runs again.
            m_text.Clear();
            m_text.Add("@File Name", Str.File_Name.Dflt);
            m_text.Add("@Folder does not exist.", Str.Folder_does_not_exist_.Dflt);
            m_text.Add("@Image File", Str.Image_File.Dflt);
            m_text.Add("@Image with Graphics File", Str.Image_with_Graphics_File.Dflt);
            m_text.Add("@Where to save?", Str.Where_to_save_.Dflt);
            // The two image-file keys are not applied here; DisplayFilenames reads them when it
            // builds the preview lines.
            ReSetText();
        }
        /// <summary>
        /// Reapplies the translated texts to the fixed labels and to both titles of the name
        /// control.
        /// </summary>
        private void ReSetText() {
            this.lblSaveWhere.Text = GetText("@Where to save?");
            this.lblFolderNotFound.Text = GetText("@Folder does not exist.");

            ctrlFilenameWithOSK._LabelTitle = GetText("@File Name");
            ctrlFilenameWithOSK._OSKTitle = GetText("@File Name");
        }


        /// <summary>
        /// Every text lookup in the form goes through m_text, so only keys added in SetText resolve
        /// to these defaults.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args) {
            return m_text.GetText(sKeyFormat, args);
        }
        readonly StrDict m_text = new StrDict();

        protected override void OnSizeChanged(EventArgs e) {
            // Centers the title across the form, with at least 10 pixels on the left. Example:
            // width 795 and title 200 give (795 - 200) / 2 = 297; a width of 210 gives 5, which is
            // raised to 10.
            var ii = (this.Width - this.lblTitle.Width) / 2;
            if (ii < 10) {
                ii = 10;
            }
            this.lblTitle.Left = ii;
            base.OnSizeChanged(e);
            Refresh();
        }//protected override void OnSizeChanged(EventArgs e)

        #region Control Event Handlers
        private void Event_ucFolderSelector_SelectedFolderChanged(ucFolderSelector arg1, string arg2) {
            try {
                // Negative means the lane selector. Only the selector's current directory is
                // copied here, and the _SavePath setter revalidates the name.
                if (this.m_sensorIndex < 0) {
                    if (this.LaneFolderSelector != null) {
                        this._SavePath = this.LaneFolderSelector._CurrentDirectory;
                    }
                    return;
                }
                if (this.SensorFolderSelector[m_sensorIndex] != null) {
                    this._SavePath = this.SensorFolderSelector[m_sensorIndex]._CurrentDirectory;
                }
                return;
            }
            catch (Exception ex) {
                // A true result from Handle rethrows the exception; otherwise it is swallowed and
                // the event ends quietly.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
                return;
            }
        }//private void Event_ucFolderSelector_SelectedFolderChanged(ucFolderSelector arg1,string arg2)

        private void Event_ucFolderSelector_SelectedFolderAvailableChanged(ucFolderSelector obj) {
            try {
                bool blnSelectedFolderAvailable;
                // Returns without change when the matching selector was never created.
                if (this.m_sensorIndex < 0) {
                    if (this.LaneFolderSelector == null) {
                        return;
                    }
                    blnSelectedFolderAvailable = (this.LaneFolderSelector._SelectedFolderAvailability
                                                == FolderAvailability.Exists);
                }
                else {
                    if (this.SensorFolderSelector[m_sensorIndex] == null) {
                        return;
                    }
                    blnSelectedFolderAvailable = (this.SensorFolderSelector[m_sensorIndex]._SelectedFolderAvailability
                                                == FolderAvailability.Exists);
                }
                SuspendLayout();
                // The designer enables only Cancel, so OK stays disabled until this event reports
                // that the selected folder exists.
                ucControlButtons.EnableButton(ControlButton.OK, blnSelectedFolderAvailable);
                this.lblFolderNotFound.Visible = !blnSelectedFolderAvailable;
                ResumeLayout();
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
            }
        }//private void Event_ucFolderSelector_SelectedFolderAvailableChanged(ucFolderSelector obj)

        #region Image File Name Test
        /// <summary>
        /// Returns false when either the folder or the name is empty, and otherwise tests for the
        /// file. Example: folder "img", name "Part1", extension "bmp" checks Path.Combine("img",
        /// "Part1.bmp").
        /// </summary>
        private bool ImageFileExists(string Filename, string Extension) {
            if (string.IsNullOrEmpty(_SavePath)) {
                return false;
            }
            if (string.IsNullOrEmpty(Filename)) {
                return false;
            }
            var sFilepath = System.IO.Path.Combine(_SavePath,
                System.IO.Path.ChangeExtension(Filename, Extension));
            return System.IO.File.Exists(sFilepath);
        }//private bool ImageFileExists(string filename,string Extension)

        /// <summary>
        /// The checks run in order and the first hit wins: an empty name and a name of only spaces
        /// are errors, then invalid characters, then overwrite warnings. If both files exist, only
        /// the image warning is returned.
        /// </summary>
        public Misc.GUI.ValidationResult FilenameValidator(string name) {
            try {
                if (string.IsNullOrEmpty(name)) {
                    var sMsg0 = Msg.S(Str.The_name_must_not_be_empty_.Dflt);
                    var sReasonForInvalid0 = sMsg0.ToTranslatedString();
                    return new ValidationResult(ValidationResult.Value.Error, sReasonForInvalid0);
                }
                // Reached only for non-empty input, so this catches names made up only of white
                // space.
                if (string.IsNullOrWhiteSpace(name)) {
                    var sMsg1 = Msg.S(Str.The_name_must_not_consist_only_of_spaces_.Dflt);
                    var sReasonForInvalid1 = sMsg1.ToTranslatedString();
                    return new ValidationResult(ValidationResult.Value.Error, sReasonForInvalid1);
                }
                ArgBase[] aInvalidCharacters;
                var eNameTestResult = TextValidation.ValidateAsFileName(name, out aInvalidCharacters);
                if (eNameTestResult != NameValidationValue.OK) {
                    var sMsg2 = NameValidationValueHelper.MakeMsg(eNameTestResult, aInvalidCharacters);
                    var sReasonForInvalid2 = sMsg2.ToTranslatedString();
                    return new ValidationResult(ValidationResult.Value.Error, sReasonForInvalid2);
                }

                // An existing file only counts when that file type is going to be written; the
                // same holds for the graphics check below.
                var blnCreatingImage = _SaveImage;
                if (blnCreatingImage && ImageFileExists(name, m_ImageExtension)) {
                    var sMsg3 = Msg.S(Str.An_image_file_of_this_name_already_exists_Saving_will_overwrite_the_existing_image_.Dflt);
                    var sReasonForInvalid3 = sMsg3.ToTranslatedString();
                    return new ValidationResult(ValidationResult.Value.Warning, sReasonForInvalid3);
                }

                var blnCreatingGraphics = _SaveGraphics;
                if (blnCreatingGraphics && ImageFileExists(name, m_GraphicsExtension)) {
                    var sMsg4 = Msg.S(Str.An_image_with_graphics_file_of_this_name_already_exists_Saving_will_overwrite_the_existing_graphics_image_.Dflt);
                    var sReasonForInvalid4 = sMsg4.ToTranslatedString();
                    return new ValidationResult(ValidationResult.Value.Warning, sReasonForInvalid4);
                }

            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
                // When the handler does not rethrow, the name is treated as an error.
                return ValidationResult.Error;
            }
            return ValidationResult.OK;
        }//public Misc.GUI.ValidationResult FilenameValidator(string name)
        #endregion //Image File Name Test

        /// <summary>
        /// Routing through the _Filename setter also refreshes the preview labels.
        /// </summary>
        private void Event_ctrlFilenameWithOSK_UserStringChanged(CtrlLabelWithOSK arg1,string arg2) {
            try {
                _Filename = arg2;
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
            }
        }//private void Event_ctrlFilenameWithOSK_UserStringChanged(CtrlLabelWithOSK arg1,string arg2)

        private void Event_ctrlFilenameWithOSK_UserStringChanging(object sender,CtrlLabelWithOSK.UserStringChangingEventArgs e) {
            try {
                // The typed text is replaced by its cleaned file-name form before the control
                // accepts it.
                e._ModifiedInputString = TextValidation.CreateValidFileName(e._InputString);
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
            }
        }//private void Event_ctrlFilenameWithOSK_UserStringChanging(object sender,CtrlLabelWithOSK.UserStringChangingEventArgs e)

        /// <summary>
        /// Only OK and Cancel close the form, each with its matching DialogResult; any other button
        /// is ignored.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender,ControlButtonClickedEventArgs e) {
            try {
                if (e.ButtonClicked == ControlButton.OK) {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                    return;
                }
                if (e.ButtonClicked == ControlButton.Cancel) {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
            }
        }//private void Event_ucControlButtons_ButtonClicked(object sender,ControlButtonClickedEventArgs e)
        #endregion //Control Event Handlers

        #region Properties
        #region SavePath
        public string _SavePath {
            get {
                return m_savePath;
            }
            set {
                // The overwrite warnings depend on the folder, so a real change revalidates the name.
                var blnChanged = (value != m_savePath);
                // The comparison is an ordinary string equality test, so setting null when the
                // path is already null counts as no change.
                m_savePath = value;
                if (blnChanged) {
                    ctrlFilenameWithOSK.TriggerValidation();
                }
            }
        }
        private string m_savePath;
        #endregion //SavePath

        #region Filename
        /// <summary>
        /// The setter always refreshes the preview labels but does not revalidate the name.
        /// </summary>
        public string _Filename {
            get {
                return m_filename;
            }
            set {
                m_filename = value;
                DisplayFilenames();
            }
        }
        private string m_filename;
        #endregion //Filename

        #region _SensorIndex
        private int _SensorIndex {
            get {
                return m_sensorIndex;
            }
            set {
                m_sensorIndex = value;
            }
        }
        private int m_sensorIndex;
        #endregion //_SensorIndex

        #region SensorName
        private string _SensorName {
            get {
                return m_sensorName;
            }
            set {
                m_sensorName = value;
            }
        }
        private string m_sensorName;
        #endregion //SensorName

        #region SaveImage
        public bool _SaveImage {
            get {
                return m_saveImage;
            }
            set {
                // The preview is redrawn on every set, but validation runs only on a real change,
                // because the overwrite warnings depend on which files will be written.
                var blnChanged = (value != this._SaveImage);
                m_saveImage = value;
                DisplayFilenames();
                if (blnChanged) {
                    ctrlFilenameWithOSK.TriggerValidation();
                }
            }
        }
        private bool m_saveImage;
        #endregion //SaveImage

        #region SaveGraphics
        public bool _SaveGraphics {
            get {
                return m_saveGraphics;
            }
            set {
                // Same pattern as _SaveImage, for the .png file.
                var blnChanged = (value != this._SaveGraphics);
                m_saveGraphics = value;
                DisplayFilenames();
                if (blnChanged) {
                    ctrlFilenameWithOSK.TriggerValidation();
                }
            }
        }
        private bool m_saveGraphics;
        #endregion //SaveGraphics

        #region SaveMultiple
        /// <summary>
        /// The setter only stores the flag; the "###" suffix appears in the preview at the next
        /// DisplayFilenames call.
        /// </summary>
        public bool _SaveMultiple {
            get {
                return m_saveMultiple;
            }
            set {
                m_saveMultiple = value;
            }
        }
        private bool m_saveMultiple;
        #endregion //SaveMultiple

        #endregion //Properties

    }//public partial class FormImageSave : PShadowForm
}//namespace PopupDialogLib
