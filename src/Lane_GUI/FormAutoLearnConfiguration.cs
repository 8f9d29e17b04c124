/*
 * Lets the user edit the auto-learn settings: an enabled flag plus an extended I/O bit mask and
 * default value. The constructor seeds the controls from the LaneConfiguration singleton, and
 * every checkbox or selector change re-runs the enabled and visible checks; the OK button is
 * enabled only while HasChanged finds a difference from the stored configuration. OnLoad stacks
 * the visible controls under the title with DoLayout. OK strips disabled bits, logs the changes,
 * saves the configuration, sends it to the part tracker through RemoteCommands and then
 * reconfigures Lane_GUI_ExtendedIO.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Misc;
using Misc.Exceptions;
using Misc.GUI;

using PopupDialogLib;
using LaneConfigurationLib;

using Selmerix.Localization;

namespace Lane_GUI
{
	public partial class FormAutoLearnConfiguration : PShadowForm
	{
		/// <summary>
		/// Marks the disabled bits in the selector and prefixes the Why Disabled button text, so
		/// the two can be matched on screen; the selector gets '\0' instead while auto-learn is
		/// unchecked.
		/// </summary>
		private const char REF_CHAR = '✶';

		// This is the actual value for current GUI enviroment
		private readonly bool m_hasExtendedIO;

		// This is where we are configured to use - in general - but is not avaliable
		private bool _ShowExtendedIO
		{
			// The reason code from the check is written into dmy and never read here.
			get
			{
				// Just in case we connect while editing. This doesn't actually allow us to use it, 
				// it just displays the current status.
				return m_hasExtendedIO && LaneConfiguration.Instance().IsOkToUseExtendedIoWithAutoLearn(out dmy);
			}
		}


		/// <summary>
		/// Maps the "@…" keys to localized strings; filled by SetText and read through GetText.
		/// </summary>
		readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
		/// <summary>
		/// Set by UpdateControlsVisible and read by DoLayout to pick which control is stacked under
		/// the title.
		/// </summary>
		bool m_showingStatus = false;
		uint dmy;

		#region --------------------- Construction --------------------

		/// <summary>
		/// Constructor
		/// </summary>
		public FormAutoLearnConfiguration()
		{
			// Fixed for the life of the form: true with a real extended I/O board or when the
			// simulation switch is on.
			m_hasExtendedIO =  LaneConfiguration.Instance().PartTracker_HasExtendedIOBoard || Environment.SeriesV.Testing.SimulateExtendedIOBoard.On;

			InitializeComponent();

			// The handler is detached while the stored value is loaded, so it does not run before
			// the selector holds its stored mask and value.
			chkAutoLearnEnabled.CheckedChanged -= Event_chkAutoLearnEnabled_CheckedChanged;
			chkAutoLearnEnabled.Checked = LaneConfiguration.Instance().AutoLearnEnabled;
			chkAutoLearnEnabled.CheckedChanged += Event_chkAutoLearnEnabled_CheckedChanged;

			// BeginUpdate and EndUpdate bracket the batch of selector property changes.
			ucBitSetSelector.BeginUpdate();
            ucBitSetSelector._MaskValue = LaneConfiguration.Instance().AutoLearnXIOMask;
            ucBitSetSelector._BitSetValue = LaneConfiguration.Instance().AutoLearnXIODefaultValue;
			// Disabled bits are the complement of the bits free for auto-learn, limited to 8 bits;
			// e.g. available 0x0F gives ~0x0F & 0xff = 0xF0, so bits 4–7 are disabled.
			ucBitSetSelector._DisableBits = ~Lane_GUI_ExtendedIO.Instance().GetAvailableBits( 
				RemoteClassLib.PartTrackerCommands.GenericXIOUser.AutoLearn ) & 0xff;
            ucBitSetSelector._DisabledBitsReferenceCharacter = chkAutoLearnEnabled.Checked ? REF_CHAR : '\0';
			ucBitSetSelector.EndUpdate();

			// push the layout to work
			UpdateControlsEnabled();
			// Must run before DoLayout, which reads the m_showingStatus flag set here.
			UpdateControlsVisible();
			
			SetText();  // must be called before DoLayout

            // finally, allow it to be moved around
            new MoveHandle(lblTitle, Color.Red);
		}

		#endregion

		#region --------------------- Event Handlers --------------------

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );


            // Both branches give Ok and Cancel, so Help from the designer set is not shown either
            // way.
            ucControlButtons._ShowButtons = _ShowExtendedIO ? 
				(ControlButtons.Ok | ControlButtons.Cancel) :
				(ControlButtons.Ok | ControlButtons.Cancel);

			// Runs after SetText so the title's preferred size reflects the localized text.
			DoLayout();
		}

		/// <summary>
		/// Builds the required height top-down: padding and title, then the selector, the status
		/// label or the checkbox, then the button strip and bottom padding. Width grows to the
		/// title's preferred width but never shrinks below the current Width.
		/// </summary>
		private void DoLayout()
		{
			Size prefSize = lblTitle.GetPreferredSize();

			int reqH = Padding.Top + lblTitle.Margin.Top + prefSize.Height + lblTitle.Margin.Bottom;
			
			int reqW = Padding.Left + lblTitle.Margin.Left + prefSize.Width + 
				lblTitle.Margin.Right + Padding.Right;
			
			int width = Width;
			if ( width < reqW )
			{
				width = reqW;
			}

			if ( this._ShowExtendedIO ) 
			{
				// The doubled plus is a unary plus, so this is just reqH + Margin.Top; e.g. zero
				// padding, title margin 12 and height 40 give reqH 52, and a top margin of 24 puts
				// the selector at 76.
				ucBitSetSelector.Top = ( reqH +
					+ ucBitSetSelector.Margin.Top );

				// reqH now points below the selector and its bottom margin, ready for the next
				// stacked control.
				reqH = (ucBitSetSelector.Bottom + ucBitSetSelector.Margin.Bottom);
			}
			else if ( m_showingStatus )
			{
				lblStatus.Top = ( reqH +
					+ lblStatus.Margin.Top );

				reqH = (lblStatus.Bottom + lblStatus.Margin.Bottom);

			} 
			else 
			{
				// show control on its own
				chkAutoLearnEnabled.Top = ( reqH +
					+ chkAutoLearnEnabled.Margin.Top );

				reqH = (chkAutoLearnEnabled.Bottom + chkAutoLearnEnabled.Margin.Bottom);
			}

			// Adds the button strip with its margins and the form's bottom padding to close the
			// height.
			reqH += ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;
			
			// The Why Disabled button is placed under the selector in every branch, whether or not
			// the selector is shown.
			btnWhyDisabled.Top = ucBitSetSelector.Bottom + ucBitSetSelector.Margin.Bottom + 
				btnWhyDisabled.Margin.Top;

 			// The form is sized to the computed width and height and positioned by LayoutHelper.
 			LayoutHelper.PlaceOnScreen( this, width, reqH );

			lblTitle.PerformLayoutAsTitleLabel();
		}

		/// <summary>
		/// load the text
		/// </summary>
		private void SetText()
		{
			// Cleared first so a repeated call does not add the same keys twice.
			m_text.Clear();

			m_text.Add("@Auto-Learn Configuration",Selmerix.Localization.Str.Auto_minus_Learn_Configuration.Dflt );
			m_text.Add("@Enable Auto-Learn",Selmerix.Localization.Str.Enable_Auto_minus_Learn.Option );
			m_text.Add("@Extended I/O Mask",Selmerix.Localization.Str.Extended_I_O_Mask.Bitmask );
			m_text.Add("@Extended I/O Default Value",Selmerix.Localization.Str.Extended_I_O_Default_Value.AutoLearn );
			m_text.Add("@Why Disabled?",Selmerix.Localization.Str.Why_Disabled_.Bits );

			ReSetText();

		}
		
		/// <summary>
		/// fill in the controls with controller text
		/// </summary>
		private void ReSetText()
		{
			lblTitle.Text = GetText( "@Auto-Learn Configuration" );
			chkAutoLearnEnabled.Text = GetText( "@Enable Auto-Learn" );
			ucBitSetSelector._MaskTitle = GetText( "@Extended I/O Mask" );
			ucBitSetSelector._ValueTitle = GetText( "@Extended I/O Default Value" );
			// Uses the same REF_CHAR as the selector's disabled-bit marker.
			btnWhyDisabled.Text = REF_CHAR + " " + GetText( "@Why Disabled?" );
		}

		private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args) 
		{
			return m_text.GetText(sKeyFormat, args);
		}
		

		private void Event_chkAutoLearnEnabled_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateControlsEnabled();
				UpdateControlsVisible(); // may matter if both are off
				// Keeps the disabled-bit marker in step with the checkbox.
				ucBitSetSelector._DisabledBitsReferenceCharacter = chkAutoLearnEnabled.Checked ? REF_CHAR : '\0';
			}
			catch ( Exception ex )
			{
				// The exception is rethrown only when the handler returns true; a bare throw keeps
				// the original stack trace.
				if ( DefaultExceptionHandler.Handle( ex ) )
				{
					throw;
				}
			} 
		}
		
		// has anything been changed?
		private bool HasChanged() 
		{
			LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();

			bool changed = ( chkAutoLearnEnabled.Checked != config.AutoLearnEnabled );

			// Without an extended I/O board only the enabled flag counts as a change.
			if ( m_hasExtendedIO ) 
			{
				changed |= ( ucBitSetSelector._MaskValue != config.AutoLearnXIOMask );
				changed |= ( ucBitSetSelector._BitSetValue != config.AutoLearnXIODefaultValue );
			}

			return changed;
		}


		private void UpdateControlsEnabled()
		{
			ucBitSetSelector.Enabled = chkAutoLearnEnabled.Checked;
			// OK stays disabled until some edited value differs from the stored configuration.
			ucControlButtons.EnableButton(ControlButton.Ok, HasChanged() );
		}

		/// <summary>
		/// Counts set bits by testing the low bit and shifting right until the value is zero; e.g.
		/// 0b1011 gives 1, 1, 0, 1, so 3.
		/// </summary>
		private static int CountBits( int bits) 
		{
			int count = 0;

			for ( ; bits != 0 ; bits >>= 1 ) 
			{
				if ( (bits & 1) == 1) { count ++;}
			}

			return count;
		}

		private void UpdateControlsVisible() 
		{
			// If   the extended I/O is not on line then we can't configure it
			// and the label explains - it is ok to configure AutoLearn

			// If we can configure Extended I/O

			// If any bits are configured - makes sense to show the 
			// default value - visible both on and off
			if ( m_hasExtendedIO )
			{
				uint reason;

				if ( !LaneConfiguration.Instance().IsOkToUseExtendedIoWithAutoLearn( out reason ) )
				{
					// Takes bits 12–15 of the firmware revision; e.g. 0x3A21 & 0xF000 = 0x3000,
					// shifted right by 12 gives 3.
					uint rev = ((LaneConfiguration.Instance().PartTrackerFirmwareRev & 0xf000)>>12);
					lblStatus.Text = Msg.S( Str.Auto_minus_Learn_using_extended_I_O_trigger_requires_part_tracker_firmware_revision_0xR0R1_or_later_.Dflt,
						(long) rev, (long) reason ).ToTranslatedString();
					// The chained assignment shows the status label and records it for DoLayout in
					// one step.
					m_showingStatus = lblStatus.Visible = true;
					ucBitSetSelector.Visible = false;
					btnWhyDisabled.Visible = false; 
				}
				else
				{
					m_showingStatus = lblStatus.Visible = false;
					ucBitSetSelector.Visible = true;
					int bitsForValueToMatter = 1; // one or more should be visible
					// The default value matters only when the mask selects at least one bit.
					ucBitSetSelector._ShowValue = CountBits(ucBitSetSelector._MaskValue) >= bitsForValueToMatter;

					// Shown only while auto-learn is on and at least one bit is taken by another
					// user.
					btnWhyDisabled.Visible = ( chkAutoLearnEnabled.Checked && ( ucBitSetSelector._DisableBits != 0 ) ); 
				}
			}
			// no extended IO board
			else 
			{
				m_showingStatus = lblStatus.Visible = false;
				ucBitSetSelector.Visible = false;
				btnWhyDisabled.Visible = false; 
			}
		}



		/// <summary>
		/// Any edit updates the OK button; a mask edit can also change whether the default value is
		/// shown.
		/// </summary>
		private void Event_ucBitSetSelector_ValueChanged(object sender, ucBitSetSelector.ValueChangedEventArgs e)
		{
			try
			{
				UpdateControlsEnabled();

				if ( e._IsMask )
				{	
					UpdateControlsVisible();
				}
			}
			catch ( Exception ex )
			{
				if ( DefaultExceptionHandler.Handle( ex ) )
				{
					throw;
				}
			}
		}


		#endregion

		#region --------------------- Event Implementations --------------------



		protected virtual void OnCancel()
		{
			DialogResult = DialogResult.Cancel;
		}


		protected virtual void OnOK()
		{
            LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();

			// show changes in log file
			if ( config.AutoLearnEnabled != chkAutoLearnEnabled.Checked )
			{
				if ( chkAutoLearnEnabled.Checked )
				{
                    Logging.Log.writeInfo(
						Selmerix.Localization.Msg.S( Selmerix.Localization.Str.Auto_minus_Learn_has_been_enabled_.Dflt ));
				}
				else
				{
                    Logging.Log.writeInfo(
						Selmerix.Localization.Msg.S( Selmerix.Localization.Str.Auto_minus_Learn_has_been_disabled_.Dflt ));
				}
			}

			// get the real values, excluding any bit fields that might be disabled
			int mask = ucBitSetSelector._MaskValue & ~ucBitSetSelector._DisableBits;
			// Only bits that are in the mask and not disabled survive; e.g. mask 0x3C with
			// disabled 0xF0 is saved as 0x0C, and value 0x24 becomes 0x24 & 0x3C & ~0xF0 = 0x04.
			int desiredDefaultValue = ucBitSetSelector._BitSetValue & 
				ucBitSetSelector._MaskValue & ~ucBitSetSelector._DisableBits;

			// The test uses the raw selector mask, while the logged new value is the filtered
			// mask.
			if ( config.AutoLearnXIOMask != ucBitSetSelector._MaskValue ) 
			{
				Logging.Log.writeInfo(
					Selmerix.Localization.Msg.S( Selmerix.Localization.Str.Auto_minus_Learn_extended_I_O_mask_changed_from_R0_to_R1_.Dflt,
					config.AutoLearnXIOMask, mask ));
			}

			if ( config.AutoLearnXIODefaultValue != ucBitSetSelector._BitSetValue ) 
			{
				Logging.Log.writeInfo(
					Selmerix.Localization.Msg.S( Selmerix.Localization.Str.Auto_minus_Learn_extended_I_O_default_value_changed_from_R0_to_R1_.Dflt,
					config.AutoLearnXIODefaultValue, desiredDefaultValue ));
			}							


			// Config is updated and saved first, then the part tracker receives the saved values,
			// so both hold the same filtered data.
			config.AutoLearnEnabled = chkAutoLearnEnabled.Checked;
			config.AutoLearnXIOMask = mask;
			config.AutoLearnXIODefaultValue = desiredDefaultValue;

			config.Save();

			// send it down to PT
			RemoteClassLib.AutoLearnGlobalSettings params_;
			params_ = new RemoteClassLib.AutoLearnGlobalSettings();
			params_.Enabled = config.AutoLearnEnabled;
			params_.XIOMask = config.AutoLearnXIOMask;
			params_.XIODefaultBits = config.AutoLearnXIODefaultValue;
			RemoteClassLib.RemoteCommands.Instance().SetAutoLearnGlobalSettings( params_ );

			Lane_GUI_ExtendedIO.Instance().Configure();

			// Set last, so an exception in any earlier step leaves the dialog open with no result.
			DialogResult = DialogResult.OK;
		}


		private void OnHelp()
		{
			
		}

		#endregion

		#region --------------------- Control Events --------------------

		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				switch ( e.ButtonClicked )
				{
					case ControlButton.Cancel: 
					{
						OnCancel();
						break;
					}						
					case ControlButton.Ok: 
					{
						OnOK();
						break;
					}						
					case ControlButton.Help: 
					{
						OnHelp();
						break;
					}						

					// Any button other than Cancel, OK or Help throws, and the catch below passes
					// it to the default handler.
					default: throw new IllegalDefaultCase( e.ButtonClicked );
				}
			}
			catch ( Exception ex ) 
			{
				if ( DefaultExceptionHandler.Handle( ex ) )
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Builds a table with a heading row, Source and Bits column headers, then one row per bit
		/// set owned by a user other than Unused or AutoLearn.
		/// </summary>
		private void Event_btnWhyDisabled_Click(object sender, EventArgs e)
		{
			try
			{
				TableMsg extraInfo = new TableMsg();

				extraInfo.AddRow( Selmerix.Localization.Msg.S( Selmerix.Localization.Str.Bits_are_already_used_elsewhere.Dflt ) );
				extraInfo.AddRowSpacer( 2 );
				extraInfo.Add( Selmerix.Localization.Msg.F( Selmerix.Localization.Str.Source.Conflict ) );
				extraInfo.AddColumnSpacer( 2 );
				extraInfo.Add( Selmerix.Localization.Msg.F( Selmerix.Localization.Str.Bits.Caption ) );
				extraInfo.AddRowSpacer( 0.5f );

				RemoteClassLib.PartTrackerCommands.GenericXIOBitSets assignments = 
					Lane_GUI_ExtendedIO.Instance().GetConfiguredBitSets();

				for ( int i = 0; i < assignments.Count; ++i ) 
				{
					RemoteClassLib.PartTrackerCommands.GenericXIOBitSet bitSet = assignments.GetBitSet(i);

					if ( bitSet.User != RemoteClassLib.PartTrackerCommands.GenericXIOUser.Unused && 
						bitSet.User != RemoteClassLib.PartTrackerCommands.GenericXIOUser.AutoLearn ) 
					{
						extraInfo.Add( Misc.Enumerations.EnumGUITools.GetDisplayName( bitSet.User ) );
						extraInfo.AddColumnSpacer( 3 );
						extraInfo.Add( Selmerix.Localization.Msg.L( Lane_GUI_ExtendedIO.BitIndexString( bitSet.BitMask ) ) );
						extraInfo.NextRow();
					}
				}

				MsgF extraInfoTitle = Selmerix.Localization.Msg.F( Selmerix.Localization.Str.Why_Disabled_.Inspection );

				// Width is capped at 80% of the system screen; e.g. a 1920-pixel screen allows
				// 1536.
				PMessageBoxV2.Show( new PMessageBoxV2.Settings(extraInfo,extraInfoTitle)
				{
					_MaximumWidth = (int) (Screens.SystemScreen.GetSystemScreen().Bounds.Width * 0.80),
					_MinimumSize = System.Drawing.Size.Empty
				} );
			}
			catch ( Exception ex )
			{
				if ( DefaultExceptionHandler.Handle( ex ) )
				{
					throw;
				}
			}
		}




		#endregion
	}
}
