namespace Misc.Collections
{
    /// <summary>A named item of a SelectionSet and whether it is selected.</summary>
    public class SelectionItem
    {
        public string Name { get; private set; }
        public bool Selected { get; set; }

        public SelectionItem(string name, bool selected)
        {
            Name = name;
            Selected = selected;
        }
    }
}
