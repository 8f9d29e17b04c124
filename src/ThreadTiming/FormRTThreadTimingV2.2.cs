/*
 * Shows a timeline dialog of per-thread timing elements and events held in a TimingTable, read
 * either live through the connectable exchange instance or from a saved dump file. GetData fills
 * the table and resets the selection and the fixed point. UpdateTimingGraphData then measures the
 * text columns, sets the vertical layout and the TimingScale mapping, and turns every element and
 * event into pixel positions kept in ThreadGraph and EventGraph lists, which the Paint handler
 * reads. Clicks and the Prev/Next buttons change the selected thread, element, event and part,
 * then run UpdatePartInfo, UpdateEncoderFrequency, the navigation buttons and the info text, in
 * that order. The fixed point, a tick value pinned to a pixel, anchors the time axis so that
 * zooming keeps a chosen moment in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.MThread;
using Selmerix.Localization;
using RTThreadTiming;
using Thread_Control;

namespace ThreadTiming
{
	/// <summary>
	/// Holds the loaded table, the per-thread visibility flags, the selection indices and three
	/// layout helpers. UpdateTimingGraphData refreshes the helpers in a fixed order: text columns,
	/// then vertical layout, then time scale.
	/// </summary>
	public class FormRTThreadTimingV2 : PopupDialogLib.PShadowForm
	{
		/// <summary>
		/// Horizontal layout of one label box in panel pixels. Left to Right is the drawn box, and
		/// TextLeft with TextWidth is the area the string is laid out in, inset by the left pad.
		/// </summary>
		private struct TextColumn
		{
			public int Width;
			public int Left;
			public int TextLeft;
			public int TextWidth;
			/// <summary>
			/// Exclusive right edge. In MeasureTextColumns the next column's Left equals this
			/// value.
			/// </summary>
			public int Right => Left + Width;
		}

		/// <summary>
		/// Holds the results of the last Update. GetTimingDisplayRectangle and Paint read them, and
		/// every value is zero until Update first runs.
		/// </summary>
		private class TextColumnArea
		{
			/// <summary>
			/// Box for the events header row. After Update it is at least as wide as all thread
			/// columns together.
			/// </summary>
			public TextColumn EventTextColumnLayout;

			/// <summary>
			/// Two entries, one per label slot of ThreadGraph._Labels, laid out left to right from
			/// x = 0.
			/// </summary>
			public TextColumn[] TextColumnLayout;

			/// <summary>
			/// Left edge of the timing display: the right edge of the last text column plus 3 px.
			/// </summary>
			public int xTimingLeft_pix;

			/// <summary>
			/// Right edge of the timing display: the panel width minus 2 px.
			/// </summary>
			public int xTimingRight_pix;

			/// <summary>
			/// The timing area starts 3 px right of the last text column, keeps a 2 px right
			/// margin, and covers the full panel height.
			/// </summary>
			private static RectangleF GetTimingRect_pix(int width, int height, TextColumn[] textColumns)
			{
				RectangleF result = default(RectangleF);
				// Example: columns ending at 200 in a 1232 px panel give X 203 and Width 1027, so
				// the area's Right is 1230.
				float num = (float)textColumns[textColumns.Length - 1].Right + 3f;
				result.X = num;
				result.Width = (float)width - result.X - 2f;
				result.Y = 0f;
				result.Height = height;
				return result;
			}

			/// <summary>
			/// Same layout as one text column, used for the events header; Update widens it
			/// afterwards.
			/// </summary>
			private static TextColumn MeasureEventTextColumn(Graphics g, Font font, string eventsName)
			{
				// The two 3 px pads and the start at x = 0 are the same as in MeasureTextColumns,
				// so the header box lines up with the first thread column.
				float num = 3f;
				float num2 = 3f;
				float num3 = 0f;
				float width = g.MeasureString(eventsName, font).Width;
				// Example: an events name measuring 50 px gives TextLeft 3, TextWidth 55 and Width
				// 61, before Update widens it.
				width += 5f;
				float num4 = width;
				TextColumn result = default(TextColumn);
				result.Left = (int)num3;
				num3 += num;
				result.TextLeft = (int)num3;
				num3 += num4 + num2;
				result.TextWidth = (int)num4;
				result.Width = (int)(num3 - (float)result.Left);
				return result;
			}

			/// <summary>
			/// One column per label slot: name, then sensor. Width is a 3 px pad, the widest label
			/// + 5, and a 3 px pad. Example: a widest label of 80 px gives TextWidth 85 and Width
			/// 91, so the next column starts at 91.
			/// </summary>
			private static TextColumn[] MeasureTextColumns(Graphics g, Font font, ThreadGraph[] graphLines)
			{
				// Fixed at two because each ThreadGraph carries exactly two labels.
				int num = 2;
				TextColumn[] array = new TextColumn[num];
				float num2 = 3f;
				float num3 = 3f;
				float num4 = 0f;
				for (int i = 0; i < num; i++)
				{
					// Reset for each column. It stays 0 when there are no graph lines, which gives
					// a 6 px column made of the two pads alone.
					float num5 = 0f;
					for (int j = 0; j < graphLines.Length; j++)
					{
						ThreadGraph threadGraph = graphLines[j];
						// Reads _Labels[i], so Update must fill the labels before this runs.
						float width = g.MeasureString(threadGraph._Labels[i], font).Width;
						width += 5f;
						if (width > num5)
						{
							num5 = width;
						}
					}
					TextColumn textColumn = default(TextColumn);
					// The columns are contiguous: num4 carries the running x from one column to
					// the next.
					textColumn.Left = (int)num4;
					num4 += num2;
					textColumn.TextLeft = (int)num4;
					num4 += num5 + num3;
					textColumn.TextWidth = (int)num5;
					textColumn.Width = (int)(num4 - (float)textColumn.Left);
					array[i] = textColumn;
				}
				return array;
			}

			/// <summary>
			/// Expects timingTable.TimedThreads to have at least threadGraphs.Length entries.
			/// Labels are the thread name, then the sensor name: "NO NAME" when the slot is null,
			/// empty when the index is out of range.
			/// </summary>
			public void Update(Graphics g, TimingTable timingTable, ThreadGraph[] threadGraphs, Size sizePanel, string eventsName)
			{
				// Loops over the graphs, not the table. UpdateTimingGraphData creates one graph
				// per thread, so the two lengths match there.
				for (int i = 0; i < threadGraphs.Length; i++)
				{
					TimedThread timedThread = timingTable.TimedThreads[i];
					string name = timedThread.Name;
					string labelString;
					int sensorIndex = timedThread.SensorIndex;
					// Example: SensorIndex 2 with three names picks SensorNames[2]. SensorIndex -1
					// gives an empty label.
					labelString = ((sensorIndex >= 0 && sensorIndex < timingTable.SensorNames.Count) ? ((timingTable.SensorNames[sensorIndex] != null) ? timingTable.SensorNames[sensorIndex] : "NO NAME") : "");
					ThreadGraph threadGraph = threadGraphs[i];
					threadGraph._Labels[0] = name;
					threadGraph._Labels[1] = labelString;
				}
				// The same 10 pt monospace font is created in Paint, so the measured widths match
				// the drawn text.
				using (Font font = new Font(FontFamily.GenericMonospace, 10f))
				{
					TextColumnLayout = MeasureTextColumns(g, font, threadGraphs);
					EventTextColumnLayout = MeasureEventTextColumn(g, font, eventsName);
					// Example: thread columns of 91 and 61 px sum to 152, so an events header
					// measured at 61 px is widened to 152.
					int num = 0;
					for (int j = 0; j < TextColumnLayout.Length; j++)
					{
						num += TextColumnLayout[j].Width;
					}
					// The events header spans at least all thread columns, so its box lines up
					// with the rows.
					if (num > EventTextColumnLayout.Width)
					{
						EventTextColumnLayout.Width = num;
					}
				}
				// Only the thread columns place the timing area. The events header, even after
				// widening, has no effect on it.
				RectangleF timingRect_pix = GetTimingRect_pix(sizePanel.Width, sizePanel.Height, TextColumnLayout);
				xTimingLeft_pix = (int)timingRect_pix.Left;
				xTimingRight_pix = (int)timingRect_pix.Right;
			}
		}

		/// <summary>
		/// Vertical geometry in panel pixels, shared by hit testing, scrolling and Paint.
		/// </summary>
		private class VerticalLayout
		{
			public int TimingTop_pix;

			public int TimingBottom_pix;

			public int RowHeight_pix;

			/// <summary>
			/// Row height is fixed at 30 px. The first row below the top is the events header, so
			/// thread rows start one row down.
			/// </summary>
			public void Update(Rectangle timingRect)
			{
				RowHeight_pix = 30;
				// Example: a display rectangle starting at y 50 puts the events header at 50 to 80
				// and the first thread row at 80.
				TimingTop_pix = timingRect.Top + RowHeight_pix;
				TimingBottom_pix = timingRect.Bottom;
			}
		}

		/// <summary>
		/// Linear map between high-resolution counter ticks and panel x, plus the matching
		/// wall-clock times. Only Update sets the fields, and every conversion assumes it has run.
		/// </summary>
		private class TimingScale
		{
			public DateTime ReadoutTime_dt;

			public long ReadoutTime_ticks;

			public DateTime NewestTime_dt;

			public long NewestTime_ticks;

			public DateTime OldestTime_dt;

			public long OldestTime_ticks;

			public DateTime FixedPointTime_dt;

			public long FixedPointTime_ticks;

			/// <summary>
			/// Counter frequency. Conversions to DateTime ticks divide it by 10 000 000.
			/// </summary>
			public long TicksPerSecond;

			/// <summary>
			/// Width of the view in milliseconds, after Update has floored it at 1e-7.
			/// </summary>
			public double Scale_milliseconds;

			/// <summary>
			/// View width in counter ticks.
			/// </summary>
			public double Scale_ticks;

			public double MillisecondsPerPixel;

			/// <summary>
			/// Offset as it was passed in. UpdateScale turns it back into pixels.
			/// </summary>
			public double Offset_milliseconds;

			/// <summary>
			/// Pixel and tick coordinates of the view's left edge. TicksToPixel and PixelToTicks
			/// interpolate linearly between these and the right-edge pair.
			/// </summary>
			public double xLeft_pixel;

			public double xRight_pixel;

			public double xLeft_ticks;

			public double xRight_ticks;

			/// <summary>
			/// xRight_dt is always xLeft_dt plus the view width in milliseconds.
			/// </summary>
			public DateTime xRight_dt;

			public DateTime xLeft_dt;

			/// <summary>
			/// Relies on Update having set a nonzero tick span. Ticks outside the view map outside
			/// [xLeft_pixel, xRight_pixel] and are not clamped.
			/// </summary>
			public double TicksToPixel(long ticks)
			{
				// Example: pixels 200 to 1200 over ticks 0 to 4 000 000 give 1/4000 px per tick,
				// so tick 2 000 000 lands at x 700.
				double num = xRight_pixel - xLeft_pixel;
				double num2 = xRight_ticks - xLeft_ticks;
				double num3 = num / num2;
				return xLeft_pixel + num3 * (ticks - xLeft_ticks);
			}

			/// <summary>
			/// Inverse of TicksToPixel, rounded half away from zero to whole ticks.
			/// </summary>
			public long PixelToTicks(double xPixel)
			{
				double num = xRight_pixel - xLeft_pixel;
				double num2 = xRight_ticks - xLeft_ticks;
				// Example with the same view: pixel 700 gives 0 + 4000 × 500 = 2 000 000 ticks.
				double num3 = num2 / num;
				return (long)Math.Round(xLeft_ticks + num3 * (xPixel - xLeft_pixel), MidpointRounding.AwayFromZero);
			}

			/// <summary>
			/// Goes through high-resolution ticks so the shown time agrees with what a click at
			/// that pixel selects. The result is measured from xLeft_dt.
			/// </summary>
			public DateTime PixelToTime(double xPixel)
			{
				long num = PixelToTicks(xPixel);
				// num2 is counter ticks per DateTime tick, and num3 turns the counter distance
				// from the left edge into DateTime ticks. Example: at 3 MHz, 300 000 counter ticks
				// become 1 000 000 DateTime ticks, which is 100 ms.
				decimal num2 = (decimal)TicksPerSecond / 10000000m;
				decimal num3 = 1m / num2;
				// The left edge is truncated to whole ticks here, so its fraction is dropped from
				// the distance.
				long ticks = (long)((decimal)(num - (long)xLeft_ticks) * num3);
				return xLeft_dt.AddTicks(ticks);
			}

			public string FormatTimeAtPixel(double xPixel)
			{
				long num = PixelToTicks(xPixel);
				DateTime dateTime = PixelToTime(xPixel);
				// The kind is forced to Unspecified so the "o" format prints no zone suffix. The
				// 'T' separator becomes a space for display.
				DateTime dateTime2 = new DateTime(dateTime.Ticks, DateTimeKind.Unspecified);
				string text = dateTime2.ToString("o").Replace('T', ' ');
				// The label carries the wall-clock time, the counter tick in brackets and the
				// pixel in parentheses, so one hover shows all three coordinates.
				text = $"{text} [{num}] ({xPixel})";
				return text;
			}

			/// <summary>
			/// Formats relative to the fixed point rather than the view edge, so an element's text
			/// does not change while scrolling.
			/// </summary>
			public string FormatTimeAtTicks(long ticks)
			{
				// Same tick conversion as PixelToTime, but anchored at FixedPointTime_dt.
				decimal num = (decimal)TicksPerSecond / 10000000m;
				decimal num2 = 1m / num;
				// Positive when ticks lie before the fixed point, hence the subtraction below.
				long num3 = FixedPointTime_ticks - ticks;
				decimal d = (decimal)num3 * num2;
				DateTime dateTime = new DateTime(FixedPointTime_dt.Ticks, DateTimeKind.Unspecified);
				// Moves back from the fixed point's time by the converted distance. Ticks after
				// the fixed point give a negative num3 and move the time forward.
				DateTime dateTime2 = dateTime.AddTicks(-(long)d);
				string text = dateTime2.ToString("o").Replace('T', ' ');
				text = $"{text} [{ticks}]";
				return text;
			}

			/// <summary>
			/// Used when no table is loaded or its frequency is 0, so the scale still has a nonzero
			/// span.
			/// </summary>
			private void UpdateEmpty(double scale_ms, double xLeft_pixel, double xRight_pixel)
			{
				// Arguments in order: the system Stopwatch frequency, the current time, readout
				// tick 100 000, oldest 10 000, newest 100 000, fixed point 100 000 pinned at the
				// right edge, the given scale, and no offset.
				Update(System.Diagnostics.Stopwatch.Frequency, DateTime.Now, 100000L, 10000L, 100000L, 100000L, xRight_pixel, scale_ms, 0d, xLeft_pixel, xRight_pixel);
			}

			/// <summary>
			/// Picks the empty or the table-driven overload. Every other argument is passed through
			/// unchanged.
			/// </summary>
			public void Update(TimingTable timingTable, long fixedPointTime_ticks, double xFixedPointTime_pixels, double scale_ms, double offset_ms, double xLeft_pixel, double xRight_pixel)
			{
				// A zero HighResFrequency would make every tick/time conversion divide by zero.
				if (timingTable == null || timingTable.HighResFrequency == 0L)
				{
					UpdateEmpty(scale_ms, xLeft_pixel, xRight_pixel);
				}
				else
				{
					Update(timingTable.HighResFrequency, timingTable.ReadOutTime_dt, timingTable.ReadOutTime_ticks, timingTable.OldestTime_ticks, timingTable.NewestTime_ticks, fixedPointTime_ticks, xFixedPointTime_pixels, scale_ms, offset_ms, xLeft_pixel, xRight_pixel);
				}
			}

			/// <summary>
			/// Builds the linear mapping between high-resolution ticks and panel pixels. The fixed
			/// point is pinned to fixedPoint_pixels, the view spans scale_ms, and the offset slides
			/// the whole window. The readout pair (DateTime plus ticks) ties the tick axis to
			/// wall-clock time.
			/// </summary>
			public void Update(long ticksPerSecond, DateTime readOutTime_dt, long readOutTime_ticks, long oldestTime_ticks, long newestTime_ticks, long fixedPointTime_ticks, double fixedPoint_pixels, double scale_ms, double offset_ms, double xLeft_pixel, double xRight_pixel)
			{
				// Keeps the pixel span at least 1, so the per-pixel divisions below never divide
				// by zero or go negative.
				if (xLeft_pixel + 1.0 > xRight_pixel)
				{
					xRight_pixel = xLeft_pixel + 1.0;
				}
				// Floors the scale so the tick span stays positive; a zero span would make
				// TicksToPixel divide by zero.
				if (scale_ms <= 1E-07)
				{
					scale_ms = 1E-07;
				}
				// All inputs are stored first because the derived values below read the stored
				// fields, not the parameters.
				TicksPerSecond = ticksPerSecond;
				ReadoutTime_dt = readOutTime_dt;
				ReadoutTime_ticks = readOutTime_ticks;
				NewestTime_ticks = newestTime_ticks;
				OldestTime_ticks = oldestTime_ticks;
				FixedPointTime_ticks = fixedPointTime_ticks;
				Scale_milliseconds = scale_ms;
				Offset_milliseconds = offset_ms;
				this.xLeft_pixel = xLeft_pixel;
				this.xRight_pixel = xRight_pixel;
				// High-resolution ticks per DateTime tick (100 ns). With a 10 MHz counter this is
				// 1; with 3 MHz it is 0.3. d is its inverse.
				decimal num = (decimal)TicksPerSecond / 10000000m;
				decimal d = 1m / num;
				// Example: 400 ms at 10 MHz gives 4 000 000, the same span that num6 computes
				// below through the decimal path.
				Scale_ticks = Scale_milliseconds / 1000.0 * (double)TicksPerSecond;
				// Offset in high-resolution ticks. The multiply comes before the division by 1000
				// to keep sub-millisecond precision. Example: 5 ms at 10 MHz gives 50 000.
				long num2 = (long)(Offset_milliseconds * (double)TicksPerSecond) / 1000;
				// Wall-clock times are derived backwards from the readout moment. Tick differences
				// divided by num become DateTime ticks.
				long num3 = readOutTime_ticks - newestTime_ticks;
				decimal d4 = (decimal)num3 / num;
				long num4 = readOutTime_ticks - fixedPointTime_ticks;
				decimal d5 = (decimal)num4 / num;
				// Example: a readout 1 000 000 ticks after the fixed point at 10 MHz places
				// FixedPointTime_dt 100 ms before the readout time.
				FixedPointTime_dt = readOutTime_dt.AddTicks(-(long)d5);
				NewestTime_dt = readOutTime_dt.AddTicks(-(long)d4);
				decimal d6 = (decimal)(NewestTime_ticks - OldestTime_ticks) * d;
				// The oldest time is measured back from the newest time, not from the readout
				// moment.
				OldestTime_dt = NewestTime_dt.AddTicks(-(long)d6);
				// d7 is how far the fixed point sits to the right of the left edge, in pixels.
				decimal d7 = (decimal)((double)fixedPoint_pixels - xLeft_pixel);
				double num5 = xRight_pixel - xLeft_pixel;
				// Ticks spanned by the whole view: scale_ms × 10 000 DateTime ticks per ms × num.
				// Example: 400 ms at 10 MHz gives 4 000 000 ticks.
				double num6 = scale_ms * ((double)((decimal)10000 * num));
				double num7 = num6 / num5;
				// Solves for the left edge so that fixedPointTime_ticks lands on
				// fixedPoint_pixels, then shifts by the offset. Example: 1000 px wide view, fixed
				// point 800 px from the left, 4000 ticks per pixel, gives xLeft_ticks = fixed − 3
				// 200 000, plus the offset.
				xLeft_ticks = fixedPointTime_ticks - (double)d7 * num7 + (double)num2;
				// The right edge is exactly one view width later, so the tick span is positive
				// whenever the frequency is positive.
				xRight_ticks = xLeft_ticks + num6;
				// The counter distance from the left edge to the fixed point is converted with d
				// and subtracted from FixedPointTime_dt, so the two wall-clock values agree with
				// the tick axis.
				xLeft_dt = FixedPointTime_dt.AddTicks(-(long)((decimal)(FixedPointTime_ticks - (long)xLeft_ticks) * d));
				// Adding scale_ms directly makes xRight_dt − xLeft_dt equal the view width
				// exactly.
				xRight_dt = xLeft_dt.AddMilliseconds(scale_ms);
				// UpdateScale reads this to turn the offset into pixels.
				MillisecondsPerPixel = scale_ms / num5;
			}
		}

		/// <summary>
		/// Reuses its element list between rebuilds. The cursor stays -1 until GetFirstElement is
		/// called.
		/// </summary>
		private class ThreadGraph
		{
			/// <summary>
			/// Slot 0 holds the thread name and slot 1 the sensor name, both filled by
			/// TextColumnArea.Update. The constructor's placeholders show until then.
			/// </summary>
			public readonly string[] _Labels = new string[2];

			/// <summary>
			/// Initial capacity only; the list grows as segments are added.
			/// </summary>
			private readonly List<ElementVisual> m_elements = new List<ElementVisual>(800);

			/// <summary>
			/// Cursor used by Get/Put. -1 means no element has been fetched since construction.
			/// </summary>
			private int m_ndxCurrent = -1;

			public ThreadGraph()
			{
				_Labels[0] = "(unassinged)";
				_Labels[1] = "(unassigned)";
			}

			/// <summary>
			/// Appends a fresh element with new empty lists only when the list is empty. Otherwise
			/// it returns a copy of the stored first element, which shares that element's lists.
			/// </summary>
			public ElementVisual GetFirstElement()
			{
				m_ndxCurrent = 0;
				if (m_ndxCurrent >= m_elements.Count)
				{
					List<ElementVisual> elements = m_elements;
					ElementVisual item = new ElementVisual
					{
						_Crosses = new List<double>(),
						_MPFirst = new List<double>()
					};
					elements.Add(item);
				}
				return m_elements[m_ndxCurrent];
			}

			/// <summary>
			/// Moves the cursor before reading. Past the end it appends a fresh element, so after
			/// ClearElements every call returns new lists.
			/// </summary>
			public ElementVisual GetNextElement()
			{
				m_ndxCurrent++;
				if (m_ndxCurrent >= m_elements.Count)
				{
					List<ElementVisual> elements = m_elements;
					ElementVisual item = new ElementVisual
					{
						_Crosses = new List<double>(),
						_MPFirst = new List<double>()
					};
					elements.Add(item);
				}
				return m_elements[m_ndxCurrent];
			}

			/// <summary>
			/// Ignored when no element has been fetched yet.
			/// </summary>
			public void PutCurrentElement(ElementVisual element)
			{
				if (m_ndxCurrent >= 0 && m_ndxCurrent < m_elements.Count)
				{
					m_elements[m_ndxCurrent] = element;
				}
			}

			public int GetElementCount()
			{
				return m_elements.Count;
			}

			/// <summary>
			/// Out-of-range indexes throw, as List indexing does.
			/// </summary>
			public ElementVisual GetElement(int ndxElement)
			{
				return m_elements[ndxElement];
			}

			public void ClearElements()
			{
				m_elements.Clear();
			}
		}

		/// <summary>
		/// Selects the text UpdateDataSourceLabel shows.
		/// </summary>
		private enum DataSource
		{
			eNone,
			eFile,
			eLiveRT
		}

		/// <summary>
		/// A struct whose copies share the two lists.
		/// </summary>
		private struct ElementVisual
		{
			/// <summary>
			/// Inclusive range of TimedThread element indexes covered by this segment. Paint tests
			/// the selected element against it.
			/// </summary>
			public int IndexFirstElement;

			public int IndexLastElement;

			/// <summary>
			/// Pixel positions of the segment's first and last element. Paint draws the segment
			/// line between them on the row midline.
			/// </summary>
			public double X0;

			public double X1;

			/// <summary>
			/// One pixel position per element, in order, so _Crosses[i] belongs to element
			/// IndexFirstElement + i.
			/// </summary>
			public List<double> _Crosses;

			/// <summary>
			/// Paint draws a 2 px red line across the row at each position stored here.
			/// </summary>
			public List<double> _MPFirst;
		}

		private struct EventVisual
		{
			/// <summary>
			/// Index into TimingTable.EventList. Paint matches it against the selected event index.
			/// </summary>
			public int IndexEvent;

			/// <summary>
			/// Pixel position from TimingScale.TicksToPixel at the time of the last rebuild.
			/// </summary>
			public double X;
		}

		/// <summary>
		/// Same cursor-and-put scheme as ThreadGraph, for event positions.
		/// </summary>
		private class EventGraph
		{
			/// <summary>
			/// Initial capacity only; the list grows as events are added.
			/// </summary>
			private readonly List<EventVisual> m_events = new List<EventVisual>(1000);

			private int m_ndxCurrent = -1;

			public EventGraph()
			{
			}

			public EventVisual GetFirstEvent()
			{
				m_ndxCurrent = 0;
				if (m_ndxCurrent >= m_events.Count)
				{
					// Unlike ThreadGraph, entries are default structs with no lists to allocate.
					m_events.Add(default(EventVisual));
				}
				return m_events[m_ndxCurrent];
			}

			public EventVisual GetNextEvent()
			{
				m_ndxCurrent++;
				if (m_ndxCurrent >= m_events.Count)
				{
					m_events.Add(default(EventVisual));
				}
				return m_events[m_ndxCurrent];
			}

			public void PutCurrentEvent(EventVisual event_)
			{
				if (m_ndxCurrent >= 0 && m_ndxCurrent < m_events.Count)
				{
					m_events[m_ndxCurrent] = event_;
				}
			}

			public int GetEventCount()
			{
				return m_events.Count;
			}

			public EventVisual GetEvent(int ndxEvent)
			{
				return m_events[ndxEvent];
			}

			public void ClearList()
			{
				m_events.Clear();
			}
		}

		/// <summary>
		/// Stored in m_ndxSelectedThread when the events header row is selected. Other code
		/// compares against the literal -2 for the same case.
		/// </summary>
		private const int NDX_THREAD_EVENTS_SELECTED = -2;

		/// <summary>
		/// Written only through the _DataSource setter, which also refreshes the label.
		/// </summary>
		private DataSource m_dataSource;

		/// <summary>
		/// The source GetData reads from. A live connect or a file load replaces it.
		/// </summary>
		private RTThreadTiming.ThreadTimingV2DataExchange m_exchangeInstance;

		/// <summary>
		/// Unique part ID of the selected element, or 0 when none. UpdatePartInfo and the paint
		/// highlight compare against it.
		/// </summary>
		private int m_idSelectedPart;

		/// <summary>
		/// 0 means no frequency. It is paired with m_idEncoderFrequencyPart.
		/// </summary>
		private long m_encoderFrequency_Hz;

		/// <summary>
		/// Per sensor index, the counter tick at which the selected part was detected.
		/// UpdateTimingGraphData sizes it.
		/// </summary>
		private long[] m_partAtDetectBySensor_ticks;

		/// <summary>
		/// Reject moments of the selected part in counter ticks, indexed by sensor, then rejector.
		/// </summary>
		private long[,] m_partAtRejectBySensor_ticks;

		/// <summary>
		/// Per sensor, the detect tick of the part whose ID is one lower, used only for the part
		/// rate.
		/// </summary>
		private long[] m_prevPartAtDetectBySensor_ticks;

		/// <summary>
		/// Per sensor part rate in parts per minute, shown by UpdateInfoText.
		/// </summary>
		private decimal[] m_machinePartFrequency_ppm;

		/// <summary>
		/// Together with m_fixedPoint_pixel, the pair that TimingScale.Update pins together.
		/// </summary>
		private long m_fixedPoint_ticks;

		private int m_fixedPoint_pixel;

		/// <summary>
		/// Paint adds this to every visible row index, so negative values move rows upward. Up and
		/// Down keep it at 0 or below.
		/// </summary>
		private int m_rowOffset;

		private FormTests m_formTests;

		/// <summary>
		/// Set once by the constructor. It hides the Test button and skips the data chooser.
		/// </summary>
		private readonly bool m_isStandalone;

		private System.ComponentModel.IContainer components;

		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;

		private PopupDialogLib.PTransLabelV2 lblTitle;

		private PopupDialogLib.PTransLabelV2 lblStatus;

		private PopupDialogLib.DoubleBufferedPanel panelGraph;

		private PopupDialogLib.HorizontalNumericSlider sliderTimeOffset;

		private PopupDialogLib.PTransLabelV2 lblCaptTimeScale;

		private PopupDialogLib.HorizontalNumericSlider sliderScale;

		private PopupDialogLib.PTransComboBox cmbTimeUnits;

		private PopupDialogLib.PTransLabelV2 lblInfo;

		private PopupDialogLib.PTransTextButtonV2 btnPrev;

		private PopupDialogLib.PTransTextButtonV2 btnNext;

		private PopupDialogLib.PTransLabelV2 lblDataSource;

		private PopupDialogLib.PTransLabelV2 lblMouseTime;

		private PopupDialogLib.PTransTextButtonV2 btnDown;

		private PopupDialogLib.PTransTextButtonV2 btnUp;

		private PopupDialogLib.PTransLabelV2 lblCaptOffset;

		private PopupDialogLib.PTransTextButtonV2 btnData;

		private PopupDialogLib.PTransTextButtonV2 btnView;

		private PopupDialogLib.PTransTextButtonV2 btnFixedPoint;

		private PopupDialogLib.PTransTextButtonV2 btnCenter;

		private PopupDialogLib.PTransTextButtonV2 btnTest;

		private PopupDialogLib.PTransTextButtonV2 btnInfo;

		/// <summary>
		/// Read by GetText and cleared by SetText.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

		/// <summary>
		/// Starts empty so the layout code can run before any data is loaded.
		/// </summary>
		private TimingTable m_timingTable = new TimingTable();

		/// <summary>
		/// Zero-length arrays rather than null, so the loops before the first load do nothing.
		/// </summary>
		private ThreadGraph[] m_threadGraphs = new ThreadGraph[0];

		/// <summary>
		/// One flag per thread. GetData sets all of them true, and the Filter/View dialog replaces
		/// the whole array.
		/// </summary>
		private bool[] m_isThreadVisible = new bool[0];

		private EventGraph m_eventGraph = new EventGraph();

		private string m_eventsName = "Events";

		/// <summary>
		/// -1 means nothing is selected. m_ndxSelectedThread also takes -2 for the events header
		/// row.
		/// </summary>
		private int m_ndxSelectedThread = -1;

		private int m_ndxSelectedElement = -1;

		private int m_ndxSelectedEvent = -1;

		/// <summary>
		/// Last thread flagged with a part at a sensor. GetData writes it.
		/// </summary>
		private int m_ndxPartInputThread = -1;

		/// <summary>
		/// Part ID for which m_encoderFrequency_Hz was computed. UpdateInfoText shows the frequency
		/// only while this equals m_idSelectedPart.
		/// </summary>
		private int m_idEncoderFrequencyPart = -1;

		/// <summary>
		/// Sensor with the earliest detect time for the selected part, or -1 when there is none.
		/// </summary>
		private int m_ndxFirstSensor = -1;

		/// <summary>
		/// These three helpers are updated in this order by UpdateTimingGraphData, because each
		/// later one reads the earlier one's results.
		/// </summary>
		private TextColumnArea m_textColumnArea = new TextColumnArea();

		private VerticalLayout m_verticalLayout = new VerticalLayout();

		private TimingScale m_timingScale = new TimingScale();

		private Pen m_penSelectedPart = Pens.MediumSpringGreen;

		private Pen m_penSelectedCross = Pens.Red;

		/// <summary>
		/// Fill colour for time ranges with no data.
		/// </summary>
		private Color m_colorBeyondData = Color.FromArgb(235, 235, 235);

		/// <summary>
		/// Sensor and enabled rejector indexes collected by UpdateTimingGraphData.
		/// Event_btnInfo_Click passes these list objects themselves to the Info dialog.
		/// </summary>
		private readonly List<int> m_sensorsFound = new List<int>();

		private readonly List<int> m_rejectorsFound = new List<int>();

		/// <summary>
		/// Setting the source also refreshes the data source label.
		/// </summary>
		private DataSource _DataSource
		{
			get
			{
				return m_dataSource;
			}
			set
			{
				m_dataSource = value;
				OnDataSourceChanged();
			}
		}

		/// <summary>
		/// Plain wrapper over m_exchangeInstance, read by UpdateDataSourceLabel.
		/// </summary>
		private RTThreadTiming.ThreadTimingV2DataExchange _ExchangeInstance
		{
			get
			{
				return m_exchangeInstance;
			}
			set
			{
				m_exchangeInstance = value;
			}
		}

		/// <summary>
		/// The public constructor opens in non-standalone mode, with the Test button and the data
		/// chooser.
		/// </summary>
		public FormRTThreadTimingV2()
			: this(isStandalone: false)
		{
		}

		internal FormRTThreadTimingV2(bool isStandalone)
		{
			m_isStandalone = isStandalone;
			InitializeComponent();
			btnTest.Visible = !isStandalone;
			SetText();
			// Must run before anything reads cmbTimeUnits.SelectedItem, which
			// UpdateTimingGraphData casts to TimeUnit.
			PopulateComboBoxes();
			// Called directly because the _DataSource setter has not run yet. With the default
			// source the label reads No Data.
			OnDataSourceChanged();
			new Misc.GUI.MoveHandle(lblTitle, Color.Red);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DoLayout();
		}

		/// <summary>
		/// Opens the data chooser as soon as the dialog appears.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			try
			{
				base.OnShown(e);
				Event_btnData_Click(btnData, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				// Each event handler here catches this way: the exception goes to
				// DefaultExceptionHandler and is rethrown only when Handle returns true.
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Disconnects the shared RT instance even when the data came from a file.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			RTThreadTiming.ThreadTimingV2DataExchange.Factory.RTConnectableInstance().Disconnect();
			base.OnClosed(e);
		}

		private void DoLayout()
		{
			int width = Width;
			// The width comes from the form and the height from the system screen's bounds.
			int height = Screens.SystemScreen.GetSystemScreen().Bounds.Height;
			Misc.GUI.LayoutHelper.PlaceOnScreen(this, width, height);
			lblTitle.PerformLayoutAsTitleLabel();
		}

		private void SetText()
		{
			m_text.Clear();
			ReSetText();
		}

		private void ReSetText()
		{
			lblTitle.Text = Text = "Thread Timing";
			// Both arrow buttons get a single glyph built from a code point, replacing the text
			// set in InitializeComponent.
			btnUp.Text = char.ConvertFromUtf32(8593);
			btnDown.Text = char.ConvertFromUtf32(8595);
			btnData.Text = "Get/Save Data";
			btnView.Text = "Filter/View";
			lblCaptOffset.Text = "Offset:";
			lblCaptTimeScale.Text = "Time Scale:";
			btnTest.Text = "Test";
			btnInfo.Text = "Info";
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Virtual, so a derived dialog can override what the control strip buttons do.
		/// </summary>
		protected virtual void OnCancel()
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		protected virtual void OnOK()
		{
			base.DialogResult = DialogResult.OK;
			Close();
		}

		protected virtual void OnHelp()
		{
			PopupDialogLib.FormViewImage.Settings settings = new PopupDialogLib.FormViewImage.Settings();
			settings.Caption = "Thread Timing Help";
			Bitmap threadTimingDialogHelp = Resources.ThreadTimingResources.ThreadTimingDialogHelp;
			settings.Image = threadTimingDialogHelp;
			settings.SizeMode = PictureBoxSizeMode.StretchImage;
			settings.ShowTitle = false;
			// Shows the help image at 95 % of its bitmap size. Example: a 1000 × 600 image shows
			// at 950 × 570.
			double num = 0.95;
			settings.DisplaySize = new Size((int)((double)threadTimingDialogHelp.Width * num), (int)((double)threadTimingDialogHelp.Height * num));
			using (PopupDialogLib.FormViewImage formViewImage = new PopupDialogLib.FormViewImage(settings))
			{
				formViewImage.ShowDialog(this);
			}
		}

		private void Event_ucControlButtons_ButtonClicked(object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
		{
			try
			{
				switch (e.ButtonClicked)
				{
				case PopupDialogLib.ControlButton.Cancel:
					OnCancel();
					break;
				case PopupDialogLib.ControlButton.OK:
					OnOK();
					break;
				case PopupDialogLib.ControlButton.Help:
					OnHelp();
					break;
				default:
					// Any other button throws, and the catch below hands that to
					// DefaultExceptionHandler like any other error.
					throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The fixed point starts at the newest sample, pinned to the right edge of the display.
		/// Every load makes all threads visible. m_ndxPartInputThread ends at the last thread
		/// flagged with a part at a sensor.
		/// </summary>
		private void GetData()
		{
			// Without an exchange instance, the previous table and selection stay as they were.
			if (m_exchangeInstance == null)
			{
				return;
			}
			// Passes the existing table object to be filled, so m_timingTable keeps the same
			// reference.
			m_exchangeInstance.GetTimingTable(m_timingTable);
			m_ndxSelectedThread = -1;
			m_ndxSelectedElement = -1;
			m_ndxSelectedEvent = -1;
			// 0 is the "no part" value for m_idSelectedPart.
			m_idSelectedPart = 0;
			m_fixedPoint_ticks = m_timingTable.NewestTime_ticks;
			// This right edge comes from the text column layout of the previous rebuild.
			// UpdateTimingGraphData below recomputes the columns for the new table.
			m_fixedPoint_pixel = GetTimingDisplayRectangle().Right;
			m_isThreadVisible = new bool[m_timingTable.TimedThreads.Length];
			for (int i = 0; i < m_timingTable.TimedThreads.Length; i++)
			{
				if (m_timingTable.TimedThreads[i].IsValid)
				{
					// Only valid threads are traced, but every thread, valid or not, is made
					// visible.
					TraceLine("Thread: {0} Sensor: {1} ", m_timingTable.TimedThreads[i].Name, m_timingTable.TimedThreads[i].SensorIndex);
				}
				m_isThreadVisible[i] = true;
				if (m_timingTable.TimedThreads[i].HasPartAtSensor)
				{
					m_ndxPartInputThread = i;
				}
			}
			// Refreshed again here because the live label shows the readout time of the table just
			// read, while the _DataSource setter ran before the read.
			UpdateDataSourceLabel();
			UpdateTimingGraphData();
			UpdateInfoText();
			UpdateElementNavigationButtons();
		}

		/// <summary>
		/// Connects only when not already connected; data is read only while connected.
		/// </summary>
		private void GetLiveData()
		{
			// The factory's connectable instance. OnClosed disconnects the same instance.
			m_exchangeInstance = RTThreadTiming.ThreadTimingV2DataExchange.Factory.RTConnectableInstance();
			// Connect is tried only when not already connected. On failure the status label is
			// shown and the old data stays.
			if (!m_exchangeInstance._IsConnected && !m_exchangeInstance.Connect())
			{
				lblStatus.Text = "Unable to connect to RT";
				lblStatus.Visible = true;
			}
			// Checked again instead of using Connect's result, so an instance that was already
			// connected is read as well.
			if (m_exchangeInstance._IsConnected)
			{
				_DataSource = DataSource.eLiveRT;
				GetData();
				panelGraph.Refresh();
			}
		}

		private void LoadSavedData()
		{
			PopupDialogLib.FormFolderAndFileSelector.Settings settings = new PopupDialogLib.FormFolderAndFileSelector.Settings("ThreadTiming");
			settings._AllowCreateFolders = false;
			settings.SetAllowedFileModifications((PopupDialogLib.FileModifications)0, null);
			settings._AllowRenameFolders = false;
			settings._AllowSelectFolder = true;
			settings._AutoSwitchToUSB = true;
			settings._DefaultDirectory = "C:\\Selmerix\\Logs\\Timing";
			PopupDialogLib.FormFolderAndFileSelector.Settings settings2 = settings;
			// Only files matching *.ttd are listed.
			settings2._FilterPatterns = new string[1] { "*.ttd" };
			settings._FolderType = PopupDialogLib.FolderType.TimingLogs;
			settings._HideExtensions = false;
			settings._ShowFilter = false;
			settings._ShowOKButton = true;
			settings._Title = "Load Thread Timing Dump";
			using (PopupDialogLib.FormFolderAndFileSelector formFolderAndFileSelector = new PopupDialogLib.FormFolderAndFileSelector(settings))
			{
				DialogResult dialogResult = formFolderAndFileSelector.ShowDialog(this);
				// Yes is accepted as well as OK, as in the other dialogs here.
				if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
				{
					string selectedFileFullPath = formFolderAndFileSelector._SelectedFileFullPath;
					// Set from the chosen path before loading. GetData's UpdateDataSourceLabel
					// later replaces it with the instance's _FileName when that is not null.
					lblDataSource.Text = System.IO.Path.GetFileName(selectedFileFullPath);
					// A new exchange instance per file. The previous one is no longer referenced
					// by this form.
					m_exchangeInstance = RTThreadTiming.ThreadTimingV2DataExchange.Factory.Create(selectedFileFullPath);
					// Load runs before GetData reads the table from the instance.
					m_exchangeInstance.Load();
					_DataSource = DataSource.eFile;
					GetData();
					panelGraph.Refresh();
				}
			}
		}

		private void SaveLiveData()
		{
			// Only requests the dump. Nothing here waits for it or reloads the view.
			Lane_GUI_RTThreadTiming.Instance().RequestRTTimingDump();
		}

		/// <summary>
		/// Returns a thread index for a thread row, -2 (NDX_THREAD_EVENTS_SELECTED) for the events
		/// header row, and -1 otherwise. Rows are shifted by m_rowOffset and mapped through the
		/// visibility filter.
		/// </summary>
		private int GetThreadIndexFromLocation(Point pt)
		{
			// Example: RowHeight 30 and TimingTop 80 put y 145 in row 2.
			int num = pt.Y - m_verticalLayout.TimingTop_pix;
			// Points above the first thread row give -1 here and fall through to the header test
			// below.
			int num2 = ((num >= 0) ? (num / m_verticalLayout.RowHeight_pix) : (-1));
			if (num2 >= 0 && num2 < m_timingTable.TimedThreads.Length)
			{
				// num3 ends equal to the length of m_isThreadVisible.
				int num3 = 0;
				for (int i = 0; i < m_isThreadVisible.Length; i++)
				{
					num3++;
				}
				// The row offset is removed before mapping. With offset -2, the row at screen row
				// 0 is visible row 2.
				int num4 = num2 - m_rowOffset;
				if (num4 >= 0 && num4 < num3)
				{
					return GetThreadIndexFromVisibleRowIndex(num4);
				}
				return -1;
			}
			// The header band is the row just above TimingTop. Both ends are inclusive, but y
			// equal to TimingTop already matched thread row 0 above.
			if (pt.Y >= m_verticalLayout.TimingTop_pix - m_verticalLayout.RowHeight_pix && pt.Y <= m_verticalLayout.TimingTop_pix)
			{
				return -2;
			}
			return -1;
		}

		/// <summary>
		/// Scans from the end, so the result is the lowest index whose time is at or after the
		/// clicked time. Returns -1 when the click lies after every event.
		/// </summary>
		private int GetEventFromLocation(int xPixel)
		{
			// Compares in counter ticks rather than pixels, so rounding of stored event positions
			// does not affect the result.
			long num = m_timingScale.PixelToTicks(xPixel);
			TimedEventList eventList = m_timingTable.EventList;
			int result = -1;
			for (int num2 = eventList.ElementCount - 1; num2 >= 0; num2--)
			{
				long highResTicks = eventList.Elements[num2].HighResTicks;
				if (highResTicks >= num)
				{
					result = num2;
				}
			}
			return result;
		}

		/// <summary>
		/// A queueIndex of -1 or -2 yields -1.
		/// </summary>
		private int GetElementFromLocation(int queueIndex, int xPixel)
		{
			int num = -1;
			TimedThread timedThread = null;
			long num2 = m_timingScale.PixelToTicks(xPixel);
			if (queueIndex >= 0)
			{
				timedThread = m_timingTable.TimedThreads[queueIndex];
				int num3 = -1;
				// Example: elements at ticks 10, 20 and 30 with a click at 15 select index 1.
				for (int num4 = timedThread.ElementCount - 1; num4 >= 0; num4--)
				{
					long highResTicks = timedThread.Elements[num4].HighResTicks;
					if (highResTicks >= num2)
					{
						num3 = num4;
					}
				}
				// A click after the last element selects the last element.
				if (num3 < 0)
				{
					num3 = timedThread.ElementCount - 1;
				}
				num = num3;
			}
			return num;
		}

		private void PopulateComboBoxes()
		{
			string text = char.ConvertFromUtf32(215);
			// _Multiplier is milliseconds per slider unit. UpdateTimingGraphData multiplies both
			// slider values by it.
			object obj = new TimeUnit
			{
				_Label = text + "1.0 ms",
				_Multiplier = 1.0
			};
			object obj2 = new TimeUnit
			{
				_Label = text + "0.1s",
				_Multiplier = 100.0
			};
			object obj3 = new TimeUnit
			{
				_Label = text + "1.0s",
				_Multiplier = 1000.0
			};
			object obj4 = new TimeUnit
			{
				_Label = text + "10s",
				_Multiplier = 10000.0
			};
			object obj5 = new TimeUnit
			{
				_Label = text + "1 min",
				_Multiplier = 60000.0
			};
			object obj6 = new TimeUnit
			{
				_Label = text + "10 min",
				_Multiplier = 600000.0
			};
			object obj7 = new TimeUnit
			{
				_Label = text + "1 h",
				_Multiplier = 3600000.0
			};
			object item = new TimeUnit
			{
				_Label = text + "1 day",
				_Multiplier = 86400000.0
			};
			cmbTimeUnits.Items.Add(obj);
			cmbTimeUnits.Items.Add(obj2);
			cmbTimeUnits.Items.Add(obj3);
			cmbTimeUnits.Items.Add(obj4);
			cmbTimeUnits.Items.Add(obj5);
			cmbTimeUnits.Items.Add(obj6);
			cmbTimeUnits.Items.Add(obj7);
			cmbTimeUnits.Items.Add(item);
			// Index 2 is the 1.0s entry with multiplier 1000, so the default scale slider value
			// 0.4 means a 400 ms view.
			cmbTimeUnits.SelectedIndex = 2;
		}

		/// <summary>
		/// The top 50 px of the panel is the fixed-point strip. The timing display sits below it,
		/// between the text columns and the right margin.
		/// </summary>
		private Rectangle GetTimingDisplayRectangle()
		{
			int num = 50;
			// Example: a 323 px panel gives a display 273 px tall.
			int num2 = panelGraph.Height - num;
			// Depends on TextColumnArea.Update having run. Before that, left and right are both 0
			// and the rectangle has no width.
			int xTimingLeft_pix = m_textColumnArea.xTimingLeft_pix;
			int num3 = m_textColumnArea.xTimingRight_pix - xTimingLeft_pix;
			return new Rectangle(xTimingLeft_pix, num, num3, num2);
		}

		private Rectangle GetFixedPointSliderRectangle()
		{
			Rectangle timingDisplayRectangle = GetTimingDisplayRectangle();
			int width = panelGraph.Width;
			int top = timingDisplayRectangle.Top;
			// Spans the full panel width, including the text column area, from y 0 down to the
			// display's top.
			return new Rectangle(0, 0, width, top);
		}

		private bool GetSelectedThreadElement(out ThreadTimingElementV2 ttElement)
		{
			// Relies on both indexes being valid for the current table. GetData resets them to -1
			// after each load.
			if (m_ndxSelectedElement >= 0 && m_ndxSelectedThread >= 0)
			{
				TimedThread timedThread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				ttElement = timedThread.Elements[m_ndxSelectedElement];
				return true;
			}
			ttElement = default(ThreadTimingElementV2);
			return false;
		}

		private bool GetSelectedEventElement(out EventTimingElement etElement)
		{
			// Unlike the thread case, the event index is checked against the array length here.
			if (m_ndxSelectedThread == -2 && m_ndxSelectedEvent >= 0 && m_ndxSelectedEvent < m_timingTable.EventList.Elements.Length)
			{
				etElement = m_timingTable.EventList.Elements[m_ndxSelectedEvent];
				return true;
			}
			etElement = default(EventTimingElement);
			return false;
		}

		/// <summary>
		/// Prev/Next are disabled at the ends of the selected thread's elements or of the event
		/// list. The fixed-point button needs any selection.
		/// </summary>
		private void UpdateElementNavigationButtons()
		{
			bool flag = false;
			bool flag2 = false;
			bool enabled = false;
			if (m_ndxSelectedThread >= 0 && m_ndxSelectedElement >= 0)
			{
				TimedThread timedThread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				flag = m_ndxSelectedElement == 0;
				flag2 = m_ndxSelectedElement == timedThread.ElementCount - 1;
				enabled = true;
			}
			// Runs after the thread test, and at most one of the two can hold, since the thread
			// index is either at least 0 or -2.
			if (m_ndxSelectedThread == -2 && m_ndxSelectedEvent >= 0)
			{
				flag = m_ndxSelectedEvent == 0;
				flag2 = m_ndxSelectedEvent == m_timingTable.EventList.ElementCount - 1;
				enabled = true;
			}
			btnPrev.Enabled = enabled && !flag;
			btnNext.Enabled = enabled && !flag2;
			btnFixedPoint.Enabled = enabled;
		}

		private void UpdateInfoText()
		{
			string text = "";
			if (m_ndxSelectedElement >= 0 && m_ndxSelectedThread >= 0)
			{
				TimedThread timedThread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				ThreadTimingElementV2 element = timedThread.Elements[m_ndxSelectedElement];
				string text2 = (element.HasPartID() ? element.GetPartID().ToString() : null);
				int num = element.GetCodePointValue();
				// The thread's own sensor wins; the element's sensor is used only when the thread
				// has none.
				int num2 = ((timedThread.SensorIndex >= 0) ? timedThread.SensorIndex : element.GetSensorIndex());
				string text3 = null;
				// Encoder frequency is shown only when it was computed for the currently selected
				// part.
				string text4 = ((m_encoderFrequency_Hz != 0L && m_idEncoderFrequencyPart == m_idSelectedPart) ? (m_encoderFrequency_Hz + " Hz") : null);
				// num2 indexes the per-sensor rate array, which UpdateTimingGraphData sizes to
				// SensorConfigs.Count.
				decimal num3 = ((num2 >= 0 && m_machinePartFrequency_ppm[num2] != 0m) ? m_machinePartFrequency_ppm[num2] : 0m);
				string text5 = ((num3 != 0m) ? (num3 + " PPM") : null);
				ThreadTimingElementExtension extension = element.Extension;
				TTElementExtensionType extensionType = extension.GetExtensionType();
				extension.GetValue();
				switch (extensionType)
				{
				case TTElementExtensionType.eTTEXT_Command:
				{
					// A command with no entry in CommandNameByID leaves text3 null, so only the
					// argument part shows when there is one.
					int command = extension.GetCommand();
					if (timedThread.CommandNameByID.ContainsKey(command))
					{
						text3 = timedThread.CommandNameByID[command];
					}
					if (extension.HasCommandArgument())
					{
						string text6 = text3;
						text3 = text6 + " (Arg:" + extension.GetCommandArgument() + ")";
					}
					break;
				}
				// A code-point extension overrides the element's code point value for display.
				case TTElementExtensionType.eTTEXT_CodePoint:
					num = extension.GetCodePoint();
					break;
				}
				// The sensor name is shown only when the index lies within SensorNames.
				string text7 = ((num2 >= 0 && num2 < m_timingTable.SensorNames.Count) ? m_timingTable.SensorNames[num2] : null);
				string text8 = m_timingScale.FormatTimeAtTicks(element.HighResTicks);
				// Example layout: the time line, then "CP:5,S:name" and the command, then the
				// optional PID, encoder frequency and part rate lines.
				text = text8 + "\nCP:" + num + ((text7 != null) ? (",S:" + text7) : "") + " " + ((text3 != null) ? text3 : "") + ((text2 != null) ? ("\nPID:" + text2) : "") + ((text4 != null) ? ("\nEncoder Frequency: " + text4) : "") + ((text5 != null) ? ("\nPart Rate: " + text5) : "");
			}
			else if (m_ndxSelectedThread == -2 && m_ndxSelectedEvent >= 0)
			{
				string eventName = m_timingTable.EventList.GetEventName(m_ndxSelectedEvent);
				// An index past Elements still shows the event name on its own.
				if (m_ndxSelectedEvent < m_timingTable.EventList.Elements.Length)
				{
					EventTimingElement element2 = m_timingTable.EventList.Elements[m_ndxSelectedEvent];
					string text9 = (element2.HasPartID() ? element2.GetPartID().ToString() : null);
					int sensorIndex = (element2.HasSensor() ? element2.GetSensorIndex() : (-1));
					string text10 = ((sensorIndex >= 0 && sensorIndex < m_timingTable.SensorNames.Count) ? m_timingTable.SensorNames[sensorIndex] : null);
					string text11 = m_timingScale.FormatTimeAtTicks(element2.HighResTicks);
					text = text11 + "\nEVENT:" + eventName + ((text10 != null) ? (",S:" + text10) : "") + ((text9 != null) ? ("\nPID:" + text9) : "");
				}
				else
				{
					text = "EVENT:" + eventName;
				}
			}
			lblInfo.Text = text;
		}

		/// <summary>
		/// Folds the current offset into the fixed-point pixel, so the offset slider can return to
		/// 0 when scale or unit changes. Example: 50 ms at 0.5 ms per pixel moves the fixed point
		/// 100 px left.
		/// </summary>
		private void UpdateScale()
		{
			// MillisecondsPerPixel comes from the last TimingScale.Update, which used the old
			// scale, so the offset is converted at the zoom it was set in.
			double num = m_timingScale.Offset_milliseconds / m_timingScale.MillisecondsPerPixel;
			m_fixedPoint_pixel -= (int)num;
			UpdateFixedPoint();
		}

		/// <summary>
		/// The handler is detached while the slider resets, so the reset does not trigger a second
		/// rebuild.
		/// </summary>
		private void UpdateFixedPoint()
		{
			sliderTimeOffset.ValueChanged -= Event_sliderTimeOffset_ValueChanged;
			sliderTimeOffset.ExternalValue = 0m;
			sliderTimeOffset.ValueChanged += Event_sliderTimeOffset_ValueChanged;
			UpdateTimingGraphData();
			panelGraph.Refresh();
		}

		/// <summary>
		/// Recomputes, for the selected part, when each sensor detected it and when each enabled
		/// rejector fires for it. It also records the previous part's detection for the part rate.
		/// Zero means "no value" in all these arrays, and the drawing and rate code skip zeros.
		/// </summary>
		private void UpdatePartInfo()
		{
			// Cleared first, so a deselection or a different part leaves no stale markers.
			for (int i = 0; i < m_partAtDetectBySensor_ticks.Length; i++)
			{
				m_partAtDetectBySensor_ticks[i] = 0L;
				m_prevPartAtDetectBySensor_ticks[i] = 0L;
				for (int j = 0; j < m_partAtRejectBySensor_ticks.GetLength(1); j++)
				{
					m_partAtRejectBySensor_ticks[i, j] = 0L;
				}
			}
			if (m_idSelectedPart != 0)
			{
				// Loops over m_threadGraphs, whose length equals TimedThreads.Length after
				// UpdateTimingGraphData.
				for (int k = 0; k < m_threadGraphs.Length; k++)
				{
					TimedThread timedThread = m_timingTable.TimedThreads[k];
					if (!timedThread.HasPartAtSensor)
					{
						continue;
					}
					for (int l = 0; l < timedThread.ElementCount; l++)
					{
						ThreadTimingElementV2 threadTimingElementV = timedThread.Elements[l];
						int sensorIndex = threadTimingElementV.GetSensorIndex();
						if (threadTimingElementV.GetPartID() == m_idSelectedPart && sensorIndex >= 0 && threadTimingElementV.Extension.GetExtensionType() == TTElementExtensionType.eTTEXT_EncoderPeriod)
						{
							int encoderPeriod = threadTimingElementV.Extension.GetEncoderPeriod();
							// SensorConfigs is indexed by the element's own sensor index.
							int partPresentDelay_ecticks = m_timingTable.SensorConfigs[sensorIndex].PartPresentDelay_ecticks;
							// encoderPeriod × delay (in encoder ticks) is taken as microseconds,
							// matching 1 000 000 / period in UpdateEncoderFrequency. Dividing by 1
							// 000 000 gives seconds, and multiplying by HighResFrequency gives
							// counter ticks. Example: 200 µs × 50 = 0.01 s, which at 10 MHz puts
							// detection 100 000 ticks before the element.
							decimal d = encoderPeriod * partPresentDelay_ecticks;
							decimal d2 = d / 1000000m;
							decimal num = m_timingTable.HighResFrequency;
							decimal num2 = threadTimingElementV.HighResTicks;
							decimal d3 = num2 - num * d2;
							// A later matching element for the same sensor overwrites this value,
							// so the last one in thread order wins.
							m_partAtDetectBySensor_ticks[sensorIndex] = (long)d3;
							// Reject moments are measured forward from the detect moment by each
							// enabled rejector's delay, using the same encoder period.
							for (int m = 0; m < m_timingTable.RejectorConfigs.Count; m++)
							{
								// Rejectors with RejectorEnabled 0 keep their cleared 0 entry,
								// which Paint skips.
								if (m_timingTable.RejectorConfigs[m].RejectorEnabled != 0)
								{
									decimal d4 = m_timingTable.RejectorConfigs[m].RejectDelay_ecticks;
									decimal d5 = (decimal)encoderPeriod * d4;
									decimal d6 = d5 / 1000000m;
									// Example: detect at tick 1 000 000, period 200 and a delay of
									// 100 ecticks at 10 MHz gives 0.02 s, so the reject lands at 1
									// 200 000.
									decimal num3 = d3 + num * d6;
									m_partAtRejectBySensor_ticks[sensorIndex, m] = (long)num3;
								}
							}
						}
						// The part whose ID is one less is treated as the preceding part. Its
						// detect time feeds the rate below.
						if (threadTimingElementV.GetPartID() != m_idSelectedPart - 1 || sensorIndex < 0 || threadTimingElementV.Extension.GetExtensionType() != TTElementExtensionType.eTTEXT_EncoderPeriod)
						{
							continue;
						}
						// Same detect formula as above, applied to the preceding part.
						int encoderPeriod2 = threadTimingElementV.Extension.GetEncoderPeriod();
						int partPresentDelay_ecticks2 = m_timingTable.SensorConfigs[sensorIndex].PartPresentDelay_ecticks;
						decimal d7 = encoderPeriod2 * partPresentDelay_ecticks2;
						decimal d8 = d7 / 1000000m;
						decimal num4 = m_timingTable.HighResFrequency;
						decimal num5 = threadTimingElementV.HighResTicks;
						decimal d9 = num5 - num4 * d8;
						m_prevPartAtDetectBySensor_ticks[sensorIndex] = (long)d9;
					}
				}
			}
			// The first sensor is the one with the earliest nonzero detect time; on equal times
			// the lower index stays.
			m_ndxFirstSensor = -1;
			// long.MaxValue, so the first nonzero detect time always wins the first comparison.
			long num6 = long.MaxValue;
			for (int n = 0; n < m_partAtDetectBySensor_ticks.Length; n++)
			{
				long num7 = m_prevPartAtDetectBySensor_ticks[n];
				long num8 = m_partAtDetectBySensor_ticks[n];
				if (num8 != 0L)
				{
					if (m_ndxFirstSensor < 0)
					{
						m_ndxFirstSensor = n;
					}
					if (num8 < num6)
					{
						num6 = num8;
						m_ndxFirstSensor = n;
					}
				}
				// Part rate per sensor is 60 × counter frequency / ticks between consecutive
				// detections. It is computed only when both detections exist. Example: 5 000 000
				// ticks at 10 MHz is 0.5 s, giving 120 PPM.
				if (num7 != 0L && num8 != 0L)
				{
					decimal num9 = m_timingTable.HighResFrequency;
					long num10 = num8 - num7;
					m_machinePartFrequency_ppm[n] = 60m * num9 / (decimal)num10;
				}
			}
		}

		/// <summary>
		/// Rebuilds all pixel positions from the timing table. The graphs store pixels, not ticks,
		/// so this must run after any change to data, scale, offset, fixed point or panel size.
		/// </summary>
		private void UpdateTimingGraphData()
		{
			// Graph objects are kept while the thread count is unchanged, so their element lists
			// keep their capacity.
			if (m_threadGraphs == null || m_threadGraphs.Length != m_timingTable.TimedThreads.Length)
			{
				m_threadGraphs = new ThreadGraph[m_timingTable.TimedThreads.Length];
				for (int i = 0; i < m_threadGraphs.Length; i++)
				{
					m_threadGraphs[i] = new ThreadGraph();
				}
			}
			if (m_partAtDetectBySensor_ticks == null || m_partAtDetectBySensor_ticks.Length != m_timingTable.SensorConfigs.Count)
			{
				// The three per-sensor arrays are reallocated together when the sensor count
				// changes, so they always share one length.
				m_partAtDetectBySensor_ticks = new long[m_timingTable.SensorConfigs.Count];
				m_prevPartAtDetectBySensor_ticks = new long[m_timingTable.SensorConfigs.Count];
				m_machinePartFrequency_ppm = new decimal[m_timingTable.SensorConfigs.Count];
			}
			if (m_partAtRejectBySensor_ticks == null || m_partAtRejectBySensor_ticks.GetLength(0) != m_timingTable.SensorConfigs.Count || m_partAtRejectBySensor_ticks.GetLength(1) != m_timingTable.RejectorConfigs.Count)
			{
				// Sized by both counts, so UpdatePartInfo and Paint can index it by sensor and
				// rejector directly.
				m_partAtRejectBySensor_ticks = new long[m_timingTable.SensorConfigs.Count, m_timingTable.RejectorConfigs.Count];
			}
			// Marks every sensor index referenced by a thread or an element, and becomes
			// m_sensorsFound at the end.
			bool[] array = new bool[m_timingTable.SensorConfigs.Count];
			// CreateGraphics needs a window handle, and this can run before the form is shown.
			if (!panelGraph.Created)
			{
				panelGraph.CreateControl();
			}
			// Text columns are measured first. Their width sets xTimingLeft_pix/xTimingRight_pix,
			// which both the vertical layout and the time scale below read.
			using (Graphics graphics = panelGraph.CreateGraphics())
			{
				m_textColumnArea.Update(graphics, m_timingTable, m_threadGraphs, panelGraph.Size, m_eventsName);
			}
			m_verticalLayout.Update(GetTimingDisplayRectangle());
			// Assumes the combo box has a TimeUnit selected.
			double num = ((TimeUnit)cmbTimeUnits.SelectedItem)._Multiplier;
			// Scale and offset are in ms: slider value × unit multiplier. Example: the defaults
			// 0.4 × 1000 give a 400 ms wide view.
			double num2 = num * (double)sliderScale.ExternalValue;
			double num3 = num * (double)sliderTimeOffset.ExternalValue;
			// The offset is applied here in milliseconds. UpdateScale later folds it into
			// m_fixedPoint_pixel.
			m_timingScale.Update(m_timingTable, m_fixedPoint_ticks, m_fixedPoint_pixel, num2, num3, m_textColumnArea.xTimingLeft_pix, m_textColumnArea.xTimingRight_pix);
			for (int j = 0; j < m_timingTable.TimedThreads.Length; j++)
			{
				TimedThread timedThread = m_timingTable.TimedThreads[j];
				ThreadGraph threadGraph = m_threadGraphs[j];
				if (timedThread.SensorIndex >= 0 && timedThread.SensorIndex < array.Length)
				{
					array[timedThread.SensorIndex] = true;
				}
				// Cleared so that GetFirstElement allocates fresh lists.
				threadGraph.ClearElements();
				// A thread with no elements keeps an empty list, which Paint shades across the
				// whole row.
				if (timedThread.ElementCount <= 0)
				{
					continue;
				}
				// ElementVisual is a struct, so each Get returns a copy and changes only stick
				// after PutCurrentElement. The copy shares its lists with the stored entry.
				ElementVisual elementVisual = threadGraph.GetFirstElement();
				elementVisual.X0 = 0.0;
				elementVisual.X1 = 0.0;
				elementVisual._Crosses.Clear();
				elementVisual._MPFirst.Clear();
				for (int k = 0; k < timedThread.ElementCount; k++)
				{
					ThreadTimingElementV2 threadTimingElementV = timedThread.Elements[k];
					int sensorIndex = threadTimingElementV.GetSensorIndex();
					if (sensorIndex >= 0 && sensorIndex < array.Length)
					{
						array[sensorIndex] = true;
					}
					double num4 = m_timingScale.TicksToPixel(threadTimingElementV.HighResTicks);
					// The first element always opens a segment.
					if (k == 0)
					{
						elementVisual.X0 = num4;
						elementVisual.X1 = num4;
						elementVisual.IndexFirstElement = 0;
						elementVisual.IndexLastElement = 0;
						elementVisual._Crosses.Add(num4);
						continue;
					}
					int codePointValue = threadTimingElementV.GetCodePointValue();
					// A code point value of 0 closes the current segment and opens a new one at
					// this element. Any other value extends the current segment.
					if (codePointValue == 0)
					{
						threadGraph.PutCurrentElement(elementVisual);
						// The fresh element from GetNextElement has its own lists, so clearing
						// _Crosses here does not touch the segment just stored.
						ElementVisual elementVisual2 = threadGraph.GetNextElement();
						elementVisual2.X0 = num4;
						// Example: code points 5, 3, 0, 7 give two segments, elements 0 to 1 and 2
						// to 3. The first element's code point is never examined.
						elementVisual2.IndexFirstElement = k;
						elementVisual2._Crosses.Clear();
						elementVisual = elementVisual2;
					}
					elementVisual.X1 = num4;
					elementVisual.IndexLastElement = k;
					elementVisual._Crosses.Add(num4);
				}
				// Stores the last open segment, which the loop itself never puts.
				threadGraph.PutCurrentElement(elementVisual);
			}
			m_eventGraph.ClearList();
			if (m_timingTable.EventList.ElementCount > 0)
			{
				EventVisual eventVisual = m_eventGraph.GetFirstEvent();
				// Index of the last event.
				int num5 = m_timingTable.EventList.ElementCount - 1;
				for (int l = 0; l < m_timingTable.EventList.ElementCount; l++)
				{
					EventTimingElement eventTimingElement = m_timingTable.EventList.Elements[l];
					double num6 = m_timingScale.TicksToPixel(eventTimingElement.HighResTicks);
					eventVisual.X = num6;
					eventVisual.IndexEvent = l;
					// Stored at once because eventVisual is a copy of the list entry.
					m_eventGraph.PutCurrentEvent(eventVisual);
					// Advances only between events, so no extra default entry follows the last
					// one.
					if (l < num5)
					{
						eventVisual = m_eventGraph.GetNextEvent();
					}
				}
			}
			// Sensors are collected from each thread's own sensor and from each element's sensor.
			// The Info dialog and the detect markers use this list.
			m_sensorsFound.Clear();
			for (int m = 0; m < array.Length; m++)
			{
				if (array[m])
				{
					m_sensorsFound.Add(m);
				}
			}
			m_rejectorsFound.Clear();
			// Rejectors are listed from configuration alone, whether or not any element refers to
			// them.
			for (int n = 0; n < m_timingTable.RejectorConfigs.Count; n++)
			{
				if (m_timingTable.RejectorConfigs[n].RejectorEnabled != 0)
				{
					m_rejectorsFound.Add(n);
				}
			}
		}

		/// <summary>
		/// Clamps x into the current clip and rounds half away from zero. Returns false when
		/// clamping happened so callers can skip items outside the view; iX is always set.
		/// </summary>
		private bool GetGraphicsX(Graphics g, double x, out int iX)
		{
			bool result = false;
			// ClipBounds is the current clip, so the result depends on which SetClip is in effect
			// at the call.
			if (x < (double)g.ClipBounds.Left)
			{
				RectangleF clipBounds = g.ClipBounds;
				x = clipBounds.Left;
				result = true;
			}
			if (x > (double)g.ClipBounds.Right)
			{
				x = g.ClipBounds.Right;
				result = true;
			}
			iX = (int)Math.Round(x, MidpointRounding.AwayFromZero);
			return !result;
		}

		/// <summary>
		/// Frequency is 1 000 000 / period, with the period taken as microseconds. Example: 250
		/// gives 4000 Hz. It records which part it belongs to so the info text shows it only for
		/// that part; 0 means none.
		/// </summary>
		private void UpdateEncoderFrequency()
		{
			m_encoderFrequency_Hz = 0L;
			if (m_idSelectedPart != 0 && m_ndxSelectedThread >= 0 && m_ndxSelectedElement >= 0)
			{
				TimedThread timedThread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				ThreadTimingElementV2 threadTimingElementV = timedThread.Elements[m_ndxSelectedElement];
				// The part ID is recorded even when no frequency is found, and
				// m_encoderFrequency_Hz then stays 0.
				m_idEncoderFrequencyPart = m_idSelectedPart;
				if (threadTimingElementV.Extension.GetExtensionType() == TTElementExtensionType.eTTEXT_EncoderPeriod)
				{
					long encoderPeriod = threadTimingElementV.Extension.GetEncoderPeriod();
					if (encoderPeriod != 0L)
					{
						// Integer division: a period of 300 gives 3333 Hz.
						m_encoderFrequency_Hz = 1000000 / encoderPeriod;
					}
				}
			}
		}

		/// <summary>
		/// Left clicks in the timing display change the selection. Clicks in the strip above move
		/// the fixed point to the clicked time and pixel. The display is tested first.
		/// </summary>
		private void Event_panelGraph_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				if (GetTimingDisplayRectangle().Contains(e.Location))
				{
					if (e.Button == MouseButtons.Left)
					{
						// Thread first, then the element within it. A header or empty-area click
						// gives a negative thread index, and with it no element.
						m_ndxSelectedThread = GetThreadIndexFromLocation(e.Location);
						m_ndxSelectedElement = GetElementFromLocation(m_ndxSelectedThread, e.X);
						// Found for every click, even on a thread row, but the selected event is
						// shown only while the thread index is -2.
						m_ndxSelectedEvent = GetEventFromLocation(e.X);
						// The part ID must be set before UpdatePartInfo and
						// UpdateEncoderFrequency, which both read it.
						m_idSelectedPart = m_timingTable.GetUniquePartID(m_ndxSelectedThread, m_ndxSelectedElement);
						UpdatePartInfo();
						UpdateEncoderFrequency();
						UpdateElementNavigationButtons();
						UpdateInfoText();
						panelGraph.Refresh();
					}
				}
				else if (GetFixedPointSliderRectangle().Contains(e.Location))
				{
					// Sets the fixed point without rebuilding the graph data. Paint moves only the
					// marker, and element positions keep the old mapping until the next
					// UpdateTimingGraphData.
					m_fixedPoint_ticks = m_timingScale.PixelToTicks(e.X);
					m_fixedPoint_pixel = e.X;
					panelGraph.Refresh();
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_panelGraph_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// Works anywhere in the panel, including the text column area, since TicksToPixel
				// and its inverse do not clamp.
				lblMouseTime.Text = m_timingScale.FormatTimeAtPixel(e.X);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_panelGraph_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				lblMouseTime.Visible = true;
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_panelGraph_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				lblMouseTime.Visible = false;
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void ConfigureGraphics(Graphics g)
		{
			// Antialiasing and the half-pixel offset are off, so the integer x values from
			// GetGraphicsX fall on whole pixels.
			g.SmoothingMode = SmoothingMode.None;
			g.PixelOffsetMode = PixelOffsetMode.None;
		}

		/// <summary>
		/// Counts visible threads up to and including rowIndex. Example: with visibility true,
		/// false, true, row 2 gives 1, and row 1 gives -1.
		/// </summary>
		private int GetVisibleRowIndex(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= m_isThreadVisible.Length)
			{
				return -1;
			}
			if (!m_isThreadVisible[rowIndex])
			{
				return -1;
			}
			int num = -1;
			for (int i = 0; i <= rowIndex; i++)
			{
				if (m_isThreadVisible[i])
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Inverse of GetVisibleRowIndex. With visibility true, false, true, visible row 1 maps to
		/// thread 2 and visible row 2 gives -1.
		/// </summary>
		private int GetThreadIndexFromVisibleRowIndex(int visibleRowIndex)
		{
			int num = -1;
			int result = -1;
			for (int i = 0; i < m_isThreadVisible.Length; i++)
			{
				if (m_isThreadVisible[i])
				{
					num++;
					if (num == visibleRowIndex)
					{
						result = i;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Drawing order matters. Shading comes first, then the fixed-point strip, then labels and
		/// event lines. Segments are drawn last, in two passes, so highlights end up on top.
		/// </summary>
		private void Event_panelGraph_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				ConfigureGraphics(e.Graphics);
				e.Graphics.Clear(Color.White);
				Rectangle timingDisplayRectangle = GetTimingDisplayRectangle();
				int rowHeight_pix = m_verticalLayout.RowHeight_pix;
				int timingTop_pix = m_verticalLayout.TimingTop_pix;
				using (Brush brush = new SolidBrush(m_colorBeyondData))
				{
					// Shading is clipped one pixel inside the red frame so it does not cover the
					// frame.
					Rectangle rect = new Rectangle(timingDisplayRectangle.Left + 1, timingDisplayRectangle.Top + 1, timingDisplayRectangle.Width - 2, timingDisplayRectangle.Height - 2);
					System.Drawing.Drawing2D.GraphicsContainer graphicsContainer = e.Graphics.BeginContainer();
					e.Graphics.SetClip(rect);
					// i is a visible-row index. Rows past the visible count map to -1 and are
					// skipped.
					for (int i = 0; i < m_threadGraphs.Length; i++)
					{
						// Rows scrolled above the top by a negative offset are skipped.
						if (i + m_rowOffset < 0)
						{
							continue;
						}
						int threadIndexFromVisibleRowIndex = GetThreadIndexFromVisibleRowIndex(i);
						if (threadIndexFromVisibleRowIndex >= 0)
						{
							// Row band in pixels: row i runs from TimingTop + (i + offset) ×
							// RowHeight to one row lower.
							int num = timingTop_pix + (i + m_rowOffset) * rowHeight_pix;
							int num2 = timingTop_pix + (i + 1 + m_rowOffset) * rowHeight_pix;
							int num3 = timingDisplayRectangle.Left - 1;
							int num4 = num3 - 1;
							int right = timingDisplayRectangle.Right + 1;
							ThreadGraph threadGraph = m_threadGraphs[threadIndexFromVisibleRowIndex];
							// A row with no segments is shaded across its full width. Otherwise
							// shading runs up to one pixel before the first element, marking time
							// with no data for that thread.
							if (threadGraph.GetElementCount() == 0)
							{
								num4 = right;
							}
							else if (GetGraphicsX(e.Graphics, Math.Floor(threadGraph.GetElement(0).X0), out num4))
							{
								num4--;
							}
							if (num4 - num3 > 0)
							{
								Rectangle rect2 = new Rectangle(num3, num, num4 - num3, num2 - num);
								e.Graphics.FillRectangle(brush, rect2);
							}
						}
					}
					// The clipped container ends before the readout shading, which then draws
					// under the panel's own clip.
					e.Graphics.EndContainer(graphicsContainer);
					int num5 = timingDisplayRectangle.Right + 1;
					// Time after the readout moment has no data and is shaded as well.
					int num6 = (int)m_timingScale.TicksToPixel(m_timingScale.ReadoutTime_ticks);
					// When the readout lies right of the display, nothing is filled.
					if (num5 - num6 > 0)
					{
						Rectangle rect3 = new Rectangle(num6, timingDisplayRectangle.Top, num5 - num6, timingDisplayRectangle.Height);
						e.Graphics.FillRectangle(brush, rect3);
					}
				}
				Rectangle fixedPointSliderRectangle = GetFixedPointSliderRectangle();
				System.Drawing.Drawing2D.GraphicsContainer graphicsContainer2 = e.Graphics.BeginContainer();
				// The strip is clipped so that its markers cannot draw into the display below.
				e.Graphics.SetClip(fixedPointSliderRectangle);
				// Uses the current mapping, so after a strip click the marker appears at the
				// clicked x.
				float num7 = (float)m_timingScale.TicksToPixel(m_fixedPoint_ticks);
				// Markers far outside the panel are not drawn.
				if (num7 >= -1000f && num7 < 10000f)
				{
					// A V shape: two 5 px arms from the top that meet at the strip's bottom.
					PointF pointF = new PointF(num7 - 5f, 0f);
					PointF pointF2 = new PointF(num7, fixedPointSliderRectangle.Bottom);
					PointF pointF3 = new PointF(num7 + 5f, 0f);
					e.Graphics.DrawLines(Pens.Black, new PointF[3] { pointF, pointF2, pointF3 });
				}
				if (m_sensorsFound.Count > 0)
				{
					for (int j = 0; j < m_sensorsFound.Count; j++)
					{
						int num8 = m_sensorsFound[j];
						if (m_partAtDetectBySensor_ticks[num8] != 0)
						{
							float num9 = (float)m_timingScale.TicksToPixel(m_partAtDetectBySensor_ticks[num8]);
							if (num9 >= -1000f && num9 < 10000f)
							{
								// The strip height is split evenly between the found sensors, so
								// each sensor's arrow and index sit in their own band.
								int num10 = fixedPointSliderRectangle.Height / m_sensorsFound.Count;
								int num11 = 1;
								int num12 = num10 - 2;
								e.Graphics.DrawLine(Pens.Orange, num9, 0f, num9, fixedPointSliderRectangle.Bottom);
								int num13 = num11 + j * num10;
								PointF pointF4 = new PointF(num9 - 8f, num13);
								PointF pointF5 = new PointF(num9 - 1f, num13 + num12 / 2);
								PointF pointF6 = new PointF(num9 - 8f, num13 + num12);
								e.Graphics.DrawLines(Pens.Orange, new PointF[3] { pointF4, pointF5, pointF6 });
								using (Font font = new Font(FontFamily.GenericMonospace, 10f))
								{
									// Labels the arrow with the sensor index, 12 px left of the
									// line.
									e.Graphics.DrawString(num8.ToString(), font, Brushes.Orange, num9 - 12f, num13 + 5);
								}
							}
						}
						// Reject lines are drawn for this sensor whether or not its detect time is
						// set. Zero entries are skipped.
						for (int k = 0; k < m_partAtRejectBySensor_ticks.GetLength(1); k++)
						{
							long num14 = m_partAtRejectBySensor_ticks[num8, k];
							if (num14 == 0L)
							{
								continue;
							}
							float num15 = (float)m_timingScale.TicksToPixel(num14);
							if (!(num15 < -1000f) && !(num15 >= 10000f))
							{
								PointF pointF7 = new PointF(num15, 0f);
								PointF pointF8 = new PointF(num15, fixedPointSliderRectangle.Bottom);
								e.Graphics.DrawLines(Pens.MediumVioletRed, new PointF[2] { pointF7, pointF8 });
							}
						}
					}
				}
				e.Graphics.EndContainer(graphicsContainer2);
				// Two label columns per row, matching TextColumnLayout.
				int num16 = 2;
				using (Font font2 = new Font(FontFamily.GenericMonospace, 10f))
				{
					float num17 = 3f;
					float textLeft = m_textColumnArea.EventTextColumnLayout.TextLeft;
					float textWidth = m_textColumnArea.EventTextColumnLayout.TextWidth;
					float left = m_textColumnArea.EventTextColumnLayout.Left;
					float width = m_textColumnArea.EventTextColumnLayout.Width;
					float top = timingDisplayRectangle.Top;
					float num18 = top + num17;
					RectangleF layoutRectangle = new RectangleF(textLeft, num18, textWidth, rowHeight_pix - num17);
					// The header text turns red while the events row is selected.
					bool flag = m_ndxSelectedThread == -2;
					e.Graphics.DrawString(m_eventsName, font2, flag ? Brushes.Red : Brushes.Black, layoutRectangle);
					e.Graphics.DrawRectangle(Pens.Black, left, top, width, rowHeight_pix);
					// A second line one pixel below the header box separates it from the thread
					// rows.
					e.Graphics.DrawLine(Pens.Black, left, top + (float)rowHeight_pix + 1f, left + width, top + (float)rowHeight_pix + 1f);
					// Labels use the same visible-row mapping as the shading loop. A row past the
					// visible count still gets its empty boxes.
					for (int l = 0; l < m_threadGraphs.Length; l++)
					{
						if (l + m_rowOffset < 0)
						{
							continue;
						}
						int threadIndexFromVisibleRowIndex2 = GetThreadIndexFromVisibleRowIndex(l);
						ThreadGraph threadGraph3 = (threadIndexFromVisibleRowIndex2 >= 0) ? m_threadGraphs[threadIndexFromVisibleRowIndex2] : null;
						bool flag2 = threadIndexFromVisibleRowIndex2 == m_ndxSelectedThread;
						float num21 = 3f;
						for (int m = 0; m < num16; m++)
						{
							float textLeft2 = m_textColumnArea.TextColumnLayout[m].TextLeft;
							float textWidth2 = m_textColumnArea.TextColumnLayout[m].TextWidth;
							float left2 = m_textColumnArea.TextColumnLayout[m].Left;
							float width2 = m_textColumnArea.TextColumnLayout[m].Width;
							float top2 = timingTop_pix + (l + m_rowOffset) * rowHeight_pix;
							float num22 = top2 + num21;
							RectangleF layoutRectangle2 = new RectangleF(textLeft2, num22, textWidth2, rowHeight_pix - num21);
							if (threadGraph3 != null)
							{
								e.Graphics.DrawString(threadGraph3._Labels[m], font2, flag2 ? Brushes.Red : Brushes.Black, layoutRectangle2);
							}
							e.Graphics.DrawRectangle(Pens.Black, left2, top2, width2, rowHeight_pix);
						}
					}
					e.Graphics.DrawRectangle(Pens.Red, timingDisplayRectangle.X, timingDisplayRectangle.Y, timingDisplayRectangle.Width, timingDisplayRectangle.Height);
					Rectangle rect4 = timingDisplayRectangle;
					rect4.X--;
					rect4.Width += 2;
					rect4.Y--;
					rect4.Height += 2;
					// The clip grows one pixel past the display so that lines and crosses on the
					// edges stay visible.
					e.Graphics.SetClip(rect4);
					float num23 = 3f;
					float textLeft3 = m_textColumnArea.EventTextColumnLayout.TextLeft;
					float textWidth3 = m_textColumnArea.EventTextColumnLayout.TextWidth;
					float left3 = m_textColumnArea.EventTextColumnLayout.Left;
					float width3 = m_textColumnArea.EventTextColumnLayout.Width;
					float top3 = timingDisplayRectangle.Top;
					float num24 = top3 + num23;
					RectangleF layoutRectangle3 = new RectangleF(textLeft3, num24, textWidth3, rowHeight_pix - num23);
					e.Graphics.DrawString(m_eventsName, font2, Brushes.Black, layoutRectangle3);
					e.Graphics.DrawRectangle(Pens.Black, left3, top3, width3, rowHeight_pix);
					for (int n = 0; n < m_eventGraph.GetEventCount(); n++)
					{
						EventVisual @event = m_eventGraph.GetEvent(n);
						// Matched by IndexEvent, the EventList index stored in each EventVisual.
						bool flag3 = m_ndxSelectedThread == -2 && m_ndxSelectedEvent >= 0 && @event.IndexEvent == m_ndxSelectedEvent;
						// Event lines are drawn even when clamped, so an off-screen event shows at
						// the nearest edge.
						GetGraphicsX(e.Graphics, @event.X, out var iX);
						e.Graphics.DrawLine(flag3 ? Pens.OrangeRed : Pens.Orange, iX, 0, iX, timingDisplayRectangle.Height);
					}
					// point stays Point.Empty unless pass 1 draws the selected cross.
					Point point = default(Point);
					Point point2 = default(Point);
					// Pass 0 draws every segment line and cross. Pass 1 redraws only the
					// highlighted crosses and the part links, so a row drawn later cannot paint
					// over them.
					for (int num25 = 0; num25 < 2; num25++)
					{
						for (int num26 = 0; num26 < m_threadGraphs.Length; num26++)
						{
							if (num26 + m_rowOffset < 0)
							{
								continue;
							}
							int threadIndexFromVisibleRowIndex3 = GetThreadIndexFromVisibleRowIndex(num26);
							ThreadGraph threadGraph2 = ((threadIndexFromVisibleRowIndex3 >= 0) ? m_threadGraphs[threadIndexFromVisibleRowIndex3] : null);
							if (threadGraph2 == null)
							{
								continue;
							}
							int num27 = timingTop_pix + (num26 + m_rowOffset) * rowHeight_pix;
							int num28 = timingTop_pix + (num26 + 1 + m_rowOffset) * rowHeight_pix;
							// The row midline, where segment lines and part links are drawn.
							int num29 = (num27 + num28) / 2;
							bool flag4 = threadIndexFromVisibleRowIndex3 == m_ndxSelectedThread;
							for (int num30 = 0; num30 < threadGraph2.GetElementCount(); num30++)
							{
								ElementVisual element = threadGraph2.GetElement(num30);
								// The selected element lies in this segment when its index falls
								// within the segment's inclusive range.
								bool flag5 = flag4 && m_ndxSelectedElement >= 0 && element.IndexFirstElement <= m_ndxSelectedElement && m_ndxSelectedElement <= element.IndexLastElement;
								int num31 = -1;
								if (flag5)
								{
									// Position of the selected element inside _Crosses.
									num31 = m_ndxSelectedElement - element.IndexFirstElement;
								}
								if (num25 == 0)
								{
									GetGraphicsX(e.Graphics, element.X0, out var iX2);
									GetGraphicsX(e.Graphics, element.X1, out var iX3);
									e.Graphics.DrawLine(Pens.Black, iX2, num29, iX3, num29);
									foreach (double item in element._MPFirst)
									{
										double x = item;
										GetGraphicsX(e.Graphics, x, out var iX4);
										using (Pen pen = new Pen(Color.Red, 2f))
										{
											e.Graphics.DrawLine(pen, iX4, num27, iX4, num28);
										}
									}
								}
								int num32 = -1;
								bool flag6 = false;
								for (int num33 = 0; num33 < element._Crosses.Count; num33++)
								{
									double num34 = element._Crosses[num33];
									bool flag7 = num31 == num33;
									int num35 = element.IndexFirstElement + num33;
									// The part ID is looked up for each cross in both passes.
									int uniquePartID = m_timingTable.GetUniquePartID(threadIndexFromVisibleRowIndex3, num35);
									bool flag8 = uniquePartID != 0 && uniquePartID == m_idSelectedPart;
									int iX5;
									// Crosses clamped to an edge are not drawn. num32 still
									// records the clamped position, so a part link can run to the
									// edge.
									if (GetGraphicsX(e.Graphics, num34, out iX5))
									{
										Pen pen2 = (flag7 ? m_penSelectedCross : (flag8 ? m_penSelectedPart : Pens.Black));
										if (num25 == 0)
										{
											e.Graphics.DrawLine(pen2, iX5, num27 + 3, iX5, num28 - 3);
										}
										else
										{
											if (flag7 || flag8)
											{
												e.Graphics.DrawLine(pen2, iX5, num27 + 3, iX5, num28 - 3);
												if (flag7)
												{
													point = new Point(iX5, num27 + 3);
													point2 = new Point(iX5, num28 - 3);
												}
											}
											// Connects consecutive crosses that both belong to the
											// selected part, along the row midline.
											if (flag8 && flag6)
											{
												e.Graphics.DrawLine(m_penSelectedPart, num32, num29, iX5, num29);
											}
										}
									}
									num32 = iX5;
									flag6 = flag8;
								}
							}
						}
					}
					// The selected cross is drawn last so nothing covers it. Point.Empty here
					// means no selected cross was drawn.
					if (point != Point.Empty)
					{
						e.Graphics.DrawLine(m_penSelectedCross, point, point2);
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The offset slider rebuilds without folding the offset. Only scale and unit changes fold
		/// it through UpdateScale.
		/// </summary>
		private void Event_sliderTimeOffset_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateTimingGraphData();
				panelGraph.Refresh();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_sliderScale_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateScale();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_cmbTimeUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateScale();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private static void TraceLine(string fmt, params object[] args)
		{
			// Every trace line is passed with the tag TT2.
			DebugOut.TraceLine("TT2", fmt, args);
		}

		/// <summary>
		/// m_rowOffset ranges from −(threads that do not fit) − 2 up to 0. Nothing moves when all
		/// threads fit. Example: 20 threads with 8 visible rows gives a floor of −14.
		/// </summary>
		private void Up()
		{
			int rowOffset = m_rowOffset;
			Rectangle timingDisplayRectangle = GetTimingDisplayRectangle();
			// Whole rows that fit in the display. Example: 273 px / 30 gives 9 rows.
			int num = (int)Math.Floor((double)timingDisplayRectangle.Height / (double)m_verticalLayout.RowHeight_pix);
			int num2 = m_timingTable.TimedThreads.Length - num;
			if (num2 > 0)
			{
				m_rowOffset--;
				if (m_rowOffset < -num2 - 2)
				{
					m_rowOffset = -num2 - 2;
				}
			}
			if (rowOffset != m_rowOffset)
			{
				// Only a repaint is needed: the stored graph data does not depend on the row
				// offset, which Paint applies.
				Refresh();
			}
		}

		private void Down()
		{
			int rowOffset = m_rowOffset;
			Rectangle timingDisplayRectangle = GetTimingDisplayRectangle();
			int num = (int)Math.Floor((double)timingDisplayRectangle.Height / (double)m_verticalLayout.RowHeight_pix);
			int num2 = m_timingTable.TimedThreads.Length - num;
			if (num2 > 0)
			{
				m_rowOffset++;
				// 0 is the top position, and rows never shift down past it.
				if (m_rowOffset > 0)
				{
					m_rowOffset = 0;
				}
			}
			if (rowOffset != m_rowOffset)
			{
				Refresh();
			}
		}

		/// <summary>
		/// A selected thread takes precedence; the event index moves only when no thread is
		/// selected.
		/// </summary>
		private void SelectPrevious()
		{
			if (m_ndxSelectedThread >= 0)
			{
				// Stops at element 0.
				if (m_ndxSelectedElement > 0)
				{
					m_ndxSelectedElement--;
				}
			}
			else if (m_ndxSelectedEvent >= 0 && m_ndxSelectedEvent > 0)
			{
				m_ndxSelectedEvent--;
			}
			// Recomputed even when nothing moved.
			m_idSelectedPart = m_timingTable.GetUniquePartID(m_ndxSelectedThread, m_ndxSelectedElement);
			UpdatePartInfo();
			UpdateEncoderFrequency();
			UpdateElementNavigationButtons();
			UpdateInfoText();
			panelGraph.Refresh();
		}

		private void SelectNext()
		{
			// Unlike SelectPrevious, the thread index is bounds-checked here.
			if (m_ndxSelectedThread >= 0 && m_ndxSelectedThread < m_timingTable.TimedThreads.Length)
			{
				if (m_ndxSelectedElement >= 0 && m_ndxSelectedElement < m_timingTable.TimedThreads[m_ndxSelectedThread].ElementCount - 1)
				{
					m_ndxSelectedElement++;
				}
			}
			else if (m_ndxSelectedEvent >= 0 && m_ndxSelectedEvent < m_timingTable.EventList.ElementCount - 1)
			{
				m_ndxSelectedEvent++;
			}
			m_idSelectedPart = m_timingTable.GetUniquePartID(m_ndxSelectedThread, m_ndxSelectedElement);
			UpdatePartInfo();
			UpdateEncoderFrequency();
			UpdateElementNavigationButtons();
			UpdateInfoText();
			panelGraph.Refresh();
		}

		private void Event_btnPrevNext_Click(object sender, EventArgs e)
		{
			try
			{
				// Any sender other than btnPrev counts as Next.
				if (object.ReferenceEquals(sender, btnPrev))
				{
					SelectPrevious();
				}
				else
				{
					SelectNext();
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_btnUpDown_Click(object sender, EventArgs e)
		{
			try
			{
				if (object.ReferenceEquals(sender, btnUp))
				{
					Up();
				}
				else
				{
					Down();
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Standalone mode skips the chooser and goes straight to loading a file. Choice indexes
		/// follow the order of the button texts passed to the dialog.
		/// </summary>
		private void Event_btnData_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_isStandalone)
				{
					LoadSavedData();
					return;
				}
				using (PopupDialogLib.FormSelectionDialog formSelectionDialog = new PopupDialogLib.FormSelectionDialog("Get or Save Data", "", "Get Live Data", "Load Saved Data", "Save Live Data"))
				{
					// Cancel or any other result does nothing.
					switch (formSelectionDialog.ShowDialog(this))
					{
					case DialogResult.Yes:
					case DialogResult.OK:
						switch (formSelectionDialog._SelectedIndex)
						{
						case 0:
							GetLiveData();
							break;
						case 1:
							LoadSavedData();
							break;
						case 2:
							SaveLiveData();
							break;
						}
						break;
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_btnView_Click(object sender, EventArgs e)
		{
			try
			{
				using (FormFilterAndView formFilterAndView = new FormFilterAndView(m_timingTable))
				{
					DialogResult dialogResult = formFilterAndView.ShowDialog(this);
					if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
					{
						// Takes the dialog's array as it is. The next repaint reads it with no
						// graph rebuild.
						m_isThreadVisible = formFilterAndView.IsSelected;
						Refresh();
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_btnInfo_Click(object sender, EventArgs e)
		{
			try
			{
				FormInfo.Settings settings = new FormInfo.Settings();
				// These are this form's own list objects, which later rebuilds clear and refill.
				settings.AvailableRejectors = m_rejectorsFound;
				settings.AvailableSensors = m_sensorsFound;
				settings.Data = m_timingTable;
				FormInfo.Settings settings2 = settings;
				using (FormInfo formInfo = new FormInfo(settings2))
				{
					formInfo.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_btnCenter_Click(object sender, EventArgs e)
		{
			try
			{
				Rectangle timingDisplayRectangle = GetTimingDisplayRectangle();
				// Example: a display from 203 to 1230 centres the fixed point at 716.
				m_fixedPoint_pixel = (timingDisplayRectangle.Left + timingDisplayRectangle.Right) / 2;
				UpdateFixedPoint();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_btnFixedPoint_Click(object sender, EventArgs e)
		{
			try
			{
				bool flag = false;
				// The fixed time moves to the selected item while the fixed pixel stays, so the
				// item jumps to where the old fixed point was drawn.
				if (GetSelectedThreadElement(out var ttElement))
				{
					m_fixedPoint_ticks = ttElement.HighResTicks;
					flag = true;
				}
				else if (GetSelectedEventElement(out var etElement))
				{
					m_fixedPoint_ticks = etElement.HighResTicks;
					flag = true;
				}
				if (flag)
				{
					UpdateFixedPoint();
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_btnTest_Click(object sender, EventArgs e)
		{
			try
			{
				// Shows the already open test form again instead of creating a second one.
				if (m_formTests != null && !m_formTests.IsDisposed)
				{
					m_formTests.Show(this);
					return;
				}
				m_formTests = new FormTests();
				m_formTests.FormClosed += Event_FormTests_FormClosed;
				m_formTests.Show(this);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Unhooks and disposes the closed test form, so the next Test click creates a new one.
		/// </summary>
		private void Event_FormTests_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				Form form = (Form)sender;
				form.FormClosed -= Event_FormTests_FormClosed;
				form.Dispose();
				m_formTests = null;
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Virtual hook, called by the _DataSource setter and by the constructor.
		/// </summary>
		protected virtual void OnDataSourceChanged()
		{
			UpdateDataSourceLabel();
		}

		private void UpdateDataSourceLabel()
		{
			switch (_DataSource)
			{
			case DataSource.eNone:
				lblDataSource.Text = "No Data";
				break;
			case DataSource.eFile:
				// For files, the instance's name replaces the name set in LoadSavedData whenever
				// it is not null.
				if (_ExchangeInstance != null && _ExchangeInstance._FileName != null)
				{
					lblDataSource.Text = _ExchangeInstance._FileName;
				}
				else
				{
					lblDataSource.Text = "No Data";
				}
				break;
			case DataSource.eLiveRT:
				// The "T" format is the long time pattern, so no date is shown.
				lblDataSource.Text = "RT: " + m_timingTable.ReadOutTime_dt.ToString("T");
				break;
			default:
				lblDataSource.Text = "?";
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, wires their handlers and sets sizes. The slider ranges set here
		/// give a scale from 0.1 to 10 and an offset from -5 to 5, each multiplied by the chosen
		/// unit.
		/// </summary>
		private void InitializeComponent()
		{
			ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			lblTitle = new PopupDialogLib.PTransLabelV2();
			lblStatus = new PopupDialogLib.PTransLabelV2();
			panelGraph = new PopupDialogLib.DoubleBufferedPanel();
			sliderTimeOffset = new PopupDialogLib.HorizontalNumericSlider();
			lblCaptTimeScale = new PopupDialogLib.PTransLabelV2();
			sliderScale = new PopupDialogLib.HorizontalNumericSlider();
			cmbTimeUnits = new PopupDialogLib.PTransComboBox();
			lblInfo = new PopupDialogLib.PTransLabelV2();
			btnPrev = new PopupDialogLib.PTransTextButtonV2();
			btnNext = new PopupDialogLib.PTransTextButtonV2();
			lblDataSource = new PopupDialogLib.PTransLabelV2();
			lblMouseTime = new PopupDialogLib.PTransLabelV2();
			btnDown = new PopupDialogLib.PTransTextButtonV2();
			btnUp = new PopupDialogLib.PTransTextButtonV2();
			lblCaptOffset = new PopupDialogLib.PTransLabelV2();
			btnData = new PopupDialogLib.PTransTextButtonV2();
			btnView = new PopupDialogLib.PTransTextButtonV2();
			btnFixedPoint = new PopupDialogLib.PTransTextButtonV2();
			btnCenter = new PopupDialogLib.PTransTextButtonV2();
			btnTest = new PopupDialogLib.PTransTextButtonV2();
			btnInfo = new PopupDialogLib.PTransTextButtonV2();
			((System.ComponentModel.ISupportInitialize)lblTitle).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblStatus).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblCaptTimeScale).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblInfo).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnPrev).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnNext).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblDataSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblMouseTime).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnUp).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblCaptOffset).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnData).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnView).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnFixedPoint).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnCenter).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnTest).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnInfo).BeginInit();
			SuspendLayout();
			// 
			// ucControlButtons
			// 
			ucControlButtons._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			ucControlButtons._ButtonGap = 10;
			ucControlButtons._ButtonSize = 85;
			ucControlButtons._EnableButtons = (PopupDialogLib.ControlButtons)63;
			ucControlButtons._ShowButtons = (PopupDialogLib.ControlButtons)18;
			ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			ucControlButtons._UserPaint = false;
			ucControlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ucControlButtons.AutoSize = true;
			ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ucControlButtons.BackColor = Color.Transparent;
			ucControlButtons.Location = new Point(1051, 595);
			ucControlButtons.Margin = new Padding(50, 40, 12, 12);
			ucControlButtons.Name = "ucControlButtons";
			ucControlButtons.Size = new Size(194, 88);
			ucControlButtons.TabIndex = 3;
			ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
			// 
			// lblTitle
			// 
			lblTitle._AutoAdjustFontSize = false;
			lblTitle._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblTitle._LineSkip_em = 0.1f;
			lblTitle._MinFontSize_points = 8f;
			lblTitle._PinTextLayout = false;
			lblTitle._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblTitle._ShowText = (PopupDialogLib.ShowMode)3;
			lblTitle._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblTitle._UseEqualVerticalSpacing = false;
			lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblTitle.Font = new Font("Arial Unicode MS", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblTitle.ForeColor = Color.Black;
			lblTitle.Location = new Point(12, 12);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(1231, 40);
			lblTitle.TabIndex = 4;
			lblTitle.TabStop = false;
			lblTitle.Text = "lblTitle";
			lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			lblStatus._AutoAdjustFontSize = true;
			lblStatus._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblStatus._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblStatus._LineSkip_em = 0.1f;
			lblStatus._MinFontSize_points = 8f;
			lblStatus._PinTextLayout = false;
			lblStatus._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblStatus._ShowText = (PopupDialogLib.ShowMode)3;
			lblStatus._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblStatus._UseEqualVerticalSpacing = false;
			lblStatus.Anchor = AnchorStyles.Bottom;
			lblStatus.Font = new Font("Arial Unicode MS", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblStatus.ForeColor = Color.DarkRed;
			lblStatus.Location = new Point(191, 548);
			lblStatus.Name = "lblStatus";
			lblStatus.Size = new Size(428, 47);
			lblStatus.TabIndex = 6;
			lblStatus.TabStop = false;
			lblStatus.Text = "lblStatus";
			lblStatus.TextAlign = ContentAlignment.MiddleCenter;
			lblStatus.Visible = false;
			// 
			// panelGraph
			// 
			panelGraph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelGraph.Location = new Point(11, 219);
			panelGraph.Name = "panelGraph";
			panelGraph.Size = new Size(1232, 323);
			panelGraph.TabIndex = 11;
			panelGraph.MouseLeave += Event_panelGraph_MouseLeave;
			panelGraph.Paint += Event_panelGraph_Paint;
			panelGraph.MouseMove += Event_panelGraph_MouseMove;
			panelGraph.MouseClick += Event_panelGraph_MouseClick;
			panelGraph.MouseEnter += Event_panelGraph_MouseEnter;
			// 
			// sliderTimeOffset
			// 
			sliderTimeOffset._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			sliderTimeOffset._Selected = false;
			sliderTimeOffset._ShowBounds = (PopupDialogLib.ShowMode)0;
			sliderTimeOffset._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			sliderTimeOffset.ExternalIncrement = 0.001m;
			sliderTimeOffset.ExternalMax = 5m;
			sliderTimeOffset.ExternalMin = -5m;
			sliderTimeOffset.ExternalPrecision = 0.001m;
			sliderTimeOffset.ExternalValue = 0m;
			sliderTimeOffset.FixedPoint = 3;
			sliderTimeOffset.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			sliderTimeOffset.Increment = 1;
			sliderTimeOffset.Location = new Point(296, 140);
			sliderTimeOffset.Maximum = 5000;
			sliderTimeOffset.Minimum = -5000;
			sliderTimeOffset.Name = "sliderTimeOffset";
			sliderTimeOffset.Precision = 1;
			sliderTimeOffset.Size = new Size(692, 39);
			sliderTimeOffset.TabIndex = 22;
			sliderTimeOffset.Value = 0;
			sliderTimeOffset.ValueChanged += Event_sliderTimeOffset_ValueChanged;
			// 
			// lblCaptTimeScale
			// 
			lblCaptTimeScale._AutoAdjustFontSize = false;
			lblCaptTimeScale._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblCaptTimeScale._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblCaptTimeScale._LineSkip_em = 0.1f;
			lblCaptTimeScale._MinFontSize_points = 8f;
			lblCaptTimeScale._PinTextLayout = false;
			lblCaptTimeScale._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblCaptTimeScale._ShowText = (PopupDialogLib.ShowMode)3;
			lblCaptTimeScale._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblCaptTimeScale._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblCaptTimeScale._UseEqualVerticalSpacing = false;
			lblCaptTimeScale.Location = new Point(81, 99);
			lblCaptTimeScale.Name = "lblCaptTimeScale";
			lblCaptTimeScale.Size = new Size(206, 38);
			lblCaptTimeScale.TabIndex = 20;
			lblCaptTimeScale.TabStop = false;
			lblCaptTimeScale.Text = "lblCaptTimeScale";
			lblCaptTimeScale.TextAlign = ContentAlignment.MiddleRight;
			// 
			// sliderScale
			// 
			sliderScale._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			sliderScale._Selected = false;
			sliderScale._ShowBounds = (PopupDialogLib.ShowMode)0;
			sliderScale._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			sliderScale.ExternalIncrement = 0.1m;
			sliderScale.ExternalMax = 10m;
			sliderScale.ExternalMin = 0.1m;
			sliderScale.ExternalPrecision = 0.1m;
			sliderScale.ExternalValue = 0.4m;
			sliderScale.FixedPoint = 3;
			sliderScale.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			sliderScale.Increment = 100;
			sliderScale.Location = new Point(296, 100);
			sliderScale.Maximum = 10000;
			sliderScale.Minimum = 100;
			sliderScale.Name = "sliderScale";
			sliderScale.Precision = 100;
			sliderScale.Size = new Size(692, 38);
			sliderScale.TabIndex = 19;
			sliderScale.Value = 400;
			sliderScale.ValueChanged += Event_sliderScale_ValueChanged;
			// 
			// cmbTimeUnits
			// 
			cmbTimeUnits._AutoSizeMode = (PopupDialogLib.ComboBoxSizeMode)0;
			cmbTimeUnits._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			cmbTimeUnits._ShowText = (PopupDialogLib.ShowMode)1;
			cmbTimeUnits.Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmbTimeUnits.Location = new Point(994, 100);
			cmbTimeUnits.Name = "cmbTimeUnits";
			cmbTimeUnits.Padding = new Padding(0, 0, 42, 0);
			cmbTimeUnits.SelectedIndex = -1;
			cmbTimeUnits.SelectedItem = null;
			cmbTimeUnits.Size = new Size(131, 38);
			cmbTimeUnits.TabIndex = 24;
			cmbTimeUnits.Text = "cmbTimeUnits";
			cmbTimeUnits.SelectedIndexChanged += Event_cmbTimeUnits_SelectedIndexChanged;
			// 
			// lblInfo
			// 
			lblInfo._AutoAdjustFontSize = false;
			lblInfo._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblInfo._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblInfo._LineSkip_em = 0.1f;
			lblInfo._MinFontSize_points = 8f;
			lblInfo._PinTextLayout = false;
			lblInfo._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblInfo._ShowText = (PopupDialogLib.ShowMode)3;
			lblInfo._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblInfo._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblInfo._UseEqualVerticalSpacing = false;
			lblInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblInfo.AutoSize = true;
			lblInfo.Font = new Font("Arial Unicode MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblInfo.Location = new Point(28, 601);
			lblInfo.Name = "lblInfo";
			lblInfo.Size = new Size(43, 11);
			lblInfo.TabIndex = 25;
			lblInfo.TabStop = false;
			lblInfo.Text = "lblInfo";
			lblInfo.TextAlign = ContentAlignment.TopLeft;
			// 
			// btnPrev
			// 
			btnPrev._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnPrev._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnPrev._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnPrev._IsPressed = false;
			btnPrev._ShowButton = (PopupDialogLib.ShowMode)3;
			btnPrev._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnPrev._UnpressedText = "<";
			btnPrev._UserPaint = false;
			btnPrev.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnPrev.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnPrev.Location = new Point(12, 548);
			btnPrev.MaximumSize = new Size(0, 47);
			btnPrev.MinimumSize = new Size(0, 47);
			btnPrev.Name = "btnPrev";
			btnPrev.Padding = new Padding(14);
			btnPrev.Size = new Size(45, 47);
			btnPrev.TabIndex = 26;
			btnPrev.Click += Event_btnPrevNext_Click;
			// 
			// btnNext
			// 
			btnNext._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnNext._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnNext._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnNext._IsPressed = false;
			btnNext._ShowButton = (PopupDialogLib.ShowMode)3;
			btnNext._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnNext._UnpressedText = ">";
			btnNext._UserPaint = false;
			btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnNext.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnNext.Location = new Point(63, 548);
			btnNext.MaximumSize = new Size(0, 47);
			btnNext.MinimumSize = new Size(0, 47);
			btnNext.Name = "btnNext";
			btnNext.Padding = new Padding(14);
			btnNext.Size = new Size(45, 47);
			btnNext.TabIndex = 27;
			btnNext.Click += Event_btnPrevNext_Click;
			// 
			// lblDataSource
			// 
			lblDataSource._AutoAdjustFontSize = false;
			lblDataSource._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblDataSource._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblDataSource._LineSkip_em = 0.1f;
			lblDataSource._MinFontSize_points = 8f;
			lblDataSource._PinTextLayout = false;
			lblDataSource._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblDataSource._ShowText = (PopupDialogLib.ShowMode)3;
			lblDataSource._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblDataSource._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblDataSource._UseEqualVerticalSpacing = false;
			lblDataSource.AutoSize = true;
			lblDataSource.Location = new Point(11, 67);
			lblDataSource.Name = "lblDataSource";
			lblDataSource.Size = new Size(111, 11);
			lblDataSource.TabIndex = 30;
			lblDataSource.TabStop = false;
			lblDataSource.Text = "lblDataSource";
			lblDataSource.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblMouseTime
			// 
			lblMouseTime._AutoAdjustFontSize = false;
			lblMouseTime._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblMouseTime._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblMouseTime._LineSkip_em = 0.1f;
			lblMouseTime._MinFontSize_points = 8f;
			lblMouseTime._PinTextLayout = false;
			lblMouseTime._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblMouseTime._ShowText = (PopupDialogLib.ShowMode)3;
			lblMouseTime._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblMouseTime._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblMouseTime._UseEqualVerticalSpacing = false;
			lblMouseTime.AutoSize = true;
			lblMouseTime.Font = new Font("Arial Unicode MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblMouseTime.Location = new Point(12, 202);
			lblMouseTime.Name = "lblMouseTime";
			lblMouseTime.Size = new Size(101, 11);
			lblMouseTime.TabIndex = 31;
			lblMouseTime.TabStop = false;
			lblMouseTime.Text = "lblMouseTime";
			lblMouseTime.TextAlign = ContentAlignment.TopLeft;
			lblMouseTime.Visible = false;
			// 
			// btnDown
			// 
			btnDown._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnDown._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnDown._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnDown._IsPressed = false;
			btnDown._ShowButton = (PopupDialogLib.ShowMode)3;
			btnDown._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnDown._UnpressedText = "\\/";
			btnDown._UserPaint = false;
			btnDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnDown.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnDown.Location = new Point(1198, 543);
			btnDown.MaximumSize = new Size(0, 47);
			btnDown.MinimumSize = new Size(0, 47);
			btnDown.Name = "btnDown";
			btnDown.Padding = new Padding(3, 14, 3, 14);
			btnDown.Size = new Size(45, 47);
			btnDown.TabIndex = 33;
			btnDown.Click += Event_btnUpDown_Click;
			// 
			// btnUp
			// 
			btnUp._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnUp._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnUp._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnUp._IsPressed = false;
			btnUp._ShowButton = (PopupDialogLib.ShowMode)3;
			btnUp._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnUp._UnpressedText = "/\\";
			btnUp._UserPaint = false;
			btnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnUp.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnUp.Location = new Point(1198, 172);
			btnUp.MaximumSize = new Size(0, 47);
			btnUp.MinimumSize = new Size(0, 47);
			btnUp.Name = "btnUp";
			btnUp.Padding = new Padding(3, 14, 3, 14);
			btnUp.Size = new Size(45, 47);
			btnUp.TabIndex = 34;
			btnUp.Click += Event_btnUpDown_Click;
			// 
			// lblCaptOffset
			// 
			lblCaptOffset._AutoAdjustFontSize = false;
			lblCaptOffset._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			lblCaptOffset._FontSizeAtWhichToUseRegularStyle_points = 8f;
			lblCaptOffset._LineSkip_em = 0.1f;
			lblCaptOffset._MinFontSize_points = 8f;
			lblCaptOffset._PinTextLayout = false;
			lblCaptOffset._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
			lblCaptOffset._ShowText = (PopupDialogLib.ShowMode)3;
			lblCaptOffset._ShowTextOutline = (PopupDialogLib.ShowMode)0;
			lblCaptOffset._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblCaptOffset._UseEqualVerticalSpacing = false;
			lblCaptOffset.Location = new Point(84, 140);
			lblCaptOffset.Name = "lblCaptOffset";
			lblCaptOffset.Size = new Size(206, 38);
			lblCaptOffset.TabIndex = 35;
			lblCaptOffset.TabStop = false;
			lblCaptOffset.Text = "lblCaptOffset";
			lblCaptOffset.TextAlign = ContentAlignment.MiddleRight;
			// 
			// btnData
			// 
			btnData._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnData._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnData._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnData._IsPressed = false;
			btnData._ShowButton = (PopupDialogLib.ShowMode)3;
			btnData._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnData._UnpressedText = "btnData";
			btnData._UserPaint = false;
			btnData.Anchor = AnchorStyles.Bottom;
			btnData.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnData.Location = new Point(835, 565);
			btnData.MaximumSize = new Size(0, 47);
			btnData.MinimumSize = new Size(0, 47);
			btnData.Name = "btnData";
			btnData.Padding = new Padding(14);
			btnData.Size = new Size(189, 47);
			btnData.TabIndex = 36;
			btnData.Click += Event_btnData_Click;
			// 
			// btnView
			// 
			btnView._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnView._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnView._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnView._IsPressed = false;
			btnView._ShowButton = (PopupDialogLib.ShowMode)3;
			btnView._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnView._UnpressedText = "btnView";
			btnView._UserPaint = false;
			btnView.Anchor = AnchorStyles.Bottom;
			btnView.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnView.Location = new Point(835, 630);
			btnView.MaximumSize = new Size(0, 47);
			btnView.MinimumSize = new Size(0, 47);
			btnView.Name = "btnView";
			btnView.Padding = new Padding(14);
			btnView.Size = new Size(189, 47);
			btnView.TabIndex = 37;
			btnView.Click += Event_btnView_Click;
			// 
			// btnFixedPoint
			// 
			btnFixedPoint._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnFixedPoint._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnFixedPoint._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnFixedPoint._IsPressed = false;
			btnFixedPoint._ShowButton = (PopupDialogLib.ShowMode)3;
			btnFixedPoint._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnFixedPoint._UnpressedText = "O";
			btnFixedPoint._UserPaint = false;
			btnFixedPoint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnFixedPoint.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnFixedPoint.Location = new Point(126, 548);
			btnFixedPoint.MaximumSize = new Size(0, 47);
			btnFixedPoint.MinimumSize = new Size(0, 47);
			btnFixedPoint.Name = "btnFixedPoint";
			btnFixedPoint.Padding = new Padding(14);
			btnFixedPoint.Size = new Size(45, 47);
			btnFixedPoint.TabIndex = 38;
			btnFixedPoint.Click += Event_btnFixedPoint_Click;
			// 
			// btnCenter
			// 
			btnCenter._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnCenter._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnCenter._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnCenter._IsPressed = false;
			btnCenter._ShowButton = (PopupDialogLib.ShowMode)3;
			btnCenter._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnCenter._UnpressedText = "|";
			btnCenter._UserPaint = false;
			btnCenter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnCenter.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnCenter.Location = new Point(1147, 172);
			btnCenter.MaximumSize = new Size(0, 47);
			btnCenter.MinimumSize = new Size(0, 47);
			btnCenter.Name = "btnCenter";
			btnCenter.Padding = new Padding(3, 14, 3, 14);
			btnCenter.Size = new Size(45, 47);
			btnCenter.TabIndex = 39;
			btnCenter.Click += Event_btnCenter_Click;
			// 
			// btnTest
			// 
			btnTest._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnTest._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnTest._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnTest._IsPressed = false;
			btnTest._ShowButton = (PopupDialogLib.ShowMode)3;
			btnTest._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnTest._UnpressedText = "btnTest";
			btnTest._UserPaint = false;
			btnTest.Anchor = AnchorStyles.Bottom;
			btnTest.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnTest.Location = new Point(625, 630);
			btnTest.MaximumSize = new Size(0, 47);
			btnTest.MinimumSize = new Size(0, 47);
			btnTest.Name = "btnTest";
			btnTest.Padding = new Padding(14);
			btnTest.Size = new Size(189, 47);
			btnTest.TabIndex = 40;
			btnTest.Click += Event_btnTest_Click;
			// 
			// btnInfo
			// 
			btnInfo._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
			btnInfo._Behavior = (PopupDialogLib.ButtonBehavior)1;
			btnInfo._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
			btnInfo._IsPressed = false;
			btnInfo._ShowButton = (PopupDialogLib.ShowMode)3;
			btnInfo._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnInfo._UnpressedText = "btnInfo";
			btnInfo._UserPaint = false;
			btnInfo.Anchor = AnchorStyles.Bottom;
			btnInfo.Font = new Font("Arial Unicode MS", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnInfo.Location = new Point(625, 565);
			btnInfo.MaximumSize = new Size(0, 47);
			btnInfo.MinimumSize = new Size(0, 47);
			btnInfo.Name = "btnInfo";
			btnInfo.Padding = new Padding(14);
			btnInfo.Size = new Size(189, 47);
			btnInfo.TabIndex = 41;
			btnInfo.Click += Event_btnInfo_Click;
			// 
			// FormRTThreadTimingV2
			// 
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(1255, 693);
			Controls.Add(btnInfo);
			Controls.Add(btnTest);
			Controls.Add(btnCenter);
			Controls.Add(btnFixedPoint);
			Controls.Add(btnView);
			Controls.Add(btnData);
			Controls.Add(lblCaptOffset);
			Controls.Add(btnUp);
			Controls.Add(btnDown);
			Controls.Add(lblMouseTime);
			Controls.Add(lblDataSource);
			Controls.Add(btnNext);
			Controls.Add(btnPrev);
			Controls.Add(lblInfo);
			Controls.Add(cmbTimeUnits);
			Controls.Add(sliderTimeOffset);
			Controls.Add(lblCaptTimeScale);
			Controls.Add(sliderScale);
			Controls.Add(panelGraph);
			Controls.Add(lblStatus);
			Controls.Add(lblTitle);
			Controls.Add(ucControlButtons);
			Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			Name = "FormRTThreadTimingV2";
			Text = "FormRTThreadTimingV2";
			((System.ComponentModel.ISupportInitialize)lblTitle).EndInit();
			((System.ComponentModel.ISupportInitialize)lblStatus).EndInit();
			((System.ComponentModel.ISupportInitialize)lblCaptTimeScale).EndInit();
			((System.ComponentModel.ISupportInitialize)lblInfo).EndInit();
			((System.ComponentModel.ISupportInitialize)btnPrev).EndInit();
			((System.ComponentModel.ISupportInitialize)btnNext).EndInit();
			((System.ComponentModel.ISupportInitialize)lblDataSource).EndInit();
			((System.ComponentModel.ISupportInitialize)lblMouseTime).EndInit();
			((System.ComponentModel.ISupportInitialize)btnDown).EndInit();
			((System.ComponentModel.ISupportInitialize)btnUp).EndInit();
			((System.ComponentModel.ISupportInitialize)lblCaptOffset).EndInit();
			((System.ComponentModel.ISupportInitialize)btnData).EndInit();
			((System.ComponentModel.ISupportInitialize)btnView).EndInit();
			((System.ComponentModel.ISupportInitialize)btnFixedPoint).EndInit();
			((System.ComponentModel.ISupportInitialize)btnCenter).EndInit();
			((System.ComponentModel.ISupportInitialize)btnTest).EndInit();
			((System.ComponentModel.ISupportInitialize)btnInfo).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
