namespace Misc.Enumerations // changed from Misc.Enumeration because that conflicts with a Class.NameSpace
{
	public enum ApplyOrDiscard { Apply, Discard }
	public enum BeginOrEnd { Begin, End }
	/// <summary>
	/// The T suffix keeps this apart from GUI.LeftOrRIght.
	/// </summary>
	public enum LeftOrRightT { Left, Right } // added T to differentiate from GUI.LeftOrRIght which is broken!
	public enum TopOrBottom { Top, Bottom }
	public enum RectangleEdge { Left, Top, Right, Bottom }
	public enum VerticalOrHorizontal { Vertical, Horizontal }
	public enum AscendingOrDescending { Ascending, Descending }
	public enum WarningOrError { Warning, Error } // could be usedi n conjunction with TransactionMessageResults
	/// <summary>
	/// Says whether a consumed reference may be changed directly, must be cloned first, or must
	/// stay shared.
	/// </summary>
	public enum ReferenceUse { AllowModify, CloneBeforeModify, MustAlias } // used in conjunction with ConsumeReference/Consume/DefinitionConsumeReference/Use functions to list various usage modes
	public enum AmPm { AM, PM }
	public enum TimeMode { Hour24, AMPM }
	public enum DateOrTime { Date, Time }
	public enum NextOrPrevious { Next, Previous }
	public enum AddOrRemove { Add, Remove }
	/// <summary>
	/// NotLinked covers items that are neither provider nor consumer.
	/// </summary>
	public enum ProviderOrConsumer { Provider, Consumer, NotLinked, IsProvider = Provider, IsConsumer = Consumer, Unknown = NotLinked }
	public enum LinkDirection { ProviderToConsumer, ConsumerToProvider }
	public enum ReadOrWrite { Read, Write }
	// for anchored drawing (Tool Table)
	public enum FromOrTo { From, To }
	public enum RelativePosition { Above, Below, LeftOf, RightOf, Left_Of = LeftOf }
	public enum CardinalDirection { Up, Down, Left, Right, West = Left, North_wall = Up, East = Right /* the names Lane_GUI's main window gives two of them */ }
	/// <summary>
	/// Rotation in quarter turns.
	/// </summary>
	public enum CardinalRotation { None, R90, R180, R270, CW_270 = R270 }
	public enum CardinalWind { North, East, South, West }
	/// <summary>
	/// Picks whether inspections run on the edit list or on the run list.
	/// </summary>
	public enum InspectionsOn { EditList, RunList }
	public enum PlusOrMinus { Plus, Minus }
}
