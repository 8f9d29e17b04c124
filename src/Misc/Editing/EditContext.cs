namespace Misc.Editing
{
    /// <summary>
    /// An edit context that holds nothing: the one the property grid edits in when its caller
    /// hands it none.
    /// </summary>
    public class EditContext : IEditContext
    {
        public static readonly EditContext Empty = new EditContext();
    }
}
