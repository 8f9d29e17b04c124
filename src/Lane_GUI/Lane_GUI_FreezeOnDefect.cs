using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Intellispec;
using Misc.Intellispec.ColorSchemes;
using Misc.Exceptions;
using Misc.Imaging.ImageFormatConverters;

using Environment;
using LaneConfigurationLib;
using RemoteClassLib;
using Selmerix.Localization;
using PopupDialogLib;
using IntellispecResources;
using IntellispecResources.Themes;

namespace Lane_GUI
{
    /// <summary>
    /// Freeze on defect related lane gui functions.
    /// </summary>
    internal class Lane_GUI_FreezeOnDefect : IDisposable
    {
        /// <summary>
        /// Construct with reference to main lane GUI form.
        /// </summary>
        /// <param name="outer">The main lane GUI form.</param>
        public Lane_GUI_FreezeOnDefect(frmLane outer)
        {
            m_outer = outer;
        } // Lane_GUI_FreezeOnDefect()

        /// <summary>
        /// Action FOD code based upon images windows being relocated.
        /// </summary>
        public void ImageWindowsRelocated()
        {
            ImageCommands.FreezeOnDefectSetup freezeOnDefectSetup;
            // Settings are read from the lane's form so the image server can adjust
            // freeze-on-defect display for the new window places.
            m_outer.FOD_GetFreezeOnDefectSettings(out freezeOnDefectSetup, frmLane.FODFrom.FODF_Lane);
            ImageCommands.Instance().FreezeOnDefect_ImageWindowsRelocated(freezeOnDefectSetup);
        } // ImageWindowsRelocated

        /// <summary>
        /// Get the settings to use to clear FOD overlay for a given sensor.
        /// </summary>
        /// <param name="ndxSensor">Sensor index.</param>
        /// <returns>Settings.</returns>
        public ImageCommands.EraseInfo GetEraseInfoForSensor(int ndxSensor)
        {
            ImageCommands.EraseInfo info;
            info.EraseColorARGB = LaneConfiguration.Instance().SensorImageDefaultEraseColor.ToArgb();
            // The erase flag value is passed through unchanged to the image server. Every sensor
            // gets the same erase color, whatever its index.
            info.EraseFlags = 1;
            return info;
        } // GetEraseInfoForSensor()

        /// <summary>
        /// Returns settings to clear FOD overlay for all sensors.
        /// </summary>
        /// <returns>Settings.</returns>
        public ImageCommands.EraseInfoSensorSet GetEraseInfos()
        {
            ImageCommands.EraseInfoSensorSet infos = new ImageCommands.EraseInfoSensorSet();
            int nSensors = LaneConfiguration.Instance().NumberOfSensors;
            for (int ndxSensor = 0; ndxSensor < nSensors; ndxSensor++)
            {
                // One entry per configured sensor index, from 0 to NumberOfSensors - 1.
                infos.Set(ndxSensor, GetEraseInfoForSensor(ndxSensor));
            }
            return infos;
        } // GetEraseInfos()

        /// <summary>
        /// Called when warnings enabled changes.
        /// </summary>
        public void WarningEnabledChanged()
        {
            // The background icons depend on whether warnings are enabled, so they are reloaded
            // when that setting changes.
            SetNonCameraSensorBackgroundImages();
        } // WarningEnabledChanged()

        /// <summary>
        /// Sets the non camera sensor background images in image server.
        /// </summary>
        public void SetNonCameraSensorBackgroundImages()
        {
            int nSensors = LaneConfiguration.Instance().NumberOfSensors;
            LaneConfiguration lcf = LaneConfiguration.Instance();
            for (int ndxSensor = 0; ndxSensor < nSensors; ndxSensor++)
            {
                SensorConfiguration sensorCfg = lcf.SensorConfiguration[ndxSensor];
                // Camera sensors keep their live images. Only non-camera sensors get static
                // background icons.
                if (false == SensorTypeUtils.IsCamera(sensorCfg.SensorType))
                {
                    if (true == SensorTypeUtils.IsScalar(sensorCfg.SensorType))
                    {
                        SetNonCameraSensorBackgroundImages_Scalar(ndxSensor);
                    }
                    else
                    { // We don't know how to handle this type of non-camera sensor
                        // Unknown non-camera types fall back to the scalar icons.
                        SetNonCameraSensorBackgroundImages(ndxSensor);
                    }
                }
            }
        } // SetNonCameraSensorBackgroundImages()

