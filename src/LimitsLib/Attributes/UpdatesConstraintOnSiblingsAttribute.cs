using System;
using System.Collections.Generic;

namespace LimitsLib.Attributes
{
	/// <summary>
	/// an attribute to express a manager-subordinate relationship between
	///  properties (which provide the siblings - since both "owners"
	/// of the properties participating in the relationship) will receive
	/// notifications by name (not by property); 
	/// thus naming is independent of underlying type
	/// and can be defined on instances; however, the attribute also provides constant
	/// strings
	/// </summary>
	/// <remarks>
	/// design: Using different attributes per case each providing specific constants
	/// allows for more transparent intellisense support showing the correct spelling
	/// in the desired context (as well as general context sensitive information).
	/// This should be preferred over providing all such constants in one place and having
	/// the attributes refer to the place where they are. This is preferred because of intellisense
	/// whiech is not improved by such indirection.
	/// </remarks>
	public class UpdatesConstraintOnSiblingsAttribute : Attribute
	{		
		readonly string m_valueChangedEventName;
		readonly string[] m_siblingNames;

		public string _ValueChangedEventName	{ get { return m_valueChangedEventName; } }
		public string[] _SiblingNames	{ get { return m_siblingNames; } }
		/// <summary>
		/// The signature requires at least one sibling, so _SiblingNames is never empty.
		/// </summary>
		public UpdatesConstraintOnSiblingsAttribute(string valueChangedEvent,
				string firstSibling, params string[] additionalSiblings)
		{
			m_valueChangedEventName = valueChangedEvent;
			// The capacity is sized exactly: the first sibling plus the params array.
			List<string> siblingNames = new List<string>(1+additionalSiblings.Length);
			siblingNames.Add(firstSibling);
			siblingNames.AddRange(additionalSiblings);
			// The array is stored as a copy, so later changes to additionalSiblings do not affect
			// the attribute.
			m_siblingNames = siblingNames.ToArray();		
		}
	}
}
