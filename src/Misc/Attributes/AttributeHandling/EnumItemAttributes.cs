/*
 * Reads, through reflection, the custom attributes placed on one enum member. It finds the member
 * by the name of the given value and returns the attributes as an Attribute array.
 */
using System;
using Misc.Exceptions;

namespace Misc.Attributes.AttributeHandling
{
	public static class EnumItemAttributes
	{
		public static System.Attribute[] getCustomAttributes(Enum item)
		{

			Type             enumType       = item.GetType();
			string           itemName       = Enum.GetName(enumType, item);
			System.Reflection.MemberInfo[] itemInfo       = enumType.GetMember(itemName);
			// Exactly one member must match the name; any other count throws
			// AssertionFailedException.
			if (itemInfo.Length != 1)
				{throw new AssertionFailedException();}

			System.Reflection.MemberInfo itemMemberInfo = itemInfo[0];
			object[]                     itemAttributes = itemMemberInfo.GetCustomAttributes(true);

			System.Attribute[] attributes = new System.Attribute[itemAttributes.Length];
			for(int n=0; n<attributes.Length; n++)
			{
				attributes[n] = (System.Attribute)itemAttributes[n];
			}

			return attributes;
		}
	}
}
