// Category titles that 033's parameters name as constants (attribute arguments must be constant).
namespace Selmerix.Localization
{
    public static class Categories
    {
        public static class Str
        {
            public const string Diagnostics = "Diagnostics";
            public const string Inspection_Setup = "Inspection Setup";
            public const string Target_Circle_Setup = "Target Circle Setup";
        }
    }
}
