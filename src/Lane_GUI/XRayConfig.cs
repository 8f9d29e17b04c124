// Added: the advanced X-ray setup window that frmXRayCalibration's Advanced button opens, which no file of the
// first commit declares: it keeps the sensor, the lock shared with the calibration and the T4000 link it is handed.
using System.Windows.Forms;

namespace Lane_GUI
{
    public class XRayConfig : Form
    {
        public T4K.TalleLixT4Kcomm T4Kcomm_;
        private readonly int m_sensorIndex;
        private readonly object m_lockT4K;

        public XRayConfig(int sensorIndex, object lockT4K)
        {
            m_sensorIndex = sensorIndex;
            m_lockT4K = lockT4K;
            Text = "X-Ray";
        }
    }
}
