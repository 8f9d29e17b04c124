// Stand-in for the KeyLok USB dongle (Misc.KeyLok.keylok), the licence key that enables the
// defect database. These machines have no dongle: it is never present and enables nothing.
namespace Misc.KeyLok
{
    public static class keylok
    {
        public static bool IsKeyLockPresent()
        {
            return false;
        }

        public static bool IsDefectDBEnabled()
        {
            return IsKeyLockPresent();
        }
    }
}
