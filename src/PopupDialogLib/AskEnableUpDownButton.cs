/*
 * Callback whose handler sets, through ref flags, whether up and down are enabled.
 */
namespace PopupDialogLib
{
    public delegate void AskEnableUpDownButton(ref bool enableUp, ref bool enableDown);
}
