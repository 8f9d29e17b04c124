/*
 * Limits an enum-selection attribute to RegionExtraction values. The constructor first passes the
 * values to the base attribute in the default mode. It then checks each value and throws if any of
 * them is not a single defined member.
 */
using Misc.Exceptions;

namespace RemoteClassLib
{
  public class RegionExtractionSelectableFromAttribute : Misc.Attributes.EnumValuesSelectableFromAttribute
  {

    /// <summary>
    /// Accepts the listed single values and the other single members (the registrations' extraction
    /// methods); an OR-ed combination of flags matches none of them and fails.
    /// </summary>
    private static bool ValidSelection(RegionExtraction re)
    {
      if(re == RegionExtraction.ExtractNotSet)
        return true;
      if(re == RegionExtraction.ExtractCircular)
        return true;
      if(re == RegionExtraction.ExtractRadial)
        return true;
      if(re == RegionExtraction.ExtractHorizontal)
        return true;
      if(re == RegionExtraction.ExtractVertical)
        return true;
      if(re == RegionExtraction.ExtractHorizontalAndVertical)
        return true;
      // IsDefined is true only when the value equals a named member. An OR of members fails unless
      // that exact combined value is itself declared.
      if(System.Enum.IsDefined(typeof(RegionExtraction), re))
        return true;
      return false;
    }

    #region constructor and interface

    public RegionExtractionSelectableFromAttribute(RegionExtraction firstSelectable, params RegionExtraction[] otherSelectables)
      : base(Misc.Attributes.EnumMode.Default, convert<RegionExtraction>(firstSelectable, otherSelectables))
    {
      // The flag records the result for every argument, and one exception covers them all. This
      // check runs only after the base constructor has received the converted values.
      bool valid = true;
      if(!ValidSelection(firstSelectable))
        valid = false;
      foreach(RegionExtraction re in otherSelectables)
        if(!ValidSelection(re))
          valid = false;
      if(!valid)
      {
        throw new AttributeUsageException("Please pass each valid selection as a different argument. Don't pass the selection by or-ing the arguments.");
      }
    }

    #endregion

  }

}
