namespace Selmerix.Localization
{
    /// <summary>
    /// Anything that renders as human readable text: a message, a list of messages, spacing, a table.
    /// </summary>
    public interface IMsg
    {
        string MakeHumanReadableString(Msg.Mode mode);
        string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target);
    }
}
