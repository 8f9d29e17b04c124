// Misc.Undo


namespace Misc.Undo
{
    /// <summary>
    /// Round-trips a value through a string; the bool from TryParseValue tells whether parsing
    /// succeeded.
    /// </summary>
    public interface IValueRestorable
    {
        string WriteValue();
        bool TryParseValue(string s);
    }
}
