namespace OverviewControlsLib {
    /// <summary>
    /// Position of a defect in the lane's reject image buffer, as SensorThumbnailDisplay hands it
    /// out (SelectedDefectBufferIndex); written the way ThumbnailIndex is.
    /// </summary>
    public struct DefectBufferIndex
    {
        public readonly int Index;
        private DefectBufferIndex(int index)
        {
            Index = index;
        }

        public static implicit operator int(DefectBufferIndex index)
        {
            return index.Index;
        }

        public static explicit operator DefectBufferIndex(int index)
        {
            return new DefectBufferIndex(index);
        }
    }
}
