namespace Misc
{
}
