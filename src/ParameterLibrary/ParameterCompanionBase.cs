using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Misc;

using System.ComponentModel;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

using Selmerix.Localization;
using Misc.Intellispec;

namespace ParameterLibrary
{
	public abstract class ParameterCompanionBase : Misc.PropertyDescriptionCompanion.CompanionBase
	{
		public ParameterCompanionBase(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public ParameterCompanionBase(Misc.PropertyDescriptionCompanion.CompanionBase src) : base(src) { }
		//This alternate ctor used by the factory.
		public ParameterCompanionBase() : base() { }

		//Derived class gets to pick what enum they use
		protected override Type _VisibilityRuleType { get { return typeof(ParameterLib.DisplayableParameter.ShowStates); } }

		//Default does nothing, derived classes can override to set an instance variable
		//to use when generating the descriptions
		protected virtual void OnWarningsEnabledChanged() { } 

		#region IVisibilityContextProvider

		/// <summary>
		/// With no visibility provider in the context, ShowAll is assumed, so nothing is hidden by
		/// level.
		/// </summary>
		public ParameterLib.PG_ParamVisibility.Visibility GetSelectedVisibility(CompanionBase.Context context)
		{
			if (context._VisibilityContextProvider != null)
			{
				return (ParameterLib.PG_ParamVisibility.Visibility)context._VisibilityContextProvider.GetContext(this);
			}
			return ParameterLib.PG_ParamVisibility.Visibility.ShowAll;
		}

		#endregion //IVisibilityContextProvider

		#region The main companion interface  (there are more methods below)
		//This section defines the primary ICompanion interface.  IsPropertyVisible and IsPropertyEnable are
		//implemented in terms of these two methods (maybe GetPropertyInfo is another method)
		public override string GetPropertyDescription(CompanionBase.Context context, string propertyNamePath)
		{
			// Only the untemplated visibility levels use dynamic text, falling back to the map
			// default when it returns null; other levels use base behaviour.
			if (ParameterLib.PG_ParamVisibility.IsShowUntemplated(GetSelectedVisibility(context)))
			{
				String dynamicDescription = GetDynamicPropertyDescription(context, propertyNamePath);
				if (dynamicDescription != null)
				{
					return dynamicDescription;
				}
				else
				{
					return GetDefaultPropertyDescription(propertyNamePath);
				}
			}
			else
			{
				return base.GetPropertyDescription(context, propertyNamePath);
			}
		}

		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
		{
			// Same fallback order as descriptions: dynamic name, then map default, unless the
			// level is templated.
			if (ParameterLib.PG_ParamVisibility.IsShowUntemplated(GetSelectedVisibility(context)))
			{
				String dynamicDisplayName = GetDynamicPropertyDisplayName(context, propertyNamePath);
				if (dynamicDisplayName != null)
				{
					return dynamicDisplayName;
				}
				else
				{
					return GetDefaultPropertyDisplayName(propertyNamePath);
				}
			}
			else
			{
				return base.GetPropertyDisplayName(context, propertyNamePath);
			}
		}

		private bool CanShowByNormalRules(String propertyNamePath)
		{
			return CanShowByNormalRules(base.GetContext(), propertyNamePath);
		}

		/// <summary>
		/// By default a property is a warning only if the nearest parent companion says so; with no
		/// parent the answer is false.
		/// </summary>
		public virtual bool IsWarningProperty(CompanionBase.Context context, string propertyNamePath)
		{
			//We expect that derived classes will override to return the appropriate warnings for a given property

			ParentCompanionInfo pInfo = this.FindParentCompanion(context, propertyNamePath);
			if (pInfo != null)
			{
				return ((ParameterLibrary.ParameterCompanionBase)pInfo._Companion).IsWarningProperty(
					new CompanionBase.Context(pInfo._ChildOwner, context._VisibilityContextProvider), pInfo._ChildPath
					);
			}
			return false;
		}

		/// <summary>
		/// Visibility is decided recursively up the parent chain. Any ancestor that refuses hides
		/// the property, and only when all agree does this level allow it.
		/// </summary>
		public virtual bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath)
		{
			//We expect that derived classes will override to modify the new
			//IVisibilityContextProvider providing mechanism that they don't have.

			//---------[<Perform parent's, and grandparents, etc test>]---------
			ParentCompanionInfo pInfo = this.FindParentCompanion(context, propertyNamePath);
			if (pInfo != null)
			{
				Boolean b = ((ParameterLibrary.ParameterCompanionBase)pInfo._Companion).CanShowByNormalRules(
					new CompanionBase.Context(pInfo._ChildOwner, context._VisibilityContextProvider), pInfo._ChildPath
					);
				if (!b) return false;       //Parent said we can't display this, so we won't.
			}
			//---------[</Perform parent's, and grandparents, etc test>]---------

			return true;
		}
		/// <summary>
		/// When set, hides the instance in normal display but not for change-log checks.
		/// </summary>
		public Boolean _HideInstance { get; set; }
		/// <summary>
		/// When set, disables every property of this companion, whatever its rule.
		/// </summary>
		public Boolean _DisableInstance { get; set; }

