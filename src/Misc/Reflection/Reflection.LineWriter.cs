/*
 * Declares a callback that takes output one line at a time.
 */
namespace Misc.Reflection
{
    public delegate void LineWriter(string line);
}
