/*
 * Names four graphic sizes, numbered 0 through 3 from smallest to largest.
 */
namespace ImageLib
{
	public enum GraphicSizes
	{
		Small		= 0,
		Medium		= 1,
		Large		= 2,
		ExtraLarge	= 3
	}
}
