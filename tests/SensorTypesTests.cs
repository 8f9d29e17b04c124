using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // The sensor kinds by their attributes, as Image Display Configuration finds a lane's cameras: a
    // value with several names (GrayscaleCamera, AREA_CAMERA, GreyScaleCamera) prints as any of them
    // under Mono, and only one of the names carries the attributes.
    public class SensorTypesTests
    {
        [Fact]
        public void AKindIsClassifiedWhicheverNameItPrintsAs()
        {
            Assert.True(SensorTypeUtils.IsCamera(SensorTypes.GrayscaleCamera));
            Assert.True(SensorTypeUtils.IsCamera(SensorTypes.SIM));
            Assert.True(SensorTypeUtils.IsCamera(SensorTypes.NSI_Laser));
            Assert.True(SensorTypeUtils.IsCamera(SensorTypes.NSI_Contrast));
            Assert.True(SensorTypeUtils.IsScalar(SensorTypes.FHCPHF));
            Assert.False(SensorTypeUtils.IsCamera(SensorTypes.kMass));
            Assert.Contains(SensorTypes.GrayscaleCamera, SensorTypeUtils.ToList(true));
            Assert.DoesNotContain(SensorTypes.Unspecified, SensorTypeUtils.ToList(true));
        }
    }
}
