/*
 * Builds localized display names and descriptions for grid items from string keys. Each resulting
 * Msg is cached in a static table that all instances share. The factory methods derive a context
 * key, a display-name key and a description key from bools, enum members or property items, and
 * the private constructor registers any missing keys before storing them. Keys in the LKey form
 * are parsed back into localized string IDs, and any other key becomes a literal message.
 * Description and DisplayName read from the shared table on every access.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Misc;
using Misc.Reflection;
using Selmerix.Localization;
using Misc.Exceptions;
using Misc.Attributes;

namespace SmartPropertyGridExtendedLib
{
	public class DisplayInfo
	{

		private class DisplayContext
		{
			public DisplayContext()
			{
				Descriptions = new Dictionary<string, Msg>();
				DisplayNames = new Dictionary<string, Msg>();
			}
			public Dictionary<string, Msg> Descriptions { get; private set; }
			public Dictionary<string, Msg> DisplayNames { get; private set; }
		}

		/// <summary>
		/// Every DisplayInfo shares this table. An entry is added once per context key and never
		/// removed, so repeated keys reuse the first Msg built.
		/// </summary>
		static Dictionary<string, DisplayContext> contexts = new Dictionary<string, DisplayContext>();
		readonly string contextKey;
		readonly string descriptionKey;
		readonly string displayNameKey;

		/// <summary>
		/// Relies on the constructor having registered this key; both lookups throw
		/// KeyNotFoundException otherwise.
		/// </summary>
		private Msg getDescription()
		{
			return contexts[contextKey].Descriptions[descriptionKey];
		}
		private Msg getDisplayName()
		{
			return contexts[contextKey].DisplayNames[displayNameKey];
		}

		public Msg Description { get { return getDescription(); } }
		public Msg DisplayName { get { return getDisplayName(); } }

		/// <summary>
		/// Typed IDs map to Msg.F or Msg.S, and temporary IDs to Msg.F. A parsed ID matching none
		/// of these, or a key that does not parse, falls through to the literal branch, which
		/// prefixes the key with @.
		/// </summary>
		public static Msg findOriginalMsg(string key)
		{
			StrID strID = KeyToStr(key);

			if ( strID != null )
			{
				if ( strID is StrID_F )  return Msg.F(strID);
				if ( strID is StrID_S )  return Msg.S(strID);
				if ( strID.isTemporary() )  return Msg.F(strID);
			}
			string theKey = key;
			// With untranslated marking turned off, one leading backtick is removed before the
			// literal is built, e.g. "`Speed" becomes "@Speed".
			if ( Environment.SeriesV.Localization.MarkUntranslated.Off )
			{
				if ( theKey.StartsWith("`") )
				{
					theKey = theKey.Substring(1);
				}
			}
			return Msg.L("@" + theKey);
		}

		/// <summary>
		/// Key of a localized string: "LKey", 5-digit locId, "-", 3-digit context id.
		/// 
		/// LKey12345-099
		/// </summary>
		private static string StrToKey(StrID strID)
		{
			// Example: ID 42 in context 7 gives "LKey00042-007", which is 13 characters. An ID
			// above 99999 produces more digits, and KeyToStr would then reject the longer key.
			return "LKey" + strID.ID.ToString("00000") + "-" + strID.context.ID.ToString("000");
		}

		/// <summary>
		/// Return null on failure.
		/// </summary>
		private static StrID KeyToStr(string sKey)
		{
			// The dash at index 9 is not checked; the five digits start at index 4 and the context
			// digits at index 10.
			if ( sKey.Length == 13  &&  sKey.StartsWith("LKey") )
			{
				string sLocID = sKey.Substring(4, 5);
				string sContext = sKey.Substring(10, 3);

				int locID;
				int context;
				if ( int.TryParse(sLocID, out locID) )
				{
					if ( int.TryParse(sContext, out context) )
					{
						// Context 999 is not looked up; it yields a temporary ID with context 0
						// instead.
						if ( context != 999 )
							return StrID.GetLocalized(locID, context);
						else
							return StrID._createTemporary(locID, 0);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Adds the context and each key only when absent, so a later call with the same keys keeps
		/// the first Msg built.
		/// </summary>
		private static void createTranslationContext(string contextKey, string displayNameKey, string descriptionKey)
		{
			if ( !contexts.ContainsKey(contextKey) )
				contexts.Add(contextKey, new DisplayContext());

			DisplayContext context = contexts[contextKey];
			
			if ( !context.Descriptions.ContainsKey(descriptionKey) )
				context.Descriptions.Add(descriptionKey, findOriginalMsg(descriptionKey));

			if ( !context.DisplayNames.ContainsKey(displayNameKey) )
				context.DisplayNames.Add(displayNameKey, findOriginalMsg(displayNameKey));
		}

		private DisplayInfo(string contextKey, string displayNameKey, string descriptionKey)
		{			
			// If context exists then it will have the properties.
			// If context does not exist then all properties will be created.
			// Add new DisplayName and Description localizable strings to the context if they're missing.
			createTranslationContext(contextKey, displayNameKey, descriptionKey);

			this.contextKey = contextKey;
			this.displayNameKey = displayNameKey;
			this.descriptionKey = descriptionKey;
		}

		public static DisplayInfo getBoolDescription(string contextKey, bool value)
		{
			return getBoolDescription(contextKey,
					Str.Disabled.Dflt,
					Str.Enabled.Dflt,
					value);
		}
		public static DisplayInfo getBoolDescription(string contextKey, StrID strFalse, StrID strTrue, bool value)
		{
			// Only the label for the current value is registered, and the description key is
			// empty.
			return new DisplayInfo(contextKey,
					value ? StrToKey(strTrue) : StrToKey(strFalse),
					"");
		}

		/// <summary>
		/// Created for use with ShowIt in Series IV format file.
		/// Eliminates using enums for 'show_it' keys because some
		/// keys are in Series V and some are in Series IV.
		/// </summary>
		/// <param name="contextKey"></param>
		public static DisplayInfo[] getBoolDescriptions(string contextKey)
		{
			// Create separate instances.
			DisplayInfo disabled = new DisplayInfo(
				contextKey,
				StrToKey(Str.Disabled.Dflt), "");
			DisplayInfo enabled = new DisplayInfo(
				contextKey,
				StrToKey(Str.Enabled.Dflt), "");
			// Returned in the order enabled, disabled; both use the context's single empty-key
			// description entry.
			return new DisplayInfo[] { enabled, disabled };
		}

		/// <summary>
		/// The display key defaults to the member name and the description key to empty. An
		/// EnumItemDisplayName or Description attribute replaces them, and if several match, the
		/// last one read wins.
		/// </summary>
		public static void getEnumItemDescriptionKeys(Enum item, string contextKey,
			out string displayKey, out string descriptionKey)
		{
			Type enumType = item.GetType();
			string name = Enum.GetName(enumType, item);
			displayKey = name;
			descriptionKey = "";

			MemberInfo[] machs = enumType.GetMember(name);
			// A member name must resolve to exactly one member; any other count raises
			// AssertionFailedException.
			if ( machs.Length != 1 )
				throw new AssertionFailedException();

			MemberInfo mach = machs[0];
			object[] attributes = mach.GetCustomAttributes(true);
			foreach ( object attr in attributes )
			{
				if ( attr is EnumItemDisplayNameAttribute )
				{
					displayKey = ((EnumItemDisplayNameAttribute)attr).DisplayName;
				}
				else if ( attr is System.ComponentModel.DescriptionAttribute )
				{
					descriptionKey = ((System.ComponentModel.DescriptionAttribute)attr).Description;
				}
			}
		}

		public static DisplayInfo getEnumItemDescription(string contextKey, Enum item)
		{
			string displayKey, descriptionKey;
			getEnumItemDescriptionKeys(item, contextKey, out displayKey, out descriptionKey);
			return new DisplayInfo(contextKey, displayKey, descriptionKey);
		}


		public static DisplayInfo getEnumItemDescription(string contextKey, string itemDisplayKey, string itemDescriptionKey)
		{
			return new DisplayInfo(contextKey, itemDisplayKey, itemDescriptionKey);
		}

		public static DisplayInfo getPropertyItemDescription(string contextKey, PropertyItem property)
		{
			// Empty items go into the empty context with fixed placeholder keys, without reading a
			// value.
			if ( property.isEmpty() )
				return new DisplayInfo("", "(empty display name)", "(empty description)");

			object value = property.getValue();
			ICustomDisplay custom = value as ICustomDisplay;

			// A value implementing ICustomDisplay overrides the descriptor's name and description,
			// each only where its own property is non-null.
			string displayNameKey = (custom != null && custom.DisplayName != null) ? custom.DisplayName : property.Descriptor.DisplayName;

			string descriptionKey = (custom != null && custom.Description != null) ? custom.Description : property.Descriptor.Description;
			// Normalized because a null dictionary key would throw in createTranslationContext.
			if ( descriptionKey == null )  descriptionKey  = "";

			return new DisplayInfo(contextKey, displayNameKey, descriptionKey);
		}

	}

}
