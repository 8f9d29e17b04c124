/*
 * Subclasses DisplayableParameter; the private constructor stops outside code from creating
 * instances.
 */
using Misc;
using Misc.Copying;

namespace ParameterLib
{
    public class Parameter : DisplayableParameter
    {
        private Parameter()
        {
        }
    }
}
