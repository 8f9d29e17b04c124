/*
 * Builds the default drawing appearance as a fixed set of colors, line widths, cap sizes and
 * marker specs. Nothing in it depends on the camera size passed in. PolygonRegion reads the line
 * width, fixture style and the three status colors from it when sending its display styles.
 */
using System;
using Misc.GUI.InspectionDisplayStyles;
using Misc.Colors;
using System.Drawing;

using Selmerix.Localization;

namespace InspectionManagerLib.Results
{
	internal class InspectionAppearance
	{
		public static BaseAppearance GetBaseAppearance(Size szCameraDimensions_pix)
		{
			BaseAppearance a = new BaseAppearance();

			a.ColorGood = Color.FromArgb(0, 128, 0);
			a.ColorWarning = Color.FromArgb(234, 234, 144);
			a.ColorError = Color.FromArgb(178, 34, 34);

			a.Fixture = FixtureStyle.InheritedStyle;
			// Clears only the ShowOutline bit and keeps every other flag inherited from the
			// fixture style.
			a.Fixture.BaseStyle.Flags = a.Fixture.BaseStyle.Flags & ~StyleFlags.ShowOutline;

			a.LineWidth = 25;
            a.ArcLineWidth = 20;
            a.ExtenderLineWidth = 20;
            a.LineCapSize = 50;

			a.Fixture.BaseStyle.LineWidth = 20;
			a.Fixture.LineLength = 1000;
			a.Fixture.Line.EndCap1.Size = 160;
			a.Fixture.Line.EndCap2.Size = 160;

			a.Edges = EdgeStyles.InheritedStyle;
			a.Edges.EdgeLocation.Shape = MarkerStyle.None;
			a.Edges.EdgeLocation.Size = 50;
			a.Edges.EdgeLocation.BaseStyle.SetColor(Color.Cyan);
			a.Edges.EdgeLocation.BaseStyle.SetLineWidth(15);
			// The corrected edge starts from the edge-location settings, and only its color is
			// then set to red.
			a.Edges.CorrectedEdge = a.Edges.EdgeLocation;
			a.Edges.CorrectedEdge.BaseStyle.SetColor(Color.Red);

			a.FoundCenter = MarkerSpec.InheritedStyle;
			a.FoundCenter.Shape = MarkerStyle.Cross;
			a.FoundCenter.Size = 100;
			a.FoundCenter.BaseStyle.SetColor(Color.Magenta);
			a.FoundCenter.BaseStyle.SetLineWidth(15);

			return (a);
		}
		
	}

	internal struct EdgeStyles
	{
		public StyleBase BaseStyle;
		public MarkerSpec EdgeLocation;
		public MarkerSpec CorrectedEdge;
		/// <summary>
		/// Builds a new value on every get, so callers can change the result without affecting
		/// later calls.
		/// </summary>
		public static EdgeStyles InheritedStyle
		{
			get
			{
				EdgeStyles EdgeStyles = new EdgeStyles();

				EdgeStyles.BaseStyle = StyleBase.InheritedStyle;
				EdgeStyles.EdgeLocation = MarkerSpec.InheritedStyle;
				EdgeStyles.EdgeLocation.Shape = MarkerStyle.None;
				EdgeStyles.EdgeLocation.Size = 50;

				EdgeStyles.CorrectedEdge = EdgeStyles.EdgeLocation;
				EdgeStyles.CorrectedEdge.BaseStyle.SetColor(Color.Red);
				return (EdgeStyles);
			}
		}
	}
}
