using Misc.Intellispec;    // for standard types, const, etc.

namespace SnapshotSampling
{

	public class SnapshotContext : System.IComparable<SnapshotContext>
	{

		public readonly SnapshotID Snapshot;
		public readonly PartProgramID PartProgram;

		public override string ToString()
			{
			return Snapshot + ", ppID=" + PartProgram ;
			}

		public SnapshotContext(
				SnapshotID snapshot,
				PartProgramID partProgram )
			{
			Snapshot = snapshot;
			PartProgram = partProgram;
			}


		// IComparable<SnapshotContext> interface:
		public int CompareTo( SnapshotContext other )
			{
			// Any instance sorts after null.
			if( object.ReferenceEquals( other, null ) )
				return 1;
			// Orders by snapshot first; the part program value only breaks ties.
			var oc = this.Snapshot.CompareTo( other.Snapshot );
			if( oc != 0 )
				return oc;
			oc = this.PartProgram.Value.CompareTo( other.PartProgram.Value);
			if( oc != 0 )
				return oc;
			return 0;
			}


		// Operators
		public static bool operator == ( SnapshotContext lhs, SnapshotContext rhs )
			{
			// If they both reference the same object (including null, null):
			if( object.ReferenceEquals( lhs, rhs ) )
				return true;
			// If they both reference different objects and either of those is null:
			if( object.ReferenceEquals( lhs, null ) )
				return false;
			// These null checks must come before the field comparisons, which would otherwise
			// dereference null.
			if( object.ReferenceEquals( null, rhs ) )
				return false;
			// If they reference different objects built from the same values:
			if( lhs.Snapshot != rhs.Snapshot )
				return false;
			if( lhs.PartProgram != rhs.PartProgram )
				return false;
			// If they reference different but identical objects:
			return true;
			}


		public static bool operator != ( SnapshotContext lhs, SnapshotContext rhs )
			{
			return !( lhs == rhs );
			}


		// To work with .NET container classes, as in SortedDictionary:
		public override bool Equals( object oRhs )  // 'o' is for object
			{
			// A null or non-SnapshotContext argument becomes null through 'as', so the comparison
			// returns false for this non-null instance.
			return( this == oRhs as SnapshotContext );
			}


		// To work with .NET container classes, as in SortedDictionary:
		public override int GetHashCode()
			{
			// The snapshot hash is combined with a bitwise OR; for example, a snapshot hash of 4
			// and a part program value of 1 give 5.
			return( // Snapshot hash combined with the part program value:
				( this.Snapshot.GetHashCode() )
				| this.PartProgram.Value
				);
			}

		}
	}
