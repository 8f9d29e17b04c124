/*
 * An in-place text box for a grid property that edits the PropertyValue fetched with the key given
 * at construction. Assigning OwnerPropertyEnumerator stores a clone and loads that value's display
 * string. Font must be set after it, because the margin is read from the owner. CommitChanges
 * converts the typed text, writes it back and raises grid notifications. It keeps the last
 * validation result between calls so that a later success or revert can be reported.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;

namespace RangeTrackbar
{
		// no combobox
		public class PropInPlaceSecondaryTextBox: TextBox, IInPlaceControl
		{
			public PropInPlaceSecondaryTextBox(string valueKey)
			{
				_valueKey = valueKey;
			}

			protected override CreateParams CreateParams
			{
				[ System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode ) ]
				get
				{
					CreateParams cp=base.CreateParams;
					// for some reason, this avoids flicker !!
					const int WS_EX_CLIENTEDGE = 0x00000200;
					// Clearing the client-edge extended style removes the sunken border, so the
					// box draws flat inside the grid cell.
					cp.ExStyle &= ~WS_EX_CLIENTEDGE;
					return cp;
				}
			}

			public override Font Font
			{
				get
				{
					return base.Font;
				}
				set
				{
					// This reads _ownerPropertyEnum, so OwnerPropertyEnumerator must already be
					// assigned; the margin is the value's EditboxLeftMargin, or the grid's
					// GlobalTextMargin when that is -1.
					base.Font = value;

					// margin on left
					int margin = (_ownerPropertyEnum.Property.Value.EditboxLeftMargin!=-1?_ownerPropertyEnum.Property.Value.EditboxLeftMargin:_ownerPropertyEnum.Property.ParentGrid.GlobalTextMargin);
					bool rtl = (this.RightToLeft == RightToLeft.Yes);
					// EM_SETMARGINS with wParam 3 sets both the left and right margins from the
					// words of lParam; in right-to-left mode the MakeLong arguments are swapped so
					// the margin moves to the other side, e.g. margin 4 gives MakeLong(4, 0) or
					// MakeLong(0, 4).
					Win32Calls.SendMessage(this.Handle, Win32Calls.EM_SETMARGINS, (IntPtr) 3, (IntPtr) (rtl?Win32Calls.MakeLong(0, margin):Win32Calls.MakeLong(margin, 0)));
				}
			}

			PropertyEnumerator _ownerPropertyEnum;
			public PropertyEnumerator OwnerPropertyEnumerator
			{
				get
				{
					return _ownerPropertyEnum;
				}

				set
				{
					_ownerPropertyEnum=(PropertyEnumerator) value.Clone();

					// During a grid RefreshProperties pass only the enumerator is stored; the text
					// and reading direction are left untouched.
					if (_ownerPropertyEnum.Property.ParentGrid.IsInsideRefreshProperties)
						return;

					this.RightToLeft= _ownerPropertyEnum.Property.ParentGrid.RightToLeft;

					// A hidden box is starting a fresh edit, so any earlier error state is dropped
					// to PreviousValueRestored.
					if (!this.Visible)
						_currentValueValidationResult=PropertyValue.ValueValidationResult.VVR_PreviousValueRestored;
					PropertyValue pv=_ownerPropertyEnum.Property.GetValue(_valueKey);
					if (Text != pv.DisplayString)
						Text = pv.DisplayString;
				}
			}




			// Implementation of IInPlaceControl
			public void OnF4 () { }
			public virtual void RepositionChildren () { }

			public Control GetDropDownContainer ()
			{
				return null;
			}

			public TextBox TextBox
			{
				get { return this; }
			}

			public bool RealtimeChange
			{ get { return true; } set { } }


			public virtual bool GoToNextPropertyOnTab (bool forward) { return true; }
			public virtual bool ScrollValueOnDoubleClick (bool forward, ScrollValueOnDoubleClickSource source) { return false; }

			// return true if the key is processed,
			// and shouldn't be processed again by the parent
			public bool OnParentKeyDown (KeyEventArgs e)
			{
				return false;
			}




			/// <summary>
			/// A ReadOnly box returns PreviousValueRestored without sending Begin or
			/// EndCommitChanges; every later path, including the early return after a conversion
			/// error, ends with EndCommitChanges from the finally block.
			/// </summary>
			public virtual PropertyValue.ValueValidationResult CommitChanges (bool final)
			{
				PropertyValue.ValueValidationResult vvr=PropertyValue.ValueValidationResult.VVR_PreviousValueRestored;
				if (ReadOnly)
					return vvr;

				object newValue = null;
				try
				{
					PropertyValue pv = _ownerPropertyEnum.Property.GetValue(_valueKey);
					// send BeginCommitChanges
					_ownerPropertyEnum.Property.ParentGrid.NotifyBeginCommitChanges(new CommitChangesEventArgs(_ownerPropertyEnum, Text, true));

					PropertyTypeDescriptorContext context = pv.GetTypeDescriptorContext(_ownerPropertyEnum);
					// When the converter accepts strings, text equal to the display string (Text
					// "5" against DisplayString "5") counts as unmodified and skips conversion;
					// otherwise conversion is attempted and change is judged by comparing values.
					bool canSetAsString = pv.TypeConverter.CanConvertFrom(context, typeof(string));
					bool isModified=false;

					if (canSetAsString)
					{
						isModified=!pv.DisplayString.Equals(Text);
					}

					object currentValue=null;
					bool hasMultipleValues=pv.HasMultipleValues;
					if (!canSetAsString || isModified)
					{
						if (!hasMultipleValues)
							currentValue=pv.GetValue();

						try
						{
							// With multiple values there is no single current value, and empty
							// text leaves newValue null instead of being converted.
							if (hasMultipleValues==false || Text.Length>0)
								newValue = pv.ConvertDisplayedStringToValue(Text);
						}
						catch(Exception ex)
						{
							// A conversion failure is reported as VVR_InvalidString; in
							// RevertToPrevious mode the text is reset and a second notification
							// reports PreviousValueRestored, which becomes the return value.
							_currentInvalidPropertyEnum = _ownerPropertyEnum;
							_currentValueValidationResult=PropertyValue.ValueValidationResult.VVR_InvalidString;
							_ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, Text, PropertyValue.ValueValidationResult.VVR_InvalidString, ex));

							if (_ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RevertToPrevious)
							{
								Text = pv.DisplayString;
								_currentValueValidationResult=PropertyValue.ValueValidationResult.VVR_PreviousValueRestored;
								_ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, pv.GetValue(), _currentValueValidationResult));
							}

							return _currentValueValidationResult;
						}
					}

					// the value has changed ?
					if( (hasMultipleValues && isModified!=false)
						|| (newValue!=null && (currentValue==null || !newValue.Equals(currentValue))) // current value is null can occur when property editor is DropDownList ...
						|| (newValue==null && currentValue!=null) )
					{
						// Reached when edited multi-value text, a converted value differing from
						// the current one, or a value that became null is found; e.g. current 5
						// and new 7 commit here, while current 5 and new 5 go to the else branch.
						_ownerPropertyEnum.Property.ParentGrid.BeginUpdate();
						pv.PreviousValue = pv.GetValue();
						PropertyEnumerator invalidEnum;
						vvr=pv.SetValueFromInPlaceCtrl(newValue, out invalidEnum, null);
						if (PropertyValue.IsErrorCode(vvr))
						{
							_currentInvalidPropertyEnum = invalidEnum;
							// check if the error is because of ValidationAttribute
							if (vvr==PropertyValue.ValueValidationResult.VVR_ValidationAttribute)
							{
								OwnerPropertyEnumerator.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, newValue, PropertyValue.ValueValidationResult.VVR_ValidationAttribute));
							}
							else
							{
								OwnerPropertyEnumerator.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, newValue, vvr, _ownerPropertyEnum.Property.Value.LastExceptionByClient));
							}
						}

						// The text is refreshed from the stored value on success, and on failure
						// only when the grid reverts; otherwise the invalid text stays for the
						// user to correct.
						if (_ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RevertToPrevious 
							|| vvr==PropertyValue.ValueValidationResult.VVR_Valid)
						{
							Text = pv.DisplayString;
						}

						if (_ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RevertToPrevious 
							&& PropertyValue.IsErrorCode(vvr))
						{
							vvr=PropertyValue.ValueValidationResult.VVR_PreviousValueRestored;
							_ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, pv.GetValue(), vvr));

						}

						// If the previous commit had failed, success is first reported as a
						// validation event, then PropertyChanged is raised.
						if (vvr==PropertyValue.ValueValidationResult.VVR_Valid)
						{
							if (PropertyValue.IsErrorCode(_currentValueValidationResult))
							{
								_ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, pv.GetValue(), vvr));
							}
							_ownerPropertyEnum.Property.ParentGrid.NotifyPropertyChanged(new PropertyChangedEventArgs(_ownerPropertyEnum));
						}

						_currentValueValidationResult=vvr;
						_ownerPropertyEnum.Property.ParentGrid.EndUpdate();
					}
					else
					{
						// Nothing changed: the text is reset to the display string, and a pending
						// error state is cleared with a PreviousValueRestored notification.
						Text = pv.DisplayString;
						if (PropertyValue.IsErrorCode(_currentValueValidationResult))
						{
							_currentValueValidationResult=PropertyValue.ValueValidationResult.VVR_PreviousValueRestored;
							_ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(new ValueValidationEventArgs(OwnerPropertyEnumerator, _currentInvalidPropertyEnum, pv.GetValue(), _currentValueValidationResult));
						}
					}
				}
				finally
				{
					// here, we are sure that BeginCommitChanges has been sent, so whatever the conditions,
					//  we send EndCommitChanges
					_ownerPropertyEnum.Property.ParentGrid.NotifyEndCommitChanges(new CommitChangesEventArgs(_ownerPropertyEnum, newValue, false));
				}

				return vvr;
			}

			string _valueKey;
			/// <summary>
			/// Enumerator of the property that failed validation; SetValueFromInPlaceCtrl can
			/// report it through invalidEnum, so it may differ from the owner.
			/// </summary>
			PropertyEnumerator _currentInvalidPropertyEnum;
			/// <summary>
			/// Result of the last commit, kept between calls; it starts as PreviousValueRestored so
			/// no error is pending before the first edit.
			/// </summary>
			PropertyValue.ValueValidationResult _currentValueValidationResult=PropertyValue.ValueValidationResult.VVR_PreviousValueRestored;

		}

}
