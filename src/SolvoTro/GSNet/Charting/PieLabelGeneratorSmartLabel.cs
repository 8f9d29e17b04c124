/*
 * Lays out pie labels in two columns, one to the left and one to the right of the pie, ordered to
 * follow the slices around the circle. PrepareForLabelGeneration does the setup in this order: it
 * computes the columns beside the largest exploded pie and records each slice's rim points, then
 * sorts slice indices into four quadrant lists and shrinks the label font until the busier column
 * and both column widths fit. GenerateLabelPoint then spaces the labels evenly down each column,
 * filling the top list from the top and the bottom list from the bottom. The connecting line hooks
 * are virtual and empty here.
 */
using System;
using System.Collections;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
    internal partial class PieLabelGeneratorSmartLabel : PieLabelGenerator, IComparer
    {
        /// <summary>
        /// Both point arrays run parallel to m_markerList: each slot holds the rim point at the
        /// slice's centre angle, on the largest exploded pie and on the slice's own pie
        /// respectively.
        /// </summary>
        protected PointF[] m_maxRectPt;
        protected PointF[] m_onRectPt;
        /// <summary>
        /// The four quadrant lists hold indices into m_markerList rather than markers, so Compare
        /// and the layout code look markers up by position.
        /// </summary>
        protected ArrayList m_leftTopIndicies;
        protected ArrayList m_leftBottomIndicies;
        protected ArrayList m_rightTopIndicies;
        protected ArrayList m_rightBottomIndicies;
        protected float m_leftRectWid;
        protected float m_leftRectHt;
        protected float m_rightRectWid;
        protected float m_rightRectHt;

        static private float boundingBoxBuffer = 5.0F;

        /// <summary>
        /// Each pass of the font sizing loops lowers the size by this amount in the font's own
        /// unit.
        /// </summary>
        static private float fontReduceSize = 0.25F;






        /// <summary>
        /// Line height of the final label font, measured with the sample text "By" so both a tall
        /// capital and a descender are included.
        /// </summary>
        private float minVerticalLabelHeight = 0;
        private RectangleF rectLeftBoundingBox;
        private RectangleF rectRightBoundingBox;

        private TextPainter  pieLabelPainter;

        /// <summary>
        /// Set by SortLabels just before each Sort so that Compare gives descending angle order for
        /// some quadrant lists and ascending order for others.
        /// </summary>
        private bool reverseCompareOrder;

        public PieLabelGeneratorSmartLabel(ArrayList markerList, RectangleF maxBoundingRect, Grid grid,
            SeriesDrawing seriesDrawing, TextPainter labelPainter)
            : base(markerList, maxBoundingRect, grid, seriesDrawing)
        {
            pieLabelPainter = labelPainter;
        }

        /// <summary>
        /// The label columns left and right of the pie: PieSmartLabelOffset away from the
        /// largest exploded pie, out to the grid's edges, as tall as the pie.
        /// </summary>
        private void CalculateLabelBoundingBoxes()
        {
            float offset = m_seriesDrawing.PieSmartLabelOffset;
            // The left column runs from x = 0 to offset before the pie, clamped at 0 so its width
            // is never negative. The right column starts offset after the pie and runs to the grid
            // width, or has zero width if the grid is narrower. Example: pie spanning x 100 to
            // 300, offset 10, grid width 500 gives a left box 90 wide at x 0 and a right box 190
            // wide at x 310.
            float leftEdge = Math.Max(0f, m_maxBoundingRect.Left - offset);
            float rightStart = m_maxBoundingRect.Right + offset;
            float rightEdge = Math.Max(rightStart, m_grid.Size.Width);

            m_leftRectWid = leftEdge;
            m_leftRectHt = m_maxBoundingRect.Height;
            m_rightRectWid = rightEdge - rightStart;
            m_rightRectHt = m_maxBoundingRect.Height;
            rectLeftBoundingBox = new RectangleF(0f, m_maxBoundingRect.Top, m_leftRectWid, m_leftRectHt);
            rectRightBoundingBox = new RectangleF(rightStart, m_maxBoundingRect.Top, m_rightRectWid, m_rightRectHt);
        }

        /// <summary>
        /// For each slice, where its leader line starts: on the rim of the slice (m_onRectPt) and
        /// on the rim of the largest exploded pie (m_maxRectPt), both at the slice's centre angle.
        /// </summary>
        private void DetermineMaxExplodeBoundaryLines()
        {
            m_maxRectPt = new PointF[m_markerList.Count];
            m_onRectPt = new PointF[m_markerList.Count];
            for (int index = 0; index < m_markerList.Count; index++)
            {
                MarkerPieBase markerPie = m_markerList[index] as MarkerPieBase;
                // Entries that are not MarkerPieBase are skipped and keep the default (0,0)
                // points, so the arrays stay aligned with the marker list by index.
                if (markerPie == null)
                    continue;
                RectangleF maxRect = markerPie.PieRectMaxExplode;
                RectangleF pieRect = markerPie.PieRect;
                m_maxRectPt[index] = markerPie.PeripheralPoint(maxRect.X + maxRect.Width / 2f, maxRect.Y + maxRect.Height / 2f,
                    maxRect.Width / 2f, maxRect.Height / 2f, markerPie.CenterAngle);
                m_onRectPt[index] = markerPie.PeripheralPoint(pieRect.X + pieRect.Width / 2f, pieRect.Y + pieRect.Height / 2f,
                    pieRect.Width / 2f, pieRect.Height / 2f, markerPie.CenterAngle);
            }
        }

        override protected void PrepareForLabelGeneration()
        {
            // Order matters: the font sizing step reads the column sizes from the first step and
            // the quadrant list counts from SortLabels.
            CalculateLabelBoundingBoxes();
            DetermineMaxExplodeBoundaryLines();
            SortLabels();
            DetermineFontSizeForBoundingBoxes();
        }


        private void DetermineFontSizeForBoundingBoxes()
        {
            // A scratch bitmap provides a Graphics object for text measurement only.
            Bitmap tmpbmp = new Bitmap(10, 10);
            Graphics graphics = Graphics.FromImage((Image)tmpbmp);
            try
            {
		        Font pieLabelFont = null;
		        pieLabelFont = m_seriesDrawing.MarkerLabelProperties.Font;

		        //Determine left bounding box font size
		        pieLabelFont = DetermineVerticalFontSize(graphics, pieLabelFont);

		        // Each pass starts from the font the previous pass produced, so the final font is
		        // the smallest required by the label count, the left width and the right width,
		        // down to the minimum size.
		        pieLabelFont = DetermineHorizontalFontSize(graphics, 
                                                           rectLeftBoundingBox.Width, 
                                                           m_leftTopIndicies, 
                                                           m_leftBottomIndicies, 
                                                           pieLabelFont);

		        //Determine right bounding box font size
		        pieLabelFont = DetermineHorizontalFontSize(graphics, 
                                                           rectRightBoundingBox.Width, 
                                                           m_rightTopIndicies, 
                                                           m_rightBottomIndicies, 
                                                           pieLabelFont);

		        //set the font size of the painter
                Font useFont = new Font(pieLabelFont.FontFamily,
                                        pieLabelFont.Size,
                                        pieLabelFont.Style,
                                        pieLabelFont.Unit);

		        // The painter gets a new Font built from the result's family, size, style and
		        // unit, rather than the working font object.
		        pieLabelPainter.Font = useFont;

                if (useFont != null)
                {
                    useFont.Dispose();
                }

				// Any exception in this block is swallowed, and the painter keeps its earlier font
				// if the failure comes before the assignment.
				minVerticalLabelHeight = graphics.MeasureString("By", pieLabelFont).Height;	
		        pieLabelFont.Dispose();		
            }
            catch(Exception)
            {
            }
            graphics.Dispose();
            tmpbmp.Dispose();
        }

        private Font DetermineHorizontalFontSize(Graphics graphics, float maxWidth, ArrayList topIndices, ArrayList bottomIndices, Font pieLabelFont)
        {
            try
            {

                //Determine the measure string to use for sizing
                string measureString = "abc";
                // The sample "abc" sets a floor, so a side with only very short labels, or none,
                // is still measured against a three-character width.
                SizeF  measureSize = graphics.MeasureString(measureString, pieLabelFont);
                float  measureSizeWidth = measureSize.Width;           

                // The widest label is chosen once, at the starting font, and only that string is
                // measured while shrinking. This relies on label widths keeping their order as the
                // size drops.
                foreach (int index in topIndices)
                {
                    string markerLabel = ((MarkerPieBase)m_markerList[index]).GetMarkerLabel();
                    measureSize = graphics.MeasureString(markerLabel, pieLabelFont);
                    float width = measureSize.Width;
                    if (width > measureSizeWidth)
                    {
                        measureString = markerLabel;
                        measureSizeWidth = width;
                    }
                }

                foreach (int index in bottomIndices)
                {
                    string markerLabel = ((MarkerPieBase)m_markerList[index]).GetMarkerLabel();
                    measureSize = graphics.MeasureString(markerLabel, pieLabelFont);
                    float width = measureSize.Width;
                    if (width > measureSizeWidth)
                    {
                        measureString = markerLabel;
                        measureSizeWidth = width;
                    }
                }

                bool sizingLabel = true;
                while (sizingLabel)
                {
                    SizeF labelSize = graphics.MeasureString(measureString, pieLabelFont);
                    // Shrinking stops once the text is narrower than the column, or when the next
                    // size would be at or below PieSmartLabelMinFontSize. Example: size 10 with
                    // minimum 8 can step down to 8.25 but never reaches 8.
                    if (labelSize.Width < maxWidth)
                    {
                        sizingLabel = false;
                    }
                    else
                    {
                        float newFontSize = pieLabelFont.Size - fontReduceSize;
                        if (newFontSize <= m_seriesDrawing.PieSmartLabelMinFontSize)
                        {
                            sizingLabel = false;
                        }
                        else
                        {
                            pieLabelFont = new Font(pieLabelFont.FontFamily.Name,
                                                    newFontSize,
                                                    pieLabelFont.Style,
                                                    pieLabelFont.Unit,
                                                    pieLabelFont.GdiCharSet,
                                                    pieLabelFont.GdiVerticalFont);
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            return pieLabelFont;
        }


        private Font DetermineVerticalFontSize(Graphics graphics, Font pieLabelFont)
        {
            try{
                // Uses the larger of the two column label counts. Both columns are as tall as the
                // pie, so checking against the left box height covers the right side too.
                int count = FindMaxSideLabelCount();

                bool sizingLabel = true;
                while (sizingLabel)
                {
                    SizeF labelSize = graphics.MeasureString("By", pieLabelFont);

                    // Stacked label lines must fit strictly inside the column. Example: 12 labels
                    // in a 180 high box need a line height under 15.
                    if ((count * labelSize.Height) < rectLeftBoundingBox.Height)
                    {
                        sizingLabel = false;
                    }
                    else
                    {
                        float newFontSize = pieLabelFont.Size - fontReduceSize;
                        if (newFontSize <= m_seriesDrawing.PieSmartLabelMinFontSize)
                        {
                            sizingLabel = false;
                        }
                        else
                        {
                            pieLabelFont = new Font(pieLabelFont.FontFamily.Name,
                                                    newFontSize,
                                                    pieLabelFont.Style,
                                                    pieLabelFont.Unit,
                                                    pieLabelFont.GdiCharSet,
                                                    pieLabelFont.GdiVerticalFont);
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            return pieLabelFont;
        }


        private int FindMaxSideLabelCount()
        {
            int leftNum = m_leftBottomIndicies.Count + m_leftTopIndicies.Count;
            int rightNum = m_rightBottomIndicies.Count + m_rightTopIndicies.Count;
            return Math.Max(leftNum, rightNum);
        }



        ////////////////////////////////////////////////////////////
        /////
        /////  Sort labels into groups
        /////
        ////////////////////////////////////////////////////////////
        protected void SortLabels()
        {
            m_leftTopIndicies = new ArrayList();
            m_leftBottomIndicies = new ArrayList();
            m_rightTopIndicies = new ArrayList();
            m_rightBottomIndicies = new ArrayList();

            //load each label into one of four arrays
            for (int index = 0; index < m_markerList.Count; index++)
            {
                MarkerPieBase markerPie = m_markerList[index] as MarkerPieBase;
                // With the y axis pointing down, 0 to 90 degrees is the lower right, 90 to 180 the
                // lower left, 180 to 270 the upper left, and the rest the upper right. Whether
                // Insert or Add is used has no effect on the final order, because every list is
                // sorted below.
                float centerAngle = markerPie.CenterAngle % 360;
                if ((centerAngle < 90) && (centerAngle >= 0))
                {
                    m_rightBottomIndicies.Insert(0, index);
                }
                else if ((centerAngle >= 90) && (centerAngle < 180))
                {
                    m_leftBottomIndicies.Add(index);
                }
                else if ((centerAngle >= 180) && (centerAngle < 270))
                {
                    m_leftTopIndicies.Insert(0, index);
                }
                else
                {
                    m_rightTopIndicies.Add(index);
                }
            }

            // Each list is sorted so its first entry is the slice nearest the column end it is
            // laid out from. Upper left runs from 270 down toward 180 starting at the top, lower
            // left from 90 upward starting at the bottom, upper right from 270 upward starting at
            // the top, and lower right from 90 downward starting at the bottom. Neighbouring
            // labels therefore keep the slices' circular order.
            reverseCompareOrder = true;
            m_rightBottomIndicies.Sort(this);
            reverseCompareOrder = false;
            m_leftBottomIndicies.Sort(this);
            reverseCompareOrder = true;
            m_leftTopIndicies.Sort(this);
            reverseCompareOrder = false;
            m_rightTopIndicies.Sort(this);
        }


        /// <summary>
        /// x and y are boxed indices into m_markerList. Markers are ordered by centre angle modulo
        /// 360, and equal angles compare as 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            int compareVal = 0;

            MarkerPieBase markerPie1 = m_markerList[(int)x] as MarkerPieBase;
            MarkerPieBase markerPie2 = m_markerList[(int)y] as MarkerPieBase;

            float contactCenterAngle1 = markerPie1.CenterAngle % 360;
            float contactCenterAngle2 = markerPie2.CenterAngle % 360;
            if (contactCenterAngle1 < contactCenterAngle2)
            {
                compareVal = -1;
            }
            else if (contactCenterAngle1 > contactCenterAngle2)
            {                
                compareVal = 1;
            }

            // Flipping the sign turns the ascending order into descending while
            // reverseCompareOrder is set.
            if (reverseCompareOrder == true)
            {
                compareVal *= -1;
            }

            return compareVal;
        }

        override protected void GenerateLabelLinePoints()
        {
            // All four hooks are empty in this class, so with only this code no connecting line
            // points are produced.
            GenerateConnectingLinesLeftTop();
            GenerateConnectingLinesLeftBottom();
            GenerateConnectingLinesRightTop();
            GenerateConnectingLinesRightBottom();
        }


        virtual protected void GenerateConnectingLinesLeftTop()
        {
        }

        virtual protected void GenerateConnectingLinesLeftBottom()
        {
        }

        virtual protected void GenerateConnectingLinesRightTop()
        {
        }

        virtual protected void GenerateConnectingLinesRightBottom()
        {
        }

        override protected void GenerateLabelPoint()
        {
            GenerateLeftLabelPointsEvenSpacing();
            GenerateRightLabelPointsEvenSpacing();
        }

        private void GenerateLeftLabelPointsEvenSpacing()
        {
            // The column is split into one equal slot per label, and each label is centred in its
            // slot. Example: height 200 with 1 top and 3 bottom labels gives slots of 50, the top
            // label at top + 25 and the bottom ones at bottom - 25, - 75 and - 125, so the two
            // groups meet without overlapping.
            int count = m_leftBottomIndicies.Count + m_leftTopIndicies.Count;

            //initialize 
            float deltaHt = rectLeftBoundingBox.Height / count;
            float halfDeltaHt = deltaHt / 2;
            float yLocation = rectLeftBoundingBox.Top;

            foreach (int index in m_leftTopIndicies)
            {
                PieLabel pieLabel = ((MarkerPieBase)m_markerList[index]).PieLabel;
                // Left column labels are anchored on the box's right edge, the side facing the
                // pie, with Left alignment so the text extends away from the pie.
                pieLabel.LabelPoint = new PointF(rectLeftBoundingBox.Right, yLocation + halfDeltaHt);
                pieLabel.Position = TextPainter.LabelPosition.Left;
                yLocation += deltaHt;
            }

            yLocation = rectLeftBoundingBox.Bottom;
            foreach (int index in m_leftBottomIndicies)
            {
                PieLabel pieLabel = ((MarkerPieBase)m_markerList[index]).PieLabel;
                pieLabel.LabelPoint = new PointF(rectLeftBoundingBox.Right, yLocation - halfDeltaHt);
                pieLabel.Position = TextPainter.LabelPosition.Left;
                yLocation -= deltaHt;
            }
        }

        private void GenerateRightLabelPointsEvenSpacing()
        {
            int count = m_rightBottomIndicies.Count + m_rightTopIndicies.Count;

            //initialize 
            float deltaHt = rectRightBoundingBox.Height / count;
            float halfDeltaHt = deltaHt / 2;
            float yLocation = rectRightBoundingBox.Top;

            foreach (int index in m_rightTopIndicies)
            {
                PieLabel pieLabel = ((MarkerPieBase)m_markerList[index]).PieLabel;
                // Right column labels are anchored on the box's left edge, the side facing the
                // pie, with Right alignment so the text extends outward.
                pieLabel.LabelPoint = new PointF(rectRightBoundingBox.Left, yLocation + halfDeltaHt);
                pieLabel.Position = TextPainter.LabelPosition.Right;
                yLocation += deltaHt;
            }

            yLocation = rectRightBoundingBox.Bottom;
            foreach (int index in m_rightBottomIndicies)
            {
                PieLabel pieLabel = ((MarkerPieBase)m_markerList[index]).PieLabel;
                pieLabel.LabelPoint = new PointF(rectRightBoundingBox.Left, yLocation - halfDeltaHt);
                pieLabel.Position = TextPainter.LabelPosition.Right;
                yLocation -= deltaHt;
            }
        }
	}
}
