/*
 * Maps a NameValidationValue, plus up to two message arguments, to a localized Msg for display.
 * Callers pass an argument array to the public dispatcher, which picks an overload by the array's
 * length. Each overload then switches on the value, and only the overloads taking arguments have
 * the cases whose text embeds them. Any exception raised while building a message goes to
 * DefaultExceptionHandler. Unless the handler asks for a rethrow, the caller gets the
 * unspecified-error message instead.
 */
namespace Misc.GUI
{
	using Selmerix.Localization;
	using Misc.Exceptions;

	public static class NameValidationValueHelper
	{
		/// <summary>
		/// Used for a null or empty argument array, so only values whose text needs no argument get
		/// a specific message. NameIsTooLong or IllegalCharactersInName, for instance, fall to the
		/// default unspecified-error text.
		/// </summary>
		private static Msg MakeMsg( NameValidationValue value )
		{
			Msg msg;
			try
			{
				switch ( value )
				{
					case NameValidationValue.OK:
						msg = Msg.F( Str.OK.Dflt );
						break;
					case NameValidationValue.NameIsNull:
						// NameIsNull gets a fixed literal instead of a Str lookup.
						msg = Msg.L( "@(null)" );
						break;
					case NameValidationValue.NameIsEmpty:
						msg = Msg.S( Str.The_name_must_not_be_empty_.Dflt );
						break;
					case NameValidationValue.OnlySpacesInName:
						msg = Msg.S( Str.The_name_must_not_consist_only_of_spaces_.Dflt );
						break;
					case NameValidationValue.NameExists:
						msg = Msg.S( Str.The_name_already_exists_.Dflt );
						break;
					case NameValidationValue.NameIsReserved:
						msg = Msg.S( Str.This_name_is_reserved_.Dflt );
						break;
					case NameValidationValue.PathIsNotAbsolute:
						msg = Msg.S( Str.The_path_is_not_absolute_such_as_C_abc_def_xyz_txt.Dflt );
						break;
					case NameValidationValue.DirectoryPathIsNotValid:
						// DirectoryPathIsNotValid takes the FileSystem variant of its string,
						// unlike the other Str lookups here, which use Dflt.
						msg = Msg.S( Str.The_path_is_invalid_.FileSystem );
						break;
					case NameValidationValue.DirectoryDoesNotExist:
						msg = Msg.S( Str.The_directory_does_not_exist_.Dflt );
						break;
					default:
						msg = Msg.F( Str.The_name_has_an_unspecified_error_.Dflt );
						break;
				}
			}
			catch ( System.Exception ex )
			{
				// A true result from the handler rethrows with the original stack. Otherwise a
				// failed lookup still yields a usable generic message.
				if ( DefaultExceptionHandler.Handle( ex ) ) throw;
				msg = Msg.F( Str.The_name_has_an_unspecified_error_.Dflt );
			}
			return msg;
		}
		/// <summary>
		/// Chosen for a one-element array. It adds the cases that embed a single argument as R0,
		/// but not NameIsTooLong, which needs two arguments and so lands in default.
		/// </summary>
		private static Msg MakeMsg( NameValidationValue value, ArgBase arg0 )
		{
			Msg msg;
			try
			{
				// A null argument is replaced by the literal ??? so the text gets a visible
				// placeholder in place of R0.
				if ( ReferenceEquals( arg0, null ) ) arg0 = (Literal)"???";
				switch ( value )
				{
					case NameValidationValue.OK:
						msg = Msg.F( Str.OK.Dflt );
						break;
					case NameValidationValue.NameIsNull:
						msg = Msg.L( "@(null)" );
						break;
					case NameValidationValue.NameIsEmpty:
						msg = Msg.S( Str.The_name_must_not_be_empty_.Dflt );
						break;
					case NameValidationValue.OnlySpacesInName:
						msg = Msg.S( Str.The_name_must_not_consist_only_of_spaces_.Dflt );
						break;
					case NameValidationValue.NameExists:
						msg = Msg.S( Str.The_name_already_exists_.Dflt );
						break;
					case NameValidationValue.NameDiffersOnlyBySpace:
						msg = Msg.S( Str.The_existing_name_R0_only_differs_in_the_number_of_spaces_.Dflt, arg0 );
						break;
					case NameValidationValue.NameDiffersOnlyByCase:
						msg = Msg.S( Str.The_existing_name_R0_only_differs_in_case_.Dflt, arg0 );
						break;
					case NameValidationValue.NameIsReserved:
						msg = Msg.S( Str.This_name_is_reserved_.Dflt );
						break;
					case NameValidationValue.DirectoryNameIsReserved:
						msg = Msg.S( Str.The_name_R0_is_reserved_and_cannot_be_a_subdirectory_name_.Dflt, arg0 );
						break;
					case NameValidationValue.PathIsNotAbsolute:
						msg = Msg.S( Str.The_path_is_not_absolute_such_as_C_abc_def_xyz_txt.Dflt );
						break;
					case NameValidationValue.DirectoryPathIsNotValid:
						msg = Msg.S( Str.The_path_is_invalid_.FileSystem );
						break;
					case NameValidationValue.DirectoryDoesNotExist:
						msg = Msg.S( Str.The_directory_does_not_exist_.Dflt );
						break;
					case NameValidationValue.IllegalCharactersInName:
						msg = Msg.S( Str.The_name_must_not_contain_any_of_R0.Dflt, arg0 );
						break;
					case NameValidationValue.IllegalEndingOfName:
						msg = Msg.S( Str.The_name_must_not_end_on_R0.Dflt, arg0 );
						break;
					case NameValidationValue.IllegalStartOfName:
						msg = Msg.S( Str.The_name_must_not_start_with_R0.Dflt, arg0 );
						break;
					default:
						msg = Msg.F( Str.The_name_has_an_unspecified_error_.Dflt );
						break;
				}
			}
			catch ( System.Exception ex )
			{
				if ( DefaultExceptionHandler.Handle( ex ) ) throw;
				msg = Msg.F( Str.The_name_has_an_unspecified_error_.Dflt );
			}
			return msg;
		}
		/// <summary>
		/// Used for arrays of two or more elements. The single-argument cases read only arg0, and
		/// NameIsTooLong alone uses both: for example, args {255, 300} would fill R0 with 255 and
		/// R1 with 300.
		/// </summary>
		public static Msg MakeMsg( NameValidationValue value, ArgBase arg0, ArgBase arg1 )
		{
			Msg msg;
			try
			{
				if ( ReferenceEquals( arg0, null ) ) arg0 = (Literal)"???";
				// arg1 gets the same ??? substitute, so a two-element array with a null second
				// entry still formats NameIsTooLong.
				if ( ReferenceEquals( arg1, null ) ) arg1 = (Literal)"???";
				switch ( value )
				{
					case NameValidationValue.OK:
						msg = Msg.F( Str.OK.Dflt );
						break;
					case NameValidationValue.NameIsNull:
						msg = Msg.L( "@(null)" );
						break;
					case NameValidationValue.NameIsEmpty:
						msg = Msg.S( Str.The_name_must_not_be_empty_.Dflt );
						break;
					case NameValidationValue.OnlySpacesInName:
						msg = Msg.S( Str.The_name_must_not_consist_only_of_spaces_.Dflt );
						break;
					case NameValidationValue.NameExists:
						msg = Msg.S( Str.The_name_already_exists_.Dflt );
						break;
					case NameValidationValue.NameDiffersOnlyBySpace:
						msg = Msg.S( Str.The_existing_name_R0_only_differs_in_the_number_of_spaces_.Dflt, arg0 );
						break;
					case NameValidationValue.NameDiffersOnlyByCase:
						msg = Msg.S( Str.The_existing_name_R0_only_differs_in_case_.Dflt, arg0 );
						break;
					case NameValidationValue.NameIsReserved:
						msg = Msg.S( Str.This_name_is_reserved_.Dflt );
						break;
					case NameValidationValue.DirectoryNameIsReserved:
						msg = Msg.S( Str.The_name_R0_is_reserved_and_cannot_be_a_subdirectory_name_.Dflt, arg0 );
						break;
					case NameValidationValue.PathIsNotAbsolute:
						msg = Msg.S( Str.The_path_is_not_absolute_such_as_C_abc_def_xyz_txt.Dflt );
						break;
					case NameValidationValue.DirectoryPathIsNotValid:
						msg = Msg.S( Str.The_path_is_invalid_.FileSystem );
						break;
					case NameValidationValue.DirectoryDoesNotExist:
						msg = Msg.S( Str.The_directory_does_not_exist_.Dflt );
						break;
					case NameValidationValue.IllegalCharactersInName:
						msg = Msg.S( Str.The_name_must_not_contain_any_of_R0.Dflt, arg0 );
						break;
					case NameValidationValue.IllegalEndingOfName:
						msg = Msg.S( Str.The_name_must_not_end_on_R0.Dflt, arg0 );
						break;
					case NameValidationValue.IllegalStartOfName:
						msg = Msg.S( Str.The_name_must_not_start_with_R0.Dflt, arg0 );
						break;
					case NameValidationValue.NameIsTooLong:
						msg = Msg.S( Str.The_name_is_too_long_max_R0_characters_found_R1_characters_.Dflt, arg0, arg1 );
						break;
					// Other shares the default branch, so it gets the same generic text as any
					// value without its own case.
					case NameValidationValue.Other:
					default:
						msg = Msg.F( Str.The_name_has_an_unspecified_error_.Dflt );
						break;
				}
			}
			catch ( System.Exception ex )
			{
				if ( DefaultExceptionHandler.Handle( ex ) ) throw;
				msg = Msg.F( Str.The_name_has_an_unspecified_error_.Dflt );
			}
			return msg;
		}

		public static Msg MakeMsg( NameValidationValue value, ArgBase[] args )
		{
			// Null and empty arrays are treated alike, so callers with no arguments may pass
			// either.
			if ( args == null || args.Length == 0 ) return MakeMsg( value );
			if ( args.Length == 1 ) return MakeMsg( value, args[0] );
			// Any array of two or more elements lands here, and elements past index 1 are ignored,
			// so {a, b, c} formats only a and b.
			return MakeMsg( value, args[0], args[1] );
		}
	}
}
