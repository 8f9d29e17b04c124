/*
 * Keeps a process-wide registry of localized string ids, each a numeric id paired with a context
 * id, so that a text can be looked up and turned into a message. The registry is an array of
 * per-id lists guarded by one lock. Initialize must run once before GetLocalized; it calls
 * Str.Initialize and IdInitializer.RegisterAll, which fill the registry through Register.
 * Subclasses StrID_F, StrID_S and StrID_Symbol tag an id's kind, and Arg and the extension methods
 * turn an id plus arguments into Msg objects.
 */
using System;
using System.Collections.Generic;

namespace Selmerix.Localization
{
	public class StrID
	{
		/// <summary>
		/// Wraps a context id, so one numeric id can carry several texts; the internal StrID
		/// constructor uses context 0, the same value Dflt holds.
		/// </summary>
		public class _Context
		{
			private int id;

			public int ID { get { return id; } }

			public _Context(int id)
			{ this.id = id; }
			public _Context(_Context src)
			{ id = src.id; }

			public static _Context Dflt = new _Context(0);
		}
		// Texts of ids that attributes name as constants (FormBMIDImageSorter's modes).
		public const string M_Sort_Images_4143 = "Sort Images";
		public const string M_Review_Images_4144 = "Review Images";
		public const string M_Review_Seeds_4145 = "Review Seeds";
		// Ids that attributes name as constants (FormDefectRecordingConfiguration's states; Ready has none).
		public const int Preparation_Required = 4401, Disabled = 1092, Ready = -1, OK = 1122, Defect_Recording_Required = 4411, Dongle_Missing = 4403;

		private int paramCount;
		private int id = 0;
		public int ParamCount { get { return paramCount; } }
		/// <summary>The text in the current language with its placeholders filled.</summary>
		public string Format(params ArgBase[] args) { return TextHelper.Format(this, args); }
		public int ID { get { return id; } }

		static readonly object s_listLock = new object();
		static bool s_initializeCalledOnce = false;
		/// <summary>
		/// Slot n holds every registered StrID with ID n, one per context, so valid ids run from 0
		/// to 7999; a slot stays null until its first Register.
		/// </summary>
		static readonly List<StrID>[] s_strIDs = new List<StrID>[8000];
		private readonly _Context m_context;

		protected StrID(int id, int paramCount, int contextID)
		{
			this.id = id;
			this.paramCount = paramCount;
			this.m_context = new _Context(contextID);
		}
		protected StrID(StrID src)
		{
			this.id = src.id;
			this.paramCount = src.paramCount;
			this.m_context = new _Context(src.context);
		}
		internal StrID(int id, int paramCount)
			: this(id, paramCount, 0)
		{
		}

		/// <summary>
		/// Returns the entry matching both id and context, or null when the id is out of range, has
		/// no entries, or has none in that context.
		/// </summary>
		public static StrID GetLocalized(int id, int contextID)
		{
			lock(_ListLock)
			{
				if(!s_initializeCalledOnce) throw new InvalidOperationException("You must call StrID.Initialize() before calling this method.");

				if(id >= s_strIDs.Length || id < 0) return null;
				List<StrID> lstByID = s_strIDs[id];
				if(lstByID == null) return null;

				foreach(StrID item in lstByID)
				{
					if(item.context.ID == contextID) return item;
				}

				return null;
			}
		}

		internal static object _ListLock { get { return s_listLock; } }

		/// <summary>
		/// The flag is set before the registration calls run; because the lock is re-entrant, a
		/// GetLocalized made from inside them on the same thread passes the check.
		/// </summary>
		public static void Initialize()
		{
			lock(_ListLock)
			{
				if(s_initializeCalledOnce) return;
				s_initializeCalledOnce = true;
				Str.Initialize();
				IdInitializer.RegisterAll();
			}
		}

		/// <summary>
		/// An id outside 0..7999 makes the array index throw IndexOutOfRangeException, and a second
		/// entry with the same id and context id throws ArgumentException and leaves the list
		/// unchanged.
		/// </summary>
		internal static void Register(StrID newStrID)
		{
			lock(s_listLock)
			{
				int newID = newStrID.ID;
				int newContextID = newStrID.context.ID;
				if(s_strIDs[newID] == null)
				{
					s_strIDs[newID] = new List<StrID>(1);
				}
				List<StrID> lstByID = s_strIDs[newID];
				foreach(StrID item in lstByID)
				{
					if(item.m_context.ID == newContextID)
					{
						throw new ArgumentException(string.Format("A string already exists with id {0} and context id {1}", newID, newContextID));
					}
				}
				lstByID.Add(newStrID);
			}
		}

		private static class Hash
		{
			public static int hash32shift(int key)
			{
				unchecked
				{
					// For a negative key, ~(-key - 1) has the same bits as key, so this only
					// reinterprets the int as uint; for example, -1 becomes 0xFFFFFFFF.
					uint value = (uint)(key < 0 ? ~(-key - 1) : key);
					value = ~value + (value << 15);	// value = (value << 15) - value - 1;
					value = value ^ (value >> 12);
					value = value + (value << 2);
					value = value ^ (value >> 4);
					value = value * 2057u;			// value = (value + (value << 3)) + (value << 11);
					value = value ^ (value >> 16);

					// Reinterprets the uint bits back as int; for example, 0xFFFFFFFF gives -(1),
					// that is -1.
					return value <= int.MaxValue ? (int)value : -(int)(~value + 1);
				}
			}

