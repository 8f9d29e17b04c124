using System;
using System.Collections.Generic;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// Determines the processing order of properties in a PropertyGrid.
    /// This is done recursively so the results are not only for the root elements
    /// but also for all the children.
    /// For each (parent) property, the processing order of the children is stored.
    /// 
    /// This can for example be used to take control over the order of processing for validation, state machine processing, etc..
    /// </summary>
    public class PropertyProcessingOrderProvider
    {
        /// <summary>
        /// Flat list of property ids, one sibling group after another, filled depth-first.
        /// </summary>
        List<int> processingOrder = new List<int>();

        public List<int> _ProcessingOrderByID
        {
            get
            {
                // Returns a copy, so callers cannot change the stored order.
                return new List<int>(processingOrder);
            }
        }

        void FindProcessingOrder(VisualHint.SmartPropertyGrid.PropertyEnumerator propE)
        {
            // for all top-level properties or siblings, do this:
            // group all items in the following categories- those with executionorder hint, those with declaration order, rest of the items
            // for the first ones, add in right order. this includes companion-determined ordering
            // for the second ones, add in the r.o.-order.
            // for the third ones, add in whatever order they show.
            var prope = propE.GetSiblingEnumerator();

            List<int> ids = new List<int>();
            List<int> keys_sorted = new List<int>();
            List<int> dkeys = new List<int>();
            List<int> ids_dkey = new List<int>();
            List<int> ids_rest = new List<int>();
            
            while (prope != prope.RightBound)
            {


                if (prope.Property != null)
                {
                    PropertyGrid.GridTag propGTag= prope.Property.Tag as PropertyGrid.GridTag;
                    PropertyGrid.TagInfo tinfo = propGTag as PropertyGrid.TagInfo;
                    PropertyTree.Node prov = tinfo != null ? tinfo.Node : null;

                    if (prov != null && prov.ReplacedNode_ != null)
                    {
                        prov = prov.ReplacedNode_;
                    }

                    // A companion's sorting key takes priority over the declaration order.
                    int? sortKey = prov != null && prov._Companion != null ? prov._Companion.GetSortingKey() : null;
                    int id = prope.Property.Id;
                    if (sortKey != null)
                    {
                        ids.Add(id);
                        keys_sorted.Add(sortKey.Value);
                    }
                    else
                    {
                        // Ids of zero and above come from the declaration order finder; -1 falls
                        // into the rest group.
                        int dkey = propGTag._DeclarationOrderID;
                        if (dkey >= 0)
                        {
                            dkeys.Add(propGTag._DeclarationOrderID);
                            ids_dkey.Add(id);
                        }
                        else
                        {
                            ids_rest.Add(id);
                        }
                    }
                }
                prope.MoveNext();
            }

            // The unsorted key list is kept to map each sorted key back to its id, e.g. keys
            // [5,2,9] give positions [1,0,2].
            List<int> keys_cpy = new List<int>(keys_sorted);
            keys_sorted.Sort();

            List<int> keyis = new List<int>();
            for (int i=0; i < keys_sorted.Count; i++)
            {
                // Equal keys are next to each other after sorting, so each repeat searches on
                // from the previous match and every id is used once.
                int start = (i > 0 && keys_sorted[i - 1] == keys_sorted[i]) ? keyis[i - 1] + 1 : 0;
                int keyi = keys_cpy.FindIndex(start, key => keys_sorted[i] == key);
                keyis.Add(keyi);
            }

            List<int> ids_cpy = new List<int>(ids);
            ids.Clear();
            for (int i= 0; i<keyis.Count;i++)
            {
                ids.Add(ids_cpy[keyis[i]]);
            }


            processingOrder.AddRange(ids);

            // Same mapping for declaration indices; these are unique per walk, so no ids are lost
            // here.
            List<int> dkeys_cpy = new List<int>(dkeys);
            dkeys.Sort();
            List<int> dkeyis = new List<int>();
            for (int i = 0; i < dkeys.Count; i++)
            {
                int dkeyi = dkeys_cpy.FindIndex(dkey => dkeys[i] == dkey);
                dkeyis.Add(dkeyi);
            }

            List<int> idkeys_cpy = new List<int>(ids_dkey);
            List<int> idkeys = new List<int>();
            for (int i = 0; i < dkeyis.Count;i++)
            {
                idkeys.Add(idkeys_cpy[dkeyis[i]]);

            }

            processingOrder.AddRange(idkeys);

            // Entries without any key keep the order in which they appear.
            processingOrder.AddRange(ids_rest);

            // Children are visited only after all siblings at this level have been added, so each
            // sibling group stays together in the list.
            prope.MoveFirst();
            while (prope != prope.RightBound)
            {
                FindProcessingOrder(prope.Children);
                prope.MoveNext();
            }
        }


        /// <summary>
        /// Clears any earlier result before the walk, so repeated calls do not stack up.
        /// </summary>
        public void FindProcessingOrder(PropertyGrid pg)
        {
            processingOrder.Clear();
            FindProcessingOrder(pg.FirstProperty);
        }


        
    }
}
