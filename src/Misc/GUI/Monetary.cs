using System.Collections.Generic;
using System.Globalization;

namespace Misc.GUI
{
	/// <summary>The currencies the user may show costs in.</summary>
	public static class Monetary
	{
		/// <summary>The currency symbols of the specific cultures this machine knows, each once, in order.</summary>
		public static List<string> GetCurrencySymbols()
		{
			var symbols = new SortedSet<string>();
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
			{
				try { symbols.Add(new RegionInfo(culture.Name).CurrencySymbol); }
				catch (System.ArgumentException) { }
			}
			return new List<string>(symbols);
		}
	}
}
