/*
 * Counting semaphore built from a monitor lock and an AutoResetEvent. Release increments the count
 * and signals the event. WaitOne takes a unit at once when the count is positive. Otherwise it
 * waits on the event, rechecks the count under the lock, and waits again for the remaining time
 * until it gets a unit or the timeout runs out.
 */
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Diagnostics;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCSemaphore.
	/// </summary>
	public class MCSemaphore
	{
		protected uint semValue;
		protected System.Threading.AutoResetEvent semSignal = new System.Threading.AutoResetEvent(false);

		public MCSemaphore(uint initial)
		{
			semValue = initial;
		}

		//returns false if timeout expires
		public bool WaitOne(uint timeout)
		{
			System.Threading.Monitor.Enter(this);
			if(semValue > 0)
			{
				semSignal.Reset();
				semValue--;
				System.Threading.Monitor.Exit(this);
				System.Diagnostics.Debug.WriteLine("Return true from NotEmtpyObject:WaitOne");
				return true;
			}
			System.Threading.Monitor.Exit(this);
			bool result;
			int start = System.Environment.TickCount;
			// The timeout is in milliseconds; uint.MaxValue converts to -1, which is
			// Timeout.Infinite.
			int remaining = (int)timeout;
			while(true)
			{
				result = semSignal.WaitOne(remaining, false);
				if(!result)
					break;
				lock(this) 
				{
					if(semValue > 0)
					{
						semValue--;
						break;
					}
				}
				if((int)timeout != Timeout.Infinite)
				{
					// Elapsed time is measured from the first wait; the clamp to 0 turns the next
					// wait into an immediate check of the event.
					remaining = (int)timeout - (System.Environment.TickCount - start);
					if(remaining < 0)
						remaining = 0;
				}
			}
			System.Diagnostics.Debug.WriteLine("Return " + result.ToString() + " from NotEmtpyObject:WaitOne");
			return result;
		}

		public void Release()
		{
			System.Threading.Monitor.Enter(this);
			semValue++;
			semSignal.Set();
			System.Threading.Monitor.Exit(this);
		}

	}
}
