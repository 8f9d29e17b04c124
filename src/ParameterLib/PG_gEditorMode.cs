/*
 * Holds one static Editors selection shared by the whole process.
 */
namespace ParameterLib
{
    public class PG_gEditorMode
    {
        public static Editors Selected { get; set; }
    }
}
