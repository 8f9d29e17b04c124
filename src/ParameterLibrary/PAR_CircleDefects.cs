/*
 * A boolean parameter, serialized as "CircleDefects", whose value defaults to true. The class
 * attributes tie its serialization and inheritance to being contained by a PARGroup within
 * SplitDetection_NL.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    public class PAR_CircleDefects : PARAtomSimpleValue<PARCOMPANION_CircleDefects, bool>
    {
        [PSerializable]
        [PSerializedAs("CircleDefects")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public bool _CircleDefects
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_CircleDefects() 
        {
            // Only the parameterless constructor sets the default; the copy constructor takes the
            // source's value through base(src).
            this._Value = true;
        }
        public PAR_CircleDefects(PAR_CircleDefects src) : base(src) { }
        static PAR_CircleDefects()
        {
            // Runs the library's per-type static setup once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CircleDefects));
        }

        protected override bool ValueEquals(bool rhs)
        {
            // Plain bool equality: true equals only true.
            return this._Value == rhs;
        }

    }
}
