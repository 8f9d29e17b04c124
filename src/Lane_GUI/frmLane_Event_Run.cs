// Added: while the lane is online its display timer shows each sensor's heartbeat image in the sensor
// button's thumbnail (Lane_GUI_HeartbeatImages.ShowLaneThumbnail: under Mono the real-time process can't
// draw into the thumbnail's window).
using System.Windows.Forms;

namespace Lane_GUI
{
    public partial class frmLane
    {
        private void ShowLaneThumbnails()
        {
            for (int n = 0; m_SensorButton != null && n < m_SensorButton.Length && n < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; n++)
            {
                if (m_SensorButton[n] != null && m_SensorButton[n].Enabled)
                    Lane_GUI_HeartbeatImages.Instance().ShowLaneThumbnail(n, Control.FromHandle(m_SensorButton[n].GetImageHandle()));
            }
        }
    }
}
