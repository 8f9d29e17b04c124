using System;
using System.Collections;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Diagnostics;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCWorkerThread.
	/// </summary>
	public class MCWorkerThread: IMCThreadRef
	{
		protected IMCJobQueue FJobQueue;
		protected MCThreadJob FJob;
		protected bool FTerminated;

		protected Thread FThread;
		#region Methods, Thread
		#region Wrapper views to public fields
		public bool getTerminated() { return FTerminated; }
		#endregion // Wrapper views to public fields
		public virtual void Terminate() { FTerminated = true; }


		public virtual void KickThread(bool MessageFlag)
		{
		}

		public void Run()
		{
			for(; !FTerminated;)
			{
				try
				{
					// The job is taken before the queue is locked: GetJob waits for a job, and
					// holding the lock meanwhile would keep Clear and PostJob out.
					FJob = FJobQueue.GetJob();
					FJobQueue.Lock();
					if(FJob != null)
					{
						FJobQueue.IncrementBusy();
						FJobQueue.Unlock();
						FJob.setThread(this);

						// The next line was introduced due to deadlock;
						// The Item does not get set to null, neither
						// does the processing flag reset.
						try
						{
							FJob.Run();
						}
						catch(Exception exc)
						{
						    string str = exc.StackTrace;
						}
						FJobQueue.Lock();
						FJobQueue.DecrementBusy();
						FJobQueue.Unlock();

						FJob = null;
					}
					else
					{
						bool ToExitFlag = FTerminated ||
							FJobQueue.getToExit();
						if(ToExitFlag)
							FTerminated = true;
						FJobQueue.Unlock();
						if(!ToExitFlag)
							continue;
					}

				}
				catch 
				{

				}
				if(FJob != null)FJob = null;
			}
			FJobQueue.Lock();
			FJobQueue.RemoveProcessingObject(this);
			FJobQueue.Unlock();
		}

		#endregion // Methods, Thread
		public MCWorkerThread(ref IMCJobQueue Queue)
		{	FJobQueue = Queue;
			FJob = null;
			FThread = new Thread(new ThreadStart(Run));
		}
		internal void Start()
		{
			if(FThread != null)FThread.Start();
		}
		public void WaitFor()
		{
			if (FThread != null && FThread.IsAlive == true)
          				FThread.Join();
		}
		public MCThreadJob Job { get { return FJob; } }


	}
}
