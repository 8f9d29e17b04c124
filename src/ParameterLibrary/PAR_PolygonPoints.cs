/*
 * Holds a polygon's points as a plain list with no limits. The list is rebuilt point by point when
 * copied and snapshotted through saveState and restoreState.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Misc.StateManagement;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// The points of a polygon region, kept hidden with the inspection and sent
    /// with its setup.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PolygonPoints : PARAtom
    {
        [Browsable(false)]
        [PSerializable]
        [PSerializedAs("PolygonPoints")]
        public List<P_Point> _PolygonPoints { get; set; }

        public PAR_PolygonPoints()
        {
            _PolygonPoints = new List<P_Point>();
        }

        public PAR_PolygonPoints(PAR_PolygonPoints src)
        {
            // This builds new points, so editing the copy leaves src unchanged. Neither src nor
            // its list may be null.
            _PolygonPoints = src._PolygonPoints.ConvertAll(p => new P_Point(p.X, p.Y));
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            // ToArray makes a new array, so later edits to the list don't alter the snapshot.
            return new SavedState<P_Point[]>(_PolygonPoints.ToArray(), null, null, mode);
        }

        public override void restoreState(SavedState state)
        {
            // state must be a SavedState<P_Point[]> or the cast throws. Wrapping the array in a
            // new list keeps the snapshot array untouched.
            _PolygonPoints = new List<P_Point>(((SavedState<P_Point[]>)state)._InstanceState);
        }
    }
}
