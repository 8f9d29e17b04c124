/*
 * Abstract base for button-style parameters: each subclass overrides _Button, and the shown
 * subclasses back it with _InternalButton, which GetParamterObject also returns as the parameter's
 * value. saveState returns SavedState.Empty and restoreState does nothing, so this class keeps no
 * button state through them. GetDisplayedButtonCaption prefers the button's own caption text and
 * otherwise falls back to the localized message in a CommandButtonAppearanceAttribute on the
 * subclass's _Button.
 */
using PSerialization.Attributes;
using PSerialization;
using Misc.Attributes;
using System.Windows.Forms;
using Selmerix;
using InspectionManagerLib;
/** MISC*/
/**MISC*/
using static RemoteClassLib.InspectionUpdateCommands;
/**PSERIALIZATION*/
using Misc.Serialization;
/**SharedMemoryClient*/
/**PARCOMPANIONS*/
using Misc.StateManagement;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
namespace ParameterLibrary
{
	public abstract class PARAtom_Button<TCompanion>:PARAtom2<TCompanion>, IPARAtom_Button where TCompanion:ParameterCompanionBase, Misc.Copying.ICopyable<TCompanion>, new()
	{
		public abstract ButtonProperty _Button
		{
			get;
			set;
		}
	/// <summary>
	/// Created with each instance, so a button object already exists when derived constructors set
	/// its behavior.
	/// </summary>
	protected ButtonProperty _InternalButton=new ButtonProperty();
        #region IParameter
		override protected object GetParamterObject()
		{
			return _InternalButton;
		}
			#region ISavedState

		protected PARAtom_Button()
		{
		}
		protected PARAtom_Button(PARAtom_Button<TCompanion> src)
			:base(src)
		{
			
		}

        public override Misc.StateManagement.SavedState saveState(Misc.StateManagement.SavedState.Mode mode)
        {
        return SavedState.Empty;
        }

        public override void restoreState(Misc.StateManagement.SavedState state)
        {
        }
		#endregion

		#region ISerializable

		protected override void HandleSerializationState_stage2(SerializationHandler.State state)
		{
		}
		#endregion
		#endregion
public string GetDisplayedButtonCaption()
{
if(_Button!=null)
{
if(_Button._CaptionText!=null)
{
return _Button._CaptionText;
}
// Looked up on the runtime type, so the attribute read is the one on the subclass's _Button
// override.
var member=this.GetType().GetProperty("_Button");
var attribs=member.GetCustomAttributes(typeof(CommandButtonAppearanceAttribute),true);
var attrib=attribs!=null && attribs.Length>0?(CommandButtonAppearanceAttribute)attribs[0]:null;
if(attrib!=null)
return attrib._MsgInfo.GetDisplayString();
}

// Reached when _Button is null, or when it has no caption text and no appearance attribute is
// found.
return null;
}
	}
}
