/*
 * Text validator that also validates numbers and reports its BasicNumberStyle.
 */
namespace Misc.GUI {
	#region interface INumberTextValidator
	public interface INumberTextValidator : ITextValidator {
		NumberValidationResult ValidateNumber(string text);
		BasicNumberStyle _NumberStyle { get; }
	}
	#endregion
}
