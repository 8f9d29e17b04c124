/*
 * Runs the lane GUI's heartbeat-image handling. One lazily created instance sends asynchronous
 * redraw commands for the system and lane thumbnails to the remote image commands, and shows
 * shared-memory heartbeat images in WinForms controls. EnsureInitialized pushes the current
 * warnings option to the image commands and subscribes to its change event; Cleanup unsubscribes,
 * and each of the two runs at most once. Every redraw command carries an EraseInfo built from the
 * configured default erase color, and the system-thumbnail commands return early in lane-only
 * mode. ShowSharedImage opens each named read-only block on first use, caches it by name and
 * copies its 24-bit pixels into a scaled background image.
 */
using System;
using System.Drawing;

namespace Lane_GUI
{
    class Lane_GUI_HeartbeatImages
    {
        /// <summary>
        /// Display info of the sensor last sent to the system thumbnail;
        /// ChangeSystemThumbnailSensor compares it with the new sensor's info to decide whether the
        /// background must be redrawn, and it holds its default value until the first change.
        /// </summary>
        OverviewControlsLib.SensorImageDisplayInfo m_systemThumbnailDisplay;

        /// <summary>
        /// Filled by the first Instance() call and never reset here, so every caller shares the
        /// same flags, cache and thumbnail state.
        /// </summary>
        static Lane_GUI_HeartbeatImages s_instance;
        /// <summary>
        /// Cleanup never clears this flag, so calling EnsureInitialized after Cleanup does nothing
        /// and the event stays unsubscribed.
        /// </summary>
        bool m_initialized = false;
        bool m_cleanupCalled = false;

        Lane_GUI_HeartbeatImages()
        {
        }

        public static Lane_GUI_HeartbeatImages Instance()
        {
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_HeartbeatImages();
            }
            return s_instance;
        }

        public void EnsureInitialized()
        {
            if (m_initialized)
                return;

            // The flag is set before the calls, so if SetEnableWarnings throws, a later
            // EnsureInitialized will not retry.
            m_initialized = true;

            RemoteClassLib.ImageCommands.Instance().SetEnableWarnings(Misc.Intellispec.WarningsOption._Enabled);
            Misc.Intellispec.WarningsOption.EnabledChanged += new Action(Event_WarningsOption_EnabledChanged);
        }

