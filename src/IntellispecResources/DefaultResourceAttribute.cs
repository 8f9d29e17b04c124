/*
 * Marker attribute: an icon item carrying it resolves to the IconNotFound resource name.
 */
using System;

namespace IntellispecResources {
	class DefaultResourceAttribute: Attribute {
	}
}
