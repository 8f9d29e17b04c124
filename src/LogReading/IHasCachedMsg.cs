/*
 * Declares a contract to rebuild or ensure cached text for a given Msg.Mode.
 */
using Selmerix.Localization;

namespace LogReading
{
    public interface IHasCachedMsg
    {
        void RecreateText(Msg.Mode mode);
        void EnsureText(Msg.Mode mode);
    }
}
