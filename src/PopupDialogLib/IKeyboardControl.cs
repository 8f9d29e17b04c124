using Misc.EventHandling;

namespace PopupDialogLib
{
    public interface IKeyboardControl
    {
        /// <summary>
        /// Listeners are passed as IWeakReferenceListener.
        /// </summary>
        void AddKeyListener(IWeakReferenceListener listener);
        void RemoveKeyListener(IWeakReferenceListener listener);
    }

    /// <summary>
    /// Raised when a text input needs its keyboard set up before it is shown.
    /// </summary>
    public class ConfigureKeyboardEventArgs : System.EventArgs
    {
    }
}
