/*
 * Holds a grid's extra Y axes and keeps series Y-list indexes in range with it. Mapping resets go
 * through this.grid.chart's series drawings. ArrangeEvenly spreads offsets over the left or right
 * margin chosen by the main Y axis position. The lookups return null when nothing matches.
 */
using System.Collections;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  public class AxisYList : AxisTypeListBase
  {
    public AxisYList(ICollection c)
      : base(c)
    {
    }

    public AxisYList()
    {
    }

    public override void ClearAllMapping()
    {
      for (int index = 0; index < this.grid.chart.SeriesDrawingList.Count; ++index)
        this.grid.chart.GetSeriesDrawing(index).MapToYList = -1;
    }

    public override void UpdateMapping()
    {
      // With three axes lastIndex is 2, so a series at index 5 is reset to -1 while indexes 0 to 2
      // are kept.
      int lastIndex = this.Count - 1;
      for (int index = 0; index < this.grid.chart.SeriesDrawingList.Count; ++index)
      {
        if (this.grid.chart.GetSeriesDrawing(index).MapToYList > lastIndex)
          this.grid.chart.GetSeriesDrawing(index).MapToYList = -1;
      }
    }

    public override void ArrangeEvenly()
    {
      if (this.Count <= 0 || this.grid == null)
        return;
      int margin = 0;
      AxisPositionType axisPosition = this.grid.AxisY.AxisPosition;
      // Left and Variable use the left margin and Right uses the right one. Any other position
      // leaves 0, which puts every offset at 0.
      if (axisPosition == AxisPositionType.Left || axisPosition == AxisPositionType.Variable)
        margin = this.grid.MarginAxisLeft;
      else if (axisPosition == AxisPositionType.Right)
        margin = this.grid.MarginAxisRight;
      // A margin of 100 with three axes gives 100 / 4 = 25, so the offsets are 25, 50 and 75.
      int spacing = (int) ((double) margin / (double) (this.Count + 1));
      int position = 1;
      foreach (AxisY axisY in this)
      {
        axisY.Offset = position * spacing;
        ++position;
      }
    }

    public AxisY GetAxis(string name)
    {
      AxisY result = null;
      foreach (AxisY axisY in this)
      {
        if (axisY.Name == name)
        {
          result = axisY;
          break;
        }
      }
      return result;
    }

    public AxisY this[string name]
    {
      get
      {
        return this.GetAxis(name);
      }
      set
      {
        AxisY axis = this.GetAxis(name);
        if (axis == null)
          return;
        for (int index = 0; index < this.Count; ++index)
        {
          // Reference comparison finds the exact slot of the first axis with that name. A later
          // axis with the same name is never replaced, and an unknown name changes nothing.
          if (object.ReferenceEquals(base[index], axis))
          {
            base[index] = value;
            break;
          }
        }
      }
    }

    public AxisY GetAxis(int index)
    {
      // An out-of-range index gives null instead of throwing.
      if (index >= 0 && index < this.Count)
        return (AxisY) base[index];
      return null;
    }
  }
}
