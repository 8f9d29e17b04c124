using System;
using System.ComponentModel;

namespace SmartPropertyGridExtendedLib.Attributes
	{
	/// <summary>
	/// Indicates whether to enable a property.
	/// </summary>
	public class AskEnabledAttribute : Attribute
		{
		/// <summary>
		/// Function delegate of a receiver specifying whether to enable a property. The sender passes the owner of the property and the PropertyDescriptor.
		/// </summary>
		public delegate bool EnabledQuestion(object owner, PropertyDescriptor prop);

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartPropertyGridExtendedLib.Attributes.AskEnabledAttribute"/> class.
		/// </summary>
		public AskEnabledAttribute() { }
		}
	}
