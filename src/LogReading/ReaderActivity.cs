/*
 * Lists the kinds of work a reader can be busy with, including None.
 */
namespace LogReading
{
    public enum ReaderActivity
    {
        None,
        Loading,
        Sorting,
        Aborting,
        Searching,
        Querying,
    }
}
