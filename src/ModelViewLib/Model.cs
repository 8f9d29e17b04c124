namespace ModelViewLib
{
    public abstract class Model : IModel
    {
        private event UpdateEventHandler _views;
        //attach view to Update events
        public void Attach(IView view)
        {
            // Each call adds another subscription, so attaching the same view twice makes it
            // update twice per notify.
            _views += view.Update;
        }
        //detach view from Update events
        public void Detach(IView view)
        {
            _views -= view.Update;
        }
        //trigger view Update events
        public void Notify()
        {
            // With no views attached the event is null and nothing runs.
            _views?.Invoke(this);
        }
    }
}
