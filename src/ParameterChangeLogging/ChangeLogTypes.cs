/*
 * Lists display kinds for logged parameter values and declares an internal provider that opens and
 * closes a change-log context and reports values.
 */
namespace ParameterChangeLogging
{
  public enum ChangeLogDisplayType
  {
    Unparsed,
    IntegerNumber,
    FractionalNumber,
    Enum,
    Boolean,
    Color,
    Tolerance,
    Range,
    TrackbarValue,
    InternalValueChanged,
    ArchiveRevision,
  }

  interface IChangeLogValueProvider
  {
    void BeginChangeLogContext();
    void EndChangeLogContext();
    bool GetHasValueChanged();
    ChangeLogValueList GetValues();
  }
}
