/*
 * Holds the fractional position, size and anchor style of a chart's grid, title and legend, and
 * converts them to and from XML. Every coordinate field starts at the INVALID_LAYOUT_LOCATION
 * sentinel and every anchor at None, until a property setter, ReadProperties or a preset assigns
 * it. WriteProperties writes one child element per property under a new element, and
 * ReadProperties reads the same element names back, assigning only those that are present.
 * GetQuickLayoutTypeData builds the preset layouts: it starts from a fresh instance and fills all
 * twelve coordinates, the three anchors and the two name strings for each recognised
 * QuickLayoutType.
 */
namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Xml;
	using System.ComponentModel;


	/// <summary>
	/// The position and size of a Grid, Title or Legend element
	/// in a Chart control.
	/// </summary>
	/// <remarks>
	/// A QuickLayoutData class is used in the creation of a 
	/// <see cref="SolvoTro.IxsaVex.Charting.QuickLayout"/> instance
	/// and is used when setting the QuickLayoutData property in
	/// the <see cref="SolvoTro.IxsaVex.Charting.Chart.AddQuickLayout"/>
	/// method.
	/// All values are percentages of the available screen are between 0.0 and 1.0.
	/// </remarks>
	public class QuickLayoutData
	{
		/// <summary>
		/// Sentinel for a coordinate that has not been assigned; at -100 it lies far outside the
		/// 0.0 to 1.0 range used by real layout values.
		/// </summary>
		internal const float INVALID_LAYOUT_LOCATION = -100.0F;

		// New layout types for Grid, Title, and Legend
		internal string name = "";
		/// <summary>
		/// Descriptive caption such as "Chart Layout: Grid at Left, ...". Like name, it is set only
		/// by the presets in GetQuickLayoutTypeData and is neither written by WriteProperties nor
		/// read by ReadProperties.
		/// </summary>
		internal string propertyPageName = "";
		/// <summary>
		/// The three anchors start at None. Only the presets, a setter or a present "...Anchor"
		/// element in ReadProperties change them.
		/// </summary>
		internal SolvoTro.IxsaVex.Charting.GSAnchorStyles			propGridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.None;
		internal SolvoTro.IxsaVex.Charting.GSAnchorStyles			propTitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.None;
		internal SolvoTro.IxsaVex.Charting.GSAnchorStyles			propLegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.None;
		/// <summary>
		/// All twelve coordinates start at the sentinel, so a new instance describes no placement
		/// until values are assigned.
		/// </summary>
		internal float								propTitleX = INVALID_LAYOUT_LOCATION;
		internal float								propTitleY = INVALID_LAYOUT_LOCATION;
		internal float								propTitleWidth = INVALID_LAYOUT_LOCATION;
		internal float								propTitleHeight = INVALID_LAYOUT_LOCATION;
		internal float								propLegendX = INVALID_LAYOUT_LOCATION;
		internal float								propLegendY = INVALID_LAYOUT_LOCATION;
		internal float								propLegendWidth = INVALID_LAYOUT_LOCATION;
		internal float								propLegendHeight = INVALID_LAYOUT_LOCATION;
		internal float								propGridX = INVALID_LAYOUT_LOCATION;
		internal float								propGridY = INVALID_LAYOUT_LOCATION;
		internal float								propGridWidth = INVALID_LAYOUT_LOCATION;
		internal float								propGridHeight = INVALID_LAYOUT_LOCATION;

		/// <summary>
		/// A value in the <see cref="SolvoTro.IxsaVex.Charting.GSAnchorStyles"/> enumeration 
		/// specifying the anchor style for the Grid.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Anchor style for the Grid.")]
		[System.ComponentModel.Category("Grid")]
		[System.ComponentModel.DefaultValue( System.Windows.Forms.AnchorStyles.None )]
		public SolvoTro.IxsaVex.Charting.GSAnchorStyles GridAnchor
		{
			get
			{
				return this.propGridAnchor;
			}
			set
			{
				// The value is stored as given; no check ties the anchor to the coordinates.
				this.propGridAnchor = value;
			}
		}

		/// <summary>
		/// A value in the <see cref="SolvoTro.IxsaVex.Charting.GSAnchorStyles"/> enumeration 
		/// specifying the anchor style for the Title.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Anchor style for the Chart Title.")]
		[System.ComponentModel.Category("Chart Title")]
		[System.ComponentModel.DefaultValue( System.Windows.Forms.AnchorStyles.None )]
		public SolvoTro.IxsaVex.Charting.GSAnchorStyles TitleAnchor
		{
			get
			{
				return this.propTitleAnchor;
			}
			set
			{
				this.propTitleAnchor = value;
			}
		}

		/// <summary>
		/// A value in the <see cref="SolvoTro.IxsaVex.Charting.GSAnchorStyles"/> enumeration 
		/// specifying the anchor style for the Legend.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Anchor style for the Legend.")]
		[System.ComponentModel.Category("Legend")]
		[System.ComponentModel.DefaultValue( System.Windows.Forms.AnchorStyles.None )]
		public SolvoTro.IxsaVex.Charting.GSAnchorStyles LegendAnchor
		{
			get
			{
				return this.propLegendAnchor;
			}
			set
			{
				this.propLegendAnchor = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative x location of the Title.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative x location of the chart title.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Chart Title")]
		public float TitleX
		{
			get
			{
				return propTitleX;
			}
			set
			{
				// No range check is made. Values outside 0.0 to 1.0, including the sentinel, are
				// stored and later serialized unchanged; the same holds for every coordinate
				// setter below.
				this.propTitleX = value;
			}
		}
		
		/// <summary>
		/// A <see langword="float"/> for the relative y location of the Title.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative y location of the chart title.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Chart Title")]
		public float TitleY
		{
			get
			{
				return this.propTitleY;
			}
			set
			{
				this.propTitleY = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative width of the Title.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative width of the chart title.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Chart Title")]
		public float TitleWidth
		{
			get
			{
				return this.propTitleWidth;
			}
			set
			{
				this.propTitleWidth = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative height of the Title.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative height of the chart title.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Chart Title")]
		public float TitleHeight
		{
			get
			{
				return this.propTitleHeight;
			}
			set
			{
				this.propTitleHeight = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative x location of the Legend.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative x location of the chart Legend.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Legend")]
		public float LegendX
		{
			get
			{
				return this.propLegendX;
			}
			set
			{
				this.propLegendX = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative y location of the Legend.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative y location of the chart Legend.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Legend")]
		public float LegendY
		{
			get
			{
				return this.propLegendY;
			}
			set
			{
				this.propLegendY = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative width of the Legend.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative width of the chart Legend.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Legend")]
		public float LegendWidth
		{
			get
			{
				return this.propLegendWidth;
			}
			set
			{
				this.propLegendWidth = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative height of the Legend.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative height of the chart Legend.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Legend")]
		public float LegendHeight
		{
			get
			{
				return this.propLegendHeight;
			}
			set
			{
				this.propLegendHeight = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative x location of the Grid.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative x location of the chart Grid.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Grid")]
		public float GridX
		{
			get
			{
				return this.propGridX;
			}
			set
			{
				this.propGridX = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative y location of the Grid.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative y location of the chart Grid.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Grid")]
		public float GridY
		{
			get
			{
				return this.propGridY;
			}
			set
			{
				this.propGridY = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative width of the Grid.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative width of the chart Grid.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Grid")]
		public float GridWidth
		{
			get
			{
				return this.propGridWidth;
			}
			set
			{
				this.propGridWidth = value;
			}
		}

		/// <summary>
		/// A <see langword="float"/> for the relative height of the Grid.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Relative height of the chart Grid.")]
		[System.ComponentModel.DefaultValue( 0.0F )]
		[System.ComponentModel.Category("Grid")]
		public float GridHeight
		{
			get
			{
				return this.propGridHeight;
			}
			set
			{
				this.propGridHeight = value;
			}
		}

		/// <summary>
		/// Read deserialized values from the given Xml node.
		/// </summary>
		/// <param name="node"><see cref="System.Xml.XmlNode">XmlNode</see> containing serialized values.</param>
		public void ReadProperties( XmlNode node )
		{
			// A null node leaves every field as it was and raises nothing.
			if( null != node )
			{
				// Each element is optional. A missing element keeps the current value, so reading
				// a partial node over a preset only overrides the listed parts.
				try
				{
					// Enum.Parse is called with ignoreCase true, so "top" and "Top" both give
					// GSAnchorStyles.Top. An unknown name throws, is caught below, and stops the
					// rest of the reading.
					if( XmlHelper.DoesElementExist( node, "gridAnchor") )
					{
						this.GridAnchor = (GSAnchorStyles)Enum.Parse(typeof(GSAnchorStyles), XmlHelper.ReadElementString( node, "gridAnchor" ), true );
					}
					if( XmlHelper.DoesElementExist( node, "titleAnchor") )
					{
						this.TitleAnchor = (GSAnchorStyles)Enum.Parse(typeof(GSAnchorStyles), XmlHelper.ReadElementString( node, "titleAnchor" ), true );
					}
					if( XmlHelper.DoesElementExist( node, "legendAnchor") )
					{
						this.LegendAnchor = (GSAnchorStyles)Enum.Parse(typeof(GSAnchorStyles), XmlHelper.ReadElementString( node, "legendAnchor" ), true );
					}

					// Grid values are read before legend and title values. If one value fails to
					// parse, the fields already assigned keep their new values and every later
					// field keeps its old one, because the single catch ends the whole sequence.
					if( XmlHelper.DoesElementExist( node, "gridWidth" ) )
					{
						this.GridWidth = XmlHelper.ReadElementSingle( node, "gridWidth");
					}
					if( XmlHelper.DoesElementExist( node, "gridHeight" ) )
					{
						this.GridHeight = XmlHelper.ReadElementSingle( node, "gridHeight");
					}
					if( XmlHelper.DoesElementExist( node, "gridX" ) )
					{
						this.GridX = XmlHelper.ReadElementSingle( node, "gridX");
					}
					if( XmlHelper.DoesElementExist( node, "gridY" ) )
					{
						this.GridY = XmlHelper.ReadElementSingle( node, "gridY");
					}

					// Legend coordinates use the same optional pattern. Each present element goes
					// through the property setter, so no range check applies.
					if( XmlHelper.DoesElementExist( node, "legendWidth" ) )
					{
						this.LegendWidth = XmlHelper.ReadElementSingle( node, "legendWidth");
					}
					if( XmlHelper.DoesElementExist( node, "legendHeight" ) )
					{
						this.LegendHeight = XmlHelper.ReadElementSingle( node, "legendHeight");
					}
					if( XmlHelper.DoesElementExist( node, "legendX" ) )
					{
						this.LegendX = XmlHelper.ReadElementSingle( node, "legendX");
					}
					if( XmlHelper.DoesElementExist( node, "legendY" ) )
					{
						this.LegendY = XmlHelper.ReadElementSingle( node, "legendY");
					}

					// The title block is read last. A bad grid or legend element therefore leaves
					// all four title fields untouched.
					if( XmlHelper.DoesElementExist( node, "titleWidth" ) )
					{
						this.TitleWidth = XmlHelper.ReadElementSingle( node, "titleWidth");
					}
					if( XmlHelper.DoesElementExist( node, "titleHeight" ) )
					{
						this.TitleHeight = XmlHelper.ReadElementSingle( node, "titleHeight");
					}
					if( XmlHelper.DoesElementExist( node, "titleX" ) )
					{
						this.TitleX = XmlHelper.ReadElementSingle( node, "titleX");
					}
					if( XmlHelper.DoesElementExist( node, "titleY" ) )
					{
						this.TitleY = XmlHelper.ReadElementSingle( node, "titleY");
					}


				} 
				catch (System.Exception ) 
				{
				}
			}
		}

		/// <summary>
		/// Write current values to the given Xml node.
		/// </summary>
		/// <param name="doc"><see cref="System.Xml.XmlDocument">XmlDocument</see> containing the new node.</param>
		/// <param name="nodeName">String name for new serialized node.</param>
		/// <returns>Xml node containing serialized state.</returns>
		public XmlElement WriteProperties( XmlDocument doc, string nodeName )
		{
			// The element is created outside the try, so a null doc throws to the caller. The
			// returned element is created by doc but not inserted into it; the caller must append
			// it where it belongs.
			XmlElement node = doc.CreateElement( nodeName );
			// Any exception while writing children is swallowed, and the element is still returned
			// with whatever children were written before the failure.
			try
			{
				// Anchors are written as enum names, which ReadProperties parses back with
				// Enum.Parse.
				XmlHelper.WriteElementString( doc, node, "gridAnchor",	this.GridAnchor.ToString() );
				XmlHelper.WriteElementString( doc, node, "titleAnchor",	this.TitleAnchor.ToString() );
				XmlHelper.WriteElementString( doc, node, "legendAnchor",	this.LegendAnchor.ToString() );

				// Floats use ToString() with no culture argument, so the text follows the current
				// culture. Unassigned coordinates are written as the sentinel, -100.
				XmlHelper.WriteElementString( doc, node, "gridWidth",	this.GridWidth.ToString() );
				XmlHelper.WriteElementString( doc, node, "gridHeight",	this.GridHeight.ToString() );
				XmlHelper.WriteElementString( doc, node, "gridX",		this.GridX.ToString() );
				XmlHelper.WriteElementString( doc, node, "gridY",		this.GridY.ToString() );

				XmlHelper.WriteElementString( doc, node, "legendWidth",	this.LegendWidth.ToString() );
				XmlHelper.WriteElementString( doc, node, "legendHeight",	this.LegendHeight.ToString() );
				XmlHelper.WriteElementString( doc, node, "legendX",		this.LegendX.ToString() );
				XmlHelper.WriteElementString( doc, node, "legendY",		this.LegendY.ToString() );

				XmlHelper.WriteElementString( doc, node, "titleWidth",	this.TitleWidth.ToString() );
				XmlHelper.WriteElementString( doc, node, "titleHeight",	this.TitleHeight.ToString() );
				XmlHelper.WriteElementString( doc, node, "titleX",			this.TitleX.ToString() );
				XmlHelper.WriteElementString( doc, node, "titleY",			this.TitleY.ToString() );
			} 
			catch (System.Exception ) 
			{
			}
			// The element names written here match the ones ReadProperties looks for, so a written
			// node read back restores all fifteen values; name and propertyPageName are not
			// included.
			return node;
		}

		/// <summary>
		/// Get the values corresponding to one of the pre-defined <see cref="SolvoTro.IxsaVex.Charting.QuickLayoutType"/>
		/// enumeration members.
		/// </summary>
		/// <param name="quickLayoutType">One of the <see cref="SolvoTro.IxsaVex.Charting.QuickLayoutType"/>
		/// enumeration members</param>
		/// <returns>New instance containing the values corresponding to the specified QuickLayoutType</returns>
		internal static QuickLayoutData GetQuickLayoutTypeData(SolvoTro.IxsaVex.Charting.QuickLayoutType quickLayoutType)
		{
			// The fresh instance carries sentinels and None anchors, and the default branch
			// returns it unchanged.
			QuickLayoutData data = new QuickLayoutData();

			// Every recognised case assigns all twelve coordinates, so none of them keeps the
			// sentinel; the cases differ only in where the three rectangles sit.
			switch( quickLayoutType )
			{
				// Grid spans x 0.05 to 0.75 and y 0.2 to 0.95. The legend spans x 0.8 to 0.95 and
				// y 0.3 to 0.85, leaving a 0.05 gap to the right of the grid. The title spans y
				// 0.05 to 0.15, above the grid.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridLeftTitleTopLegendRight:
					data.GridWidth = 0.7F;
					data.GridHeight = 0.75F;
					data.GridX = 0.05F;
					data.GridY = 0.2F;
					data.LegendWidth = 0.15F;
					data.LegendHeight = 0.55F;
					data.LegendX = 0.8F;
					data.LegendY = 0.3F;
					data.TitleWidth = 0.33F;
					data.TitleHeight= 0.1F;
					data.TitleX = 0.33F;
					data.TitleY= 0.05F;
					data.name = "LayoutGridLeftTitleTopLegendRight";
					data.propertyPageName = "Chart Layout: Grid at Left, Title at Top, Legend at Right";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Top;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Right;
					break;
					
				// Mirror of the previous case: the legend moves to x 0.05 to 0.2 and the grid to x
				// 0.25 to 0.95, keeping the 0.05 gap between them.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridRightTitleTopLegendLeft:
					data.GridWidth = 0.7F;
					data.GridHeight = 0.75F;
					data.GridX = 0.25F;
					data.GridY = 0.2F;
					data.LegendWidth = 0.15F;
					data.LegendHeight = 0.55F;
					data.LegendX = 0.05F;
					data.LegendY = 0.3F;
					data.TitleWidth = 0.33F;
					data.TitleHeight= 0.1F;
					data.TitleX = 0.33F;
					data.TitleY= 0.05F;
					data.name = "LayoutGridRightTitleTopLegendLeft";
					data.propertyPageName = "Chart Layout: Grid at Right, Title at Top, Legend at Left";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Left;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Top;
					break;
				
				// The title drops to y 0.85 to 0.95 and the grid rises to y 0.05 to 0.8. The
				// legend moves up to y 0.15 to 0.7 to stay level with the grid.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridLeftTitleBottomLegendRight:
					data.GridWidth = 0.7F;
					data.GridHeight = 0.75F;
					data.GridX = 0.05F;
					data.GridY = 0.05F;
					data.LegendWidth = 0.15F;
					data.LegendHeight = 0.55F;
					data.LegendX = 0.8F;
					data.LegendY = 0.15F;
					data.TitleWidth = 0.33F;
					data.TitleHeight= 0.1F;
					data.TitleX = 0.33F;
					data.TitleY= 0.85F;
					data.name = "LayoutGridLeftTitleBottomLegendRight";
					data.propertyPageName = "Chart Layout: Grid at Left, Title at Bottom, Legend at Right";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Right;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Bottom;
					break;
				
				// Same vertical split as the previous case, with the left/right mirroring of the
				// second case: legend at x 0.05, grid at x 0.25.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridRightTitleBottomLegendLeft:
					data.GridWidth = 0.7F;
					data.GridHeight = 0.75F;
					data.GridX = 0.25F;
					data.GridY = 0.05F;
					data.LegendWidth = 0.15F;
					data.LegendHeight = 0.55F;
					data.LegendX = 0.05F;
					data.LegendY = 0.15F;
					data.TitleWidth = 0.33F;
					data.TitleHeight= 0.1F;
					data.TitleX = 0.33F;
					data.TitleY= 0.85F;
					data.name = "LayoutGridRightTitleBottomLegendLeft";
					data.propertyPageName = "Chart Layout: Grid at Right, Title at Bottom, Legend at Left";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Left;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.Bottom;
					break;

				// From here on the rectangles are stacked, and each is 0.9 wide starting at x
				// 0.05. Here the title is at y 0.05 to 0.15, the grid at 0.2 to 0.8 and the legend
				// at 0.85 to 0.95.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridMiddleTitleTopLegendBottom:
					data.GridWidth = 0.9F;
					data.GridHeight = 0.6F;
					data.GridX = 0.05F;
					data.GridY = 0.2F;
					data.LegendWidth = 0.9F;
					data.LegendHeight = 0.1F;
					data.LegendX = 0.05F;
					data.LegendY = 0.85F;
					data.TitleWidth = 0.9F;
					data.TitleHeight = 0.1F;
					data.TitleX = 0.05F;
					data.TitleY = 0.05F;
					data.name = "LayoutGridMiddleTitleTopLegendBottom";
					data.propertyPageName = "Chart Layout: Grid at Middle, Title at Top, Legend at Bottom";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.LeftTopRight;
					break;

				// The title and legend swap places compared with the previous case, and their
				// anchors swap with them; the grid keeps y 0.2 to 0.8.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridMiddleTitleBottomLegendTop:
					data.GridWidth = 0.9F;
					data.GridHeight = 0.6F;
					data.GridX = 0.05F;
					data.GridY = 0.2F;
					data.LegendWidth = 0.9F;
					data.LegendHeight = 0.1F;
					data.LegendX = 0.05F;
					data.LegendY = 0.05F;
					data.TitleWidth = 0.9F;
					data.TitleHeight = 0.1F;
					data.TitleX = 0.05F;
					data.TitleY = 0.85F;
					data.name = "LayoutGridMiddleTitleBottomLegendTop";
					data.propertyPageName = "Chart Layout: Grid at Middle, Title at Bottom, Legend at Top";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.LeftTopRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftRight;
					break;
				
				// Stack from the top: title 0.05 to 0.15, legend 0.2 to 0.3, grid 0.35 to 0.95.
				// The 0.6 grid height plus two 0.1 bands and four 0.05 gaps fill the full 1.0.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridBottomTitleTopLegendMiddle:
					data.GridWidth = 0.9F;
					data.GridHeight = 0.6F;
					data.GridX = 0.05F;
					data.GridY = 0.35F;
					data.LegendWidth = 0.9F;
					data.LegendHeight = 0.1F;
					data.LegendX = 0.05F;
					data.LegendY = 0.2F;
					data.TitleWidth = 0.9F;
					data.TitleHeight = 0.1F;
					data.TitleX = 0.05F;
					data.TitleY = 0.05F;
					data.name = "LayoutGridBottomTitleTopLegendMiddle";
					data.propertyPageName = "Chart Layout: Grid at Bottom, Title at Top, Legend at Middle";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.LeftTopRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.LeftTopRight;
					break;
				
				// Same stack heights as the previous case, with the legend and title bands
				// swapped: legend 0.05 to 0.15, title 0.2 to 0.3.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridBottomTitleMiddleLegendTop:
					data.GridWidth = 0.9F;
					data.GridHeight = 0.6F;
					data.GridX = 0.05F;
					data.GridY = 0.35F;
					data.LegendWidth = 0.9F;
					data.LegendHeight = 0.1F;
					data.LegendX = 0.05F;
					data.LegendY = 0.05F;
					data.TitleWidth = 0.9F;
					data.TitleHeight = 0.1F;
					data.TitleX = 0.05F;
					data.TitleY = 0.2F;
					data.name = "LayoutGridBottomTitleMiddleLegendTop";
					data.propertyPageName = "Chart Layout: Grid at Bottom, Title at Middle, Legend at Top";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.LeftTopRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.LeftTopRight;
					break;

				// The grid moves to the top at 0.05 to 0.65, followed by the title at 0.7 to 0.8
				// and the legend at 0.85 to 0.95.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridTopTitleMiddleLegendBottom:
					data.GridWidth = 0.9F;
					data.GridHeight = 0.6F;
					data.GridX = 0.05F;
					data.GridY = 0.05F;
					data.LegendWidth = 0.9F;
					data.LegendHeight = 0.1F;
					data.LegendX = 0.05F;
					data.LegendY = 0.85F;
					data.TitleWidth = 0.9F;
					data.TitleHeight = 0.1F;
					data.TitleX = 0.05F;
					data.TitleY = 0.7F;
					data.name = "LayoutGridTopTitleMiddleLegendBottom";
					data.propertyPageName = "Chart Layout: Grid at Top, Title at Middle, Legend at Bottom";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftRight;
					break;
				
				// The grid stays at 0.05 to 0.65, with the legend at 0.7 to 0.8 and the title at
				// 0.85 to 0.95.
				case SolvoTro.IxsaVex.Charting.QuickLayoutType.LayoutGridTopTitleBottomLegendMiddle:
					data.GridWidth = 0.9F;
					data.GridHeight = 0.6F;
					data.GridX = 0.05F;
					data.GridY = 0.05F;
					data.LegendWidth = 0.9F;
					data.LegendHeight = 0.1F;
					data.LegendX = 0.05F;
					data.LegendY = 0.7F;
					data.TitleWidth = 0.9F;
					data.TitleHeight = 0.1F;
					data.TitleX = 0.05F;
					data.TitleY = 0.85F;
					data.name = "LayoutGridTopTitleBottomLegendMiddle";
					data.propertyPageName = "Chart Layout: Grid at Top, Title at Bottom, Legend at Middle";
					data.GridAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftTopRight;
					data.LegendAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftRight;
					data.TitleAnchor = SolvoTro.IxsaVex.Charting.GSAnchorStyles.BottomLeftRight;
					break;
				// An unrecognised type falls through with no assignments, so the caller gets
				// sentinel coordinates, None anchors and empty name strings.
				default:
					break;
			}

			// A new instance is returned on every call, so callers may change it without affecting
			// later presets.
			return data;
		}
	}
}
