/*
 * Carries the sensor ID that an inspection edit applies to. The ID is fixed at construction and
 * cannot be reassigned from outside.
 */
using InspectionManagerLib;
using Misc.Editing;

namespace ParameterLibrary
{
    public class InspectionEditContext : IEditContext
    {
        public SensorID _SensorID { get; private set; }

        public InspectionEditContext(SensorID sensorID)
        {
            _SensorID = sensorID;
        }

        public void refreshAnyHasChanged()
        {
            
        }
    }
}
