/*
 * Attribute carrying the resource file name that an icon enum item resolves to.
 */
using System;

namespace IntellispecResources {
	class ResourceNameAttribute: Attribute {
		readonly string m_name;

		public string _Name {
			get {
				return m_name;
			}
		}

		public ResourceNameAttribute(string name) {
			m_name = name;
		}
	}
}
