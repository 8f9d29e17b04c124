/*
 * Thread-pool contracts: a factory that creates worker threads, and a job queue supplying jobs,
 * locking, busy counts and exit state.
 */
using System.Threading;

namespace MsgConnect
{
	internal interface IMCThreadFactory
	{
		MCWorkerThread 	CreateThread();
	}
	
	public interface IMCJobQueue
	{
		MCThreadJob		GetJob();
		void			Lock();
		void			Unlock();
		void			IncrementBusy();
		void			DecrementBusy();
		void			AddProcessingObject(object obj);
		void			RemoveProcessingObject(object obj);
		bool			getToExit();
	}
}
