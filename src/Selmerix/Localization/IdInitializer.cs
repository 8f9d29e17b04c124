namespace Selmerix.Localization
{
    static partial class IdInitializer
    {
        // This method is called so that we can get Visual Studio to automatically
        // check hard coded strings for us.
        static private void Register(StrID id)
        {
            // Only forwards to the shared StrID registry; this wrapper adds no checks.
            StrID.Register(id);
        }
    }
}
