/*
 * Runs a callback at most once per period, only when polled. The caller calls notifyPeriodically
 * repeatedly, and whenever at least period_ms has passed since the last recorded period end, it
 * invokes the delegate with the elapsed time and the given arguments. It then records the current
 * time. No timer is involved, so nothing fires unless notifyPeriodically is called.
 */
using System;


namespace WelsaRia
{
    //==========================================================================
    public class PeriodicWaitCallback
    {
        public delegate void EventDelegate(TimeSpan elapsed, params object[] args);

        //----------------------------------------------------------------------
        readonly int period_ms;
        EventDelegate notify;

        DateTime dtStart;
        DateTime dtEndPeriod;

        //----------------------------------------------------------------------
        public PeriodicWaitCallback(EventDelegate notify, int period_ms)
        {
            if (notify == null)
                throw new ArgumentNullException();

            this.period_ms = period_ms;
            this.notify = notify;
        }

        //----------------------------------------------------------------------
        public Int32 Period_ms { get { return period_ms; } }
        public EventDelegate Notify { get { return notify; } }

        //----------------------------------------------------------------------
        public void start()
        {
            this.dtStart = DateTime.Now;
        }

        //----------------------------------------------------------------------
        private void nextPeriod()
        {
            this.dtEndPeriod = DateTime.Now;
            this.dtEndPeriod.AddMilliseconds(this.period_ms);
        }

        //----------------------------------------------------------------------
        public void notifyPeriodically(params object[] args)
        {
            // dtEndPeriod starts as DateTime.MinValue, so the first call fires with a very large
            // elapsed value.
            TimeSpan ts = DateTime.Now - dtEndPeriod;
            if (ts.TotalMilliseconds >= this.period_ms)
            {
                this.Notify(ts, args);
                nextPeriod();
            }
        }
    }
}
