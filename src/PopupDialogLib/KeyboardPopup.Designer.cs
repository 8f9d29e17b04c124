using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel;

using Misc.GUI;
using Misc.Exceptions;
using Misc;
using Screens;

namespace PopupDialogLib
{
  public class KeyboardPopup : PShadowForm, IOSKPopup
  {
    public const string DefaultDisabledCharacters = "*?:\\/|<>\",";
    

    private IContainer components;

    public KeyboardControlV2 kybd;


    [DefaultValue(DefaultDisabledCharacters)]
    public string _DisabledCharacters
    {
      get { return kybd._DisabledCharacters; }
      set { kybd._DisabledCharacters = value; }
    }
    [DefaultValue("")]
    public string _HiddenCharacters
    {
      get { return kybd._HiddenCharacters; }
      set { kybd._HiddenCharacters = value; }
    }

    [DefaultValue(KeyboardControlV2.SpecialLayout.None)]
    public KeyboardControlV2.SpecialLayout _SpecialLayout
    {
      get { return kybd._SpecialLayout; }
      set { kybd._SpecialLayout = value; }
    }

    public void AddAllowedCharacters(string sAllowed)
    {
      kybd.AddAllowedCharacters(sAllowed);
    }

    public void AddDisabledCharacters(string sDisabled)
    {
      kybd.AddDisabledCharacters(sDisabled);
    }


    public class Manager : FloatingOSKManager
    {
      private class KeyboardSettings : OSKPopupSettings
      {
        public string DisabledCharacters;
        public string HiddenCharacters;
        public KeyboardControlV2.SpecialLayout SpecialLayout;

        public bool OnClose_RestoreTextOnEmpty = true; //When leaving the keyboard, with the text box empty, we restore the text from prior to opening the OSK. if set to FALSE, the textbox will remain empty.
        public bool CloseOnEnterKey = true;

        public KeyboardSettings(string disabledCharacters, string hiddenCharacters)
        {
          DisabledCharacters = disabledCharacters == null ? "" : disabledCharacters;
          HiddenCharacters = hiddenCharacters == null ? "" : hiddenCharacters;
        }
        public KeyboardSettings()
          : this(KeyboardPopup.DefaultDisabledCharacters, "")
        {
        }

        public override OSKPopupSettings Copy()
        {
          return (KeyboardSettings)MemberwiseClone();
        }
      }

      private string m_textOnOSKPopup;
      private bool m_escapeKeyPressed = false;

      public Manager(IWin32Window owner)
        : base(owner)
      {
      }

      protected override IOSKPopup NewKeyboard()
      {
        return new KeyboardPopup();
      }

      protected override OSKPopupSettings NewInputSettings()
      {
        return new KeyboardSettings();
      }

      protected override Control TargetControl
      {
        get
        {
          KeyboardPopup kyb = ThisKeyboard as KeyboardPopup;
          if (kyb != null)
            return kyb.TargetControl;
          return null;
        }
        set
        {
          KeyboardPopup kyb = ThisKeyboard as KeyboardPopup;
          if (kyb != null)
            kyb.TargetControl = (TextBox)value;
        }
      }

      protected override void ApplySettings(OSKPopupSettings settings)
      {
        KeyboardSettings kset = (KeyboardSettings)settings;
        KeyboardPopup kyb = (KeyboardPopup)ThisKeyboard;
        if (kyb != null)
        {
          kyb._DisabledCharacters = kset.DisabledCharacters;
          kyb._HiddenCharacters = kset.HiddenCharacters;
          kyb._SpecialLayout = kset.SpecialLayout;
        }
      }

      public bool IsPopupVisible()
      {
        KeyboardPopup kyb = (KeyboardPopup)ThisKeyboard;
        return kyb != null && !kyb.IsDisposed && kyb.Visible;
      }

      protected override void OnPopup()
      {
        this.m_escapeKeyPressed = false;

        TextBox txt = TargetControl as TextBox;
        if (txt != null)
        {
          txt.SelectAll();
          txt.Focus();
          this.m_textOnOSKPopup = txt.Text;
          txt.KeyDown -= Event_txt_KeyDown;
          txt.KeyDown += Event_txt_KeyDown;
        }
        base.OnPopup();
      }

