/*
 * Defines one group node under SeriesV. Its static constructor creates the single instance, checks
 * its parent link, registers it with Node<Group, Root>.registerSubNode under typeof(SeriesV), and
 * then calls setParentOnSubNodes. While that instance is being built, its instance fields read the
 * singletons of seven other types.
 */
using Environment;
using System;
using System.Windows.Forms;

namespace Environment
{
    using static global::Environment.Environment;
    public partial class SeriesV
    {
        public partial class InspectionEditor : Group
        {
            internal override string Name
            {
                get
                {
                    return "InspectionEditor";
                }
            }

            internal override string ShortName
            {
                get
                {
                    return Name;
                }
            }

            internal override string Description
            {
                get
                {
                    return s_description;
                }
            }

            private static readonly string s_description;
            private static readonly InspectionEditor s_theInstance;

            /// <summary>
            /// Private, so the only InspectionEditor object is the one the static constructor
            /// creates.
            /// </summary>
            private InspectionEditor(SeriesV parent) : base(parent)
            {
            }

            /// <summary>
            /// Runs once, on first use of the type. The description and instance are assigned first
            /// so that the parent check, the registration and setParentOnSubNodes all see a
            /// non-null TheInstance.
            /// </summary>
            static InspectionEditor()
            {
                s_description = "Items applying to the RetroSpec style inspection editor";
                s_theInstance = new InspectionEditor(SeriesV.TheInstance);

                // A null parent passes, and so does a parent that is the same object as
                // SeriesV.TheInstance. Any other parent makes type initialization fail with an
                // exception.
                if(TheInstance.Parent != null && !Object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
                {
                    throw new InvalidOperationException("Parent is already set to a different instance");
                }

                Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
                // If this is a group, arrange so that subnodes can find us
                // as their parents.
                TheInstance.setParentOnSubNodes();
            }

            internal static InspectionEditor TheInstance
            {
                get
                {
                    return s_theInstance;
                }
            }

            /// <summary>
            /// Instance field initializers run inside the constructor call in the static
            /// constructor. So these reads happen before s_theInstance is assigned, and each one
            /// can trigger that type's own static initialization at this point.
            /// </summary>
            protected ChangeLogScaffolding ChangeLogScaffoldingInstance = ChangeLogScaffolding.TheInstance;
            protected WhileImplementingOnlineUpdate WhileImplementingOnlineUpdateInstance = WhileImplementingOnlineUpdate.TheInstance;
            protected WhileImplementingSpeedup WhileImplementingSpeedupInstance = WhileImplementingSpeedup.TheInstance;
            protected Profiling ProfilingInstance = Profiling.TheInstance;
            protected ProfilingTracing ProfilingTracingInstance = ProfilingTracing.TheInstance;
            protected ImplementingColorPicker ImplementingColorPickerInstance = ImplementingColorPicker.TheInstance;
            protected ShowTransmissionDiagnostics ShowTransmissionDiagnosticsInstance = ShowTransmissionDiagnostics.TheInstance;
        }
    }
}
