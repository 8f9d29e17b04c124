/*
 * Holds a serialized list of inspections that depend on a parent inspection, and rewrites their
 * IDs against a new parent. ReassignIDs first gives every inspection a fresh unique ID and keeps
 * the old and new IDs in parallel arrays by list index. A second pass redirects each _DependsOn
 * either to the new parent or to a sibling's new ID. A last pass remaps the extra inspection
 * references held by Distance, Angle and FillHeightSegmented, which were captured during the first
 * pass. AdjustNumberOfDependents recounts dependents from the current _DependsOn values, so it
 * gives current counts only when called after any such rewrite.
 */
using System.Collections.Generic;
using PSerialization.Attributes;
using InspectionManagerLib;
using RegionOfInterestLib;
using Selmerix.Localization;
using Logging;
using Misc.Serialization;
using static Misc.Text.Message;
using PSerialization.FileElements;


namespace TemplateHandling
{
    //================================================================
    public class TemplateInspections
    {
        //================================================================
        [PSerializableAttribute()]
        [PSerializedAs ( "ParentID" )]
        public InspectionID _ParentID { get; set; }

        /// <summary>
        /// Starts empty, so _Inspections is not null unless the private setter assigns null.
        /// </summary>
        private List<InspectionBase> m_inspections = new List<InspectionBase>( );

        //================================================================
        [PSerializableAttribute()]
        [PSerializedAs ( "Inspections" )]
        public List<InspectionBase> _Inspections
        {
            get
            {
                return ( m_inspections );
            }
            private set
            {
                m_inspections = value;
            }
        }

        public void AdjustNumberOfDependents ()
        {
            // Each inspection gets the number of list entries whose _DependsOn equals its
            // _UniqueID; dependents outside this list are not counted. If B and C both depend on
            // A, A._Dependents becomes 2. This costs n² comparisons.
            for (int i = 0 ; i < _Inspections.Count ; ++i)
            {
                InspectionBase inspection = _Inspections[ i ];
                List<InspectionBase> insps = _Inspections.FindAll (
                    insp_ => insp_._DependsOn == inspection._UniqueID );
                inspection._Dependents = insps.Count;
            }
        }
        //================================================================
        private static InspectionID ReassignID ( 
            InspectionID[] oldIDs, InspectionID[] newIDs, InspectionID oldID )
        {
            // Linear search for oldID; the newIDs entry at the same index is the answer. An ID not
            // among oldIDs, such as one naming an inspection outside this list, maps to
            // InspectionID.Undefined.
            int idx = -1;
            for (int i = 0 ; i < oldIDs.Length ; ++i)
            {
                if (oldIDs[ i ] == oldID)
                {
                    idx = i;
                    break;
                }
            }
            if (idx < 0)
                return ( InspectionID.Undefined );

            return ( newIDs[ idx ] );
        }

