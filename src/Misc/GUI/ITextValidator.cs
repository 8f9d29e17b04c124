/*
 * Validates text, either through an interface method or through the TextValidator delegate, which
 * has the same signature.
 */
namespace Misc.GUI {
	#region interface ITextValidator
	public interface ITextValidator {
		ValidationResult Validate(string text);
	}

	public delegate ValidationResult TextValidator(string text);
	#endregion
}
