namespace Misc.Copying {
	#region interface ICopyable<T>
	/// <summary>
	/// The typed copy; getCopy_ is the untyped path for callers that do not know T.
	/// </summary>
	public interface ICopyable<T> : ICopyable {
		T getCopy();
	}
	#endregion

	#region interface ICopyable
	public interface ICopyable {
		/// <summary>
		/// Should return a copy of the derived type, typed as object.
		/// </summary>
		object getCopy_(); // should return an implicitly cloned type-safe instance of the derived type (covariant type cloning)
	}
	#endregion
}
