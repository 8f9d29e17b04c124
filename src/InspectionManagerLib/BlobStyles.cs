/*
 * Builds fixed display styles for blob results and takes only the line width from the given
 * appearance; every marker spec starts from one configured cross marker, and colors are stored as
 * ints from ToColorRef.
 */
namespace InspectionManagerLib
{
	using System.Drawing;

	using Misc.GUI.InspectionDisplayStyles;

	using Misc.Colors;

	using InspectionManagerLib.Results;

	internal struct BlobStyles
	{
		public StyleBase BaseStyle;

		public MarkerSpec Cluster;

		public MarkerSpec ClusterRoi;

		public MarkerSpec ResultCenter;

		public MarkerSpec ResultCenterRoi;

		public int ShadeColorBiggestCluster;

		public int ShadeColorCluster;

		public int ShadeColorQualifiedPixelAlongsideClusters;

		public int ShadeColorQualifiedPixelOnly;

		public int ResultCenterSuccessColor;

		public int ResultCenterFailColor;

		public static BlobStyles ForBaseAppearance(InspectionManagerLib.Results.BaseAppearance appearance)
		{
			Color biggestClusterColor = Color.Cyan;
			Color conformalGeoCenterColor = Color.Yellow;
			Color conformalGeoCenterSecondaryColor = Color.FromArgb(152, 141, 65);
			Color conformalCoverageRoiColor = Color.Magenta;
			BlobStyles ret = new BlobStyles();
			ret.BaseStyle = new StyleBase( Color.LightSlateGray, appearance.LineWidth );
			ret.Cluster = MarkerSpec.InheritedStyle;
			ret.Cluster.Shape = MarkerStyle.Cross;
			ret.Cluster.BaseStyle.SetLineWidth( 10 );
			ret.Cluster.Size = 70;
			// Overrides the slate gray set at construction, so the base style ends up magenta with
			// the appearance's line width.
			ret.BaseStyle.SetColor( conformalCoverageRoiColor );
			// Assigned only after Cluster is configured, so the region marker starts from the
			// cross, width 10, size 70 settings and then gets line width 0.
			ret.ClusterRoi = ret.Cluster;
			ret.ClusterRoi.BaseStyle.SetLineWidth( 0 );
			ret.ResultCenter = ret.Cluster;
			ret.ResultCenterRoi = ret.ResultCenter;
			ret.ResultCenterRoi.BaseStyle.SetLineWidth( 0 );
			ret.ShadeColorBiggestCluster = biggestClusterColor.ToColorRef();
			ret.ShadeColorCluster = conformalGeoCenterColor.ToColorRef();
			// Plain clusters and qualified pixels with no clusters share yellow, while qualified
			// pixels next to clusters use a separate secondary color.
			ret.ShadeColorQualifiedPixelOnly = conformalGeoCenterColor.ToColorRef();
			ret.ShadeColorQualifiedPixelAlongsideClusters = conformalGeoCenterSecondaryColor.ToColorRef();

			ret.ResultCenterSuccessColor = Color.Blue.ToColorRef();
			ret.ResultCenterFailColor = Color.Red.ToColorRef();

			return ret;
		}
	}
}
