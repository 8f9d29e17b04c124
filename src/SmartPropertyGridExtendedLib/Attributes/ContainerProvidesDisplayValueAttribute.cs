/*
 * Declares a marker attribute that carries no data, so putting it on a property is the only
 * information it conveys.
 */
using System;
using SmartPropertyGridExtendedLib.Utilities;

namespace SmartPropertyGridExtendedLib.Attributes
	{
	/// <summary>
	/// Only one instance is allowed per property, so applying it twice to the same property is a
	/// compile error.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class ContainerProvidesDisplayValueAttribute : Attribute
		{
		public ContainerProvidesDisplayValueAttribute() { }
		}
	}
