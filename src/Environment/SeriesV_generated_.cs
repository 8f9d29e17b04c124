using System;
using Environment;

namespace Environment
{
	public partial class SeriesV : Environment.System
	{
		/// <summary>
		/// Items required only while development work on Series V is in progress
		/// </summary>
		public partial class WhileImplementing : Environment.Group
		{
			public partial class SnapshotSampling : Environment.BoolItem
			{
				static SnapshotSampling()
				{
					// Reading WhileImplementing.TheInstance runs that group's static
					// initialization first if it has not run. If this line is reached from that
					// group's own initialization, the value read here is still null.
					s_theInstance = new SnapshotSampling(WhileImplementing.TheInstance);
                    // Registration follows construction; the parent is named by type, so this does
                    // not depend on the instance passed above.
                    registerSubNode(typeof(WhileImplementing), TheInstance);
				}

			}

			/// <summary>
			/// Used to protect updated items in reports from inadverted user access while implementation is in progress.
			/// </summary>
			public partial class Reports : Environment.BoolItem
			{
				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.Reports BoolItem
				/// </summary>
				private static readonly Reports s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Used to protect updated items in reports from inadverted user access while implementation is in progress.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						// Every item in this file defaults to false, so each one stays off until
						// it is set.
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						// Returned as a literal, not taken from the type name; renaming the class
						// leaves it unchanged.
						return "Reports";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool Off
				{
					get
					{
						// Derived from On, so the two never disagree.
						return !On;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool On
				{
					get
					{
						// Not cached here; each call reads EffectiveValue from the singleton, so a
						// change through the setter is seen on the next read.
						return TheInstance.EffectiveValue;
					}
					// Sets the value of the boolean item.
					set
					{
						// Only the WhileImplementing items expose a setter; items in the other
						// groups are read-only through On.
						TheInstance.SetValue(value);
					}
				}

				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.Reports BoolItem
				/// </summary>
				internal static Reports TheInstance
				{
					get
					{
						// Null if read while this type's static constructor is still in progress
						// on the same thread.
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public Reports(WhileImplementing parent)
					: base(parent)
				{
				}

				static Reports()
				{
					// The group is read first, so WhileImplementing is initialized before this
					// item. The public constructor does not stop further instances, but only this
					// one is registered here.
					s_theInstance = new Reports(WhileImplementing.TheInstance);
                    // Registered by the group type, after s_theInstance is assigned so TheInstance
                    // is not null here.
                    registerSubNode(typeof(WhileImplementing), TheInstance);
				}

			}

			/// <summary>
			/// Enable while working on the Fallen Bottles feature to prevent indadvertent access to work in progress.
			/// </summary>
			public partial class FallenBottles : Environment.BoolItem
			{
				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.FallenBottles BoolItem
				/// </summary>
				private static readonly FallenBottles s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Enable while working on the Fallen Bottles feature to prevent indadvertent access to work in progress.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "FallenBottles";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
					// Sets the value of the boolean item.
					set
					{
						TheInstance.SetValue(value);
					}
				}

				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.FallenBottles BoolItem
				/// </summary>
				internal static FallenBottles TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public FallenBottles(WhileImplementing parent)
					: base(parent)
				{
				}

				static FallenBottles()
				{
					// WhileImplementing is initialized by this read if it has not been yet.
					s_theInstance = new FallenBottles(WhileImplementing.TheInstance);
                    registerSubNode(typeof(WhileImplementing), TheInstance);
				}

			}

			/// <summary>
			/// Enable while working on SPC reports to protect against inadvertent access.
			/// </summary>
			public partial class SPCReports : Environment.BoolItem
			{
				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.SPCReports BoolItem
				/// </summary>
				private static readonly SPCReports s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Enable while working on SPC reports to protect against inadvertent access.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "SPCReports";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
					// Sets the value of the boolean item.
					set
					{
						TheInstance.SetValue(value);
					}
				}

				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.SPCReports BoolItem
				/// </summary>
				internal static SPCReports TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public SPCReports(WhileImplementing parent)
					: base(parent)
				{
				}

				static SPCReports()
				{
					// Same order as the other items: group read, instance created, then
					// registered.
					s_theInstance = new SPCReports(WhileImplementing.TheInstance);
                    registerSubNode(typeof(WhileImplementing), TheInstance);
				}

			}
			
			/// <summary>
			/// Enable while working on the Part Tracker Aggregate Correlation feature to prevent inadvertent access.
			/// </summary>
			public partial class AggregateCorrelation : Environment.BoolItem
			{
				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.AggregateCorrelation BoolItem
				/// </summary>
				private static readonly AggregateCorrelation s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Enable while implementing / working on the Part Tracker Aggregate Correlation feature to prevent inadvertent access.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "AggregateCorrelation";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean value of item</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
					// Sets the value of the boolean item.
					set
					{
						TheInstance.SetValue(value);
					}
				}

				/// <summary>
				/// Singleton instance of SeriesV.WhileImplementing.AggregateCorrelation BoolItem
				/// </summary>
				internal static AggregateCorrelation TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public AggregateCorrelation(WhileImplementing parent)
					: base(parent)
				{
				}

				static AggregateCorrelation()
				{
					// The instance must exist before registerSubNode below, which reads
					// TheInstance.
					s_theInstance = new AggregateCorrelation(WhileImplementing.TheInstance);
                    registerSubNode(typeof(WhileImplementing), TheInstance);
				}

			}

		}

