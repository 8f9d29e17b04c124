/*
 * Extension that converts an InspectionID array to an int array, element by element, through the
 * explicit int conversion.
 */
namespace InspectionManagerLib
{
    public static class IDsToIntConversions
    {
        public static int[] ToInt(this InspectionID[] ids)
        {
            int[] intArray = new int[ids.Length];
            for (int n = 0; n < intArray.Length; ++n)
                intArray[n] = (int) ids[n];
            return intArray;
        }
    }
}