      private void Event_txt_KeyDown(object sender, KeyEventArgs e)
      {
        try
        {
          bool mustClose = false;
          if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))
          {
            KeyboardSettings settings = (KeyboardSettings)GetActiveSettings();
            mustClose |= settings.CloseOnEnterKey;
          }

          if (e.KeyCode == Keys.Escape)
          {
            mustClose = true;
            this.m_escapeKeyPressed = true;
          }

          if (mustClose)
          {
            KeyboardPopup kyb = (KeyboardPopup)ThisKeyboard;
            if (kyb != null)
              kyb.Close();
          }
        }
        catch (Exception ex)
        {
	        if (DefaultExceptionHandler.Handle(ex)) throw;
        }
      }

      protected override void OnPopupClosed(DialogResult dlr)
      {
        TextBox txt = TargetControl as TextBox;
        if (txt != null)
        {
          txt.KeyDown -= Event_txt_KeyDown;

          bool restoreText = false;

          if (txt.Text == "")
          {
            KeyboardSettings settings = (KeyboardSettings)GetActiveSettings();
            restoreText |= settings.OnClose_RestoreTextOnEmpty;
          }
          restoreText |= this.m_escapeKeyPressed;
          
          if (restoreText && m_textOnOSKPopup != null)
          {
            txt.Text = this.m_textOnOSKPopup;
          }
        }
        base.OnPopupClosed(dlr);
      }

      public void SetKeyboardSettingsForControls(string disabledCharacters, string hiddenCharacters, params TextBox[] ctrls)
      {
        SetKeyboardSettingsForControls(KeyboardControlV2.SpecialLayout.None, disabledCharacters, hiddenCharacters, ctrls);
      }
      public void SetKeyboardSettingsForControls(KeyboardControlV2.SpecialLayout specialLayout, string disabledCharacters, string hiddenCharacters, params TextBox[] ctrls)
      {
        SetSettingsForControls(new KeyboardSettings(disabledCharacters, hiddenCharacters) { SpecialLayout = specialLayout }, ctrls);
      }

      new public void Register(IOSKNotify owner, params TextBox[] ctrls)
      {
        base.Register(owner, ctrls);
      }
    }





    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.kybd = new KeyboardControlV2();
      this.SuspendLayout();
      // 
      // kybd
      // 
      this.kybd.Location = new System.Drawing.Point(0, 0);
      this.kybd.MaximumSize = new System.Drawing.Size(954, 402);
      this.kybd.MinimumSize = new System.Drawing.Size(954, 402);
      this.kybd.Name = "kybd";
      this.kybd.Size = new System.Drawing.Size(954, 402);
      this.kybd.TabIndex = 0;
      this.kybd.EnterPressed += new System.ComponentModel.CancelEventHandler(this.Event_kybd_EnterPressed);
      this.kybd.SizeChanged += new System.EventHandler(this.Event_kybd_SizeChanged);
      // 
      // KeyboardPopup
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(950, 384);
      this.ControlBox = false;
      this.Controls.Add(this.kybd);
      this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "KeyboardPopup";
      this.ResumeLayout(false);

    }

    #endregion

    public KeyboardPopup()
    {
      InitializeComponent();
      this.kybd.Visible = true;
      new MoveHandle(this, System.Drawing.Color.Red);
    }

    private void Event_kybd_SizeChanged(object sender, EventArgs e)
    {
      try
      {
        DoLayout();
      }
      catch (Exception ex)
      {
	      if (DefaultExceptionHandler.Handle(ex)) throw;
      }
    }

    public TextBox TargetControl
    {
      get { return kybd.GetTargetControl(); }
      set { kybd.TargetControl = value; }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      DoLayout();
    }

    public Size GetSizeNeeded()
    {
      return kybd._NeedsSize;
    }

    private void DoLayout()
    {
      Size sz = kybd._NeedsSize;
      Point loc = (this.StartPosition == FormStartPosition.Manual ? this.Location : SystemScreen.GetSystemScreen().Bounds.Location);
      this.Bounds = new Rectangle(loc, sz);
    }

    private void Event_kybd_EnterPressed(object sender, CancelEventArgs e)
    {
      try
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      catch (Exception ex)
      {
	      if (DefaultExceptionHandler.Handle(ex)) throw;
      }
    }
  }
}
