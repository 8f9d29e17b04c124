/*
 * Names number-validation outcomes, from OK to too small, too large or not a number, and four test
 * languages.
 */
using System.Windows.Forms;

namespace Misc.GUI {
	#region enum NumberValidationValue
	public enum NumberValidationValue {
		OK,
		NumberIsTooSmall,
		NumberIsTooLarge,
		TextIsNotANumber
	}
	#endregion

	#region enum NumberTestLanguage
	public enum NumberTestLanguage {
		English,
		German,
		Pashto,
		Malayalam
	}
	#endregion
}
