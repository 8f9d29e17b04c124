/*
 * Names the two directions of a transfer: reading or writing.
 */
namespace PSerialization
{
    public enum Direction
    {
        Read,
        Write
    }
}
