/*
 * Property attributes that attach fixed metadata when they are declared: an editor choice for
 * numeric entry, a hexadecimal display width, and a localized display name. The display-name
 * attribute reports its format name wrapped in "$$" markers as DisplayName, and it keeps the
 * localization ID, context and converted arguments in a separate public field.
 */
namespace Misc.Attributes
{
	using System;
	using System.ComponentModel;

	[AttributeUsage(AttributeTargets.Property)]
	public class NumericEntryEditorsAttribute
		: Attribute
	{
		public readonly NumericEntryEditors Editors;

		public NumericEntryEditorsAttribute(NumericEntryEditors editors)
		{
			this.Editors = editors;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class HexadecimalAttribute
		: Attribute
	{
		public readonly int Width;

		public HexadecimalAttribute(int width)
		{
			this.Width = width;
		}
	}

	/// <summary>
	/// Enables specification of the DisplayName attribute in terms of a
	/// localization ID and arguments.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple=false)]
	public class LocalizedDisplayNameAttribute
		: DisplayNameAttribute
	{
		readonly string m_description;
		public readonly Selmerix.Localization.MsgInfo _MsgInfo;

		public override string DisplayName
		{
			get { return m_description; }
		}

		/// <summary>
		/// Constructor (integer localization ID).
		/// </summary>
		public LocalizedDisplayNameAttribute(int id, int contextID, string fmtName, params object[] args)
		{
			// DisplayName returns this marked string and not a translated text: fmtName "Gain"
			// gives "$$Gain$$".
			m_description = "$$" + fmtName + "$$";

			// Arguments are converted one at a time and in order, so each converted argument keeps
			// its position from args. An empty args gives an empty array.
			var li = new Selmerix.Localization.ArgBase[args.Length];
			for (int k = 0; k < args.Length; ++k)
				li[k] = Selmerix.Localization.ArgBase.Create(args[k]);

			_MsgInfo = new Selmerix.Localization.MsgInfo(id, contextID, fmtName, li);
		}
		/// <summary>
		/// Constructor (textual localization ID).
		/// </summary>
		public LocalizedDisplayNameAttribute(string fmtName, params object[] args)
			: this(-1, -1, fmtName, args)
		{

		}
	}
}
