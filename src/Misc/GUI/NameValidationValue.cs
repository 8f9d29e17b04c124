/*
 * Names the outcomes of validating a name or directory path, where OK means it passed; TOO_LONG is
 * an alias that shares the value of NameIsTooLong.
 */
namespace Misc.GUI {
	#region enum NameValidationValue
	public enum NameValidationValue {
		OK,
		NameIsNull,
		NameIsEmpty,
		OnlySpacesInName,
		NameExists,
		NameDiffersOnlyBySpace,
		NameDiffersOnlyByCase,
		NameIsReserved,
		IllegalCharactersInName,
		IllegalEndingOfName,
		IllegalStartOfName,
		NameIsTooLong,
		PathIsNotAbsolute,
		DirectoryNameIsReserved,
		DirectoryPathIsNotValid,
		DirectoryDoesNotExist,
		Other,
		TOO_LONG = NameIsTooLong,  // name 028 uses
	}
	#endregion
}
