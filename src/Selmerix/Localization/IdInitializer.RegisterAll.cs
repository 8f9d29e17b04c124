using System.Reflection;

namespace Selmerix.Localization
{
    static partial class IdInitializer
    {
        /// <summary>
        /// Registers every id that Str and Term declare (each StrID field of their nested classes), so
        /// StrID.GetLocalized finds them by number and context.
        /// </summary>
        internal static void RegisterAll()
        {
            RegisterFieldsOf(typeof(Str));
            RegisterFieldsOf(typeof(Term));
        }

        private static void RegisterFieldsOf(System.Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                StrID id = field.GetValue(null) as StrID;
                if (id != null) Register(id);
            }
            foreach (System.Type nested in type.GetNestedTypes(BindingFlags.Public))
            {
                RegisterFieldsOf(nested);
            }
        }
    }
}