		/// <summary>
		/// This function is only used to determine if a property should be included in the change log (PropGridless).
		/// The list of properties included in the change log is much more strict than what we normally display.
		/// </summary>
		public Boolean IsChangeLogProperty(CompanionBase.Context context, string propertyNamePath)
		{
			// An explicit change-log flag wins before any visibility check.
			if (base._ShowInChangeLog(propertyNamePath))
			{
				return true;
			}

			// The change-log check runs the visibility rules as InitialSetup and skips the
			// hide-instance check.
			if (!IsPropertyVisible(context, propertyNamePath, true))
			{
				return false;
			}

			// We'll allow an empty propertyNamePath, even though coming from some callers it turns 
			// out to be inconclusive because it can be a top-level property or be for the whole object. 
			// Default is for this object itself to appear in the Change Log.
			if (propertyNamePath == "")
			{
				return true;
			}

			// A path that maps to no property on the described type is left out of the change log.
			PropertyInfo prop = GetPropertyInfo(propertyNamePath);

			if (prop == null)
			{
				return false;
			}

			// If the propertyNamePath has an attribute [Browsable(false)], we will not consider it to be a 
			// change log property.
			object[] attrs = prop.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false);
			// Only the first BrowsableAttribute is read; an inherited one is ignored because
			// inherit is false.
			if (attrs.Length > 0)
			{
				BrowsableAttribute a = (BrowsableAttribute)attrs[0];
				if (!a.Browsable)
				{
					return false;
				}
			}
			return true;
		}

		public override Boolean IsPropertyVisible(CompanionBase.Context context, string propertyNamePath)
		{
			// Call the full featured method, IsPropertyVisible(context, propertyNamePath, false)
			// In most cases we show the full set of properties to the user. In certain circumstances, though, the
			// "Change Log" uses this function with a blacklist of properties that appear in the change log table.
			return IsPropertyVisible(context, propertyNamePath, false);
		}

