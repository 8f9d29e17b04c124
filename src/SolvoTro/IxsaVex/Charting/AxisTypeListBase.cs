using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Xml;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// A list of extra axes of one kind (X, X prime, Y, Y prime) on the grid. Each kind keeps the
	/// series' mappings to its axes in step and spreads its axes over the margin. The list is
	/// written to a template as one "axis" element per axis, with the axis class in a "type"
	/// attribute, and read back into the axes it holds, adding axes of that class as needed.
	/// Written from its subclasses and callers (Grid, AxisTypeListHelper).
	/// </summary>
	public abstract class AxisTypeListBase : ArrayList
	{
		internal Grid grid;

		public AxisTypeListBase()
		{
		}

		public AxisTypeListBase(ICollection c) : base(c)
		{
		}

		/// <summary>Removes every series' mapping to an axis of this list.</summary>
		public abstract void ClearAllMapping();

		/// <summary>Removes the series' mappings to axes that are no longer in the list.</summary>
		public abstract void UpdateMapping();

		/// <summary>Spreads the axes evenly over the margin of their side.</summary>
		public abstract void ArrangeEvenly();

		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			XmlElement element = doc.CreateElement(nodeName);
			try
			{
				foreach (AxisBase axis in this)
				{
					XmlElement node = axis.WriteProperties(doc, flags, "axis");
					if (node == null)
						node = doc.CreateElement("axis");
					node.SetAttribute("type", axis.GetType().FullName);
					element.AppendChild(node);
				}
			}
			catch (Exception)
			{
			}
			if (!element.HasChildNodes)
				element = null;
			return element;
		}

		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			if (node == null)
				return;
			try
			{
				XmlNodeList nodeList = node.SelectNodes("axis");
				for (int i = 0; i < nodeList.Count; i++)
				{
					if (i >= Count)
					{
						XmlAttribute typeName = nodeList[i].Attributes["type"];
						Type axisType = typeName == null ? null : GetType().Assembly.GetType(typeName.Value);
						if (axisType == null || !typeof(AxisBase).IsAssignableFrom(axisType))
							break;
						Add(Activator.CreateInstance(axisType));
					}
					((AxisBase)this[i]).ReadProperties(nodeList[i], flags);
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// The collection editor of an axis list; a subclass makes the new axis from the chart's
	/// main axis of its kind, so the chart is taken from the edited list's grid. types names the
	/// lists that a subclass accepts.
	/// </summary>
	public class AxisTypeListEditorBase : CollectionEditor
	{
		protected Type[] types;
		protected Chart chart;

		public AxisTypeListEditorBase(Type type) : base(type)
		{
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			AxisTypeListBase list = value as AxisTypeListBase;
			if (list != null && list.grid != null)
				chart = list.grid.chart;
			return base.EditValue(context, provider, value);
		}
	}
}
