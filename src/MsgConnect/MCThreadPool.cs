/*
 * Job queue shared by posting code and worker threads. PostJob appends a job, starts a new worker
 * when no idle thread is left, and releases the FNonEmpty semaphore once. Workers call GetJob,
 * which waits on that semaphore for up to InactivityIdle seconds and pops the oldest job.
 * getToExit tells a worker to stop once the pool is being cleared or holds more threads than Size.
 * Clear and FinalizeJob terminate and kick threads and release the semaphore so blocked workers
 * wake up.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCThreadPool.
	/// </summary>
	internal class MCThreadPool: IMCJobQueue
	{
		/**
		 * The data producer are many, thus Put must be synchronized
		 * The Consumers are many thus Get must be synchronized too
		 */
	
		public MCThreadPool(IMCThreadFactory Factory)
		{
			FJobList = new ArrayList();
			FThreadList = new ArrayList();
			FNonEmpty = new MCSemaphore(0);
			FFactory = Factory;
		}

		~MCThreadPool()
		{
			Clear();
		}

		#region Methods
		public int BusyCount { get { return FBusyCount; } }
		public int MaxSize { get { return FMaxSize; } set { FMaxSize = value; } }
		public int Size { get { return FSize; } set { FSize = value; } }
		/// <summary>
		/// Seconds GetJob waits for a job; 0 is stored as 1.
		/// </summary>
		public int InactivityIdle { get { return FInactivityIdle; } set { if(value == 0) FInactivityIdle = 1; else FInactivityIdle = value; } }

		
		public void Clear()
		{
			Lock();
			try
			{
				FToExit = true;
				for(uint i = 0; i < FThreadList.Count; i++)
				{
					((MCWorkerThread)FThreadList[(int)i]).Terminate();
				}
				for(uint i = 0; i < FThreadList.Count; i++)
				{
					((MCWorkerThread)FThreadList[(int)i]).KickThread(false);
				}
				for(uint i = 0; i < FThreadList.Count; i++)
				{
					// One release per thread wakes every worker blocked in GetJob so it can see
					// the exit flag.
					FNonEmpty.Release();
				}

			}
			finally
			{
				Unlock();
			}
			// Waits, outside the lock, until the worker threads have all been removed from
			// FThreadList.
			while(FThreadList.Count != 0)
					System.Threading.Thread.Sleep(10);

			FBusyCount = 0;
			FJobList.Clear();
		}

		public void FinalizeJob(MCThreadJob Job)
		{
			MCWorkerThread WorkerThread = null;
			Lock();
			try
			{
				for(int i=0; i < FThreadList.Count; i++)
				{
					if(((MCWorkerThread)FThreadList[i]).Job == Job)
					{
						WorkerThread = ((MCWorkerThread)FThreadList[i]);
						break;
					}
				}
				if(WorkerThread != null)
				{
					WorkerThread.Terminate();
					WorkerThread.KickThread(false);
					FNonEmpty.Release();
					FThreadList.Remove(WorkerThread);
				}
			}
			finally
			{
				Unlock();
			}
			if(WorkerThread != null)
			{
				// Waits for the worker outside the lock, then drops the job from the queue.
				WorkerThread.WaitFor();
				FJobList.Remove(Job);
			}
		}

		public void PostJob(MCThreadJob Job)
		{
			Lock();
			try
			{
				//if there is no enough threads, creates one
				bool hasSpare;
				// Idle capacity is threads minus busy threads minus queued jobs: 3 threads, 1 busy
				// and 1 queued leave 1, so no thread is created.
				hasSpare = FThreadList.Count - FBusyCount - FJobList.Count > 0;
				if(!hasSpare)
				{
					// MaxSize 0 means no upper limit on the number of threads.
					if(FMaxSize == 0 || FThreadList.Count < FMaxSize)
					{
						MCWorkerThread WorkerThread = FFactory.CreateThread();
						FThreadList.Add(WorkerThread);
						WorkerThread.Start();
					}
				}
				FJobList.Add(Job);
				FNonEmpty.Release();
			}
			finally
			{
				Unlock();
			}
		}
		#endregion // Methods

		#region IMCJobQueue Members
		/// <summary>
		/// True when the pool is clearing or has more threads than Size, so surplus workers leave.
		/// </summary>
		public bool getToExit() { return FToExit || FSize < FThreadList.Count; }
		public MCThreadJob GetJob()
		{
				if(FNonEmpty.WaitOne((uint)(FInactivityIdle*1000)))
				{
					Lock();
					// The semaphore can be released with no job queued, as Clear and FinalizeJob
					// do, so an empty list returns null.
					if(FJobList.Count > 0)
					{
						MCThreadJob Job = (MCThreadJob)FJobList[0];
						FJobList.RemoveAt(0);
						Unlock();
						return Job;
					}
					else
					{
						Unlock();
						return null;
					}
				}
				else
				{
					return null;
				}
		}

		public void Lock() 
		{
			System.Threading.Monitor.Enter(this);
			// Monitor.Enter is reentrant; FLockCount tracks the nesting depth.
			FLockCount++;
		}

		public void Unlock()
		{
			FLockCount--;
			System.Threading.Monitor.Exit(this);
		}
		
		public void IncrementBusy() { FBusyCount++; }
		public void DecrementBusy() { if(FBusyCount > 0) FBusyCount--;}
		public void AddProcessingObject(Object obj)
		{
			FThreadList.Add(obj);
		}
		public void RemoveProcessingObject(Object obj)
		{
			FThreadList.Remove(obj);
		}
		#endregion IMCJobQueue - Members
		#region Protected
		protected ArrayList FJobList;
		protected ArrayList FThreadList;
		protected int FBusyCount;
		protected int FSize;
		protected int FMaxSize;
		protected IMCThreadFactory FFactory;
		protected bool FToExit;
		protected int FLockCount;
		protected MCSemaphore FNonEmpty;

		//Inactivity timeout in seconds
		protected int FInactivityIdle = 1;
		#endregion Protected
	}
}
