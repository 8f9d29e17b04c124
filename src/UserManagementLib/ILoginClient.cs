/*
 * Declares a login client contract that exposes a LoginControl and a flag saying whether login is
 * allowed.
 */
using OverviewControlsLib;

namespace UserManagementLib
{
    public interface ILoginClient
    {
        LoginControl LoginControl { get; }

        bool LoginAllowed { get; }
    }
}
