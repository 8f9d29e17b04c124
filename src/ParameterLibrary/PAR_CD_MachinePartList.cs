/*
 * A parameter holding a selectable list of strings. The grid shows the whole list under the Setup
 * category through _MachinePartList. The selected index is hidden from the grid and serialized
 * under the name "SelectedMachinePart". Both properties read and write the same _Value list. The
 * static constructor registers the type through PARLibraryElement.initStatic.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

using GUIElementsLib;
using Misc;
using Misc.Attributes;
using Misc.Collections;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Selmerix;
using Selmerix.Localization;
using ParameterChangeLogging;
using PSerialization.Attributes;
using RegionOfInterestLib;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

using ParameterLib.RetroSpec;
using P = ParameterLibrary;

using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup),typeof(InspectionBase))]
    public class PAR_CD_MachinePartList : PARAtomSelectableList<PARCOMPANION_CD_MachinePartList,string>
    {
        #region Constructor
        static PAR_CD_MachinePartList()
        {
            // The static constructor runs once per type, before the first instance or static
            // member of the class is used.
            PARLibraryElement.initStatic(typeof(PAR_CD_MachinePartList));
        }
        #endregion
        #region Construction
        public PAR_CD_MachinePartList() { }
        public PAR_CD_MachinePartList(PAR_CD_MachinePartList src) :
            base(src) { }
        #endregion

        #region SelectableValue
        protected override bool ItemValueEquals(string lhs, string rhs)
        {
            // string.Equals compares case-sensitively and ordinally, and two null items count as
            // equal.
            return string.Equals(lhs, rhs);
        }
        #endregion

        #region Parameter
        [LocalizedCategory(3789, 0, "@Setup")]
        public SelectableList<String> _MachinePartList
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        /// <summary>
        /// Only the selected index carries serialization attributes here; the list items are not
        /// marked for serialization in this class.
        /// </summary>
        [Browsable(false)]
        [PSerializedAs("SelectedMachinePart")]
        [PSerializable]
        public Int32 _SelectedMachinePart
        {
            // This reads the index through _Value, so the list must exist before the property is
            // used.
            get { return this._Value._SelectedIndex; }
            set { this._Value._SelectedIndex = value; }
        }
        #endregion
        #region Display Name
        public String GetDisplayName()
        {
            // The display name is looked up from the companion using the instance-level key.
            return _PropertyDescriptionCompanion.GetPropertyDisplayName(this, "");
        }
        #endregion
    }
}
