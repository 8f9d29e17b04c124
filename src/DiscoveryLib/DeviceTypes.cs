namespace DiscoveryLib
{
    #region Definitions

    #region Enumerations
    // every device has its own type. for example slow line camera type, fast line camera type,
    // downhole conveyor part tracker device type, uphole conveyor part tracker device type,
    // full (all axis) stepper device type, only homming stepper device type, and so on
    public enum DeviceTypes
    {
        NoDevice = 0,
        PartTracker = 1,
        /// <summary>
        /// Implicit codes follow, so LightingController is 2 and BrinoRelController to SIM are 5 to 8.
        /// Inserting a member shifts every later code.
        /// </summary>
        LightingController,
        StepperController = 4,
        BrinoRelController,
        RabbitIO,
        DTLC,
        SIM,

        DSC = 120,
        Force = 121,
        XRay = 122,
        HighFrequency = 123,
        Proximity = 124,
        Accoustic = 125,
        CockedCrown = 126,
        T4000 = 130,
        GateLeakDetector = 135,

        // The Tallelix devices report these codes (DeviceTypesT); the overview shows each under the
        // node of its generic type (DSC, Force, XRay …). TapSim simulates them. The module wizard
        // names the same eight codes after the force and deflection heads.
        Tallelix_II = DeviceTypesT.DSC,
        Tallelix_Inspector = DeviceTypesT.Force,
        Tallelix_III = DeviceTypesT.XRay,
        Tallelix_v600 = DeviceTypesT.HighFrequency,
        Tallelix_Gateway = DeviceTypesT.Proximity,
        Tallelix_Analyzer = DeviceTypesT.Accoustic,
        Tallelix_Plus = DeviceTypesT.CockedCrown,
        TapSim = DeviceTypesT.CockedCrown + 1,
        Force_0500_va = Tallelix_II,
        Force_1000_va = Tallelix_Inspector,
        Force_2000_va = Tallelix_III,
        Force_3000_va = Tallelix_v600,
        Force_4000_va = Tallelix_Gateway,
        Force_6000_va = Tallelix_Analyzer,
        Force_8000_va = Tallelix_Plus,
        Deflection_7xx = TapSim,

        // NSI Devices
        NSI_Laser = 99,
        NSI_Contrast = 100,

        // Cameras
        MonochromeCamera = 200,
        /// <summary>
        /// ColorCamera is 201. The muxed types below take 202 to 205 by position.
        /// </summary>
        ColorCamera,

        // Multiplexed Inchworm mode (Alt samples)
        MuxedColorCameras, // 202
        MuxedMonoCameras,

        // Multiplexed SBS mode
        MuxedColorCamerasSBS,
        MuxedMonoCamerasSBS,

        // Multi-camera mode
        MultiCameraMaster=210,
        MultiCameraSlave = 220,
    };
    #endregion Enumerations
    #endregion Definitions
}
