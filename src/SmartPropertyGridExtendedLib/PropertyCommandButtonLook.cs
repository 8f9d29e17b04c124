/*
 * Paints a grid value cell as a push button instead of an editable value. The caption starts as
 * the value's ToString, or "(null)", is replaced by the CommandButtonAppearanceAttribute caption
 * when the attribute is present, and finally by the IDisplayedAsButton caption when that is
 * non-null. The draw state comes from the button's pressed flag and the property's Enabled state.
 * Painting goes to the grid's DrawManager when it has one, otherwise to the default renderer.
 */
using VisualHint.SmartPropertyGrid;
using System.Drawing;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Drawing;
using Misc.Diagnostics;
using SmartPropertyGridExtendedLib.Interfaces;
using System.Windows.Forms;

namespace SmartPropertyGridExtendedLib
    {
    /// <summary>
    /// A PropertyLook appearance to be used when only painting
    /// a command button. The command button is not an editor - there
    /// isn't anything to be edited for it.
    /// </summary>
    public class PropertyCommandButtonLook
        : PropertyLook
        {
        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, VisualHint.SmartPropertyGrid.PropertyValue.DrawValueIn drawValueIn)
            {
            Property                        prop = propEnum.Property;
            PropertyValue                   pv = prop.Value;
            // Null when the property carries no such attribute; the caption step then keeps the
            // value text.
            CommandButtonAppearanceAttribute caa = (CommandButtonAppearanceAttribute)pv.GetAttribute(typeof(CommandButtonAppearanceAttribute));

            object                          valueObject = Value.GetValue();
            string                          valueText = valueObject != null ? valueObject.ToString() : "(null)";
            if (caa != null)
                {
                valueText = caa.getCaption(prop);
                }


            TextInfo                        textInfo = new TextInfo()
                                                        {
                                                        Color = textColor,
                                                        Font = Value.Font,
                                                        Text = valueText
                                                        };

            //-------------------------------------------------------------------------------------
            //determine the current draw state 
            CommandButtonDrawState          state = CommandButtonDrawState.Empty;

            // Only values implementing IDisplayedAsButton can show as pressed or override the
            // caption; other values draw in the Empty state.
            IDisplayedAsButton              ida = pv.GetValue() as IDisplayedAsButton;
            if (ida != null)
                {
                if (ida._IsPressed)
                    {
                    state = CommandButtonDrawState.Pushed;
                    }

                string  displayText = ida._CaptionText;
                if (displayText != null)
                    {
                    textInfo.Text = displayText;
                    }
                }
            // Assignment rather than OR: a disabled property draws as Disabled even when pressed,
            // dropping the Pushed flag.
            if (!prop.Enabled)
                {
                state = CommandButtonDrawState.Disabled;
                }
            //-------------------------------------------------------------------------------------
            //Now draw depending on the current state
            PropertyGrid                    masterGrid = Value.Grid as PropertyGrid;
            // The custom DrawManager also receives the appearance attribute, which the default
            // renderer is not given.
            DrawManager                     dm = masterGrid.DrawManager as DrawManager;
            if (dm != null)
                {
                Rectangle                   valueButtonArea = new Rectangle(valueRect.Location, valueRect.Size);

                // The button rectangle is a copy of the value rectangle moved down one pixel with
                // its height unchanged, so Y 20 becomes 21.
                valueButtonArea.Y  = valueRect.Y + 1;
                dm.DrawCommandButton(graphics, valueButtonArea, textInfo, state, caa);
                }
            else
                {
                // The fallback draws into the unshifted value rectangle.
                DefaultRenderers.drawCommandButton(graphics, valueRect, textInfo, state);
                }
            }
        }
    }
