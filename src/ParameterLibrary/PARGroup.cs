/*
 * Abstract base for parameter groups that act as containment-inheritance containers.
 */
namespace ParameterLibrary
{
    public abstract class PARGroup : PARLibraryElement, ParameterLib.RetroSpec.IContainmentInheritanceContainer
    {
        protected PARGroup() { }
    }
}
