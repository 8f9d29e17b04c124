using System;
using System.Collections.Generic;
using System.Reflection;

using Misc.Reflection;
using Misc.Collections;

using PropertyDescriptionCompanion;

namespace PropertyGridDescriptionCompanion
{
	/// <summary>
	/// *** normalizing actual member names to "property names" used for 'my' collection ***
	/// *** nested properties are also property names, and the use of "name paths" is always assumed anywhere my property names are used ***
	/// The "normal" thing would be to call my collection a "*member* information" collection - but I'm calling them property names
	///	instead to not 'collide' with System.Reflection.MemberInfo members.  This makes things cleaner/less conflicting.
	/// Or, reserve Reflection for when dealing with the actual MemberInfo objects.
	/// The word "property" here also does not reference .NET Properties - any MemberInfo can be thought of generically as a "Property".
	/// </summary>
	public interface IPropertyDescriptionCompanion
	{
		#region companion members

		/// <summary>
		/// propertyNamePath is dot-separated, like "HumanReadableProperties.Enabled", or "IsEditable", or "IsShown"
		/// call   SetEditMode(bool)   at any time to change whether original text is retained or translated texts are used
		/// </summary>
		string GetPropertyDisplayName(string propertyNamePath);
		/// <summary>
		/// propertyNamePath is dot-separated, like "HumanReadableProperties.Enabled", or "IsEditable", or "IsShown"
		/// owner is an object instance of type expected by the lookup provider this companion wraps (passed in via callback delegate)
		/// this asks to consider the owner instance when trying to get the string, which might consult instance-specific content
		/// call   SetEditMode(bool)   at any time to change whether original text is retained or translated texts are used
		/// </summary>
		string GetPropertyDisplayName(object owner, string propertyNamePath);
		/// <summary>
		/// call   SetEditMode(bool)   at any time to change whether original text is retained or translated texts are used
		/// </summary>
		string GetPropertyDescription(string propertyNamePath);
		/// <summary>
		/// Each query takes a dot-separated name path relative to the object this companion
		/// describes, not a bare member name.
		/// </summary>
		bool IsPropertyVisible(string propertyNamePath);
		bool IsPropertyEnabled(string propertyNamePath);
		bool IsCompanionEditorProperty(string propertyNamePath);
		bool IsPropertyAtViewRoot(string propertyNamePath);
		/// <summary>
		/// for sorting properties in PropertyGrid using descriptors' override
		/// </summary>
		int? GetSortingKey(string propertyNamePath);
		/// <summary>
		/// Lets a nested property's children be shown directly under its parent's parent instead of
		/// under its own node.
		/// </summary>
		bool MergeIntoGrandParent(string propertyNamePath);
		/// <summary>
		/// For grouping nodes that should vanish when every child is hidden by visibility rules.
		/// </summary>
		bool HideIfNoChildVisible(string propertyNamePath);
		/// <summary>
		/// Gives the key and translatable title for a property that starts its own view root.
		/// </summary>
		ViewRootInfo GetViewRootInfo(string propertyNamePath);
		/// <summary>
		/// this asks whether an ancestor property needs to be set in some cases by a child property
		/// useful for changing the expandable state of a grid item
		/// </summary>
		bool IsEnableParentProperty(string propertyNamePath);

		/// <summary>
		/// some displayed properties might indicate that modifying a certain property affects the display properties
		/// </summary>
		bool PropertyRequiresVisibilityRefreshOnModified(string propertyNamePath);
		/// <summary>
		/// Like the visibility refresh flag, these report whether editing this property must cause
		/// other display texts to be read again.
		/// </summary>
		bool PropertyRequiresDisplayNameRefreshOnModified(string propertyNamePath);
		bool PropertyRequiresDescriptionRefreshOnModified(string propertyNamePath);

		/// <summary>
		/// in case actual PropertyInfo object is needed
		/// </summary>
		PropertyInfo GetPropertyInfo(string propertyNamePath);

		/// <summary>
		/// Gives replacement labels for a bool property's true and false values, looked up by name
		/// path.
		/// </summary>
		string[] GetBoolValueLabels(string propertyNamePath);

