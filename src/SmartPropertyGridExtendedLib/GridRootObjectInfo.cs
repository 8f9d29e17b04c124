/*
 * Wraps a root object that may not be null and shows it through that object's own text, which
 * ToString passes on.
 */
using Misc.Diagnostics;

namespace SmartPropertyGridExtendedLib
{
  /// <summary>
  /// Adapter for a grid root object
  /// </summary>
  public class GridRootObjectInfo
  {
    private readonly IGridRootObject m_rootObject;

    public GridRootObjectInfo(IGridRootObject rootObject)
    {
      ArgumentCheck.FailOnNullR(0, rootObject);

      m_rootObject = rootObject;
    }

    public IGridRootObject RootObject { get { return m_rootObject; } }

    public override string ToString()
    {
      // A null root cannot occur here, since the constructor refused it.
      return RootObject.ToString();
    }
  }
}
