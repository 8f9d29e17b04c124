using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace SolvoTro.IxsaVex.Charting 
{
	#region AxisList
	/// <SUMMARY>
	/// Class handles the list of Axises that Series are binded to. 
	/// </SUMMARY>
	public class AxisList
	{
		#region Members
		internal PropertyDescriptorCollection 	axisPropCollection = null;
       
		private Hashtable axisMap = new Hashtable();
		/// <summary>
		/// The setter discards its value; the map can only be changed through the returned table.
		/// </summary>
		public Hashtable AxisMap 
		{ 
			set{}
			get{return this.axisMap;} 
		}
		#endregion // Members

		public AxisList()
		{
		}

		public Hashtable GetAxisMap()
		{
			return this.axisMap;
		}

		/// <SUMMARY>
		/// Indexer property to get to the AxisType that is selected and returns AxisType.
		/// </SUMMARY>
		public AxisBase this[AxisTypes axisType]
		{
			set {}
			// An axis kind not in the map returns null; the setter ignores assignment.
			get {return (AxisBase)this.axisMap[axisType];}
		}
	}
	#endregion // AxisList
}
