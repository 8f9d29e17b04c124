using System;

namespace LogReading
{
    /// <summary>
    /// How much of a log the reader reads. One instance is in force (Instance()); FormConfiguration
    /// edits a copy and tells the differences.
    /// </summary>
    public class ReaderConfiguration
    {
        [Flags]
        public enum Items
        {
            None = 0,
            ReadAmount = 1,
            MaxTimeBeforeLatestEntry = 2,
        }

        static ReaderConfiguration s_instance = new ReaderConfiguration();

        public static ReaderConfiguration Instance()
        {
            return s_instance;
        }

        public ReadAmount _ReadAmount;
        public TimeSpan _MaxTimeBeforeLatestEntry;

        /// <summary>
        /// The time of the earliest entry read (DateTime.MinValue when all are read); set by the
        /// reading.
        /// </summary>
        public DateTime _EarliestTimeDisplayed = DateTime.MinValue;

        public ReaderConfiguration()
        {
            RestoreDefaults();
        }

        public void RestoreDefaults()
        {
            _ReadAmount = ReadAmount.Default;
            _MaxTimeBeforeLatestEntry = TimeSpan.FromDays(7);
        }

        public ReaderConfiguration GetCopy()
        {
            return (ReaderConfiguration)MemberwiseClone();
        }

        public Items FindDifferences(ReaderConfiguration other)
        {
            Items items = Items.None;
            if (_ReadAmount != other._ReadAmount)
                items |= Items.ReadAmount;
            if (_MaxTimeBeforeLatestEntry != other._MaxTimeBeforeLatestEntry)
                items |= Items.MaxTimeBeforeLatestEntry;
            return items;
        }
    }
}
