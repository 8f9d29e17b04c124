using Misc.Intellispec;

namespace ImageLib
{
}
