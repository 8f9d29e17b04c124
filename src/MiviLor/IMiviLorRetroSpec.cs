/*
 * Exposes a read-only RetroLimitsMode, internal to this assembly.
 */
using ParameterLib;

namespace MiviLor
{
  interface IMiviLorRetroSpec
  {
    RetroLimitsMode _LimitsMode { get; }
  }
}
