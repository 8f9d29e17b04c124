/*
 * Holds internal result-drawing settings: line widths and cap size, fixture, edge and found-center
 * styles, and good, warning and error colors. It also defines a three-step resolution enum.
 * BaseAppearance is a mutable struct, so each assignment copies it.
 */
using System.Drawing;
using Misc.GUI;
using InspectionDisplayStyles = Misc.GUI.InspectionDisplayStyles;

namespace InspectionManagerLib.Results
{
  struct BaseAppearance
  {
    public int LineWidth;
    public int ArcLineWidth;
    public int ExtenderLineWidth;
    public int LineCapSize;
    public InspectionDisplayStyles.FixtureStyle Fixture;
    public EdgeStyles Edges;
    public InspectionDisplayStyles.MarkerSpec FoundCenter;
    public Color ColorGood;
    public Color ColorWarning;
    public Color ColorError;
  }

  enum ResolutionStep
  {
    Low,
    Hi,
    SuperHi,
  }
}
