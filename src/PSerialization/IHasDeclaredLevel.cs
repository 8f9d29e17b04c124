/*
 * Lets an object report the level at which it was declared.
 */
namespace PSerialization
{
    public interface IHasDeclaredLevel
    {
        int DeclaredAtLevel { get; }
    }
}