		/// <summary>
		/// Items applying to the inspection editing tree view
		/// </summary>
		public partial class PartTreeView : Environment.Group
		{
			/// <summary>
			/// Description of this node
			/// </summary>
			private static readonly string s_description;

			/// <summary>
			/// Singleton PartTreeView instance
			/// </summary>
			private static readonly PartTreeView s_theInstance;

			/// <summary>
			/// Name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string Name
			{
				get
				{
					// A literal, independent of the class name.
					return "PartTreeView";
				}
			}

			/// <summary>
			/// Short name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string ShortName
			{
				get
				{
					// Return Name, which is already short
					return Name;
				}
			}

			/// <summary>
			/// Description for this node
			/// </summary>
			/// <value>Description string</value>
			internal override string Description
			{
				get
				{
					// s_description is assigned in the static constructor before the only instance
					// is created, so this never returns null.
					return s_description;
				}
			}

			/// <summary>
			/// Singleton PartTreeView instance
			/// </summary>
			internal static PartTreeView TheInstance
			{
				get
				{
					// Null if read while this group's static constructor is still running on the
					// same thread, as happens when the field initializers above reach a sub-item's
					// static constructor.
					return s_theInstance;
				}
			}

            /// <summary>
            /// These initializers run before the base constructor, inside the new PartTreeView call
            /// in the static constructor, while s_theInstance is still null. Reading each
            /// TheInstance runs that item's static constructor if it has not run yet, and that
            /// constructor then passes a null PartTreeView.TheInstance as the parent. If an item
            /// type is touched first instead, its own field here reads null, because that item's
            /// static constructor is already in progress on the same thread.
            /// </summary>
            protected ShowRefreshEnvironment ShowRefreshEnvironmentInstance = ShowRefreshEnvironment.TheInstance;

            protected EnableNotImplementedInspections EnableNotImplementedInspectionsInstance = EnableNotImplementedInspections.TheInstance;

            protected ShowTestInspections ShowTestInspectionsInstance = ShowTestInspections.TheInstance;

            protected ShowDebugClick ShowDebugClickInstance = ShowDebugClick.TheInstance;

            protected ShowChangeSensorType ShowChangeSensorTypeInstance = ShowChangeSensorType.TheInstance;

            protected ChangeLogViewerColorLegend ChangeLogViewerColorLegendInstance = ChangeLogViewerColorLegend.TheInstance;

            /// <summary>
            /// A new item added to this group needs a field like these; otherwise its static
            /// constructor runs only when the item is first read, not when the group is built.
            /// </summary>
            protected AddingTreeViewViewModeButton AddingTreeViewViewModeButtonInstance = AddingTreeViewViewModeButton.TheInstance;

			/// <summary>
			/// Class constructor
			/// </summary>
			/// <param name="parent">Parent of this node</param>
			private PartTreeView(SeriesV parent) : base(parent)
			{
			}