		/// <summary>
		/// Order matters: neverShow beats edit mode, and edit mode shows everything, even
		/// showOnlyInEditMode entries.
		/// </summary>
		private Boolean IsPropertyVisible(CompanionBase.Context context, string propertyNamePath, bool handleChangeLogProperty)
		{
			//---------[<Apply Visiblity Overrides>]---------
			if (_NeverShow(propertyNamePath) == true) return false;
			//---------[</Apply Visiblity Overrides>]---------

			//---------[<Apply Show-In-Edit-Only concept>]---------
			//If we are in edit mode, we will short-cut past all other visibility rules,
			//and simply show EVERYTHING in edit mode.
			if (base.IsEditMode())
			{
				return true;
			}
			//else...not in edit mode...
			if (_Maps.showOnlyInEditMode.Contains(propertyNamePath))
			{
				return false;
			}
			//---------[</Apply Show-In-Edit-Only concept>]---------

			//---------[<Apply Warnings Option visibility rule>]---------
			// If CanShowByNormalRules, we will generally not bother to check the warning 
			// flag to display warning properties, because the ChangeLog is the only caller 
			// that isn't adhering to CanShowByNormalRules checks.  We don't want warning 
			// properties included in the change log if the warnings are turned off or if 
			// the parent container is not visible!
			// When warnings are off, warning properties are hidden, from the change log too.
			if (!WarningsOption._Enabled && IsWarningProperty(context, propertyNamePath))
				return false;
			if (!handleChangeLogProperty)
			{
				if (_HideInstance) return false;
			}

			//---------[</Apply Warnings Option visibility rule>]---------
			
			//If we don't have a companion rule defined for this PropertyName, we will always at least show it
			//(This is same as _Maps.defaultVisibilityRuleFromName.Contains(propertyNamePath)==false)
			if (_MapVisibilityRuleFromName.ContainsKey(propertyNamePath) == false) return true;	//Yes, show

			//Get convenient variables
			ParameterLib.DisplayableParameter.ShowStates descShowState = (ParameterLib.DisplayableParameter.ShowStates)this._MapVisibilityRuleFromName[propertyNamePath];

			// For the change log the level is forced to InitialSetup, so HideParameter entries
			// fail and InitialSetupParameter entries pass.
			ParameterLib.PG_ParamVisibility.Visibility visibilityContext = GetSelectedVisibility(context);
			if (handleChangeLogProperty) visibilityContext = PG_ParamVisibility.Visibility.InitialSetup;
			Boolean isParentVisible = this.CanShowByNormalRules(context, propertyNamePath);

			//Given a mode (visibilityContext), and parent visibility (isParentVisible),
			//and the DISPLAY_RULES attribute found at this path, then should this
			//propertyNamePath be visible?

			switch (descShowState)
			{
				// In addition to isParentVisible, the visibilityContext must also
				// allow the parameter to be visible.  This can only happen if the control has been set to ShowParameter or on
				// some combinations of ShowParameterOnlyInModes
				case DisplayableParameter.ShowStates.ShowParameter: 
				// ShowParameterDisabled is visible like ShowParameter; only enabling differs.
				case DisplayableParameter.ShowStates.ShowParameterDisabled:
					return isParentVisible;
				case DisplayableParameter.ShowStates.HideParameter:
					// Hidden unless the level is ShowAll.
					return (isParentVisible && PG_ParamVisibility.IsShowAll(visibilityContext));
				case DisplayableParameter.ShowStates.InitialSetupParameter:
					// Visible at ShowAll or InitialSetup levels only.
					return (isParentVisible && (PG_ParamVisibility.IsShowAll(visibilityContext) || PG_ParamVisibility.IsInitialSetup(visibilityContext)));
				default:
					// A rule value not handled here throws instead of silently showing.
					throw new Misc.Exceptions.IllegalDefaultCase(descShowState);
			}
		}//</IsVisible>

		public override bool IsPropertyEnabled(CompanionBase.Context context, string propertyNamePath)
		{
			// The instance-wide disable is checked before any per-property rule.
			if (_DisableInstance)
			{
				return false;
			}

			//If we don't have a companion rule defined for this PropertyName, we will always allow it to be enabled.
			if (_MapVisibilityRuleFromName.ContainsKey(propertyNamePath) == false)
				return true;	//Yes, show

			DisplayableParameter.ShowStates descShowState = (DisplayableParameter.ShowStates)this._MapVisibilityRuleFromName[propertyNamePath];

			switch (descShowState)
			{
				case DisplayableParameter.ShowStates.ShowParameterDisabled:
					// Read-only outside edit mode even though visible.
					return IsEditMode(); 

				default:

					return base.IsPropertyEnabled(context, propertyNamePath);
			}
		}//</IsEnabled>

		#endregion

		/// <summary>
		/// For each path with a display name, the display names of the paths it lies under and its
		/// own ("A", "A.B" for "A.B"), so that equal names of different groups can be told apart.
		/// A path without a display name stands under its own last name, noted in trace.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Msg>> GetDisambiguatedDisplayNameMsgs(CompanionBase.Context context, System.Text.StringBuilder trace)
		{
			var result = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Msg>>();
			foreach (string key in _DisplayName.Keys)
			{
				var names = new System.Collections.Generic.List<Msg>();
				string path = null;
				foreach (string name in key.Split('.'))
				{
					path = path == null ? name : path + "." + name;
					string displayName = GetPropertyDisplayName(context, path);
					if (displayName == null)
					{
						trace.AppendLine("No display name for '" + path + "'");
						displayName = name;
					}
					names.Add(Msg.L("@" + displayName));
				}
				result[key] = names;
			}
			return result;
		}

	}//</ParameterCompanionBase>
}
