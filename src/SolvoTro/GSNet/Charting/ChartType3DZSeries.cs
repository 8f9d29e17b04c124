/*
 * A 3D chart type whose X and Z axes are category axes, with the Z axis counting reconciled series
 * instead of data values; everything else comes from ChartType3DBase, and it produces no data
 * figure of its own.
 */
using SolvoTro.GSNet.Engine3D;
using System.Collections;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{

  [System.CLSCompliant(true)]
  public class ChartType3DZSeries : ChartType3DBase
  {
    public ChartType3DZSeries() {
    }


    /// <summary>
    /// ReconcileAxisProperties
    /// </summary>
    /// <param name="axisMap"></param>
    public override void ReconcileAxisProperties(Hashtable axisMap) {
      // Base reconciliation runs first, then X3D and Z3D are forced to Category; an axis missing
      // from the map is skipped.
      base.ReconcileAxisProperties(axisMap); 
      Axis3DX axisPtr  = (Axis3DX) axisMap[AxisTypes.X3D];  
      if (axisPtr != null) {          
        axisPtr.AxisMode = AxisMode.Category;            
      } 
      Axis3DZ axis2DPtr  = (Axis3DZ) axisMap[AxisTypes.Z3D];   
      if (axis2DPtr != null) {
        axis2DPtr.AxisMode = AxisMode.Category;
      } 
    }


    /// <summary>
    /// GetAxisData
    /// </summary>
    /// <param name="axis"></param>
    /// <param name="seriesDrawingList"></param>
    /// <param name="startDataPoint"></param>
    /// <param name="endDataPoint"></param>
    /// <param name="minValue"></param>
    /// <param name="maxValue"></param>
    /// <param name="points"></param>
    public override void GetAxisData(AxisBase axis, 
                                     SeriesDrawingCollection seriesDrawingList, 
                                     int startDataPoint, 
                                     int endDataPoint,
                                     out double minValue, 
                                     out double maxValue, 
                                     out int points) 
    {
      if ((AxisTypes.X3D == axis.GetAxisType()) || (AxisTypes.Z3D == axis.GetAxisType())) {
        axis.AxisMode = AxisMode.Category;
      }
      // The Z axis gets a zero origin and spans 0 to the number of reconciled series, with that
      // number as its point count: three reconciled series give 0..3 with 3 points, and none falls
      // back to 0..10 with 10 points.
      if (AxisTypes.Z3D == axis.GetAxisType()) {
        ((Axis3DZ) axis).AxisScale = AxisScaleType.ZeroOrigin;
        points = 0;
        minValue = 0;
        foreach (SeriesDrawing s in seriesDrawingList) {
          if (s.IsReconciled) {
            points = points + 1;
          }
        }
        maxValue = points;
        if (points == 0) {
          minValue = 0;
          maxValue = 10;
          points = 10;
        }
      } else {
        // Other axes, such as Y3D, take their range from the series values through the base
        // method.
        base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out points);
      }
    }


    protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext context, 
                    out Marker3DSingleFile marker3DSingleFile) { 
      // No figure is built; the out value is null.
      marker3DSingleFile = null;
    }
  } //End of class ChartType3DZSeries
} // Namespace end
