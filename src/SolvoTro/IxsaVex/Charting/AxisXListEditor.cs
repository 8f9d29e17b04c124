/*
 * Serves as the design-time collection editor for lists of X axes. CreateInstance builds each new
 * entry as an AxisX and copies the appearance and scaling settings of the chart grid's AxisX onto
 * it, so an added axis starts out looking like the existing one. Any failure while copying is
 * traced, and the new axis is still returned.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// AxisXListEditor
	/// </summary>
	
	public class AxisXListEditor : AxisTypeListEditorBase
	{
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="type">The type.</param>
		public AxisXListEditor(Type type) : base(type)
		{
			types = new Type[] {typeof(AxisTypeListBase)};
		}

		/// <summary>
		/// Create an instance of the type being edited.
		/// This method must be overridden by the derived type editor.
		/// </summary>
		/// <param name="itemType">The type of item the this editor should create.</param>
		/// <returns>An instance of the object the editor is intended to create.
		/// Returns null if unable to create instance.</returns>
		protected override object CreateInstance(Type itemType)
		{
			// The itemType argument is not consulted, so every item this editor adds is a plain
			// AxisX.
			AxisX AddnewAxisX = new AxisX();
			Axis2DLinear axisTemp;
			try
			{
				// If chart or its grid is missing, the exception is traced and the returned axis
				// keeps the AxisX constructor defaults, such as Category mode.
				axisTemp = chart.Grid.AxisX;
				//Set properties
				AddnewAxisX.AxisLabelGenerator = axisTemp.AxisLabelGenerator;
				// This overrides the Category mode set by the AxisX constructor, so a new axis
				// follows the template's mode instead.
				AddnewAxisX.AxisMode = axisTemp.AxisMode;
				AddnewAxisX.AxisPosition = axisTemp.AxisPosition;
				AddnewAxisX.AxisScale = axisTemp.AxisScale;
				AddnewAxisX.Color = axisTemp.Color;
				AddnewAxisX.DateMaxAxisValueUser = axisTemp.DateMaxAxisValueUser;
				AddnewAxisX.DateMinAxisValueUser = axisTemp.DateMinAxisValueUser;
				AddnewAxisX.DisplayOriginLine = axisTemp.DisplayOriginLine;
				AddnewAxisX.GridLineProperties.Color = axisTemp.GridLineProperties.Color;
				AddnewAxisX.GridLineProperties.DashPattern = axisTemp.GridLineProperties.DashPattern;
				AddnewAxisX.GridLineProperties.DashStyle = axisTemp.GridLineProperties.DashStyle;
				AddnewAxisX.GridLineProperties.Thickness = axisTemp.GridLineProperties.Thickness;
				AddnewAxisX.GridLineProperties.Transparency = axisTemp.GridLineProperties.Transparency;
				AddnewAxisX.GridLinesOn = axisTemp.GridLinesOn;
				// This copied flag lasts only until AxisTypeListHelper.ActivateOptionalAxis runs.
				// That method clears IsActive on every axis in grid.AxisXList, then sets it again
				// only for axes that a reconciled series maps to.
				AddnewAxisX.IsActive = axisTemp.IsActive;
				AddnewAxisX.IsGapAligned = axisTemp.IsGapAligned;
				AddnewAxisX.LabelFormatMask = axisTemp.LabelFormatMask;
				AddnewAxisX.LabelOffset = axisTemp.LabelOffset;
				AddnewAxisX.LabelProperties.Color = axisTemp.LabelProperties.Color;
				AddnewAxisX.LabelProperties.DrawShadow = axisTemp.LabelProperties.DrawShadow;
				using (System.Drawing.Font axFont = axisTemp.LabelProperties.Font)
				{
					System.Drawing.Font labelFont = AddnewAxisX.LabelProperties.Font = axFont.Clone() as System.Drawing.Font;
					if (labelFont != null)
						labelFont.Dispose();
				}
				AddnewAxisX.LabelProperties.HorizontalAlignment = axisTemp.LabelProperties.HorizontalAlignment;
				AddnewAxisX.LabelProperties.RotateAngle = axisTemp.LabelProperties.RotateAngle;
				AddnewAxisX.LabelProperties.TextRenderingMode = axisTemp.LabelProperties.TextRenderingMode;
				AddnewAxisX.LabelProperties.TextTransparency = axisTemp.LabelProperties.TextTransparency;
				AddnewAxisX.LabelProperties.TextTrimmingMode = axisTemp.LabelProperties.TextTrimmingMode;
				AddnewAxisX.LabelProperties.VerticalAlignment = axisTemp.LabelProperties.VerticalAlignment;
				AddnewAxisX.LabelSeries = axisTemp.LabelSeries;
				AddnewAxisX.LineWidth = axisTemp.LineWidth;
				AddnewAxisX.MajorTickCount = axisTemp.MajorTickCount;
				AddnewAxisX.MajorTickGenerator = axisTemp.MajorTickGenerator;
				AddnewAxisX.MajorTickInterval = axisTemp.MajorTickInterval;
				AddnewAxisX.MaxAxisValueUser = axisTemp.MaxAxisValueUser;
				AddnewAxisX.MaxDisplayedLabelChars = axisTemp.MaxDisplayedLabelChars;
				AddnewAxisX.MinAxisValueUser = axisTemp.MinAxisValueUser;
				AddnewAxisX.MinorTicks = axisTemp.minorTicks;
				// AxisXList.ArrangeEvenly overwrites this value. For example, with a bottom margin
				// of 60 and two axes, the gap is 60/3 = 20, so the offsets become 20 and 40.
				AddnewAxisX.Offset = axisTemp.Offset;
				AddnewAxisX.OriginLine.Color = axisTemp.OriginLine.Color;
				AddnewAxisX.OriginLine.DashPattern = axisTemp.OriginLine.DashPattern;
				AddnewAxisX.OriginLine.DashStyle = axisTemp.OriginLine.DashStyle;
				AddnewAxisX.OriginLine.Thickness = axisTemp.OriginLine.Thickness;
				AddnewAxisX.OriginLine.Transparency = axisTemp.OriginLine.Transparency;
				AddnewAxisX.ReverseValueDirection = axisTemp.ReverseValueDirection;
				AddnewAxisX.TickDrawStyle = axisTemp.TickDrawStyle;
				AddnewAxisX.TickMode = axisTemp.TickMode;
				AddnewAxisX.TickSize = axisTemp.TickSize;
			}

			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisXListEditor::CreateInstance");
			}

			// After a caught exception, properties copied before the failure stay set and the rest
			// keep their defaults.
			return AddnewAxisX;
		}
	}
}
