/*
 * Maps registered types to companion providers and works out which companion describes a given
 * PropertyItem in a property tree. Register stores one provider per type, created through the
 * factory at registration time. FindCompanionFor walks from the item up its Parent chain, matching
 * each ancestor's property type (or its generic definition, or its base classes) against the map,
 * and builds a dot-separated name path relative to the matched ancestor. When no ancestor matches,
 * the item's own type is tried, and an empty path selects the root companion. The returned
 * companion gets the visibility context provider registered with its type.
 */
using System;
using System.Collections.Generic;

using Misc.Reflection;

namespace PropertyGridDescriptionCompanion
{
	public class PropertyDescriptionCompanionSet
	{
		/// <summary>
		/// Keys are exact types or open generic definitions, and every lookup here needs exact key
		/// equality.
		/// </summary>
		private Dictionary<Type, CompanionGenerator>
			m_mapDescriptionCompanionGeneratorForType = new Dictionary<Type, CompanionGenerator>();

		public IPropertyDescriptionCompanion FindCompanionFor(PropertyItem prop, out string namePath,
			out PropertyItem rootProperty)
		{
			namePath = null;
			rootProperty = null;

			// The Parent chain is expected to end at an item whose Descriptor is null, which is
			// the top-level object.
			if (prop.Descriptor == null)
			{	// top-level object itself - there can be no companion to describe it
				return null;
			}

			List<String> ancestryPathParts = new List<string>();
			CompanionGenerator nearestWholeObjectDescriber = null;
			int nearestWholeObjectDescriberIndex = -1;
			int itemLevelSeparatingRelatedProperties = 0;
			string propName = prop.Descriptor.Name;
			// Each pass records the name one level below parentProp, so ancestryPathParts[k] is
			// the name k levels above prop. A match does not stop the outer loop, so a higher
			// described ancestor replaces a lower one.
			for(PropertyItem parentProp = prop.Parent;  parentProp.Descriptor != null;  parentProp = parentProp.Parent, itemLevelSeparatingRelatedProperties++ )
			{
				ancestryPathParts.Add(propName);
				propName = parentProp.Descriptor.Name;
				Type parentPropertyType = parentProp.Descriptor.PropertyType;
				if (parentPropertyType.IsGenericType)
				{
					parentPropertyType = parentPropertyType.GetGenericTypeDefinition();
				}
				while (parentPropertyType != null)
				{
					if (m_mapDescriptionCompanionGeneratorForType.ContainsKey(parentPropertyType))
					{
						nearestWholeObjectDescriber = m_mapDescriptionCompanionGeneratorForType[parentPropertyType];
						nearestWholeObjectDescriberIndex = itemLevelSeparatingRelatedProperties;
						break;
					}
					parentPropertyType = parentPropertyType.BaseType;
				}
			}

			// Example: prop C under B under a described A gives parts [C, B] and index 1, so
			// namePath becomes "B.C" and rootProperty ends at B, the top item of the path below A.
			if (nearestWholeObjectDescriberIndex >= 0)
			{	// whole root object is described  (some complete analog -or- some superclass)
				rootProperty = prop;
				namePath = ancestryPathParts[0];
				for (int i = 1; i < nearestWholeObjectDescriberIndex + 1; i++)
				{
					namePath = ancestryPathParts[i] + "." + namePath;
					rootProperty = rootProperty.Parent;
				}
			}
			else
			{	// check to see if 'my' root object type is desdribed (only by a superclass?)
				Type wholeType = prop.Descriptor.PropertyType;
				Type wholeTypeOrBase = wholeType;
				while (wholeTypeOrBase != null)
				{
					if (m_mapDescriptionCompanionGeneratorForType.ContainsKey(wholeTypeOrBase))
					{	// check to see if property type is described
						namePath = "";
						nearestWholeObjectDescriber = m_mapDescriptionCompanionGeneratorForType[wholeTypeOrBase];
						rootProperty = prop;
						break;
					}
					// After a generic definition nothing more is tried; otherwise the base classes
					// are searched.
					if( wholeTypeOrBase.IsGenericTypeDefinition )
					{	// no use in looking at System.Object for a generic descirption like  DataOrErrorObject<..>
						wholeTypeOrBase = null;
					}
					else if( wholeType.IsGenericType )
					{
						// For a constructed type such as List<int>, the closed type is tried
						// first, then List<>, and then the search stops.
						wholeTypeOrBase = wholeTypeOrBase.GetGenericTypeDefinition();
					}
					else
					{
						wholeTypeOrBase = wholeTypeOrBase.BaseType;
					}
				}
			}

			IPropertyDescriptionCompanion ret = null;
			if (nearestWholeObjectDescriber != null)
			{
				// An empty path means prop itself is the described object, so the root companion
				// is requested instead of a member companion.
				ret = namePath == "" ? nearestWholeObjectDescriber._CompanionProvider.GetRootCompanion(rootProperty)
					: nearestWholeObjectDescriber._CompanionProvider.GetCompanion(rootProperty);
				if (ret != null)
				{
					ret.SetVisibilityContextProvider(nearestWholeObjectDescriber._VisibilityContextProvider);
				}
			}
			return ret;
		}





		/// <summary>
		/// Holds everything registered for one type: the shared companion provider, the editor and
		/// the visibility context provider.
		/// </summary>
		private class CompanionGenerator
		{
			public IPropertyDescriptionCompanionProvider _CompanionProvider;
			public IPropertyDescriptionCompanionEditor _CompanionEditor;
			public IPropertyDescriptionVisibilityContextProvider _VisibilityContextProvider;
		}





		public bool Describes(Type t)
		{
			return m_mapDescriptionCompanionGeneratorForType.ContainsKey(t);
		}

		public void Register(Type type, IPropertyDescriptionCompanionProviderFactory companionProviderFactory,
			IPropertyDescriptionCompanionEditor companionEditedBy, IPropertyDescriptionVisibilityContextProvider visibilityContextProviderBy)
		{
			// Dictionary.Add throws if the type is already registered. The provider is created
			// once here and reused by every later lookup for this type.
			m_mapDescriptionCompanionGeneratorForType.Add(type, new CompanionGenerator
				{
					_CompanionProvider = companionProviderFactory.NewProvider(type),
					_CompanionEditor = companionEditedBy,
					_VisibilityContextProvider = visibilityContextProviderBy
				}
			);
		}

		public IPropertyDescriptionCompanionProvider GetCompanionProvider(Type t)
		{
			// Throws KeyNotFoundException for a type that is not registered exactly, because no
			// base-class search is done here, unlike FindCompanionFor.
			return m_mapDescriptionCompanionGeneratorForType[t]._CompanionProvider;
		}

		public IPropertyDescriptionCompanionEditor GetCompanionEditor(Type t)
		{
			return m_mapDescriptionCompanionGeneratorForType[t]._CompanionEditor;
		}

		public IEnumerable<Type> DescribedTypes
		{
			get
			{
				return m_mapDescriptionCompanionGeneratorForType.Keys;
			}
		}

		
	}
}
