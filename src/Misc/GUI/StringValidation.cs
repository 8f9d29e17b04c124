/*
 * Records the outcome of validating user-entered text and checks whether text can be read as a
 * number within a range. ValidationResult holds a severity, a message and a no-update flag, and
 * Combine merges two results by keeping the worse severity and joining the messages.
 * NumberValidationResult maps number-specific outcomes onto that severity. NumberTextValidator
 * parses text with the shared Number helpers and checks the configured bounds. On success it
 * stores the parsed value in _LastValidValue and sets _IsLastValueValid, so callers can read the
 * value after Validate returns.
 */
using Selmerix.Localization;
using System;
using System.Linq;

using Misc.Text;

namespace Misc.GUI
{
    public class ValidationResult
    {
        /// <summary>
        /// Severity rises from OK to Warning to Error, and Combine relies on that order; the
        /// upper-case names are aliases with the same numeric values, so USER_INVALID equals Error.
        /// </summary>
        public enum Value
        {
            OK = 0,
            Warning = 1,
            Error = 2,
            // Names the callers use.
            NONBLANK_REQUIRED = Warning,
            USER_INVALID = Error,
        }

        public bool IsOK()
        {
            return _Value == ValidationResult.Value.OK;
        }
        public bool IsWarning()
        {
            return _Value == ValidationResult.Value.Warning;
        }
        public bool IsError()
        {
            return _Value == ValidationResult.Value.Error;
        }

        public readonly Value _Value;
        public readonly string _Text;
        public readonly bool _NoUpdate;

        public ValidationResult(Value value, string text) : this(value, text, false)
        {
        }

        public ValidationResult(Value value, string text, bool noUpdate)
        {
            _Value = value;
            // A null message becomes empty, so _Text is never null and Combine can concatenate
            // without checks.
            _Text = text ?? string.Empty;
            _NoUpdate = noUpdate;
        }

        /// <summary>
        /// Two results are equal when severity, text and no-update flag all match, whether or not
        /// they are the same instance.
        /// </summary>
        public override bool Equals(object rhs)
        {
            if (object.ReferenceEquals(this, rhs))
            {
                return true;
            }
            ValidationResult vrRhs = rhs as ValidationResult;
            if (object.ReferenceEquals(vrRhs, null))
            {
                return false;
            }
            if (_Value != vrRhs._Value)
            {
                return false;
            }
            if (_Text != vrRhs._Text)
            {
                return false;
            }
            if (_NoUpdate != vrRhs._NoUpdate)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static readonly ValidationResult s_OK = new ValidationResult(Value.OK, "");
        private static readonly ValidationResult s_Error = new ValidationResult(Value.Error, "");
        private static readonly ValidationResult s_Warning = new ValidationResult(Value.Warning, "");
        private static readonly ValidationResult s_NoUpdate = new ValidationResult(Value.OK, "", true);

        public static ValidationResult OK { get { return ValidationResult.s_OK; } }
        public static ValidationResult Error { get { return ValidationResult.s_Error; } }
        public static ValidationResult Warning { get { return ValidationResult.s_Warning; } }
        public static ValidationResult NoUpdate { get { return ValidationResult.s_NoUpdate; } }

        /// <summary>
        /// Merge this result with a single additional result.
        /// </summary>
        public static ValidationResult Combine(ValidationResult vr1, ValidationResult vr2)
        {
            // A null on either side returns the other unchanged, so Combine(null, x) is x and
            // Combine(null, null) is null.
            if (object.ReferenceEquals(vr1, null))
            {
                return vr2;
            }
            else if (object.ReferenceEquals(vr2, null))
            {
                return vr1;
            }
            // Keeps the more severe value: OK with Warning gives Warning, Warning with Error gives
            // Error, and Error with anything stays Error.
            Value value;
            if (vr1._Value == Value.OK)
            {
                value = vr2._Value;
            }
            else if (vr1._Value == Value.Warning)
            {
                value = (vr2._Value == Value.Error) ? vr2._Value : vr1._Value;
            }
            else
            {
                value = vr1._Value;
            }
            // The no-update flag carries over: if either input asks to skip the update, the merged
            // result does too.
            bool bNoUpdate = vr1._NoUpdate || vr2._NoUpdate;
            string sSeparator = TextHelper.ItemSeparator_semicolon + TextHelper.Space;
            // Messages are always joined, even empty ones; combining texts "A" and "" gives "A"
            // followed by the separator and nothing after it.
            string sText = vr1._Text + sSeparator + vr2._Text;
            return new ValidationResult(value, sText, bNoUpdate);
        }
    }

