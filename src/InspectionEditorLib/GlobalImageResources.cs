/*
 * Declares an internal image resource class that only inherits its base.
 */
using IntellispecResources.Resources;
namespace InspectionEditorLib
{
    internal class GlobalImageResources : GlobalImageResourcesBase
    {
        public GlobalImageResources()
        {

        }
    }
}