        /// <summary>
        /// Paint the push pin label.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="e">Argument that says what to paint.</param>
        public void PaintPushPinLabel(PTransLabelV2 label, PaintEventArgs e)
        {
            // The tinted bitmap is made once, on first paint, and cached until Dispose. Changing
            // the theme later does not retint it.
            if (null == m_bmpPushPinLabel)
            { // First time we need a local copy of the icon, creat it
                Theme theme = ThemesManagerV2.Instance().SelectedTheme;
                ColorScheme cs = ThemesManagerV2.GetColorScheme(theme, default(ColorSchemeElement));
                // If the color scheme gives no fore color, black is used.
                Color cr = ControlColors.GetForeColor_(cs) ?? Color.Black;
                Bitmap bmp = (Bitmap)IconPool.GetImage(PoolIcon.TrainerCalendarTime);
                m_bmpPushPinLabel = bmp.MakeImageFromStencil(cr);
            }

            e.Graphics.DrawImage(
                m_bmpPushPinLabel,
                new Rectangle(Point.Empty, m_pushPinLabelSize));
        } // PaintPushPinLabel()

        /// <summary>
        /// Place the push pin label.
        /// </summary>
        /// <param name="fodLargeImageBorder">The border for the fod large image.</param>
        /// <param name="rectBoundsSensorName">Bounds of the sensor name.</param>
        /// <param name="lblPushPin">The label for the push pin.</param>
        public void PlacePushPinLabel(Control fodLargeImageBorder, Rectangle rectBoundsSensorName, PTransLabelV2 lblPushPin)
        {
            Size ptWant = m_pushPinLabelSize;
            // AutoSize is turned off first, or the label could resize itself away from the fixed
            // icon size.
            if (lblPushPin.AutoSize || lblPushPin.Size != ptWant)
            {
                lblPushPin.AutoSize = false;
                lblPushPin.Size = ptWant;
            }
            Point ptLoc = rectBoundsSensorName.Location;
            // The pin sits 10 pixels to the right of the sensor name, level with the name's top
            // edge.
            ptLoc.X = rectBoundsSensorName.Right + 10;
            lblPushPin.Bounds = new Rectangle(ptLoc, m_pushPinLabelSize);
        } // PlacePushPinLabel()

        /// <summary>
        /// Main GUI form.
        /// </summary>
        private frmLane m_outer;

        /// <summary>
        /// Local icon for the image size of the icon for a push pin for pushing FOD image to Defect Explorer.
        /// </summary>
        private Bitmap m_bmpPushPinLabel;

        /// <summary>
        /// Size of the push pin label.
        /// </summary>
        private Size m_pushPinLabelSize = new Size(16, 16);

        /// <summary>
        /// Sets the background images used in non-camera sensors.
        /// </summary>
        /// <param name="sensorIndex">Sensor index.</param>
        private void SetNonCameraSensorBackgroundImages(int sensorIndex)
        {
            SetNonCameraSensorBackgroundImages_Scalar(sensorIndex);
        } // SetNonCameraSensorBackgroundImages()

        /// <summary>
        /// Sets the background images used in scalar sensors.
        /// </summary>
        /// <param name="sensorIndex">Sensor index.</param>
        private void SetNonCameraSensorBackgroundImages_Scalar(int sensorIndex)
        {
            Bitmap bmpIdle;
            Bitmap bmpWarning;
            Bitmap bmpReject;
            if (WarningsOption._Enabled)
            {
                bmpIdle = (Bitmap)IconPool.GetImage(PoolIcon.TrainerScalarSensorIdleWithWarning);
                bmpWarning = (Bitmap)IconPool.GetImage(PoolIcon.TrainerScalarWarningStatusWithWarning);
                bmpReject = (Bitmap)IconPool.GetImage(PoolIcon.TrainerScalarRejectStatusWithWarning);
            }
            else
            { // We no longer use live given warning off mode
                bmpIdle = (Bitmap)IconPool.GetImage(PoolIcon.TrainerScalarSensorIdleNoAlarm);
                // With warnings off there is no warning image; null is passed for the warning
                // state.
                bmpWarning = null;
                bmpReject = (Bitmap)IconPool.GetImage(PoolIcon.TrainerScalarSensorRejectWarningNoAlarm);
            }
            ImageCommands.Instance().SetFODBackgroundImages(sensorIndex, bmpIdle, bmpWarning, bmpReject);
        } // SetNonCameraSensorBackgroundImages_Scalar()

        /// <summary>
        /// Perform application defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (null != m_bmpPushPinLabel)
            {
                // The cached bitmap is owned by this class, so it is disposed here and the field
                // is reset to null so it is not disposed twice.
                m_bmpPushPinLabel.Dispose();
            }
            m_bmpPushPinLabel = null;
        } // Dispose()

    } // Lane_GUI_FreezeOnDefect
} // Lane_GUI namespace
