namespace Lane_GUI
{
   /// <summary>
   /// Rolling history of the last 300 figures. Once full, each new push overwrites the oldest.
   /// </summary>
   class RecentPartRateStatistics
   {
      #region Private Fields
      private int m_nItemsInQueue;
      private readonly PartRateStatistics[] m_items = new PartRateStatistics[300];   // Holds the statistics from the most recent parts
      private int m_ndxLastAdded = -1;   // used for circular indexing   // -1 indicates an invalid index
      #endregion Private Fields

      public RecentPartRateStatistics()
      {
         // Every slot is filled up front so Reset and DumpState never meet a null slot.
         for(int i = 0; i < m_items.Length; i++)
            m_items[i] = new PartRateStatistics();
      }   

      public void Reset()
      {
         m_ndxLastAdded = -1;
         for(int i = 0; i < m_items.Length; i++)
            m_items[i].Clear();
      }

      public void DumpState(Misc.Text.Indent indent, System.IO.TextWriter wr)
      {
        wr.WriteLine(indent + "m_ndxLastAdded="+m_ndxLastAdded);
        for(int i = 0; i < m_items.Length; i++)
          wr.WriteLine(indent+"m_items["+i+"]= "+m_items[i]);
      }

      public void Push( PartRateStatistics item )
      {
         // Add the newly arrived item at the next location in the queue
         m_ndxLastAdded++;

         // Wraps to slot 0 after slot 299.
         if( m_ndxLastAdded >= m_items.Length )
            m_ndxLastAdded = 0; // Wrap around at the end of the queue

         // Store the item in the queue element
         m_items[m_ndxLastAdded] = item;

         // The count stops at the capacity, so it never exceeds 300.
         if( m_nItemsInQueue < m_items.Length )
            m_nItemsInQueue++;
      }   

      public double GetMaxBurstRate_perSecond()
      {
         double result = 0;
         // Slots fill from index 0 upward, so the first m_nItemsInQueue slots are exactly the
         // filled ones. An empty history gives 0.
         for(int ndx = 0; ndx < m_nItemsInQueue; ndx++)
         {
            PartRateStatistics item = m_items[ndx];
            if(item.BurstRate_perSecond > result)
               result = item.BurstRate_perSecond;
         }
         return result;
      }
   }
}
