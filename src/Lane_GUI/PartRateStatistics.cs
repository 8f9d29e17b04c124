namespace Lane_GUI
{
   public class PartRateStatistics
   {
      public int PartCount;
      public int TimeInterval_ms;
      public double BurstRate_perSecond;   // the single short repeated burst of time where PartCount/TimeInterval_ms is the highest.  If this time was infinitesimal and PartCount=2 then it means that there were two parts that arrived at the same instant.
      public int BurstRateInterval_seconds;   // the largeish burst that has the fastest rate

      #region Calculated Properties
      public double PartRate_perSecond { get {
         // A zero or negative interval reports 0 rather than dividing by zero.
         if (TimeInterval_ms <= 0) return 0;
         // Milliseconds are turned into seconds, so 30 parts over 15000 ms gives 2.0 parts per
         // second.
         return PartCount / (TimeInterval_ms/1000.0);
      } }
      #endregion Calculated Properties

      public PartRateStatistics()
      {
         Clear();
      }

      public void Clear()
      {
         PartCount = 0;
         TimeInterval_ms = 0;
         BurstRate_perSecond = 0;
         BurstRateInterval_seconds = 0;
      }

      public override string ToString()
      {
         // Fields are joined with ';' in declaration order; anything that parses this text depends
         // on that order.
         return PartCount + ";" + TimeInterval_ms + ";" + BurstRate_perSecond + ";" + BurstRateInterval_seconds;
      }
   }
}
