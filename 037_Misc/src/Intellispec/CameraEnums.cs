namespace Misc.Intellispec
{
}
