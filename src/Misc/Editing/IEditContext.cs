namespace Misc.Editing
{
    /// <summary>
    /// The edit session in which values are changed (handed by the property grid to the objects
    /// it edits).
    /// </summary>
    public interface IEditContext
    {
    }
}
