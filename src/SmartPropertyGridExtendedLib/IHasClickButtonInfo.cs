/*
 * Exposes whether a click fell within the button area.
 */
namespace SmartPropertyGridExtendedLib
    {
    public interface IHasClickButtonInfo
        {
        bool _WasClickedInButtonArea {get;}
        }
    }
