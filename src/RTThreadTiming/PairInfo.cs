namespace RTThreadTiming
{
	/// <summary>
	/// Values run 0 to 6 in declaration order, matching the numbers noted beside each.
	/// </summary>
	public enum PairInfo
	{
		NotOfPair,                          // overall zero
		IsFirst,                            // overall 1 (first of a pair, 
		IsSecond,                           // overall 2 (2nd of a pair)
		IsFirst_SecondMissing,              // overall 3 (?)
		IsSecond_FirstMissing,              // overall 4 (?)
		WrongType,                          // overall 5
		OutOfRange,                         // overall 6
	}
}
