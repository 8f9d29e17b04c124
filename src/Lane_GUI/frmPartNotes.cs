/*
 * Shows and edits a part program's notes in a popup dialog with an on-screen keyboard. The
 * constructor copies the settings and checks the ppnotes_edit permission once, and that flag then
 * drives the keyboard, the buttons, the layout and the key handlers. OnShown finds the part
 * program (the current one, an already loaded one, or one loaded under a progress bar) and copies
 * its notes into the text box as originalText. A 300 ms timer compares the text with originalText
 * to enable OK and Undo. OK saves changed notes and logs the change, Undo restores originalText,
 * and Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Intellispec;
using Misc.GUI;
using ImageLib;
using PopupDialogLib;
using Misc.Exceptions;
using Logging;

namespace Lane_GUI {
   public partial class frmPartNotes : PopupDialogLib.PShadowForm {

      #region settings for Form
      //
      public class Settings {
         /// <summary>
         /// Identifies whose notes are shown; OnShown compares its _ID and _IsLoaded against the
         /// inspection manager to decide how to get the program.
         /// </summary>
         public PartProgramDescriptor PPDescr;

         #region contructors/defaults
         //
         //
         public Settings() {
         }

         /// <summary>
         /// Builds a new descriptor from the source's, so reassigning PPDescr on the caller's
         /// Settings afterwards does not affect the form.
         /// </summary>
         public Settings(Settings src) {
            PPDescr = new PartProgramDescriptor(src.PPDescr);
         }

         /// <summary>
         /// With a current part program, the descriptor takes its name and ID with the flag true;
         /// without one, it uses the placeholder name, the current ID and the flag false.
         /// </summary>
         public static Settings CreateDefault() {
            InspectionManagerLib.InspectionPartProgram partProgram = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;
            PartProgramDescriptor PPDescr 
               = (partProgram != null)
               ? new PartProgramDescriptor(partProgram._PartProgramName, partProgram._PartProgramID, true)
               : new PartProgramDescriptor(TextHelper.PlaceHolderForUnknown, InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgramID, false);
            return new Settings() {
               PPDescr = PPDescr,
            };
         }
         //
         #endregion
      }
      //
      #endregion
      //

      #region ctor
      /// <summary>
      /// ctor
      /// </summary>
      public frmPartNotes() : this(Settings.CreateDefault()) {
      }
      #endregion
      #region private readonly fields
      //
      //
      readonly bool m_hasEditPermission;
      /// <summary>
      /// Private copy made in the constructor; nothing else in the form replaces it.
      /// </summary>
      readonly Settings m_settings;
      //
      #endregion
      //

      #region private string fields
      //
      //
      string originalText = "";
      //
      #endregion
      //

      #region private readonly StrDict m_text
      /// <summary>
      /// form text in the local language
      /// </summary>
      readonly StrDict m_text = new StrDict();
      #endregion
      //

      #region private InspectionManagerLib.InspectionPartProgram m_editedPartProgram;
      InspectionManagerLib.InspectionPartProgram m_editedPartProgram;
      #endregion
      //
      //
      #region ctor frmEditPPNotes
      /// <summary>
      /// ctor with settings
      /// </summary>
      /// <param name="settings"></param>
      public frmPartNotes(Settings settings) {
         try {
            // Every exception in this constructor goes to DefaultExceptionHandler and is rethrown
            // only when Handle returns true; the other handlers in this file follow the same
            // pattern.
            m_settings = new Settings(settings);
            m_hasEditPermission = PermissionsLib.Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, PermissionsLib.Permission.ppnotes_edit);

            InitializeComponent();
            kbd._DisabledCharacters = ""; // Allow CR and LF
            SetText();
            // With permission, the keyboard types into the text box and Return inserts CR LF;
            // without it, the keyboard is disabled and OK and Undo are switched off, leaving only
            // Cancel.
            if (m_hasEditPermission) {
               kbd.TargetControl = txtTheText;
               kbd._EnterCrlfTextOnReturnKey = true;
            } else {
               kbd.Enabled = false;
               ucControlButtons.EnableButtons(ControlButtons.OK | ControlButtons.Undo, false);
            }
            if (ThemesHelper.Is6i) {
               txtTheText.BackColor = ThemesHelper.NotepadBackcolor;
            }
            new MoveHandle(lblTitle, Color.Red);

         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }// ctor
      #endregion

      protected override void OnShown(EventArgs e) {
         base.OnShown(e);
         // A matching ID reuses the current program; otherwise a loaded program is fetched
         // directly, and an unloaded one goes through LoadPartProgramForEdit, which shows a
         // progress bar.
         if (m_settings.PPDescr._ID == InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgramID) {
            m_editedPartProgram = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;
         } else {
            if (m_settings.PPDescr._IsLoaded) {
               m_editedPartProgram = InspectionManagerLib.InspectionManager.Instance().GetPartProgram(m_settings.PPDescr._ID);
            } else {
               // The program is not loaded yet, so load it
               m_editedPartProgram = LoadPartProgramForEdit(m_settings.PPDescr._ID);
            }
         }
         // If no program is found, a red status replaces the notes and everything except Cancel is
         // disabled; originalText stays "", so OK can never save.
         if (m_editedPartProgram == null) {
            lblStatus.Text = GetText("@Failed to load the part program.");
            txtTheText.Text = "";
            lblStatus.Visible = true;
            lblStatus.BringToFront();
            tmrUpdate.Enabled = false;
            kbd.Enabled = false;
            txtTheText.Enabled = false;
            ucControlButtons.EnableButtons(ControlButtons.OK | ControlButtons.Undo, false);
         } else {
            // Null notes become "" so the text comparisons in SetUndoEnable and OnOK stay valid,
            // and the caret is placed after the last character.
            originalText = m_editedPartProgram._PartNotes ?? "";

            txtTheText.Text = originalText;
            txtTheText.SelectionStart = txtTheText.Text.Length;
            txtTheText.SelectionLength = 0;
            kbd.Enabled = m_hasEditPermission;
            txtTheText.Enabled = m_hasEditPermission;

            tmrUpdate.Enabled = false;
            tmrUpdate.Interval = 300; //ms
            // The timer only runs for users who can edit, because only they can change the text
            // that it compares.
            tmrUpdate.Enabled = m_hasEditPermission;
         }
         // A read-only user with blank notes (including after a failed load) sees an italic
         // message instead; OnOK never saves it because it requires edit permission.
         if (!m_hasEditPermission && originalText.Trim() == "") {
            txtTheText.Text = GetText("@Notes are empty.");
            txtTheText.Font = new System.Drawing.Font(txtTheText.Font, System.Drawing.FontStyle.Italic);
         }
      }
      InspectionManagerLib.InspectionPartProgram LoadPartProgramForEdit(PartProgramID ppID) {
         // The using block closes the progress bar session whether GetPartProgram returns or
         // throws.
         using (Selmerix.Controls.ProgressBarSession progressBarSession = Selmerix.Controls.ProgressBarManager.OpenSession(txtTheText, Selmerix.Controls.ProgressBarCaller.frmEditPPForm_PartNotesBtn, 1, 1, 1)) {
            return InspectionManagerLib.InspectionManager.Instance().GetPartProgram(ppID);
         }
      }

      private void SetText() {
         // Keys map to localized defaults in m_text; GetText looks them up by the same key
         // strings, so a key changed here must also change where it is read.
         m_text.Add("@Failed to load the part program.", Str.Failed_to_load_the_part_program_.Dflt);
         m_text.Add("@Notes are empty.", Str.Notes_are_empty_.PartProgram);
         m_text.Add("@Part Program Notes", Str.Part_Program_Notes.Dflt);
         m_text.Add("@Part Program", Term.Part_Program.Dflt);
         //
         ReSetText();
      }

      private void ReSetText() {
         //
         lblTitle.Text = Text = GetText("@Part Program Notes");
         //
         string PlaceHolder = TextHelper.PlaceHolderForUnknown;
         // Shows the localized 'Part Program' with a colon appended, two spaces, then the program
         // name, or the placeholder when the name is null.
         lblEditingNow.Text = TextHelper.AppendColon(GetText("@Part Program")) + TextHelper.Spaces(2) +
            (m_settings.PPDescr._Name ?? PlaceHolder);
      }

      string GetText(string sKeyFormat, params ArgBase[] args) {
         return m_text.GetText(sKeyFormat, args);
      }


      #region OnLoad
      /// <summary>
      /// Things to do when the form first loads
      /// </summary>
      /// <param name="e"></param>
      protected override void OnLoad(EventArgs e) {
         base.OnLoad(e);
         DoLayout();
      }
      #endregion

      // Layout: place windows in their proper positions given:
      // the local screen size and client window size
      void DoLayout() {
         // Starts from the designer size; a read-only form is narrowed to kbd.Left, which cuts the
         // keyboard area off so only the text area remains.
         int X = Width;
         int Y = Height;
         if (!m_hasEditPermission) {
            X = kbd.Left;
         } else {
            // test if screen is big enough
            int width = X - Padding.Right - kbd.Margin.Right - kbd._NeedsSize.Width;
            // If the space left of the keyboard would be narrower than kbd.Left, the form grows to
            // the keyboard's right edge plus margins; with the designer values, 732 + 954 + 20 =
            // 1706 plus Padding.Right.
            if (width < kbd.Left) {
               width = kbd.Left;
               X = kbd.Right + kbd.Margin.Right + Padding.Right;
            }
         }
         LayoutHelper.PlaceOnScreen(this, X, Y);
         lblTitle.PerformLayoutAsTitleLabel();
      }

      /// <summary>
      /// Enables OK and Undo exactly when the text differs from originalText; with no program or no
      /// permission it changes nothing, so the buttons keep the state set earlier.
      /// </summary>
      void SetUndoEnable() {
         try {
            if (_EditedPartProgram != null && m_hasEditPermission) {
               ucControlButtons.EnableButtons(ControlButtons.OK | ControlButtons.Undo, (txtTheText.Text != originalText));
            }
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }
      InspectionManagerLib.InspectionPartProgram _EditedPartProgram {
         get {
            return m_editedPartProgram;
         }
      }


      #region Event_tmrUpdate_Tick
      /// <summary>
      /// The timer polls every 300 ms, so button states can lag behind typing by up to one
      /// interval.
      /// </summary>
      private void Event_tmrUpdate_Tick(object sender, EventArgs e) {
         try {
            SetUndoEnable();
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }
      #endregion

      #region OnCancel
      /// <summary>
      /// Discard any changes to current job then close the window
      /// </summary>
      protected virtual void OnCancel() {
         try {
            DialogResult = DialogResult.Cancel;
            Close();
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }
      #endregion

      #region OnUndo
      /// <summary>
      /// Perform an Undo to discard changes to the current text
      /// </summary>
      protected virtual void OnUndo() {
         try {
            // Restores the loaded notes with the caret at the end; the buttons are updated on the
            // next timer tick.
            txtTheText.Text = originalText;
            txtTheText.SelectionStart = txtTheText.Text.Length;
            txtTheText.SelectionLength = 0;
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }
      #endregion

      #region OnOK
      /// <summary>
      /// Take whatever action the user requested by pushing "OK" then exit the window
      /// </summary>
      protected virtual void OnOK() {
         try {
            // Saves and logs only when a program is loaded, the user may edit, and the text
            // differs from originalText; otherwise OK just closes.
            if(_EditedPartProgram != null && m_hasEditPermission && (txtTheText.Text!= originalText)) {
               _EditedPartProgram._PartNotes = txtTheText.Text;
               InspectionManagerLib.InspectionManager.Instance().SavePartProgram(_EditedPartProgram, false);
               Log.writeInfo(Msg.S(Str.Notes_have_changed_for_part_program_R0_.Dflt, (Selmerix.Localization.Name)_EditedPartProgram._PartProgramName));
            }
            // OK is returned even when nothing was saved.
            DialogResult = DialogResult.OK;
            Close();
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }
      #endregion

      #region propagates OnFormClosing
      protected override void OnFormClosing2(FormClosingEventArgs e) {
         // Stops the timer first so no further tick calls SetUndoEnable while the form is closing.
         tmrUpdate.Enabled = false;
         base.OnFormClosing2(e);
      }
      #endregion

      private void Event_txtTheText_KeyDown(object sender, KeyEventArgs e) {
         try {
            // Marks the key as handled when the user cannot edit, so typing cannot change the
            // text.
            if (!m_hasEditPermission) {
               e.Handled = true;
            }
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }

      private void Event_txtTheText_KeyPress(object sender, KeyPressEventArgs e) {
         try {
            if (!m_hasEditPermission) {
               e.Handled = true;
            }
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }

      private void Event_ucTransControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e) {
         try {
            // Any other button value throws IllegalDefaultCase, which goes to the same handler
            // below.
            switch (e.ButtonClicked) {
               case PopupDialogLib.ControlButton.Cancel: OnCancel(); break;
               case PopupDialogLib.ControlButton.OK: OnOK(); break;
               case PopupDialogLib.ControlButton.Undo: OnUndo(); break;
               default: throw new IllegalDefaultCase(e.ButtonClicked);
            }
         } catch (Exception exc) {
            if (DefaultExceptionHandler.Handle(exc)) throw;
         }
      }
   }
}
