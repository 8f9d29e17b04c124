/*
 * Holds static five-entry cycles of symbol shapes and symbol patterns. The Next methods return the
 * entry after a given index and go back to the first entry once they pass the end.
 */
namespace SolvoTro.IxsaVex.Charting
{
	public class DefaultSymbols
	{

		public static int ShapeCount;
		public static int PatternCount;

		public static SymbolShape[] Shapes;

		public static SymbolPattern[] Patterns;


		static DefaultSymbols()
		{

			ShapeCount   = 5;
			PatternCount = 5;

			// instantiate the shape and pattern arrays
			Shapes    = new SymbolShape[ShapeCount];
			Patterns  = new SymbolPattern[PatternCount];

			Shapes[0]   = SymbolShape.Square;
			Shapes[1]   = SymbolShape.Circle;
			Shapes[2]   = SymbolShape.Triangle;
			Shapes[3]   = SymbolShape.Diamond;
			Shapes[4]   = SymbolShape.UpsideDownTriangle;
	
			Patterns[0] = SymbolPattern.PlusSign;
			Patterns[1] = SymbolPattern.X;
			Patterns[2] = SymbolPattern.PlusFilledDiamond;
			Patterns[3] = SymbolPattern.XFilledSquared;
			Patterns[4] = SymbolPattern.PlusFilledCircle;

		}


		/// <summary>
		/// Out-of-range indexes go back to 0 instead of using modulo. For example, 4 becomes 5,
		/// which gives Square, and any index above 4 or below -1 also gives Square.
		/// </summary>
		public static SymbolShape GetNextShape(int index)
		{
			++index;
			if (index < 0 || index >= ShapeCount)
				index = 0;

			return Shapes[index];
		}

		public static SymbolPattern GetNextPattern(int index)
		{
			index++;
			if (index < 0 || index >= PatternCount)
				index = 0;

			return Patterns[index];
		}


		public DefaultSymbols()
		{
		}
	}
}
