namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// A servo of the lane, reached through the lane's gateway. Here only the kinds a lane's servo
    /// configuration names (stored by name): its drive, control mode, gateway and circuit.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class ServoDevice : System.IDisposable
    {
        public enum DriverType { undefined_, DeziController, SceMcc, ABS_Motor, ChromaLABS_V_200 };
        public enum ControlModeType { undefined_, Position };
        public enum CommGatewayType { undefined_, Serial };
        public enum CommCircuitType { undefined_, USB };

        // A plain stand-in for the servo controller behind the lane's gateway, which these machines lack:
        // it holds the position it was driven to, and reports no fault.
        public DriverType Driver; public CommGatewayType CommGateway; public CommCircuitType CommCircuit;
        public string CommSettings, Address1, Address2, Custom1, Custom2, SetpointTolerance;
        public int SendTimeout;
        public string CurrentSetpoint = "0";
        public bool IsConnected, IsDriving, IsCommFailure, IsEmergencyStop, IsForwardLimit, IsReverseLimit,
                    IsOverload, IsAlarm, IsTimeout, IsToleranceExceeded;
        public bool Connect(uint ipAddress) { return IsConnected = true; }
        public bool Initialize() { return IsConnected; }
        public bool UpdateStatus() { return IsConnected; }
        public bool FindRange(ref string forwardSetpoint, ref string reverseSetpoint) { forwardSetpoint = reverseSetpoint = CurrentSetpoint; return IsConnected; }
        public bool PrepareToDrive() { return IsConnected; }
        public bool FindHome(bool wait = true) { CurrentSetpoint = "0"; return IsConnected; }
        public bool DriveToSetpoint(string setpoint, bool wait = true) { CurrentSetpoint = setpoint; return IsConnected; }
        public bool StartDriving(string direction) { return IsDriving = IsConnected; }
        public bool StopDriving(bool wait = false) { IsDriving = false; return IsConnected; }
        public void Dispose() { IsConnected = false; }
    }
}
