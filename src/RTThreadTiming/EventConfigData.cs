using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	/// <summary>
	/// Pack = 1 keeps the stored byte layout. Name0 is only the first character of variable-length
	/// text, so this struct's size does not cover a whole entry.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	public struct EventConfigData
	{
		// the following constants define all of the different record types that make up the ListConfigData.
		//  Note that any list type tables (such as command table and event information) will 
		//  individually use these types.  Thus the command table will have its start marker item, its command data item, its empty data item and its end of list marker item.
		public const UInt32 LIST_MAGIC = 0x7F8532A3;		// start of all lists, indicates the size, type and version of the data to follow
		/// <summary>
		/// Each list type has its own magic values, so an event entry cannot pass as a command or
		/// sensor entry.
		/// </summary>
		public const UInt32 ITEM_MAGIC = 0x7F89A173;		// start of a normal entry
		public const UInt32 LAST_ITEM_MAGIC = 0x7F89A883;	// entries idicating the end of this portion of the list
															// the rest of the header is a version 1 - ASCII encoded - colon terminated, null in length field is omitted
		public char Name0;												// will always be a NULL at this point, other than these constants 
																		//  no data is stored in native form, and a variable length string is interpreted 
																		//  based on information in the command data item.
																		// 2. For version 1: nCommand:nnn:iCommand:nn:Command
																		//      Note: Each command entry has two data items: command index i.e 3 or 25 
																		//      command string contains the actual string associcated with that index. 
	}
}
