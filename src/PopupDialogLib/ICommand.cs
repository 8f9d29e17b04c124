/*
 * An action that can be carried out and then reversed.
 */
namespace PopupDialogLib
{
    public interface ICommand
    {
        void Execute();
        void Unexecute();
    }
}
