/*
 * Pairs a failed sensor reading with the part ID it belongs to.
 */
namespace Lane_GUI
{
    public class MassDataWithPartID
    {
        public double massDataValue;
        public int partID;
    }
}
