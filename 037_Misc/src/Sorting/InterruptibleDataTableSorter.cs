using System;
using Misc.Threads;
using System.Threading;
using System.Data;
using Misc.Exceptions;

namespace Misc.Sorting
{
    /// <summary>
    /// Sorts on column values of type T2; the work may be cut short by aborting its thread.
    /// </summary>
    public class InterruptibleDataTableSorter<T1, T2> : InterruptibleDataTableSorter<T1>
        where T1 : DataTable, new()
        where T2 : IComparable<T2>
    {
        public InterruptibleDataTableSorter(T1 inputTable, int ndxSortingColumn, bool ascending) :
            base(inputTable, ndxSortingColumn, ascending)
        { }

        /// <summary>
        /// Each outcome sets _ActionProgress: Success, Aborted or Error, so callers can tell why
        /// the sort ended.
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
                // Rethrown only when the default handler asks for it; otherwise the error is kept
                // only as the Error state.
                if(DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
            }
        }
    }
}