        //================================================================
        public void ReassignIDs ( InspectionID parentID, Recorder msgs )
        {
            // oldIDs[i] and newIDs[i] form the old-to-new map for the inspection at list index i.
            int count = _Inspections.Count;
            InspectionID[] oldIDs = new InspectionID[ count ];
            InspectionID[] newIDs = new InspectionID[ count ];
            // Maps a list index to the original reference IDs of that inspection, keyed by field
            // name, for the final remapping pass.
            Dictionary<int, Dictionary<string, InspectionID>> dependencies =
                new Dictionary<int, Dictionary<string, InspectionID>>( );
            //
            // (Re)generate unique inspection IDs
            //
            for (int i = 0 ; i < count ; ++i)
            {
                InspectionBase inspection = _Inspections[ i ];
                InspectionID id = InspectionBase.GenerateUniqueInspectionID ( );
                oldIDs[ i ] = inspection._UniqueID;
                newIDs[ i ] = id;
                // The new ID replaces the old one at once, so later passes must match old IDs
                // through oldIDs rather than through the inspections.
                inspection._UniqueID = id;

                InspectionManagerLib.Measurements.Distance distance =
                    inspection as InspectionManagerLib.Measurements.Distance;
                if (distance != null)
                {
                    Dictionary<string, InspectionID> innerDictionary = new Dictionary<string, InspectionID> ( );
                    // The measure references are read as old IDs here; this loop does not change
                    // them, so they still name the pre-reassignment inspections.
                    innerDictionary.Add ( "_Measure1ID", (InspectionID)distance._Measure1ID._Value );
                    innerDictionary.Add ( "_Measure2ID", (InspectionID)distance._Measure2ID._Value );
                    dependencies.Add ( i, innerDictionary );
                }
                
                InspectionManagerLib.Measurements.Angle angle =
                    inspection as InspectionManagerLib.Measurements.Angle;
                if (angle != null)
                {
                    Dictionary<string, InspectionID> innerDictionary = new Dictionary<string, InspectionID> ( );
                    innerDictionary.Add ( "_Measure1ID", (InspectionID)angle._Measure1ID._Value );
                    innerDictionary.Add ( "_Measure2ID", (InspectionID)angle._Measure2ID._Value );
                    dependencies.Add ( i, innerDictionary );
                }

                InspectionManagerLib.Algorithms.FillHeightSegmented sanity =
                    inspection as InspectionManagerLib.Algorithms.FillHeightSegmented;
                if (sanity != null)
                {
                    Dictionary<string, InspectionID> innerDictionary = new Dictionary<string, InspectionID> ( );
                    // FillHeightSegmented's single _ReferenceID is stored under the "_Measure1ID"
                    // key, which the last loop reads back for it.
                    innerDictionary.Add ( "_Measure1ID", (InspectionID)sanity._ReferenceID._Value );
                    dependencies.Add ( i, innerDictionary );
                }
            }
            //
            // _DependsOn fields are either pointing to things that have been reassigned,
            // or the one Inspection that is not in this list that is the Parent.
            //
            for (int i = 0 ; i < count ; ++i)
            {
                InspectionBase inspection = _Inspections[ i ];
                InspectionID id = inspection._DependsOn;
                // A dependency on this set's own _ParentID goes to the given parentID: with
                // _ParentID 7 and parentID 42, _DependsOn 7 becomes 42.
                if (id == _ParentID)
                {
                    inspection._DependsOn = parentID;
                    continue;
                }
                int idx = -1;
                for (int j = 0 ; j < count ; ++j)
                {
                    if (oldIDs[ j ] == id)
                    {
                        idx = j;
                        break;
                    }
                }
                // An ID that is neither the parent nor in oldIDs leaves _DependsOn unchanged; only
                // a message goes to msgs, and processing continues.
                if (idx >= 0)
                    inspection._DependsOn = newIDs[ idx ];
                else
                    msgs.add( Msg.L("@Inconsistent state of source: depends-on id {0} not found in list", id) );
            }
            //
            // Fix all of the distance measurement's parent ids.
            //
            foreach (KeyValuePair<int, Dictionary<string, InspectionID>> entry in dependencies)
            {
                // By now every new ID exists, so references to inspections later in the list
                // resolve too.
                InspectionBase insp = _Inspections[ entry.Key ];
                InspectionManagerLib.Measurements.Distance distance =
                   insp as InspectionManagerLib.Measurements.Distance;
                if (distance != null)
                {
                    // The stored values are ints, so they pass through InspectionID and back; a
                    // reference to an inspection not in this list becomes Undefined.
                    distance._Measure1ID._Value = (int)ReassignID ( oldIDs, newIDs, entry.Value[ "_Measure1ID" ] );
                    distance._Measure2ID._Value = (int)ReassignID ( oldIDs, newIDs, entry.Value[ "_Measure2ID" ] );
                }

                InspectionManagerLib.Measurements.Angle angle =
                    insp as InspectionManagerLib.Measurements.Angle;
                if (angle != null)
                {
                    angle._Measure1ID._Value = (int)ReassignID ( oldIDs, newIDs, entry.Value[ "_Measure1ID" ] );
                    angle._Measure2ID._Value = (int)ReassignID ( oldIDs, newIDs, entry.Value[ "_Measure2ID" ] );
                }

                InspectionManagerLib.Algorithms.FillHeightSegmented sanity =
                    insp as InspectionManagerLib.Algorithms.FillHeightSegmented;
                if (sanity != null)
                {
                    sanity._ReferenceID._Value = (int)ReassignID ( oldIDs, newIDs, entry.Value[ "_Measure1ID" ] );
                }
            }
        }
    }
}
