using System;
using Selmerix.Localization;

namespace Misc.Intellispec {
	/// <summary>
	/// The walk-by part types that have a built-in, translated name. A name table holds a part type
	/// by its token ("@Name@"); only the undefined part type's token ("@undefined@") is built in.
	/// </summary>
	public class GroupPartTypes {
		public static readonly GroupPartTypes Default = new GroupPartTypes();

		public const string UndefinedToken = "@undefined@";

		public bool TryGetPartTypeNameFromToken(string token, out MsgF name) {
			if (token == UndefinedToken) {
				name = Msg.F((StrID)Str.Undefined_Part_Type.Dflt);
				return true;
			}
			name = null;
			return false;
		}
	}
}
