/*
 * Declares a contract with one parameterless method for work to run before shutting down.
 */
namespace LogReading
{
    public interface ICanPrepareShutDown
    {
        void PrepareShutDown();
    }
}
