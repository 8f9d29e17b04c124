using System;
using System.Reflection;

using Misc.Exceptions;
using Misc.Reflection;

namespace Misc.TypeManipulation
{
	/// <summary>
	/// Interfaces to be used to Natives in cases we need the IL to be different from the Native type (see, e.g., the GRPSchemaHandler class).
	/// </summary>
	public static class TypeWrapping
	{
		/// <summary>
		/// Returns null for types that are not wrappers. A wrapper must expose a static WrappedType
		/// property of type Type, public or not, declared on the type or on a base. Anything else
		/// throws.
		/// </summary>
		public static Type getWrappedType(Type t)
		{
			// The interface is matched by simple name only, so an unrelated interface with the
			// same name also matches.
			if (t.GetInterface(typeof(ITypeWrapper).Name) == null)
			{
				return null;
			}

			bool bIsOK = true;
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			PropertyInfo grpHelperWrapperTypeProperty = t.GetProperty("WrappedType", flags);

			if (null == grpHelperWrapperTypeProperty)
			{
				// in the case that we are looking at a derived class, need to go up to a basetype if the property is not found
				Type t2 = t;
				while (grpHelperWrapperTypeProperty == null && t2.BaseType != null)
				{
					t2 = t2.BaseType;
					grpHelperWrapperTypeProperty = t2.GetProperty("WrappedType", flags);
				}
				bIsOK = (null != grpHelperWrapperTypeProperty);
			}

			MethodInfo getMethod = bIsOK ? grpHelperWrapperTypeProperty.GetGetMethod(true) : null;
			if (getMethod == null)
			{
				bIsOK = false;
			}

			// The getter is invoked with a null target, which works only for a static property. An
			// instance getter throws from Invoke instead of reaching the InvalidStateException
			// below.
			object oReturn = bIsOK ? getMethod.Invoke(null, null) : null;

			if (oReturn == null)
			{
				bIsOK = false;
			}
			if (!(oReturn is Type))
			{
				bIsOK = false;
			}
			if (!bIsOK)
			{
				throw new InvalidStateException("Type {0} implements {1} but does not implement the getter '{2}', which may be non-public.", Reflection.Reflection.Name.get(t),
					typeof(ITypeWrapper).Name, "static Type WrappedType {{ get; }} ");
			}
			return (Type)oReturn;
		}

		public static Type getTypeIfWrapped(Type t)
		{
			if (t.GetInterface(typeof(ITypeWrapper).Name) == null)
			{
				return null;
			}
			return getWrappedType(t);
		}

        public static bool isTypeWrapper(Type t)
        {
            return !(t.GetInterface(typeof(ITypeWrapper).Name) == null);
        }
	}
}
