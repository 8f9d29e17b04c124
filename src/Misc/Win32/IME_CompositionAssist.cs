namespace Misc.Win32
{
}
