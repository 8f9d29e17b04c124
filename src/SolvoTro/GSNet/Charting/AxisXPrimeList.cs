/*
 * Holds the X-prime axes of a grid and keeps each series drawing's X-prime index in range. The
 * mapping methods reach the series drawings through this.grid.chart. ArrangeEvenly spreads the
 * axes' offsets over the top or bottom margin, so the list must be attached to a grid first.
 */
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Charting
{
  public class AxisXPrimeList : AxisTypeListBase
  {
    public AxisXPrimeList(System.Collections.ICollection c)
      : base(c)
    {
    }

    public AxisXPrimeList()
    {
    }

    /// <summary>
    /// Resets every series drawing's X-prime index to -1, whatever axis it pointed at.
    /// </summary>
    public override void ClearAllMapping()
    {
      for (int index = 0; index < this.grid.chart.SeriesDrawingList.Count; ++index)
        this.grid.chart.GetSeriesDrawing(index).MapToXPrimeList = -1;
    }

    public override void UpdateMapping()
    {
      // Only indexes past the end are reset. With two axes lastIndex is 1, so a series at 3 gets
      // -1 while 0 and 1 are kept. An empty list resets every index of 0 or more.
      int lastIndex = this.Count - 1;
      for (int index = 0; index < this.grid.chart.SeriesDrawingList.Count; ++index)
      {
        if (this.grid.chart.GetSeriesDrawing(index).MapToXPrimeList > lastIndex)
          this.grid.chart.GetSeriesDrawing(index).MapToXPrimeList = -1;
      }
    }

    public override void ArrangeEvenly()
    {
      if (this.Count <= 0 || this.grid == null)
        return;
      int margin = 0;
      AxisPositionType axisPosition = this.grid.AxisXPrime.AxisPosition;
      // Bottom takes the bottom margin, while Top and Variable take the top one. Any other
      // position leaves margin at 0, so every offset becomes 0.
      if (axisPosition == AxisPositionType.Bottom)
        margin = this.grid.MarginAxisBottom;
      else if (axisPosition == AxisPositionType.Top || axisPosition == AxisPositionType.Variable)
        margin = this.grid.MarginAxisTop;
      // Count + 1 gaps keep axes off both edges. A margin of 60 with two axes gives spacing 20 and
      // offsets 20 and 40, and the cast drops any fraction.
      int spacing = (int) ((double) margin / (double) (this.Count + 1));
      int position = 1;
      foreach (AxisXPrime axisXprime in this)
      {
        axisXprime.Offset = position * spacing;
        ++position;
      }
    }

    public AxisXPrime GetAxis(string name)
    {
      AxisXPrime result = null;
      foreach (AxisXPrime axisXprime in this)
      {
        if (axisXprime.Name == name)
        {
          result = axisXprime;
          break;
        }
      }
      return result;
    }

    public AxisXPrime this[string name]
    {
      get
      {
        return this.GetAxis(name);
      }
      set
      {
        // Replaces only the first axis with that name. An unknown name is ignored rather than
        // added.
        AxisXPrime axis = this.GetAxis(name);
        if (axis == null)
          return;
        for (int index = 0; index < this.Count; ++index)
        {
          if (base[index] == axis)
          {
            base[index] = value;
            break;
          }
        }
      }
    }

    public AxisXPrime GetAxis(int index)
    {
      // An out-of-range index gives null instead of throwing.
      if (index >= 0 && index < this.Count)
        return (AxisXPrime) base[index];
      return null;
    }
  }
}
