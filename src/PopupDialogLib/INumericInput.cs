/*
 * Contract for a numeric input: value, range, decimals, number style and slow and fast step sizes,
 * each property paired with a changed event.
 */
using System;
using Misc.GUI;

namespace PopupDialogLib
{
    public interface INumericInput
    {
        BasicNumberStyle _NumberStyle { get; set; }
        uint _NumberOfDecimals { get; set; }
        decimal MinValue { get; set; }
        decimal MaxValue { get; set; }
        decimal Value { get; set; }
        decimal _SlowStep { get; set; }
        decimal _FastStep { get; set; }

        event EventHandler MinValueChanged;
        event EventHandler MaxValueChanged;
        event EventHandler ValueChanged;
        event EventHandler NumberStyleChanged;
        event EventHandler NumberOfDecimalsChanged;
        event EventHandler SlowStepChanged;
        event EventHandler FastStepChanged;
    }
}
