/*
 * Contract for models that register views and notify them of changes.
 */
namespace ModelViewLib
{
    public delegate void UpdateEventHandler(object model);
    
    public interface IModel
    {
        void Attach(IView view);
        void Detach(IView view);
        void Notify();
    }
}
