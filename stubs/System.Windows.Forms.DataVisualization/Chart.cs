// Stand-in for the WinForms chart control (System.Windows.Forms.DataVisualization), whose Mono build
// throws NotImplementedException: the members 028's focus screen calls, drawing a plain line plot
// of each series' points (a NaN value is an empty point: no marker, the line breaks there).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// Each chart area is drawn as a line plot in one fixed rectangle. Its axes come from the
	/// bounds that were set, or else from the non-empty points. The chart repaints when an area,
	/// legend or series is added, and when points are added or cleared.
	/// </summary>
	public enum SeriesChartType { Line }
	public enum MarkerStyle { None, Circle }
	public enum ChartColorPalette { None, Excel }

	public class Axis
	{
		/// <summary>NaN: taken from the points.</summary>
		public double Minimum = double.NaN;
		public double Maximum = double.NaN;
	}

	public class ChartArea
	{
		public string Name { get; set; }
		public Color BackColor { get; set; } = Color.White;
		public Axis AxisX { get; } = new Axis();
		public Axis AxisY { get; } = new Axis();
	}

	/// <summary>Kept only: the plot draws no legend.</summary>
	public class Legend
	{
		public string Name { get; set; }
		public bool Enabled { get; set; } = true;
	}

	/// <summary>How points are drawn (a series' own, or its empty points').</summary>
	public class DataPointCustomProperties
	{
		public int BorderWidth { get; set; } = 1;
		public MarkerStyle MarkerStyle { get; set; }
		public int MarkerSize { get; set; } = 5;
		public Color Color { get; set; }
	}

	public class DataPoint
	{
		public double XValue { get; set; }
		public double[] YValues { get; set; }
		/// <summary>
		/// Unlike the real DataPoint, whose IsEmpty can be set, a point here is empty only when its
		/// Y value is NaN.
		/// </summary>
		internal bool IsEmpty { get { return double.IsNaN(YValues[0]); } }
	}

	public class DataPointCollection : IEnumerable<DataPoint>
	{
		readonly List<DataPoint> m_points = new List<DataPoint>();
		internal Series Series;

		public int AddXY(double x, double y)
		{
			m_points.Add(new DataPoint { XValue = x, YValues = new[] { y } });
			Series.Changed();
			return m_points.Count - 1;
		}

		public void Clear()
		{
			m_points.Clear();
			Series.Changed();
		}

		public IEnumerator<DataPoint> GetEnumerator() { return m_points.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Series : DataPointCustomProperties
	{
		internal Chart Chart;

		public Series() { Points = new DataPointCollection { Series = this }; }

		public string Name { get; set; }
		public string ChartArea { get; set; }
		public string Legend { get; set; }
		public SeriesChartType ChartType { get; set; }
		public DataPointCollection Points { get; }
		/// <summary>
		/// This style is kept but never read: empty points are skipped and the line breaks. The
		/// real chart draws empty points with this style.
		/// </summary>
		public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();

		internal void Changed() { if (Chart != null) Chart.Invalidate(); }
	}

	/// <summary>The chart's areas, legends or series; Add hands each item to the chart.</summary>
	public class ChartElementCollection<T> : IEnumerable<T>
	{
		readonly List<T> m_items = new List<T>();
		readonly Action<T> m_added;

		internal ChartElementCollection(Action<T> added) { m_added = added; }

		/// <summary>
		/// Items are found only by position here; the real collection also finds them by name.
		/// </summary>
		public T this[int index] { get { return m_items[index]; } }

		public void Add(T item)
		{
			m_items.Add(item);
			m_added(item);
		}

		public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Chart : Control, ISupportInitialize
	{
		public Chart()
		{
			ChartAreas = new ChartElementCollection<ChartArea>(a => Invalidate());
			Legends = new ChartElementCollection<Legend>(l => Invalidate());
			Series = new ChartElementCollection<Series>(s => { s.Chart = this; Invalidate(); });
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public ChartElementCollection<ChartArea> ChartAreas { get; }
		public ChartElementCollection<Legend> Legends { get; }
		public ChartElementCollection<Series> Series { get; }
		/// <summary>
		/// The palette is kept but never read: a series with no Color is drawn SteelBlue. The real
		/// chart gives such series their colours from the palette.
		/// </summary>
		public ChartColorPalette Palette { get; set; }

		public void BeginInit() { }
		public void EndInit() { Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle plot = Rectangle.FromLTRB(40, 8, Width - 10, Height - 20);
			if (plot.Width <= 0 || plot.Height <= 0) return;
			// Every area fills the same rectangle, so a later area paints over an earlier one. The
			// real chart places its areas apart.
			foreach (ChartArea area in ChartAreas)
			{
				using (var back = new SolidBrush(area.BackColor)) g.FillRectangle(back, plot);
				g.DrawRectangle(Pens.Black, plot);

				// The axes' ranges: as set, else from the series' non-empty points of this area.
				var xs = new List<double>();
				var ys = new List<double>();
				foreach (Series s in Series)
				{
					if (s.ChartArea != null && s.ChartArea != area.Name) continue;
					foreach (DataPoint p in s.Points)
					{
						xs.Add(p.XValue);
						if (!p.IsEmpty) ys.Add(p.YValues[0]);
					}
				}
				double x0 = Bound(area.AxisX.Minimum, xs, true), x1 = Bound(area.AxisX.Maximum, xs, false);
				double y0 = Bound(area.AxisY.Minimum, ys, true), y1 = Bound(area.AxisY.Maximum, ys, false);
				if (x1 <= x0) x1 = x0 + 1;
				if (y1 <= y0) y1 = y0 + 1;
				// Only the four axis end values are labelled, with no grid lines or ticks, unlike
				// the real chart.
				g.DrawString(y1.ToString("0.##"), Font, Brushes.Black, 2, plot.Top);
				g.DrawString(y0.ToString("0.##"), Font, Brushes.Black, 2, plot.Bottom - Font.Height);
				g.DrawString(x0.ToString("0.##"), Font, Brushes.Black, plot.Left, plot.Bottom + 2);
				string right = x1.ToString("0.##");
				g.DrawString(right, Font, Brushes.Black, plot.Right - g.MeasureString(right, Font).Width, plot.Bottom + 2);

				Func<DataPoint, PointF> at = p => new PointF(
					plot.Left + (float)((p.XValue - x0) / (x1 - x0) * plot.Width),
					plot.Bottom - (float)((p.YValues[0] - y0) / (y1 - y0) * plot.Height));
				foreach (Series s in Series)
				{
					if (s.ChartArea != null && s.ChartArea != area.Name) continue;
					Color color = s.Color.IsEmpty ? Color.SteelBlue : s.Color;
					using (var pen = new Pen(color, Math.Max(1, s.BorderWidth)))
					using (var brush = new SolidBrush(color))
					{
						DataPoint last = null;
						foreach (DataPoint p in s.Points)
						{
							if (p.IsEmpty) { last = null; continue; }
							PointF pt = at(p);
							if (last != null) g.DrawLine(pen, at(last), pt);
							if (s.MarkerStyle == MarkerStyle.Circle)
								g.FillEllipse(brush, pt.X - s.MarkerSize / 2f, pt.Y - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
							last = p;
						}
					}
				}
			}
		}

		static double Bound(double set, List<double> values, bool lower)
		{
			if (!double.IsNaN(set)) return set;
			if (values.Count == 0) return lower ? 0 : 1;
			double b = values[0];
			foreach (double v in values) b = lower ? Math.Min(b, v) : Math.Max(b, v);
			return b;
		}
	}
}
