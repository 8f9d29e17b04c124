// Stand-in for VisualHint Smart PropertyGrid.NET (not served): the attributes that pick a row's feel, look,
// validator, displayed strings and trackbar steps, as 042, 003 and 016 set and read them.
using System;
using System.Collections;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>Names the registered feel (in-place editor) of a property.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyFeelAttribute : PropertyAndChildrenAttribute
    {
        public PropertyFeelAttribute(string feelName) { PropertyFeelName = feelName; }
        public string PropertyFeelName { get; private set; }
    }

    /// <summary>Names the look (PropertyLook type) that draws a property's value.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyLookAttribute : PropertyAndChildrenAttribute
    {
        public PropertyLookAttribute(Type lookType, params object[] parameters) { LookType = lookType; Parameters = parameters; }
        public Type LookType { get; private set; }
        public object[] Parameters { get; private set; }
    }

    /// <summary>The strings shown (and accepted) for a value, in the order of its possible values (enum, bool).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyValueDisplayedAsAttribute : Attribute
    {
        public PropertyValueDisplayedAsAttribute(ICollection displayedValues) { DisplayedValues = new ArrayList(displayedValues).ToArray(); }
        public PropertyValueDisplayedAsAttribute(params string[] displayedValues) : this((ICollection)displayedValues) { }
        /// <summary>True: each value is shown by its own ToString.</summary>
        public PropertyValueDisplayedAsAttribute(bool useToString) { }
        public object[] DisplayedValues { get; private set; }
    }

    /// <summary>The validator (a PropertyValidatorBase type and its constructor's arguments) of a value.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyValidatorAttribute : Attribute
    {
        public PropertyValidatorAttribute(Type validatorType, params object[] args)
        {
            ValidatorType = validatorType;
            Validator = (PropertyValidatorBase)Activator.CreateInstance(validatorType, args);
        }
        public Type ValidatorType { get; private set; }
        public PropertyValidatorBase Validator { get; private set; }
    }

    /// <summary>An attribute that may also be set on a parent for one of its children, named by ChildPropertyName.</summary>
    public abstract class PropertyAndChildrenAttribute : Attribute
    {
        public string ChildPropertyName { get; set; }
    }

    /// <summary>Steps of a trackbar feel.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class TrackBarSettingsAttribute : PropertyAndChildrenAttribute
    {
        public TrackBarSettingsAttribute(double resolution, double smallChange, double largeChange)
        {
            Resolution = resolution; SmallChange = smallChange; LargeChange = largeChange;
        }
        public double Resolution { get; private set; }
        public double SmallChange { get; private set; }
        public double LargeChange { get; private set; }
    }

    /// <summary>False hides the child rows that an expandable value would otherwise show.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class)]
    public class ShowChildPropertiesAttribute : Attribute
    {
        public ShowChildPropertiesAttribute(bool show) { ShowChildProperties = show; }
        public bool ShowChildProperties { get; private set; }
    }

    /// <summary>A row that is this many times the normal row height.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PropertyHeightMultiplierAttribute : Attribute
    {
        public PropertyHeightMultiplierAttribute(int multiplier) { Multiplier = multiplier; }
        public int Multiplier { get; private set; }
    }

    /// <summary>The look of a command button cell; its values go where a caption's context id goes.</summary>
    public static class Button
    {
        public static class AppearanceEnum
        {
            public const int CaptionOnly = 0;
        }
    }

    /// <summary>Decides whether a value is accepted; Message tells why the last one was not.</summary>
    public abstract class PropertyValidatorBase
    {
        public static string Message { get; set; }
        public abstract bool Check(object value, bool modify);
    }

    /// <summary>Accepts a value between Min and Max (both included).</summary>
    public class PropertyValidatorMinMax : PropertyValidatorBase
    {
        public PropertyValidatorMinMax(IComparable min, IComparable max) { Min = min; Max = max; }
        public IComparable Min { get; set; }
        public IComparable Max { get; set; }

        public override bool Check(object value, bool modify)
        {
            IComparable v = value as IComparable;
            if (v == null)
                return true;
            if (Min != null && v.CompareTo(Convert.ChangeType(Min, value.GetType())) < 0 ||
                Max != null && v.CompareTo(Convert.ChangeType(Max, value.GetType())) > 0)
            {
                Message = string.Format("The value must be between {0} and {1}.", Min, Max);
                return false;
            }
            return true;
        }
    }
}
