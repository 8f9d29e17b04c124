using System.Drawing;

namespace Misc.GUI
{
    /// <summary>
    /// Where a dialog goes on a screen: which point of the screen rectangle (or an explicit
    /// point) the given component of the dialog is put on (LayoutHelper.FindPlacementOnScreen).
    /// </summary>
    public class ControlPlacement
    {
        public readonly Rectangle _ScreenRectangle;
        public readonly ScreenComponent _ScreenComponent;
        public readonly DialogComponent _ComponentToPlace;
        public readonly Point _PlacedOn;

        public ControlPlacement(Rectangle screenRectangle, ScreenComponent screenComponent,
            DialogComponent componentToPlace, Point placedOn)
        {
            _ScreenRectangle = screenRectangle;
            _ScreenComponent = screenComponent;
            _ComponentToPlace = componentToPlace;
            _PlacedOn = placedOn;
        }

        /// <summary>The dialog's centre on the screen's centre.</summary>
        public static ControlPlacement CenterOnScreen(Rectangle screenRectangle)
        {
            return new ControlPlacement(screenRectangle, ScreenComponent.Center, DialogComponent.Center, Point.Empty);
        }
    }
}
