/*
 * Holds two integer indices, each -1 until set, plus a point; the constructor sets all three.
 */
namespace RegionOfInterestLib
{
	class NodePoint
	{
		public int _Node1 = -1;
		public int _Node2 = -1;
		public System.Drawing.Point pnt = new System.Drawing.Point();

		public NodePoint(int iFirst, int iSecond, System.Drawing.Point pntt)
		{
			_Node1 = iFirst;
			_Node2 = iSecond;
			pnt = pntt;
		}
	}
}
