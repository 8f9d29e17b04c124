/*
 * Holds one foreground and one background color for each indication that AppearanceValue names
 * here, and maps an indication to its pair through GetForeColor and GetBackColor. Callers build a
 * set with one of four static factories, which all return the same colors, and then query it per
 * indication. The transparent marker UseDefaultColor stands for an entry with no color of its own,
 * and both lookups also return it for any indication they do not list.
 */
using System.Drawing;

namespace PopupDialogLib {
    using Misc.Attributes;

    #region Member - IndicationColorSet
    /// <summary>
    /// As a struct it is copied on assignment, so changing a field of one copy leaves other copies
    /// alone; a set made with new and no initializer holds Color.Empty in every field, not
    /// UseDefaultColor.
    /// </summary>
    internal struct IndicationColorSet {
        /// <summary>
        /// Keeps the RGB of PaleVioletRed with alpha 0, so it is fully transparent and painting
        /// with it shows nothing.
        /// </summary>
        public static readonly Color UseDefaultColor = Color.FromArgb(0, Color.PaleVioletRed);

        #region Member - Foreground and Background Colors

        /// <summary>
        /// Thirteen foreground and thirteen background fields, one pair per indication that the
        /// lookups handle; all are public and writable after construction.
        /// </summary>
        public Color GoodResultForeColor;
        public Color WarningResultForeColor;
        public Color FailResultForeColor;
        public Color UndefinedResultForeColor;
        public Color GoodResultBackColor;
        public Color WarningResultBackColor;
        public Color FailResultBackColor;
        public Color UndefinedResultBackColor;
        public Color OperationCancelledForeColor;
        public Color OperationFailedForeColor;
        public Color OperationCompletedForeColor;
        public Color OperationCancelledBackColor;
        public Color OperationFailedBackColor;
        public Color OperationCompletedBackColor;
        public Color RejectDisabledForeColor;
        public Color RejectNotApplicableForeColor;
        public Color RejectEnabledForeColor;
        public Color RejectDisabledBackColor;
        public Color RejectNotApplicableBackColor;
        public Color RejectEnabledBackColor;
        public Color SensorDisabledForeColor;
        public Color SensorDisabledBackColor;
        public Color AlarmDisabledForeColor;
        public Color AlarmDisabledBackColor;
        public Color AlarmCriticalForeColor;
        public Color AlarmCriticalBackColor;

        #endregion

        #region Construction

        /// <summary>
        /// Returns exactly the colors of the SelmerixLightGreen transparent-grid set.
        /// </summary>
        public static IndicationColorSet ForSelmerixTransparentGrid_PelbezoLightSilverScheme() {
            return ForSelmerixTransparentGrid_SelmerixLightGreenScheme();
        }

        /// <summary>
        /// Returns exactly the colors of the SelmerixLightGreen transparent-grid set.
        /// </summary>
        public static IndicationColorSet ForWindowsStyleGrid_SelmerixLightGreenScheme() {
            return ForSelmerixTransparentGrid_SelmerixLightGreenScheme();
        }

        /// <summary>
        /// Returns exactly the colors of the SelmerixLightGreen transparent-grid set.
        /// </summary>
        public static IndicationColorSet ForWindowsStyleGrid_PelbezoLightSilverScheme() {
            return ForSelmerixTransparentGrid_SelmerixLightGreenScheme();
        }

        /// <summary>
        /// The only factory that assigns colors; the other three call it.
        /// </summary>
        public static IndicationColorSet ForSelmerixTransparentGrid_SelmerixLightGreenScheme() {
            // Every background field and RejectEnabledForeColor get UseDefaultColor, so in this
            // set only the other foreground colors carry a real color.
            IndicationColorSet cs = new IndicationColorSet {
                UndefinedResultForeColor = Color.Blue,
                GoodResultForeColor = Color.Green,
                WarningResultForeColor = Color.Yellow,
                FailResultForeColor = Color.Red,
                UndefinedResultBackColor = UseDefaultColor,
                GoodResultBackColor = UseDefaultColor,
                WarningResultBackColor = UseDefaultColor,
                FailResultBackColor = UseDefaultColor,
                OperationCancelledForeColor = Color.Red,
                OperationFailedForeColor = Color.Red,
                OperationCompletedForeColor = Color.Green,
                OperationCancelledBackColor = UseDefaultColor,
                OperationFailedBackColor = UseDefaultColor,
                OperationCompletedBackColor = UseDefaultColor,
                RejectDisabledForeColor = Color.Red,
                RejectNotApplicableForeColor = Color.Gray,
                RejectEnabledForeColor = UseDefaultColor,
                RejectDisabledBackColor = UseDefaultColor,
                RejectNotApplicableBackColor = UseDefaultColor,
                RejectEnabledBackColor = UseDefaultColor,
                SensorDisabledForeColor = Color.LightSlateGray,
                SensorDisabledBackColor = UseDefaultColor,
                AlarmDisabledForeColor = Color.LightSlateGray,
                AlarmDisabledBackColor = UseDefaultColor,
                AlarmCriticalForeColor = Color.Red,
                AlarmCriticalBackColor = UseDefaultColor
            };
            // Each call builds and returns a new value, so a caller that edits its copy does not
            // change later results.
            return cs;
        }