			/// <summary>
			/// Runs once per application domain, on first access to any static member of
			/// PartTreeView, including an access made from a sub-item's static constructor.
			/// </summary>
			static PartTreeView()
			{
				// Assigned before the instance is created, so Description already has its value if
				// it is read while the sub-items are being built.
				s_description = "Items applying to the inspection editing tree view";
				// Reading SeriesV.TheInstance runs SeriesV's static initialization first if
				// needed, so the parent exists before this group. The constructor is private, so
				// this is the only PartTreeView instance.
				s_theInstance = new PartTreeView(SeriesV.TheInstance);
				if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
					throw new InvalidOperationException("Parent is already set to a different instance");
                // Registered under the SeriesV type, not through the parent instance passed to the
                // constructor.
                registerSubNode(typeof(SeriesV), TheInstance);
				// Called last, once s_theInstance is assigned and the group is registered. Items
				// built by the field initializers above were given a null group while this
				// instance was being constructed.
				TheInstance.setParentOnSubNodes();
			}

			/// <summary>
			/// Shows a special menu item 'Refresh Environment,' which 
			/// reloads the environment settings when clicked.
			/// </summary>
			public partial class ShowRefreshEnvironment : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.ShowRefreshEnvironment instance
				/// </summary>
				private static readonly ShowRefreshEnvironment s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Shows a special menu item 'Refresh Environment,' which  reloads the environment settings when clicked.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "ShowRefreshEnvironment";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						// Read-only: this group's items cannot be switched from code through On.
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						// Derived from On, so it follows any change in the effective value.
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.ShowRefreshEnvironment BoolItem
				/// </summary>
				internal static ShowRefreshEnvironment TheInstance
				{
					get
					{
						// Null while ShowRefreshEnvironment's static constructor is still running,
						// for example when PartTreeView's field initializers are reached from that
						// constructor.
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public ShowRefreshEnvironment(PartTreeView parent)
					: base(parent)
				{
				}

				static ShowRefreshEnvironment()
				{
					// Null is passed here when this runs from PartTreeView's field initializers,
					// since the group's s_theInstance is not yet assigned then.
					s_theInstance = new ShowRefreshEnvironment(PartTreeView.TheInstance);
                    // Registers under the PartTreeView type, so registration works even when the
                    // parent passed above was null.
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}
			}

			/// <summary>
			/// Enable inspections marked as 'Not Implemented' so that they can be edited during development
			/// </summary>
			public partial class EnableNotImplementedInspections : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.EnableNotImplementedInspections instance
				/// </summary>
				private static readonly EnableNotImplementedInspections s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Enable inspections marked as 'Not Implemented' so that they can be edited during development";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "EnableNotImplementedInspections";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.EnableNotImplementedInspections BoolItem
				/// </summary>
				internal static EnableNotImplementedInspections TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public EnableNotImplementedInspections(PartTreeView parent)
					: base(parent)
				{
				}

				static EnableNotImplementedInspections()
				{
					// Receives a null parent when reached from PartTreeView's construction.
					s_theInstance = new EnableNotImplementedInspections(PartTreeView.TheInstance);
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}
			}

			/// <summary>
			/// Display test inspections, such as Algorithm_Test_1, allowing them to be edited
			/// </summary>
			public partial class ShowTestInspections : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.ShowTestInspections instance
				/// </summary>
				private static readonly ShowTestInspections s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Display test inspections, such as Algorithm_Test_1, allowing them to be edited";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "ShowTestInspections";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.ShowTestInspections BoolItem
				/// </summary>
				internal static ShowTestInspections TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public ShowTestInspections(PartTreeView parent)
					: base(parent)
				{
				}

				static ShowTestInspections()
				{
					// Same as the other PartTreeView items: the parent read here is null while the
					// group is still being built.
					s_theInstance = new ShowTestInspections(PartTreeView.TheInstance);
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}
			}
			
