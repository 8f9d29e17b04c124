namespace SolvoTro.GSNet.Engine3D
{
	public class Rect3D {}
	public class Rect3DHugger : Rect3D {}
	public class Rect3DStepper : Rect3D {}
	public class Rect3DSingleFileStratumStackCoop {}
	public class StratumStack3D {}
	public class StratumStack3DCoop {}
	public struct StratumInfo {}
	public class StepRules {}
	public class Spot3DSymbol {}
}