    public class NumberValidationResult : ValidationResult
    {
        /// <summary>
        /// Every out-of-range or unparsable outcome maps to Error, and any value not listed here
        /// maps to OK.
        /// </summary>
        private static ValidationResult.Value ToBaseResultValue(NumberValidationValue value)
        {
            switch (value)
            {
                case NumberValidationValue.OK:
                    return Value.OK;
                case NumberValidationValue.NumberIsTooSmall:
                case NumberValidationValue.NumberIsTooLarge:
                case NumberValidationValue.TextIsNotANumber:
                    return Value.Error;
                default:
                    return Value.OK;
            }
        }

        public NumberValidationResult(NumberValidationValue value, string text) : base(ToBaseResultValue(value), text)
        {
        }

        /// <summary>
        /// Also requires the other object to be a NumberValidationResult, so a plain
        /// ValidationResult with the same fields does not compare equal from this side.
        /// </summary>
        public override bool Equals(object oRhs)
        {
            if (!base.Equals(oRhs))
            {
                return false;
            }
            if (object.ReferenceEquals(oRhs as NumberValidationResult, null))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Validate detects success by comparing against this exact instance by reference, so
        /// ValidateNumber must return it rather than a new OK result.
        /// </summary>
        private static readonly NumberValidationResult s_OK = new NumberValidationResult(NumberValidationValue.OK, "");
        public static new NumberValidationResult OK { get { return NumberValidationResult.s_OK; } }
    }

    /// <summary>
    /// In some cases, we can use the string validation property to enforce some constraint on strings created
    /// from values.
    /// There are also elements that will need numbers validated, especially when recipes are being processed.
    /// This class will provide all the resources needed to take a given string and response to the question
    /// "can the input string be used to generate a value of type double?".
    /// </summary>
    public class NumberTextValidator : INumberTextValidator
    {
        private decimal m_min;
        private decimal m_max;
        private decimal m_lastValidValue;

        public decimal _Min { get { return m_min; } set { m_min = value; } }
        public decimal _Max { get { return m_max; } set { m_max = value; } }
        public decimal _LastValidValue { get { return m_lastValidValue; } private set { m_lastValidValue = value; } }
        private bool m_isLastValueValid;
        public bool _IsLastValueValid { get { return m_isLastValueValid; } private set { m_isLastValueValid = value; } }

        private BasicNumberStyle m_numberStyle;
        private SelectableNumberType m_numberType;

        public BasicNumberStyle _NumberStyle { get { return m_numberStyle; } set { m_numberStyle = value; } }
        public SelectableNumberType _NumberType { get { return m_numberType; } set { m_numberType = value; } }

