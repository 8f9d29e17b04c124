/*
 * Contract for storing and looking up Tag objects by string name.
 */
namespace Misc.Tagging
{
    public interface ITagHandler
    {
        bool constainsTag(string name);
        Tag getTag(string name);
        void setTag(string name, Tag tag);
    }
}
