/*
 * Builds a fixed tree of settings for one system: the SeriesV node sits under Root, and nested
 * Group nodes such as TimeLine and UserInterface hold BoolItem and IntItem leaves, each with a
 * name, a description and a default. Every node is a singleton made in its type's static
 * constructor and registered with its container, so a node comes into being the first time its
 * type is touched. The protected fields that read each child's TheInstance do that touching:
 * constructing a container runs its field initializers, which run each child's static constructor
 * and so its registration. A container's s_theInstance is assigned only after its constructor
 * returns, so children created this way can receive a null parent, and the container calls
 * setParentOnSubNodes only after its own instance exists. Callers read settings through static On,
 * Off and Value accessors, which return the item's EffectiveValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Environment
{
    using static global::Environment.Environment;
   /// <summary>
   /// Settings which apply to all SeriesV systems
   /// </summary>
   public partial class SeriesV:System
   {
      public partial class TimeLine : Group
      {
         #region TheContainer

         /// <summary>
         /// Private, so only the static constructor below can create the one TimeLine node. The
         /// parent argument is whatever SeriesV.TheInstance holds at that moment, and that can
         /// still be null.
         /// </summary>
         private TimeLine(SeriesV parent) : base(parent) { }

         /// <summary>
         /// Holds the single TimeLine node. Being static readonly, it is written once in the static
         /// constructor, and any read that happens before that assignment completes returns null.
         /// </summary>
         private static readonly TimeLine s_theInstance;
         internal static TimeLine TheInstance { get { return s_theInstance; } }

         #endregion

#region Sub nodes
         /// <summary>
         /// Reading Enable.TheInstance in an instance field initializer forces the Enable type to
         /// initialize while the TimeLine node is being constructed, which ties the item's creation
         /// to the creation of its container.
         /// </summary>
         protected Enable EnableInstance = Enable.TheInstance;
#endregion

         #region Container Description

         internal override string Name { get { return "TimeLine"; } }
         /// <summary>
         /// ShortName reuses Name, so this group shows the same text in both forms.
         /// </summary>
         internal override string ShortName { get { return Name; } }
         /// <summary>
         /// Static and assigned in the static constructor before the instance is created, so
         /// Description already has its text during construction and registration.
         /// </summary>
         private static readonly string s_description;
         internal override string Description { get { return s_description; } }

         #endregion


         /// <summary>
         /// Runs once per AppDomain, on first use of the type. Its order is description, instance,
         /// parent check, registration, then parent propagation, and each step relies on the one
         /// before it.
         /// </summary>
         static TimeLine()
         {
            // Set first so that Description already returns this text if the base constructor or
            // the registration call reads it.
            s_description = "Items applying to TimeLine";

            #region TheContainer
            // When SeriesV's own static constructor led here through its TimeLineInstance field
            // initializer, SeriesV.TheInstance is still null at this point. This is because
            // SeriesV assigns its s_theInstance only after its constructor returns, and a static
            // constructor already running on the same thread is not waited on.
            s_theInstance = new TimeLine(SeriesV.TheInstance);

            // Throws only when Parent is non-null and refers to an object other than
            // SeriesV.TheInstance. A null Parent, as in the case described above, passes.
            if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
               throw new InvalidOperationException("Parent is already set to a different instance");

            // The registration is keyed by typeof(SeriesV) and not by the SeriesV instance, so it
            // works even while that instance does not exist yet.
            SeriesV.registerSubNode(typeof(SeriesV), TheInstance);
            // Called last, once s_theInstance is assigned and the node is registered. Moving it
            // before the assignment would call it on a null TheInstance.
            TheInstance.setParentOnSubNodes();
            #endregion
         }
         public partial class Enable : BoolItem
         {
            #region Item Description

            internal override string Name { get { return "Enable"; } }
            internal override string Description { get { return "Enable the TimeLine feature (in some builds it's not enabled by default)."; } }

            /// <summary>
            /// The default is false. Code sees the base item's EffectiveValue, which may differ
            /// from this default.
            /// </summary>
            internal override bool DefaultValue { get { return false; } }
            #endregion
         }
      }
      /// <summary>
      /// Uses the same singleton-container pattern as TimeLine and holds 17 items: 13 BoolItem
      /// switches and 4 IntItem values, which are the screen index and three timer settings.
      /// </summary>
      public class UserInterface : Group
      {
         #region TheContainer

         /// <summary>
         /// Private, so the static constructor is the only place a UserInterface node is made.
         /// </summary>
         private UserInterface(SeriesV parent) : base(parent) { }

         private static readonly UserInterface s_theInstance;
         /// <summary>
         /// The new modifier hides an inherited TheInstance, so UserInterface.TheInstance returns
         /// this typed node. Code that names the base type's TheInstance still gets the base
         /// member.
         /// </summary>
         new internal static UserInterface TheInstance { get { return s_theInstance; } }

         #endregion

         #region Sub nodes
         /// <summary>
         /// Each initializer here reads a child's TheInstance, which runs that child's static
         /// constructor the first time. The child then calls its constructor with
         /// UserInterface.TheInstance, which is still null while UserInterface's own static
         /// constructor is running, and it registers by typeof(UserInterface). If a field is
         /// dropped from this list, that item is created only when other code first touches its
         /// type.
         /// </summary>
         protected FatMan FatManInstance = FatMan.TheInstance;
         protected WhileImplementingTouchScreenCleaning WhileImplementingTouchScreenCleaningInstance = WhileImplementingTouchScreenCleaning.TheInstance;
         protected OnScreenShotOpenMSPaint OnScreenShotOpenMSPaintInstance = OnScreenShotOpenMSPaint.TheInstance;
         protected WhileImplementingThemes WhileImplementingThemesInstance = WhileImplementingThemes.TheInstance;
         protected WhileImplementingCorrelationForwarding WhileImplementingCorrelationForwardingInstance = WhileImplementingCorrelationForwarding.TheInstance;
         protected SystemScreenIndex SystemScreenIndexInstance = SystemScreenIndex.TheInstance;
         protected WhileImplementingPartRate WhileImplementingPartRateInstance = WhileImplementingPartRate.TheInstance;
         protected WhileImplementingBackgroundTaskUI WhileImplementingBackgroundTaskUIInstance = WhileImplementingBackgroundTaskUI.TheInstance;
         protected WhileImplementingInspectionBasedReject WhileImplementingInspectionBasedRejectInstance = WhileImplementingInspectionBasedReject.TheInstance;
         protected ShowVersionInDiscoveryTitle ShowVersionInDiscoveryTitleInstance = ShowVersionInDiscoveryTitle.TheInstance;
         protected TimerUIYieldMilliseconds TimerUIYieldMillisecondsInstance = TimerUIYieldMilliseconds.TheInstance;
         protected ShowNotImplementedItems ShowNotImplementedItemsInstance = ShowNotImplementedItems.TheInstance;
         protected TimerUIResponseTimeoutSeconds TimerUIResponseTimeoutSecondsInstance = TimerUIResponseTimeoutSeconds.TheInstance;
         protected TimerUIDisableTimeSeconds TimerUIDisableTimeSecondsInstance = TimerUIDisableTimeSeconds.TheInstance;
         protected DisableScreenShots DisableScreenShotsInstance = DisableScreenShots.TheInstance;
         protected WhileImplementingForeignLanguageOSK WhileImplementingForeignLanguageOSKInstance = WhileImplementingForeignLanguageOSK.TheInstance;
         protected WhileImplementingTimeLine WhileImplementingTimeLineInstance = WhileImplementingTimeLine.TheInstance;
         #endregion
         #region Container Description

         internal override string Name { get { return "UserInterface"; } }
         internal override string ShortName { get { return Name; } }
         /// <summary>
         /// Static and set before the instance exists, as in TimeLine, so Description is ready
         /// during construction and registration.
         /// </summary>
         private static readonly string s_description;
         internal override string Description { get { return s_description; } }

         #endregion


         /// <summary>
         /// Follows the same order as TimeLine: description, instance, parent check, registration
         /// with SeriesV, then setParentOnSubNodes.
         /// </summary>
         static UserInterface()
         {
            s_description = "Items applying to the user interface of the system.";

            #region TheContainer

            // Constructing the node runs the field initializers above first. So when UserInterface
            // is the first of these types touched, every listed item has already registered under
            // typeof(UserInterface) before this assignment completes.
            s_theInstance = new UserInterface(SeriesV.TheInstance);

            // Same test as in TimeLine: only a non-null Parent that is not SeriesV.TheInstance
            // throws.
            if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
               throw new InvalidOperationException("Parent is already set to a different instance");

            // TimeLine and UserInterface both pass typeof(SeriesV) here, so the key names their
            // shared container type and not either group.
            SeriesV.registerSubNode(typeof(SeriesV), TheInstance);
            // Last step, run only once TheInstance is non-null and registered.
            TheInstance.setParentOnSubNodes();
            #endregion
         }

         /// <summary>
         /// A switch with default false. On returns EffectiveValue and Off negates that same read,
         /// so for any one value exactly one of them is true.
         /// </summary>
         public class FatMan:BoolItem
         {
            #region TheItem

            /// <summary>
            /// Public, unlike the container constructors. The static constructor uses it to create
            /// the one registered instance.
            /// </summary>
            public FatMan(UserInterface parent) : base(parent) { }

            private static readonly FatMan s_theInstance;
            new internal static FatMan TheInstance { get { return s_theInstance; } }

            /// <summary>
            /// Creates the item and then registers it. Unlike the containers, items run no parent
            /// check and make no setParentOnSubNodes call.
            /// </summary>
            static FatMan()
            {
               // UserInterface.TheInstance is null here when UserInterface's field initializer is
               // what started this constructor.
               s_theInstance = new FatMan(UserInterface.TheInstance);

               // UserInterface declares no registerSubNode, so this reaches the same inherited
               // static method that later items call as Environment.Group.registerSubNode.
               UserInterface.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion
            /// <summary>
            /// Reads EffectiveValue on every call and caches nothing here, so a change to the
            /// effective value shows up on the next read.
            /// </summary>
            public static bool On { get { return TheInstance.EffectiveValue; } }
            /// <summary>
            /// Defined through On, so it always gives the opposite of that property's current
            /// result.
            /// </summary>
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "FatMan"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "\"That's not a bomb... THAT'S a bomb.\""; } }

            /// <summary>
            /// Off by default, so On is false unless the effective value is true.
            /// </summary>
            internal override bool DefaultValue { get { return false; } }
            #endregion
         }
         /// <summary>
         /// A switch with default false. It registers through UserInterface.registerSubNode, the
         /// same way FatMan does.
         /// </summary>
         public class WhileImplementingTouchScreenCleaning:BoolItem
         {
            #region TheItem

            public WhileImplementingTouchScreenCleaning(UserInterface parent) : base(parent) { }

            private static readonly WhileImplementingTouchScreenCleaning s_theInstance;
            new internal static WhileImplementingTouchScreenCleaning TheInstance { get { return s_theInstance; } }

            static WhileImplementingTouchScreenCleaning()
            {
               s_theInstance = new WhileImplementingTouchScreenCleaning(UserInterface.TheInstance);

               UserInterface.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion
            /// <summary>
            /// Reads EffectiveValue on every call. Off at the next line is its negation.
            /// </summary>
            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingTouchScreenCleaning"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Enable this while implementing/updating the Touch Screen Cleaning feature."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// A tester-convenience switch with default false. This class only declares the item and
         /// exposes On and Off.
         /// </summary>
         public class OnScreenShotOpenMSPaint : BoolItem
         {
            #region TheItem

            public OnScreenShotOpenMSPaint(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly OnScreenShotOpenMSPaint s_theInstance;
            new internal static OnScreenShotOpenMSPaint TheInstance { get { return s_theInstance; } }

            static OnScreenShotOpenMSPaint()
            {
               // Same creation path as the items above: the parent passed is whatever
               // UserInterface.TheInstance holds right now.
               s_theInstance = new OnScreenShotOpenMSPaint(UserInterface.TheInstance);

               // Inside namespace Environment, the name Environment resolves to the type
               // Environment.Environment. This call therefore names that type's nested Group and
               // its static registerSubNode, still keyed by typeof(UserInterface).
               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "OnScreenShotOpenMSPaint"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "When a screen shot was taken immediately open MSPaint. This setting is a convenience for testers."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// A work-in-progress switch for themes, default false. Its layout is the same as the
         /// other BoolItem entries.
         /// </summary>
         public class WhileImplementingThemes : BoolItem
         {
            #region TheItem

            public WhileImplementingThemes(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingThemes s_theInstance;
            new internal static WhileImplementingThemes TheInstance { get { return s_theInstance; } }

            static WhileImplementingThemes()
            {
               s_theInstance = new WhileImplementingThemes(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingThemes"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Enabled while working on implementing/updating the implementation of themes."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// A switch with default false. The region label also covers the default value, but the
         /// content matches the other items.
         /// </summary>
         public class WhileImplementingCorrelationForwarding : BoolItem
         {
            #region TheItem

            public WhileImplementingCorrelationForwarding(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingCorrelationForwarding s_theInstance;
            new internal static WhileImplementingCorrelationForwarding TheInstance { get { return s_theInstance; } }

            static WhileImplementingCorrelationForwarding()
            {
               s_theInstance = new WhileImplementingCorrelationForwarding(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description & Default Value
            internal override string Name { get { return "WhileImplementingCorrelationForwarding"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Turned on while implementing or updating the correlation forwarding feature."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// An integer item with default -1. Value passes EffectiveValue straight through. By its
         /// description, with two screens side by side the left one is index 0 and the right one 1.
         /// So -1, which is below any zero-based index, selects no screen by default.
         /// </summary>
         public class SystemScreenIndex : IntItem
         {
            #region TheItem

            public SystemScreenIndex(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly SystemScreenIndex s_theInstance;
            new internal static SystemScreenIndex TheInstance { get { return s_theInstance; } }

            static SystemScreenIndex()
            {
               s_theInstance = new SystemScreenIndex(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            /// <summary>
            /// No range check happens here. Any int, including -1 or an index past the last screen,
            /// reaches callers unchanged.
            /// </summary>
            public static int Value { get { return TheInstance.EffectiveValue; } }

            #region Item Description
            internal override string Name { get { return "SystemScreenIndex"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "If enabled and set to a valid index, specifies which screen by index to use as the system screen. If more than one screen is in use, screens are enumerated left to right, then top to bottom."; } }

            /// <summary>
            /// -1 is the only non-index default in this group. The other three integer items
            /// default to positive counts of time.
            /// </summary>
            internal override int DefaultValue { get { return -1; } }
            #endregion
         }

         /// <summary>
         /// A switch for the part rate display.
         /// </summary>
         public class WhileImplementingPartRate : BoolItem
         {
            #region TheItem

            public WhileImplementingPartRate(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingPartRate s_theInstance;
            new internal static WhileImplementingPartRate TheInstance { get { return s_theInstance; } }

            static WhileImplementingPartRate()
            {
               s_theInstance = new WhileImplementingPartRate(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingPartRate"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Turned on while implementing or updating the part rate display feature."; } }

            /// <summary>
            /// This is the only BoolItem in this file whose default is true. On therefore holds
            /// unless the effective value is set to false.
            /// </summary>
            internal override bool DefaultValue { get { return true; } }
            #endregion
         }

         /// <summary>
         /// A switch with default false that gates the background task UI, going by its
         /// description.
         /// </summary>
         public class WhileImplementingBackgroundTaskUI : BoolItem
         {
            #region TheItem

            public WhileImplementingBackgroundTaskUI(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingBackgroundTaskUI s_theInstance;
            new internal static WhileImplementingBackgroundTaskUI TheInstance { get { return s_theInstance; } }

            static WhileImplementingBackgroundTaskUI()
            {
               s_theInstance = new WhileImplementingBackgroundTaskUI(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingBackgroundTaskUI"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Enable to work on the background task UI (protects work in progress from accidentally being exposed to the end user)."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// A switch with default false for the inspection based reject work.
         /// </summary>
         public class WhileImplementingInspectionBasedReject : BoolItem
         {
            #region TheItem

            public WhileImplementingInspectionBasedReject(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingInspectionBasedReject s_theInstance;
            new internal static WhileImplementingInspectionBasedReject TheInstance { get { return s_theInstance; } }

            static WhileImplementingInspectionBasedReject()
            {
               s_theInstance = new WhileImplementingInspectionBasedReject(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingInspectionBasedReject"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Turned on while implementing or updating the Inspection Based Reject featrue."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// A switch with default false. When On, the description says the version string is added
         /// to the discovery title.
         /// </summary>
         public class ShowVersionInDiscoveryTitle : BoolItem
         {
            #region TheItem

            public ShowVersionInDiscoveryTitle(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly ShowVersionInDiscoveryTitle s_theInstance;
            new internal static ShowVersionInDiscoveryTitle TheInstance { get { return s_theInstance; } }

            static ShowVersionInDiscoveryTitle()
            {
               s_theInstance = new ShowVersionInDiscoveryTitle(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "ShowVersionInDiscoveryTitle"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Mostly useful when frequently switching between versions, e.g. when testing: when enabled displays the version string in the discovery title."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// An integer setting measured in milliseconds. Its default of 300 is 0.3 seconds.
         /// </summary>
         public class TimerUIYieldMilliseconds : IntItem
         {
            #region TheItem

            public TimerUIYieldMilliseconds(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly TimerUIYieldMilliseconds s_theInstance;
            new internal static TimerUIYieldMilliseconds TheInstance { get { return s_theInstance; } }

            static TimerUIYieldMilliseconds()
            {
               s_theInstance = new TimerUIYieldMilliseconds(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            /// <summary>
            /// Returns EffectiveValue as is. Zero or negative values are not clamped here.
            /// </summary>
            public static int Value { get { return TheInstance.EffectiveValue; } }

            #region Item Description
            internal override string Name { get { return "TimerUIYieldMilliseconds"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "The time in milliseconds the UI timer must yield to dispatching the UI message queue. This setting allows us changing the yield time should the default value prove to have problems."; } }

            internal override int DefaultValue { get { return 300; } }
            #endregion
         }

         /// <summary>
         /// A switch with default false. When Off, items of the user interface marked as not
         /// implemented stay hidden, going by its description.
         /// </summary>
         public class ShowNotImplementedItems : BoolItem
         {
            #region TheItem

            public ShowNotImplementedItems(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly ShowNotImplementedItems s_theInstance;
            new internal static ShowNotImplementedItems TheInstance { get { return s_theInstance; } }

            static ShowNotImplementedItems()
            {
               s_theInstance = new ShowNotImplementedItems(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "ShowNotImplementedItems"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Show items of the user interface that are currently not implemented."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// An integer setting measured in seconds. Its default of 10 is 10000 ms, about 33 times
         /// the 300 ms yield default above.
         /// </summary>
         public class TimerUIResponseTimeoutSeconds : IntItem
         {
            #region TheItem

            public TimerUIResponseTimeoutSeconds(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly TimerUIResponseTimeoutSeconds s_theInstance;
            new internal static TimerUIResponseTimeoutSeconds TheInstance { get { return s_theInstance; } }

            static TimerUIResponseTimeoutSeconds()
            {
               s_theInstance = new TimerUIResponseTimeoutSeconds(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            /// <summary>
            /// Returns the raw value in seconds. Any conversion to milliseconds is left to the
            /// caller.
            /// </summary>
            public static int Value { get { return TheInstance.EffectiveValue; } }

            #region Item Description
            internal override string Name { get { return "TimerUIResponseTimeoutSeconds"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "The timeout time, in seconds, after which the timer is deemed not responding. This is also used to start an automatic hang dump when enabled."; } }

            internal override int DefaultValue { get { return 10; } }
            #endregion
         }

         /// <summary>
         /// Also defaults to 10 seconds. It is a separate item from the response timeout, so
         /// changing one leaves the other at its own value.
         /// </summary>
         public class TimerUIDisableTimeSeconds : IntItem
         {
            #region TheItem

            public TimerUIDisableTimeSeconds(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly TimerUIDisableTimeSeconds s_theInstance;
            new internal static TimerUIDisableTimeSeconds TheInstance { get { return s_theInstance; } }

            static TimerUIDisableTimeSeconds()
            {
               s_theInstance = new TimerUIDisableTimeSeconds(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static int Value { get { return TheInstance.EffectiveValue; } }

            #region Item Description
            internal override string Name { get { return "TimerUIDisableTimeSeconds"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Time, in seconds, for which an unresponsive timer will be disabled after detection."; } }

            internal override int DefaultValue { get { return 10; } }
            #endregion
         }

         /// <summary>
         /// The polarity is inverted compared with most switches here. On means screen shots are
         /// disabled, and the default Off leaves them enabled.
         /// </summary>
         public class DisableScreenShots : BoolItem
         {
            #region TheItem

            public DisableScreenShots(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly DisableScreenShots s_theInstance;
            new internal static DisableScreenShots TheInstance { get { return s_theInstance; } }

            static DisableScreenShots()
            {
               s_theInstance = new DisableScreenShots(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "DisableScreenShots"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Allows disabling the screen shot feature, for example if you have your own tools and environment to do so."; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// A switch with default false for work on the foreign-language on-screen keyboard and
         /// numpad.
         /// </summary>
         public class WhileImplementingForeignLanguageOSK : BoolItem
         {
            #region TheItem

            public WhileImplementingForeignLanguageOSK(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingForeignLanguageOSK s_theInstance;
            new internal static WhileImplementingForeignLanguageOSK TheInstance { get { return s_theInstance; } }

            static WhileImplementingForeignLanguageOSK()
            {
               s_theInstance = new WhileImplementingForeignLanguageOSK(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingForeignLanguageOSK"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Set to true while woring on features related to foreign (non-US English) language OSK and numpad"; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }

         /// <summary>
         /// This is a separate item from TimeLine.Enable. The two live in different groups, both
         /// default to false, and each has its own EffectiveValue.
         /// </summary>
         public class WhileImplementingTimeLine : BoolItem
         {
            #region TheItem

            public WhileImplementingTimeLine(UserInterface parent)
               : base(parent)
            {
            }

            private static readonly WhileImplementingTimeLine s_theInstance;
            new internal static WhileImplementingTimeLine TheInstance { get { return s_theInstance; } }

            static WhileImplementingTimeLine()
            {
               s_theInstance = new WhileImplementingTimeLine(UserInterface.TheInstance);

               Environment.Group.registerSubNode(typeof(UserInterface), TheInstance);
            }
            #endregion

            public static bool On { get { return TheInstance.EffectiveValue; } }
            public static bool Off { get { return !On; } }

            #region Item Description
            internal override string Name { get { return "WhileImplementingTimeLine"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return "Enable to work on the TimeLine feature (procects work in progress from access by the user)"; } }

            internal override bool DefaultValue { get { return false; } }
            #endregion
         }
      }
      #region TheContainer

      /// <summary>
      /// Private and takes the Root node as parent. The static constructor is the only caller.
      /// </summary>
      private SeriesV(Root parent) : base(parent) { }

      /// <summary>
      /// Holds the single SeriesV node. It stays null until the static constructor's assignment
      /// completes, which is what nested groups observe during construction.
      /// </summary>
      private static readonly SeriesV s_theInstance;
      /// <summary>
      /// Hides TheInstance from editor completion lists only. Access at compile time and at run
      /// time is unchanged.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static SeriesV TheInstance { get { return s_theInstance; } }

      /// <summary>
      /// Creates the system node, checks its parent, registers it on Root, and then propagates
      /// parents to sub nodes, in that order.
      /// </summary>
      static SeriesV()
      {
         // Construction first runs the 35 field initializers below. Those pull in TimeLine,
         // UserInterface and the other sub-node types, and all of them see SeriesV.TheInstance as
         // null until this assignment completes.
         s_theInstance = new SeriesV(Root.TheInstance);

         if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, TheInstance))
            throw new InvalidOperationException("Parent is already set to a different instance");

         // Registers as a system on Root. The nested groups instead register as sub nodes keyed by
         // typeof(SeriesV).
         Root.registerSystem(TheInstance);
         // Called only after the instance is assigned and registered, as in the nested groups.
         TheInstance.setParentOnSubNodes();
      }
      #endregion

      #region Sub-nodes
      /// <summary>
      /// Declaration order is the order in which these sub-node types are first touched during
      /// construction: TimeLine first and UserInterface twenty-third, unless other code touches one
      /// of them earlier.
      /// </summary>
      protected TimeLine TimeLineInstance = TimeLine.TheInstance;
      protected PropertyGrid PropertyGridInstance = PropertyGrid.TheInstance;
      protected Permissions PermissionsInstance = Permissions.TheInstance;
      protected CustomerPrivateFeatures CustomerPrivateFeaturesInstance = CustomerPrivateFeatures.TheInstance;
      protected AllowDisable AllowDisableInstance = AllowDisable.TheInstance;
      protected Testing TestingInstance = Testing.TheInstance;
      protected TestCameraProtection TestCameraProtectionInstance = TestCameraProtection.TheInstance;
      protected PartTreeView PartTreeViewInstance = PartTreeView.TheInstance;
      protected PartPrograms PartProgramsInstance = PartPrograms.TheInstance;
      protected PartProgramWizard PartProgramWizardInstance = PartProgramWizard.TheInstance;
      protected InspectionWizard InspectionWizardInstance = InspectionWizard.TheInstance;
      protected UserManagement UserManagementInstance = UserManagement.TheInstance;
      protected InspectionEditor InspectionEditorInstance = InspectionEditor.TheInstance;
      protected Reports ReportsInstance = Reports.TheInstance;
      protected Support SupportInstance = Support.TheInstance;
      protected InspectionTemplateHandling InspectionTemplateHandlingInstance = InspectionTemplateHandling.TheInstance;
      protected Diagnostics DiagnosticsInstance = Diagnostics.TheInstance;
      protected Debugging DebuggingInstance = Debugging.TheInstance;
      protected Startup StartupInstance = Startup.TheInstance;
      protected Inspections InspectionsInstance = Inspections.TheInstance;
      protected FirmwareUpdate FirmwareUpdateInstance = FirmwareUpdate.TheInstance;
      protected LogReader LogReaderInstance = LogReader.TheInstance;
      protected UserInterface UserInterfaceInstance = UserInterface.TheInstance;
      protected SystemAlerts SystemAlertsInstance = SystemAlerts.TheInstance;
      protected DefectDatabase DefectDatabaseInstance = DefectDatabase.TheInstance;
      protected ThreadTiming ThreadTimingInstance = ThreadTiming.TheInstance;
      protected Localization LocalizationInstance = Localization.TheInstance;
      protected PSerialization PSerializationInstance = PSerialization.TheInstance;
      protected Interferences InterferencesInstance = Interferences.TheInstance;
      protected WhileImplementing WhileImplementingInstance = WhileImplementing.TheInstance;
      protected ControlDesign ControlDesignInstance = ControlDesign.TheInstance;
      protected Compatibility CompatibilityInstance = Compatibility.TheInstance;
      protected OPC OPCInstance = OPC.TheInstance;
      protected PartProgramChangeLog PartProgramChangeLogInstance = PartProgramChangeLog.TheInstance;
      protected RemoteUpgrade RemoteUpgradeInstance = RemoteUpgrade.TheInstance;
      #endregion

      #region System Description
      /// <summary>
      /// Here ShortName differs from Name, unlike the nested groups where ShortName returns Name.
      /// ObsoleteName is a separate fixed string.
      /// </summary>
      internal override string Name { get { return "Jalronex"; } }
      internal override string ObsoleteName { get { return "Jalronex SeriesV"; } }
      internal override string ShortName { get { return "SeriesV"; } }
      internal override string Description { get { return "Settings applying to Jalronex SeriesV"; } }
      #endregion
   }
}