			public static int hash32x3(int x, int y, int z)
			{
				int a = hash32shift(x);
				int b = hash32shift(7 + y * 13);
				int c = hash32shift(13 + z * 3);
				return a + b + c;
			}
		}

		public string IDName
		{
			// For example, id 4143 in context 0 gives "004143-000", which _tryGetPrimaryID parses
			// back to 4143.
			get { return string.Format("{0:D6}-{1:D3}", ID, context.ID); }
		}

		public static StrID _createTemporary(int id, int paramCount)
		{
			// Context 999 marks an id as temporary, which isTemporary checks.
			return new StrID(id, paramCount, 999);
		}
		public static bool _tryGetPrimaryID(String idName, out int id)
		{
			int dashIndex = idName.IndexOf('-');
			if(dashIndex < 0) { id = 0; return false; }
			// idName without a dash gives false; only the part before the first one is parsed.
			string idStr = idName.Substring(0, dashIndex);
			return int.TryParse(idStr, out id);
		}
		public bool isTemporary()
		{
			return context != null && context.ID == 999;
		}
		/// <summary>
		/// Only ID and context ID are compared, so a StrID_F and a StrID_S with the same pair are
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(null == obj) return false;
			StrID rhsAsStrID = (obj as StrID);
			if((StrID)null == rhsAsStrID) return false;
			else return this.ID == rhsAsStrID.ID && this.context.ID == rhsAsStrID.context.ID;
		}
		public static bool operator ==(StrID lhs, StrID rhs)
		{
			if(object.Equals(lhs, rhs)) return true;
			// Comparing with null re-enters this operator, where object.Equals settles the null
			// cases, so lhs.Equals below never runs on null.
			if((StrID)null == lhs) return false;
			return lhs.Equals(rhs);
		}
		public static bool operator !=(StrID lhs, StrID rhs)
		{
			return !(lhs == rhs);
		}

		public override int GetHashCode()
		{
			int hash = Hash.hash32shift(ID);
			int hash2 = Hash.hash32shift(context.ID);
			// Shift binds tighter than |, so the second term is hash | (hash2 << 16); equal
			// objects share ID and context ID and therefore get the same hash.
			return (hash | hash2) + (hash | hash2 << 16);
		}

		public _Context context { get { return m_context; } }

		// The message forms of an id that 033's parameters use: the id itself, and the id with
		// its arguments as a message (a text id gives MsgS, any other MsgF).
		public StrID ToStrID() { return this; }
		public global::Selmerix.Localization.Msg Arg(params object[] args)
		{
			ArgBase[] argMsgs = Array.ConvertAll(args, ArgBase.Create);
			return this is StrID_S ? (global::Selmerix.Localization.Msg)global::Selmerix.Localization.Msg.S(this, argMsgs) : global::Selmerix.Localization.Msg.F(this, argMsgs);
		}
		public global::Selmerix.Localization.Msg LocalizeWithContainerContext() { return Arg(); }
		/// <summary>
		/// Uppercases the translated text, with no arguments filled.
		/// </summary>
		public string ToUpper() { return Arg().ToTranslatedString().ToUpper(); }
		/// <summary>
		/// Pairs the id's message, built with no arguments, with msg in a new RecursiveMsgList.
		/// </summary>
		public static RecursiveMsgList operator +(StrID str, IMsg msg) { return new RecursiveMsgList(str.Arg(), msg); }
	}

	public class StrID_F : StrID
	{
		public StrID_F(int id, int paramCount, int contextID)
			: base(id, paramCount, contextID)
		{ }
		public StrID_F(int id, int paramCount)
			: base(id, paramCount)
		{ }
		public StrID_F(StrID_F src)
			: base(src)
		{ }
		/// <summary>
		/// Each argument is wrapped by ArgBase.Create before the message is built.
		/// </summary>
		public MsgF F(params object[] args) { return global::Selmerix.Localization.Msg.F(this, Array.ConvertAll(args, ArgBase.Create)); }
		public MsgF Msg(params object[] args) { return F(args); }
	}

	public class StrID_S : StrID
	{
		public StrID_S(int id, int paramCount, int contextID)
			: base(id, paramCount, contextID)
		{ }
		public StrID_S(int id, int paramCount)
			: base(id, paramCount)
		{ }
		public StrID_S(StrID_F src)
			: base(src)
		{ }
		public MsgS ToMsg(params object[] args) { return global::Selmerix.Localization.Msg.S(this, Array.ConvertAll(args, ArgBase.Create)); }
	}

	public class StrID_Symbol : StrID
	{
		internal StrID_Symbol(int id, int paramCount, int contextID)
			: base(id, paramCount, contextID)
		{ }
		internal StrID_Symbol(int id, int paramCount)
			: base(id, paramCount)
		{ }
		public StrID_Symbol(StrID_Symbol src)
			: base(src)
		{ }
	}

	/// <summary>A text's message straight from its id: Str.X.Dflt.Msg(args), Str.X.Dflt.MsgF(args).</summary>
	public static class StrIDMsgs
	{
		/// <summary>
		/// Builds an S message for any StrID kind, with the arguments already wrapped as ArgBase.
		/// </summary>
		public static MsgS Msg(this StrID str, params ArgBase[] args) { return Selmerix.Localization.Msg.S(str, args); }
		public static MsgF MsgF(this StrID_F str, params ArgBase[] args) { return Selmerix.Localization.Msg.F(str, args); }
		public static MsgF MsgF_Caps(this StrID_F str, params ArgBase[] args) { return Selmerix.Localization.Msg.F_Caps(str, args); }
	}
}
