using System;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using static VisualHint.SmartPropertyGrid.PropertyValue;
using Misc.Exceptions;

namespace SmartPropertyGridExtendedLib
{
	/// <summary>
	/// Allows a PropertyButtonImpl button to be shown in-place as clickable button. 
	/// Based on IInPlaceControl interface.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class PropInPlaceCommandButton<T> : Control, VisualHint.SmartPropertyGrid.IInPlaceControl, IHasClickButtonInfo where T : VisualHint.SmartPropertyGrid.PropertyGrid
	{
		#region enums
		/// <summary>
		/// Pressed or not state.
		/// </summary>
		[Flags]
		private enum State
		{
			/// <summary>
			/// Bits combine, e.g. Hover | Pushed = 3 for a pressed button under the mouse.
			/// </summary>
			None = 0,
			Hover = 1,
			Pushed = 2,
		};
		#endregion

		#region variables
		private State m_state;
		
		private readonly T m_pg;

		/// <summary>
		/// Set while the mouse-down handler is running.
		/// </summary>
		private bool m_insideOnMouseDown;

		/// <summary>
		/// Bounds of the button as it was last painted.
		/// </summary>
		private System.Drawing.Rectangle m_lastPaintedButtonBounds;

		private Interfaces.IDisplayedAsButton m_displayedProperty;

		private PropertyEnumerator m_ownerEnumerator;
		#endregion

		#region constructors
		/// <summary>
		/// Creates the button for the given grid and displayed property.
		/// </summary>
		/// <param name="pg">The owning property grid.</param>
		/// <param name="editable">Unused.</param>
		/// <param name="displayedProperty">The property value shown as a button.</param>
		public PropInPlaceCommandButton(T pg, bool editable, Interfaces.IDisplayedAsButton displayedProperty)
		{
			m_pg = pg;
			m_displayedProperty = displayedProperty;

			// _Behavior reads m_displayedProperty, so it must be assigned first.
			var nextState = State.None;

			switch (this._Behavior)
			{
				case Interfaces.ButtonBehavior.CommandButton:
					nextState = State.None;
					break;

				case Interfaces.ButtonBehavior.ToggleOnPress:
				case Interfaces.ButtonBehavior.KeepPressedState:
					// A toggle or keep-pressed button starts pushed if the property already
					// reports pressed; a command button always starts released.
					if ((displayedProperty != null)
						&& (displayedProperty._IsPressed))
						nextState = State.Pushed;
					break;

				default:
					// Any new ButtonBehavior value throws here until handled.
					throw new Misc.Exceptions.IllegalDefaultCase(_Behavior);
			}
			m_state = nextState;
		}
		#endregion

		#region properties
		public bool _WasClickedInButtonArea { get; private set; }

		/// <summary>
		/// The property value shown as a button.
		/// </summary>
		public Interfaces.IDisplayedAsButton _DisplayedProperty
		{
			get { return m_displayedProperty; }
		}

		/// <summary>
		/// Behavior of the button; a command button if no property is displayed.
		/// </summary>
		private Interfaces.ButtonBehavior _Behavior
		{
			get
			{
				if (_DisplayedProperty == null)
					return Interfaces.ButtonBehavior.CommandButton;
				return _DisplayedProperty._Behavior;
			}
		}
		
		private State _State
		{
			get { return m_state; }
			set
			{
				m_state = value;

				// Each assignment pushes the pressed bit back to the property so the button state
				// survives the control being recreated.
				if (_DisplayedProperty != null)
				{
					_DisplayedProperty._IsPressed = 
						((m_state & State.Pushed) == State.Pushed);
				}
			}
		}

		/// <summary>
		/// Must be called after the _DisplayedProperty member is set.
		/// </summary>
		private Drawing.CommandButtonDrawState _DrawState
		{
			get
			{
				bool bPushed = ((_State & State.Pushed) == State.Pushed);
				bool bFocused = this.Focused;

				var rv = Drawing.CommandButtonDrawState.Empty;

				if (bPushed)
					rv |= Drawing.CommandButtonDrawState.Pushed;

				if (bFocused)
					rv |= Drawing.CommandButtonDrawState.Focused;

				return rv;
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Sets the state to the given value.
		/// </summary>
		/// <param name="state"> The new state.</param>
		/// <returns> true if the state was modified. </returns>
		private bool setState(State state)
		{
			// Hover changes count too, so a move from None to Hover asks for a repaint.
			bool bChanged = !(state == m_state);
			// Perform assignment even if no bits are actually 
			// modified to notify dependent objects, in-case they
			// were not already aware of current state
			// (who'd have thought?!?!?!).
			this._State = state;
			return bChanged;
		}

		/// <summary>
		/// Clear the given bit from the current state.
		/// </summary>
		/// <param name="state"> Bit to clear from the current state.</param>
		/// <returns> true if the state changed.</returns>
		private bool clearState(State state)
		{
			// Example: m_state = Hover | Pushed, clearing Pushed leaves Hover.
			State afterBitwiseAnd = m_state & ~state;
			bool bChanged = !(state == afterBitwiseAnd);
			this._State = afterBitwiseAnd;
			return bChanged;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Focus gained by mouse-down must not raise a click here, or the click would fire
			// twice.
			if (!m_insideOnMouseDown) // necessary otherwise OnClick or OnMouseClick won't be fired
				this.InvokeOnClick(this, e);
		}


		/// <summary>
		/// Toggles the bit in the current state.
		/// </summary>
		private bool TogglePushState()
		{
			this._State &= State.Pushed;
			{
				State current = this._State & State.Pushed;
				if (current == State.Pushed)
					return this.clearState(State.Pushed);
				this._State &= State.Pushed;
				return (this._State == State.None) && this.setState(State.Pushed);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Presses outside the painted button leave the state alone but still reach base
			// handling.
			if (!m_lastPaintedButtonBounds.Contains(e.Location))
			{
				m_insideOnMouseDown = true;
				base.OnMouseDown(e);
				m_insideOnMouseDown = false;
				return;
			}

			// Set before Focus is called so OnGotFocus can tell a mouse-driven focus from keyboard
			// focus.
			m_insideOnMouseDown = true;

			bool bInvalidate = false;
			switch (_Behavior)
			{
				case Interfaces.ButtonBehavior.CommandButton:
					bInvalidate = this.setState(State.Pushed);
					break;

				case Interfaces.ButtonBehavior.KeepPressedState:
					bInvalidate = this.setState(State.Pushed);
					break;

				case Interfaces.ButtonBehavior.ToggleOnPress:
					bInvalidate = this.TogglePushState();
					break;

				default:
					throw new Misc.Exceptions.IllegalDefaultCase(_Behavior);
			}

			// Taking focus lets _DrawState show the focused look on the next paint.
			if (!this.Focused) 
				this.Focus();

			base.OnMouseDown(e);

			if (bInvalidate)
				this.Invalidate(false);

			m_insideOnMouseDown = false;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			bool bInvalidate = false;

			// simulate button release
			if (_Behavior == Interfaces.ButtonBehavior.CommandButton)
				bInvalidate = this.clearState(State.Pushed);

			base.OnMouseUp(e);

			if (bInvalidate)
				this.Invalidate(false);
		}

		protected override void OnMouseHover(EventArgs e)
		{
			bool bInvalidate = this.setState(this._State | State.Hover);

			base.OnMouseHover(e);

			if (bInvalidate)
				this.Invalidate(false);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			State toClear = State.Hover;
			if (this._Behavior == Interfaces.ButtonBehavior.CommandButton)
				toClear |= State.Pushed;

			bool bInvalidate = this.clearState(toClear);

			base.OnMouseLeave(e);

			if (bInvalidate)
				this.Invalidate(false);
		}

		/// <summary>
		/// Turns off hover and pushed state.
		/// </summary>
		/// <param name="e"> Mouse event data.</param>
		protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
		{
			State toClear = State.Hover;
			if (_Behavior == Interfaces.ButtonBehavior.CommandButton)
				toClear |= State.Pushed;
			bool bInvalidate = this.clearState(toClear);

			// Recorded before base.OnMouseClick so handlers raised by it read the result of this
			// click.
			this._WasClickedInButtonArea = m_lastPaintedButtonBounds.Contains(e.Location);

			if (bInvalidate)
				this.Invalidate(false);

			base.OnMouseClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Caption priority is the property's _CaptionText, then the appearance attribute, then
			// the value's ToString.
			var pAttr = (Attributes.CommandButtonAppearanceAttribute)this.OwnerPropertyEnumerator.Property.Value.GetAttribute(typeof(Attributes.CommandButtonAppearanceAttribute));
			// A null property value yields an empty caption before any fallback is applied.
			string s = Convert.ToString(this.OwnerPropertyEnumerator.Property.Value.GetValue());
			if (pAttr != null)
				s = pAttr.getCaption(this.OwnerPropertyEnumerator.Property);
			if (_DisplayedProperty != null)
			{
				if (_DisplayedProperty._CaptionText != null)
					s = _DisplayedProperty._CaptionText;
			}

			Drawing.TextInfo text;
			{
				var @default = default(Drawing.TextInfo);
				@default.Text = s;
				@default.Font = this.Font;
				@default.Color = this.ForeColor;
				text = @default;
			}

			var pgmgr = this.m_pg.DrawManager;
			var dm = pgmgr as Drawing.DrawManager;
			if (dm != null)
				m_lastPaintedButtonBounds = dm.DrawCommandButton(e.Graphics, this.ClientRectangle, text, this._DrawState, pAttr);
			else
				m_lastPaintedButtonBounds = Drawing.DefaultRenderers.drawCommandButton(e.Graphics, this.ClientRectangle, text, this._DrawState);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// needed in the event that we are being used not as an in-place control, but 
			// app owns the running instance....
			// (i.e., we are not acting as the specific to the spec. control within SPG
			// currently, so we should not leave any garbage behind, as it may have an affect
			// on the next time we are shown.)
			if (this.Visible)
			{
				// Resyncs the drawn state with the property each time the control is shown, so a
				// previous property's state does not carry over.
				if (this._DisplayedProperty != null)
				{
					if (this._DisplayedProperty._IsPressed)
						this.setState(State.Pushed);
					else
						this.setState(State.None);
				}
			}

			base.OnVisibleChanged(e);
		}
		#endregion

		#region IInPlaceControl Members
		void IInPlaceControl.OnF4()
		{
			// NOOP.
		}

		bool IInPlaceControl.RealtimeChange
		{
			get
			{
				// Reports realtime change so the grid does not wait for focus loss; the button has
				// no value to commit.
				return true;
			}
			set
			{
				// NOOP.
			}
		}

		bool IInPlaceControl.OnParentKeyDown(KeyEventArgs e)
		{
			return false;
		}

		void IInPlaceControl.RepositionChildren()
		{
			// NOOP.
		}

		public PropertyEnumerator OwnerPropertyEnumerator
		{
			get
			{
				return this.m_ownerEnumerator;
			}
			set
			{
				int iPrevId = (this.m_ownerEnumerator != null)
					&& (this.m_ownerEnumerator.Property != null)
					? this.m_ownerEnumerator.Property.Id : -1;
				int iNextId = (value != null)
					&& (value.Property != null)
					? value.Property.Id : -1;
				// The displayed property is rebound only when the property Id changes; the same Id
				// keeps the cached value.
				if (iPrevId != iNextId)
				{
					// the underlying property to which we were bound has changed.
					this.m_displayedProperty = 
						((value != null) 
							&& (value.Property != null)
							&& (value.Property.Value != null)) 
							? value.Property.Value.GetValue() as Interfaces.IDisplayedAsButton : null;

					if (this.m_displayedProperty == null)
					{
						if ((value != null)
							&& (value.Property != null)
							&& (value.Property.Value != null))
						{
							var pString = value.Property.Name ?? "(null)";

							// A property without IDisplayedAsButton leaves the button with no
							// displayed property, so it behaves as a plain command button.
							System.Diagnostics.Trace.WriteLine(
								string.Format("ERROR: PG: property {0} does not implement IDisplayedAsButton", pString));
						}
					}
				}
				this.m_ownerEnumerator = value;
			}
		}

		bool IInPlaceControl.GoToNextPropertyOnTab(bool forward)
		{
			return this.Focused;
		}

		bool IInPlaceControl.ScrollValueOnDoubleClick(bool forward, VisualHint.SmartPropertyGrid.ScrollValueOnDoubleClickSource source)
		{
			return false;
		}

		TextBox IInPlaceControl.TextBox
		{
			get { return null; }
		}

		ValueValidationResult IInPlaceControl.CommitChanges(bool final)
		{
			// The button never edits the value, so committing always reports the previous value
			// kept.
			return ValueValidationResult.PreviousValueRestored;
		}

		Control IInPlaceControl.GetDropDownContainer()
		{
			return null;
		}
		#endregion
	}
}
