/*
 * Lets the Windows Forms designer's collection editor edit a SpecialEffectList. The editor offers
 * four lighting effect types and builds a new instance of whichever one is chosen. When the dialog
 * commits, it empties the list and refills it through the list's own Remove and Add, so each
 * effect is unhooked from and then rehooked to its owning Background or Border. It then notifies
 * that owner and the designer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>Collection editor for SpecialEffectList.</summary>
	public class SpecialEffectListEditor : CollectionEditor
	{
		/// <summary>
		/// Built once in the constructor and handed back unchanged by CreateNewItemTypes, so these
		/// four types are the choices the Add button offers.
		/// </summary>
		private Type[] types;
		private Background background = null;
		private Border border = null;

		/// <summary>SpecialEffectListEditor constructor.</summary>
		public SpecialEffectListEditor(Type type) : base(type) 
		{
			types = new Type[]{typeof(CircularLighting), 
								  typeof(RectangularDiagonalLighting),
								  typeof(LightSpot),
								  typeof(RectangularLighting)};
		}

		protected override Type[] CreateNewItemTypes()
		{ 
			return types;
		}
		/// <summary>
		/// Reports CircularLighting as the single item type wherever the editor needs one type
		/// rather than the full list.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			return typeof(CircularLighting);
		}
		/// <summary>
		/// Maps each offered type to its parameterless constructor. Any other type falls through
		/// every branch and yields null.
		/// </summary>
		protected override object CreateInstance(Type itemType)
		{
			SpecialEffectBase se = null;

			if (itemType == typeof(CircularLighting))
				se = new CircularLighting();
			else if (itemType == typeof(RectangularDiagonalLighting))
				se = new RectangularDiagonalLighting();
			else if (itemType == typeof(LightSpot))
				se = new LightSpot();
			else if (itemType == typeof(RectangularLighting))
				se = new RectangularLighting();

			return se;
		}                           

		/// <summary>Set to false in order to prevent user deleting new SpecialEffect
		/// from the Collection Editor.</summary>
		protected override bool CanRemoveInstance(object value)
		{
			// Returning true lets the editor's Remove button delete any item.
			return true;
		} // CanRemoveInstance
        
		/// <summary>Set to false in order to prevent multiple selection on the list.</summary>
		protected override bool CanSelectMultipleInstances()
		{
			return false;
		} //CanSelectMultipleInstances()
        
		protected override object SetItems(object editValue, object[] value)
		{
			SpecialEffectList sel = editValue as SpecialEffectList;

			if (sel != null)
			{
				// The list is emptied through Remove, which takes the owner's change handler off
				// each item, and refilled through Add, so every item gets the handler once.
				while (sel.Count > 0)
					sel.Remove(sel[sel.Count - 1]);

				// Only objects whose exact runtime type is one of the four is re-added. Subclasses
				// and any other objects are dropped from the list.
				for (int i=0;i<value.Length;i++)
				{
					if (typeof(CircularLighting) == value[i].GetType())
					{
						CircularLighting cl = value[i] as CircularLighting;
						sel.Add( cl );
					}
					else if (typeof(RectangularDiagonalLighting) == value[i].GetType())
					{
						RectangularDiagonalLighting rdl = value[i] as RectangularDiagonalLighting;
						sel.Add( rdl );
					}
					else if (typeof(LightSpot) == value[i].GetType())
					{
						LightSpot ls = value[i] as LightSpot;
						sel.Add( ls );
					}
					else if (typeof(RectangularLighting) == value[i].GetType())
					{
						RectangularLighting rl = value[i] as RectangularLighting;
						sel.Add( rl );
					}
				}

				// After refilling, the owner is told once with fresh args. Only a list whose owner
				// is a Background alone, or a Border alone, gets this call; with both or neither
				// set, no owner is called.
				PropertyEventArgs args = new PropertyEventArgs();

				if (sel.background != null && sel.border == null)
					sel.background.SpecialEffectPropertyChangedHandler(null,args);
				else if (sel.border != null && sel.background == null)
					sel.border.SpecialEffectPropertyChangedHandler(null,args);

				//Notify designer
				Context.OnComponentChanged();
			}

			return editValue;
		}

		/// <summary>
		/// The returned array is a copy of the list's references, so adding or removing items in
		/// the dialog changes the list only when SetItems runs.
		/// </summary>
		protected override object[] GetItems(object editValue)
		{
			SpecialEffectList sel = editValue as SpecialEffectList;

			if (sel.background != null && sel.border == null)
				background = sel.background;
			else if (sel.border != null && sel.background == null)
				border = sel.border;

			ArrayList al = (ArrayList)editValue;
			return al.ToArray();
		}
	} //class SpecialEffectListEditor
} //namespace SolvoTro.IxsaVex.Charting
