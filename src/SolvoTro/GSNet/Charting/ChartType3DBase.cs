/*
 * Turns a grid's series into one 3D scene and holds the axis rules shared by 3D chart types.
 * GenerateGridDrawingObjects builds a ChartGenerationContext and runs the driver. The driver
 * applies any Pareto sort, asks the subclass for the data figure through
 * GenerateGridDrawingObjects3D, and derives per-axis scale factors from the axis rectangle. When
 * those factors are usable, it wraps the figure in an outer cage with label hosts for the three
 * axes, then builds the view transformer. Separate helpers clamp a bar's or a stratum's vertical
 * span to a parent cage according to the grid's margin flags.
 */
using System;
using System.Collections;
using System.Drawing;

using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Engine3D;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{

  [CLSCompliant(true)]
  public abstract class ChartType3DBase : ChartTypeBase {
    /// <summary>
    /// GenerateGridDrawingObjects3D
    /// </summary>
    /// <param name="context"></param>
    /// <param name="marker3DSingleFile"></param>
    protected abstract void GenerateGridDrawingObjects3D(ref ChartGenerationContext context,  out Marker3DSingleFile marker3DSingleFile);
    
    /// <summary>
    /// Constructor
    /// </summary>
    public ChartType3DBase() {
    }


    /// <summary>
    /// Clips only the final child of the figure's Rect3DSingleFile, and only when that child is a
    /// StratumStack3D; inside it only the last StratumInfo is clipped and stored back into the same
    /// slot. An empty child list, a child of another type or an empty stratum list leaves the
    /// figure unchanged.
    /// </summary>
    internal virtual void ClipLastStratum(Marker3DSingleFile ParentCage,  ref Marker3DSingleFile marker3D) {
      int childCount = ((Rect3DSingleFile) marker3D.rect3D).listChildren.Count;
      if (childCount > 0) {
        int child = childCount - 1;
        StratumStack3D stratumStack = ((Rect3DSingleFile) marker3D.rect3D).listChildren[child] as StratumStack3D;
        if (stratumStack != null) {
          int stratumCount = stratumStack.listStratumInfo.Count;
          if (stratumCount > 0) {
            int stratum = stratumCount - 1;
            StratumInfo stratumInfo = stratumStack.listStratumInfo[stratum] as StratumInfo;
            ClipStratumToCage(ParentCage,  ref stratumInfo);
            ((StratumStack3D) ((Rect3DSingleFile) marker3D.rect3D).listChildren[child]).listStratumInfo[stratum] = stratumInfo;
          }
        }
      }
    }



    /// <summary>
    /// Same pattern for a plain Rect3D child: ClipRect3DToCage may replace the rectangle with a new
    /// instance, so the result is written back into the last slot of listChildren.
    /// </summary>
    internal virtual void ClipLastRect3D(Marker3DSingleFile ParentCage,  ref Marker3DSingleFile marker3D) {
      int childCount = ((Rect3DSingleFile) marker3D.rect3D).listChildren.Count;
      if (childCount > 0) {
        int child = childCount - 1;
        Rect3D rect3D = ((Rect3DSingleFile) marker3D.rect3D).listChildren[child] as Rect3D;
        if (rect3D != null) {
          ClipRect3DToCage(ParentCage,  ref rect3D);
          ((Rect3DSingleFile) marker3D.rect3D).listChildren[child] = rect3D;
        }
      }
    }


    /// <summary>
    /// Clamps the stratum's Y values to the cage range ymin = OriginPoint.Y up to ymax = ymin +
    /// Height, on each side only when grid's ClipToTopMargin or ClipToBottomMargin flag is set; X
    /// and Z of the vertices are kept.
    /// </summary>
    internal void ClipStratumToCage(Marker3DSingleFile ParentCage,  ref StratumInfo stratum) {
      float ymax = ParentCage.OriginPoint.Y + ParentCage.Height;
      float vertex0Value;
      float ymin = ParentCage.OriginPoint.Y;
      float vertex1Value;
      float vertex0Y = stratum.VertexLog0.Y;
      float vertex1Y = stratum.VertexLog1.Y;
      bool hadNegative = true;
      if (vertex0Y == vertex1Y) {
        // A flat (zero height) stratum is left untouched
        return;
      } else if (vertex0Y > vertex1Y) {
        // vertex0Value always holds the higher Y and vertex1Value the lower; hadNegative records
        // whether VertexLog0 was the higher one, so the original orientation can be restored after
        // clipping.
        vertex0Value = vertex0Y;
        vertex1Value = vertex1Y;
        hadNegative = true;
      } else {
        vertex0Value = vertex1Y;
        vertex1Value = vertex0Y;
        hadNegative = false;
      }
      // A span reaching past ymax is cut at ymax; if even its low end is above ymax, both ends
      // collapse onto ymax, leaving a zero-height stratum at the top edge.
      if (grid.ClipToTopMargin && vertex0Value > ymax) {
        if (vertex1Value <= ymax) {
          vertex0Value = ymax;
        } else {
          vertex0Value = ymax;
          vertex1Value = ymax;
        }
      }
      // Mirror case at the bottom. Because it runs after the top clip, a span crossing both
      // margins ends as exactly ymin..ymax.
      if (grid.ClipToBottomMargin && vertex1Value < ymin) {
        if (vertex0Value > ymin) {
          vertex1Value = ymin;
        } else {
          vertex0Value = ymin;
          vertex1Value = ymin;
        }
      }
      // Example with ymin 0 and ymax 100: VertexLog0.Y -20 and VertexLog1.Y 50 give high 50, low
      // -20 and hadNegative false; the bottom clip lifts -20 to 0, and the swap back yields
      // VertexLog0.Y 0 and VertexLog1.Y 50.
      if (hadNegative) {
        vertex0Y = vertex0Value;
        vertex1Y = vertex1Value;
      } else {
        vertex1Y = vertex0Value;
        vertex0Y = vertex1Value;
      }
      // Vertices 0 and 3 share one Y and vertices 1 and 2 the other, so both edges of the stratum
      // move together.
      stratum.VertexLog0.Y = vertex0Y;
      stratum.VertexLog1.Y = vertex1Y;
      stratum.VertexLog2.Y = vertex1Y;
      stratum.VertexLog3.Y = vertex0Y;
    }

    
    /// <summary>
    /// Clamps a bar spanning originPoint.Y to originPoint.Y + height under the same margin flags.
    /// The bar is not edited in place: when anything changes, a new Rect3D with the same owner, X,
    /// Z, width and depth replaces the caller's reference.
    /// </summary>
    internal void ClipRect3DToCage(Marker3DSingleFile ParentCage, 
                                           ref Rect3D rect3D) {
      float ymax = ParentCage.OriginPoint.Y + ParentCage.Height;
      float vertex0Value = rect3D.originPoint.Y + rect3D.height;
      float ymin = ParentCage.OriginPoint.Y;
      float vertex1Value = rect3D.originPoint.Y;
      // NaN means "unchanged"; a real value in either variable means the bar is rebuilt with it.
      float newHeight = float.NaN;
      float newOrginY = float.NaN;
      // Example with a cage of 0..100: a bar at Y 80 with height 50 has a top of 130, so newHeight
      // becomes 20 and the origin stays 80. A bar starting above 100 gets height 0 but keeps its
      // origin.
      if (grid.ClipToTopMargin && vertex0Value > ymax) {
        if (vertex1Value <= ymax) {
          newHeight = ymax - vertex1Value;
          vertex0Value = ymax;
        } else {
          newHeight = 0;
        }
      }
      // This runs after the top clip and measures from the clipped top. If both margins cut the
      // bar, the height computed here (vertex0Value - ymin) spans ymin..ymax.
      if (grid.ClipToBottomMargin && vertex1Value < ymin) {
        if (vertex0Value > ymin) {
          newOrginY = ymin;
          newHeight = vertex0Value - ymin;
        } else {
          newHeight = 0;
        }
      }
      // float.NaN.Equals is used because it reports true for NaN, while an == comparison against
      // NaN is always false.
      if (!float.NaN.Equals(newHeight)) {
        if (!float.NaN.Equals(newOrginY)) {
          Pt3D newOrderPoint = new Pt3D(rect3D.originPoint.X, newOrginY, rect3D.originPoint.Z);
          rect3D = new Rect3D(rect3D.owner, newOrderPoint, rect3D.width, newHeight, rect3D.depth);
        } else {
          rect3D = new Rect3D(rect3D.owner, rect3D.originPoint, rect3D.width, newHeight, rect3D.depth);
        }
      } else if (!float.NaN.Equals(newOrginY)) {
        Pt3D newOrderPoint = new Pt3D(rect3D.originPoint.X, newOrginY, rect3D.originPoint.Z);
        rect3D = new Rect3D(rect3D.owner, newOrderPoint, rect3D.width, rect3D.height, rect3D.depth);
      }
    }


    /// <summary>
    /// GetRequiredAxisTypes
    /// </summary>
    /// <returns></returns>
    public override System.Collections.ArrayList GetRequiredAxisTypes() {
      // Each call returns a fresh list of X3D, Y3D and Z3D in that order, so a caller's changes
      // never affect later calls.
      System.Collections.ArrayList requiredAxisTypeList = new System.Collections.ArrayList();
      requiredAxisTypeList.Add(AxisTypes.X3D);
      requiredAxisTypeList.Add(AxisTypes.Y3D);
      requiredAxisTypeList.Add(AxisTypes.Z3D);
      return requiredAxisTypeList;
    }


    /// <summary>
    /// GetOptionalAxisTypes
    /// </summary>
    /// <returns></returns>
    public override System.Collections.ArrayList GetOptionalAxisTypes() {
      return new System.Collections.ArrayList();
    }


    /// <summary>
    /// Sets the maximum number of data points of the series drawing to the
    /// largest count of its X, Y and Z components.
    /// </summary>
    /// <param name="seriesDrawing"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index) {
      // Example: 5 X values, 8 Y values and 3 Z values give MaxDataPoints 8. The method reports
      // success unconditionally.
      Series seriesPtr = seriesDrawing.GetSeries();
      int xComponents = seriesPtr.DataPointCount(SeriesComponent.X);
      int yComponents = seriesPtr.DataPointCount(SeriesComponent.Y);
      int zComponents = seriesPtr.DataPointCount(SeriesComponent.Z);
      int counter = Math.Max(xComponents, yComponents);
      seriesDrawing.MaxDataPoints = Math.Max(counter, zComponents);
      return true;
    }



    /// <summary>
    /// Normalises marker settings for 3D. A marker type this chart type cannot coexist with becomes
    /// MarkerType.CurChartType, marker labels are turned off, and both label alignments are set to
    /// Near. Any exception is swallowed, so steps already applied stay and the remaining ones are
    /// skipped.
    /// </summary>
    public override void ReconcileSeriesDrawingProperties
        (SeriesDrawing seriesDrawing) 
    {
      try {
                                      
        MarkerType markerType = seriesDrawing.MarkerType;
        if (this.CanMarkerCoexist(markerType) == false) {
          seriesDrawing.MarkerType = MarkerType.CurChartType;            
        }
        seriesDrawing.MarkerLabelsOn = false;
        seriesDrawing.MarkerLabelProperties.propHorizontalAlignment 
            = StringAlignment.Near;
        seriesDrawing.MarkerLabelProperties.propVerticalAlignment 
            = StringAlignment.Near;

      } 
      catch (Exception) {
      }
    }

    /// <summary>
    /// GenerateGridDrawingObjects()
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="seriesDrawingList"></param>
    /// <param name="axisMap"></param>
    /// <param name="visualGridObjList"></param>
    /// <param name="startDataPoint"></param>
    /// <param name="endDataPoint"></param>
    public override void GenerateGridDrawingObjects(Grid grid, 
                                                    SeriesDrawingCollection seriesDrawingList, 
                                                    System.Collections.Hashtable axisMap, 
                                                    System.Collections.ArrayList visualGridObjList, 
                                                    int startDataPoint, 
                                                    int endDataPoint)
    {
      
      // The context carries the grid, series, axis map and data point range into every later step;
      // it is passed by ref, so the driver's changes, including the stored transformer, land in
      // this instance.
      ChartGenerationContext context = new ChartGenerationContext(grid, seriesDrawingList, 
                                              axisMap, startDataPoint, endDataPoint);

      Transform3DAutoSpecificView transformer = null;
      Marker3DSingleFile marker3DSingleFile = null;

      GenerateGridDrawingObjectsDriver(ref context, out transformer, out marker3DSingleFile);
      // ResolveTransform must follow the driver, which is where the transformer is created; the
      // figure is then wrapped as a Rect3D in a VisualGridObject3D and appended to the caller's
      // list.
      marker3DSingleFile.ResolveTransform(transformer);
      VisualGridObject3D visual3DObj = new VisualGridObject3D(grid, transformer, (Rect3D) marker3DSingleFile);
      visualGridObjList.Add(visual3DObj);

    }


    /// <summary>
    /// The Pareto sort runs before GenerateGridDrawingObjects3D, so the X axis already holds any
    /// sorted order when the subclass builds its figure.
    /// </summary>
    private void GenerateGridDrawingObjectsDriver(ref ChartGenerationContext context, out Transform3DAutoSpecificView transformer, 
                                                                                      out Marker3DSingleFile markerOverall) {
      // Handle the Pareto sort as a special case.
      AdjustForParetoIfNecessary(ref context);
    
      // Get the rotations that were specified.
      float horzAngle = context.Grid.Cage.Rotation.YAxisRotation;
      float vertAngle = context.Grid.Cage.Rotation.XAxisRotation;
      float horzAngle2 = context.Grid.Cage.Rotation.ZAxisRotation;
      Projection projectionType = context.Grid.Cage.Rotation.ProjectionType;

      Marker3DSingleFile marker3DSingleFile; 
      GenerateGridDrawingObjects3D(ref context, out marker3DSingleFile);

      RectangleF rectViewport = (RectangleF) context.Grid.GetAxisRectangle();
      Pt3D pointScale ;
      SetAxisScalingFactor(ref context, ref rectViewport, out pointScale);
      Rect3D rect3D = null;
      // Cage and labels are added only when all three scale factors are positive and below
      // float.MaxValue. NaN fails every comparison and infinity fails the upper bound, so a
      // degenerate scale goes to the else branch, and the transformer then works on the bare data
      // figure.
      if ((pointScale.X > 0) && (pointScale.X  < float.MaxValue) &&
          (pointScale.Y > 0) && (pointScale.Y  < float.MaxValue) &&
          (pointScale.Z > 0) && (pointScale.Z  < float.MaxValue)) {
        // This branch casts the subclass figure to Marker3DCageHugged, so
        // GenerateGridDrawingObjects3D must return that type here. The outer cage then becomes the
        // Rect3D handed to the transformer.
        Marker3DCageHugger markerCageOuter = CreateOuterCage(ref context, ref rectViewport, 
                                      marker3DSingleFile, ref pointScale);
        ((Marker3DCageHugged) marker3DSingleFile).SetHugger(markerCageOuter.GetRect3DHugger());
        rect3D = (Rect3D) markerCageOuter;
        markerOverall = CreateOverall3DFigure(ref context, ref rectViewport,  ref pointScale,
                                                                      marker3DSingleFile, 
                                                                      markerCageOuter);
      } else {
        rect3D = (Rect3D) marker3DSingleFile;
        markerOverall = marker3DSingleFile;
      }
      transformer = new Transform3DAutoSpecificView(
                                            horzAngle, vertAngle, horzAngle2, 
                                            projectionType,  
                                            rect3D, 
                                            rectViewport,
                                            pointScale);
      context.SetTransformer(transformer);
    }


    /// <summary>
    /// Keeps Y at 1 and sets X so the data extents match the usable pixel area, which is the
    /// viewport width and height each minus one wall thickness. Example: 410 x 210 with wall 10
    /// gives 400 x 200; XExtent 10 and YExtent 100 give X = 400 * 100 / (200 * 10) = 20, and
    /// BarDepthToWidthRatio 0.5 gives Z = 10.
    /// </summary>
    protected virtual void SetAxisScalingFactor(ref ChartGenerationContext context, 
                                              ref RectangleF rectViewport, out Pt3D pointScale) {
      
      float levelOnePixelWidth = rectViewport.Width - context.Grid.Cage.WallThickness;
      float levelOnePixelHeight = rectViewport.Height - context.Grid.Cage.WallThickness;
      float vertHighTransformerScale = (levelOnePixelWidth * context.YExtent)/(levelOnePixelHeight * context.XExtent); 
      float horzHighTransformerScale = vertHighTransformerScale * context.ZAxis3D.BarDepthToWidthRatio; 
      pointScale = new Pt3D(vertHighTransformerScale, 1, horzHighTransformerScale);     
    }


    /// <summary>
    /// Variant for subclasses: X stays 1 and Y takes (pixelHeight * YExtent) / (pixelWidth *
    /// XExtent); with the numbers above that is 200 * 100 / (400 * 10) = 5, giving (1, 5, 2.5). The
    /// component equal to 1 decides how DevToLogUnits converts pixels.
    /// </summary>
    protected static void SetAxisScalingFactorHorzDefault(ref ChartGenerationContext context, 
                                              ref RectangleF rectViewport, out Pt3D pointScale) {
      
      float levelOnePixelWidth = rectViewport.Width - context.Grid.Cage.WallThickness;
      float levelOnePixelHeight = rectViewport.Height - context.Grid.Cage.WallThickness;
      float vertHighTransformerScale = (levelOnePixelHeight * context.YExtent)/(levelOnePixelWidth * context.XExtent);
      float horzHighTransformerScale = vertHighTransformerScale * context.ZAxis3D.BarDepthToWidthRatio; 
      pointScale = new Pt3D(1, vertHighTransformerScale, horzHighTransformerScale);     
    }
    

    /// <summary>
    /// The cage spans the context extents from (XExtentMin, YExtentMin, ZExtentMin); each wall's
    /// interior and exterior surfaces are included exactly when that wall is visible in grid.Cage.
    /// </summary>
    protected Marker3DCageHugged CreateCage(ref ChartGenerationContext context, AxisOrientation axisOrientation) {
      Marker3DCageHugged marker3DCage = new Marker3DCageHugged( new Pt3D(context.XExtentMin, context.YExtentMin, context.ZExtentMin), 
                      context.XExtent, context.YExtent, context.ZExtent, axisOrientation, ref context);
      
      marker3DCage.EnableInteriors(true);
      marker3DCage.IncludeSurface(Surface.Bottom, Side.Interior, grid.Cage.WallBottom.IsVisible);
      marker3DCage.IncludeSurface(Surface.Bottom, Side.Exterior, grid.Cage.WallBottom.IsVisible);
      marker3DCage.IncludeSurface(Surface.Back, Side.Interior, grid.Cage.WallBack.IsVisible);
      marker3DCage.IncludeSurface(Surface.Back, Side.Exterior, grid.Cage.WallBack.IsVisible);
      marker3DCage.IncludeSurface(Surface.Right, Side.Interior, grid.Cage.WallRight.IsVisible);
      marker3DCage.IncludeSurface(Surface.Right, Side.Exterior, grid.Cage.WallRight.IsVisible);
      marker3DCage.IncludeSurface(Surface.Front, Side.Interior, grid.Cage.WallFront.IsVisible);
      marker3DCage.IncludeSurface(Surface.Front, Side.Exterior, grid.Cage.WallFront.IsVisible);
      marker3DCage.IncludeSurface(Surface.Left, Side.Interior, grid.Cage.WallLeft.IsVisible);
      marker3DCage.IncludeSurface(Surface.Left, Side.Exterior, grid.Cage.WallLeft.IsVisible);
      marker3DCage.IncludeSurface(Surface.Top, Side.Interior, grid.Cage.WallTop.IsVisible);
      marker3DCage.IncludeSurface(Surface.Top, Side.Exterior, grid.Cage.WallTop.IsVisible);

      return marker3DCage;
    }
    
    /// <summary>
    /// Converts a length in device units to logical units along the given axis.
    /// </summary>
    protected static float DevToLogUnits( ref ChartGenerationContext context, 
                                         ref RectangleF rectViewport, 
                                         ref Pt3D pointScale, 
                                         Marker3DSingleFile markerCageInner,
                                         float unitsDev, AxisOrientation  axisOrientation) 
    {
      // The base factor is logical units per usable pixel along the axis whose scale is 1: inner
      // width over usable width when X is 1, otherwise inner height over usable height when Y is
      // 1. If neither is 1 the factor stays 1 and unitsDev is ignored.
      float fDeviceLogicalUnits = 1;
      if (pointScale.X == 1) {
        fDeviceLogicalUnits = markerCageInner.Width*unitsDev/(rectViewport.Width - context.Grid.Cage.WallThickness);
      } else if (pointScale.Y == 1) {
        fDeviceLogicalUnits = markerCageInner.Height*unitsDev/(rectViewport.Height - context.Grid.Cage.WallThickness);
      }

      // Dividing by the requested axis's scale gives that axis's units. Example: scale (1, 2,
      // 0.5), inner width 10, viewport width 410 and wall 10: 10 px gives 10 * 10 / 400 = 0.25,
      // then 0.125 on Y or 0.5 on Z.
      switch (axisOrientation) 
      {
        case AxisOrientation.xAxis :
          fDeviceLogicalUnits /= pointScale.X;
          break;
        case AxisOrientation.yAxis:
          fDeviceLogicalUnits /= pointScale.Y;
          break;
        case AxisOrientation.zAxis:
          fDeviceLogicalUnits /= pointScale.Z;
          break;  
      }
      // A negative result, as from a viewport narrower than the wall, is clamped to 0.
      fDeviceLogicalUnits = Math.Max(0, fDeviceLogicalUnits); 
      return fDeviceLogicalUnits;
    }


    protected Marker3DCageHugger 
        CreateOuterCage(ref ChartGenerationContext context, 
                        ref RectangleF rectViewport, 
                        Marker3DSingleFile markerCageInner, 
                        ref Pt3D pointScale) {
      
      // The wall thickness is converted along the axis whose scale is 1, checking X first and then
      // Y; when neither is 1, a thickness of 1 logical unit is used.
      float cageWallUnitsThicknessX = 1;
      if (pointScale.X == 1) {
        cageWallUnitsThicknessX = DevToLogUnits(ref context, ref rectViewport, ref pointScale, 
                    markerCageInner, context.Grid.Cage.WallThickness, AxisOrientation.xAxis);
      } else if (pointScale.Y == 1) {
        cageWallUnitsThicknessX = DevToLogUnits(ref context, ref rectViewport, ref pointScale, 
                    markerCageInner, context.Grid.Cage.WallThickness, AxisOrientation.yAxis);
      }
      Marker3DCageHugger marker3DCageOuter = 
          new Marker3DCageHugger(ref context, (Rect3D) markerCageInner, cageWallUnitsThicknessX, 
                                 ref pointScale);
      return marker3DCageOuter; 
    }


    /// <summary>
    /// Label hosts are fixed sizes in pixels, 10 along one axis and 3 along another, converted
    /// through DevToLogUnits, so their logical size follows the current scale.
    /// </summary>
    protected Marker3DSingleFile CreateOverall3DFigure(ref ChartGenerationContext context, 
                                                 ref RectangleF rectViewport, 
                                                 ref Pt3D pointScale,
                                                 Marker3DSingleFile markerCageInner,
                                                 Marker3DCageHugger markerCageOuter) 
    {
      Rect3D cageInnerRect =  (Rect3D) markerCageInner;
      Rect3D cageOuterRect =  (Rect3D) markerCageOuter;


      // Setup the Z axis & lables 
      Marker3DLabelHost markerZAxisLable = new Marker3DLabelHost(
        cageOuterRect.GetOrigin(), 
        cageInnerRect.GetWidth(), 
        DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, 10F, AxisOrientation.yAxis), 
        DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, 3F, AxisOrientation.zAxis), 
        context,
        AxisOrientation.xAxis);
      // IsFlipXYWithXDown swaps which axis's LabelOffset applies; the choice is reversed for the
      // second host below.
      int labelOffset = 0;
      if (context.IsFlipXYWithXDown) {
        labelOffset = context.YAxis3D.LabelOffset; 
      } else {
        labelOffset = context.XAxis3D.LabelOffset; 
      }

      // Shifts the host level with the inner cage in X, down by its own height plus the converted
      // offset, and forward along Z by the outer depth plus the offset.
      Pt3D pXAxisPoints = new Pt3D( cageInnerRect.GetOrigin().X-cageOuterRect.GetOrigin().X,
                        -markerZAxisLable.Height  - DevToLogUnits(ref context, ref rectViewport, ref pointScale, 
                              markerCageInner, labelOffset, AxisOrientation.yAxis), 
                        cageOuterRect.GetDepth() + DevToLogUnits(ref context, ref rectViewport, ref pointScale, 
                              markerCageInner, labelOffset, AxisOrientation.zAxis));

      markerZAxisLable.Translate(ref pXAxisPoints);

      Marker3DClosestVertex markerZAxisLablePlacemarker = new Marker3DClosestVertex(cageOuterRect.GetOrigin(), 
                                          cageOuterRect.GetWidth(), 
                                          cageOuterRect.GetHeight(), 
                                          cageOuterRect.GetDepth());
      pXAxisPoints = new Pt3D(0, 0, cageOuterRect.GetDepth());

      markerZAxisLablePlacemarker.Translate(ref pXAxisPoints);
      markerZAxisLablePlacemarker.AddEncompass((Rect3D) markerZAxisLable);
      
      // Get ready to setup the Y axis & lables 
      Marker3DSingleFile overallFigure3D = new Marker3DSingleFile(AxisOrientation.zAxis);
      // Stacks the first host and the outer cage along Z; its Width is read below, after both are
      // added, so the side shifts use the combined width.
      overallFigure3D.AddEncompass((Rect3D) markerZAxisLable);
      overallFigure3D.AddEncompass((Rect3D) markerCageOuter);

      Marker3DLabelHost marker3DYAxisLabel  = new Marker3DLabelHost(cageOuterRect.GetOrigin(), 
        DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, 10F, AxisOrientation.xAxis), 
         cageInnerRect.GetHeight(), 
         DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, 3F, AxisOrientation.zAxis), 
         context,
         AxisOrientation.yAxis);

      if (context.IsFlipXYWithXDown) {
        labelOffset = context.XAxis3D.LabelOffset; 
      } else {
        labelOffset = context.YAxis3D.LabelOffset; 
      }

      // Shifted left by the converted offset plus its own width, level with the inner cage in Y,
      // and forward along Z like the first host.
      Pt3D pYAxisPoints = new Pt3D(-DevToLogUnits(ref context, ref rectViewport, ref pointScale, 
                              markerCageInner, labelOffset, AxisOrientation.xAxis) - marker3DYAxisLabel.Width,
                        cageInnerRect.GetOrigin().Y-cageOuterRect.GetOrigin().Y,
                        cageOuterRect.GetDepth() + DevToLogUnits(ref context, ref rectViewport, ref pointScale, 
                              markerCageInner, labelOffset, AxisOrientation.zAxis));
  
      marker3DYAxisLabel.Translate(ref pYAxisPoints);
      Marker3DClosestVertex marker3DYAxisLabelPlacemarker = new Marker3DClosestVertex(cageOuterRect.GetOrigin(), 
                                          cageOuterRect.GetWidth(), 
                                          cageOuterRect.GetHeight(), 
                                          cageOuterRect.GetDepth());
      pYAxisPoints = new Pt3D(-(overallFigure3D.Width), 0, 0);
      marker3DYAxisLabelPlacemarker.Translate(ref pYAxisPoints);
      marker3DYAxisLabelPlacemarker.AddEncompass((Rect3D) marker3DYAxisLabel);
      
      // Get ready to setup the X axis & lables 
      Marker3DLabelHost marker3DXAxisLabel  = new Marker3DLabelHost(cageOuterRect.GetOrigin(), 
        DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, 3F, AxisOrientation.xAxis),  
        DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, 10F, AxisOrientation.yAxis), 
         cageInnerRect.GetDepth(), 
         context,
         AxisOrientation.zAxis);
      // Shifted right past the outer cage by its width plus the Z axis LabelOffset, down by that
      // offset plus the host's height, and level with the inner cage in Z.
      Pt3D pXAxisLabelPoints = new Pt3D(
           DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, context.ZAxis3D.LabelOffset, AxisOrientation.xAxis) + markerCageOuter.Width, 
           -DevToLogUnits(ref context, ref rectViewport, ref pointScale, markerCageInner, context.ZAxis3D.LabelOffset, AxisOrientation.yAxis) - marker3DXAxisLabel.Height, 
           (cageInnerRect.GetOrigin().Z-cageOuterRect.GetOrigin().Z));

      marker3DXAxisLabel.Translate(ref pXAxisLabelPoints);
        
      Marker3DClosestVertex marker3DXAxisLabelPlacemarker = new Marker3DClosestVertex(cageOuterRect.GetOrigin(), 
                                          cageOuterRect.GetWidth(), 
                                          cageOuterRect.GetHeight(), 
                                          cageOuterRect.GetDepth());
      pXAxisLabelPoints = new Pt3D(overallFigure3D.Width, 0, 0);
      marker3DXAxisLabelPlacemarker.Translate(ref pXAxisLabelPoints);
      marker3DXAxisLabelPlacemarker.AddEncompass((Rect3D) marker3DXAxisLabel);

      // Collapse all the constituents of the overall figure into a single stack
      Marker3DSingleFile marker3DOverall = new Marker3DSingleFile(AxisOrientation.xAxis);
      // Stacks along X the cage-and-label stack, then the left placemarker, then the right one.
      marker3DOverall.AddEncompass((Rect3D) overallFigure3D);
      marker3DOverall.AddEncompass((Rect3D) marker3DYAxisLabelPlacemarker);
      marker3DOverall.AddEncompass((Rect3D) marker3DXAxisLabelPlacemarker);

      return marker3DOverall;      
    }


    //Private /////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// For a Pareto chart on a value axis, sorts the data points of the first
    /// series by their Y component and hands the sorted order to the X axis,
    /// unless the axis already holds a sorted order.
    /// </summary>
    /// <param name="context"></param>
    private void AdjustForParetoIfNecessary(ref ChartGenerationContext context) {
      // The cast expects an Axis3DX under X3D. Sorting needs all four conditions: Pareto, Category
      // mode, at least one series, and no sorted array set yet.
      Axis3DX axis = (Axis3DX) context.AxisMap[AxisTypes.X3D];
      if ( axis.IsPareto  
        && axis.AxisMode == AxisMode.Category 
        && context.SeriesDrawingList.Count > 0
        && axis.IsSortedDataArrayNull()
        ) {
        int min, max, numberOfDataPoints;
        // Only the first series drives the order: its range 0..MaxDataPoints-1 is narrowed by
        // CalcDataPointRange, points min..max are sorted by Y, and the result is handed to the
        // axis together with min.
        int maxPlusOne = context.SeriesDrawingList.GetSeriesDrawing(0).MaxDataPoints;
        context.SeriesDrawingList.GetSeriesDrawing(0).CalcDataPointRange(0, maxPlusOne-1, out min, out max, out numberOfDataPoints);
        int [] pSortedDataPoints = null;
        DataPointSorter sorter = new DataPointSorter();
        pSortedDataPoints = sorter.Sort(context.SeriesDrawingList.GetSeriesDrawing(0).GetSeries(), 
                                                        SeriesComponent.Y,
                                                        min, max);
        axis.SetSortedDataPoints(pSortedDataPoints, min);
      }
    }

    /// <summary>
    /// This function returns the MIN and MAX data points from the 
    /// primary axis in the chart.  It picks up series that has been reconciled and
    /// that "belong" to the axis that got passed in.  This routine also checks
    /// out which one of the series (in the "range" of series specified) has the
    /// most data points.
    /// We do not take into account the number of data points to be plotted, since
    /// it is ok for the caller to restrict the data points to be plotted.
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
      // With no qualifying series the outputs stay at 0, 0 and 0; an exception in the loop is
      // swallowed and leaves the values reached so far.
      minValue = 0;
      maxValue = 0;
      points = 0;
      try {  
        bool bFirstTime = true;
        foreach(SeriesDrawing seriesDrawing in seriesDrawingList) {
          if (seriesDrawing.IsReconciled && axis.DoesSeriesBelongToAxis(seriesDrawing)) {
            // points is a running maximum over qualifying series, updated even when the Series is
            // null, and each range below uses the running value rather than the series' own count:
            // series of 8 and then 5 points both use 8.
            if (points < seriesDrawing.MaxDataPoints) {
              points = seriesDrawing.MaxDataPoints;
            }
            Series series = seriesDrawing.GetSeries();
            if (series != null) {    
              /*retrieve the required data from the active chart's combined series*/
              double axisMinValue = 0;
              double axisMaxValue = 0;
              int firstDataPoint = 0;
              int lastDataPoint = 0;
              int numberOfDataPoints = 0;
              CalcDataPointRange(startDataPoint, endDataPoint , points, out firstDataPoint, out lastDataPoint, out numberOfDataPoints);
              series.FindMinMaxValues(axis.GetSeriesComponentType(), 
                                      firstDataPoint, 
                                      lastDataPoint,
                                      out axisMinValue, 
                                      out axisMaxValue);

              // The first series seeds the range and later ones only widen it: [2, 9] and [-1, 7]
              // combine to [-1, 9].
              if (bFirstTime) {
                minValue = axisMinValue;
                maxValue = axisMaxValue;
                bFirstTime = false;
              } else {
                if (minValue > axisMinValue) {
                  minValue = axisMinValue;
                }
                if (maxValue < axisMaxValue) {
                  maxValue = axisMaxValue;
                }
              }
            } //if (series != null)
          }
        }
      } 
      catch (Exception) {
      }
    }
    
    /// <summary>
    /// Returns a plain MarkerIconBase whatever legend object or marker type is passed.
    /// </summary>
    public override  MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType) {
      return new MarkerIconBase();
    }

  } //End of class ChartType3DBase
} // Namespace end
