using System;

namespace RTThreadTiming
{
	/// <summary>
	/// Each list kind supplies its own magic values and its own code to read, clear and print
	/// entries.
	/// </summary>
	interface IListProvider
	{
		UInt32 ListMagic				// parent list magic value
		{ get; }

		UInt32 EntryMagic				// entry Magic for normal entries
		{ get; }

		UInt32 LastEntryMagic			// LastEntry Magic for last entry
		{ get; }

		unsafe void ReadEntry(byte * pStruct, int nStruct_bytes, TimingTable table, int ndxEntry);
		void ClearList(TimingTable table);
		void ShowList(TimingTable table, Action<String> writeLine);
	}
}
