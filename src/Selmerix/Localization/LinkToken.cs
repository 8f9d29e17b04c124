using System;

namespace Selmerix.Localization
{
	/// <summary>
	/// Represents a link between a caption item and a database table row or other data value.
	/// </summary>
	public class LinkToken
	{
		/// <summary>
		/// The link name--string used as added to the end of the caption item name. Must not be null.
		/// </summary>
		public readonly string         LinkName;

		/// <summary>
		/// The link ID--an optional caption item sections that precedes all.
		/// </summary>
		public readonly int            LinkID;

		/// <summary>
		/// When true, the link appears as part of the item names. Defaults to true.
		/// </summary>
		public bool Joint = true;

		/// <summary>
		/// Constructor for named links. sLinkName must not be null.
		/// </summary>
		public LinkToken(string sLinkName)
		{
			// The name is checked trimmed but stored untrimmed.
			if((sLinkName ?? "").Trim() == "")
			{
				throw new ArgumentException("Link name argument must be non-null, not only white space.");
			}
			LinkName        = sLinkName;
		}

		/// <summary>
		/// Constructor for numeric links. id must not be zero.
		/// </summary>
		public LinkToken(int id)
		{
			// Zero is reserved to mean a named token, so numeric tokens are told apart by it.
			if(id == 0)
			{
				throw new ArgumentException("Link id must not be zero.");
			}
			LinkID = id;
		}

		public override string ToString()
		{
			// For example, id 42 prints "ID42".
			return LinkID == 0 ?
				(LinkName ?? "(null)")
				: 
				"ID" + LinkID;
		}

		static public bool operator ==(LinkToken lhs, LinkToken rhs)
		{
			if(object.ReferenceEquals(lhs, rhs))
			{
				return true;
			}
			if(object.ReferenceEquals(lhs, null))
			{
				return false;
			}
			if(object.ReferenceEquals(null, rhs))
			{
				return false;
			}
			// When both tokens are numeric, only the IDs are compared. Otherwise names decide, and
			// a numeric token has a null LinkName, so it never equals a named one. Joint is
			// ignored.
			if(lhs.LinkID != 0  && rhs.LinkID != 0)
			{
				return lhs.LinkID == rhs.LinkID;
			}
			return lhs.LinkName != null && rhs.LinkName != null && lhs.LinkName == rhs.LinkName;
		}

		static public bool operator !=(LinkToken lhs, LinkToken rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object oRhs)
		{
			return this == oRhs as LinkToken;
		}

		public override int GetHashCode()
		{
			// Keyed the same way as ==, so equal tokens hash alike.
			return LinkID == 0 ? (LinkName ?? "").GetHashCode() : LinkID.GetHashCode();
		}
	}
}
