using System;

namespace RTThreadTiming
{
	/// <summary>
	/// Only the magic constants and the one-byte StartDynamicData marker are fixed. Each entry body
	/// is variable-length text, so this struct's size never covers a whole entry.
	/// </summary>
	public struct CommandTableConfigData
	{
		// the following constants define all of the different record types that make up the ListConfigData.
		//  Note that any list type tables (such as command table and event information) will 
		//  individually use these types.  Thus the command table will have its start marker item, its command data item, its empty data item and its end of list marker item.
		public const UInt32 LIST_MAGIC = 0xC7221976;		// start of all lists, indicates the size, type and version of the data to follow
		public const UInt32 ITEM_MAGIC = 0xC7228911;		// start of a normal entry
		public const UInt32 LAST_ITEM_MAGIC = 0xC7229A22;	// entries idicating the end of this portion of the list
		/// <summary>
		/// Unlike the event and sensor lists, the command table also has a marker for entries
		/// present without data.
		/// </summary>
		public const UInt32 EMPTY_ITEM_MAGIC = 0xC72230FF;	// for entries that are present but contain no meaningful data

		// the rest of the header is a version 1 - ASCII encoded - colon terminated, null in length field is omitted
		public byte StartDynamicData;									// will always be a NULL at this point, other than these constants 
																		//  no data is stored in native form, and a variable length string is interpreted 
																		//  based on information in the command data item.
																		// 2. For version 1: nCommand:nnn:iCommand:nn:Command
																		//      Note: Each command entry has two data items: command index i.e 3 or 25 
																		//      command string contains the actual string associcated with that index. 
	}
}
