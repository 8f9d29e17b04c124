/*
 * Exposes the base class's recycleAllFiles as a public delete, passing the wait arguments through
 * and returning its wait state and messages unchanged.
 */
using System.Collections.Generic;

namespace WelsaRia
{
    using Logging;
    using PMsgList = System.Collections.Generic.List<Selmerix.Localization.Msg>;
    using LogEntryList = Logging.Log.LogEntryList;
    using LogEntry = Logging.Log.LogEntry;

    //provides a delete()-helper for SplitFileStream that recycles all of its files.
    public class SplitFileModifier : SplitFileStream
    {
        /// <summary>
        /// Forwards every argument to SplitFileStream unchanged.
        /// </summary>
        public SplitFileModifier(string fname_base, bool purgeOldFiles, ClientHeaderProvider headerProvider)
            : base(fname_base, purgeOldFiles, headerProvider)
        {
        }

        public FileWaiter.WaitState delete(FileWaiter.WaitModifyArgs args, out LogEntryList msgs)
        {
            return recycleAllFiles(args, out msgs);
        }
    }
}
