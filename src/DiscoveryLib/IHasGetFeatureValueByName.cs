/*
 * Declares one method returning an integer for a named feature.
 */
using System;

namespace DiscoveryLib
{
  public interface IHasGetFeatureValueByName
  {
    int GetFeatureValueByName(IntPtr hAcq, string featureName);
  }
}
