namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// A servo of the lane, reached through the lane's gateway. Here only the kinds a lane's servo
    /// configuration names (stored by name): its drive, control mode, gateway and circuit.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class ServoDevice
    {
        public enum DriverType { undefined_, DeziController, SceMcc, ABS_Motor, ChromaLABS_V_200 };
        public enum ControlModeType { undefined_, Position };
        public enum CommGatewayType { undefined_, Serial };
        public enum CommCircuitType { undefined_, USB };
    }
}
