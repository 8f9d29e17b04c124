/*
 * Provides an abstract table sorter and a generic subclass whose Sort calls
 * Sorting.SortDataTableColumn, with T2 as the column's comparable type; the input table, column
 * index and direction are set once in the constructor. Sort records its outcome in
 * _ActionProgress: Success after the result is stored in _SortedTable, Aborted if its thread is
 * aborted, and Error on any other exception, which is rethrown only when
 * DefaultExceptionHandler.Handle returns true.
 */
using System;
using Misc.Threads;
using System.Threading;
using System.Data;
using Misc.Exceptions;

namespace Misc.Sorting
{
    public class InterruptibleDataTableSorter<T1, T2> : InterruptibleDataTableSorter<T1>
        where T1 : DataTable, new()
        where T2 : IComparable<T2>
    {
        public InterruptibleDataTableSorter(T1 inputTable, int ndxSortingColumn, bool ascending) :
            base(inputTable, ndxSortingColumn, ascending)
        { }

        /// <summary>
        /// Callers should read _ActionProgress after Sort returns, because _SortedTable is assigned
        /// only on the success path and otherwise keeps its earlier value, which is null if it was
        /// never set.
        /// </summary>
        protected override void Sort()
        {
            try
            {
                _SortedTable = Sorting.SortDataTableColumn<T1, T2>(_InputTable, _NdxSortingColumn, _Ascending);

                _ActionProgress = ActionProgress.Success;
            }
            catch (ThreadAbortException)
            {
                _ActionProgress = ActionProgress.Aborted;
            }
            catch (Exception ex)
            {
                _ActionProgress = ActionProgress.Error;
                if(DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
            }
        }
    }
}

namespace Misc.Sorting
{
    /// <summary>
    /// Sorts a table on one of its columns (the derived class's Sort); the sort may be cut short
    /// by aborting its thread, which the progress then tells.
    /// </summary>
    public abstract class InterruptibleDataTableSorter<T1> where T1 : DataTable, new()
    {
        protected InterruptibleDataTableSorter(T1 inputTable, int ndxSortingColumn, bool ascending)
        {
            _InputTable = inputTable;
            _NdxSortingColumn = ndxSortingColumn;
            _Ascending = ascending;
        }

        protected T1 _InputTable { get; private set; }
        protected int _NdxSortingColumn { get; private set; }
        protected bool _Ascending { get; private set; }

        /// <summary>The sorted table, once the sort succeeded.</summary>
        public T1 _SortedTable { get; protected set; }
        public ActionProgress _ActionProgress { get; protected set; }

        protected abstract void Sort();
    }
}
