using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Misc.GUI;
using VisualHint.SmartPropertyGrid;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;
#if !PRO_EDITION					  
using System.Security.Permissions;
#endif

namespace RangeTrackbar
{
	public class PropertyTrackBarRangeFeel : PropertyFeel
	{
				/// <summary>
				/// The feel name, if you use FeelName attribute with this name on a property,
				/// the in place control used will be a PropInPlaceRangeTrackBar (without textbox)
				/// </summary>
				public const string FeelNameNoTextBox="FeelTrackBarRange";

				/// <summary>
				/// The feel name, if you use FeelName attribute with this name on a property,
				/// the in place control used will be a PropInPlaceRangeTrackBar with textbox)
				/// </summary>
				public const string FeelNameTextBox="FeelTrackBarRangeEdit";

				bool _editable;


				public PropertyTrackBarRangeFeel(PropertyGrid grid,
												 bool editable) : base(grid)
				{
					this._editable = editable;
				}

				// return true if the property should not show its in place control on select
				public override bool DontShowInPlaceCtrl(PropertyEnumerator propEnum)
				{
					return (propEnum.Property.Value.IsReadOnly(propEnum)) && !_editable;
				}

				// return the inplace control if the property need some in place gui
				// else return null
				public override Control ShowControl(Rectangle valueRect, PropertyEnumerator propEnum)
				{
					if (propEnum.Property.Value.ReadOnly)
					{
						PropInPlaceTextbox propEdit;
						if (mInPlaceCtrl==null || !(mInPlaceCtrl is PropInPlaceTextbox))
						{
							propEdit = new PropInPlaceTextbox(false);
							propEdit.Visible=false;
							propEdit.Parent=mParentWnd;
							mInPlaceCtrl=propEdit;
						}
						else
						{
							propEdit = (PropInPlaceTextbox)mInPlaceCtrl;
						}
						NotifyInPlaceControlCreated(propEnum);

						// then assign enumerator
						propEdit.OwnerPropertyEnumerator = propEnum;
						propEdit.Font = propEnum.Property.Value.Font;

						MoveControl(valueRect, propEnum);
						return base.ShowControl(valueRect, propEnum);
					}


					// create the in place control if doesn't exist
					PropInPlaceRangeTrackBar propOwn;

					if (!(mInPlaceCtrl is PropInPlaceRangeTrackBar))
					{
						propOwn = new PropInPlaceRangeTrackBar(_editable);
						propOwn.Visible=false;
						propOwn.Parent=mParentWnd;
						mInPlaceCtrl=propOwn;
					}
					else
					{
						propOwn = (PropInPlaceRangeTrackBar)mInPlaceCtrl;
					}
					NotifyInPlaceControlCreated(propEnum);
		
	

					// then assign enumerator
					propOwn.OwnerPropertyEnumerator = propEnum;
					propOwn.Font = propEnum.Property.Value.Font;

						MoveControl(valueRect, propEnum);


					return base.ShowControl(valueRect, propEnum);
				}

				// call to move the position of the inplace control on grid resize
				public override void MoveControl(Rectangle valueRect,PropertyEnumerator propEnum)
				{
					if (mInPlaceCtrl==null)
						return;

					if (mInPlaceCtrl is PropInPlaceTextbox)
					{
						Graphics g = mParentWnd.CreateGraphics();
						Rectangle rect = propEnum.Property.Value.GetStringValueRect(g, valueRect, Point.Empty);
						rect.X -= (propEnum.Property.Value.EditboxLeftMargin==-1?propEnum.Property.ParentGrid.GlobalTextMargin:propEnum.Property.Value.EditboxLeftMargin);
						rect.Width = valueRect.Right - rect.Left;
						Rectangle rectMiddle = rect;
						rectMiddle.Inflate(0, -1);

						// the textbox position must be centered depending of its size
						// based on height
						Win32Calls.TEXTMETRIC tm = new Win32Calls.TEXTMETRIC();
						Win32Calls.GetTextMetrics(g, mInPlaceCtrl.Font, ref tm);

						g.Dispose();
						int heightDiff = rectMiddle.Height - tm.tmHeight;
						rectMiddle.Y += heightDiff/2;
						rectMiddle.Height -= heightDiff/1;

						if (mInPlaceCtrl.Bounds != rectMiddle)
							mInPlaceCtrl.Bounds = rectMiddle;
					}
					else
						base.MoveControl(valueRect, propEnum);
				}



		// end class
		}
// end namespace 
}
