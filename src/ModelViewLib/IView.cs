/*
 * Views implement Update, which receives the model object raising the notification.
 */
namespace ModelViewLib
{
    public interface IView
    {
        void Update(object sender);
    }
}
