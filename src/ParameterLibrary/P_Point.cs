using PSerialization.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// A polygon point in pixels, saved with the part program.
    /// </summary>
    public class P_Point
    {
        [PSerializable]
        [PSerializedAs("X")]
        public int X { get; set; }

        [PSerializable]
        [PSerializedAs("Y")]
        public int Y { get; set; }

        public P_Point()
        {
        }

        public P_Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