		/// <summary>
		/// Maps each enum value to its display name and description strings, for an enum-typed
		/// property.
		/// </summary>
		IKeyAddressable<Enum, string[]> GetEnumItemDisplayNameAndDescription(string propertyNamePath);
		IKeyAddressable<Enum, Selmerix.Localization.MsgInfo[]> GetEnumItemDisplayNameAndDescriptions2(string propertyNamePath);
		bool ContainsEnumItemDisplayNameAndDescription(string propertyNamePath);


		/// <summary>
		/// These raw tables are keyed by name path, matching the keys that the lookup methods above
		/// accept.
		/// </summary>
		IKeyAddressable<string, string> _DisplayName { get; }
		IKeyAddressable<string, string> _Description { get; }
		IDictionary<string, object> _VisibilityRule { get; }
		IKeyAddressable<string, string[]> _BoolValueLabels { get; }
		/// <summary>
		/// The registered type this companion describes, which can be a base class or a generic
		/// type definition.
		/// </summary>
		Type DescribesType { get; }

		/// <summary>
		/// Chooses between original text and translated text for every display name and description
		/// lookup after the call.
		/// </summary>
		void SetEditMode(bool editing);

		/// <summary>
		/// Set by the companion set on each lookup, so visibility rules can ask the registered
		/// context provider for state.
		/// </summary>
		void SetVisibilityContextProvider(IPropertyDescriptionVisibilityContextProvider visibilityContextProvider);

		#endregion

	}





	/// <summary>
	/// typically unique per CatEditor, shared/reused by all instances of the CatEditor
	/// </summary>
	public interface IPropertyDescriptionCompanionProvider
	{
		#region companion member provider functions
		/// <summary>
		/// Takes the property item at the root of the described object, the one the name paths are
		/// relative to.
		/// </summary>
		IPropertyDescriptionCompanion GetCompanion(PropertyItem prop);
		/// <summary>
		/// Used when the property itself is the described object, so its name path is empty.
		/// </summary>
		IPropertyDescriptionCompanion GetRootCompanion(PropertyItem prop);
		void DetachCompanions();
		#endregion
	}





	public interface IPropertyDescriptionCompanionProviderFactory
	{
		/// <summary>
		/// Called once for each registered type, so a single provider is shared by every companion
		/// of that type.
		/// </summary>
		IPropertyDescriptionCompanionProvider NewProvider(Type type);
	}





	/// <summary>
	/// *** normalizing actual member names to "property names" used for 'my' collection ***
	/// *** nested properties are also property names, and the use of "name paths" is always assumed anywhere my property names are used ***
	/// The "normal" thing would be to call my collection a "*member* information" collection - but I'm calling them property names
	///	instead to not 'collide' with System.Reflection.MemberInfo members.  This makes things cleaner/less conflicting.
	/// Or, reserve Reflection for when dealing with the actual MemberInfo objects.
	/// The word "property" here also does not reference .NET Properties - any MemberInfo can be thought of generically as a "Property".
	/// </summary>
	public interface IPropertyDescriptionCrossReference
	{
		#region companion members

		/// <summary>
		/// propertyNamePath is dot-separated, like "HumanReadableProperties.Enabled", or "IsEditable", or "IsShown"
		/// </summary>
		string GetPropertyDisplayName(string propertyNamePath);

		string GetPropertyDescription(string propertyNamePath);
		#endregion

		/// <summary>
		/// Reports the template state of the property at this name path.
		/// </summary>
		TemplateState GetTemplateState(string propertyNamePath);
	}





	public interface IPropertyDescriptionVisibilityContextProvider
	{
		/// <summary>
		/// The caller passes itself as whoAsks, so the returned context can depend on which
		/// companion is asking.
		/// </summary>
		object GetContext(object whoAsks, params object[] additionalParams);
	}





	public interface IPropertyValueCompanionPair
	{
		IPropertyDescriptionCompanion _PropertyDescriptionCompanion { get; set; }
	}
}