			/// <summary>
			/// Shows a special context menu item 'Debug Click' in the tree view, which 
			/// can be used to hook debug methods - for example to display a test form.
			/// </summary>
			public partial class ShowDebugClick : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.ShowDebugClick instance
				/// </summary>
				private static readonly ShowDebugClick s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Shows a special context menu item 'Debug Click' in the tree view, which can be used to hook debug methods - for example to display a test form.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "ShowDebugClick";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.ShowDebugClick BoolItem
				/// </summary>
				internal static ShowDebugClick TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public ShowDebugClick(PartTreeView parent)
					: base(parent)
				{
				}

				static ShowDebugClick()
				{
					// If this type is touched before PartTreeView, this read starts PartTreeView's
					// initialization, and the group's ShowDebugClickInstance field then reads
					// null.
					s_theInstance = new ShowDebugClick(PartTreeView.TheInstance);
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}

			}

			/// <summary>
			/// Shows a menu item allowing to select the sensor type, overwriting the setting 
			/// that came from the lane configuration.
			/// </summary>
			public partial class ShowChangeSensorType : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.ShowChangeSensorType instance
				/// </summary>
				private static readonly ShowChangeSensorType s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Shows a menu item allowing to select the sensor type, overwriting the setting that came from the lane configuration.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "ShowChangeSensorType";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.ShowChangeSensorType BoolItem
				/// </summary>
				internal static ShowChangeSensorType TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public ShowChangeSensorType(PartTreeView parent)
					: base(parent)
				{
				}

				static ShowChangeSensorType()
				{
					// The parent is null when PartTreeView's field initializers are what trigger
					// this constructor.
					s_theInstance = new ShowChangeSensorType(PartTreeView.TheInstance);
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}
			}

			/// <summary>
			/// While implementing feature
			/// </summary>
			public partial class ChangeLogViewerColorLegend : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.ChangeLogViewerColorLegend instance
				/// </summary>
				private static readonly ChangeLogViewerColorLegend s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "While implementing feature";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "ChangeLogViewerColorLegend";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.ChangeLogViewerColorLegend BoolItem
				/// </summary>
				internal static ChangeLogViewerColorLegend TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public ChangeLogViewerColorLegend(PartTreeView parent)
					: base(parent)
				{
				}

