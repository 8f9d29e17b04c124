/*
 * Extension methods that walk an object's public fields through reflection; ReturnValues turns
 * each field into one text line of name, value and type.
 */
using System;
namespace T4K {
	public static class ShowData {
		public static void Display<T> (this T src) where T: new() {
			System.Reflection.MemberInfo[] mi = src.GetType().GetMembers();		// Make a array of current objects data
			foreach( System.Reflection.MemberInfo m in mi ) {
				if( m.MemberType == System.Reflection.MemberTypes.Field ) {
					System.Reflection.FieldInfo fi = (System.Reflection.FieldInfo)m;
					object value = fi.GetValue( src );
					Type type = value != null ? value.GetType() : fi.FieldType;
				}
			}
		}
		public static string ReturnValues<T>(this T src) where T : new() {
			string output = "";
			System.Reflection.MemberInfo[] mi = src.GetType().GetMembers();		// Make a array of current objects data
			foreach( System.Reflection.MemberInfo m in mi ) {
				string name = m.Name;
				if( m.MemberType == System.Reflection.MemberTypes.Field ) {
					System.Reflection.FieldInfo fi = (System.Reflection.FieldInfo)m;
					object value = fi.GetValue( src );
					// A null field value has no runtime type, so the field's declared type is
					// reported instead.
					Type type = value != null ? value.GetType() : fi.FieldType;
					// Example: a public int field Count holding 3 yields "Count,  3,
					// System.Int32" followed by CRLF.
					output += String.Format( "{0},  {1},  {2}\r\n", name, value, type.ToString() );
				}
			}
			return output;
		}
	}
}
