/*
 * Reorders lists and DataTables. SortToPermutationArray sorts indices rather than values, and
 * SortDataTableColumn uses it to build a new table whose rows follow one column's order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Misc.Sorting {
	public static class Sorting {
		/// <summary>
		/// Places the subset items into the slots they already hold in the list, in the order
		/// passed. For list [a,b,c,d] and subset (d,b) the slots are 1 and 3, which gives
		/// [a,d,c,b]. Each subset item must occur in the list exactly once.
		/// </summary>
		public static void ReorderSubset<T>( List<T> allUniqueItems, params T [] subsetItemsInDesiredOrder ) {
			Int32 [] allIndices = new Int32 [subsetItemsInDesiredOrder.Length];
			Int32 cnt = 0;
			for( Int32 i = 0; i < allUniqueItems.Count; i++ ) {
				Boolean containsItem = System.Array.IndexOf( subsetItemsInDesiredOrder, allUniqueItems[ i ] ) >= 0;
				if( containsItem ) {
					allIndices[ cnt++ ] = i;
				}
			}

			for( Int32 i = 0; i < cnt; i++ ) {
				allUniqueItems[ allIndices[ i ] ] = subsetItemsInDesiredOrder[ i ];
			}
		}

		/// <summary>
		/// Returns the original indices in sorted order; for example, [30,10,20] gives [1,2,0].
		/// Array.Sort is not stable, so the indices of equal values may come out in any order.
		/// </summary>
		public static Int32[] SortToPermutationArray<T>( T[] toSort ) where T : IComparable<T> {
			var toReturn = new Int32[ toSort.Length ];
			for( var i = 0; i < toReturn.Length; i++ ) {
				toReturn[ i ] = i;
			}

			System.Array.Sort<Int32>( toReturn, ( ndxLhs, ndxRhs ) => toSort[ ndxLhs ].CompareTo( toSort[ ndxRhs ] ) );

			return toReturn;
		}

		public static T1 SortDataTableColumn<T1, T2>( T1 table, Int32 ndxColumn, Boolean ascending )
			where T1 : DataTable, new()
			where T2 : IComparable<T2> {
			var column = table.Columns[ ndxColumn ];

			T2[] rowColData = new T2[table.Rows.Count];
			Int32 ndCol = table.Columns.IndexOf( column );
			for( Int32 i = 0; i < table.Rows.Count; i++ ) {
				// Each cell must hold a T2; a DBNull or a value of another type throws on the
				// cast.
				rowColData[ i ] = ( T2 ) table.Rows[ i ][ ndCol ];
			}

			Int32[] permutations = SortToPermutationArray<T2>( rowColData );
			DataRow[] rows = new DataRow[ permutations.Length ];
			for( Int32 i = 0; i < rows.Length; i++ ) {
				rows[ i ] = table.Rows[ permutations[ i ] ];
			}

			// Descending order comes from reversing the ascending permutation in place.
			if( !ascending && rows.Length > 1 ) {
				for( Int32 i = 0; i < rows.Length / 2; i++ ) {
					Int32 i2 = rows.Length - 1 - i;
					DataRow tmp = rows[ i ];
					rows[ i ] = rows[ i2 ];
					rows[ i2 ] = tmp;
				}
			}

			var sortedTbl = new T1();
			// BeginLoadData suspends notifications, index upkeep and constraint checks until
			// EndLoadData is called.
			sortedTbl.BeginLoadData();

			foreach( DataColumn col in table.Columns ) {
				// Columns that the new T1 already defines are kept as they are, so only the
				// missing ones are added.
				if( sortedTbl.Columns.Contains( col.ColumnName ) ) continue;
				DataColumn newCol;
				if( col is ICloneable ) {
					newCol = (DataColumn)( (ICloneable)col ).Clone();
				} else {
					newCol = new DataColumn( col.ColumnName, col.DataType );
				}
				sortedTbl.Columns.Add( newCol );
			}

			sortedTbl.MinimumCapacity = rows.Length;
			for( Int32 i = 0; i < rows.Length; i++ ) {
				var row = sortedTbl.NewRow();
				row.ItemArray = rows[ i ].ItemArray;
				sortedTbl.Rows.Add( row );
			}

			sortedTbl.EndLoadData();

			return sortedTbl;
		}
	}
}
