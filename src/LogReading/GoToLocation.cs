/*
 * Four named targets for moving a scrolled view: top, bottom, page up and page down.
 */
namespace LogReading
{
    public enum GoToLocation
    {
        ScrollTop,
        ScrollBottom,
        PageUp,
        PageDown,
    }
}
