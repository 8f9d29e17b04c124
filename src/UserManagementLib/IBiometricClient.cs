/*
 * Adds to the login client contract a flag telling whether asynchronous login is allowed.
 */
namespace UserManagementLib
{
    public interface IBiometricClient : ILoginClient
    {
        bool AsynchronousLoginAllowed { get; }
    }
}
