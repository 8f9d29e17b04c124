/*
 * Lists three ways list rows can be shaded, each with a Description attribute that can be read at
 * run time to show the choice as text.
 */
using System.ComponentModel;

namespace PopupDialogLib
{
    public enum AlternatingRowsStyle
    {
        [Description ("The rows are displayed alternating in a lighter and darker color.")]
        Normal,

        [Description("The rows are displayed alternating in a lighter and much darker color. This may be necessary due to the gradient of the background of the underlying control, which gets darker toward the bottom, at which point the alternate back color would mix in with the background.")]
        Dark,

        [Description("The rows are not displayed in alternating colors.")]
        None
    }
}
