/*
 * Holds an edge as two byte vertex IDs, each limited to 0–255.
 */
using System.Drawing.Design;

namespace SolvoTro.GSNet.Engine3D
{
	public struct EdgeInfo
	{
		internal byte VertexID1;
		internal byte VertexID2;
		public EdgeInfo(byte vertexID1, byte vertexID2)
		{
			VertexID1 = vertexID1;
			VertexID2 = vertexID2;
		}
	}
}
