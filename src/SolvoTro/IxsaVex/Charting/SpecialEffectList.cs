using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Xml;
using SolvoTro;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>Represents a collection of SpecialEffects objects.</summary>
	[CLSCompliant(true)]
	[DefaultPropertyAttribute("Type")]
	[BrowsableAttribute(true)]
	[Description("Click to see Special Effects list.")]
	public class SpecialEffectList : ArrayList
	{
		internal Background						background = null;	// internal in order
		internal Border							border = null;		// to be easily exposed to the CollectionEditor

		/// <summary>SpecialEffectList default constructor.</summary>
		public SpecialEffectList()
			: base()
		{
		} //SpecialEffectList()

		/// <summary>Set the internal Background* member within the collection.</summary>
		internal void SetBackgroundBackPointer(Background background1)
		{
			background = background1;
		} //SetBackgroundBackPointer()

		/// <summary>Set the internal Border* member within the collection.</summary>
		internal void SetBorderBackPointer(Border border1)
		{
			border = border1;
		}

		/// <summary>Add a SpecialEffect into the end of the list.</summary>
		public override int Add(object value)
		{
			// Only one owner is hooked up at a time. If both back pointers or neither are set, the
			// item is added with no handler attached. Any value that isn't a SpecialEffectBase
			// throws here, before anything is added.
			if (background != null && border == null)
				((SpecialEffectBase)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(background.SpecialEffectPropertyChangedHandler);
			else if (border != null && background == null)
			{
				((SpecialEffectBase)value).SetBorder(border);
				((SpecialEffectBase)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(border.SpecialEffectPropertyChangedHandler);
			}

			return base.Add(value);
		} //Add()
		
		/// <summary>Remove the first occurance of an element within the range of all the
		/// elements in the collection.</summary>
		public override void Remove(object value)
		{
			// A null value is ignored and nothing is removed.
			if (value == null)
				return;

			// This mirrors Add, so the owner stops getting change events from an item once it
			// leaves the list.
			if (background != null && border == null)
				((SpecialEffectBase)value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(background.SpecialEffectPropertyChangedHandler);
			else if (border != null && background == null)
				((SpecialEffectBase)value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(border.SpecialEffectPropertyChangedHandler);

			base.Remove(value);
		} //Remove()

		//////////////////////////////////////////////////////////
		// Load/Save
		//////////////////////////////////////////////////////////

		/// <summary>Various property read/write methods.</summary>
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			XmlElement root = doc.CreateElement(nodeName);

			// An exception ends the loop. Items appended before it stay in the result.
			try
			{
				//save the new ones which implement the PropertyObject class
				for (int i=0; i<this.Count; i++)
				{
					SpecialEffectBase item = (SpecialEffectBase)this[i];

					XmlNode node = item.WriteProperties(doc, flags, "specialEffect");
					// The full type name is stored so ReadProperties can rebuild the same class.
					// That only works for types in this assembly.
					XmlHelper.WriteElementString(doc, node, "effectType", item.GetType().ToString());

					if (node != null)
						root.AppendChild(node);
				}
			}
			catch (Exception)
			{
			}

			// An empty list gives null instead of an empty element, so callers append the result
			// only when it is non-null.
			if (!root.HasChildNodes)
				root = null;

			return root;
		} //WriteProperties()

		/// <summary>Internal method used to load the list.</summary>
		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			// Loading appends to the list without clearing it. An exception stops the load and
			// keeps the items read before it.
			try
			{
				XmlNodeList children = node.SelectNodes("specialEffect");

				if (children.Count == 0)
					return;

				for (int i=0; i<children.Count; i++)
				{
					SpecialEffectBase item = null;

					string itemType;
					itemType = XmlHelper.ReadElementString(children[i], "effectType");

					Assembly myAssembly = Assembly.GetExecutingAssembly(); 
					// Passing true makes an unknown type name throw, which ends the load.
					Type type = myAssembly.GetType(itemType, true);
					item = (SpecialEffectBase)Activator.CreateInstance(type);

					if (item != null)
					{
						item.ReadProperties(children[i], flags);
						// Add also hooks the new item to the owning background or border.
						this.Add(item);
					}
				}
			}
			catch (Exception)
			{
			}
		} //ReadProperties()
	} //Class SpecialEffectList
} //Namespace SolvoTro.IxsaVex.Charting