        #endregion

        #region Member - Query And Manipulation

        /// <summary>
        /// On a factory-built set, FailResult gives Color.Red, SensorDisabled gives
        /// Color.LightSlateGray, and an indication with no case gives UseDefaultColor.
        /// </summary>
        public Color GetForeColor(AppearanceValue indication) {
            switch (indication) {
                // The default label sits first, but C# matches the named cases before it, so its
                // position does not matter.
                default:
                    return UseDefaultColor;
                case AppearanceValue.GoodResult:
                    return GoodResultForeColor;
                case AppearanceValue.WarningResult:
                    return WarningResultForeColor;
                case AppearanceValue.FailResult:
                    return FailResultForeColor;
                case AppearanceValue.UndefinedResult:
                    return UndefinedResultForeColor;
                case AppearanceValue.OperationCancelled:
                    return OperationCancelledForeColor;
                case AppearanceValue.OperationFailed:
                    return OperationFailedForeColor;
                case AppearanceValue.OperationCompleted:
                    return OperationCompletedForeColor;
                case AppearanceValue.RejectDisabled:
                    return RejectDisabledForeColor;
                case AppearanceValue.RejectNotApplicable:
                    return RejectNotApplicableForeColor;
                case AppearanceValue.RejectEnabled:
                    // RejectEnabled returns RejectEnabledForeColor.
                    // With the current factory this keeps the control's own text color.
                    // RejectDisabledForeColor is read only for the disabled state.
                    return RejectEnabledForeColor;
                case AppearanceValue.SensorDisabled:
                    return SensorDisabledForeColor;
                case AppearanceValue.AlarmDisabled:
                    return AlarmDisabledForeColor;
                case AppearanceValue.AlarmCritical:
                    return AlarmCriticalForeColor;
            }
        }

        /// <summary>
        /// On a factory-built set every case here returns UseDefaultColor, because the factory
        /// gives each background field that marker.
        /// </summary>
        public Color GetBackColor(AppearanceValue indication) {
            switch (indication) {
                // Any indication without a case gets the marker, the same as in GetForeColor.
                default:
                    return UseDefaultColor;
                case AppearanceValue.GoodResult:
                    return GoodResultBackColor;
                case AppearanceValue.WarningResult:
                    return WarningResultBackColor;
                case AppearanceValue.FailResult:
                    return FailResultBackColor;
                case AppearanceValue.UndefinedResult:
                    return UndefinedResultBackColor;
                case AppearanceValue.OperationCancelled:
                    return OperationCancelledBackColor;
                case AppearanceValue.OperationFailed:
                    return OperationFailedBackColor;
                case AppearanceValue.OperationCompleted:
                    return OperationCompletedBackColor;
                case AppearanceValue.RejectDisabled:
                    return RejectDisabledBackColor;
                case AppearanceValue.RejectNotApplicable:
                    return RejectNotApplicableBackColor;
                case AppearanceValue.RejectEnabled:
                    // RejectEnabled returns RejectEnabledBackColor, as the fore-color lookup does.
                    return RejectEnabledBackColor;
                case AppearanceValue.SensorDisabled:
                    return SensorDisabledBackColor;
                case AppearanceValue.AlarmDisabled:
                    return AlarmDisabledBackColor;
                case AppearanceValue.AlarmCritical:
                    return AlarmCriticalBackColor;
            }
        }

        #endregion
    }
    #endregion
}
