/*
 * Holds a grid's Y-prime axes and resets series Y-prime indexes that point outside it. Mapping
 * work goes through this.grid.chart's series drawings. ArrangeEvenly spaces the offsets over the
 * margin on the main Y-prime axis's side. The lookups return null on a miss.
 */
using System.Collections;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  public class AxisYPrimeList : AxisTypeListBase
  {
    public AxisYPrimeList(ICollection c)
      : base(c)
    {
    }

    public AxisYPrimeList()
    {
    }

    public override void ClearAllMapping()
    {
      for (int index = 0; index < this.grid.chart.SeriesDrawingList.Count; ++index)
        this.grid.chart.GetSeriesDrawing(index).MapToYPrimeList = -1;
    }

    public override void UpdateMapping()
    {
      // With one axis lastIndex is 0, so any index from 1 upward becomes -1.
      int lastIndex = this.Count - 1;
      for (int index = 0; index < this.grid.chart.SeriesDrawingList.Count; ++index)
      {
        if (this.grid.chart.GetSeriesDrawing(index).MapToYPrimeList > lastIndex)
          this.grid.chart.GetSeriesDrawing(index).MapToYPrimeList = -1;
      }
    }

    public override void ArrangeEvenly()
    {
      if (this.Count <= 0 || this.grid == null)
        return;
      int margin = 0;
      AxisPositionType axisPosition = this.grid.AxisYPrime.AxisPosition;
      // Left uses the left margin, while Right and Variable use the right one. Other positions
      // leave the margin at 0.
      if (axisPosition == AxisPositionType.Left)
        margin = this.grid.MarginAxisLeft;
      else if (axisPosition == AxisPositionType.Right || axisPosition == AxisPositionType.Variable)
        margin = this.grid.MarginAxisRight;
      // A margin of 90 with two axes gives 90 / 3 = 30, so the offsets are 30 and 60.
      int spacing = (int) ((double) margin / (double) (this.Count + 1));
      int position = 1;
      foreach (AxisYPrime axisYprime in this)
      {
        axisYprime.Offset = position * spacing;
        ++position;
      }
    }

    public AxisYPrime GetAxis(string name)
    {
      AxisYPrime result = null;
      foreach (AxisYPrime axisYprime in this)
      {
        if (axisYprime.Name == name)
        {
          result = axisYprime;
          break;
        }
      }
      return result;
    }

    public AxisYPrime this[string name]
    {
      get
      {
        return this.GetAxis(name);
      }
      set
      {
        AxisYPrime axis = this.GetAxis(name);
        if (axis == null)
          return;
        // IndexOf supplies the slot of the axis that GetAxis found, which is the first with that
        // name. An unknown name leaves the list unchanged.
        base[this.IndexOf(axis)] = value;
      }
    }

    public AxisYPrime GetAxis(int index)
    {
      if (index >= 0 && index < this.Count)
        return (AxisYPrime) base[index];
      return null;
    }
  }
}
