/*
 * A label that shows only a thin sunken 3D line, either horizontal or vertical. Choosing the
 * orientation resets its size, and text and auto-sizing are disabled so it keeps that shape.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PopupDialogLib
{
    public class PSeparator : Label
    {
        public PSeparator()
        {
            // The fixed 3D border is what draws the line, since the label itself has no text.
            BorderStyle = BorderStyle.Fixed3D;
            // Setting the property rather than the field applies the starting 400 by 2 size.
            Separator = SeparatorType.Horizontal;
        }

        public enum SeparatorType { Horizontal, Vertical };

        SeparatorType _separatorType;


        [System.ComponentModel.DefaultValue(typeof(PSeparator.SeparatorType), "Horizontal")]
        [System.ComponentModel.Browsable(true)]
        public SeparatorType Separator {
            get
            {
                return _separatorType;
            }

            set
            {
                _separatorType = value;
                // Switching orientation overwrites both dimensions, so any size set earlier is
                // lost.
                if( SeparatorType.Horizontal == _separatorType )
                {
                    Height = 2;
                    Width = 400;
                }
                else
                {
                    Height = 400;
                    Width = 2;
                }
            }
        }

        /// <summary>
        /// Text always reads empty so nothing is drawn over the line.
        /// </summary>
        public override String Text { get { return String.Empty; } }

        public override bool AutoSize { get { return false; } }

        protected override Size DefaultMaximumSize
        {
            get
            {
                // Keeps the thin side at most 2 pixels, matching the size the Separator setter
                // applies.
                Size defaultMaximumSize = ( SeparatorType.Horizontal == _separatorType )
                                          ?   new Size(1920,2)
                                          :   new Size(2,1200);
                return defaultMaximumSize;
            }
        }

    } // class PSeparator

}
