using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Diagnostics;


using System.ComponentModel;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// SeriesDrawingCollection is a collection of SeriesDrawing objects. Though
	/// derived from ArrayList, the class is strongly typed and easy to extend
	/// as needed.
	/// </summary>
	[CLSCompliant(true)]
	public class SeriesDrawingCollection : ArrayList
	{
		#region Series Drawing Collection constructors and initializer.
		/// <summary>
		/// Default constructor, that simply initializes the SeriesDrawingCollection object.
		/// </summary>
		public SeriesDrawingCollection()
			: base()
		{

		}

		/// <summary>
		/// Another constructor that initializes the SeriesDrawingCollection object
		/// with a set of SeriesDrawing objects.
		/// </summary>
		/// <param name="c">Collection of SeriesDrawing objects.</param>
		public SeriesDrawingCollection(ICollection c)
			: base(c)
		{
		}

		/// <summary>
		/// A parent chart pointer to allow the series drawing objects to be aware of the chart object.
		/// </summary>
		internal Chart chart = null;

		/// <summary>
		/// Backwards pointer to the parent chart object so we
		/// can subscribe to property changed events.
		/// </summary>
		/// <param name="chart"></param>
		internal void SetChartBackPointer(Chart chart)
		{
			this.chart = chart;
		}

		#endregion

		#region Methods to get individual series drawing objects and do appropriate property setup.
		/// <summary>
		/// This method returns a SeriesDrawing object from the collection, given an index number.
		/// </summary>
		/// <param name="index">Index location of this SeriesDrawing object.</param>
		/// <returns></returns>
		public SeriesDrawing GetSeriesDrawing(int index)
		{
			SeriesDrawing seriesDrawing;

			// An index outside 0..Count-1 returns null instead of throwing, so callers must check
			// the result for null.
			if ((index >= 0) && (index < this.Count))
			{
				seriesDrawing = (SeriesDrawing)this[index];
				return seriesDrawing;
			}

			return null;
		}

		/// <summary>
		/// Gets the count of number of reconciled series drawings in this collection.
		/// </summary>
		/// <returns>Count of reconciled series drawing objects.</returns>
		internal int GetReconciledSeriesCount()
		{
			int count = 0;

			foreach (SeriesDrawing sd in this)
				if (sd.IsReconciled)
					count++;

			return count;
		}

		/// <summary>
		/// The item is tied to the chart only when a back pointer is already set. Drawings added
		/// before SetChartBackPointer get no chart type helper and no property change subscription.
		/// The value is cast to SeriesDrawing only after base.Add has stored it.
		/// </summary>
		public override int Add(object value)
		{
			int retVal = base.Add(value);

			if (chart != null)
			{
				if (chart.chartTypeHelper != null)
					((SeriesDrawing)value).SetChartTypeHelper(chart.chartTypeHelper);

				((SeriesDrawing)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(chart.PropertyChangedHandler);
			}
			return retVal;
		}
		#endregion

		#region Series Drawing Fetchers routines.
		/// <summary>
		/// A seriesdata collection fetcher routine, which fetches all the reconciled SeriesData
		/// objects from the seriesdrawing collection.
		/// </summary>
		/// <returns>A new series collection object which contains all the reconciled
		/// series data objects.</returns>
		internal SeriesDataCollection FetchAllReconciledSeries()
		{
			SeriesDataCollection retVal = new SeriesDataCollection();

			try
			{
				// Any exception during enumeration is only logged, and the series collected up to
				// that point are still returned.
				IEnumerator myEnumerator = this.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					SeriesDrawing sd = (SeriesDrawing)myEnumerator.Current;
					if (sd.IsReconciled == true)
						retVal.Add(sd.GetSeries());
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Gets all the reconciled series drawing objects.
		/// </summary>
		/// <returns></returns>
		internal SeriesDrawingCollection FetchAllReconciledSeriesDrawingObjects()
		{
			SeriesDrawingCollection retVal = new SeriesDrawingCollection();

			// The drawing objects themselves are added, not copies. Adding them to the new
			// collection with no back pointer does not subscribe them again.
			for (int i = 0; i < this.Count; i++)
			{
				SeriesDrawing sd = (SeriesDrawing)this[i];
				if (sd.IsReconciled == true)
					retVal.Add(sd);
			}

			return retVal;
		}

		/// <summary>
		/// The seriesdrawing fetcher routine, which fetches reconciled SeriesDrawing
		/// objects whose "MapToXPrime" property matches the requested axis.
		/// </summary>
		/// <returns>A new series collection object which contains the matching reconciled
		/// series data objects.</returns>
		public SeriesDataCollection FetchReconciledSeriesForXAxis(bool xPrime)
		{
			SeriesDataCollection retVal = new SeriesDataCollection();

			try
			{
				IEnumerator myEnumerator = this.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					SeriesDrawing sd = (SeriesDrawing)myEnumerator.Current;
					// A reconciled drawing goes to exactly one of the two axis lists, depending on
					// whether MapToXPrime matches the requested flag.
					if (sd.IsReconciled == true)
					{
						if (xPrime == true)
						{
							if (sd.MapToXPrime == true)
								retVal.Add(sd.GetSeries());
						}
						else
						{
							if (sd.MapToXPrime == false)
								retVal.Add(sd.GetSeries());
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}

			return retVal;
		}
		#endregion

		#region Methods for attaining defaults for color, symbols.
		/// <summary>
		/// Sets default color for a particular SeriesDrawing object.
		/// </summary>
		/// <param name="seriesDrawing"></param>
		public void SetDefaultColor(SeriesDrawing seriesDrawing)
		{
			// The colour index is the current Count, which is the slot the next added drawing will
			// take. With three drawings present, colour 3 is used.
			Color themeColor = DefaultColors.GetColor(Count);
			seriesDrawing.MarkerFill.Color = themeColor;      // set new color.
			seriesDrawing.MarkerLine.Color = themeColor;      // set new color.
		}

		/// <summary>
		/// Sets a default symbol (and pattern) for a seriesDrawing object.
		/// </summary>
		/// <param name="seriesDrawing"></param>
		public void SetDefaultSymbol(SeriesDrawing seriesDrawing)
		{
			// Each call switches the symbol between pattern and shape. The index is Count - 1,
			// which assumes the drawing is already in the collection. With two drawings, index 1
			// is used; on an empty collection, -1 is passed.
			if (seriesDrawing.Symbol.Type == SymbolType.Pattern)
			{
				seriesDrawing.Symbol.Type = SymbolType.Shape;       // Reset any pattern settings.
				seriesDrawing.Symbol.Shape = DefaultSymbols.GetNextShape(Count - 1);
				seriesDrawing.Symbol.Background.BackgroundType = BackgroundType.Simple;
				// The shape background follows the marker fill, so SetDefaultColor should run
				// first for the colours to match.
				seriesDrawing.Symbol.Background.Color = seriesDrawing.MarkerFill.Color;
			}
			else
			{
				seriesDrawing.Symbol.Type = SymbolType.Pattern;
				seriesDrawing.Symbol.PatternColor = seriesDrawing.MarkerFill.Color;
				seriesDrawing.Symbol.Pattern = DefaultSymbols.GetNextPattern(Count - 1);
			}
		}
		#endregion

		#region Implementation of serialization of chart components using XmlNode interface.
		public void SerializeToTemplate(XmlTextWriter writer, TemplateFlags flags, string elementName)
		{
			try
			{
				writer.WriteStartElement(elementName);

				// The count is written before the children because the reader uses it to decide
				// how many drawing elements to read.
				writer.WriteElementString("count", this.Count.ToString());
				int i = 0;
				foreach (SeriesDrawing sd in this)
				{
					string seriesDrawingName = "seriesDrawing";
					sd.SerializeToTemplate(writer, flags, seriesDrawingName);
					i++;
				}
				writer.WriteEndElement();
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
		}

		public void SerializeFromTemplate(XmlTextReader reader, TemplateFlags flags, string elementName)
		{
			try
			{
				reader.ReadStartElement(elementName);

				// A missing or non-numeric count throws inside the try. The exception is only
				// logged, and drawings already read stay in the collection.
				int count = Convert.ToInt32(reader.ReadElementString("count"));

				for (int i = 0; i < count; i++)
				{
					string seriesDrawingName = "seriesDrawing";

					SeriesDrawing seriesDrawing = new SeriesDrawing();
					seriesDrawing.SerializeFromTemplate(reader, flags, seriesDrawingName);

					// Add runs before IsReconciled is set, so the chart wiring is done on every
					// loaded drawing.
					Add(seriesDrawing);
					seriesDrawing.IsReconciled = true;
				}

				reader.ReadEndElement();
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
		}
		#endregion

		#region New (2.0) XML serialization methods.
		/// <summary>
		/// Returns null when series drawings are ignored or when no drawing produced a node.
		/// Callers must not append the result unchecked.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			if (flags.IgnoreSeriesDrawingProperties == true)
				return null;

			XmlElement node = doc.CreateElement(nodeName);

			try
			{
				for (int i = 0; i < this.Count; i++)
				{
					if (i < this.Count)
					{
						SeriesDrawing seriesDrawing = GetSeriesDrawing(i);
						XmlNode sdNode = seriesDrawing.WriteProperties(doc, flags, "seriesDrawing");
						if (sdNode != null)
							node.AppendChild(sdNode);
					}
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}

			if (node.HasChildNodes == false)
				node = null;

			return node;
		}

		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			if (flags.IgnoreSeriesDrawingProperties == true)
				return;

			try
			{
				// Nodes are matched to existing drawings by position only. Extra nodes beyond
				// Count are ignored, and no new drawings are created.
				XmlNodeList nodes = node.SelectNodes("seriesDrawing");
				if (nodes.Count > 0)
				{

					for (int i = 0; i < nodes.Count; i++)
					{
						if (i < this.Count)
						{
							SeriesDrawing seriesDrawing = GetSeriesDrawing(i);
							seriesDrawing.ReadProperties(nodes[i], flags);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
		}
		#endregion
	}

	/// <summary>
	/// The IxsaVex series drawing collection dialog ui type editor, which is used to
	/// populate the individual series drawing objects to specify their properties.
	/// </summary>
	public class SeriesDrawingListEditor : System.ComponentModel.Design.ArrayEditor
	{
		/// <summary>
		/// Holds the single item type the dialog may create, SeriesDrawing.
		/// </summary>
		private Type[] types;

		/// <summary>
		/// Collection Item type, which specifies the SD collection type.
		/// </summary>
		protected new Type CollectionItemType
		{
			get { return typeof(SeriesDrawing); }
			// The setters ignore assignment. These members hide the base ones with new, so the
			// base editor calls CreateCollectionItemType and CreateNewItemTypes instead.
			set { return; }
		}

		/// <summary>
		/// New Item types for the collection.
		/// </summary>
		protected new Type[] NewItemTypes
		{
			get { return types; }
			set { return; }
		}

		/// <summary>
		/// Default implementation of SeriesDrawingListEditor dialog.
		/// </summary>
		/// <param name="type"></param>
		public SeriesDrawingListEditor(System.Type type)
			: base(type)
		{
			types = new Type[] { typeof(SeriesDrawing) };
		}

		/// <summary>
		/// Gets the edit style for the component.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal editing is offered only when a component instance is being edited; otherwise
			// the base style applies.
			if (context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;

			return base.GetEditStyle(context);
		}

		/// <summary>
		/// Creates a Collection item type object.
		/// </summary>
		/// <returns></returns>
		protected override Type CreateCollectionItemType()
		{
			return typeof(SeriesDrawing);
		}

		/// <summary>
		/// Indicates if multiple items can be selected.
		/// </summary>
		/// <returns></returns>
		protected override bool CanSelectMultipleInstances()
		{
			return false;
		}

		/// <summary>
		/// Creates an instance of the collection item type.
		/// </summary>
		/// <param name="itemType"></param>
		/// <returns></returns>
		protected override object CreateInstance(Type itemType)
		{
			// The chart comes from GetItems. If no chart is known, the new drawing only gets
			// IsReconciled and no defaults.
			SeriesDrawing newSd = new SeriesDrawing();

			try
			{
				if (chart != null)
				{
					if (chart.chartTypeHelper != null)
					{
						newSd.SetChartTypeHelper(chart.chartTypeHelper);
						chart.chartTypeHelper.ReconcileSeriesDrawingProperties(newSd);
					}

					// colorCount picks the default colour and symbol slot for the new drawing. It
					// is seeded from the existing count in GetItems and reset to the committed
					// length in SetItems.
					chart.SeriesDefaults.SetDefaultSeriesDrawingProperties(newSd, colorCount, chart.ChartType);
					colorCount++;
				}

				newSd.IsReconciled = true;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
			return newSd;
		}

		/// <summary>
		/// Creates new item types for the collection.
		/// </summary>
		/// <returns></returns>
		protected override Type[] CreateNewItemTypes()
		{
			return types;
		}

		/// <summary>
		/// Indicates if this element can be removed from the collection.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override bool CanRemoveInstance(object value)
		{
			return true;
		}

		/// <summary>
		/// Gets the refenence to the chart object.
		/// </summary>
		private Chart chart = null;
		/// <summary>
		/// A special count variable to keep track of the various colors as they are added.
		/// </summary>
		private int colorCount = 0;

		/// <summary>
		/// Sets the items for the collection.
		/// </summary>
		/// <param name="editValue"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override object SetItems(object editValue, object[] value)
		{
			try
			{
				SeriesDrawingCollection collection = (SeriesDrawingCollection)editValue;
				// The collection is emptied and refilled through Add, so every item, kept or new,
				// goes through the chart wiring in Add.
				collection.RemoveRange(0, collection.Count);
				for (int i = 0; i < value.Length; i++)
				{
					SeriesDrawing newSd = (SeriesDrawing)value[i];
					collection.Add(newSd);
				}
				// The recalculation runs once, after all items are back in the collection. A
				// collection with no back pointer throws here, and the exception is only logged.
				collection.chart.ReconcileDataAndRecalc();

				// Trigger the IsDirty flag.
				Context.OnComponentChanged();

				// New items created in the next editing session start their defaults after the
				// committed ones.
				colorCount = value.Length;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
			return editValue;
		}

		/// <summary>
		/// Gets the items for the collection.
		/// </summary>
		/// <param name="editValue"></param>
		/// <returns></returns>
		protected override object[] GetItems(object editValue)
		{
			// GetItems runs before the dialog creates any instance, so chart and colorCount are
			// taken here from the edited collection.
			chart = ((SeriesDrawingCollection)editValue).chart;
			colorCount = ((ArrayList)editValue).Count;

			return ((ArrayList)editValue).ToArray();
		}

	}
}
