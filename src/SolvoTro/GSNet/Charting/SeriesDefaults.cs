/*
 * Keeps one set of drawing defaults and copies them onto SeriesDrawing objects, either all at once
 * when a series is added or one item at a time after a setting changes. Every public setter stores
 * its field and raises SeriesDefaultChangedEvent with a SeriesDefaultItem, and the internal
 * four-argument SetDefaultSeriesDrawingProperties turns that item into a single assignment plus a
 * redraw or layout event. The public three-argument overload applies every field, then colors and
 * a symbol shape or pattern chosen by series index. Colors are looked up by index in
 * MarkerColorList, which HandlePaletteChange clears and refills from one of the fixed palette
 * methods whenever PaletteType is assigned. WriteToXmlNode and ReadFromXmlNode persist the same
 * settings, and reading goes back through the setters, so it raises the same events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.ComponentModel;
using System.CodeDom;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Web.UI;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Default look and behaviour for every series added to a chart. Setting a property raises
	/// SeriesDefaultChangedEvent with the matching SeriesDefaultItem, and handlers push only that
	/// one setting to existing series through the internal SetDefaultSeriesDrawingProperties
	/// overload.
	/// </summary>
	[
	TypeConverter(typeof(SeriesDefaultsConverter)),
	Description("Expand to see the Default Series Options"),
	CLSCompliant(true),
	Browsable(true)
	]
	public class SeriesDefaults : PropertyObject
	{
		/// <summary>
		/// Starts as Default without HandlePaletteChange running, so the constructor does not fill
		/// MarkerColorList from the Default palette; that happens only when the PaletteType setter
		/// runs, directly or from ReadFromXmlNode.
		/// </summary>
		internal PaletteType propPaletteType = PaletteType.Default;
		/// <summary>
		/// Created once and never reassigned; MarkerColorList has only a getter, so every caller
		/// and series color lookup shares this one instance.
		/// </summary>
		internal ColorList propMarkerColorList = new ColorList();
		/// <summary>
		/// The two SetDefaultSeriesDrawingProperties overloads treat this flag differently: the
		/// per-item one returns at once, while the full one still sets the back reference, colors
		/// and the indexed shape or pattern.
		/// </summary>
		internal bool propSeriesDefaultsEnabled = true;
		internal MarkerFillType propMarkerFillType = MarkerFillType.Solid;
		/// <summary>
		/// Float thicknesses are copied to MarkerOutline and MarkerLine unchanged; no range check
		/// is made here, so zero or negative values reach the series as they are.
		/// </summary>
		internal float propMarkerOutlineThickness = 1;
		internal float propMarkerLineThickness = 1;
		/// <summary>
		/// Decides which branch the full overload takes when picking a symbol by index: Shape gets
		/// a shape, Pattern gets a pattern, any other type gets neither.
		/// </summary>
		internal SymbolType propSymbolType = SymbolType.Shape;
		/// <summary>
		/// Symbol values are ints, unlike the float marker thicknesses, and are read back from XML
		/// with ReadElementInt rather than ReadElementSingle.
		/// </summary>
		internal int propSymbolLineThickness = 1;
		internal int propSymbolSize = 8;
		internal bool propMarkerOutlineEnabled = true;
		internal bool propMarkerLabelsOn = false;
		/// <summary>
		/// These three flags are asymmetric: true is copied to every series, but false is skipped
		/// for the chart types where that element is the plotted data.
		/// </summary>
		internal bool propSymbolsOn = false;
		internal bool propLinesOn = false;		
		internal bool propSticksOn = false;
		internal GradientType propGradientStyle = GradientType.HorizontalEdgesIn;
		/// <summary>
		/// Has no access modifier, so it is private, unlike the internal fields above; outside code
		/// reaches it only through PatternStyle.
		/// </summary>
		HatchStyle propPatternStyle = HatchStyle.BackwardDiagonal;

		/// <summary>
		/// When false, HandlePaletteChange returns before clearing the color list. Setting
		/// PaletteType then only records the enum and still fires the Color event, so a custom
		/// MarkerColorList survives.
		/// </summary>
		internal bool paletteChangeEnabled = true;
		
		/// <summary>
		/// Each field initializer above matches the DefaultValue attribute on its property, so a
		/// freshly built instance compares as unchanged to the designer and to default-value
		/// checks.
		/// </summary>
		public SeriesDefaults()
		{
			// The color list keeps a back reference to this object. Nothing shown here reads it,
			// so the constructor must keep setting it for any ColorList logic that relies on it.
			propMarkerColorList.seriesDefaults = this;
		}

		/// <summary>
		/// Applies a single changed default to one existing series. When SeriesDefaultsEnabled is
		/// false nothing is applied, including turning the defaults back off. Any exception, for
		/// example a null seriesDrawing, is swallowed and the series is left partly updated.
		/// </summary>
		internal void SetDefaultSeriesDrawingProperties(SeriesDrawing seriesDrawing, int index, ChartType chartType, SeriesDefaultItem item)
		{
			// The whole switch sits inside the try, so a failure in one item, such as a null
			// MarkerFill, skips that item's redraw event as well.
			try
			{
				// Turning the flag off from the setter also arrives here and returns, which is why
				// disabling defaults leaves existing series as they are.
				if (!propSeriesDefaultsEnabled)
					return;

				// Only the Color case raises a layout recalculation. Every other item just
				// redraws, because only the colors are assumed to affect layout.
				switch (item)
				{
					// Recolors the series from the list entry at its index; for example, with the
					// Autumn palette, index 2 gives OrangeRed to the fill, line and symbol, and
					// gradient and pattern colors are derived from it.
					case SeriesDefaultItem.Color:
						SetDefaultColors(seriesDrawing, index);
						FireRecalcLayoutEvent();
						break;
					// Labels have no chart-type exception, unlike symbols, lines and sticks below,
					// so false switches them off on every series.
					case SeriesDefaultItem.MarkerLabelsOn:
						seriesDrawing.MarkerLabelsOn = propMarkerLabelsOn;
						FireRedrawChartEvent();
						break;
					// Turning the defaults on reapplies the full set through the public overload.
					// Turning them off returns at the guard above, so series keep whatever they
					// already had.
					case SeriesDefaultItem.SeriesDefaultsEnabled:
						// No event is fired in this case because the public overload ends with its
						// own FireRedrawChartEvent; it also reassigns the colors and the indexed
						// shape or pattern.
						SetDefaultSeriesDrawingProperties(seriesDrawing, index, chartType);
						break;
				
					// Maps the default's MarkerFillType onto the series' BackgroundType: Solid
					// becomes Simple, Gradient stays Gradient and Pattern stays Pattern, the same
					// mapping the full overload uses.
					case SeriesDefaultItem.MarkerFillType:
						// A MarkerFillType value outside these three cases leaves BackgroundType
						// unchanged but still redraws.
						switch(propMarkerFillType)
						{
							case MarkerFillType.Solid:
								seriesDrawing.MarkerFill.BackgroundType = BackgroundType.Simple;
								break;
							case MarkerFillType.Gradient:
								seriesDrawing.MarkerFill.BackgroundType = BackgroundType.Gradient;
								break;
							case MarkerFillType.Pattern:
								seriesDrawing.MarkerFill.BackgroundType = BackgroundType.Pattern;
								break;
						}							
						FireRedrawChartEvent();
						break;
					// Outline and line thickness go to two separate objects, MarkerOutline and
					// MarkerLine, so each has its own item and event.
					case SeriesDefaultItem.MarkerOutlineThickness:
						seriesDrawing.MarkerOutline.Thickness = propMarkerOutlineThickness;
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.MarkerLineThickness:
						seriesDrawing.MarkerLine.Thickness = propMarkerLineThickness;
						FireRedrawChartEvent();
						break;
					// Only Symbol.Type changes here; the index-based Shape or Pattern is chosen by
					// the full overload, so an existing series that switches to Pattern keeps
					// whatever Pattern it had before.
					case SeriesDefaultItem.SymbolType:
						seriesDrawing.Symbol.Type = propSymbolType;
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.SymbolLineThickness:
						seriesDrawing.Symbol.LineThickness = propSymbolLineThickness;
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.SymbolSize:
						seriesDrawing.Symbol.Size = propSymbolSize;
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.MarkerOutlineEnabled:
						seriesDrawing.MarkerOutlineEnabled = propMarkerOutlineEnabled;
						FireRedrawChartEvent();
						break;
					// Example: with SymbolsOn false, a Scatter2D series keeps its current
					// SymbolsOn, while a Line2D series has it set to false.
					case SeriesDefaultItem.SymbolsOn:
						// Symbols may always be switched on. They are never switched off on
						// scatter charts, because a scatter series shows its points through
						// symbols.
						if (propSymbolsOn) //turning symbols on
							seriesDrawing.SymbolsOn = propSymbolsOn;
						else  //turning symbols off only if no scatter chart
						{
							// Only the two scatter types are exempt; every other ChartType,
							// including ones added later to the enum, falls to default and is
							// switched off.
							switch (chartType) 
							{
								case ChartType.Scatter2D:
								case ChartType.Scatter3D:
									break;
								default:
									seriesDrawing.SymbolsOn = propSymbolsOn;
									break;
							}//end switch
						}
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.LinesOn:
						// Lines are never switched off on Line2D or Line3D, because the lines are
						// the series itself on those charts.
						if (propLinesOn) //turning lines on
							seriesDrawing.LinesOn = propLinesOn;
						else  //turning lines off only if no line chart
						{
							switch (chartType) 
							{
								case ChartType.Line2D:
								case ChartType.Line3D:
									break;
								default:
									seriesDrawing.LinesOn = propLinesOn;
									break;
							}//end switch
						}
						FireRedrawChartEvent();
						break;
					// Example: with SticksOn false, a Volume2D series keeps its sticks, while
					// every other chart type has SticksOn set to false.
					case SeriesDefaultItem.SticksOn:
						// Sticks are never switched off on Volume2D for the same reason: the
						// sticks are the plotted data.
						if (propSticksOn) //turning sticks on
							seriesDrawing.SticksOn = propSticksOn;
						else  //turning sticks off only if no volume chart
						{
							// Unlike the symbol and line cases, only one chart type is exempt
							// here, so a plain inequality replaces the switch.
							if (chartType != ChartType.Volume2D)
								seriesDrawing.SticksOn = propSticksOn;
						}
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.GradientStyle:
						seriesDrawing.MarkerFill.GradientStyle = propGradientStyle;
						FireRedrawChartEvent();
						break;
					case SeriesDefaultItem.PatternStyle:
						seriesDrawing.MarkerFill.PatternStyle = propPatternStyle;
						FireRedrawChartEvent();
						break;
				}
			}
			catch(Exception){}
		}
		
		/// <summary>
		/// Applies all defaults to a newly added series. The back reference is set even when
		/// defaults are disabled. Colors, symbol shape and pattern are always assigned by index
		/// whether or not defaults are enabled. Exceptions are swallowed, so a failure part way
		/// through leaves earlier assignments in place.
		/// </summary>
		public void SetDefaultSeriesDrawingProperties(SeriesDrawing seriesDrawing, int index, ChartType chartType)
		{
			// One try covers every assignment, so if an early one throws, the remaining settings,
			// the colors and the final redraw are all skipped for this series.
			try
			{
				// The back reference is set before the enabled check so the series can reach the
				// current fill settings later, even while defaults are off.
				seriesDrawing.seriesDefaults = this; //reference back to series defaults for fill settings
				// When disabled, this block is skipped and the series keeps its own outline,
				// label, fill, symbol, line, stick and thickness settings.
				if (propSeriesDefaultsEnabled)
				{
					seriesDrawing.MarkerOutlineEnabled = propMarkerOutlineEnabled;
					seriesDrawing.MarkerLabelsOn = propMarkerLabelsOn;
					//fill settings//////////////
					switch(propMarkerFillType)
					{
						case MarkerFillType.Solid:
							seriesDrawing.MarkerFill.BackgroundType = BackgroundType.Simple;
							break;
						case MarkerFillType.Gradient:
							seriesDrawing.MarkerFill.BackgroundType = BackgroundType.Gradient;
							break;
						case MarkerFillType.Pattern:
							seriesDrawing.MarkerFill.BackgroundType = BackgroundType.Pattern;
							break;
					}							
					// GradientStyle and PatternStyle are copied whatever the fill type is, so a
					// later change of MarkerFillType finds the styles already in place on the
					// series.
					seriesDrawing.MarkerFill.GradientStyle = propGradientStyle;
					seriesDrawing.MarkerFill.PatternStyle = propPatternStyle;
					
					//symbols, lines, and sticks settings///////////////////////
					if (propSymbolsOn) //turning symbols on
						seriesDrawing.SymbolsOn = propSymbolsOn;
					else  //turning symbols off only if no scatter chart
					{
						switch (chartType) 
						{
							case ChartType.Scatter2D:
							case ChartType.Scatter3D:
								break;
							default:
								seriesDrawing.SymbolsOn = propSymbolsOn;
								break;
						}//end switch
					}
					// Line2D and Line3D series are exempt from lines being switched off, mirroring
					// the scatter rule for symbols above.
					if (propLinesOn) //turning lines on
						seriesDrawing.LinesOn = propLinesOn;
					else  //turning lines off only if no line chart
					{
						switch (chartType) 
						{
							case ChartType.Line2D:
							case ChartType.Line3D:
								break;
							default:
								seriesDrawing.LinesOn = propLinesOn;
								break;
						}//end switch
					}
					if (propSticksOn) //turning sticks on
						seriesDrawing.SticksOn = propSticksOn;
					else  //turning sticks off only if no volume chart
					{
						if (chartType != ChartType.Volume2D)
							seriesDrawing.SticksOn = propSticksOn;
					}

					//other defaults///////////////////////////////////////////
					seriesDrawing.MarkerOutline.Thickness = propMarkerOutlineThickness;
					seriesDrawing.MarkerLine.Thickness = propMarkerLineThickness;
				
					seriesDrawing.Symbol.Size = propSymbolSize;
					seriesDrawing.Symbol.LineThickness = propSymbolLineThickness;
					// Symbol.Type is set here, before the switch further down reads it, so with
					// defaults enabled the shape or pattern choice follows the default SymbolType.
					seriesDrawing.Symbol.Type = propSymbolType;
				}

				// Colors come after the enabled block so that an index-based color is given even
				// to series that skip the other defaults.
				SetDefaultColors(seriesDrawing, index);

				// This switch reads the series' own Symbol.Type, which is the default only when
				// defaults are enabled. Shape and pattern are picked by index so neighbouring
				// series differ. Other symbol types get neither.
				switch (seriesDrawing.Symbol.Type) //track index colors for patterns and such
				{
					case SymbolType.Shape:
						// The same index that selects the color selects the shape, so a given
						// series index gets a consistent color and shape pair.
						seriesDrawing.Symbol.Shape = DefaultSymbols.GetNextShape(index);
						break;
					case SymbolType.Pattern:
						seriesDrawing.Symbol.Pattern = DefaultSymbols.GetNextPattern(index);
						break;
				}

				// One redraw covers every assignment above, rather than one per setting as in the
				// per-item overload.
				FireRedrawChartEvent();
			}
			catch(Exception){}
		}

		/// <summary>
		/// Derives every fill and symbol color from the palette entry at this index. Gradient start
		/// and end come from a spread around the base color, and the pattern foreground is the base
		/// color shaded by 50. How an index past the list's end is handled is up to
		/// ColorList.GetColor.
		/// </summary>
		public void SetDefaultColors(SeriesDrawing seriesDrawing, int index)
		{
			// Not wrapped in a try: an exception from GetColor or the DefaultColors helpers
			// reaches the caller; both SetDefaultSeriesDrawingProperties overloads catch it, but
			// outside callers of this public method do not.
			Color markerColor = propMarkerColorList.GetColor(index);
				// Fill and line share the base color, so a series' line and markers match
				// regardless of fill type.
				seriesDrawing.MarkerFill.Color = markerColor;
				seriesDrawing.MarkerLine.Color = markerColor;
				
				Color gradientStart;
				Color gradientEnd;
				// Both gradient ends are computed once and reused for the marker fill and the
				// symbol background.
				DefaultColors.CreateGradientSpread(markerColor, out gradientStart, out gradientEnd);
 
				seriesDrawing.MarkerFill.GradientStartColor = gradientStart;
				seriesDrawing.MarkerFill.GradientEndColor = gradientEnd;
				// Pattern foreground is a shade of the base color and the background is the base
				// color itself, so a hatch reads as darker lines on the series color.
				seriesDrawing.MarkerFill.PatternForegroundColor = DefaultColors.GetShadowColor(markerColor, 50);
				seriesDrawing.MarkerFill.PatternBackgroundColor = markerColor;

				// The symbol background receives the same five colors as MarkerFill, so a symbol
				// looks like its marker under Simple, Gradient or Pattern backgrounds.
				seriesDrawing.Symbol.Background.Color = markerColor;
				seriesDrawing.Symbol.Background.GradientStartColor = gradientStart;
				seriesDrawing.Symbol.Background.GradientEndColor = gradientEnd;
				seriesDrawing.Symbol.Background.PatternForegroundColor = DefaultColors.GetShadowColor(markerColor, 50);
				seriesDrawing.Symbol.Background.PatternBackgroundColor = markerColor;

				// PatternColor is the plain base color, not the shaded one used for the fill
				// patterns above.
				seriesDrawing.Symbol.PatternColor = markerColor;
		}

		/// <summary>
		/// Setting this clears MarkerColorList and refills it with the chosen palette, unless
		/// paletteChangeEnabled is false. Any custom colors are discarded.
		/// </summary>
		[
		Description("Fills the MarkerColorList with the selected palette of colors."),
		DefaultValue(PaletteType.Default),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true)
		]
		public PaletteType PaletteType
		{
			get
			{
				return propPaletteType;
			}
			set
			{
				// Must be stored before HandlePaletteChange runs, because that method switches on
				// this.PaletteType; in the reverse order the list would be refilled with the
				// previous palette.
				propPaletteType = value;
				// The Color event fires twice, once inside HandlePaletteChange and once here, so
				// listeners must tolerate repeated notifications.
				HandlePaletteChange();
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.Color);
			}
		}

		/// <summary>
		/// This property has no setter. The list instance is fixed so its back reference stays
		/// valid, and the designer serializes its content in place.
		/// </summary>
		[
		Description("Press the button to pop up the marker color list dialog."),
		Editor(typeof(ColorListEditor), typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(true),
		Category("Appearance")
		]
		public ColorList MarkerColorList
		{
			// Returns the shared instance itself, so callers edit the series colors in place;
			// those edits reach existing series only through a Color change event, such as the one
			// the PaletteType setter fires.
			get
			{
				return propMarkerColorList;
			}
		}

		/// <summary>
		/// None of the setters compare against the old value, so assigning the current value still
		/// fires the event and makes handlers reapply the setting.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("If true properties set in SeriesDefaults are applied to all added series."),
		Browsable(true),
		Category("Appearance")
		]
		public bool SeriesDefaultsEnabled
		{
			get
			{
				return this.propSeriesDefaultsEnabled;
			}
			set
			{
				this.propSeriesDefaultsEnabled = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.SeriesDefaultsEnabled);
			}
		}

		/// <summary>
		/// Only the BackgroundType of existing series changes; their gradient and pattern colors
		/// were already set by SetDefaultColors, so they need no update here.
		/// </summary>
		[
		DefaultValue(MarkerFillType.Solid), NotifyParentProperty(true),
		Description("Determines the default marker fill style."),
		Browsable(true)
		]
		public MarkerFillType MarkerFillType
		{
			get	
			{
				return propMarkerFillType;
			}
			set
			{
				propMarkerFillType = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.MarkerFillType);
			}
		}
		
		/// <summary>
		/// Accepts any float and sends it to every existing series unchanged through the
		/// MarkerOutlineThickness item.
		/// </summary>
		[
		DefaultValue(1.0F), NotifyParentProperty(true),
		Description("Set and gets the default marker outline thickness."),
		Browsable(true)
		]
		public float MarkerOutlineThickness
		{
			get
			{
				return propMarkerOutlineThickness;
			}
			set
			{
				propMarkerOutlineThickness = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.MarkerOutlineThickness);
			}
		}

		
		[
		DefaultValue(1.0F), NotifyParentProperty(true),
		Description("Set and gets the default marker line thickness."),
		Browsable(true)
		]
		public float MarkerLineThickness
		{
			get
			{
				return propMarkerLineThickness;
			}
			set
			{
				propMarkerLineThickness = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.MarkerLineThickness);
			}
		}

		/// <summary>
		/// Changing this on a live chart updates Symbol.Type only; the shape or pattern chosen by
		/// index is assigned only when a series goes through the full overload.
		/// </summary>
		[
		DefaultValue(SymbolType.Shape), NotifyParentProperty(true),
		Description("Sets and gets default symbol type."),
		Browsable(true)
		]
		public SymbolType SymbolType
		{
			get
			{
				return propSymbolType;
			}
			set
			{
				propSymbolType = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.SymbolType);
			}
		}
		
		/// <summary>
		/// Like the other int settings, this is written with ToString and read back with
		/// ReadElementInt, so a value that round-trips is a whole number.
		/// </summary>
		[
		DefaultValue(1), NotifyParentProperty(true),
		Description("Sets and gets the default thickness for symbol pattern lines."),
		Browsable(true)
		]
		public int SymbolLineThickness
		{
			get
			{
				return propSymbolLineThickness;
			}
			set
			{
				propSymbolLineThickness = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.SymbolLineThickness);
			}
		}
		
		/// <summary>
		/// Accepts any int, including zero or negatives, and passes it to Symbol.Size on each
		/// series as it is.
		/// </summary>
		[
		DefaultValue(8), NotifyParentProperty(true),
		Description("Set and gets the default symbol size."),
		Browsable(true)
		]
		public int SymbolSize
		{
			get
			{
				return propSymbolSize;
			}
			set
			{
				propSymbolSize = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.SymbolSize);
			}
		}

		/// <summary>
		/// Applies to every chart type; no chart-type exceptions are made, unlike SymbolsOn,
		/// LinesOn and SticksOn.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Set to true to turn marker outlines on."),
		Browsable(true)
		]
		public bool MarkerOutlineEnabled
		{
			get
			{
				return propMarkerOutlineEnabled;
			}
			set
			{
				propMarkerOutlineEnabled = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.MarkerOutlineEnabled);
			}
		}
		
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Set to true to turn marker labels on."),
		Browsable(true)
		]
		public bool MarkerLabelsOn
		{
			get
			{
				return propMarkerLabelsOn;
			}
			set
			{
				propMarkerLabelsOn = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.MarkerLabelsOn);
			}
		}
		
		/// <summary>
		/// Setting false turns symbols off on existing series except scatter series, where the
		/// per-item overload leaves them on.
		/// </summary>
		[
		DefaultValue(false),
		Description("Set to true to turn symbols on."),
		NotifyParentProperty(true),
		Browsable(true)
		]
		public bool SymbolsOn
		{
			get
			{
				return propSymbolsOn;
			}
			set
			{
				propSymbolsOn = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.SymbolsOn);
			}
		}

		/// <summary>
		/// Setting false has no effect on existing Line2D and Line3D series.
		/// </summary>
		[
		DefaultValue(false),
		Description("Set to true to turn lines on."),
		NotifyParentProperty(true),
		Browsable(true)
		]
		public bool LinesOn
		{
			get
			{
				return propLinesOn;
			}
			set
			{
				propLinesOn = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.LinesOn);
			}
		}

		/// <summary>
		/// Setting false has no effect on existing Volume2D series.
		/// </summary>
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Set to true to turn Sticks on."),
		Browsable(true)
		]
		public bool SticksOn
		{
			get
			{
				return propSticksOn;
			}
			set
			{
				propSticksOn = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.SticksOn);
			}
		}
		
		/// <summary>
		/// The style is stored on the fill of every series, but it shows only where that fill's
		/// BackgroundType is Gradient.
		/// </summary>
		[
		DefaultValue(GradientType.HorizontalEdgesIn), NotifyParentProperty(true),
		Description("Gets and set default marker fill gradient style."),
		Browsable(true)
		]
		public GradientType GradientStyle
		{
			get	
			{
				return propGradientStyle;
			}
			set
			{
				propGradientStyle = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.GradientStyle);
			}
		}

		/// <summary>
		/// Alone among these properties it carries Category("Pattern"); the style shows only where
		/// a fill's BackgroundType is Pattern.
		/// </summary>
		[
		DefaultValue(HatchStyle.BackwardDiagonal), NotifyParentProperty(true), Category("Pattern"),
		Browsable(true),
		Description("Gets and sets the default marker fill pattern style.")
		]
		public HatchStyle PatternStyle
		{
			get	
			{
				return propPatternStyle;
			}
			set
			{
				propPatternStyle = value;
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.PatternStyle);
			}
		}

		/// <summary>
		/// Writes each setting as a child element, skipping values the flags say to omit when they
		/// equal their DefaultValue. Numbers use ToString with the current culture, so a decimal
		/// thickness may not read back the same under a different culture. Errors are swallowed,
		/// which can leave a partially written element.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// Returns before anything is written, including the color list, so the element
				// stays empty under this flag.
				if(flags.IgnoreSeriesDefaults == true)
					return;

				// Write order has no effect on reading, because ReadFromXmlNode looks each child
				// up by name; only its own read order matters.
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "SeriesDefaultsEnabled"))
					{
						XmlHelper.WriteElementString(doc, element, "seriesDefaultsEnabled", SeriesDefaultsEnabled.ToString());
					}

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PaletteType"))
					{
						// Enum ToString writes the member name, for example "Autumn", which
						// ReadFromXmlNode turns back into the value with a case-insensitive
						// Enum.Parse.
						XmlHelper.WriteElementString(doc, element, "paletteType", this.PaletteType.ToString());
					}
					
					if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerFillType"))
					{
						XmlHelper.WriteElementString(doc, element, "markerFillType", this.MarkerFillType.ToString());
					}
				
					if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerOutlineThickness"))
					{
						// Float output depends on the current culture; see the method summary for
						// the round-trip effect.
						XmlHelper.WriteElementString(doc, element, "markerOutlineThickness", MarkerOutlineThickness.ToString());
					}
					
				
					if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerLineThickness"))
					{
						XmlHelper.WriteElementString(doc, element, "markerLineThickness", MarkerLineThickness.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "SymbolType"))
					{
						XmlHelper.WriteElementString(doc, element, "symbolType", this.SymbolType.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "SymbolLineThickness"))
					{
						XmlHelper.WriteElementString(doc, element, "symbolLineThickness", SymbolLineThickness.ToString());
					}
					
				
					if(!XmlHelper.IgnoreDefaultValue(flags, this, "SymbolSize"))
					{
						XmlHelper.WriteElementString(doc, element, "symbolSize", SymbolSize.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerLabelsOn"))
					{
						// bool.ToString writes "True" or "False", which ReadElementBoolean is then
						// given on load.
						XmlHelper.WriteElementString(doc, element, "markerLabelsOn", MarkerLabelsOn.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerOutlineEnabled"))
					{
						XmlHelper.WriteElementString(doc, element, "markerOutlineEnabled", MarkerOutlineEnabled.ToString());
					}
					
				
					if(!XmlHelper.IgnoreDefaultValue(flags, this, "SymbolsOn"))
					{
						XmlHelper.WriteElementString(doc, element, "symbolsOn", SymbolsOn.ToString());
					}
				
					if(!XmlHelper.IgnoreDefaultValue(flags, this, "LinesOn"))
					{
						XmlHelper.WriteElementString(doc, element, "linesOn", LinesOn.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "SticksOn"))
					{
						XmlHelper.WriteElementString(doc, element, "sticksOn", SticksOn.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "PatternStyle"))
					{
						XmlHelper.WriteElementString(doc, element, "patternStyle", PatternStyle.ToString());
					}

					if(!XmlHelper.IgnoreDefaultValue(flags, this, "GradientStyle"))
					{
						XmlHelper.WriteElementString(doc, element, "gradientStyle", GradientStyle.ToString());
					}

				// The color list is written after PaletteType. On read, the palette is applied
				// first, and then the stored list is read, so saved custom colors replace the
				// palette's.
				XmlElement xeColorList = MarkerColorList.WriteProperties(doc, flags, "colorList");

				// A null result is skipped, so a missing colorList element on read leaves the
				// palette's own colors in place.
				if(xeColorList != null)
					element.AppendChild(xeColorList);
			}
			catch(Exception){}
		}

		/// <summary>
		/// Every element is optional, and a missing one leaves the current value untouched. Each
		/// assignment goes through the public setter, so each one fires its change event. The first
		/// bad value, such as an unknown enum name, throws, is swallowed, and stops every read that
		/// follows it.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				// Mirrors the write side: under this flag nothing is read, so the current settings
				// and color list stay untouched.
				if(flags.IgnoreSeriesDefaults == true)
					return;

				// Enabled is read first so that later events are pushed to existing series while
				// defaults are on. While it is false, the per-item updates return early.
				if(XmlHelper.DoesElementExist(node, "seriesDefaultsEnabled"))
					SeriesDefaultsEnabled = XmlHelper.ReadElementBoolean(node, "seriesDefaultsEnabled");

				// Each boolean goes through its setter, so with defaults enabled every element
				// read is pushed to existing series and triggers a redraw.
				if(XmlHelper.DoesElementExist(node, "markerLabelsOn"))
					MarkerLabelsOn = XmlHelper.ReadElementBoolean(node, "markerLabelsOn");

				
				if(XmlHelper.DoesElementExist(node, "markerOutlineEnabled"))
					MarkerOutlineEnabled = XmlHelper.ReadElementBoolean(node, "markerOutlineEnabled");
				
				if(XmlHelper.DoesElementExist(node, "symbolsOn"))
					SymbolsOn = XmlHelper.ReadElementBoolean(node, "symbolsOn");
								
				if(XmlHelper.DoesElementExist(node, "linesOn"))
					LinesOn = XmlHelper.ReadElementBoolean(node, "linesOn");

				if(XmlHelper.DoesElementExist(node, "sticksOn"))
					SticksOn = XmlHelper.ReadElementBoolean(node, "sticksOn");
											
				if(XmlHelper.DoesElementExist(node, "patternStyle"))
					PatternStyle = (HatchStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.HatchStyle), XmlHelper.ReadElementString(node, "patternStyle"), true);

				if(XmlHelper.DoesElementExist(node, "gradientStyle"))
					GradientStyle = (GradientType)Enum.Parse(typeof(GradientType), XmlHelper.ReadElementString(node, "gradientStyle"), true);

				// The palette must be read before colorList, because setting PaletteType clears
				// and refills the list.
				if(XmlHelper.DoesElementExist(node, "paletteType"))
					this.PaletteType = (PaletteType)Enum.Parse(typeof(PaletteType), XmlHelper.ReadElementString(node,"paletteType"), true);
				
				if(XmlHelper.DoesElementExist(node, "markerFillType"))
					this.MarkerFillType = (MarkerFillType)Enum.Parse(typeof(MarkerFillType), XmlHelper.ReadElementString(node,"markerFillType"), true);

				if(XmlHelper.DoesElementExist(node, "symbolType"))
					this.SymbolType = (SymbolType)Enum.Parse(typeof(SymbolType), XmlHelper.ReadElementString(node,"symbolType"), true);

				// Uses ReadElementSingle to match the float field; the two symbol settings below
				// use ReadElementInt.
				if(XmlHelper.DoesElementExist(node,"markerOutlineThickness"))
					MarkerOutlineThickness = XmlHelper.ReadElementSingle(node, "markerOutlineThickness");
				
				if(XmlHelper.DoesElementExist(node,"markerLineThickness"))
					MarkerLineThickness = XmlHelper.ReadElementSingle(node, "markerLineThickness");

				if(XmlHelper.DoesElementExist(node,"symbolLineThickness"))
					SymbolLineThickness = XmlHelper.ReadElementInt(node, "symbolLineThickness");
				
				if(XmlHelper.DoesElementExist(node,"symbolSize"))
					SymbolSize = XmlHelper.ReadElementInt(node, "symbolSize");

				// Read last so the stored list replaces the one the PaletteType setter built;
				// ReadProperties receives the colorList child, not this node.
				if(XmlHelper.DoesElementExist(node, "colorList"))					
					MarkerColorList.ReadProperties(XmlHelper.GetChildNode(node, "colorList"), flags);
			}
			catch(Exception){}
		}

		/// <summary>
		/// Clears the list before adding, so each palette replaces the old one rather than
		/// appending to it. A PaletteType with no case leaves the list empty.
		/// </summary>
		void HandlePaletteChange()
		{
			// With the flag off, this returns before Clear and before its own Color event, so the
			// setter's single Color event is the only one fired.
			if(paletteChangeEnabled == false)
				return;

			try
			{
				// An empty list remains if an exception occurs after this call, since the catch
				// swallows it.
				propMarkerColorList.Clear();
				
				// Reads the field through the property, so it sees the value the setter has just
				// stored.
				switch (this.PaletteType)
				{
					case PaletteType.Default:
						SetDefaultColors();
						break;
					case PaletteType.Autumn:
						SetAutumnColors();
						break;
					case PaletteType.Pastel:
						SetPastelColors();
						break;
					case PaletteType.Grayscale1:
						SetGrayscale1Colors();
						break;
					case PaletteType.Grayscale2:
						SetGrayscale2Colors();
						break;
					case PaletteType.Grayscale3:
						SetGrayscale3Colors();
						break;
					case PaletteType.Ocean:
						SetOceanColors();
						break;
					case PaletteType.Spicey:
						SetSpiceyColors();
						break;
					case PaletteType.Rainbow:
						SetRainbowColors();
						break;
					case PaletteType.BlueSkys:
						SetBlueSkysColors();
						break;
					case PaletteType.SequentialYellowGreen:
						SetSequentialYellowGreenColors();
						break;
					case PaletteType.SequentialBlue:
						SetSequentialBlueColors();
						break;
					case PaletteType.SequentialBlueViolet:
						SetSequentialBlueVioletColors();
						break;
					case PaletteType.SequentialGreen:
						SetSequentialGreenColors();
						break;
					case PaletteType.SequentialPinkViolet:
						SetSequentialPinkVioletColors();
						break;
					case PaletteType.SequentialRed:
						SetSequentialRedColors();
						break;
					case PaletteType.SequentialYellowRed:
						SetSequentialYellowRedColors();
						break;
					case PaletteType.DivergeVioletGreen:
						SetDivergeVioletGreenColors();
						break;
					case PaletteType.DivergeBrownBlue:
						SetDivergeBrownBlueColors();
						break;
					case PaletteType.DivergePinkGreen:
						SetDivergePinkGreenColors();
						break;
					case PaletteType.DivergeRustBlue:
						SetDivergeRustBlueColors();
						break;
					case PaletteType.DivergeRedViolet:
						SetDivergeRedVioletColors();
						break;
					case PaletteType.StoneWashed:
						SetStoneWashedColors();
						break;
					case PaletteType.WebSafe:
						SetWebSafeColors();
						break;
					case PaletteType.Primary:
						SetPrimaryColors();
						break;
					case PaletteType.Garden:
						SetGardenColors();
						break;
					case PaletteType.Warm:
						SetWarmColors();
						break;
					case PaletteType.Rich:
						SetRichColors();
						break;
					case PaletteType.Neon:
						SetNeonColors();
						break;
					case PaletteType.SolvoTro:
						SetSolvoTroColors();
						break;
					case PaletteType.Metals:
						SetMetalsColors();
						break;
					case PaletteType.Cool:
						SetCoolColors();
						break;
					case PaletteType.Beach:
						SetBeachColors();
						break;
					case PaletteType.Earthtones:
						SetEarthtonesColors();
						break;
					case PaletteType.Produce:
						SetProduceColors();
						break;
					case PaletteType.Vibrant:
						SetVibrantColors();
						break;
				}
				// Fires inside the try, after the list is refilled, so handlers that recolor
				// series read the new palette.
				FireSeriesDefaultChangedEvent(SeriesDefaultItem.Color);
			}
			catch(Exception){}
		}
		
		/// <summary>
		/// Handlers receive this instance as sender and the changed item in the event args.
		/// </summary>
		internal delegate void SeriesDefaultChangedHandler(object sender, SeriesDefaultChangedEventArgs e);
		/// <summary>
		/// Raises the event synchronously on the caller's thread. When no handlers are attached,
		/// this does nothing.
		/// </summary>
		internal void FireSeriesDefaultChangedEvent(SeriesDefaultItem item)
		{
			// Null means no handler is attached, because Delegate.Remove yields null once the last
			// handler is removed.
			if (ch != null) 
			{
				// A new args object is built for every call, so handlers cannot affect one another
				// through it.
				SeriesDefaultChangedEventArgs ce = new SeriesDefaultChangedEventArgs(item);
				ch(this, ce);
			}
		}

		/// <summary>
		/// Backing delegate for the custom event below; it holds every subscribed handler as one
		/// combined invocation list.
		/// </summary>
		SeriesDefaultChangedHandler ch;

		[ Browsable(false) ]
		internal event SeriesDefaultChangedHandler SeriesDefaultChangedEvent {
			// Synchronized add and remove lock the instance, so concurrent subscriptions cannot
			// lose a handler. Firing reads ch without a lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{ 
				// Combining with a null ch returns the new handler itself, so the first
				// subscription needs no special case.
				ch = (SeriesDefaultChangedHandler) Delegate.Combine(ch, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				// Removing a handler that was never added leaves ch unchanged.
				ch = (SeriesDefaultChangedHandler) Delegate.Remove(ch, value);
			}
		}

		/// <summary>
		/// Fills 20 entries from DefaultColors, indices 0 to 19.
		/// </summary>
		void SetDefaultColors()
		{
			// Fixed at 20 regardless of what DefaultColors holds; each entry i is
			// DefaultColors.GetColor(i), so series i gets that color when the list is indexed
			// directly.
			for (int i=0; i < 20 ; i++) {
				MarkerColorList.Add(DefaultColors.GetColor(i));
			}
		}

		/// <summary>
		/// Mostly named colors plus one FromArgb entry, added in a fixed order that decides which
		/// series index gets which color.
		/// </summary>
		void SetAutumnColors()
		{
			MarkerColorList.Add(Color.Gold);
			MarkerColorList.Add(Color.DarkOrange);
			MarkerColorList.Add(Color.OrangeRed);
			MarkerColorList.Add(Color.Chocolate);
			MarkerColorList.Add(Color.FromArgb(255, 247, 2));
			MarkerColorList.Add(Color.Red);
			MarkerColorList.Add(Color.DarkRed);
			MarkerColorList.Add(Color.Goldenrod);
			MarkerColorList.Add(Color.Khaki);
			MarkerColorList.Add(Color.SaddleBrown);
			MarkerColorList.Add(Color.BurlyWood);
			
			// The Autumn palette has 12 colors, so the 13th series falls to however GetColor
			// handles indices past the end.
			MarkerColorList.Add(Color.LightYellow);
		}
		
		/// <summary>
		/// 16 entries in three blocks of 6, 6 and 4, each color keeping one channel at 152 and one
		/// at 255.
		/// </summary>
		void SetPastelColors()
		{
			MarkerColorList.Add(Color.FromArgb(205, 152, 255));
			MarkerColorList.Add(Color.FromArgb(255, 152, 202));
			MarkerColorList.Add(Color.FromArgb(255, 152, 168));
			MarkerColorList.Add(Color.FromArgb(255, 171, 152));
			MarkerColorList.Add(Color.FromArgb(255, 205, 152));
			MarkerColorList.Add(Color.FromArgb(255, 240, 152));
			
			MarkerColorList.Add(Color.FromArgb(236, 255, 152));
			MarkerColorList.Add(Color.FromArgb(202, 255, 152));
			MarkerColorList.Add(Color.FromArgb(168, 255, 152));
			MarkerColorList.Add(Color.FromArgb(152, 255, 171));
			MarkerColorList.Add(Color.FromArgb(152, 255, 205));
			MarkerColorList.Add(Color.FromArgb(152, 255, 240));
			
			MarkerColorList.Add(Color.FromArgb(152, 202, 255));
			MarkerColorList.Add(Color.FromArgb(152, 168, 255));
			MarkerColorList.Add(Color.FromArgb(171, 152, 255));
			MarkerColorList.Add(Color.FromArgb(152, 236, 255));
		}
		
		/// <summary>
		/// Steps of 30 from 0 to 240 give nine shades. White is avoided so markers stay visible on
		/// a white background.
		/// </summary>
		void SetGrayscale1Colors()
		{
			MarkerColorList.Add(Color.FromArgb(0, 0, 0));
			MarkerColorList.Add(Color.FromArgb(30, 30, 30));
			MarkerColorList.Add(Color.FromArgb(60, 60, 60));
			MarkerColorList.Add(Color.FromArgb(90, 90, 90));
			MarkerColorList.Add(Color.FromArgb(120, 120, 120));
			MarkerColorList.Add(Color.FromArgb(150, 150, 150));
			MarkerColorList.Add(Color.FromArgb(180, 180, 180));
			MarkerColorList.Add(Color.FromArgb(210, 210, 210));
			MarkerColorList.Add(Color.FromArgb(240, 240, 240));
		}

		/// <summary>
		/// Steps of 20 from 0 to 240 give 13 shades.
		/// </summary>
		void SetGrayscale2Colors()
		{
			MarkerColorList.Add(Color.FromArgb(0, 0, 0));
			MarkerColorList.Add(Color.FromArgb(20, 20, 20));
			MarkerColorList.Add(Color.FromArgb(40, 40, 40));
			MarkerColorList.Add(Color.FromArgb(60, 60, 60));
			MarkerColorList.Add(Color.FromArgb(80, 80, 80));
			MarkerColorList.Add(Color.FromArgb(100, 100, 100));
			MarkerColorList.Add(Color.FromArgb(120, 120, 120));
			MarkerColorList.Add(Color.FromArgb(140, 140, 140));
			MarkerColorList.Add(Color.FromArgb(160, 160, 160));
			MarkerColorList.Add(Color.FromArgb(180, 180, 180));
			MarkerColorList.Add(Color.FromArgb(200, 200, 200));
			MarkerColorList.Add(Color.FromArgb(220, 220, 220));
			MarkerColorList.Add(Color.FromArgb(240, 240, 240));
		}

		/// <summary>
		/// Steps of 15 from 0 to 240 give 17 shades.
		/// </summary>
		void SetGrayscale3Colors()
		{
			MarkerColorList.Add(Color.FromArgb(0, 0, 0));
			MarkerColorList.Add(Color.FromArgb(15, 15, 15));
			MarkerColorList.Add(Color.FromArgb(30, 30, 30));
			MarkerColorList.Add(Color.FromArgb(45, 45, 45));
			MarkerColorList.Add(Color.FromArgb(60, 60, 60));
			MarkerColorList.Add(Color.FromArgb(75, 75, 75));
			MarkerColorList.Add(Color.FromArgb(90, 90, 90));
			MarkerColorList.Add(Color.FromArgb(105, 105, 105));
			MarkerColorList.Add(Color.FromArgb(120, 120, 120));
			MarkerColorList.Add(Color.FromArgb(135, 135, 135));
			MarkerColorList.Add(Color.FromArgb(150, 150, 150));
			MarkerColorList.Add(Color.FromArgb(165, 165, 165));
			MarkerColorList.Add(Color.FromArgb(180, 180, 180));
			MarkerColorList.Add(Color.FromArgb(195, 195, 195));
			MarkerColorList.Add(Color.FromArgb(210, 210, 210));
			MarkerColorList.Add(Color.FromArgb(225, 225, 225));
			MarkerColorList.Add(Color.FromArgb(240, 240, 240));
		}

		/// <summary>
		/// 12 named colors from greens and aquas to Navy.
		/// </summary>
		void SetOceanColors()
		{
			MarkerColorList.Add(Color.Aquamarine);
			MarkerColorList.Add(Color.MediumAquamarine);
			MarkerColorList.Add(Color.Turquoise);
			MarkerColorList.Add(Color.LightGreen);
			MarkerColorList.Add(Color.Aqua);
			MarkerColorList.Add(Color.MediumSpringGreen);
			MarkerColorList.Add(Color.DeepSkyBlue);
			MarkerColorList.Add(Color.PaleGreen);
			MarkerColorList.Add(Color.LightBlue);
			MarkerColorList.Add(Color.DodgerBlue);
			MarkerColorList.Add(Color.Blue);
			MarkerColorList.Add(Color.Navy);
		}
		
		/// <summary>
		/// 12 named blues; five of them (Aqua, DeepSkyBlue, DodgerBlue, Blue and Navy) also appear
		/// in the Ocean palette, in a different order.
		/// </summary>
		void SetBlueSkysColors()
		{
			MarkerColorList.Add(Color.RoyalBlue);
			MarkerColorList.Add(Color.DeepSkyBlue);
			MarkerColorList.Add(Color.Blue);
			MarkerColorList.Add(Color.Aqua);
			MarkerColorList.Add(Color.LightSkyBlue);
			MarkerColorList.Add(Color.Navy);
			MarkerColorList.Add(Color.PowderBlue);
			MarkerColorList.Add(Color.DodgerBlue);
			MarkerColorList.Add(Color.Lavender);
			MarkerColorList.Add(Color.SlateBlue);
			MarkerColorList.Add(Color.MediumBlue);
			MarkerColorList.Add(Color.LightSteelBlue);
		}	

		/// <summary>
		/// 12 entries mixing named colors and FromArgb values; list order, not hue, sets the series
		/// order.
		/// </summary>
		void SetSpiceyColors()
		{
			MarkerColorList.Add(Color.Red);
			MarkerColorList.Add(Color.FromArgb(255, 90, 0));
			MarkerColorList.Add(Color.Yellow);
			MarkerColorList.Add(Color.Firebrick);
			MarkerColorList.Add(Color.FromArgb(250, 125, 35));
			MarkerColorList.Add(Color.Crimson);
			MarkerColorList.Add(Color.FromArgb(250, 176, 39));
			MarkerColorList.Add(Color.FromArgb(206, 47, 43));
			MarkerColorList.Add(Color.Gold);
			MarkerColorList.Add(Color.FromArgb(255, 41, 77));
			MarkerColorList.Add(Color.FromArgb(242, 231, 11));
			MarkerColorList.Add(Color.FromArgb(255, 159, 149));
		}	
		
		/// <summary>
		/// 12 entries; index 0 is (255, 0, 0) and index 4 is (255, 255, 0), with the later entries
		/// moving through greens and blues to (198, 0, 125).
		/// </summary>
		void SetRainbowColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 0, 0));
			MarkerColorList.Add(Color.FromArgb(255, 98, 0));
			MarkerColorList.Add(Color.FromArgb(255, 144, 0));
			MarkerColorList.Add(Color.FromArgb(255, 200, 0));
			MarkerColorList.Add(Color.FromArgb(255, 255, 0));
			MarkerColorList.Add(Color.FromArgb(140, 200, 0));
			MarkerColorList.Add(Color.FromArgb(14, 172, 0));
			MarkerColorList.Add(Color.FromArgb(0, 160, 196));
			MarkerColorList.Add(Color.FromArgb(0, 95, 178));
			MarkerColorList.Add(Color.FromArgb(0, 17, 168));
			MarkerColorList.Add(Color.FromArgb(97, 0, 161));
			MarkerColorList.Add(Color.FromArgb(198, 0, 125));
		}	

		/// <summary>
		/// Sequential palettes run from light to dark in 9 steps, so series order maps onto
		/// increasing intensity.
		/// </summary>
		void SetSequentialYellowGreenColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 255, 229));
			MarkerColorList.Add(Color.FromArgb(247, 252, 185));
			MarkerColorList.Add(Color.FromArgb(217, 240, 163));
			MarkerColorList.Add(Color.FromArgb(173, 221, 142));
			MarkerColorList.Add(Color.FromArgb(120, 198, 121));
			MarkerColorList.Add(Color.FromArgb(65, 171, 93));
			MarkerColorList.Add(Color.FromArgb(35, 132, 67));
			MarkerColorList.Add(Color.FromArgb(0, 104, 55));
			MarkerColorList.Add(Color.FromArgb(0, 69, 41));
		}

		/// <summary>
		/// 9 entries like the other sequential palettes, from (247, 251, 255) at index 0 to (8, 48,
		/// 107) at index 8.
		/// </summary>
		void SetSequentialBlueColors()
		{		
			MarkerColorList.Add(Color.FromArgb(247, 251, 255));
			MarkerColorList.Add(Color.FromArgb(222, 235, 247));
			MarkerColorList.Add(Color.FromArgb(198, 219, 239));
			MarkerColorList.Add(Color.FromArgb(158, 202, 225));
			MarkerColorList.Add(Color.FromArgb(107, 174, 214));
			MarkerColorList.Add(Color.FromArgb(66, 146, 198));
			MarkerColorList.Add(Color.FromArgb(33, 113, 181));
			MarkerColorList.Add(Color.FromArgb(8, 81, 156));
			MarkerColorList.Add(Color.FromArgb(8, 48, 107));
		}

		/// <summary>
		/// 9 entries, lightest at index 0 and darkest at index 8.
		/// </summary>
		void SetSequentialBlueVioletColors()
		{
			MarkerColorList.Add(Color.FromArgb(247, 252, 253));
			MarkerColorList.Add(Color.FromArgb(224, 236, 244));
			MarkerColorList.Add(Color.FromArgb(191, 211, 230));
			MarkerColorList.Add(Color.FromArgb(158, 188, 218));
			MarkerColorList.Add(Color.FromArgb(140, 150, 198));
			MarkerColorList.Add(Color.FromArgb(140, 107, 177));
			MarkerColorList.Add(Color.FromArgb(136, 65, 157));
			MarkerColorList.Add(Color.FromArgb(129, 15, 124));
			MarkerColorList.Add(Color.FromArgb(77, 0, 75));
		}

		/// <summary>
		/// 9 entries; index 5, (65, 171, 93), is the same as index 5 of the yellow-green palette.
		/// </summary>
		void SetSequentialGreenColors()
		{
			MarkerColorList.Add(Color.FromArgb(247, 252, 245));
			MarkerColorList.Add(Color.FromArgb(229, 245, 224));
			MarkerColorList.Add(Color.FromArgb(199, 233, 192));
			MarkerColorList.Add(Color.FromArgb(161, 217, 155));
			MarkerColorList.Add(Color.FromArgb(116, 196, 118));
			MarkerColorList.Add(Color.FromArgb(65, 171, 93));
			MarkerColorList.Add(Color.FromArgb(35, 139, 69));
			MarkerColorList.Add(Color.FromArgb(0, 109, 44));
			MarkerColorList.Add(Color.FromArgb(0, 68, 27));
		}
		
		/// <summary>
		/// 9 entries, lightest at index 0 and darkest at index 8.
		/// </summary>
		void SetSequentialPinkVioletColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 247, 243));
			MarkerColorList.Add(Color.FromArgb(253, 224, 221));
			MarkerColorList.Add(Color.FromArgb(252, 197, 192));
			MarkerColorList.Add(Color.FromArgb(250, 159, 181));
			MarkerColorList.Add(Color.FromArgb(247, 104, 161));
			MarkerColorList.Add(Color.FromArgb(221, 52, 151));
			MarkerColorList.Add(Color.FromArgb(174, 1, 126));
			MarkerColorList.Add(Color.FromArgb(122, 1, 119));
			MarkerColorList.Add(Color.FromArgb(73, 0, 106));
		}

		/// <summary>
		/// 9 entries, lightest at index 0 and darkest at index 8.
		/// </summary>
		void SetSequentialRedColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 245, 240));
			MarkerColorList.Add(Color.FromArgb(254, 224, 210));
			MarkerColorList.Add(Color.FromArgb(252, 187, 161));
			MarkerColorList.Add(Color.FromArgb(252, 146, 114));
			MarkerColorList.Add(Color.FromArgb(251, 106, 74));
			MarkerColorList.Add(Color.FromArgb(239, 59, 44));
			MarkerColorList.Add(Color.FromArgb(203, 24, 29));
			MarkerColorList.Add(Color.FromArgb(165, 15, 21));
			MarkerColorList.Add(Color.FromArgb(103, 0, 13));
		}
		
		/// <summary>
		/// 9 entries, lightest at index 0 and darkest at index 8.
		/// </summary>
		void SetSequentialYellowRedColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 255, 204));
			MarkerColorList.Add(Color.FromArgb(255, 237, 160));
			MarkerColorList.Add(Color.FromArgb(254, 217, 118));
			MarkerColorList.Add(Color.FromArgb(254, 178, 76));
			MarkerColorList.Add(Color.FromArgb(253, 141, 60));
			MarkerColorList.Add(Color.FromArgb(252, 78, 42));
			MarkerColorList.Add(Color.FromArgb(227, 26, 28));
			MarkerColorList.Add(Color.FromArgb(189, 0, 38));
			MarkerColorList.Add(Color.FromArgb(128, 0, 38));
		}

		/// <summary>
		/// Diverging palettes run dark to light to dark across 12 entries, with the palest color
		/// near the middle at index 5.
		/// </summary>
		void SetDivergeVioletGreenColors()
		{
			MarkerColorList.Add(Color.FromArgb(64, 0, 75));
			MarkerColorList.Add(Color.FromArgb(118, 42, 131));
			MarkerColorList.Add(Color.FromArgb(153, 112, 171));
			MarkerColorList.Add(Color.FromArgb(194, 165, 207));
			MarkerColorList.Add(Color.FromArgb(231, 212, 232));
			MarkerColorList.Add(Color.FromArgb(247, 247, 247));
			MarkerColorList.Add(Color.FromArgb(217, 240, 211));
			MarkerColorList.Add(Color.FromArgb(168, 216, 183));
			MarkerColorList.Add(Color.FromArgb(90, 174, 97));
			MarkerColorList.Add(Color.FromArgb(27, 120, 55));
			MarkerColorList.Add(Color.FromArgb(0, 78, 27));
			MarkerColorList.Add(Color.FromArgb(0, 44, 0));
		}

		/// <summary>
		/// 12 entries; the palest, (245, 245, 245), is at index 5.
		/// </summary>
		void SetDivergeBrownBlueColors()
		{
			MarkerColorList.Add(Color.FromArgb(84, 48, 5));
			MarkerColorList.Add(Color.FromArgb(140, 81, 10));
			MarkerColorList.Add(Color.FromArgb(191, 129, 45));
			MarkerColorList.Add(Color.FromArgb(223, 194, 125));
			MarkerColorList.Add(Color.FromArgb(246, 232, 195));
			MarkerColorList.Add(Color.FromArgb(245, 245, 245));
			MarkerColorList.Add(Color.FromArgb(199, 234, 229));
			MarkerColorList.Add(Color.FromArgb(128, 205, 193));
			MarkerColorList.Add(Color.FromArgb(53, 151, 143));
			MarkerColorList.Add(Color.FromArgb(1, 102, 94));
			MarkerColorList.Add(Color.FromArgb(0, 60, 48));
			MarkerColorList.Add(Color.FromArgb(0, 40, 20));
		}
		
		/// <summary>
		/// 12 entries; the palest, (247, 247, 247), is at index 5, as in the violet-green palette.
		/// </summary>
		void SetDivergePinkGreenColors()
		{
			MarkerColorList.Add(Color.FromArgb(142, 1, 82));
			MarkerColorList.Add(Color.FromArgb(197, 27, 125));
			MarkerColorList.Add(Color.FromArgb(222, 119, 174));
			MarkerColorList.Add(Color.FromArgb(241, 182, 218));
			MarkerColorList.Add(Color.FromArgb(253, 224, 239));
			MarkerColorList.Add(Color.FromArgb(247, 247, 247));
			MarkerColorList.Add(Color.FromArgb(230, 245, 208));
			MarkerColorList.Add(Color.FromArgb(184, 255, 134));
			MarkerColorList.Add(Color.FromArgb(127, 188, 65));
			MarkerColorList.Add(Color.FromArgb(74, 146, 33));
			MarkerColorList.Add(Color.FromArgb(39, 100, 25));
			MarkerColorList.Add(Color.FromArgb(0, 68, 22));
		}

		/// <summary>
		/// 12 entries; indices 2, 3 and 5 match the same indices of DivergeRedViolet, so the two
		/// palettes differ only in their other entries.
		/// </summary>
		void SetDivergeRustBlueColors()
		{
			MarkerColorList.Add(Color.FromArgb(165, 0, 38));
			MarkerColorList.Add(Color.FromArgb(215, 48, 39));
			MarkerColorList.Add(Color.FromArgb(244, 109, 67));
			MarkerColorList.Add(Color.FromArgb(253, 174, 97));
			MarkerColorList.Add(Color.FromArgb(254, 224, 144));
			MarkerColorList.Add(Color.FromArgb(255, 255, 191));
			MarkerColorList.Add(Color.FromArgb(224, 243, 248));
			MarkerColorList.Add(Color.FromArgb(171, 217, 233));
			MarkerColorList.Add(Color.FromArgb(116, 173, 209));
			MarkerColorList.Add(Color.FromArgb(69, 117, 180));
			MarkerColorList.Add(Color.FromArgb(49, 54, 149));
			MarkerColorList.Add(Color.FromArgb(39, 24, 129));
		}

		/// <summary>
		/// 12 entries; the palest, (255, 255, 191), is at index 5.
		/// </summary>
		void SetDivergeRedVioletColors()
		{
			MarkerColorList.Add(Color.FromArgb(158, 1, 66));
			MarkerColorList.Add(Color.FromArgb(213, 62, 79));
			MarkerColorList.Add(Color.FromArgb(244, 109, 67));
			MarkerColorList.Add(Color.FromArgb(253, 174, 97));
			MarkerColorList.Add(Color.FromArgb(254, 224, 139));
			MarkerColorList.Add(Color.FromArgb(255, 255, 191));
			MarkerColorList.Add(Color.FromArgb(230, 245, 152));
			MarkerColorList.Add(Color.FromArgb(171, 221, 164));
			MarkerColorList.Add(Color.FromArgb(102, 194, 165));
			MarkerColorList.Add(Color.FromArgb(50, 136, 189));
			MarkerColorList.Add(Color.FromArgb(94, 79, 162));
			MarkerColorList.Add(Color.FromArgb(84, 39, 136));
		}
		
		/// <summary>
		/// 12 entries: eleven FromArgb values and, at index 11, the named SteelBlue.
		/// </summary>
		void SetStoneWashedColors()
		{
			MarkerColorList.Add(Color.FromArgb(141, 211, 199));
			MarkerColorList.Add(Color.FromArgb(255, 255, 179));
			MarkerColorList.Add(Color.FromArgb(190, 186, 218));
			MarkerColorList.Add(Color.FromArgb(251, 128, 114));
			MarkerColorList.Add(Color.FromArgb(128, 177, 211));
			MarkerColorList.Add(Color.FromArgb(253, 180, 98));

			MarkerColorList.Add(Color.FromArgb(179, 222, 105));
			MarkerColorList.Add(Color.FromArgb(252, 205, 229));
			MarkerColorList.Add(Color.FromArgb(217, 217, 217));
			MarkerColorList.Add(Color.FromArgb(188, 128, 189));
			MarkerColorList.Add(Color.FromArgb(204, 235, 197));
			MarkerColorList.Add(Color.SteelBlue);
		}

		/// <summary>
		/// The WebSafe palette's channels are multiples of 51, so each one lies in {0, 51, 102,
		/// 153, 204, 255}.
		/// </summary>
		void SetWebSafeColors()
		{
			// 45 entries, the longest palette here, so more series get distinct colors before
			// indices pass the end of the list.
			MarkerColorList.Add(Color.FromArgb(255, 0, 51));
			MarkerColorList.Add(Color.FromArgb(204, 51, 153));
			MarkerColorList.Add(Color.FromArgb(255, 153, 255));
			MarkerColorList.Add(Color.FromArgb(255, 102, 153));
			MarkerColorList.Add(Color.FromArgb(255, 51, 255));
			MarkerColorList.Add(Color.FromArgb(204, 51, 255));
			MarkerColorList.Add(Color.FromArgb(204, 153, 204));
			MarkerColorList.Add(Color.FromArgb(102, 51, 255));
			MarkerColorList.Add(Color.FromArgb(0, 0, 255));
			MarkerColorList.Add(Color.FromArgb(0, 102, 204));
			MarkerColorList.Add(Color.FromArgb(153, 204, 255));
			MarkerColorList.Add(Color.FromArgb(0, 153, 204));
			MarkerColorList.Add(Color.FromArgb(51, 153, 255));
			MarkerColorList.Add(Color.FromArgb(51, 255, 255));
			MarkerColorList.Add(Color.FromArgb(0, 255, 204));
			MarkerColorList.Add(Color.FromArgb(0, 255, 153));
			MarkerColorList.Add(Color.FromArgb(51, 153, 51));
			MarkerColorList.Add(Color.FromArgb(102, 204, 153));
			MarkerColorList.Add(Color.FromArgb(204, 255, 153));
			MarkerColorList.Add(Color.FromArgb(51, 255, 51));
			MarkerColorList.Add(Color.FromArgb(153, 204, 102));
			MarkerColorList.Add(Color.FromArgb(153, 204, 0));
			MarkerColorList.Add(Color.FromArgb(204, 255, 102));
			MarkerColorList.Add(Color.FromArgb(204, 204, 0));
			MarkerColorList.Add(Color.FromArgb(102, 102, 0));
			MarkerColorList.Add(Color.FromArgb(204, 204, 153));
			MarkerColorList.Add(Color.FromArgb(255, 255, 204));
			MarkerColorList.Add(Color.FromArgb(255, 255, 153));
			MarkerColorList.Add(Color.FromArgb(255, 255, 51));
			MarkerColorList.Add(Color.FromArgb(255, 204, 0));
			MarkerColorList.Add(Color.FromArgb(204, 153, 51));
			MarkerColorList.Add(Color.FromArgb(255, 153, 0));
			MarkerColorList.Add(Color.FromArgb(153, 51, 0));
			MarkerColorList.Add(Color.FromArgb(255, 153, 102));

			MarkerColorList.Add(Color.FromArgb(255, 102, 51));
			MarkerColorList.Add(Color.FromArgb(255, 153, 51));
			MarkerColorList.Add(Color.FromArgb(102, 51, 51));
			MarkerColorList.Add(Color.FromArgb(153, 102, 102));
			MarkerColorList.Add(Color.FromArgb(153, 51, 51));
			MarkerColorList.Add(Color.FromArgb(204, 102, 102));
			MarkerColorList.Add(Color.FromArgb(255, 204, 204));
			MarkerColorList.Add(Color.FromArgb(255, 102, 102));
			MarkerColorList.Add(Color.FromArgb(255, 0, 0));
			MarkerColorList.Add(Color.FromArgb(204, 153, 102));

			MarkerColorList.Add(Color.FromArgb(255, 204, 153));
			
		}

		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetPrimaryColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 0, 0));
			MarkerColorList.Add(Color.FromArgb(255, 125, 0));
			MarkerColorList.Add(Color.FromArgb(255, 255, 0));

			MarkerColorList.Add(Color.FromArgb(0, 200, 0));
			MarkerColorList.Add(Color.FromArgb(0, 0, 200));
			MarkerColorList.Add(Color.FromArgb(100, 0, 150));

			MarkerColorList.Add(Color.FromArgb(255, 0, 100));
			MarkerColorList.Add(Color.FromArgb(255, 190, 100));
			MarkerColorList.Add(Color.FromArgb(180, 230, 0));

			MarkerColorList.Add(Color.FromArgb(0, 100, 150));
			MarkerColorList.Add(Color.FromArgb(100, 0, 255));
			MarkerColorList.Add(Color.FromArgb(200, 0, 200));
		}
		
		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetGardenColors()
		{
			MarkerColorList.Add(Color.FromArgb(149, 0, 36));
			MarkerColorList.Add(Color.FromArgb(240, 48, 96));
			MarkerColorList.Add(Color.FromArgb(247, 224, 64));

			MarkerColorList.Add(Color.FromArgb(148, 206, 35));
			MarkerColorList.Add(Color.FromArgb(85, 75, 160));
			MarkerColorList.Add(Color.FromArgb(129, 23, 136));

			MarkerColorList.Add(Color.FromArgb(245, 134, 157));
			MarkerColorList.Add(Color.FromArgb(247, 181, 30));
			MarkerColorList.Add(Color.FromArgb(157, 187, 149));

			MarkerColorList.Add(Color.FromArgb(67, 117, 65));
			MarkerColorList.Add(Color.FromArgb(134, 139, 193));
			MarkerColorList.Add(Color.FromArgb(76, 0, 74));
		}

		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetWarmColors()
		{
			MarkerColorList.Add(Color.FromArgb(150, 0, 0));
			MarkerColorList.Add(Color.FromArgb(250, 0, 0));
			MarkerColorList.Add(Color.FromArgb(250, 110, 0));

			MarkerColorList.Add(Color.FromArgb(125, 125, 0));
			MarkerColorList.Add(Color.FromArgb(175, 230, 0));
			MarkerColorList.Add(Color.FromArgb(220, 240, 40));
			
			MarkerColorList.Add(Color.FromArgb(200, 70, 0));
			MarkerColorList.Add(Color.FromArgb(255, 190, 0));
			MarkerColorList.Add(Color.FromArgb(255, 255, 0));
			
			MarkerColorList.Add(Color.FromArgb(255, 200, 100));
			MarkerColorList.Add(Color.FromArgb(210, 25, 25));
			MarkerColorList.Add(Color.FromArgb(150, 175, 0));
		}

		/// <summary>
		/// 12 entries, in two blocks of six.
		/// </summary>
		void SetRichColors()
		{
			MarkerColorList.Add(Color.FromArgb(207, 51, 0));
			MarkerColorList.Add(Color.FromArgb(148, 0, 0));
			MarkerColorList.Add(Color.FromArgb(5, 50, 95));
			MarkerColorList.Add(Color.FromArgb(0, 0, 60));
			MarkerColorList.Add(Color.FromArgb(90, 0, 90));
			MarkerColorList.Add(Color.FromArgb(0, 35, 15));
			
			MarkerColorList.Add(Color.FromArgb(255, 100, 0));
			MarkerColorList.Add(Color.FromArgb(0, 148, 148));
			MarkerColorList.Add(Color.FromArgb(0, 156, 207));
			MarkerColorList.Add(Color.FromArgb(60, 0, 60));
			MarkerColorList.Add(Color.FromArgb(95, 50, 10));
			MarkerColorList.Add(Color.FromArgb(40, 90, 0));
		}		

		/// <summary>
		/// 12 entries whose every channel is 0, 153 or 255.
		/// </summary>
		void SetNeonColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 0, 0));
			MarkerColorList.Add(Color.FromArgb(255, 153, 0));
			MarkerColorList.Add(Color.FromArgb(255, 255, 0));

			MarkerColorList.Add(Color.FromArgb(0, 255, 0));
			MarkerColorList.Add(Color.FromArgb(0, 0, 255));
			MarkerColorList.Add(Color.FromArgb(153, 0, 255));

			MarkerColorList.Add(Color.FromArgb(255, 0, 255));
			MarkerColorList.Add(Color.FromArgb(255, 0, 153));
			MarkerColorList.Add(Color.FromArgb(153, 255, 153));

			MarkerColorList.Add(Color.FromArgb(153, 255, 0));
			MarkerColorList.Add(Color.FromArgb(0, 153, 255));
			MarkerColorList.Add(Color.FromArgb(153, 153, 255));
		}

		/// <summary>
		/// 12 entries, grouped in four blocks of three; index 3 and index 11 are both neutral
		/// grays.
		/// </summary>
		void SetSolvoTroColors()
		{
			MarkerColorList.Add(Color.FromArgb(255, 102, 0));
			MarkerColorList.Add(Color.FromArgb(102, 157, 38));
			MarkerColorList.Add(Color.FromArgb(255, 204, 0));

			MarkerColorList.Add(Color.FromArgb(153, 153, 153));
			MarkerColorList.Add(Color.FromArgb(0, 38, 71));
			MarkerColorList.Add(Color.FromArgb(102, 153, 153));

			MarkerColorList.Add(Color.FromArgb(71, 33, 0));
			MarkerColorList.Add(Color.FromArgb(0, 102, 102));
			MarkerColorList.Add(Color.FromArgb(93, 38, 157));

			MarkerColorList.Add(Color.FromArgb(0, 153, 255));
			MarkerColorList.Add(Color.FromArgb(0, 50, 230));
			MarkerColorList.Add(Color.FromArgb(102, 102, 102));        
		}

		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetMetalsColors()
		{
			MarkerColorList.Add(Color.FromArgb(220, 157, 0));
			MarkerColorList.Add(Color.FromArgb(37, 37, 37));
			MarkerColorList.Add(Color.FromArgb(66, 73, 75));

			MarkerColorList.Add(Color.FromArgb(156, 167, 190));
			MarkerColorList.Add(Color.FromArgb(53, 117, 99));
			MarkerColorList.Add(Color.FromArgb(153, 51, 11));
			
			MarkerColorList.Add(Color.FromArgb(231, 190, 97));
			MarkerColorList.Add(Color.FromArgb(149, 162, 156));
			MarkerColorList.Add(Color.FromArgb(210, 212, 205));

			MarkerColorList.Add(Color.FromArgb(156, 167, 232));
			MarkerColorList.Add(Color.FromArgb(129, 169, 158));
			MarkerColorList.Add(Color.FromArgb(111, 63, 26));		
		}
		
		/// <summary>
		/// 12 entries, grouped in four blocks of three; index 5 is the gray (153, 153, 153).
		/// </summary>
		void SetCoolColors()
		{
			MarkerColorList.Add(Color.FromArgb(9, 46, 113));
			MarkerColorList.Add(Color.FromArgb(112, 139, 192));
			MarkerColorList.Add(Color.FromArgb(0, 117, 153));

			MarkerColorList.Add(Color.FromArgb(139, 211, 229));
			MarkerColorList.Add(Color.FromArgb(68, 34, 133));
			MarkerColorList.Add(Color.FromArgb(153, 153, 153));
			
			MarkerColorList.Add(Color.FromArgb(38, 66, 155));
			MarkerColorList.Add(Color.FromArgb(223, 226, 239));
			MarkerColorList.Add(Color.FromArgb(24, 155, 197));

			MarkerColorList.Add(Color.FromArgb(222, 243, 248));
			MarkerColorList.Add(Color.FromArgb(92, 70, 157));
			MarkerColorList.Add(Color.FromArgb(213, 206, 229));		
		}

		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetBeachColors()
		{
			MarkerColorList.Add(Color.FromArgb(242, 0, 0));
			MarkerColorList.Add(Color.FromArgb(255, 127 ,0));
			MarkerColorList.Add(Color.FromArgb(0, 145, 147));
			
			MarkerColorList.Add(Color.FromArgb(65, 181, 187));
			MarkerColorList.Add(Color.FromArgb(108, 140, 155));
			MarkerColorList.Add(Color.FromArgb(163, 193, 89));
			
			MarkerColorList.Add(Color.FromArgb(254, 196, 45));
			MarkerColorList.Add(Color.FromArgb(153, 216, 216));
			MarkerColorList.Add(Color.FromArgb(212, 239, 238));
			
			MarkerColorList.Add(Color.FromArgb(212, 225, 175));
			MarkerColorList.Add(Color.FromArgb(226, 209, 179));
			MarkerColorList.Add(Color.FromArgb(165, 141, 115));	
		}
		
		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetEarthtonesColors()
		{
			MarkerColorList.Add(Color.FromArgb(103, 0, 0));
			MarkerColorList.Add(Color.FromArgb(176, 56, 30));
			MarkerColorList.Add(Color.FromArgb(49, 25, 5));

			MarkerColorList.Add(Color.FromArgb(112, 77, 24));
			MarkerColorList.Add(Color.FromArgb(43, 52, 55));
			MarkerColorList.Add(Color.FromArgb(67, 89, 94));
			
			MarkerColorList.Add(Color.FromArgb(158, 100, 52));
			MarkerColorList.Add(Color.FromArgb(81, 38, 53));
			MarkerColorList.Add(Color.FromArgb(205, 159, 61));
			
			MarkerColorList.Add(Color.FromArgb(97, 90, 38));
			MarkerColorList.Add(Color.FromArgb(168, 153, 89));
			MarkerColorList.Add(Color.FromArgb(110, 132, 137));	
		}		

		/// <summary>
		/// 12 entries, grouped in four blocks of three.
		/// </summary>
		void SetProduceColors()
		{
			MarkerColorList.Add(Color.FromArgb(212, 14, 33));
			MarkerColorList.Add(Color.FromArgb(82, 22, 92));
			MarkerColorList.Add(Color.FromArgb(250, 253, 62));

			MarkerColorList.Add(Color.FromArgb(60, 134, 32));
			MarkerColorList.Add(Color.FromArgb(39, 103, 59));
			MarkerColorList.Add(Color.FromArgb(253, 113, 43));

			MarkerColorList.Add(Color.FromArgb(145, 0, 51));
			MarkerColorList.Add(Color.FromArgb(66, 0, 48));
			MarkerColorList.Add(Color.FromArgb(250, 141, 146));

			MarkerColorList.Add(Color.FromArgb(207, 236, 179));
			MarkerColorList.Add(Color.FromArgb(249, 226, 51));
			MarkerColorList.Add(Color.FromArgb(219, 213, 189));
		}

		/// <summary>
		/// 12 entries; the last, (0, 145, 147), is also index 2 of the Beach palette.
		/// </summary>
		void SetVibrantColors()
		{
			MarkerColorList.Add(Color.FromArgb(77, 167, 202));
			MarkerColorList.Add(Color.FromArgb(241, 97, 17));
			MarkerColorList.Add(Color.FromArgb(67, 31, 114));

			MarkerColorList.Add(Color.FromArgb(102, 161, 101));
			MarkerColorList.Add(Color.FromArgb(190, 213, 42));
			MarkerColorList.Add(Color.FromArgb(241, 158, 31));

			MarkerColorList.Add(Color.FromArgb(230, 28, 126));
			MarkerColorList.Add(Color.FromArgb(59, 73, 159));
			MarkerColorList.Add(Color.FromArgb(229, 24, 13));
	
			MarkerColorList.Add(Color.FromArgb(245, 221, 36));
			MarkerColorList.Add(Color.FromArgb(174, 2, 126));
			MarkerColorList.Add(Color.FromArgb(0, 145, 147));
		}
	}
}
