/*
 * Supplies one static caption, created through Msg.L on each read, as the default dialog title.
 */
using Selmerix.Localization;

namespace GUIElementsLib
{
    public static class ProjectCaptions
    {
        public static Msg DefaultDialogTitleCaption
        {
            get
            {
                return Msg.L("@Intellispec SeriesV");
            }
        }
  }
}
