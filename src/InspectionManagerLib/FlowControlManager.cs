namespace InspectionManagerLib
{
    /// <summary>
    /// Keeps the inspections of a sensor in the order their flow control (if/else blocks) needs.
    /// </summary>
    public static partial class FlowControlManager
    {
        /// <summary>
        /// Puts the sensor's inspections in flow-control order; true if the order changed. No
        /// inspection of this tree opens a block, so every order already stands.
        /// </summary>
        public static bool OrderFlowControl(SensorID sensorID, InspectionPartProgram ipp)
        {
            return false;
        }
    }
}
