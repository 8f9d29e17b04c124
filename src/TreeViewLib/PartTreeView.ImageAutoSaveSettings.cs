namespace TreeViewLib
{
    public partial class PartTreeView
    {
        /// <summary>An inspection's request to auto-save images of its sensor, handed to the lane's image auto-save form.</summary>
        public class ImageAutoSaveSettings
        {
            public int SensorID;
            public bool OnlineImages;
            public string DefaultPath;
            public int Quantity;
            public string DefaultRootName;
            public bool CenterImages;
        }
    }
}
