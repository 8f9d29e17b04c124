/*
 * Defines eight on/off parameter types, each holding one bool in the _Value field of its base
 * PARAtomSimpleValue, keyed by its own companion type. Each type has the same shape: a public
 * property that reads and writes _Value under a serialized name, a parameterless constructor that
 * sets the default, a copy constructor, and a static constructor that registers the type with
 * PARLibraryElement. ValueEquals is overridden in each to compare the stored bool with a candidate
 * value. Apart from names and attribute arguments, the types differ only in their defaults.
 */
using System.Xml.Serialization;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

namespace ParameterLibrary
{
	#region PAR_Min_Enable
	/// <summary>
	/// The two attributes name PARGroup and the enhancements base type as container types; the six
	/// LRR types below pass InspectionBase instead.
	/// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
	public class PAR_Min_Enable : PARAtomSimpleValue<PARCOMPANION_Min_Enable, bool>
	{
		#region Overrides
		/// <summary>
		/// Plain bool equality against the stored value; no tolerance or conversion applies, so
		/// true only matches true.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		/// <summary>
		/// The serialized name differs from the property name, so renaming the property leaves the
		/// stored key unchanged, while changing this string changes which key is written and read.
		/// </summary>
		[PSerializable]
		[PSerializedAs("MinGrowEnable")]
		public bool _MinGrowEnable
		{
			get { return _Value; }
			// Writes straight to the inherited field with no check or extra step in this class.
			set
			{
				_Value = value;
			}
		}
		/// <summary>
		/// Defaults to enabled; base() runs first, so this assignment overrides any value the base
		/// constructor sets.
		/// </summary>
		public PAR_Min_Enable() : base()
		{
			_Value = true;
		}
		/// <summary>
		/// The body adds nothing, so any copying of the value from src is left to the base
		/// constructor.
		/// </summary>
		public PAR_Min_Enable(PAR_Min_Enable src) : base(src) { }
		/// <summary>
		/// Runs once per type before its first instance or static member is used, passing the
		/// concrete type to PARLibraryElement.initStatic.
		/// </summary>
		static PAR_Min_Enable()
		{
			PARLibraryElement.initStatic(typeof(PAR_Min_Enable));
		}
		#endregion
	}
	#endregion
	#region PAR_Max_Enable
	/// <summary>
	/// Mirrors PAR_Min_Enable with its own companion and serialized name, and also defaults to
	/// enabled.
	/// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
	public class PAR_Max_Enable : PARAtomSimpleValue<PARCOMPANION_Max_Enable, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		[PSerializable]
		[PSerializedAs("MaxGrowEnable")]
		public bool _MaxGrowEnable
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		public PAR_Max_Enable() : base()
		{
			_Value = true;
		}
		public PAR_Max_Enable(PAR_Max_Enable src) : base(src) { }
		static PAR_Max_Enable()
		{
			PARLibraryElement.initStatic(typeof(PAR_Max_Enable));
		}
		#endregion
	}
	#endregion
	#region PAR_LRR_ShowVectors
	/// <summary>
	/// The LRR types differ from the two above only in naming InspectionBase as the second
	/// container type.
	/// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LRR_ShowVectors : PARAtomSimpleValue<PARCOMPANION_LRR_ShowVectors, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		[PSerializedAs("ShowVectors")]
		[PSerializable]
		public bool _ShowVectors
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		public PAR_LRR_ShowVectors() : base()
		{
			// Defaults to off, so vectors are not shown until this is set.
			_Value = false;
		}
		public PAR_LRR_ShowVectors(PAR_LRR_ShowVectors src) : base(src) { }
		static PAR_LRR_ShowVectors()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_ShowVectors));
		}
		#endregion
	}
	#endregion
	#region PAR_LRR_ShowLockingRingVectors
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LRR_ShowLockingRingVectors : PARAtomSimpleValue<PARCOMPANION_LRR_ShowLockingRingVectors, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		/// <summary>
		/// Uses the same serialized name and property name as PAR_LRR_ShowVectors, although it has
		/// its own class and companion type.
		/// </summary>
		[PSerializedAs("ShowVectors")]
		[PSerializable]
		public bool _ShowVectors
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		public PAR_LRR_ShowLockingRingVectors() : base()
		{
			// Defaults to off, like PAR_LRR_ShowVectors.
			_Value = false;
		}
		public PAR_LRR_ShowLockingRingVectors(PAR_LRR_ShowLockingRingVectors src) : base(src) { }
		static PAR_LRR_ShowLockingRingVectors()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_ShowLockingRingVectors));
		}
		#endregion
	}
	#endregion
	#region PAR_LRR_ApplyLockingRingSearch
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LRR_ApplyLockingRingSearch : PARAtomSimpleValue<PARCOMPANION_LRR_ApplyLockingRingSearch, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		[PSerializedAs("ApplyLockingRingSearch")]
		[PSerializable]
		public bool _ApplyLockingRingSearch
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		/// <summary>
		/// Defaults to on, unlike most of the LRR flags, which start off.
		/// </summary>
		public PAR_LRR_ApplyLockingRingSearch() : base()
		{
			_Value = true;
		}
		public PAR_LRR_ApplyLockingRingSearch(PAR_LRR_ApplyLockingRingSearch src) : base(src) { }
		static PAR_LRR_ApplyLockingRingSearch()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_ApplyLockingRingSearch));
		}
		#endregion
	}
	#endregion
	#region PAR_LRR_ShowSearchDirection
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LRR_ShowSearchDirection : PARAtomSimpleValue<PARCOMPANION_LRR_ShowSearchDirection, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		[PSerializedAs("ShowSearchDirection")]
		[PSerializable]
		public bool _ShowSearchDirection
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		public PAR_LRR_ShowSearchDirection() : base()
		{
			// Defaults to off.
			_Value = false;
		}
		public PAR_LRR_ShowSearchDirection(PAR_LRR_ShowSearchDirection src) : base(src) { }
		static PAR_LRR_ShowSearchDirection()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_ShowSearchDirection));
		}
		#endregion
	}
	#endregion
	#region PAR_LRR_ShowEdges
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LRR_ShowEdges : PARAtomSimpleValue<PARCOMPANION_LRR_ShowEdges, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		[PSerializable]
		[PSerializedAs("ShowEdges")]
		public bool _ShowEdges
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		public PAR_LRR_ShowEdges() : base()
		{
			// Defaults to on, so edges are shown unless this is turned off.
			_Value = true;
		}
		public PAR_LRR_ShowEdges(PAR_LRR_ShowEdges src) : base(src) { }
		static PAR_LRR_ShowEdges()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_ShowEdges));
		}
		#endregion
	}
	#endregion
	#region PAR_LRR_ShowCandidates
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LRR_ShowCandidates : PARAtomSimpleValue<PARCOMPANION_LRR_ShowCandidates, bool>
	{
		#region Overrides
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		#endregion
		#region Property handling
		[PSerializable]
		[PSerializedAs("ShowCandidates")]
		public bool _ShowCandidates
		{
			get { return _Value; }
			set
			{
				_Value = value;
			}
		}
		public PAR_LRR_ShowCandidates() : base()
		{
			// Defaults to off; with the other LRR flags, ShowEdges and ApplyLockingRingSearch are
			// the ones that start on.
			_Value = false;
		}
		/// <summary>
		/// As with the other copy constructors, the value taken from src depends only on the base
		/// constructor.
		/// </summary>
		public PAR_LRR_ShowCandidates(PAR_LRR_ShowCandidates src) : base(src) { }
		static PAR_LRR_ShowCandidates()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_ShowCandidates));
		}
		#endregion
	}
	#endregion
}
