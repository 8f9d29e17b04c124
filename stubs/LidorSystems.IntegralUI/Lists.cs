// LidorSystems IntegralUI stand-in
namespace LidorSystems.IntegralUI.Lists { public class ListView : System.Windows.Forms.ListView {} }
