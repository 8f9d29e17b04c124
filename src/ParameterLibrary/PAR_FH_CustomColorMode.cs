/*
 * Declares the Delta E parameter types: two persisted enum-valued settings and three command
 * buttons, all allowed under a PARGroup inside an InspectionBase. The two mode classes store their
 * value in the generic base's _Value, expose it through one serialized property and compare values
 * by enum equality. Each button class just routes _Button to the base's _InternalButton. Every
 * class calls initStatic with its own type from its static constructor, so per-type setup runs on
 * first use of that type.
 */
using System.Drawing.Design;

using System.Windows.Forms.Design;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.Attributes;
using ParameterLib;
using Selmerix.Localization;
using RegionOfInterestLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	[ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionBase) })]
	[PSerialization.Attributes.PSerializableIfContainedBy( typeof(PARGroup), new System.Type[] { typeof(InspectionBase) } )]
	public class PAR_DeltaE_CustomColorMode : PARAtomSimpleValue<PARCOMPANION_DeltaE_CustomColorMode, RemoteClassLib.InspectionUpdateCommands.DeltaECustomMode>
	{
		// Enum values compare by their underlying value, so this is exact member equality.
		protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.DeltaECustomMode rhs)
		{
			return (_Value == rhs);
		}

		// ###########################################
		[OptionalViewRoot( "@Delta E" )]
		[LocalizedCategory( 5639 , 1 , "@Delta E" , new object[] { } )]
		[PSerialization.Attributes.PSerializable]
		[PSerialization.Attributes.PSerializedAs("CustomColorMode")]
		public  RemoteClassLib.InspectionUpdateCommands.DeltaECustomMode _CustomColorMode
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		public PAR_DeltaE_CustomColorMode()
		{
            // A new parameter starts as FixedIndividual; the copy constructor instead takes its
            // value from the source through the base.
            _Value = RemoteClassLib.InspectionUpdateCommands.DeltaECustomMode.FixedIndividual;
		}

		public PAR_DeltaE_CustomColorMode(PAR_DeltaE_CustomColorMode src)
			: base(src)		{
		}

		static PAR_DeltaE_CustomColorMode()
		{
			// Passes the concrete type because the generic base is shared by many parameter
			// classes and cannot infer which one is being initialized.
			initStatic(typeof(PAR_DeltaE_CustomColorMode));
		}

	}

	[ContainmentInheritable( typeof( PARGroup ) , new System.Type[] { typeof( InspectionBase ) } )]
	[PSerialization.Attributes.PSerializableIfContainedBy( typeof( PARGroup ) , new System.Type[] { typeof( InspectionBase ) } )]
	public class PAR_DeltaE_ColorSetupMode : PARAtomSimpleValue<PARCOMPANION_DeltaE_ColorSetupMode, RemoteClassLib.InspectionUpdateCommands.DeltaEColorSetupMode>
	{
		protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.DeltaEColorSetupMode rhs)
		{
			return (_Value == rhs);
		}

		// ###########################################
		[LocalizedCategory( 5639 , 1 , "@Delta E" , new object[] { } )]
		[OptionalViewRoot( "@Delta E" )]
		[PSerialization.Attributes.PSerializable]
		[PSerialization.Attributes.PSerializedAs("ColorSetupMode")]
		public RemoteClassLib.InspectionUpdateCommands.DeltaEColorSetupMode _ColorSetupMode
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		// ###########################################
		public PAR_DeltaE_ColorSetupMode()
		{
			// Starts at the enum's zero value, unlike CustomColorMode, which names an explicit
			// member.
			_Value = default( RemoteClassLib.InspectionUpdateCommands.DeltaEColorSetupMode );
		}


		public PAR_DeltaE_ColorSetupMode(PAR_DeltaE_ColorSetupMode src)
			: base( src )		{
		}

		static PAR_DeltaE_ColorSetupMode()
		{
			initStatic( typeof( PAR_DeltaE_ColorSetupMode ) );
		}

	}

	/// <summary>
	/// Unlike the two mode parameters, the button classes carry no PSerialization attributes.
	/// </summary>
	[ContainmentInheritable( typeof( PARGroup ) , new System.Type[] { typeof( InspectionBase ) } )]
	public class PAR_DeltaE_AddCustomColor : PARAtom_Button<PARCOMPANION__DeltaE_AddCustomColor>
	{
		// Same category and view-root attributes as the other Delta E classes, with its own
		// CommandButtonAppearance caption.
		[LocalizedCategory( 5639 , 1 , "@Delta E" , new object[] { } )]
		[OptionalViewRoot( "@Delta E" )]
		[CommandButtonAppearance( 5662 , 1 , "@Add Custom Color" , new object[] { } )]
		public override ButtonProperty _Button
		{
			// Stores nothing itself; reads and writes go straight to the base's _InternalButton.
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		public PAR_DeltaE_AddCustomColor()
		{
		}

		public PAR_DeltaE_AddCustomColor(PAR_DeltaE_AddCustomColor src)
			: base( src )		{
		}

		static PAR_DeltaE_AddCustomColor()
		{
			initStatic( typeof( PAR_DeltaE_AddCustomColor ) );
		}

	}

	[ContainmentInheritable( typeof( PARGroup ) , new System.Type[] { typeof( InspectionBase ) } )]
	public class PAR_DeltaE_EditCustomColor : PARAtom_Button<PARCOMPANION__DeltaE_EditCustomColor>
	{
		[OptionalViewRoot( "@Delta E" )]
		[LocalizedCategory( 5639 , 1 , "@Delta E" , new object[] { } )]
		[CommandButtonAppearance( 5663 , 1 , "@Edit Custom Color" , new object[] { } )]
		public override ButtonProperty _Button
		{
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		public PAR_DeltaE_EditCustomColor()
		{
		}

		public PAR_DeltaE_EditCustomColor(PAR_DeltaE_EditCustomColor src)
			: base( src )		{
		}

		static PAR_DeltaE_EditCustomColor()
		{
			// Registers this button type's static data on first use, as each class in this file
			// does for itself.
			initStatic( typeof( PAR_DeltaE_EditCustomColor ) );
		}

	}

	[ContainmentInheritable( typeof( PARGroup ) , new System.Type[] { typeof( InspectionBase ) } )]
	public class PAR_DeltaE_DeleteCustomColor : PARAtom_Button<PARCOMPANION__DeltaE_DeleteCustomColor>
	{
		[OptionalViewRoot( "@Delta E" )]
		[LocalizedCategory( 5639 , 1 , "@Delta E" , new object[] { } )]
		[CommandButtonAppearance( 5664 , 1 , "@Delete Custom Color" , new object[] { } )]
		public override ButtonProperty _Button
		{
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		public PAR_DeltaE_DeleteCustomColor()
		{
		}

		public PAR_DeltaE_DeleteCustomColor(PAR_DeltaE_DeleteCustomColor src)
			: base( src )		{
		}

		static PAR_DeltaE_DeleteCustomColor()
		{
			initStatic( typeof( PAR_DeltaE_DeleteCustomColor ) );
		}

	}


}