        void Event_WarningsOption_EnabledChanged()
        {
            try
            {
                RemoteClassLib.ImageCommands.Instance().SetEnableWarnings(Misc.Intellispec.WarningsOption._Enabled);
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it is
                // swallowed and the event raiser continues.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        public void Cleanup()
        {
            if (m_cleanupCalled)
                return;
            m_cleanupCalled = true;
            // Removing a freshly made delegate works because delegates for the same method and
            // target compare equal.
            Misc.Intellispec.WarningsOption.EnabledChanged -= new Action(Event_WarningsOption_EnabledChanged);
        }

        //*******************************************************************************************
        public static OverviewControlsLib.SensorImageDisplayInfo
            GetSensorImageDisplayInfo(
                int ndxSensor
            )
        {
            // The same index selects the configuration entry and becomes SensorIndex in the
            // result, so it must be valid for SensorConfiguration.
            LaneConfigurationLib.SensorConfiguration sensorConfig
                = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[ndxSensor];

            return
                new OverviewControlsLib.SensorImageDisplayInfo
                {
                    SensorType = sensorConfig.SensorType,
                    SensorImageSize_pix = sensorConfig.Dimensions_pix,
                    Transform = sensorConfig._DisplayImageTransform,
                    SensorIndex = ndxSensor
                };
        } // GetSensorImageDisplayInfo

        //*******************************************************************************************
        public void
            ChangeSystemThumbnailSensor(
                int newSensorIndex,
                Size thumbnailImageSize
            )
        {
            if (Misc.Intellispec.GlobalSettings.IsLaneOnly)
                return;

            OverviewControlsLib.SensorImageDisplayInfo currentSensorDisplayInfo
                = m_systemThumbnailDisplay;

            // The previous value was captured first so the background check below compares the old
            // sensor against the new one.
            m_systemThumbnailDisplay = GetSensorImageDisplayInfo(newSensorIndex);

            RemoteClassLib.ImageCommands.EraseInfo eraseInfo;
            eraseInfo.EraseColorARGB
                = LaneConfigurationLib.LaneConfiguration.Instance().SensorImageDefaultEraseColor.ToArgb();
            // Flags start empty and gain DrawBackground only when the helper reports that the old
            // and new display info differ enough at this thumbnail size.
            eraseInfo.EraseFlags = 0;

            if (OverviewControlsLib.SensorImageDisplayHelpers.NeedsToRedrawBackground(
                    currentSensorDisplayInfo,
                    m_systemThumbnailDisplay,
                    thumbnailImageSize))
            {
                eraseInfo.EraseFlags |= (int)RemoteClassLib.ImageCommands.EraseInfo.Flag.DrawBackground;
            }

            RemoteClassLib.ImageCommands.Instance().ChangeSystemThumbnailSensorAsync(
                newSensorIndex,
                eraseInfo);
        }

        //*******************************************************************************************
        public void
            RefreshSystemThumbnail(
                int sensorIndex
            )
        {
            if (Misc.Intellispec.GlobalSettings.IsLaneOnly)
                return;

            RemoteClassLib.ImageCommands.EraseInfo eraseInfo;
            eraseInfo.EraseColorARGB
                = LaneConfigurationLib.LaneConfiguration.Instance().SensorImageDefaultEraseColor.ToArgb();
            // Unlike a sensor change, a refresh always asks for the background to be redrawn.
            eraseInfo.EraseFlags
                = (int)RemoteClassLib.ImageCommands.EraseInfo.Flag.DrawBackground;

            RemoteClassLib.ImageCommands.Instance().RefreshSystemThumbnailAsync(
                sensorIndex,
                eraseInfo);
        }

        //*******************************************************************************************
        public void
            RefreshLaneThumbnail(
                int sensorIndex
            )
        {
            // There is no IsLaneOnly check here, unlike the two system-thumbnail methods.
            RemoteClassLib.ImageCommands.EraseInfo eraseInfo;
            eraseInfo.EraseColorARGB
                = LaneConfigurationLib.LaneConfiguration.Instance().SensorImageDefaultEraseColor.ToArgb();
            eraseInfo.EraseFlags
                = (int)RemoteClassLib.ImageCommands.EraseInfo.Flag.DrawBackground;

            RemoteClassLib.ImageCommands.Instance().RefreshLaneThumbnailAsync(
                sensorIndex,
                eraseInfo);
        }

        // Under Mono the real-time process can't draw into this process's windows: it shares each sensor's
        // last heartbeat image in the block "Heartbeat Image <lane>.<sensor>" (037's ImageObject), and the
        // sensor's lane thumbnail shows it; System_Overview's image of the lane laneID too.
        readonly System.Collections.Generic.Dictionary<string, Misc.MemorySharing.ImageObject> m_laneThumbnailImages
            = new System.Collections.Generic.Dictionary<string, Misc.MemorySharing.ImageObject>();

        public void
            ShowLaneThumbnail(
                int sensorIndex,
                System.Windows.Forms.Control thumbnail,
                int laneID = 0
            )
        {
            // A laneID of zero or below falls back to the global lane; for example laneID 3 with
            // sensorIndex 1 gives "Heartbeat Image 3.1".
            ShowSharedImage("Heartbeat Image " + (laneID > 0 ? laneID : Misc.Intellispec.GlobalSettings.LaneID) + "." + sensorIndex, thumbnail);
        }

        /// <summary>The picture of the shared block name (made here the first time) in the control, as the lane thumbnails show theirs; the offline images too.</summary>
        public unsafe void ShowSharedImage(string name, System.Windows.Forms.Control thumbnail)
        {
            Misc.MemorySharing.ImageObject block;
            if (!m_laneThumbnailImages.TryGetValue(name, out block))
            {
                // Each name is opened once as a read-only block of 1 << 22 = 4,194,304 bytes and
                // then reused from the dictionary on later calls.
                block = new Misc.MemorySharing.ImageObject(name,
                    1 << 22, Misc.MemorySharing.AccessMode.Read, Misc.MemorySharing.CreationFlags.None);
                block.init(block.Name, false);
                m_laneThumbnailImages[name] = block;
            }
            // The buffer is read again on every call, so each call shows the block's current
            // image.
            Misc.Imaging.ImageBuffer image = block.refMap_rd().GetImageBuffer();
            // Only valid 24-bit images are drawn, and only into a control with a positive size; in
            // every other case the control's background is left unchanged.
            if (!image.IsValid() || image.Info.BitsPerPixel != 24 || thumbnail.Width <= 0 || thumbnail.Height <= 0)
                return;
            using (Bitmap shared = new Bitmap(image.Info.Width_pixels, image.Info.Height_pixels, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                System.Drawing.Imaging.BitmapData bits = shared.LockBits(new Rectangle(Point.Empty, shared.Size),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, shared.PixelFormat);
                // Rows are copied one at a time because the source scan-line length and the
                // bitmap's Stride may include different padding; for a width of 640, each row
                // copies 1,920 bytes.
                for (int y = 0; y < shared.Height; y++)
                    Buffer.MemoryCopy((byte*)image.ImageData + y * image.Info.GetBytesPerScanLine(), (byte*)bits.Scan0 + y * bits.Stride,
                        bits.Stride, 3 * shared.Width);
                shared.UnlockBits(bits);
                Image old = thumbnail.BackgroundImage;
                // The scaled copy is a separate bitmap, so it stays valid after the using block
                // disposes the full-size one.
                thumbnail.BackgroundImage = new Bitmap(shared, thumbnail.Size);
                // The old image is disposed only after it has been replaced, so the control never
                // holds a disposed image.
                if (old != null)
                    old.Dispose();
            }
        }

        //*******************************************************************************************
        public void
            RestartLaneThumbnails()
        {
            RemoteClassLib.ImageCommands.EraseInfoSensorSet eraseInfoSensorSet;
            eraseInfoSensorSet = new RemoteClassLib.ImageCommands.EraseInfoSensorSet();

            RemoteClassLib.ImageCommands.EraseInfo eraseInfo;
            eraseInfo.EraseColorARGB
                = LaneConfigurationLib.LaneConfiguration.Instance().SensorImageDefaultEraseColor.ToArgb();
            eraseInfo.EraseFlags
                = (int)RemoteClassLib.ImageCommands.EraseInfo.Flag.DrawBackground;

            int NumberOfSensors
                = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;

            // Every configured sensor gets the same erase color with DrawBackground set; with zero
            // sensors, an empty set is still sent.
            for (int ndxSensor = 0; ndxSensor < NumberOfSensors; ndxSensor++)
            {
                eraseInfoSensorSet.Set(ndxSensor, eraseInfo);
            }

            RemoteClassLib.ImageCommands.Instance().RestartLaneThumbnailsAsync(
                    eraseInfoSensorSet
                );
        } // RestartLaneThumbnails
    } // class Lane_GUI_HeartbeatImages
} // namespace Lane_GUI