        public ValidationResult Validate(string text)
        {
            // In range style the text is split on commas and hyphens and each piece is checked
            // alone; "1-3,7" gives "1", "3" and "7". The first failing piece's result is returned,
            // and text with no pieces returns OK.
            if (this._NumberStyle == BasicNumberStyle.UnsignedIntegerRange)
            {
                NumberValidationResult nvr = NumberValidationResult.OK;
                const char standardNumberDelimiter = ',';
                const string standardRangeDelimiter = "-";
                string[] sNumbers = text.Split(new string[] { standardNumberDelimiter.ToString(), standardRangeDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sOneOf in sNumbers)
                {
                    nvr = ValidateNumber(sOneOf);
                    if (!object.ReferenceEquals(nvr, NumberValidationResult.OK))
                    {
                        break;
                    }
                }
                return nvr;
            }
            else
            {
                return ValidateNumber(text);
            }
        }

        public NumberValidationResult ValidateNumber(string text)
        {
            // Always start with all pessimistic...
            this._IsLastValueValid = false;
            decimal lower = this.m_min;
            decimal upper = this.m_max;

            // Text that the configured type rejects but Int32 accepts is not refused: the bounds
            // are widened to the full range GetRange gives for the type. Otherwise a not-a-number
            // result is returned, with a fixed literal at design time and a translated message at
            // run time.
            if (!Misc.Text.Number.IsParsable(text, this._NumberType))
            {
                bool bWorkaroundApplies = false;
                string sText = null;
                if (Misc.Diagnostics.RuntimeUtils.IsDesignTime())
                {
                    sText = BasicNumberStyleHelper.GetDesignTimeLiteral_TextMustBeNumberOfType(this.m_numberStyle);
                }
                else if (Misc.Text.Number.IsParsable(text, SelectableNumberType.Int32T))
                {
                    bWorkaroundApplies = true;
                }
                else
                {
                    sText = BasicNumberStyleHelper.GetMsg_TextMustBeNumberOfType(this.m_numberStyle).ToTranslatedString();
                }
                if (bWorkaroundApplies)
                {
                    BasicNumberStyleHelper.GetRange(Misc.Text.Number.GetTypeFromSelectableType(this.m_numberType), out lower, out upper);
                }
                else
                {
                    return new NumberValidationResult(NumberValidationValue.TextIsNotANumber, sText);
                }
            }

            decimal result;
            // Parses as decimal first; for DoubleT, text that decimal parsing rejects but double
            // parsing accepts is clamped into decimal range by ClampToDecimal before the bounds
            // check.
            if (!Misc.Text.Number.TryParse(text, out result))
            {
                bool bWorkaroundApplies = false;
                double doubleResult;
                if ((this._NumberType == SelectableNumberType.DoubleT) &&
                    Misc.Text.Number.TryParse(text, out doubleResult))
                {
                    result = Misc.Math.Math.ClampToDecimal(doubleResult);
                    bWorkaroundApplies = true;
                }
                if (!bWorkaroundApplies)
                {
                    return new NumberValidationResult(NumberValidationValue.TextIsNotANumber, "Parse Error");
                }
            }

            // Both bounds zero means no range is set, so any parsed value passes; with min 0 and
            // max 0, both -5 and 1000000 are accepted.
            bool bIsZero = (lower == 0) && (upper == 0);

            if (!bIsZero)
            {
                if ((result < lower) || (result > upper))
                {
                    // A value below lower reports NumberIsTooSmall and one above upper reports
                    // NumberIsTooLarge; the message quotes the configured m_min and m_max as
                    // doubles, not the local bounds.
                    NumberValidationValue or = (result < lower) ? NumberValidationValue.NumberIsTooSmall : NumberValidationValue.NumberIsTooLarge;
                    string sText = null;
                    if (Misc.Diagnostics.RuntimeUtils.IsDesignTime())
                    {
                        sText = String.Format("Number must be between {0} and {1}.", (double)this.m_min, (double)this.m_max);
                    }
                    else
                    {
                        sText = (Msg.S((StrID)Str.Number_must_be_between_R0_and_R1_.Dflt, (double)this.m_min, (double)this.m_max)).ToTranslatedString();
                    }
                    return new NumberValidationResult(or, sText);
                }
            }
            this._LastValidValue = result;
            this._IsLastValueValid = true;

            return NumberValidationResult.OK;
        }

        /// <summary>
        /// The bounds are not checked against each other; with min greater than max every value
        /// fails unless both are zero.
        /// </summary>
        public NumberTextValidator(decimal min, decimal max, BasicNumberStyle numberStyle, SelectableNumberType numberType)
        {
            this.m_min = min;
            this.m_max = max;

            this.m_numberStyle = numberStyle;
            this.m_numberType = numberType;
        }
    }

}
