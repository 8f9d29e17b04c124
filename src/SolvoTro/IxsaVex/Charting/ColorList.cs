using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Xml;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// ColorList is used to store a list of colors that will be used to plot new data series. 
	/// </summary>
	[CLSCompliant(true)]
	public class ColorList : System.Collections.ArrayList
	{
		internal SeriesDefaults seriesDefaults = null;

		/// <summary>
		/// Constructor for ColorList.
		/// </summary>
		public ColorList()
		{
		}

		/// <summary>
		/// Constructor for ColorList.
		/// </summary>
		/// <param name="c">ICollection of items from which to initialize list.</param>
		public ColorList(System.Collections.ICollection c) : base(c) {
		}

		/// <summary>
		/// With no seriesDefaults attached the call throws and is swallowed, so a standalone list
		/// raises no notification.
		/// </summary>
		internal void FireSeriesDefaultChangedEvent() {
			try {
				seriesDefaults.FireSeriesDefaultChangedEvent (SeriesDefaultItem.Color);
			} catch (Exception) {
			}
		}

		/// <summary>
		/// This routine returns a color from the list - Colors will be recycled if there are more series data objects than colors in the list.
		/// If the list is empty or the color cannot be read, a default color is returned.
		/// </summary>
		///<param name="index">desired index.</param>
		/// <returns> Returns a <c>Color</c> struct.</returns>
		public Color GetColor(int index)
		{
			Color c = Color.Red;

			// An empty list defers entirely to DefaultColors with the caller's index unchanged.
			if (Count == 0) {
				return DefaultColors.GetColor(index);
			}

			try
			{
				// Negative indexes clamp to the first colour; indexes past the end wrap, e.g.
				// Count 5 and index 7 give entry 2.
				if (index < 0) {
					index = 0;
				} else if (index >= Count) {
					index = index % Count;
				}
				c = (Color)this[index];

			}
			catch 
			{
				// Reached when an entry is not a Color; DefaultColors gets the already clamped or
				// wrapped index, not the original.
				return DefaultColors.GetColor(index);
			}
			
			return c;
		}//GetColor

		/// <summary>
		/// This writes the ColorList object to a given XmlDocument.
		/// </summary>
		/// <param name="doc">XmlDocument to write to.</param>
		/// <param name="flags">The TemplateFlags to use.</param>
		/// <param name="nodeName">The name of this element in the xml.</param>
		/// <returns>Returns an XmlElement.</returns>
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName) {
			XmlElement outerElem;
			outerElem = doc.CreateElement(nodeName);
			try {
				// A colour that fails to write is skipped, so the element may hold fewer children
				// than Count.
				for (int i=0;i < this.Count; i++) {
					try {
						XmlHelper.WriteElementColor(doc, outerElem, "color", this.GetColor(i));
					} catch {
					}
				}
			} catch (System.Exception) {
								
			}
			return(outerElem);
		}  //WriteProperties
		
		/// <summary>
		/// Reads the ColorList object from a given XmlNode.
		/// </summary>
		/// <param name="node">XmlNode to read from.</param>
		/// <param name="flags">The TemplateFlags to use.</param>
		public void ReadProperties(XmlNode node, TemplateFlags flags) {
			try {
				XmlNodeList nodelist;
				nodelist = node.SelectNodes("color");
				// A node with no color children leaves the current list untouched instead of
				// clearing it.
				if (nodelist.Count == 0) {
					return; //no colors
				}
				// Any exception is swallowed, so a failure part way leaves only the colours read
				// so far.
				RemoveRange (0, this.Count);

				foreach (XmlNode childNode in nodelist) {
					Add (XmlHelper.ReadElementColor(childNode));
				}
			} catch (System.Exception) {
			}

		}//ReadProperties
	
	}//ColorList

	/// <summary>
	/// Collection editor for a ColorList.
	/// </summary>
	public class ColorListEditor : CollectionEditor
	{
		/// <summary>
		/// Since there's no default constructor, we must create a custom one.
		/// </summary>
		public ColorListEditor(Type pType) : base(pType)
		{
		}

		/// <summary>
		/// Override this to return the item type of the editor's collection.
		/// </summary>
		/// <returns>The collection item type.</returns>
		protected override Type CreateCollectionItemType()
		{
			// we're dealing with a list of Color structs.
			return typeof(Color);
		}

		/// <summary>
		/// Overridden to create the collection items that will be added to the
		/// instance's list. We can't use the base constructor implementation here
		/// since the Color() struct has no default constructor.
		/// </summary>
		/// <param name="itemType"></param>
		/// <returns></returns>
		protected override object CreateInstance(Type itemType)
		{
			if (itemType == typeof(Color))
			{
				// new Color() is Color.Empty, the value a newly added row starts with.
				return new Color();
			}
		
			// if it's none of the above we don't know how to handle it.
			return null;
		}

		/// <summary>
		/// Overridden to provide return value indicating whether
		/// removing a collection item from the internal list is allowed.
		/// </summary>
		/// <param name="value">The item being checked for removability</param>
		/// <returns>A bool indicating the ability to remove the item.</returns>
		protected override bool CanRemoveInstance(object value)
		{
			return true;
		}

		/// <summary>
		/// Overridden to provide a return value indicating whether
		/// multiple selections are allowed in the collection editor
		/// dialog box.
		/// </summary>
		/// <returns>Boolean indicating if multiple selections are allowed - always false.</returns>
		protected override bool CanSelectMultipleInstances()
		{
			return false;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			
			// The series-default event fires after every edit session, whether or not items
			// changed; value must be a ColorList.
			object returnValue = base.EditValue (context, provider, value);
			((ColorList)value).FireSeriesDefaultChangedEvent ();
			return returnValue;
		}

		
		/// <summary>
		/// Called when the collection editor has completed. The purpose of this
		/// method is to set the actual target collection to the requested state.
		/// </summary>
		/// <param name="editValue">The original target object.</param>
		/// <param name="value">The new collection values</param>
		/// <returns></returns>
		protected override object SetItems(object editValue, object[] value)
		{
			// cast the editValue parameter to our ColorList object.
			ColorList list = (ColorList)editValue;

			// First, I want to get rid of all the existing items.
			list.RemoveRange(0, list.Count);

			// then just add all of the resultant items from the editor
			// into our list.
			for (int i = 0; i < value.Length; i++)
			{
				// since this collection only contains Color values, we can safely cast.
				Color c = (Color)value[i];
				
				// Items are cleared and re-added, so the editor's row order becomes the palette
				// order.
				list.Add(c);
			}

			// tell the designer a change has been made. This allows
			// undo/redo and change tracking to function.
			Context.OnComponentChanged();

			// return the original value.
			return editValue;
		}

		/// <summary>
		/// Returns an array containing the items for this collection. This is
		/// called when the CollectionEditor is loaded, and the return value is
		/// used to set the initial collection values loaded into the UI editor.
		/// </summary>
		/// <param name="editValue">The original target value.</param>
		/// <returns>An array of items for the collection editor to use.</returns>
		protected override object[] GetItems(object editValue)
		{
			ArrayList colorList = (ArrayList)editValue;
			// The editor works on a copy; the list itself changes only through SetItems.
			return colorList.ToArray();
		}
	}
}
