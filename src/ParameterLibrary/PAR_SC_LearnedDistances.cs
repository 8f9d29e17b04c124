/*
 * Keeps a list of learned distances as doubles, serialized as LearnedDistances and hidden from the
 * property grid. saveState snapshots the list into an array, and restoreState rebuilds a fresh
 * list from it, so a saved state does not follow later edits to the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Misc.StateManagement;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// The distances between vertices that were learned, kept hidden with the inspection and sent
    /// back with its setup.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_SC_LearnedDistances : PARAtom
    {
        [Browsable(false)]
        [PSerializable]
        [PSerializedAs("LearnedDistances")]
        public List<double> _LearnedDistances { get; set; }

        public PAR_SC_LearnedDistances()
        {
            _LearnedDistances = new List<double>();
        }

        public PAR_SC_LearnedDistances(PAR_SC_LearnedDistances src)
        {
            // Copies the elements into a new list, so the copy does not start out sharing the
            // source's list. The base is built with its parameterless constructor.
            _LearnedDistances = new List<double>(src._LearnedDistances);
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            return new SavedState<double[]>(_LearnedDistances.ToArray(), null, null, mode);
        }

        public override void restoreState(SavedState state)
        {
            // The cast throws InvalidCastException for any state not created as
            // SavedState<double[]>, and a null array makes the List constructor throw.
            _LearnedDistances = new List<double>(((SavedState<double[]>)state)._InstanceState);
        }
    }
}