				static ChangeLogViewerColorLegend()
				{
					// Same parent rule as the other PartTreeView items.
					s_theInstance = new ChangeLogViewerColorLegend(PartTreeView.TheInstance);
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}
			}

			/// <summary>
			/// While implementing the ViewMode button for the PartTreeView 
			/// (will replace the View context menu, which is not easily discoverable)
			/// </summary>
			public partial class AddingTreeViewViewModeButton : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartTreeView.AddingTreeViewViewModeButton instance
				/// </summary>
				private static readonly AddingTreeViewViewModeButton s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "While implementing the ViewMode button for the PartTreeView (will replace the View context menu, which is not easily discoverable)";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "AddingTreeViewViewModeButton";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartTreeView.AddingTreeViewViewModeButton BoolItem
				/// </summary>
				internal static AddingTreeViewViewModeButton TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public AddingTreeViewViewModeButton(PartTreeView parent)
					: base(parent)
				{
				}

				static AddingTreeViewViewModeButton()
				{
					// Same parent rule as the other PartTreeView items.
					s_theInstance = new AddingTreeViewViewModeButton(PartTreeView.TheInstance);
                    registerSubNode(typeof(PartTreeView), TheInstance);
				}
			}
		}

		/// <summary>
		/// items applying to the log reader
		/// </summary>
		public partial class LogReader : Environment.Group
		{
			/// <summary>
			/// Description of this node
			/// </summary>
			private static readonly string s_description;

			/// <summary>
			/// Singleton LogReader instance
			/// </summary>
			private static readonly LogReader s_theInstance;

			/// <summary>
			/// Name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string Name
			{
				get
				{
					return "LogReader";
				}
			}

			/// <summary>
			/// Short name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string ShortName
			{
				get
				{
					// Return Name, which is already short
					return Name;
				}
			}

			/// <summary>
			/// Description for this node
			/// </summary>
			/// <value>Description string</value>
			internal override string Description
			{
				get
				{
					return s_description;
				}
			}

			/// <summary>
			/// Singleton LogReader instance
			/// </summary>
			internal static LogReader TheInstance
			{
				get
				{
					// Null while LogReader's static constructor is in progress on this thread.
					return s_theInstance;
				}
			}

            /// <summary>
            /// Same order as in PartTreeView: this runs before the base constructor and while
            /// LogReader's s_theInstance is still null, so an item created here gets a null parent.
            /// </summary>
            protected AllowShowInternalDetails AllowShowInternalDetailsInstance = AllowShowInternalDetails.TheInstance;

            protected WhileRefactoring WhileRefactoringInstance = WhileRefactoring.TheInstance;

            protected WaitAllowDebuggerAttach WaitAllowDebuggerAttachInstance = WaitAllowDebuggerAttach.TheInstance;

            /// <summary>
            /// A new LogReader item needs a field like these to be created together with the group.
            /// </summary>
            protected Debugging DebuggingInstance = Debugging.TheInstance;

			/// <summary>
			/// Class constructor
			/// </summary>
			/// <param name="parent">Parent of this node</param>
			private LogReader(SeriesV parent) : base(parent)
			{
			}

			/// <summary>
			/// Runs once, on first access to LogReader, whether from outside or from one of its
			/// items' static constructors.
			/// </summary>
			static LogReader()
			{
				// Set before the instance exists so Description is never null.
				s_description = "items applying to the log reader";
				// SeriesV is initialized first by this read; the private constructor keeps this
				// the only LogReader.
				s_theInstance = new LogReader(SeriesV.TheInstance);
				if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
					throw new InvalidOperationException("Parent is already set to a different instance");
                // Registration by parent type does not depend on the instance passed to the
                // constructor.
                registerSubNode(typeof(SeriesV), TheInstance);
				// Must stay after the assignment and registration above; items created by the
				// field initializers saw a null LogReader until now.
				TheInstance.setParentOnSubNodes();
			}

			/// <summary>
			/// Display a control that can be used to show internal details
			/// of the log (such as markup entries). Used for debugging.
			/// </summary>
			public partial class AllowShowInternalDetails : Environment.BoolItem
			{
				/// <summary>
				/// Singleton LogReader.AllowShowInternalDetails instance
				/// </summary>
				private static readonly AllowShowInternalDetails s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Display a control that can be used to show internal details of the log (such as markup entries). Used for debugging.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "AllowShowInternalDetails";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton LogReader.AllowShowInternalDetails instance
				/// </summary>
				internal static AllowShowInternalDetails TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public AllowShowInternalDetails(LogReader parent) : base(parent)
				{
				}

				static AllowShowInternalDetails()
				{
					// Null here when reached from LogReader's field initializers.
					s_theInstance = new AllowShowInternalDetails(LogReader.TheInstance);
                    // Registers by type after TheInstance is assigned.
                    registerSubNode(typeof(LogReader), TheInstance);
				}
			}

			/// <summary>
			/// Code used while refactoring the log reader
			/// </summary>
			public partial class WhileRefactoring : Environment.BoolItem
			{
				/// <summary>
				/// Singleton LogReader.WhileRefactoring instance
				/// </summary>
				private static readonly WhileRefactoring s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Code used while refactoring the log reader";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "WhileRefactoring";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton LogReader.WhileRefactoring instance
				/// </summary>
				internal static WhileRefactoring TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public WhileRefactoring(LogReader parent) : base(parent)
				{
				}

				static WhileRefactoring()
				{
					// Same parent rule as the other LogReader items.
					s_theInstance = new WhileRefactoring(LogReader.TheInstance);
                    registerSubNode(typeof(LogReader), TheInstance);
				}
			}

			/// <summary>
			/// When true, the log reader shows a message box immediately when the process is started, allowing
			/// to attach the debugger before continuing
			/// </summary>
			public partial class WaitAllowDebuggerAttach : Environment.BoolItem
			{
				/// <summary>
				/// Singleton LogReader.WaitAllowDebuggerAttach instance
				/// </summary>
				private static readonly WaitAllowDebuggerAttach s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "When true, the log reader shows a message box immediately when the process is started, allowing to attach the debugger before continuing";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "WaitAllowDebuggerAttach";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton LogReader.WaitAllowDebuggerAttach instance
				/// </summary>
				internal static WaitAllowDebuggerAttach TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public WaitAllowDebuggerAttach(LogReader parent) : base(parent)
				{
				}

				static WaitAllowDebuggerAttach()
				{
					// Same parent rule as the other LogReader items.
					s_theInstance = new WaitAllowDebuggerAttach(LogReader.TheInstance);
                    registerSubNode(typeof(LogReader), TheInstance);
				}
			}

			/// <summary>
			/// Enable items that should only be shown during debugging.
			/// </summary>
			public partial class Debugging : Environment.BoolItem
			{
				/// <summary>
				/// Singleton LogReader.Debugging instance
				/// </summary>
				private static readonly Debugging s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Enable items that should only be shown during debugging.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "Debugging";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton LogReader.Debugging instance
				/// </summary>
				internal static Debugging TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public Debugging(LogReader parent) : base(parent)
				{
				}

				static Debugging()
				{
					// Same parent rule as the other LogReader items.
					s_theInstance = new Debugging(LogReader.TheInstance);
                    registerSubNode(typeof(LogReader), TheInstance);
				}
			}
		}

		public partial class Compatibility : Environment.Group
		{
			/// <summary>
			/// Description of this node
			/// </summary>
			private static readonly string s_description;

			/// <summary>
			/// Singleton Compatibility instance
			/// </summary>
			private static readonly Compatibility s_theInstance;

			/// <summary>
			/// Name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string Name
			{
				get
				{
					return "Compatibility";
				}
			}

			/// <summary>
			/// Short name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string ShortName
			{
				get
				{
					// Return Name, which is already short
					return Name;
				}
			}

			/// <summary>
			/// Description for this node
			/// </summary>
			/// <value>Description string</value>
			internal override string Description
			{
				get
				{
					return s_description;
				}
			}

			/// <summary>
			/// Singleton Compatibility instance
			/// </summary>
			internal static Compatibility TheInstance
			{
				get
				{
					return s_theInstance;
				}
			}

            /// <summary>
            /// Read during construction, before the base constructor and while Compatibility's
            /// s_theInstance is still null; the item created here gets a null parent.
            /// </summary>
            protected UseLegacyAddressFormats UseLegacyAddressFormatsInstance = UseLegacyAddressFormats.TheInstance;

			/// <summary>
			/// Class constructor
			/// </summary>
			/// <param name="parent">Parent of this node</param>
			private Compatibility(SeriesV parent) : base(parent)
			{
			}

			/// <summary>
			/// Runs once, on first access to Compatibility or through UseLegacyAddressFormats'
			/// static constructor.
			/// </summary>
			static Compatibility()
			{
				// Assigned before the instance is created so Description is never null.
				s_description = "Items pertaining to compatibility";
				// The private constructor makes this the only Compatibility instance.
				s_theInstance = new Compatibility(SeriesV.TheInstance);
				if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
					throw new InvalidOperationException("Parent is already set to a different instance");
                registerSubNode(typeof(SeriesV), TheInstance);
				// Stays last, after s_theInstance is set; the legacy address item may have been
				// built with a null parent during the field initializer above.
				TheInstance.setParentOnSubNodes();
			}

			public partial class UseLegacyAddressFormats : Environment.BoolItem
			{
				/// <summary>
				/// Singleton Compatibility.UseLegacyAddressFormats instance
				/// </summary>
				private static readonly UseLegacyAddressFormats s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
                        // Rebuilt by concatenation on every read. Each piece but the last ends
                        // with a space, so the words stay separated when joined.
                        string s = "When enabled, MAC and IP addresses are saved in their \"legacy\" formats: ";
                        s += "MAC addresses are stored as six decimal values with a separate \"<element>\" ";
                        s += "XML sub-element for each byte, and IP addresses are stored as a single decimal ";
                        s += "value.  Enabling this will allow the configuration files to be backwards ";
                        s += "compatible with earlier versions of the Series V software.";
                        return s;
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						// False keeps addresses in the newer format unless the item is switched
						// on.
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "UseLegacyAddressFormats";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
                        // Unlike every other item and group in this file, ShortName differs from
                        // Name here.
                        return "LegacyAddresses";
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						// Read on every call; a caller that stores the result does not see later
						// changes.
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton Compatibility.UseLegacyAddressFormats instance
				/// </summary>
				internal static UseLegacyAddressFormats TheInstance
				{
					get
					{
						// Null while this type's static constructor is still running.
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public UseLegacyAddressFormats(Compatibility parent) : base(parent)
				{
				}

				static UseLegacyAddressFormats()
				{
					// Null here when reached from Compatibility's field initializer.
					s_theInstance = new UseLegacyAddressFormats(Compatibility.TheInstance);
                    // Registration by the Compatibility type, so it is not tied to the instance
                    // passed above.
                    registerSubNode(typeof(Compatibility), TheInstance);
				}
			}
		}
		
		/// <summary>
		/// Items applying to part programs
		/// </summary>
		public partial class PartPrograms : Environment.Group
		{
			/// <summary>
			/// Description of this node
			/// </summary>
			private static readonly string s_description;

			/// <summary>
			/// Singleton PartPrograms instance
			/// </summary>
			private static readonly PartPrograms s_theInstance;

			/// <summary>
			/// Name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string Name
			{
				get
				{
					return "PartPrograms";
				}
			}

			/// <summary>
			/// Short name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string ShortName
			{
				get
				{
					// Return Name, which is already short
					return Name;
				}
			}

			/// <summary>
			/// Description for this node
			/// </summary>
			/// <value>Description string</value>
			internal override string Description
			{
				get
				{
					return s_description;
				}
			}

			/// <summary>
			/// Singleton PartPrograms instance
			/// </summary>
			internal static PartPrograms TheInstance
			{
				get
				{
					return s_theInstance;
				}
			}

            /// <summary>
            /// As in the other groups, these run before the base constructor while PartPrograms'
            /// s_theInstance is still null, so items created here get a null parent.
            /// </summary>
            protected WhileImplementingLoadOnDemand WhileImplementingLoadOnDemandInstance = WhileImplementingLoadOnDemand.TheInstance;

            protected DisplayID DisplayIDInstance = DisplayID.TheInstance;

            protected DisplayIndicatesIfNotLoaded DisplayIndicatesIfNotLoadedInstance = DisplayIndicatesIfNotLoaded.TheInstance;

			/// <summary>
			/// Class constructor
			/// </summary>
			/// <param name="parent">Parent of this node</param>
			private PartPrograms(SeriesV parent) : base(parent)
			{
			}

			/// <summary>
			/// Runs once per application domain, on first access to PartPrograms or one of its
			/// items.
			/// </summary>
			static PartPrograms()
			{
				s_description = "Items applying to part programs";
				// The private constructor makes this the only PartPrograms instance; SeriesV is
				// initialized first by the read of its TheInstance.
				s_theInstance = new PartPrograms(SeriesV.TheInstance);
				if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
					throw new InvalidOperationException("Parent is already set to a different instance");
                registerSubNode(typeof(SeriesV), TheInstance);
				// Called after the group is assigned and registered; earlier, any item built by
				// the field initializers saw a null PartPrograms.
				TheInstance.setParentOnSubNodes();
			}

			/// <summary>
			/// Enabled while implementing issue #495
			/// </summary>
			public partial class WhileImplementingLoadOnDemand : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartPrograms.WhileImplementingLoadOnDemand instance
				/// </summary>
				private static readonly WhileImplementingLoadOnDemand s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "Enabled while implementing issue #495";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "WhileImplementingLoadOnDemand";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartPrograms.WhileImplementingLoadOnDemand instance
				/// </summary>
				internal static WhileImplementingLoadOnDemand TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public WhileImplementingLoadOnDemand(PartPrograms parent) : base(parent)
				{
				}

				static WhileImplementingLoadOnDemand()
				{
					// Null here when reached from PartPrograms' field initializers.
					s_theInstance = new WhileImplementingLoadOnDemand(PartPrograms.TheInstance);
                    registerSubNode(typeof(PartPrograms), TheInstance);
				}
			}

			/// <summary>
			/// In the user interface display the part program's unique id.
			/// </summary>
			public partial class DisplayID : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartPrograms.DisplayID instance
				/// </summary>
				private static readonly DisplayID s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "In the user interface display the part program's unique id.";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "DisplayID";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartPrograms.DisplayID instance
				/// </summary>
				internal static DisplayID TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public DisplayID(PartPrograms parent) : base(parent)
				{
				}

				static DisplayID()
				{
					// Same parent rule as the other PartPrograms items.
					s_theInstance = new DisplayID(PartPrograms.TheInstance);
                    registerSubNode(typeof(PartPrograms), TheInstance);
				}
			}

			/// <summary>
			/// When displaying a part program, adds an indicator (such as a start) to
			/// show that it's not loaded
			/// </summary>
			public partial class DisplayIndicatesIfNotLoaded : Environment.BoolItem
			{
				/// <summary>
				/// Singleton PartPrograms.DisplayIndicatesIfNotLoaded instance
				/// </summary>
				private static readonly DisplayIndicatesIfNotLoaded s_theInstance;

				/// <summary>
				/// Description for this item
				/// </summary>
				/// <value>Description string</value>
				internal override string Description
				{
					get
					{
						return "When displaying a part program, adds an indicator (such as a start) to show that it's not loaded";
					}
				}

				/// <summary>
				/// Default boolean value
				/// </summary>
				/// <value>False</value>
				internal override bool DefaultValue
				{
					get
					{
						return false;
					}
				}

				/// <summary>
				/// Name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string Name
				{
					get
					{
						return "DisplayIndicatesIfNotLoaded";
					}
				}

				/// <summary>
				/// Short name of this item
				/// </summary>
				/// <value>Name string</value>
				internal override string ShortName
				{
					get
					{
						// Return Name, which is already short
						return Name;
					}
				}

				/// <summary>
				/// Gets the boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool On
				{
					get
					{
						return TheInstance.EffectiveValue;
					}
				}

				/// <summary>
				/// Gets the negated boolean value for the effective value scope
				/// </summary>
				/// <value>Boolean Item Value</value>
				public static bool Off
				{
					get
					{
						return !On;
					}
				}

				/// <summary>
				/// Singleton PartPrograms.DisplayIndicatesIfNotLoaded instance
				/// </summary>
				internal static DisplayIndicatesIfNotLoaded TheInstance
				{
					get
					{
						return s_theInstance;
					}
				}

				/// <summary>
				/// Class constructor
				/// </summary>
				/// <param name="parent">Parent of this node</param>
				public DisplayIndicatesIfNotLoaded(PartPrograms parent) : base(parent)
				{
				}

				static DisplayIndicatesIfNotLoaded()
				{
					// Same parent rule as the other PartPrograms items.
					s_theInstance = new DisplayIndicatesIfNotLoaded(PartPrograms.TheInstance);
                    registerSubNode(typeof(PartPrograms), TheInstance);
				}
			}
		}

		public partial class ControlDesign : Environment.Group
		{
			/// <summary>
			/// Description of this node
			/// </summary>
			private static readonly string s_description;

			/// <summary>
			/// Singleton ControlDesign instance
			/// </summary>
			private static readonly ControlDesign s_theInstance;

			/// <summary>
			/// Name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string Name
			{
				get
				{
					return "ControlDesign";
				}
			}

			/// <summary>
			/// Short name of this node
			/// </summary>
			/// <value>Name string</value>
			internal override string ShortName
			{
				get
				{
					// Return Name, which is already short
					return Name;
				}
			}

			/// <summary>
			/// Description for this node
			/// </summary>
			/// <value>Description string</value>
			internal override string Description
			{
				get
				{
					return s_description;
				}
			}

			/// <summary>
			/// Singleton ControlDesign instance
			/// </summary>
			internal static ControlDesign TheInstance
			{
				get
				{
					return s_theInstance;
				}
			}

            /// <summary>
            /// Read while ControlDesign is being constructed, before its base constructor runs,
            /// like the item fields of the other groups.
            /// </summary>
            protected ShowDiagnosticsColors ShowDiagnosticsColorsInstance = ShowDiagnosticsColors.TheInstance;

			/// <summary>
			/// Class constructor
			/// </summary>
			/// <param name="parent">Parent of this node</param>
			private ControlDesign(SeriesV parent) : base(parent)
			{
			}
		}
	}
}
