/*
 * Holds the layout result for one pie slice label: where the text goes, how it is aligned and
 * rotated, and the leader line points, all filled in by the label generators.
 */
using System.Drawing;
using System.Web;

namespace SolvoTro.GSNet.Charting
{
	internal class PieLabel
	{

		private PointF[] propLinePoint ;
		public System.Drawing.PointF[] LinePoint 
		{
			get { return propLinePoint; } 
			set { propLinePoint = value; }
		}
		
	
		private PointF propLabelPoint;
		public System.Drawing.PointF LabelPoint 
		{
			get { return propLabelPoint; } 
			set { propLabelPoint = value; }
		}

		private TextPainter.LabelPosition  propPosition;
		public TextPainter.LabelPosition  Position 
		{
			get { return propPosition; } 
			set { propPosition = value; }
        }


        private float propRotateAngle = 0.0F;
        public float RotateAngle
        {
            get { return propRotateAngle; }
            set { propRotateAngle = value; }
        }

        /// <summary>
        /// When no painter has been assigned, the getter builds a new default TextPainter on each
        /// call without storing it. Changes made to that returned instance are therefore not kept.
        /// </summary>
        private TextPainter  propPieLabelPainter = null;
        public TextPainter PieLabelPainter
        {
            get
            {
                if (propPieLabelPainter == null)
                {
                    return new TextPainter();
                }
                return propPieLabelPainter;
             }
            set
            {
                propPieLabelPainter = value;
            }
        }
	}
}
