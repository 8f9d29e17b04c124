/*
 * Waits on arrays of wait handles larger than the cap that WaitHandle.WaitAll and WaitAny accept,
 * by splitting them into slices and waiting on each slice on its own background thread through the
 * same method. WaitAll joins every slice thread. For WaitAny, each slice thread records the index
 * it saw and sets a ManualResetEvent; the caller waits for the first such event, then interrupts
 * and joins all slice threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Misc.Threads {
    public class ThreadWaitHandler {

       /// <summary>
       /// WaitHandle.WaitAll and WaitAny accept at most 64 handles, so larger arrays are cut into
       /// slices of this size.
       /// </summary>
       private const int Limit = 64;

       public static void WaitAll(WaitHandle[] waitHandles) {

            ThreadWaitHandler.WaitAllHandled(waitHandles);            
        }


        public static void WaitAllHandled(WaitHandle[] waitHandles) {
            if (waitHandles.Length <= Limit) {
                
                WaitHandle.WaitAll(waitHandles);
            } else {
                // There is one thread per slice, rounding up: 150 handles give 3 slices of 64, 64
                // and 22.
                int numberOfThreadsNeeded = (int)System.Math.Ceiling((double)waitHandles.Length / Limit);
                List<Thread > threads = new List<Thread>(numberOfThreadsNeeded);
                for (int i = 0; i < numberOfThreadsNeeded; i++) {
                    // The slice number is copied on each iteration so that each lambda keeps its
                    // own value rather than the shared loop variable.
                    int localI = i;
                    Thread t = new Thread(() => 
                    {
                        try
                        {
                            // Each slice holds at most 64 handles, so this recursive call takes
                            // the direct WaitAll path.
                            WaitAllHandled(waitHandles.Skip(localI * Limit).Take(GetNumberOfTakenElements(localI, waitHandles)).ToArray());                              
                        } catch(ThreadInterruptedException) {
                            //Do not log.
                        } catch(ThreadAbortException) {
                            Misc.Intellispec.DebugOut.TraceLine("WaitAllHandledThread (delegate) ABORTED!");
                        } catch(Exception ex) {
                            Misc.Intellispec.DebugOut.TraceLine("WaitAllHandledThread (delegate) ERROR: " + ex.Message);                            
                            if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                                throw;
                            }
                        }
                    });

                    t.Name = "WaitAllHandledThread";
                    t.IsBackground = true;
                    threads.Add(t);
                    t.Start();
                }

                // The method returns only after every slice thread has finished its wait.
                foreach (var t in threads) {
                    t.Join();
                }
            } 
        }

        public static int WaitAny(WaitHandle[] waitHandles) {
            return ThreadWaitHandler.waitAnyHandled(waitHandles, 0);            
        }


        private static int waitAnyHandled(WaitHandle[] waitHandles, int offset) {
            
            if (waitHandles.Length <= Limit) {
                // Shifts the slice-local index into the full array, so slice 2 returning 5 gives 5
                // + 128 = 133.
                return WaitHandle.WaitAny(waitHandles) + offset * Limit;
               
            } else {
                
                
                var resetEvents = new ManualResetEvent[(int)(System.Math.Ceiling((double)waitHandles.Length / Limit))];
                for (int j = 0; j < resetEvents.Length; j++) {
                    resetEvents[j] = new ManualResetEvent(false);
                }
                DataRecursion[] dataRecursions = new DataRecursion[resetEvents.Length];

                List<Thread> threads = new List<Thread>(resetEvents.Length);
                for (int i = 0; i < resetEvents.Length; i++) {
                    int localI = i;
                    Thread t = new Thread(() => {
                        try {
                            // Passing localI as the offset makes index point into the full
                            // waitHandles array.
                            int index = ThreadWaitHandler.waitAnyHandled(waitHandles.Skip(localI * Limit).Take(GetNumberOfTakenElements(localI, waitHandles)).ToArray(), localI);
                            // The result is stored before the event is set, so the waiting thread
                            // finds it already filled in.
                            dataRecursions[localI] = new DataRecursion(index, localI);                      
                            resetEvents[localI].Set();
                        } catch(ThreadInterruptedException) {
                            //Do not log.
                        } catch(ThreadAbortException) {
                            Misc.Intellispec.DebugOut.TraceLine("WaitAnyHandledThread (delegate) ABORTED!");
                        } catch(Exception ex) {
                            Misc.Intellispec.DebugOut.TraceLine("WaitAnyHandledThread (delegate) ERROR: " + ex.Message);                            
                            if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                                throw;
                            }
                        }
                    });
                    
                    t.Name = "WaitAnyHandledThread";
                    t.IsBackground = true;
                    threads.Add(t);
                    t.Start();
                }
                
                // The slice whose event fired first.
                var firedSlice = WaitHandle.WaitAny(resetEvents.Select(r => (WaitHandle)r).ToArray());
                foreach (Thread t in threads)
                {
                    // Slices that are still blocked get ThreadInterruptedException, which their
                    // catch ignores; joining makes sure no thread still writes dataRecursions
                    // while it is read below.
                    t.Interrupt();
                    t.Join();
                }
                for (int i = 0; i < resetEvents.Length; i++) {
                    resetEvents[i].Close();
                    // Another slice may have taken a signal too: an event's signal is given back
                    // so that the next wait sees it.
                    if (i != firedSlice && dataRecursions[i] != null && waitHandles[dataRecursions[i].Originalindex] is EventWaitHandle)
                        ((EventWaitHandle)waitHandles[dataRecursions[i].Originalindex]).Set();
                }
                
                return GetWaitAnyResultByIndex(firedSlice, dataRecursions);
                
            }  
        }


        /// <summary>
        /// Returns the full-array index that the fired slice recorded, or -1 when index lies
        /// outside the array.
        /// </summary>
        private static int GetWaitAnyResultByIndex(int index, DataRecursion[] dataRecursions) {
            for (int i = 0; i < dataRecursions.Length; i++) {
                if (i == index) {
                    return dataRecursions[i].Originalindex;
                }
            }
            return -1;
        }
        /// <summary>
        /// The last slice takes the remainder and the others take 64: with 150 handles, slices 0
        /// and 1 take 64 and slice 2 takes 150 - 128 = 22.
        /// </summary>
        private static int GetNumberOfTakenElements(int skip, WaitHandle[] waitHandles) {
            return (((int)System.Math.Ceiling((double)waitHandles.Length / Limit)) - skip == 1) ? waitHandles.Length - (skip * Limit) : Limit;   
        }
	}

    /// <summary>
    /// Pairs the full-array index that a slice's wait returned with that slice's number.
    /// </summary>
    public class DataRecursion
    {
        public int Originalindex { get; set; }
        public int EventIndex { get; set; }
        public DataRecursion(int orginalIndex, int eventIndex) {
            this.Originalindex = orginalIndex;
            this.EventIndex = eventIndex;
        }

    }
}
