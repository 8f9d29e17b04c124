/*
 * Pushes the lane's aggregate correlation settings to the part tracker through one shared, lazily
 * created instance. SetupRT reads the lane configuration and hands it to SendToRT, which builds an
 * asynchronous correlation command in Aggregate mode and sends it through PartTrackerCommands.
 */
namespace Lane_GUI
{
    using LaneConfigurationLib;
    using RemoteClassLib;

    internal class Lane_GUI_AggregateCorrelation
    {
        private static Lane_GUI_AggregateCorrelation s_instance;
        private Lane_GUI_AggregateCorrelation()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on later calls.
        /// </summary>
        public static Lane_GUI_AggregateCorrelation Instance()
        {
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_AggregateCorrelation();
            }

            return s_instance;
        }

        public bool UsingAggregateCorrelation
        {
            get
            {
                return LaneConfigurationLib.AggregateCorrelationConfiguration.IsLaneUsingAggregateCorrelation(LaneConfigurationLib.LaneConfiguration.Instance());
            }
        }

        /// <summary>
        /// Returns true whenever the feature is available, even if the configuration is disabled
        /// and SendToRT therefore sends nothing.
        /// </summary>
        public bool SetupRT()
        {
            bool initialized = false;
            if (LaneConfigurationLib.AggregateCorrelationConfiguration.IsThisFeatureAvailable)
            {
                this.SendToRT(LaneConfigurationLib.LaneConfiguration.Instance().AggregateCorrelationConfiguration);
                initialized = true;
            }
            return initialized;
        }

        public void SendToRT(AggregateCorrelationConfiguration config)
        {
            // A disabled configuration sends no command at all.
            if (config.Enabled)
            {
                PartTrackerCommands.AsyncCorrelationParameters p;
                p.Mode = LaneConfiguration.Instance().GetAsyncCorrelationModeBits(LaneConfigurationLib.LaneConfiguration.AsyncCorrelationMode_t.Aggregate);
                // Only the mode carries aggregate information; the auto reset count and PDE1 delay
                // are sent as zero.
                p.calibratedAutoResetCount = 0;
                p.PDE1Delay_pockets = 0;
                PartTrackerCommands.Instance().AsyncCorrelationSetup(p);
            }
        }
    }
}
