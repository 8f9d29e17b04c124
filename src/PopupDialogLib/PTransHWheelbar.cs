/*
 * Provides the horizontal variant of the wheelbar control by overriding the base class's mode and
 * button-image members. GetButtonImage maps the base class's Top/Bottom end to Left/Right. It then
 * picks a pool icon: the disabled one when the control is disabled, otherwise the normal or
 * pressed one. Six image properties hold those pool icons. Each setter stores the new value and
 * calls Refresh so the control repaints with it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Misc;

using IntellispecResources;

namespace PopupDialogLib
{
  public partial class PTransHWheelbar : PTransWheelbarBase
  {
    /// <summary>
    /// Nothing in InitializeComponent assigns this, so it stays null unless components are added,
    /// which is why Dispose checks it.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public PTransHWheelbar()
    {
      InitializeComponent();
    }
    protected override void Dispose(bool disposing)
    {
      // The container is released only on explicit disposal; when disposing is false only the base
      // class's disposal runs.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // PTransHWheelbar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Name = "PTransHWheelbar";
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// The mode is fixed to Horizontal for this subclass; it has no setter.
    /// </summary>
    protected override Mode _Mode
    {
      get { return Mode.Horizontal; }
    }
    protected override Image GetButtonImage(Enumerations.TopOrBottom where_,
        bool isPressed)
    {
      // Top maps to Left and every other value maps to Right. For example, where_ = Bottom gives
      // Right, so a Bottom request returns a right-button icon.
      Enumerations.LeftOrRightT buttonPos =
          where_ == Enumerations.TopOrBottom.Top ?
          Enumerations.LeftOrRightT.Left : Enumerations.LeftOrRightT.Right;
      // The disabled check comes first, so isPressed is ignored while the control is disabled.
      if (!Enabled)
      {
        if (buttonPos == Enumerations.LeftOrRightT.Left)
          return IconPool.getImage(_ImageLeftButtonDisabled);
        else
          return IconPool.getImage(_ImageRightButtonDisabled);
      }
      else
      {
        // An enabled left button returns its pressed icon only when isPressed is true.
        if (buttonPos == Enumerations.LeftOrRightT.Left)
        {
          if (!isPressed)
            return IconPool.getImage(_ImageLeftButton);
          else
            return IconPool.getImage(_ImageLeftButtonPressed);
        }
        else
        {
          // The right button follows the same rule as the left, using its own pair of icons.
          if (!isPressed)
            return IconPool.getImage(_ImageRightButton);
          else
            return IconPool.getImage(_ImageRightButtonPressed);
        }
      }
    }
    #region Image properties

    /// <summary>
    /// The initializer matches the DefaultValue attribute below, so the designer treats this value
    /// as unchanged and does not serialize it.
    /// </summary>
    private PoolIcon m_imageLeftButton = PoolIcon.LeftHorizontalButton;
    /// <summary>
    /// This gets/sets the image of the left button.
    /// </summary>
    [DefaultValueAttribute(PoolIcon.LeftHorizontalButton)]
    public PoolIcon _ImageLeftButton
    {
      get { return m_imageLeftButton; }
      set
      {
        m_imageLeftButton = value;
        // Refresh repaints at once, and painting reads the new icon through GetButtonImage.
        Refresh();
      }
    }

    private PoolIcon m_imageLeftButtonPressed =
        PoolIcon.PressedLeftHorizontalButton;
    /// <summary>
    /// This gets/sets the image of the pressed left button.
    /// </summary>
    [DefaultValueAttribute(PoolIcon.PressedLeftHorizontalButton)]
    public PoolIcon _ImageLeftButtonPressed
    {
      get { return m_imageLeftButtonPressed; }
      set
      {
        m_imageLeftButtonPressed = value;
        Refresh();
      }
    }
    private PoolIcon m_imageLeftButtonDisabled =
        PoolIcon.DisabledLeftHorizontalButton;
    /// <summary>
    /// This gets/sets the image of the disabled left button.
    /// </summary>
    [DefaultValueAttribute(PoolIcon.DisabledLeftHorizontalButton)]
    public PoolIcon _ImageLeftButtonDisabled
    {
      get { return m_imageLeftButtonDisabled; }
      set
      {
        m_imageLeftButtonDisabled = value;
        Refresh();
      }
    }
    private PoolIcon m_imageRightButton =
        PoolIcon.RightHorizontalButton;
    /// <summary>
    /// This gets/sets the image of the right button.
    /// </summary>
    [DefaultValueAttribute(PoolIcon.RightHorizontalButton)]
    public PoolIcon _ImageRightButton
    {
      get { return m_imageRightButton; }
      set
      {
        m_imageRightButton = value;
        Refresh();
      }
    }

    private PoolIcon m_imageRightButtonPressed =
        PoolIcon.PressedRightHorizontalButton;
    /// <summary>
    /// This gets/sets the image of the pressed right button.
    /// </summary>
    [DefaultValueAttribute(PoolIcon.PressedRightHorizontalButton)]
    public PoolIcon _ImageRightButtonPressed
    {
      get { return m_imageRightButtonPressed; }
      set
      {
        m_imageRightButtonPressed = value;
        Refresh();
      }
    }
    private PoolIcon m_imageRightButtonDisabled =
        PoolIcon.DisabledRightHorizontalButton;
    /// <summary>
    /// This gets/sets the image of the disabled right button.
    /// </summary>
    [DefaultValueAttribute(PoolIcon.DisabledRightHorizontalButton)]
    public PoolIcon _ImageRightButtonDisabled
    {
      get { return m_imageRightButtonDisabled; }
      set
      {
        // Like the other five setters, this stores the icon without validation and then repaints.
        m_imageRightButtonDisabled = value;
        Refresh();
      }
    }
    #endregion
  }
}
