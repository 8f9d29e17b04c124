using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// A description assembled from messages (sentences, spacing, parenthesised notes), rendered
    /// one after the other.
    /// </summary>
    public class HiddenText : RecursiveMsgList
    {
    }
}
