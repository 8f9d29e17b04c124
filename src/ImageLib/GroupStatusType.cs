namespace ImageLib
{
	/// <summary>
	/// Green is loaded once per lane with group index 0.
	/// </summary>
	public enum GroupStatusType
	{
		Green	= 0,
		Yellow	= 1,
		Red		= 2,
		// a group with no images to show (Lane_GUI's walk-by when its window cannot tell)
		NoImages	= 3
	}
}
