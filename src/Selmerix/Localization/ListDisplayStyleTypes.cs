using System.Collections.Generic;

namespace Selmerix.Localization
{
    public enum Quotes { None, Single, Double }

    public enum ListItemSeparator { Comma, Semicolon }

    public enum Comparison { Equal, NotEqual, LessThan, LessThanOrEqual, GreaterThan, GreaterThanOrEqual }

    public class NameValueList : List<NameValuePair>
    {
    }

    /// <summary>
    /// A message that the user can click to go to the place its link names.
    /// </summary>
    public interface INavigationLink
    {
        LinkToken Link { get; }
    }
}
