/*
 * Describes a data set by its element type and a hint about how often distinct elements occur, and
 * gives each instance a sequential numeric ID; seven shared instances cover string, message,
 * integer and time data.
 */
namespace WelsaRia
{
	using System;
	using System.Threading;

	public class DataSetInfo
	{
		public enum UniqueElementFrequency { Many, Few }

		private static int nextID=0;
		/// <summary>
		/// Static initializers run in textual order after nextID, so the shared instances take IDs
		/// 1 to 7 and later ones continue from 8; the atomic increment keeps concurrent
		/// constructions distinct.
		/// </summary>
		private readonly int id = Interlocked.Increment(ref nextID);

		public static readonly DataSetInfo String = new DataSetInfo(
			UniqueElementFrequency.Many, typeof(string)
		);

		public static readonly DataSetInfo SparseString = new DataSetInfo(
			UniqueElementFrequency.Few, typeof(string)
		);

		public static readonly DataSetInfo Msg = new DataSetInfo(
			UniqueElementFrequency.Many,typeof(Selmerix.Localization.Msg)
		);

		public static readonly DataSetInfo SparseMsg = new DataSetInfo(
			UniqueElementFrequency.Few,typeof(Selmerix.Localization.Msg)
		);

		public static readonly DataSetInfo Integer = new DataSetInfo(
			UniqueElementFrequency.Many, typeof(int)
		);
		
		public static readonly DataSetInfo Time = new DataSetInfo(
			UniqueElementFrequency.Many, typeof(DateTime)
		);

		public static readonly DataSetInfo SparseTime = new DataSetInfo(
			UniqueElementFrequency.Few, typeof(DateTime)
		);

		private readonly Type           elementType;
		private readonly UniqueElementFrequency  uniquenessHint;

		public int ID {get{ return id;}}
		
		public DataSetInfo(UniqueElementFrequency uniquenessHint, Type elementType)
		{
			this.uniquenessHint = uniquenessHint;
			this.elementType = elementType;
		}
		
		public Type ElementType	{ get { return elementType;}}
		public UniqueElementFrequency UniquenessHint	{ get { return uniquenessHint;}}
	}

}
