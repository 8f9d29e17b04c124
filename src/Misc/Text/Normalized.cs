/*
 * Routes values to the normal formatting and parsing of Number or TimeAndDate: numeric primitives
 * go to Number and DateTime goes to TimeAndDate. Any other value falls back to ToString when
 * written, false when parsed and null when a parser is looked up.
 */
using System;
using System.Reflection;


namespace Misc.Text {
	public static class Normalized {

		public static string write(Object o) {
			if(o == null) {
				return "null";
			}
			if(o.GetType().IsPrimitive) {
				if(Number.isNumberType(o.GetType())) {
					return Number.writeNormalNumber(o);
				}
			}else {
				if(o is DateTime) {
					return TimeAndDate.writeNormal((DateTime)o);
				}
			}
			return o.ToString();
		}

		/// <summary>
		/// The incoming o gives the target type and must not be null; handled tells the caller
		/// whether a false result means a failed parse or an unsupported type.
		/// </summary>
		public static bool tryParse(string s, ref Object o, out bool handled) {
			handled = false;
			if(o.GetType().IsPrimitive) {
				if(Number.isNumberType(o.GetType())) {
					handled = true;
					return Number.tryParseNormal(s, ref o);
				}
			}else {
				if(o is DateTime) {
					handled = true;
					return TimeAndDate.tryParseNormal(s, ref o);
				}
			}
			return false;
		}

		public delegate Object ParseNormal(string s);

		public static MethodInfo getNormalParser(Type t) {
			if(Number.isNumberType(t)) {
				return Number.getNormalParser(t);
			}else {
				if(t == typeof(DateTime)) {
					return TimeAndDate.getNormalParser();
				}
			}
			return null;
		}

	}

}
