/*
 * Validates an absolute directory path and turns the first failure into a translated error message
 * through NameValidationValueHelper. The directory's existence on disk is checked only after the
 * path's form passes.
 */
using System.IO;
using Misc.GUI;
using Selmerix.Localization;

namespace Misc.GUI
{
	public class DirectoryNameValidator : FileNameValidator
	{
		public DirectoryNameValidator( string dirParent ) : base( dirParent, "", true )
		{
		}

		public ValidationResult ValidateAsAbsolutePath( string name, bool mustExist )
		{
			ArgBase[] args;
			NameValidationValue value = TextValidation.ValidateAsAbsoluteDirectoryPath( name, out args );
			if ( value != NameValidationValue.OK )
			{
				Msg msg = NameValidationValueHelper.MakeMsg( value, args );
				return new ValidationResult( ValidationResult.Value.Error, msg.ToTranslatedString() );
			}
			// Existence is tested only when asked. The empty argument array sends MakeMsg to its
			// argument-free overload.
			if ( mustExist && !Directory.Exists( name ) )
			{
				args = new ArgBase[0];
				Msg msg = NameValidationValueHelper.MakeMsg( NameValidationValue.DirectoryDoesNotExist, args );
				return new ValidationResult( ValidationResult.Value.Error, msg.ToTranslatedString() );
			}
			return ValidationResult.OK;
		}
	}
}
