using System.IO;
using GUIElementsLib;
using LaneConfigurationLib;

namespace Lane_GUI
{
	/// <summary>
	/// Where each mass sensor's scaling coefficients are kept: one ini file a sensor and part,
	/// "(part)MassScaling_N.ini" in the lane's configuration folder.
	/// </summary>
	public class MassScalingPersistence
	{
		/// <summary>The last part program's name, with the characters a file name can't hold made '_'.</summary>
		public string GetSafePartfileName()
		{
			string name = Path.GetFileNameWithoutExtension(LaneConfiguration.Instance().LastPartProgram ?? string.Empty);
			foreach (char c in Path.GetInvalidFileNameChars())
				name = name.Replace(c, '_');
			return name;
		}

		public string buildScalingFilespec(int sensorIndex)
		{
			return Path.Combine(ProjectFileLocations.BuildConfigurationPath(),
				"(" + GetSafePartfileName() + ")" + string.Format("MassScaling_{0}.ini", sensorIndex));
		}

		/// <summary>Each sensor reads its coefficients from its file (unscaled where it has none).</summary>
		public void readScalingCoefficients()
		{
			LaneConfiguration lc = LaneConfiguration.Instance();
			for (int i = 0; i < lc.NumberOfSensors; i++)
			{
				MassSensorScaling scaling = lc.SensorConfiguration[i].massSensorScaling;
				scaling.MassSensorCalibration();
				scaling._scaledSet = true;
				scaling.massSensorIsScaled(buildScalingFilespec(i));
			}
		}
	}
}
