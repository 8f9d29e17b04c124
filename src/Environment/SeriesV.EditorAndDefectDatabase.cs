/*
 * Defines a tree of named configuration switches under SeriesV. The groups InspectionEditor,
 * DefectDatabase, CustomerPrivateFeatures and AllowDisable hold nested BoolItem or IntItem
 * classes, each kept as a single instance. Items build that instance in their static constructors,
 * with their group's TheInstance as parent, and register it through registerSubNode keyed by the
 * group's type. DefectDatabase, CustomerPrivateFeatures and AllowDisable build themselves the same
 * way under SeriesV.TheInstance. Their field initializers read each item's TheInstance before
 * setParentOnSubNodes is called. Code reads a switch through static On, Off or Value, which go to
 * the instance's EffectiveValue.
 */
using System;
using System.Windows.Forms;


namespace Environment
    {
        using static global::Environment.Environment;
    #region SeriesV
    
    public partial class SeriesV : System
    {
      #region Feature1

      public partial class InspectionEditor : Group
      {
        #region ChangeLogScaffolding

        /// <summary>
        /// Boolean switch in the InspectionEditor group. Callers use the static On and Off rather
        /// than an instance, because the single registered instance is only reachable through the
        /// internal TheInstance.
        /// </summary>
        public class ChangeLogScaffolding : BoolItem
        {
          /// <summary>
          /// A static constructor runs once per type, before the first access to any static member.
          /// So reading On or Off is enough to create and register the item, not only reading
          /// TheInstance. The readonly s_theInstance can be assigned only here.
          /// </summary>
          static ChangeLogScaffolding() 
            {
            // The parent is whatever InspectionEditor.TheInstance returns at this moment. The
            // registration below is keyed by typeof(InspectionEditor), which does not depend on
            // that value.
            s_theInstance = new ChangeLogScaffolding(InspectionEditor.TheInstance);
            // This must follow the assignment. TheInstance just returns s_theInstance, so
            // reversing the two statements would register null.
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          /// <summary>
          /// Returns the stored field without creating anything. Its static constructor has
          /// normally finished before this body runs; only a read made from within that
          /// constructor's own call chain, before the assignment, gets null.
          /// </summary>
          internal static ChangeLogScaffolding TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          /// <summary>
          /// Only forwards the parent to BoolItem and stores nothing itself. All item-specific data
          /// comes from the overrides below.
          /// </summary>
          public ChangeLogScaffolding(InspectionEditor parent)
            :
            base(parent)
            {
            }

          /// <summary>
          /// Returned as a constant text and not consulted anywhere in this class itself.
          /// </summary>
          internal override string Description
            {
            get
              {
              return "Enable change log while this feature is being implemented";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              // The default is false. On does not read this property directly; it goes through
              // EffectiveValue, which the base class supplies.
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              // The literal matches the class name. ShortName below returns this same value, so
              // editing it changes both.
              return "ChangeLogScaffolding";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              // Evaluated on every call with no caching in this property, so a change to the
              // item's value is seen by the next read.
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              // Off evaluates On again, so it is the negation of a separate read. Code that needs
              // a consistent pair across a change should read On once and negate it itself.
              return !On;
              }
            }

          //=================================================

          private static readonly ChangeLogScaffolding s_theInstance;

          }  // end of ChangeLogScaffolding


      #endregion

        #region WhileImplementingOnlineUpdate

        /// <summary>
        /// Uses the same single-instance pattern as ChangeLogScaffolding, under InspectionEditor.
        /// It is read-only from outside, because On and Off have no setters.
        /// </summary>
        public class WhileImplementingOnlineUpdate : BoolItem
        {
          static WhileImplementingOnlineUpdate() 
            {
            // As with the sibling items, the instance is built exactly once and receives
            // InspectionEditor's singleton as its parent.
            s_theInstance = new WhileImplementingOnlineUpdate(InspectionEditor.TheInstance);
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          internal static WhileImplementingOnlineUpdate TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public WhileImplementingOnlineUpdate(InspectionEditor parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Protects features of online parameter / inspection update while they are under construction";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "WhileImplementingOnlineUpdate";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly WhileImplementingOnlineUpdate s_theInstance;

          }  // end of WhileImplementingOnlineUpdate


      #endregion

        #region WhileImplementingSpeedup

        /// <summary>
        /// Unlike the earlier items in this group, On also has a setter, so code can flip this
        /// switch at run time instead of only reading it.
        /// </summary>
        public class WhileImplementingSpeedup : BoolItem
        {
          static WhileImplementingSpeedup() 
            {
            s_theInstance = new WhileImplementingSpeedup(InspectionEditor.TheInstance);
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          internal static WhileImplementingSpeedup TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public WhileImplementingSpeedup(InspectionEditor parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Enabled while working on the speedup of the inspection editor.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "WhileImplementingSpeedup";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool Off
            {
            // Off is declared ahead of On here. Declaration order has no effect: Off still negates
            // a fresh read of On.
            get
              {
              return !On;
              }
            }

          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            // Forwards straight to SetValue on the singleton. Because this is a static member,
            // assigning On also triggers the static constructor if nothing touched the class
            // before.
            set
            {
              TheInstance.SetValue(value);
            }
            }

          //=================================================

          private static readonly WhileImplementingSpeedup s_theInstance;

          }  // end of WhileImplementingSpeedup


      #endregion

        #region Profiling

        /// <summary>
        /// Its Name "Profiling" is also used by DefectDatabase.Profiling. They are two separate
        /// nested types, each with its own singleton, registered under different group types.
        /// </summary>
        public class Profiling : BoolItem
        {
          static Profiling() 
            {
            s_theInstance = new Profiling(InspectionEditor.TheInstance);
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          internal static Profiling TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public Profiling(InspectionEditor parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Enable or disable profiling on the inspection editor";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "Profiling";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly Profiling s_theInstance;

          }  // end of Profiling


      #endregion

        #region ProfilingTracing

        /// <summary>
        /// A companion to Profiling in the same group. Its On reads only its own EffectiveValue and
        /// never consults Profiling.
        /// </summary>
        public class ProfilingTracing : BoolItem
        {
          static ProfilingTracing() 
            {
            s_theInstance = new ProfilingTracing(InspectionEditor.TheInstance);
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          internal static ProfilingTracing TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public ProfilingTracing(InspectionEditor parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Writes out trace statement during profiling including timing information. This slows down execution but can be seen more immediately in the debug window.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "ProfilingTracing";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly ProfilingTracing s_theInstance;

          }  // end of ProfilingTracing


      #endregion

        #region ImplementingColorPicker

        /// <summary>
        /// Another read-only switch under InspectionEditor. Like the others it defaults to false
        /// and is read through On and Off.
        /// </summary>
        public class ImplementingColorPicker : BoolItem
        {
          static ImplementingColorPicker() 
            {
            s_theInstance = new ImplementingColorPicker(InspectionEditor.TheInstance);
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          internal static ImplementingColorPicker TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public ImplementingColorPicker(InspectionEditor parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Allows internal access while implementing the new color picker, preventing user accessing feature not yet completed.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "ImplementingColorPicker";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly ImplementingColorPicker s_theInstance;

          }  // end of ImplementingColorPicker


      #endregion

        #region ShowTransmissionDiagnostics

        /// <summary>
        /// The last of InspectionEditor's items in this file, following the same pattern: one
        /// registered instance, a false default, read-only On and Off.
        /// </summary>
        public class ShowTransmissionDiagnostics : BoolItem
        {
          static ShowTransmissionDiagnostics() 
            {
            s_theInstance = new ShowTransmissionDiagnostics(InspectionEditor.TheInstance);
            registerSubNode(typeof(InspectionEditor), TheInstance);
            }

          internal static ShowTransmissionDiagnostics TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public ShowTransmissionDiagnostics(InspectionEditor parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Display transmission diagnostics (transmission index, run index, etc) in the results window.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "ShowTransmissionDiagnostics";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly ShowTransmissionDiagnostics s_theInstance;

          }  // end of ShowTransmissionDiagnostics


      #endregion

      }  // end of InspectionEditor

      #endregion
      #region Feature1

      /// <summary>
      /// Group node directly under SeriesV. Its constructor is private and called only from the
      /// static constructor, so this one instance is the group, reached through TheInstance.
      /// </summary>
      public class DefectDatabase : Group
      {

        /// <summary>
        /// Runs on the first use of DefectDatabase. The new expression runs the protected field
        /// initializers below before s_theInstance is assigned. Each initializer reads an item's
        /// TheInstance, so every item's static constructor has run, or is in progress, by the time
        /// the group registers itself.
        /// </summary>
        static DefectDatabase()
          {
          s_theInstance = new DefectDatabase(SeriesV.TheInstance);
          if(TheInstance.Parent != null && 
            object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
            {
            // global:: is needed here. Inside namespace Environment, the simple name System
            // resolves to the System type that SeriesV derives from, not to the System namespace.
            throw new global::System.InvalidOperationException("Parent is already set to a different instance");
            }
          registerSubNode(typeof(SeriesV), TheInstance);
          // This is called last, after both the assignment and the registration. By contrast, the
          // items' constructors ran earlier, while DefectDatabase.TheInstance could still read
          // null.
          TheInstance.setParentOnSubNodes();
          }
        internal static DefectDatabase TheInstance  { get { return s_theInstance;}}   // new instance was created only when TheInstance was first referenced

        #region ShowSensorID

        /// <summary>
        /// Boolean switch in the DefectDatabase group, false by default and read-only through On
        /// and Off.
        /// </summary>
        public class ShowSensorID : BoolItem
        {
          static ShowSensorID() 
            {
            // When this runs from DefectDatabase's field initializers, DefectDatabase's static
            // constructor is still in progress on the same thread. DefectDatabase.TheInstance then
            // reads null, and null is the parent passed here. The type key given to
            // registerSubNode is unaffected.
            s_theInstance = new ShowSensorID(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static ShowSensorID TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public ShowSensorID(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Show the sensor ID in addition to the sensor name: In the defect db sensors with the same name may different ids (e.g., when a sensor was renamed, or when running configurations from different systems).";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "ShowSensorID";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly ShowSensorID s_theInstance;

          }  // end of ShowSensorID


      #endregion

        #region UseVersion

        /// <summary>
        /// An integer setting rather than a switch. It exposes Value instead of On and Off, and has
        /// no setter.
        /// </summary>
        public class UseVersion : IntItem
        {
          static UseVersion() 
            {
            s_theInstance = new UseVersion(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static UseVersion TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public UseVersion(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Specifies which db version to use.";
              }
            }

          internal override int DefaultValue
            {
            get
              {
              // The default is 2. Value hands EffectiveValue back as a plain int with no range
              // check in this class, so a configured 0 or a negative number reaches callers
              // unchanged.
              return 2;
              }
            }

          internal override string Name
            {
            get
              {
              return "UseVersion";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static int Value
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          //=================================================

          private static readonly UseVersion s_theInstance;

          }  // end of UseVersion


      #endregion

        #region ShowInspectionID

        /// <summary>
        /// Switch under DefectDatabase with the same structure as ShowSensorID: false by default
        /// and read through On and Off.
        /// </summary>
        public class ShowInspectionID : BoolItem
        {
          static ShowInspectionID() 
            {
            s_theInstance = new ShowInspectionID(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static ShowInspectionID TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public ShowInspectionID(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Show the inspection ID in addition to the sensor name: In the defect db inspections with the same name may have different ids.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "ShowInspectionID";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly ShowInspectionID s_theInstance;

          }  // end of ShowInspectionID


      #endregion

        #region WhileImplementing

        /// <summary>
        /// Read-only switch in the DefectDatabase group, false by default. Its On reads only this
        /// item's EffectiveValue.
        /// </summary>
        public class WhileImplementing : BoolItem
        {
          static WhileImplementing() 
            {
            s_theInstance = new WhileImplementing(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static WhileImplementing TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public WhileImplementing(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Makes accessible incompletely implemented features of the defect db";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "WhileImplementing";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly WhileImplementing s_theInstance;

          }  // end of WhileImplementing


      #endregion

        #region Profiling

        /// <summary>
        /// A separate type from InspectionEditor.Profiling despite the identical class name and
        /// Name string. Inside DefectDatabase the simple name Profiling binds to this nested class,
        /// which is why ProfilingInstance below holds this one.
        /// </summary>
        public class Profiling : BoolItem
        {
          static Profiling() 
            {
            s_theInstance = new Profiling(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static Profiling TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public Profiling(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Enable or disable profiling the DB.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "Profiling";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly Profiling s_theInstance;

          }  // end of Profiling


      #endregion

        #region ShowTestTools

        /// <summary>
        /// Boolean switch under DefectDatabase, false by default. Like most items here it offers On
        /// and Off without a setter.
        /// </summary>
        public class ShowTestTools : BoolItem
        {
          static ShowTestTools() 
            {
            s_theInstance = new ShowTestTools(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static ShowTestTools TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public ShowTestTools(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Allows access to the test tools dialog";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "ShowTestTools";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly ShowTestTools s_theInstance;

          }  // end of ShowTestTools


      #endregion

        #region WaitAllowDebuggerAttach

        /// <summary>
        /// Switch under DefectDatabase whose instance is created the same way, with
        /// DefectDatabase.TheInstance as the parent argument.
        /// </summary>
        public class WaitAllowDebuggerAttach : BoolItem
        {
          static WaitAllowDebuggerAttach() 
            {
            s_theInstance = new WaitAllowDebuggerAttach(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static WaitAllowDebuggerAttach TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public WaitAllowDebuggerAttach(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "When enabled, a modal message box is displayed upon starup so that one can attach the debugger before proceeding.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "WaitAllowDebuggerAttach";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly WaitAllowDebuggerAttach s_theInstance;

          }  // end of WaitAllowDebuggerAttach


      #endregion

        #region TestDBViewerLoadDelay

        /// <summary>
        /// The second integer setting in this group. Like UseVersion it offers only a read-only
        /// Value.
        /// </summary>
        public class TestDBViewerLoadDelay : IntItem
        {
          static TestDBViewerLoadDelay() 
            {
            s_theInstance = new TestDBViewerLoadDelay(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static TestDBViewerLoadDelay TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public TestDBViewerLoadDelay(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "For testing or documentation: allows setting a load delay in seconds. Loading the initial data file will be delayed by this number plus 15 seconds, and displaying record details will be delayed by this number.";
              }
            }

          internal override int DefaultValue
            {
            get
              {
              // The default is 0. Value passes EffectiveValue through unchanged: with the default,
              // callers read 0, and a configured 5 reads 5. No unit conversion or bounds check
              // happens in this class.
              return 0;
              }
            }

          internal override string Name
            {
            get
              {
              return "TestDBViewerLoadDelay";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static int Value
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          //=================================================

          private static readonly TestDBViewerLoadDelay s_theInstance;

          }  // end of TestDBViewerLoadDelay


      #endregion

        #region PreventUsing

        public class PreventUsing : BoolItem
        {
          static PreventUsing() 
            {
            s_theInstance = new PreventUsing(DefectDatabase.TheInstance);
            registerSubNode(typeof(DefectDatabase), TheInstance);
            }

          internal static PreventUsing TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public PreventUsing(DefectDatabase parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "[Currently unused]";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "PreventUsing";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            }

          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          //=================================================

          private static readonly PreventUsing s_theInstance;

          }  // end of PreventUsing


      #endregion

        /// <summary>
        /// From here up to the constructor, the members belong to DefectDatabase itself and
        /// describe the group node, not any item. ShortName again mirrors Name.
        /// </summary>
        internal override string Name
            {
            get
              {
              return "DefectDatabase";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          internal override string Description
            {
            get
              {
              return s_description;
              }
            }

          /// <summary>
          /// Static field initializers run before the static constructor body. So Description
          /// already has its text while that constructor, and the item constructors it triggers,
          /// are running.
          /// </summary>
          private static readonly string s_description = "Items pertaining to the defect database";


        /// <summary>
        /// Each initializer reads an item's TheInstance, in the order written, while the group is
        /// being constructed. If an item is touched first instead, its static constructor starts
        /// this class's static constructor. The read here then sees that item's s_theInstance
        /// before it is assigned, leaving the field null.
        /// </summary>
        protected ShowSensorID         ShowSensorIDInstance         = ShowSensorID.TheInstance;
        protected UseVersion           UseVersionInstance           = UseVersion.TheInstance;
        protected ShowInspectionID     ShowInspectionIDInstance     = ShowInspectionID.TheInstance;
        protected WhileImplementing    WhileImplementingInstance    = WhileImplementing.TheInstance;
        protected Profiling            ProfilingInstance            = Profiling.TheInstance;
        protected ShowTestTools        ShowTestToolsInstance        = ShowTestTools.TheInstance;
        protected WaitAllowDebuggerAttach WaitAllowDebuggerAttachInstance = WaitAllowDebuggerAttach.TheInstance;
        protected TestDBViewerLoadDelay TestDBViewerLoadDelayInstance = TestDBViewerLoadDelay.TheInstance;
        protected PreventUsing         PreventUsingInstance         = PreventUsing.TheInstance;

        /// <summary>
        /// Private, and its only call is in the static constructor. So one DefectDatabase exists,
        /// with SeriesV.TheInstance as its parent argument.
        /// </summary>
        private DefectDatabase(SeriesV parent)
          :
          base(parent)
        { }

        /// <summary>
        /// Set once by the static constructor. readonly prevents any later replacement.
        /// </summary>
        private static readonly DefectDatabase s_theInstance;
      }  // end of DefectDatabase

      #endregion
      #region Feature1

      /// <summary>
      /// Group under SeriesV, built with the same sequence as DefectDatabase but holding a single
      /// switch.
      /// </summary>
      public class CustomerPrivateFeatures : Group
      {

        static CustomerPrivateFeatures()
          {
          s_theInstance = new CustomerPrivateFeatures(SeriesV.TheInstance);
          if(TheInstance.Parent != null && 
            object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
            {
            throw new global::System.InvalidOperationException("Parent is already set to a different instance");
            }
          registerSubNode(typeof(SeriesV), TheInstance);
          TheInstance.setParentOnSubNodes();
          }
        /// <summary>
        /// Returns the stored group instance. Reads made from inside the item's static constructor
        /// while this class is still initializing see null.
        /// </summary>
        internal static CustomerPrivateFeatures TheInstance  { get { return s_theInstance;}}   // new instance was created only when TheInstance was first referenced

        #region AllowOPTISPEC

        /// <summary>
        /// A switch with a setter, so it can be enabled at run time through On. It defaults to
        /// false.
        /// </summary>
        public class AllowOPTISPEC : BoolItem
        {
          static AllowOPTISPEC() 
            {
            s_theInstance = new AllowOPTISPEC(CustomerPrivateFeatures.TheInstance);
            registerSubNode(typeof(CustomerPrivateFeatures), TheInstance);
            }

          internal static AllowOPTISPEC TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public AllowOPTISPEC(CustomerPrivateFeatures parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Allows access to the Selmerix OPTISPEC product (closed-loop blow molder control).";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "AllowOPTISPEC";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            // Assigning On goes through SetValue on the singleton. The static constructor runs
            // first if this is the first use of the class.
            set
            {
              TheInstance.SetValue(value);
            }
            }

          //=================================================

          private static readonly AllowOPTISPEC s_theInstance;

          }  // end of AllowOPTISPEC


      #endregion

        internal override string Name
            {
            get
              {
              return "CustomerPrivateFeatures";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          internal override string Description
            {
            get
              {
              return s_description;
              }
            }

          private static readonly string s_description = "Items applying to a single customer and not generally shown to others";


        /// <summary>
        /// The group's only item field. Initializing it pulls AllowOPTISPEC's static constructor
        /// into the group's construction, with the same ordering effects as in DefectDatabase.
        /// </summary>
        protected AllowOPTISPEC        AllowOPTISPECInstance        = AllowOPTISPEC.TheInstance;

        /// <summary>
        /// Private and called only by the static constructor, so exactly one
        /// CustomerPrivateFeatures is created.
        /// </summary>
        private CustomerPrivateFeatures(SeriesV parent)
          :
          base(parent)
        { }

        private static readonly CustomerPrivateFeatures s_theInstance;
      }  // end of CustomerPrivateFeatures

      #endregion
      #region Feature1

      public partial class AllowDisable : Group
      {

        /// <summary>
        /// Same construction sequence as DefectDatabase: create under SeriesV.TheInstance, register
        /// under typeof(SeriesV), then call setParentOnSubNodes.
        /// </summary>
        static AllowDisable()
          {
          s_theInstance = new AllowDisable(SeriesV.TheInstance);
          if(TheInstance.Parent != null && 
            object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
            {
            throw new global::System.InvalidOperationException("Parent is already set to a different instance");
            }
          registerSubNode(typeof(SeriesV), TheInstance);
          TheInstance.setParentOnSubNodes();
          }
        internal static AllowDisable TheInstance  { get { return s_theInstance;}}   // new instance was created only when TheInstance was first referenced

        #region DisablePartProgramSensorAutoMapping

        /// <summary>
        /// Named as a disable, so On is the state that switches something off. It defaults to false
        /// and, like the next two items, has a setter on On.
        /// </summary>
        public class DisablePartProgramSensorAutoMapping : BoolItem
        {
          static DisablePartProgramSensorAutoMapping() 
            {
            // The parent comes from AllowDisable.TheInstance. It is null when this runs from
            // inside AllowDisable's own static constructor, through its field initializers.
            s_theInstance = new DisablePartProgramSensorAutoMapping(AllowDisable.TheInstance);
            registerSubNode(typeof(AllowDisable), TheInstance);
            }

          internal static DisablePartProgramSensorAutoMapping TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public DisablePartProgramSensorAutoMapping(AllowDisable parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Disables the automatic mapping of inspection on sensors configured in part programs to physical sensors";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "DisablePartProgramSensorAutoMapping";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            set
            {
              TheInstance.SetValue(value);
            }
            }

          //=================================================

          private static readonly DisablePartProgramSensorAutoMapping s_theInstance;

          }  // end of DisablePartProgramSensorAutoMapping


      #endregion

        #region DisableLazyEvaluation

        /// <summary>
        /// Same shape as DisablePartProgramSensorAutoMapping: false by default, with On both
        /// readable and settable.
        /// </summary>
        public class DisableLazyEvaluation : BoolItem
        {
          static DisableLazyEvaluation() 
            {
            s_theInstance = new DisableLazyEvaluation(AllowDisable.TheInstance);
            registerSubNode(typeof(AllowDisable), TheInstance);
            }

          internal static DisableLazyEvaluation TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public DisableLazyEvaluation(AllowDisable parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Allows disabling lazy evaulation of Regions and Enhancements should we find it's causing problems.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "DisableLazyEvaluation";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            set
            {
              TheInstance.SetValue(value);
            }
            }

          //=================================================

          private static readonly DisableLazyEvaluation s_theInstance;

          }  // end of DisableLazyEvaluation


      #endregion

        #region DisableFHSegmentedSuppressImprint

        /// <summary>
        /// Another settable switch under AllowDisable. Off still negates a fresh read of On.
        /// </summary>
        public class DisableFHSegmentedSuppressImprint : BoolItem
        {
          static DisableFHSegmentedSuppressImprint() 
            {
            s_theInstance = new DisableFHSegmentedSuppressImprint(AllowDisable.TheInstance);
            registerSubNode(typeof(AllowDisable), TheInstance);
            }

          internal static DisableFHSegmentedSuppressImprint TheInstance
            {
            get
              {
              return s_theInstance;
              }
            }  // new instance was created only when TheInstance was first referenced

          public DisableFHSegmentedSuppressImprint(AllowDisable parent)
            :
            base(parent)
            {
            }

          internal override string Description
            {
            get
              {
              return "Disable the FH Segmented Suppress Imprint if it causes problems. The suppress imprint is used to keep the limits when switching between Low / High / Low and High fill modes.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "DisableFHSegmentedSuppressImprint";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          // ============= derived class specific code ======================
          public static bool Off
            {
            get
              {
              return !On;
              }
            }

          public static bool On
            {
            get
              {
              return TheInstance.EffectiveValue;
              }
            set
            {
              TheInstance.SetValue(value);
            }
            }

          //=================================================

          private static readonly DisableFHSegmentedSuppressImprint s_theInstance;

          }  // end of DisableFHSegmentedSuppressImprint


      #endregion

        #region DisablePartTrackerRejectStatistics

        public partial class DisablePartTrackerRejectStatistics : BoolItem
        {
          /// <summary>
          /// This part of the partial class supplies Description, DefaultValue and Name.
          /// s_theInstance is readonly, so only a static constructor of this class, in any of its
          /// parts, can assign it.
          /// </summary>
          internal override string Description
            {
            get
              {
              return "Allows disabling automatic acquisition of part tracker reject statistics in case it causes problems.";
              }
            }

          internal override bool DefaultValue
            {
            get
              {
              return false;
              }
            }

          internal override string Name
            {
            get
              {
              return "DisablePartTrackerRejectStatistics";
              }
            }

          //=================================================

          private static readonly DisablePartTrackerRejectStatistics s_theInstance;

          }  // end of DisablePartTrackerRejectStatistics


      #endregion

        /// <summary>
        /// Members of AllowDisable itself, describing the group node rather than an item.
        /// </summary>
        internal override string Name
            {
            get
              {
              return "AllowDisable";
              }
            }

          internal override string ShortName
            {
            get
              {
              return this.Name;
              }
            }

          internal override string Description
            {
            get
              {
              return s_description;
              }
            }

          private static readonly string s_description = "Items that we may need to disable, for example because they are deemed not fully tested and/or exercised and problems may occur.";


        /// <summary>
        /// Initialized in the order written during AllowDisable's construction. Each read runs that
        /// item's static constructor if it has not run yet. If an item's own static constructor is
        /// what started AllowDisable's, that item's field here is left null.
        /// </summary>
        protected DisablePartProgramSensorAutoMapping DisablePartProgramSensorAutoMappingInstance = DisablePartProgramSensorAutoMapping.TheInstance;
        protected DisableLazyEvaluation DisableLazyEvaluationInstance = DisableLazyEvaluation.TheInstance;
        protected DisableFHSegmentedSuppressImprint DisableFHSegmentedSuppressImprintInstance = DisableFHSegmentedSuppressImprint.TheInstance;
        protected DisablePartTrackerRejectStatistics DisablePartTrackerRejectStatisticsInstance = DisablePartTrackerRejectStatistics.TheInstance;
        protected DisableReaderWriterLock DisableReaderWriterLockInstance = DisableReaderWriterLock.TheInstance;
        protected DisableDisplayTimeStampsByHighPerformanceCounter DisableDisplayTimeStampsByHighPerformanceCounterInstance = DisableDisplayTimeStampsByHighPerformanceCounter.TheInstance;

        /// <summary>
        /// Private and called only by the static constructor, so a single AllowDisable exists, with
        /// SeriesV.TheInstance as its parent argument.
        /// </summary>
        private AllowDisable(SeriesV parent)
          :
          base(parent)
        { }

        private static readonly AllowDisable s_theInstance;
      }  // end of AllowDisable

      #endregion
    }  // end of SeriesV
    #endregion

    }
