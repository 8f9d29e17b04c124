/*
 * Wraps a selectable list of strings as a library parameter whose serialized state is the selected
 * index, stored as SelectedMachinePart; the list itself is shown in the grid under category `ID
 * but carries no PSerializable attribute here.
 */
using System;
using System.ComponentModel;

using PSerialization.Attributes;

using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	[
	PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase)),
	ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase)),
	]
	public class PAR_ANC_MachinePartList : PARAtomSelectableList<PARCOMPANION_ANC_MachinePartList, string>
	{
		/// <summary>
		/// Uses the static string.Equals, which compares ordinally and treats two nulls as equal.
		/// </summary>
		protected override bool ItemValueEquals(string lhs, string rhs) { return string.Equals(lhs, rhs); }

		[
		Category("`ID"),
		]
		public Misc.Collections.SelectableList<string> _List
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		[
		PSerializable,
		PSerializedAs("SelectedMachinePart"),
		Browsable(false),
		]
		public int _SelectedMachinePart
		{
			get { return this._Value._SelectedIndex; }
			set { this._Value._SelectedIndex = value; }
		}

		public PAR_ANC_MachinePartList() { }
		public PAR_ANC_MachinePartList(PAR_ANC_MachinePartList src) : base(src) { }

		static PAR_ANC_MachinePartList()
		{
			PARLibraryElement.initStatic(typeof(PAR_ANC_MachinePartList));
		}
	}
}
