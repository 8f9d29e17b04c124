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
}
