/*
 * Holds the settings of one numbered servo and moves them to and from an XML Servo element. The
 * name, description, drive commands and limit messages are stored in English. Their getters
 * replace a blank value, or one equal to the English default of the current DisplayedType, with
 * the translated message; any other text is shown as written. Load reads child elements until the
 * closing Servo tag and then infers DisplayedType from the name if none was read, while Save
 * writes the raw stored fields back. The constructor calls Reset, so every field starts from a
 * known value before Load fills it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using Selmerix.Localization;
using Misc;
using ChromaPulseLib;

namespace LaneConfigurationLib
{
	/// <summary>
	/// One instance per servo number; the number is fixed by the constructor and has no setter.
	/// </summary>
	public class ServoConfiguration
	{
		#region Entries
		  /// <summary>
		  /// Element that Save opens and whose end tag ends the read loop in Load.
		  /// </summary>
		  public const string RootElement = "Servo";
		  private const string m_cfg_XML_DisplayedType = "DisplayedType";
		  /// <summary>
		  /// Number is written as an attribute of the Servo element, not as a child element, and
		  /// Load does not read it back.
		  /// </summary>
		  private const string m_cfg_XML_Number = "Number";
		  private const string m_cfg_XML_Name = "Name";
		  private const string m_cfg_XML_Driver = "Driver";
		  private const string m_cfg_XML_ControlMode = "ControlMode";
		  private const string m_cfg_XML_Description = "Description";
		  private const string m_cfg_XML_Notes = "Notes";
		  private const string m_cfg_XML_CommGateway = "CommGateway";
		  private const string m_cfg_XML_CommCircuit = "CommCircuit";
		  private const string m_cfg_XML_CommSettings = "CommSettings";
		  private const string m_cfg_XML_Address1 = "Address1";
		  private const string m_cfg_XML_Address2 = "Address2";
		  private const string m_cfg_XML_Custom1 = "Custom1";
		  private const string m_cfg_XML_Custom2 = "Custom2";
		  private const string m_cfg_XML_DriveForwardText = "DriveForwardText";
		  private const string m_cfg_XML_DriveReverseText = "DriveReverseText";
		  private const string m_cfg_XML_ForwardLimitText = "ForwardLimitText";
		  private const string m_cfg_XML_ReverseLimitText = "ReverseLimitText";
		  private const string m_cfg_XML_ForwardLimit = "ForwardLimit";
		  private const string m_cfg_XML_ReverseLimit = "ReverseLimit";
		#endregion
 
		/// <summary>
		/// undefined_ is first, so it is the value an unassigned field holds. Reset and
		/// FindDisplayedType use it to mean the type is not yet known.
		/// </summary>
		public enum DisplayedT { undefined_, Lift, Rails, Other }

		#region Entries
		private DisplayedT m_displayedType;
		private int m_Number;
		private string m_Name;
		private ServoDevice.DriverType m_Driver;
		private ServoDevice.ControlModeType m_ControlMode;
		/// <summary>
		/// These initializers are replaced when the constructor calls Reset.
		/// </summary>
		private string m_Description = "";
		private string m_Notes;
		private ServoDevice.CommGatewayType m_CommGateway;
		private ServoDevice.CommCircuitType m_CommCircuit;
		private string m_CommSettings;
		private string m_Address1;
		private string m_Address2;
		private string m_Custom1;
		private string m_Custom2;
		private string m_DriveForwardText = "";
		private string m_DriveReverseText = "";
		private string m_ForwardLimitText = "";
		private string m_ReverseLimitText = "";
		private string m_ForwardLimit;
		private string m_ReverseLimit;
		#endregion

		#region Properties

		/// <summary>
		/// Changing the type also changes every Default value below. Texts stored as the old type's
		/// English defaults then no longer match, and the getters return them as written,
		/// untranslated.
		/// </summary>
		public DisplayedT DisplayedType  { get { return m_displayedType; }  set { m_displayedType = value; } }
		/// <summary>
		/// Read-only; only the constructor sets it.
		/// </summary>
		public int       Number         { get { return m_Number; } }
		public string    Name           { get { return m_Name; }          set { m_Name = value; } }

		/// <summary>
		/// English form of the name for the current type and number; DisplayedName compares the
		/// stored name against it.
		/// </summary>
		public string DefaultName
		{ 
			get 
			{ 
				return GetDefaultName(DisplayedType, Number); 
			} 
		}
		
		/// <summary>
		/// Lift and Rails get fixed names. Every other value, undefined_ included, gets "Servo "
		/// plus the number, for example "Servo 4" for number 4.
		/// </summary>
		private static string GetDefaultName(DisplayedT displayedType, int number)
		{
			switch (displayedType)
			{
				case DisplayedT.Lift:  { return "Lift"; } 
				case DisplayedT.Rails: { return "Rails"; } 
				default:
				{
					return "Servo " + number;
				}
			}
		}

		/// <summary>
		/// Localized counterpart of GetDefaultName, used only when the stored name is the default.
		/// </summary>
		private LocalizableMsg DefaultDisplayedName
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return Msg.F(Str.Lift.ServoName);
						}
					case DisplayedT.Rails:
						{
							return Msg.F(Str.Rails.ServoName);
						}
					default:
						{
							return Msg.F(Str.Servo_R0.ServoName, Number);
						}
				}
			}
		}

		/// <summary>
		/// Trims the stored name and falls back to the default when the name is null or blank; a
		/// name equal to the English default is replaced by its translation. For type Other, number
		/// 3, a Name of blanks becomes "Servo 3", which matches and so becomes the translated servo
		/// name with 3. A Name of "Left lift" is returned as is.
		/// </summary>
		public Name DisplayedName
		{
			get
			{
				string defaultName = DefaultName;

				string name = (this.Name ?? "").Trim();
				if (name == "")
				{
					name = defaultName;
				}
				if (name == defaultName)
				{
					name = DefaultDisplayedName.ToTranslatedString();
				}

				return (Name)name;
			}
		}

		public ServoDevice.DriverType Driver           { get { return m_Driver; }            set { m_Driver = value; } }
		public ServoDevice.ControlModeType ControlMode       { get { return m_ControlMode; }       set { m_ControlMode = value; } }

		/// <summary>
		/// Same fallback as DisplayedName. For types other than Lift and Rails the default is
		/// empty, so a blank description matches it and yields the translation of an empty message.
		/// </summary>
		public string Description
		{
			get
			{
				string text = (this.m_Description ?? "").Trim();

				if (text == "")
				{
					text = DefaultDescription;
				}
				if (text == DefaultDescription)
				{
					text = DefaultDisplayedDescription.ToTranslatedString();
				}

				return text;
			}
			set
			{
				m_Description = value;
			}
		}

		/// <summary>
		/// Reset and ApplyDefaultTexts store these English strings, so the getters can recognise
		/// them by plain string comparison.
		/// </summary>
		public string DefaultDescription
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return "Sets the vertical position of the cameras to match the bottle height.";
						}
					case DisplayedT.Rails:
						{
							return "Sets the distance between the guide rails to match the bottle width.";
						}
					default:
						{
							return "";
						}
				}
			}
		}

		/// <summary>
		/// Translated forms of the DefaultDescription strings, matched case for case.
		/// </summary>
		private LocalizableMsg DefaultDisplayedDescription
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return Msg.S(Str.Sets_the_vertical_position_of_the_cameras_to_match_the_bottle_height_.Dflt);
						}
					case DisplayedT.Rails:
						{
							return Msg.S(Str.Sets_the_distance_between_the_guide_rails_to_match_the_bottle_width_.Dflt);
						}
					default:
						{
							return Msg.F_Empty();
						}
				}
			}
		}
		
		public string Notes            { get { return m_Notes; }             set { m_Notes = value; } }
		
		public ServoDevice.CommGatewayType CommGateway     { get { return m_CommGateway; }       set { m_CommGateway = value; } }
		public ServoDevice.CommCircuitType CommCircuit     { get { return m_CommCircuit; }       set { m_CommCircuit = value; } }
		public string              CommSettings      { get { return m_CommSettings; }      set { m_CommSettings = value; } }
		public string              Address1          { get { return m_Address1; }          set { m_Address1 = value; } }
		public string              Address2          { get { return m_Address2; }          set { m_Address2 = value; } }
		public string              Custom1           { get { return m_Custom1; }           set { m_Custom1 = value; } }
		public string              Custom2           { get { return m_Custom2; }           set { m_Custom2 = value; } }

		/// <summary>
		/// Blank or default-matching text becomes the translated command for the current type; any
		/// other text is returned trimmed. For a Lift, a stored "Raise Bottle" is translated, while
		/// "Up" is shown as "Up".
		/// </summary>
		public string DriveForwardText
		{
			get
			{
				string defaultText = DefaultDriveForwardText;

				string text = (this.m_DriveForwardText ?? "").Trim();
				if (text == "")
				{
					text = DefaultDriveForwardText;
				}
				if (text == defaultText)
				{
					text = DefaultDisplayedDriveForwardText.ToTranslatedString();
				}

				return text;
			}
			set
			{
				m_DriveForwardText = value;
			}
		}

		/// <summary>
		/// English command text for each type. The reverse and limit texts below follow the same
		/// switch on DisplayedType.
		/// </summary>
		public string DefaultDriveForwardText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return "Raise Bottle";
						}
					case DisplayedT.Rails:
						{
							return "Wider";
						}
					default:
						{
							return "Drive Forward";
						}
				}
			}
		}

		private LocalizableMsg DefaultDisplayedDriveForwardText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return Msg.F(Str.Raise_Bottle.Command);
						}
					case DisplayedT.Rails:
						{
							return Msg.F(Str.Wider.RailsCommand);
						}
					default:
						{
							return Msg.F(Str.Drive_Forward.ServoCommand);
						}
				}
			}
		}

		/// <summary>
		/// Same fallback as DriveForwardText, checked against the reverse defaults.
		/// </summary>
		public string DriveReverseText
		{
			get
			{
				string defaultText = DefaultDriveReverseText;

				string text = (this.m_DriveReverseText ?? "").Trim();
				if (text == "")
				{
					text = defaultText;
				}
				if (text == defaultText)
				{
					text = DefaultDisplayedDriveReverseText.ToTranslatedString();
				}

				return text;
			}
			set
			{
				m_DriveReverseText = value;
			}
		}

		public string DefaultDriveReverseText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return "Lower Bottle";
						}
					case DisplayedT.Rails:
						{
							return "Narrower";
						}
					default:
						{
							return "Drive Reverse";
						}
				}
			}
		}

		private LocalizableMsg DefaultDisplayedDriveReverseText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return Msg.F(Str.Lower_Bottle.Command);
						}
					case DisplayedT.Rails:
						{
							return Msg.F(Str.Narrower.RailsCommand);
						}
					default:
						{
							return Msg.F(Str.Drive_Reverse.ServoCommand);
						}
				}
			}
		}

		/// <summary>
		/// Same fallback again. When the stored text matches the default, the getter returns the
		/// translated string, not the English one.
		/// </summary>
		public string ForwardLimitText
		{
			get
			{
				string defaultText = DefaultForwardLimitText;

				string text = (this.m_ForwardLimitText ?? "").Trim();
				if (text == "")
				{
					text = defaultText;
				}
				if (text == defaultText)
				{
					text = DefaultDisplayedForwardLimitText.ToTranslatedString();
				}

				return text;
			}
			set
			{
				m_ForwardLimitText = value;
			}
		}

		public string DefaultForwardLimitText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return "Bottom Limit Reached";
						}
					case DisplayedT.Rails:
						{
							return "Wide Limit Reached";
						}
					default:
						{
							return "Forward Limit Reached";
						}
				}
			}
		}

		private LocalizableMsg DefaultDisplayedForwardLimitText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return Msg.F(Str.Bottom_Limit_Reached.Lift);
						}
					case DisplayedT.Rails:
						{
							return Msg.F(Str.Wide_Limit_Reached.Rails);
						}
					default:
						{
							return Msg.F(Str.Forward_Limit_Reached.Servo);
						}
				}
			}
		}

		/// <summary>
		/// Returns a message object rather than a string. With no configuration it falls back to
		/// the generic forward-limit message. Otherwise, if the ForwardLimitText getter result
		/// equals the English default, the type's default message is returned. Any other result is
		/// wrapped as a Literal in the Str.R0 format, so it is shown without translation.
		/// </summary>
		public static  LocalizableMsg GetDisplayedForwardLimitText(ServoConfiguration servoCfg)
		{
			if (servoCfg != null)
			{
				if (servoCfg.ForwardLimitText == servoCfg.DefaultForwardLimitText)
				{
					return servoCfg.DefaultDisplayedForwardLimitText;
				}
				else
				{
					return Msg.F(Str.R0.Dflt, (Literal)servoCfg.ForwardLimitText);
				}
			}
			else
			{
				return Msg.F(Str.Forward_Limit_Reached.Servo);
			}
		}

		public string ReverseLimitText
		{
			get
			{
				string defaultText = DefaultReverseLimitText;

				string text = (this.m_ReverseLimitText ?? "").Trim();
				if (text == "")
				{
					text = defaultText;
				}
				if (text == defaultText)
				{
					text = DefaultDisplayedReverseLimitText.ToTranslatedString();
				}

				return text;
			}
			set
			{
				m_ReverseLimitText = value;
			}
		}

		public string DefaultReverseLimitText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return "Top Limit Reached";
						}
					case DisplayedT.Rails:
						{
							return "Narrow Limit Reached";
						}
					default:
						{
							return "Reverse Limit Reached";
						}
				}
			}
		}

		private LocalizableMsg DefaultDisplayedReverseLimitText
		{
			get
			{
				switch (DisplayedType)
				{
					case DisplayedT.Lift:
						{
							return Msg.F(Str.Top_Limit_Reached.Lift);
						}
					case DisplayedT.Rails:
						{
							return Msg.F(Str.Narrow_Limit_Reached.Rails);
						}
					default:
						{
							return Msg.F(Str.Reverse_Limit_Reached.Servo);
						}
				}
			}
		}

		/// <summary>
		/// Reverse-limit twin of GetDisplayedForwardLimitText, with the same null fallback and the
		/// same Literal wrapping.
		/// </summary>
		public static LocalizableMsg GetDisplayedReverseLimitText(ServoConfiguration servoCfg)
		{
			if (servoCfg != null)
			{
				if (servoCfg.ReverseLimitText == servoCfg.DefaultReverseLimitText)
				{
					return servoCfg.DefaultDisplayedReverseLimitText;
				}
				else
				{
					return Msg.F(Str.R0.Dflt, (Literal)servoCfg.ReverseLimitText);
				}
			}
			else
			{
				return Msg.F(Str.Reverse_Limit_Reached.Servo);
			}
		}

		/// <summary>
		/// Raw strings, stored and saved as given; this class neither parses nor checks them.
		/// </summary>
		public string ForwardLimit            { get { return m_ForwardLimit; }                    set { m_ForwardLimit = value; } }
		public string ReverseLimit            { get { return m_ReverseLimit; }                    set { m_ReverseLimit = value; } }
		#endregion


		/// <summary>
		/// Number is fixed here; Reset then fills every other field, using the defaults of an
		/// undefined_ type.
		/// </summary>
		public ServoConfiguration(int Number)
		{
			m_Number = Number;
			Reset();
		}

		/// <summary>
		/// Reads from the reader's current position, so the caller must have placed it at or inside
		/// this servo's element. Fields are not reset first, so a missing element keeps the value
		/// already held. Returns false if any entry failed to parse or an exception was handled.
		/// </summary>
		public bool Load(XmlTextReader LS_Reader)
		{
			bool returnValue = true;
			try
			{
				// Name of the last opened element. The next Text node is assigned to the field it
				// names, and text under unknown names is skipped.
				string CurrentEntry = "";
				bool done = false;

				// Read the configuration entries from the XML file
				while (!done && LS_Reader.Read())
				{
					// An element with no text yields no Text node, so its field keeps its current
					// value.
					switch (LS_Reader.NodeType)
					{
						case XmlNodeType.Element:
							{
								CurrentEntry = LS_Reader.Name;
								break;
							}
						case XmlNodeType.EndElement:
							{
								// Only the end tag named Servo stops the loop. End tags of child
								// elements pass without clearing CurrentEntry.
								if (LS_Reader.Name == ServoConfiguration.RootElement)
								{
									done = true;
								}
								break;
							}
						case XmlNodeType.Text:
							{
								switch (CurrentEntry)
								{
									// Enum.Parse accepts the names that Save writes with ToString.
									// An unknown name throws, which marks the load as failed but
									// leaves the field unchanged, and reading continues.
									case m_cfg_XML_DisplayedType:
										{
											try
											{
												m_displayedType = (DisplayedT)Enum.Parse(typeof(DisplayedT), LS_Reader.Value);
											}
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_Name:
										{
											try
											{
												m_Name = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_Description:
										{
											try { m_Description = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_Notes:
										{
											try
											{
												m_Notes = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_CommGateway:
										{
											try
											{
												m_CommGateway = (ServoDevice.CommGatewayType)Enum.Parse(typeof(ServoDevice.CommGatewayType), LS_Reader.Value);
											}
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_CommCircuit:
										{
											try
											{
												m_CommCircuit = (ServoDevice.CommCircuitType)Enum.Parse(typeof(ServoDevice.CommCircuitType), LS_Reader.Value);
											}
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_CommSettings:
										{
											try
											{
												m_CommSettings = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_Address1:
										{
											try
											{
												m_Address1 = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_Address2:
										{
											try
											{
												m_Address2 = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_Custom1:
										{
											try
											{
												m_Custom1 = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_Custom2:
										{
											try
											{
												m_Custom2 = LS_Reader.Value;
											}
											catch
											{
												returnValue = false;
											}
											break;
										}
									case m_cfg_XML_Driver:
										{
											try
											{
												m_Driver = (ServoDevice.DriverType)Enum.Parse(typeof(ServoDevice.DriverType), LS_Reader.Value);
											}
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_ControlMode:
										{
											try
											{
												m_ControlMode = (ServoDevice.ControlModeType)Enum.Parse(typeof(ServoDevice.ControlModeType), LS_Reader.Value);
											}
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_DriveForwardText:
										{
											try { m_DriveForwardText = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_DriveReverseText:
										{
											try { m_DriveReverseText = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_ForwardLimitText:
										{
											try { m_ForwardLimitText = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_ReverseLimitText:
										{
											try { m_ReverseLimitText = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_ForwardLimit:
										{
											try { m_ForwardLimit = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
									case m_cfg_XML_ReverseLimit:
										{
											try { m_ReverseLimit = LS_Reader.Value; }
											catch { returnValue = false; }
											break;
										}
								}
								break;
							}
						// XmlTextReader.Read does not stop on attribute nodes, so nothing is read
						// here and the Number attribute is never applied.
						case XmlNodeType.Attribute:
							{
								break;
							}
					}
				}
			}
			catch (Exception ex)
			{
				returnValue = false;
				// The handler decides whether the exception is rethrown. If it is not, the values
				// read so far are kept and false is returned.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
			// Runs even after a failed read, so a type can still be inferred from whatever name
			// was loaded.
			FindDisplayedType();
			return returnValue;
		}

		/// <summary>
		/// Leaves a known type alone. For undefined_, it looks in enum order for the type whose
		/// default name equals the stored Name exactly, untrimmed. Because undefined_ is tried
		/// first and its default is "Servo N", the name "Servo 2" on servo 2 matches undefined_, so
		/// the type stays undefined_. "Rails" gives Rails, while " Lift" with a space matches
		/// nothing. The result tells whether a type is now known.
		/// </summary>
		private bool FindDisplayedType()
		{
			if (DisplayedType == DisplayedT.undefined_)
			{
				DisplayedT defaultType = DisplayedT.undefined_;

				foreach (DisplayedT displayedType in Enum.GetValues(typeof(DisplayedT)))
				{
					if (ServoConfiguration.GetDefaultName(displayedType, Number) == Name)
					{
						defaultType = displayedType;
						break;
					}
				}

				DisplayedType = defaultType;
			}

			return DisplayedType != DisplayedT.undefined_;
		}

		/// <summary>
		/// Writes the stored fields, not the translating getters, so English defaults are saved as
		/// they are and recognised again after Load. Returns true when all writes succeed;
		/// otherwise the exception handler decides between rethrowing and returning false.
		/// </summary>
		public bool Save(XmlTextWriter LS_Writer, bool fromDiscovery)
		{
			bool returnValue = true;
			try
			{
				LS_Writer.WriteStartElement(RootElement);
				LS_Writer.WriteAttributeString(m_cfg_XML_Number, m_Number.ToString());

				{
					LS_Writer.WriteElementString(m_cfg_XML_DisplayedType, m_displayedType.ToString());
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Name, m_Name);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Description, m_Description);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Notes, m_Notes);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_CommGateway, m_CommGateway.ToString());
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_CommCircuit, m_CommCircuit.ToString());
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_CommSettings, m_CommSettings);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Address1, m_Address1);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Address2, m_Address2);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Custom1, m_Custom1);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Custom2, m_Custom2);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_Driver, m_Driver.ToString());
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_ControlMode, m_ControlMode.ToString());
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_DriveForwardText, m_DriveForwardText);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_DriveReverseText, m_DriveReverseText);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_ForwardLimitText, m_ForwardLimitText);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_ReverseLimitText, m_ReverseLimitText);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_ForwardLimit, m_ForwardLimit);
				}
				{
					LS_Writer.WriteElementString(m_cfg_XML_ReverseLimit, m_ReverseLimit);
				}
				LS_Writer.WriteEndElement();

				return returnValue;
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}

			return false;
		}


		/// <summary>
		/// Stores the English defaults of the current DisplayedType, so each getter then returns
		/// translated text. The defaults depend on the type, so the type must be set first.
		/// </summary>
		public void ApplyDefaultTexts()
		{
			Name = DefaultName;
			Description = DefaultDescription;

			DriveForwardText = DefaultDriveForwardText;
			DriveReverseText = DefaultDriveReverseText;

			ForwardLimitText = DefaultForwardLimitText;
			ReverseLimitText = DefaultReverseLimitText;
		}

		/// <summary>
		/// DisplayedType is cleared first, so the text defaults taken below are those of
		/// undefined_: an empty description and the generic drive and limit wording. Getters match
		/// these against the defaults of whatever type is current when they run.
		/// </summary>
		public void Reset()
		{
			m_displayedType = DisplayedT.undefined_;
			m_Name = "";
			m_Description = DefaultDescription;
			m_Notes = "";
			m_CommGateway = ServoDevice.CommGatewayType.undefined_;
			m_CommCircuit = ServoDevice.CommCircuitType.undefined_;
			m_CommSettings = "";
			m_Address1 = "";
			m_Address2 = "";
			m_Custom1 = "";
			m_Custom2 = "";
			m_Driver = ServoDevice.DriverType.undefined_;
			m_ControlMode = ServoDevice.ControlModeType.undefined_;
			m_DriveForwardText = DefaultDriveForwardText;
			m_DriveReverseText = DefaultDriveReverseText;
			m_ForwardLimitText = DefaultForwardLimitText;
			m_ReverseLimitText = DefaultReverseLimitText;
			m_ForwardLimit = "";
			m_ReverseLimit = "";

		}
	}
}
