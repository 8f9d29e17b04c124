/*
 * Implements DiffUndo for property-tree nodes shown in a PropertyGrid by turning a node's value
 * into a string snapshot and back. GetValueStore decides whether and how a value is captured.
 * TryRestoreValue parses a snapshot back according to the property's declared type and writes it
 * through the descriptor. IsRestored compares the live snapshot with the target one, and Restore
 * also records the grid property ids it touched.
 */
using System;
using VisualHint.SmartPropertyGrid;
using static SmartPropertyGridExtendedLib.PropertyTree;
using Misc.Reflection;
using Misc.Undo;
using Misc.Text;
using Misc.Exceptions;
using Misc.Collections;
using Selmerix.Localization;
using Misc.Enumerations;
using Misc.Delegates;
using System.Collections.Generic;

namespace SmartPropertyGridExtendedLib
{
    internal class PGDiffUndo : DiffUndo
    {
        /// <summary>
        /// Each grid property id appears once, in the order it was first touched.
        /// </summary>
        public IEnumerable<int> _TouchedIDs { get { return m_touchedIDs; } }
        private List<int> m_touchedIDs = new List<int>();

        public PGDiffUndo()
        {
        }

        #region DiffUndo members
        /// <summary>
        /// The info must be a PGDiffInfo whose node has an associated grid property, since that
        /// property's id is recorded.
        /// </summary>
        public override ValueRestoreResult Restore(DiffInfo info, UndoRedo undoRedo)
        {
            var pInfo = (PGDiffInfo)info;

            //  Store touched property ids
            
            var nPropId = pInfo._Node.AssociatedGridProperty.Id;
            if (!m_touchedIDs.Contains(nPropId))
                m_touchedIDs.Add(nPropId);

            //  Restore
            string val = info.RestoreValue(undoRedo);
            ValueRestoreResult res = TryRestoreValue(pInfo._Node, val);


            return res;
        }

        public override void ProcessPostRestore(DiffInfo info, UndoRedo undoRedo)
        {
            var pInfo = (PGDiffInfo)info;

            //  Store snapshot anew
            string val = info.RestoreValue(undoRedo);
            // Stores the restored string as the node's snapshot, so the snapshot matches the value
            // just restored.
            pInfo._Node.DiffValueStore = val;
        }

        public override bool IsRestored(DiffInfo info, UndoRedo undoRedo)
        {
            var pInfo = (PGDiffInfo)info;

            string valStore;
            // Two null snapshots compare equal, so a value restored to null counts as restored.
            GetValueStore(pInfo._Node, out valStore);
            string valSearch = info.RestoreValue(undoRedo);

            return valStore == valSearch;
        }

        #endregion


        public enum ValueStoreType
        {
            Restorable,
            NotRestorable,
            NotApplicable
        }

        /// <summary>
        /// Accepts numeric and other primitives, strings and enums, whose ToString text can be
        /// parsed back by TryRestoreValue.
        /// </summary>
        private static bool IsRestorable(object oVal)
        {
            Type t = oVal.GetType();
            if (Misc.Math.NumberType.isNumericPrimitive(t))
                return true;

            if (t.IsPrimitive && !t.IsPointer)
                return true;

            if (oVal is string)
                return true;

            if (t.IsEnum)
                return true;

            return false;
        }
        
        /// <summary>
        /// Return the store result
        /// </summary>
        /// <param name="val">Value can be null, in cases valid for restoration (e.g. null value restorable)</param>
        public static ValueStoreType GetValueStore(PropertyTree.Node node, out string val)
        {
            val = null;

            if (node == null)
                return ValueStoreType.NotApplicable;

            PropertyItem prop = node.Property;

            val = null;
            var oVal = prop.getValue();

            // IValueRestorable values serialise themselves and are checked before the read-only
            // test, so they are restorable even behind a read-only descriptor.
            if (oVal is IValueRestorable)
            {
                IValueRestorable restorable = (IValueRestorable)oVal;
                val = restorable.WriteValue();
                return ValueStoreType.Restorable;
            }

            if (prop.Descriptor.IsReadOnly)
                return ValueStoreType.NotRestorable;

            #region Not restorable also if Grid Property has GridTag that cannot undo/redo
            // Rows whose GridTag has CanUndoRedo set to false are excluded.
            if (node.AssociatedGridProperty != null)
            {
                PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
                if (tag != null)
                {
                    if (!tag.CanUndoRedo)
                        return ValueStoreType.NotRestorable;
                }
            }
            #endregion

            // A null value is stored as a null snapshot and still counts as restorable.
            if (oVal == null)
            {
                val = null;
                return ValueStoreType.Restorable;
            }
            else if (IsRestorable(oVal))
            {
                val = oVal.ToString();
                return ValueStoreType.Restorable;
            }
            else
            {
                return ValueStoreType.NotRestorable;
            }
        }

        /// <summary>
        /// IValueRestorable values parse the snapshot into themselves and no descriptor write
        /// happens. Other values are parsed according to the declared property type and written to
        /// the owner only on success.
        /// </summary>
        private static ValueRestoreResult TryRestoreValue(Node node, string val)
        {
            object oVal = node.getValue();

            if (oVal is IValueRestorable)
            {
                //  Special persistence
                IValueRestorable restorable = (IValueRestorable)oVal;
                if (!restorable.TryParseValue(val))
                    return ValueRestoreResult.Error;

                return ValueRestoreResult.Restored;
            }

            Type t = node.Property.Descriptor.PropertyType;
            bool isRestored = false;

            //  Regular persistence
            if (Misc.Math.NumberType.isNumericPrimitive(t))
            {
                //  Numeric restorable
                isRestored = Misc.Text.Number.tryParseNormal(val, ref oVal);
            }
            else if (t == typeof(string))
            {
                //  String restorable
                oVal = val;
                isRestored = true;
            }
            else if (t.IsEnum)
            {   //  Enum restorable
                // For example, enum Color with snapshot "Green" gives Color.Green. A null snapshot
                // makes Enum.Parse throw ArgumentNullException, which derives from
                // ArgumentException and so yields Error.
                try
                {
                    oVal = Enum.Parse(t, val);
                    isRestored = true;
                }
                catch (ArgumentException)
                {
                    isRestored = false;
                }
            }
            else if (t == typeof(bool))
            {
                //  Bool restorable
                bool b;
                // bool.ToString gives "True" or "False", and TryParse accepts either regardless of
                // case.
                isRestored = bool.TryParse(val, out b);
                if (isRestored)
                    oVal = b;
            }
            else if (val == null)
            {
                // Types not matched above can only be restored from a null snapshot; any other
                // text gives Error.
                oVal = null;
                isRestored = true;
            }
            else
            {
                isRestored = false;
            }

            if (isRestored)
            {
                PropertyItem prop = node.Property;
                prop.Descriptor.SetValue(prop.Owner, oVal);
                return ValueRestoreResult.Restored;
            }
            else
            {
                return ValueRestoreResult.Error;
            }
        }
    }
}
