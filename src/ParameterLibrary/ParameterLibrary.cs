/*
 * Static helpers that walk a list of Variable handles over the object holding them and apply one
 * operation to each parameter value that supports it: initializing limits and defaults, setting
 * the owner, passing serialization stages, warning notifications, change logging, creation,
 * copying, saving and restoring state, and checking for nulls. Most helpers read each value
 * through Variable.getValue and use an "as" cast, so values of other types are passed over. Save
 * and restore run in three passes over the same list and pair each parameter with its state by
 * index. The rest declares parameter types: a sample group, an inspection-dependency parameter
 * with parsing and state support, a snap-region button, and two companions whose static
 * constructors fill shared name, display and visibility maps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Misc;
using Misc.Copying;
using Misc.Reflection;
using Misc.Serialization;
using Misc.StateManagement;
using Misc.ErrorReporting;
using Misc.Intellispec;
using Misc.PropertyDescriptionCompanion;

using ParameterLib;

using Selmerix.Localization;

using PSerialization;
using PSerialization.Attributes;

using InspectionManagerLib;
using InspectionManagerLib.Regions;

using SmartPropertyGridExtendedLib.Attributes;

using Logging;
using static Logging.Log;

using ParameterChangeLogging;

using LimitsLib;

namespace ParameterLibrary {
	/// <summary>
	/// Keeps no state of its own; every method gets the variable list and the object (or objects)
	/// the variables are read from and written to, and visits the variables in list order.
	/// </summary>
	public static class PARLibrary
	{
		public static void register( Type t )
		{
		}

		/// <summary>
		/// Initializes the limits of all parameters that have limits.
		/// </summary>
		/// <param name="parms"></param>
		public static void InitAllLimits( List<Variable> parms, InspectionBase owner, ref LogEntryList msgs )
		{
			// A null value also fails the "as" cast, so unset variables are skipped along with
			// values that don't support limits.
			foreach( Variable v in parms ) {
				IPARAtomWithLimits par = v.getValue( owner ) as IPARAtomWithLimits;
				if( par != null ) {
					// msgs is passed by ref through every call, so messages from all parameters
					// end up in the caller's list.
					par.InitLimits( ref msgs );
				}
			}
		}

		/// <summary>
		/// This is put in place to allow a set of defaults to be assigned when they wouldn't otherwise be assigned.
		/// </summary>
		/// <param name="parms"></param>
		public static void CreateAllDefaults( IList<Variable> parms, InspectionBase owner, ref LogEntryList msgs )
		{
			foreach( Variable v in parms ) {
				PARAtom param = v.getValue( owner ) as PARAtom;
				if( param != null ) {
					param.CreateDefaults( ref msgs );
				}
			}
		}

		/// <summary>
		/// Sets the Owner for all parameters that implement IHasInspectionOwner
		/// </summary>
		/// <param name="parms">All captive parameters</param>
		/// <param name="owner">The inspection that owns the captive parameters.</param>
		public static void SetOwnerOnAllParameters( IList<Variable> parms, InspectionBase owner )
		{
			foreach( Variable v in parms ) {
				IHasInspectionOwner par = v.getValue( owner ) as IHasInspectionOwner;
				if( par != null ) {
					par.SetOwner( owner );
				}
			}
		}


		/// <summary>
		/// The stage number and state reach only values that are both PARAtom and
		/// IHandleStagedSerializationState; they are passed on unchanged.
		/// </summary>
		public static void HandleAllSerializationStates( IList<Variable> parms, InspectionBase owner, int stage, SerializationHandler.State state )
		{
			foreach( Variable v in parms ) {
				PARAtom param = v.getValue( owner ) as PARAtom;
				if( param != null ) {
					IHandleStagedSerializationState spar = param as IHandleStagedSerializationState;
					if( spar != null ) {
						spar.HandleSerializationState( stage, state );
					}
				}
			}
		}

		/// <summary>
		/// Notifies any parameter with a value that implements INotifyWarningsOption whether warnings are being enabled or not.
		/// </summary>
		/// <param name="parms"></param>
		/// <param name="thisObj"></param>
		/// <param name="warningsEnabled"></param>
		public static void NotifyAllWarningsEnabledChangedHandlers( IList<Variable> parms, object thisObj, bool warningsEnabled )
		{
			foreach( Variable v in parms ) {
				INotifyWarningsOption par = v.getValue( thisObj ) as INotifyWarningsOption;
				if( par != null ) {
					par.Notify( warningsEnabled );
				}
			}
		}

		/// <summary>
		/// thisObj must be an InspectionBase whenever any value implements ILogAdjustedLimits, or
		/// the explicit cast below throws InvalidCastException.
		/// </summary>
		public static void	LogAllAdjustedLimits( IList<Variable> parms, object thisObj )
		{
			foreach( Variable v in parms ) {
				PARAtom param = v.getValue( thisObj ) as PARAtom;
				if( param != null ) {
					ILogAdjustedLimits value = param as ILogAdjustedLimits;
					if( value != null ) {
						// The variable's Name is handed over so the log entry can identify which
						// parameter's limits were adjusted.
						value.LogAdjustedLimits( v.Name, (InspectionBase) thisObj );
					}
				}
			}
		}

		/// <summary>
		/// Counterpart of EndChangeLogContext; both visit the same IChangeLogValueProvider values
		/// in list order.
		/// </summary>
		public static void	BeginChangeLogContext( IList<Variable> parms, object thisObj )
		{
			foreach( Variable v in parms ) {
				IChangeLogValueProvider par = v.getValue( thisObj ) as IChangeLogValueProvider;
				if( par != null ) {
					par.BeginChangeLogContext();
				}
			}
		}

		public static void	EndChangeLogContext( IList<Variable> parms, object thisObj )
		{
			foreach( Variable v in parms ) {
				IChangeLogValueProvider par = v.getValue( thisObj ) as IChangeLogValueProvider;
				if( par != null ) {
					par.EndChangeLogContext();
				}
			}
		}

		/// <summary>
		/// Collects values only from providers reporting a change, in list order; the result is an
		/// empty list, not null, when nothing changed.
		/// </summary>
		public static List<ChangeLogValueList>	GetChangedParameters( IList<Variable> parms, object thisObj )
		{
			List<ChangeLogValueList> data = new List<ChangeLogValueList>();
			foreach( Variable v in parms ) {
				IChangeLogValueProvider par = v.getValue( thisObj ) as IChangeLogValueProvider;
				if( par != null && par.GetHasValueChanged() ) {
					data.Add( par.GetValues() );
				}
			}
			return data;
		}


		/// <summary>
		/// Replaces every non-indirect value with a new instance, even one already set; indirect
		/// variables create through their own mechanism.
		/// </summary>
		public static void createAllParameters( IList<Variable> parms, object thisObj )
		{
			foreach( Variable v in parms ) {
				IndirectVar indVar = v as IndirectVar;
				if( indVar != null ) {
					indVar.createIndirectInstance( thisObj, IndirectVar.CreateMode.DEFAULT );
				} else {
					Type t = v.ValueType;
					// Looks up a public parameterless constructor; if ValueType has none,
					// GetConstructor returns null and the Invoke call throws.
					var ci = t.GetConstructor( Type.EmptyTypes );
					object newObj = ci.Invoke( null );
					v.setValue( thisObj, newObj );
				}
			}
		}

		/// <summary>
		/// Unlike createAllParameters, keeps values that are already set and only fills nulls;
		/// indirect variables still always go through createIndirectInstance.
		/// </summary>
		public static void	CreateAllNullParameters( IList<Variable> parms, object thisObj )
		{
			foreach( Variable v in parms ) {
				IndirectVar indVar = v as IndirectVar;
				if( indVar != null ) {
					indVar.createIndirectInstance( thisObj, IndirectVar.CreateMode.DEFAULT );
				}
				else if( v.getValue( thisObj ) == null ) {
					Type t = v.ValueType;
					var ci = t.GetConstructor( Type.EmptyTypes );
					object newObj = ci.Invoke( null );
					v.setValue( thisObj, newObj );
				}
			}
		}

		/// <summary>
		/// Some PARs declare extra fields that allow them to be cloned and serialized independent of the *other* properties and
		/// field in that class.
		/// So they need to be assigned a value when a containing class is cloned or blanked. This method is an abstraction of
		/// that functionality and should be called by all classes that contain parameters.
		/// </summary>
		/// <param name="parms"></param>
		/// <param name="thisObj"></param>
		public static void CreateMissingFieldsOrProperties( IList<Variable> parms, object thisObj )
		{
			for( int ind = 0; ind < parms.Count; ++ind ) {
				PARAtom par = parms[ind].getValue( thisObj ) as PARAtom;
				if( par != null ) {
					par.CreateMissingFieldsOrProperties();
				}
			}
		}

		/// <summary>
		/// Non-indirect values are copied through a constructor taking the value's own type, such
		/// as PARBASE_DependsOn(PARBASE_DependsOn); the new object is stored in assignTo and
		/// assignFrom keeps its own instance.
		/// </summary>
		public static void copyAllParameters( IList<Variable> parms, object assignTo, object assignFrom )
		{
			foreach( Variable v in parms ) {
				IndirectVar indVar = v as IndirectVar;
				if( indVar != null ) {
					indVar.copyIndirectInstance( assignTo, assignFrom, IndirectVar.CopyMode.DEFAULT, IndirectVar.CreateMode.DEFAULT );
				} else {
					Type t = v.ValueType;
					var ci = t.GetConstructor( new Type[] { v.ValueType } );
					object currObj = v.getValue( assignFrom );
					object newObj = ci.Invoke( new object[] { currObj } );
					v.setValue( assignTo, newObj );
				}
			}
		}

		/// <summary>
		/// Three passes so every notify-capable parameter gets BeginSave before any state is taken
		/// and EndSave only after all are taken.
		/// </summary>
		public static void saveAllStates( IList<Variable> parms, object thisObj, SavedState.Mode mode, List<SavedState> states )
		{
			// Notify all parameter's beginning of save cycle
			for( int ind = 0; ind < parms.Count; ++ind ) {
				ICanSaveStateWithNotify csspar = parms[ind].getValue( thisObj ) as ICanSaveStateWithNotify;
				if( csspar != null ) {
					csspar.BeginSave();
				}
			}
			// Save state of all parameters in order requested
			for( int ind = 0; ind < parms.Count; ++ind ) {
				// This pass calls saveState on every value, so each must implement ICanSaveState,
				// not only the notify-capable ones.
				ICanSaveState csspar = parms[ind].getValue( thisObj ) as ICanSaveState;
				// States are appended in parms order; restoreAllStates reads entry ind for
				// parameter ind, so a list that already held entries would pair parameters with
				// the wrong states.
				states.Add( csspar.saveState(mode) );
			}
			// Notify all parameter's end of save cycle
			for( int ind = 0; ind < parms.Count; ++ind ) {
				ICanSaveStateWithNotify csspar = parms[ind].getValue( thisObj ) as ICanSaveStateWithNotify;
				if( csspar != null ) {
					csspar.EndSave();
				}
			}
		}

		/// <summary>
		/// parms must be in the same order as when the states were saved, since matching is by
		/// position only.
		/// </summary>
		public static void restoreAllStates( IList<Variable> parms, object thisObj, List<SavedState> states )
		{
			// Notify all parameter's beginning of restore cycle
			for( int ind = 0; ind < parms.Count; ++ind ) {
				ICanSaveStateWithNotify csspar = parms[ind].getValue( thisObj ) as ICanSaveStateWithNotify;
				if( csspar != null ) {
					csspar.BeginRestore();
				}
			}
			// Restore state of all parameters in order requested
			for( int ind = 0; ind < parms.Count; ++ind ) {
				ICanSaveState csspar = parms[ind].getValue( thisObj ) as ICanSaveState;
				// A states list shorter than parms makes this index throw
				// ArgumentOutOfRangeException.
				csspar.restoreState( states[ind] );
			}
			// Notify all parameter's end of restore cycle
			for( int ind = 0; ind < parms.Count; ++ind ) {
				ICanSaveStateWithNotify csspar = parms[ind].getValue( thisObj ) as ICanSaveStateWithNotify;
				if( csspar != null ) {
					csspar.EndRestore();
				}
			}
		}

		/// <summary>
		/// Gathers the ShortSignature of each variable whose value is null and reports them
		/// together; the list is only allocated once a null is found.
		/// </summary>
		public static void verifyAllVariablesNonNull( IEnumerable<Variable> parms, object thisObj )
		{
			List<string> memberNames = null;
			foreach( Variable v in parms ) {
				object obj = v.getValue( thisObj );
				if( obj == null ) {
					if( memberNames == null ) {
						memberNames = new List<string>();
					}
					memberNames.Add( v.ShortSignature );
				}
			}
			if( memberNames != null ) {
				LogEntryList msgs = new LogEntryList( LogType.InternalError );
				// A header entry naming the object's type, then one entry per null member at the
				// next level.
				msgs.add( 0, Msg.L( "@Some parameters for object of type {0} are null:", Misc.Reflection.Reflection.Name.get( thisObj.GetType() ) ) );
				foreach( string str in memberNames ) {
					msgs.add( 1, Msg.L( "@{0}", str ) );
				}
				bool DEBUG = true;
				if( DEBUG ) {
					CommonErrorReports.showInternalErrorMessage();
				} else {
					Selmerix.Localization.Localized.MessageBox.Show( msgs.Entries );
				}
				// The messages go to the main log whichever branch above runs.
				Log.write( ISpecLog.Main, msgs );
			}
		}


	}



	/// <summary>
	/// Groups two parameters as properties.
	/// </summary>
	public class PARGROUP_ExampleGroup : PARGroup
	{
		public PAR_AmbientTechnique _First { get; set; }
		public PAR_AmbientNominalWithTolerance _Second { get; set; }
	}


	/// <summary>
	/// Parameter holding the InspectionID of another inspection, serialized under "DependsOn" and
	/// hidden from the property grid.
	/// </summary>
	[PSerialization.Attributes.PSerializedAsDefaultAttribute("DependsOn")]
	[ContainmentInheritable(typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(InspectionManagerLib.InspectionBase))]
	public class PARBASE_DependsOn : PARAtom {

		#region Fields and Properties

		[Browsable( false )]
		[PSerializable]
		[PSerializedAs( "DependsOn" )]
		public InspectionID _DependsOn {
			get { return m_dependsOn; }
			set { m_dependsOn = value; }
		}

		/// <summary>
		/// Reading forwards the ID of the stored InspectionID; writing replaces the whole
		/// InspectionID with a new one built from the number.
		/// </summary>
		[Browsable( false )]
		public int ID {
			get { return _DependsOn.ID; }
			set { _DependsOn = new InspectionID( value ); }
		}

		#endregion Fields and Properties

		#region Member Variables

		/// <summary>
		/// Starts as InspectionID.Undefined, so a new instance names no inspection until set.
		/// </summary>
		InspectionID m_dependsOn = InspectionID.Undefined;

		#endregion Member Variables



		public PARBASE_DependsOn() { }

		public PARBASE_DependsOn( PARBASE_DependsOn src ) {
			// The copy constructor copyAllParameters looks for; it builds a fresh InspectionID
			// from the source's.
			this.m_dependsOn = new InspectionID(src.m_dependsOn);
		}

		static PARBASE_DependsOn()
		{
			// Runs once before the type is first used, registering it with PARLibraryElement.
			PARLibraryElement.initStatic( typeof(PARBASE_DependsOn) );
		}


		#region Overrides of Object

		/// <summary>
		/// Explicit because it drops everything but the number; a null argument throws
		/// NullReferenceException.
		/// </summary>
		public static explicit operator int( PARBASE_DependsOn dependsOn ) {
			return dependsOn.ID;
		}

		public static implicit operator InspectionID( PARBASE_DependsOn dependsOn ) {
			return dependsOn._DependsOn;
		}

		/// <summary>
		/// Returns true if the dependent inspection is considered defined.
		/// I.e. if it has an ID greater than -1. Currently, ID 0 is SysX.
		/// </summary>
		/// <returns></returns>
		public bool isDefined()
		{
			return this._DependsOn.isDefined();
		}

		/// <summary>
		/// Attempts to parse a string and produce a PARBASE_DependsOn.  The string must be a value produced
		/// by InspectionID.ToString().
		/// </summary>
		/// <param name="s"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public static bool TryParse( string s, out PARBASE_DependsOn val )
		{
			// val is null whenever false is returned.
			val = null;
			InspectionID id;
			if( !InspectionID.TryParse( s, out id ) ) {
				return false;
			}
			// Built only after InspectionID.TryParse succeeds, so a result always holds a parsed
			// ID.
			val = new PARBASE_DependsOn() { _DependsOn = id };
			return true;
		}

		public override string ToString() {
			return this._DependsOn.ToString();
		}

        #endregion


		public override SavedState saveState( SavedState.Mode mode ) {
			// The saved state carries only the InspectionID; no other field of this type is kept.
			return new SavedState<InspectionID>( _DependsOn, null, null, mode );
		}

		public override void restoreState( SavedState state ) {
			// The state must come from this type's saveState, or the cast throws
			// InvalidCastException.
			this._DependsOn = ((SavedState<InspectionID>) state)._InstanceState;
		}
	}


	/// <summary>
	/// Button parameter whose serialized name, category and appearance are set on the overridden
	/// _Button property.
	/// </summary>
	[ContainmentInheritable( typeof(PARGroup), typeof( InspectionManagerLib.Regions.AdaptiveRegion ) )]
	public class PAR_AR_SnapRegionButton : PARAtom_Button<PARCOMPANION_AR_SnapRegionButton>
	{
		#region Public Overrides for Properties

		[PSerializedAs( "SnapRegionButton" )]
		[PSerializable]
		[Category( "@Adaptive Region" )]
		[CommandButtonAppearance( 3801, 0, "@Get Region" ) ]
		public override ButtonProperty _Button {
			// Forwards to the base's _InternalButton so the attributes here govern how that same
			// value is serialized and shown.
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		#endregion Public Overrides for Properties

		#region Constructors

		static PAR_AR_SnapRegionButton()
		{
			PARLibraryElement.initStatic( typeof(PAR_AR_SnapRegionButton) );
		}

		public PAR_AR_SnapRegionButton() { }
		public PAR_AR_SnapRegionButton( PAR_AR_SnapRegionButton src ) : base( src ) { }
		#endregion Constructors

	}


	/// <summary>
	/// Companion for a snap-reference button; every instance shares one set of maps built once in
	/// the static constructor.
	/// </summary>
	public class PARCOMPANION_SnapReferenceButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_SnapReferenceButton>
	{
		private const string s_name_INSTANCE = "";

		#region Static Constructor (initializes the maps)

		protected static readonly CompanionBase.Maps s_maps;

		static PARCOMPANION_SnapReferenceButton()
		{
			s_maps = new CompanionBase.Maps();

			// Insert information into maps (necessary for copying code properly)
			s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE");
			// The display name and description are registered as defaults for the single entry
			// key.
			s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Set_Reference.PatternMatch );
			s_maps.AddDefaultDescription( s_name_INSTANCE, Str.Click_to_use_the_current_image_and_region_as_reference_.Dflt );

			ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, show );

			// Marks the entry so changing it triggers a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// The reverse map is built from the finished forward map, so it must stay after every
			// referenceNameFromPropertyName entry is added.
			foreach( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName ) {
				s_maps.propertyNameFromReferenceName.Add( kvp.Value, kvp.Key );
			}
		}
		/// <summary>
		/// Returns the static maps, so a change to them affects every instance.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		#endregion Static Constructor (initializes the maps)


		#region Constructor

		// Standard Companion Constructor
		public PARCOMPANION_SnapReferenceButton( Misc.Reflection.PropertyItem prop, bool isRoot ) : base( prop, isRoot ) { }

		#endregion Constructor


		#region Implementation of ICopyable<PARCOMPANION_SnapReferenceButton>

		public PARCOMPANION_SnapReferenceButton( PARCOMPANION_SnapReferenceButton src ) : base( src ) { }

		/// <summary>
		/// Copies through the copy constructor; the non-generic getCopy_ below delegates here so
		/// both paths give the same result.
		/// </summary>
		PARCOMPANION_SnapReferenceButton ICopyable<PARCOMPANION_SnapReferenceButton>.getCopy()
		{
			return new PARCOMPANION_SnapReferenceButton( this );
		}

		#endregion Implementation of ICopyable<PARCOMPANION_SnapReferenceButton>

		#region Implementation of ICopyable

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_SnapReferenceButton>)this).getCopy();
		}

		#endregion Implementation of ICopyable

		/// <summary>
		/// Parameterless constructor kept for code that creates collection items without arguments.
		/// </summary>
		public PARCOMPANION_SnapReferenceButton() { } // DO NOT REMOVE: Important! Used in initializing collections
	}

	/// <summary>
	/// Companion for a boolean show-edges option, built the same way as the snap-reference
	/// companion.
	/// </summary>
	public class PARCOMPANION_ShowEdges : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowEdges>
	{
		private const string s_name_INSTANCE = "";

		#region Static Constructor (initializes the maps)

		protected static readonly CompanionBase.Maps s_maps;

		static PARCOMPANION_ShowEdges()
		{
			s_maps = new CompanionBase.Maps();

			// Insert information into maps (necessary for copying code properly)
			s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE");
			// The display name and description are registered as defaults for the single entry
			// key.
			s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Show_Edges.Dflt );
			s_maps.AddDefaultDescription( s_name_INSTANCE, Str.Mark_the_location_of_the_feature_edges_.Dflt );

			ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, show );

			// Marks the entry so toggling it triggers a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// The reverse map is filled only after the forward map is complete, so it must stay
			// last.
			foreach( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName ) {
				s_maps.propertyNameFromReferenceName.Add( kvp.Value, kvp.Key );
			}
		}
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		#endregion Static Constructor (initializes the maps)

		#region Constructor

		// Standard Companion Constructor
		public PARCOMPANION_ShowEdges( Misc.Reflection.PropertyItem prop, bool isRoot ) : base( prop, isRoot ) { }
		#endregion Constructor

		#region Implementation of ICopyable<PARCOMPANION_ShowEdges>

		public PARCOMPANION_ShowEdges( PARCOMPANION_ShowEdges src ) : base( src ) { }

		/// <summary>
		/// Copies through the copy constructor; getCopy_ below delegates here.
		/// </summary>
		PARCOMPANION_ShowEdges ICopyable<PARCOMPANION_ShowEdges>.getCopy()
		{
			return new PARCOMPANION_ShowEdges( this );
		}

		#endregion Implementation of ICopyable<PARCOMPANION_ShowEdges>

		#region Implementation of ICopyable

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_ShowEdges>)this).getCopy();
		}

		#endregion Implementation of ICopyable

		/// <summary>
		/// Parameterless constructor kept for code that creates collection items without arguments.
		/// </summary>
		public PARCOMPANION_ShowEdges() { } // DO NOT REMOVE: Important! Used in initializing collections
	}
}
