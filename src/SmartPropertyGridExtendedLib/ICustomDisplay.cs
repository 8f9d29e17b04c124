/*
 * Items supply their own grid name, description, category, icon and enabled or visible state;
 * name, description and visibility can also be computed from an external state object.
 */
using IntellispecResources;

namespace SmartPropertyGridExtendedLib
    {
    public interface ICustomDisplay
        {
        string DisplayName { get; }
        string Description { get; }
        string CategoryName { get; }
        PoolIcon Icon { get;}
        bool IsEnabled { get; }
        string getDisplayName(object  externalState);
        string getDescription(object  externalState);
        bool getVisible(object  externalState);
        bool IsVisible { get; }
        }
    }
