/*
 * Renders a schematic picture of one light array into a PictureBox's existing image, colouring
 * each zone by its intensity and configured colour. DrawArrayGraphic is the sole public entry
 * point: it stores the intensities in a field, picks a drawing routine from the array's LightType,
 * then invalidates the box so the edited image repaints. Each routine opens its own Graphics on
 * the image and calls a setup helper. That helper clears to the selection background and scales so
 * the image height spans 800 logical units (strip layouts) or 2800 (square panel layouts). The
 * routine then paints zones and masks in a fixed back-to-front order. Strip layouts and the ring
 * layout finish by drawing a small averaged-colour circle when the constructor flag asks for it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
 
namespace ChromaPulseLib
{
    public class LightArrayGraphics
    {
        /// <summary>
        /// Source of per-array configuration: LightType, NumberOfActiveZones and the per-zone
        /// ZoneColor array, each read through the ArrayNumber passed to every draw.
        /// </summary>
        CameraLightingModule _CameraLighting;
        /// <summary>
        /// Set at the start of each DrawArrayGraphic call and read by every helper, so the helpers
        /// see only the intensities of the array currently being drawn.
        /// </summary>
        LightingIntensities _CurrentIntensities;
        /// <summary>
        /// Fixed at construction; when true, DrawOverallColor adds the averaged-colour circle,
        /// otherwise it draws nothing.
        /// </summary>
        bool _ShowOverallColor;
 
        public LightArrayGraphics(CameraLightingModule CameraLighting, bool ShowOverallColor)
        {
            this._CameraLighting = CameraLighting;
            this._ShowOverallColor = ShowOverallColor;
        }
 
        /// <summary>
        /// Redraws array ArrayNumber into pictureBox.Image, which must already hold an image
        /// because every path calls Graphics.FromImage on it. Selected only changes the background
        /// and mask tint.
        /// </summary>
        public void DrawArrayGraphic(PictureBox pictureBox, int ArrayNumber, LightingIntensities Intensities, bool Selected)
        {
            _CurrentIntensities = Intensities;
 
            // LightType is an int compared against LightTypes cast values; a type with no case
            // here leaves the image untouched, though the box is still invalidated. Several types
            // share a drawer: INSPECTION uses the lower layout, DOME and BOTTOM the fill layout,
            // NECK_ARC the neck layout, and SPLITHALF the IV base layout.
            switch (_CameraLighting.Arrays[ArrayNumber].LightType)
            {
                case (int)LightTypes.OFF:
                    // An OFF array is just cleared to black; no scaling or background tint is
                    // applied.
                    using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
                    {
                        graphics.Clear(DisplayColors.Black);
                    }
                    break;
                case (int)LightTypes.FILL:
                    DrawFillLightArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.UPPER:
                    DrawUpperArray(pictureBox, ArrayNumber, Selected, false);
                    break;
                case (int)LightTypes.MIDDLE:
                    DrawMiddleArray(pictureBox, ArrayNumber, Selected, false);
                    break;
                case (int)LightTypes.LOWER:
                    DrawLowerArray(pictureBox, ArrayNumber, Selected, false);
                    break;
                case (int)LightTypes.INSPECTION:
                    DrawLowerArray(pictureBox, ArrayNumber, Selected, false);
                    break;
                case (int)LightTypes.RING:
                    DrawRingArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.BASE:
                    DrawBaseArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.NECK:
                    DrawNeckArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.NECK_ARC:
                    DrawNeckArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.SEAL:
                    DrawSealArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.PREFORM:
                    DrawPreformArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.DOME:
                    DrawFillLightArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.BOTTOM:
                    DrawFillLightArray(pictureBox, ArrayNumber, Selected);
                    break;
                // STAIR, ANGLE and FLANGE reuse the upper, middle and lower outlines but stack
                // their zones from the bottom up.
                case (int)LightTypes.STAIR:
                    DrawUpperArray(pictureBox, ArrayNumber, Selected, true);
                    break;
                case (int)LightTypes.ANGLE:
                    DrawMiddleArray(pictureBox, ArrayNumber, Selected, true);
                    break;
                case (int)LightTypes.FLANGE:
                    DrawLowerArray(pictureBox, ArrayNumber, Selected, true);
                    break;
                case (int)LightTypes.PANEL:
                    DrawPanelArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.BASE_IV:
                    DrawIVBaseArray(pictureBox, ArrayNumber, Selected);
                    break;
                case (int)LightTypes.SPLITHALF:
                    DrawIVBaseArray(pictureBox, ArrayNumber, Selected);
                    break;
            }
            // The drawing edits the bitmap in place, so the control needs invalidating to show the
            // change.
            pictureBox.Invalidate();
        }
 
        /// <summary>
        /// Full-width zone bands masked down to a straight-sided window 2100 logical units wide,
        /// centred on CenterX.
        /// </summary>
        void DrawFillLightArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForDomeArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    DrawHorizontalZones(graphics, ArrayNumber, CenterX, CenterY, false);
 
                    // Masks are painted after the bands so they cover the band ends. With CenterX
                    // 2000 the left mask spans x 0 to 950 and the right one 3050 to 4100, leaving
                    // the bands visible from 950 to 3050.
                    graphics.FillRectangle(fill, 0, (CenterY - 400), (CenterX - 1050), 800);
                    graphics.FillRectangle(fill, (CenterX + 1050), (CenterY - 400), 1050, 800);
                    DrawOverallColor(graphics, ArrayNumber, CenterY);
 
 
                }//using
            }//using
        }//DrawFillLightArray
 
        /// <summary>
        /// Zone bands under a trapezoid window that is 2100 units wide at the top (y 0) and widens
        /// to 2900 at the bottom (y 800); two background-coloured masks form it, and InvertZones
        /// flips the zone stacking.
        /// </summary>
        void DrawUpperArray(PictureBox pictureBox, int ArrayNumber, bool Selected, bool InvertZones)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForDomeArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    DrawHorizontalZones(graphics, ArrayNumber, CenterX, CenterY, InvertZones);
 
                    // The left mask's corners run top-left, bottom-left, then inward to the window
                    // edge; the right mask mirrors it and ends at x 4000, which reaches the image
                    // edge while the box is no more than five times as wide as it is high.
                    Point[] vertex = new Point[4];
                    vertex[0] = new Point(0, 0);
                    vertex[1] = new Point(0, 800);
                    vertex[2] = new Point((int)CenterX - 1450, 800);
                    vertex[3] = new Point((int)CenterX - 1050, 0);
                    graphics.FillPolygon(fill, vertex);
 
 
                    vertex[0] = new Point((int)CenterX + 1050, 0);
                    vertex[1] = new Point((int)CenterX + 1450, 800);
                    vertex[2] = new Point(4000, 800);
                    vertex[3] = new Point(4000, 0);
                    graphics.FillPolygon(fill, vertex);
 
 
                    // Drawn after the masks so the circle, which sits near x 3800, is not covered
                    // by the right mask.
                    DrawOverallColor(graphics, ArrayNumber, CenterY);
 
                }//using
            }//using
        }//DrawUpperArray
 
        /// <summary>
        /// Same scheme as DrawUpperArray with a wider trapezoid, 2900 units at the top to 3400 at
        /// the bottom.
        /// </summary>
        void DrawMiddleArray(PictureBox pictureBox, int ArrayNumber, bool Selected, bool InvertZones)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForDomeArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    DrawHorizontalZones(graphics, ArrayNumber, CenterX, CenterY, InvertZones);
 
                    Point[] vertex = new Point[4];
                    vertex[0] = new Point(0, 0);
                    vertex[1] = new Point(0, 800);
                    vertex[2] = new Point((int)CenterX - 1700, 800);
                    vertex[3] = new Point((int)CenterX - 1450, 0);
                    graphics.FillPolygon(fill, vertex);
 
                    vertex[0] = new Point((int)CenterX + 1450, 0);
                    vertex[1] = new Point((int)CenterX + 1700, 800);
                    vertex[2] = new Point(4000, 800);
                    vertex[3] = new Point(4000, 0);
                    graphics.FillPolygon(fill, vertex);
 
                    DrawOverallColor(graphics, ArrayNumber, CenterY);
 
                }//using
            }//using
        }//DrawMiddleArray
 
        /// <summary>
        /// Widest trapezoid, 3400 units at the top to 3600 at the bottom, so its bottom corners
        /// meet the 3600-wide band ends.
        /// </summary>
        void DrawLowerArray(PictureBox pictureBox, int ArrayNumber, bool Selected, bool InvertZones)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForDomeArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    DrawHorizontalZones(graphics, ArrayNumber, CenterX, CenterY, InvertZones);
 
                    Point[] vertex = new Point[4];
                    vertex[0] = new Point(0, 0);
                    vertex[1] = new Point(0, 800);
                    vertex[2] = new Point((int)CenterX - 1800, 800);
                    vertex[3] = new Point((int)CenterX - 1700, 0);
                    graphics.FillPolygon(fill, vertex);
 
                    vertex[0] = new Point((int)CenterX + 1700, 0);
                    vertex[1] = new Point((int)CenterX + 1800, 800);
                    vertex[2] = new Point(4000, 800);
                    vertex[3] = new Point(4000, 0);
                    graphics.FillPolygon(fill, vertex);
 
                    DrawOverallColor(graphics, ArrayNumber, CenterY);
 
                }//using
            }//using
        }//DrawLowerArray
 
        /// <summary>
        /// Two 600-unit squares, centred vertically, at CenterX-1800 and CenterX+1200. Each is
        /// split into one vertical strip per active zone, and the right square repeats the left one
        /// in mirror order.
        /// </summary>
        void DrawRingArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                float CenterX;
                float CenterY;
 
                SetupForDomeArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                // Despite its name this is a strip width, 600 divided by the active zone count;
                // for example, 4 zones give 150-unit strips.
                float NumberOfZones = Convert.ToSingle(600.0 / _CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones);
 
                // Black base for the left square, visible only where no strips are drawn, such as
                // when no zones are active.
                using (SolidBrush fill = new SolidBrush(DisplayColors.Black))
                {
                    graphics.FillRectangle(fill, (CenterX - 1800), (CenterY - 300), 600, 600);
                }
 
                for (int zone = 0; zone < _CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones; zone++)
                {
                    using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, zone], _CameraLighting.Arrays[ArrayNumber].ZoneColor[zone])))
                    {
                        graphics.FillRectangle(fill, (CenterX - 1800 + (zone * NumberOfZones)), (CenterY - 300), NumberOfZones, 600);
                    }
                }//for
                using (SolidBrush fill = new SolidBrush(DisplayColors.Black))
                {
                    graphics.FillRectangle(fill, (CenterX + 1200), (CenterY - 300), 600, 600);
                }
                for (int zone = 0; zone < _CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones; zone++)
                {
                    using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, zone], _CameraLighting.Arrays[ArrayNumber].ZoneColor[zone])))
                    {
                        // Zone z fills from CenterX+1800-(z+1)*width rightward, so with 4 zones
                        // zone 0 takes the rightmost 150 units, mirroring the left square where
                        // zone 0 is leftmost.
                        graphics.FillRectangle(fill, (CenterX + 1800 - ((zone + 1) * NumberOfZones)), (CenterY - 300), NumberOfZones, 600);
                    }//using
                }//for
 
                DrawOverallColor(graphics, ArrayNumber, CenterY);
 
            }//using
        }//DrawRingArray
 
        /// <summary>
        /// Concentric ring zones on the 2800-unit panel, drawn from outside in so each inner fill
        /// covers the black hole the previous ring punched. Paired zones alternate around a ring as
        /// 30-degree sectors.
        /// </summary>
        void DrawBaseArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForPanelArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    // The outer pair 7/6 reaches radius 1738, past the square's half-width of
                    // 1400, so the next two fills trim it back to the square's width.
                    DrawRingZoneA(graphics, ArrayNumber, 7, CenterX, CenterY, 1738, 1045);
                    DrawRingZoneB(graphics, ArrayNumber, 6, CenterX, CenterY, 1738, 1045);
                    // Background-coloured masks left and right of the square; the right one starts
                    // at CenterX+1400 and is as wide as the left margin, which by symmetry reaches
                    // the image's right edge.
                    graphics.FillRectangle(fill, 0, 0, (CenterX - 1400), 2800);
                    graphics.FillRectangle(fill, (CenterX + 1400), 0, (CenterX - 1400), 2800);
                    // Inner rings follow in shrinking radius. Each outer radius is one less than
                    // the previous InnerRadius and larger than the previous hole of radius
                    // InnerRadius-8 (for example, 609 against 602), so no black gap shows between
                    // these rings.
                    DrawRingZoneA(graphics, ArrayNumber, 4, CenterX, CenterY, 1044, 610);
                    DrawRingZoneB(graphics, ArrayNumber, 5, CenterX, CenterY, 1044, 610);
                    DrawRingZone(graphics, ArrayNumber, 3, CenterX, CenterY, 609, 523);
                    DrawRingZone(graphics, ArrayNumber, 2, CenterX, CenterY, 522, 436);
                    // The centre pair uses InnerRadius 0, so no hole is punched and its sectors
                    // reach the centre.
                    DrawRingZoneA(graphics, ArrayNumber, 1, CenterX, CenterY, 435, 0);
                    DrawRingZoneB(graphics, ArrayNumber, 0, CenterX, CenterY, 435, 0);
 
                }//using
            }//using
        }//DrawBaseArray
 
        /// <summary>
        /// Eight zones laid out as 175-unit horizontal stripes in six columns across the square.
        /// The 936-unit outer columns alternate zones 0/1 (left) and 6/7 (right), the 348-unit
        /// columns alternate zones 5 and 4, and two 116-unit centre strips hold zones 2 and 3, for
        /// a total width of 2800. It reads zone indices 0 to 7 and draws no overall-colour circle.
        /// </summary>
        void DrawNeckArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                float CenterX;
                float CenterY;
 
                SetupForPanelArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                int HemisphereHeight = 175;
 
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 0], _CameraLighting.Arrays[ArrayNumber].ZoneColor[0])))
                {
                    // Stepping by 350 from 0 gives eight stripes at 0, 350, ... 2450, while the
                    // companion loop from 175 fills the rows between them and ends at 2800. Rows
                    // use absolute y from 0 because the panel setup makes the square span the full
                    // image height.
                    for (int h = 0; h < 2800; h += HemisphereHeight * 2) graphics.FillRectangle(fill, (CenterX - 1400), h, 936, HemisphereHeight);   //Zone 0
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 1], _CameraLighting.Arrays[ArrayNumber].ZoneColor[1])))
                {
                    for (int h = HemisphereHeight; h < 2800; h += HemisphereHeight * 2) graphics.FillRectangle(fill, (CenterX - 1400), h, 936, HemisphereHeight);   //Zone 1
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 4], _CameraLighting.Arrays[ArrayNumber].ZoneColor[4])))
                {
                    for (int h = HemisphereHeight; h < 2800; h += HemisphereHeight * 2)
                    {
                        // The x offsets 936 and 1516 place the two 348-unit columns on either side
                        // of the 232-unit pair of centre strips.
                        graphics.FillRectangle(fill, (CenterX - 1400 + 936), h, 348, HemisphereHeight);   //Zone 4
                        graphics.FillRectangle(fill, (CenterX - 1400 + 1516), h, 348, HemisphereHeight);   //Zone 4
                    }
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 5], _CameraLighting.Arrays[ArrayNumber].ZoneColor[5])))
                {
                    for (int h = 0; h < 2800; h += HemisphereHeight * 2)
                    {
                        graphics.FillRectangle(fill, (CenterX - 1400 + 936), h, 348, HemisphereHeight);   //Zone 5
                        graphics.FillRectangle(fill, (CenterX - 1400 + 1516), h, 348, HemisphereHeight);   //Zone 5
                    }
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 2], _CameraLighting.Arrays[ArrayNumber].ZoneColor[2])))
                {
                    graphics.FillRectangle(fill, (CenterX - 1400) + 1284, 0, 116, 2800); //Zone 2
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 3], _CameraLighting.Arrays[ArrayNumber].ZoneColor[3])))
                {
                    graphics.FillRectangle(fill, (CenterX - 1400) + 1400, 0, 116, 2800); //Zone 3
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 6], _CameraLighting.Arrays[ArrayNumber].ZoneColor[6])))
                {
                    for (int h = 0; h < 2800; h += HemisphereHeight * 2) graphics.FillRectangle(fill, (CenterX - 1400) + 1864, h, 936, HemisphereHeight); //Zone 6
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 7], _CameraLighting.Arrays[ArrayNumber].ZoneColor[7])))
                {
                    for (int h = HemisphereHeight; h < 2800; h += HemisphereHeight * 2) graphics.FillRectangle(fill, (CenterX - 1400) + 1864, h, 936, HemisphereHeight); //Zone 7
                }
            }//using
        }//DrawNeckArray
 
        /// <summary>
        /// Eight solid concentric rings on the panel. Each next outer radius is smaller than the
        /// previous hole radius (InnerRadius-8), so black bands show between rings; for example,
        /// zone 7's hole has radius 1444 and zone 6 starts at 1358, leaving an 86-unit black band.
        /// </summary>
        void DrawIVBaseArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForPanelArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    DrawRingZone(graphics, ArrayNumber, 7, CenterX, CenterY, 1738, 1452);
                    // Only the outermost ring exceeds 1400, so only it is trimmed by these side
                    // masks.
                    graphics.FillRectangle(fill, 0, 0, (CenterX - 1400), 2800);
                    graphics.FillRectangle(fill, (CenterX + 1400), 0, (CenterX - 1400), 2800);
                    DrawRingZone(graphics, ArrayNumber, 6, CenterX, CenterY, 1358, 1212);
                    DrawRingZone(graphics, ArrayNumber, 5, CenterX, CenterY, 1138, 1012);
                    DrawRingZone(graphics, ArrayNumber, 4, CenterX, CenterY, 948, 812);
                    DrawRingZone(graphics, ArrayNumber, 3, CenterX, CenterY, 743, 592);
                    DrawRingZone(graphics, ArrayNumber, 2, CenterX, CenterY, 548, 402);
                    DrawRingZone(graphics, ArrayNumber, 1, CenterX, CenterY, 358, 212);
                    DrawRingZone(graphics, ArrayNumber, 0, CenterX, CenterY, 148, 0);
                }
            }
        }//DrawIVBaseArray
 
        /// <summary>
        /// Four concentric rings. The two outer ones (radius 1738 and 1492) exceed 1400 and are
        /// trimmed by the side masks, and the inner two are drawn after the masks. Black bands show
        /// where a hole radius of InnerRadius-8 exceeds the next outer radius, for example 1514
        /// against 1492.
        /// </summary>
        void DrawSealArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                using (SolidBrush fill = new SolidBrush(GetBackgroundColor(Selected)))
                {
                    float CenterX;
                    float CenterY;
 
                    SetupForPanelArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                    DrawRingZone(graphics, ArrayNumber, 3, CenterX, CenterY, 1738, 1522);
                    DrawRingZone(graphics, ArrayNumber, 2, CenterX, CenterY, 1492, 1090);
                    graphics.FillRectangle(fill, 0, 0, (CenterX - 1400), 2800);
                    graphics.FillRectangle(fill, (CenterX + 1400), 0, (CenterX - 1400), 2800);
                    DrawRingZone(graphics, ArrayNumber, 1, CenterX, CenterY, 1058, 550);
                    DrawRingZone(graphics, ArrayNumber, 0, CenterX, CenterY, 518, 0);
 
                }//using
            }//using
        }//DrawSealArray
 
        /// <summary>
        /// One 175-unit vertical column per active zone, starting at the square's left edge and
        /// split by a black band from y 600 to 800 that the panel setup left.
        /// </summary>
        void DrawPreformArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                float CenterX;
                float CenterY;
 
                SetupForPanelArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);
 
                float NumberOfZones = 175;
 
                for (int zone = 0; zone < _CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones; zone++)
                {
                    using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, zone], _CameraLighting.Arrays[ArrayNumber].ZoneColor[zone])))
                    {
                        graphics.FillRectangle(fill, (CenterX - 1400 + (zone * NumberOfZones)), 0, NumberOfZones, 600);
                        // A height of 2800 starting at y 800 overshoots the image bottom, and the
                        // excess is clipped. Sixteen zones span the 2800-unit square exactly; more
                        // zones would run past its right side.
                        graphics.FillRectangle(fill, (CenterX - 1400 + (zone * NumberOfZones)), 800, NumberOfZones, 2800);
                    }
                }
            }
        }
 
        /// <summary>
        /// Single-zone panel: zone 0's colour fills the whole 2800-unit square.
        /// </summary>
        void DrawPanelArray(PictureBox pictureBox, int ArrayNumber, bool Selected)
        {
            using (Graphics graphics = Graphics.FromImage(pictureBox.Image))
            {
                float CenterX;
                float CenterY;

                SetupForPanelArray(graphics, ArrayNumber, Selected, pictureBox.Width, pictureBox.Height, out CenterX, out CenterY);

                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, 0], _CameraLighting.Arrays[ArrayNumber].ZoneColor[0])))
                {
                    graphics.FillRectangle(fill, (CenterX - 1400), (CenterY - 1400), 2800, 2800);
                }
            }
        }
 
        /// <summary>
        /// Sets up the 800-unit strip coordinate system, where mag maps 800 logical units to the
        /// image height. For example, Width 1000 and Height 200 give mag 0.25, CenterX 2000 and
        /// CenterY 400, a logical canvas of 4000 by 800.
        /// </summary>
        void SetupForDomeArray(Graphics graphics, int ArrayNumber, bool Selected, int Width, int Height, out float CenterX, out float CenterY)
        {
            float mag = Convert.ToSingle(Height / 800.0);
            // Width/2 and Height/2 are integer divisions done before scaling, so an odd size drops
            // half a pixel and CenterY can fall slightly below 400.
            CenterX = Convert.ToSingle((Width / 2) / mag);
            CenterY = Convert.ToSingle((Height / 2) / mag);
 
            // Clear runs before ScaleTransform; the transform affects only later fills on this
            // Graphics, which the caller disposes.
            graphics.Clear(GetBackgroundColor(Selected));
 
            graphics.ScaleTransform(mag, mag);
        }
        /// <summary>
        /// Panel variant: the image height maps to 2800 units, and a black 2800-unit square is
        /// painted centred as the base that zones and gaps show through. For example, Height 280
        /// and Width 1000 give mag 0.1, CenterX 5000 and CenterY 1400, with the square running from
        /// x 3600 to 6400.
        /// </summary>
        void SetupForPanelArray(Graphics graphics, int ArrayNumber, bool Selected, int Width, int Height, out float CenterX, out float CenterY)
        {
            float mag = Convert.ToSingle(Height / 2800.0);
            CenterX = Convert.ToSingle((Width / 2) / mag);
            CenterY = Convert.ToSingle((Height / 2) / mag);
 
            graphics.Clear(GetBackgroundColor(Selected));
 
            graphics.ScaleTransform(mag, mag);
 
            using (SolidBrush fill = new SolidBrush(DisplayColors.Black))
            {
                graphics.FillRectangle(fill, (CenterX - 1400), (CenterY - 1400), 2800, 2800);
            }
        }
        /// <summary>
        /// Stacks one 3600-wide band per active zone across the 800-unit height, centred on
        /// CenterX. Band height is 800 divided by the zone count; for example, 4 zones give
        /// 200-unit bands, with zone 0 at y CenterY-400 normally or at CenterY+200 when inverted.
        /// </summary>
        void DrawHorizontalZones(Graphics graphics, int ArrayNumber, float CenterX, float CenterY, bool InvertZones)
        {
            float ZoneWidth = Convert.ToSingle(800.0 / _CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones);
 
            for (int zone = 0; zone < _CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones; zone++)
            {
                Rectangle r;
 
                if (InvertZones)
                {
                    // Positions and heights are truncated to int, so with 3 zones each band is
                    // drawn 266 high at truncated offsets rather than the exact 266.67.
                    r = new System.Drawing.Rectangle((int)(CenterX - 1800), (int)(CenterY + 400 - ((zone + 1) * ZoneWidth)), 3600, (int)ZoneWidth);
                }
                else
                {
                    r = new System.Drawing.Rectangle((int)(CenterX - 1800), (int)(CenterY - 400 + (zone * ZoneWidth)), 3600, (int)ZoneWidth);
                }
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, zone], _CameraLighting.Arrays[ArrayNumber].ZoneColor[zone])))
                {
                    graphics.FillRectangle(fill, r);
                }
            }
        }
        /// <summary>
        /// Fills a full disc of OuterRadius in the zone colour. Unless InnerRadius is 0 or less, it
        /// then fills a black disc of radius InnerRadius-8, leaving a ring; callers draw smaller
        /// rings afterwards to cover that hole or let it show.
        /// </summary>
        void DrawRingZone(Graphics graphics, int ArrayNumber, int ZoneNumber, float CenterX, float CenterY, int OuterRadius, int InnerRadius)
        {
            using (SolidBrush blackFill = new SolidBrush(Color.FromArgb(0x00, 0x00, 0x00)))
            {
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, ZoneNumber], _CameraLighting.Arrays[ArrayNumber].ZoneColor[ZoneNumber])))
                {
                    graphics.FillEllipse(fill, CenterX - OuterRadius, CenterY - OuterRadius, OuterRadius * 2, OuterRadius * 2);
                    if (InnerRadius > 0)
                    {
                        graphics.FillEllipse(blackFill, (CenterX - (InnerRadius - 8)), (CenterY - (InnerRadius - 8)), ((InnerRadius - 8) * 2), ((InnerRadius - 8) * 2));
                    }
                }//using
            }//using
        }//DrawRingZone
 
        /// <summary>
        /// Paints six 30-degree sectors starting at 0, 60, ... 300 degrees, with GDI+ measuring
        /// angles clockwise from the x-axis. It punches no hole; callers pair it with
        /// DrawRingZoneB, whose hole, drawn afterwards, clears the middle of both zones.
        /// </summary>
        void DrawRingZoneA(Graphics graphics, int ArrayNumber, int ZoneNumber, float CenterX, float CenterY, int OuterRadius, int InnerRadius)
        {
            using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, ZoneNumber], _CameraLighting.Arrays[ArrayNumber].ZoneColor[ZoneNumber])))
            {
                for (float Angle = 0; Angle < 360; Angle += 60)
                {
                    graphics.FillPie(fill, CenterX - OuterRadius, CenterY - OuterRadius, OuterRadius * 2, OuterRadius * 2, Angle, 30);
                }
            }
        }
        /// <summary>
        /// Fills the six sectors starting at 30, 90, ... 330 degrees, interleaving with
        /// DrawRingZoneA's sectors, then punches the black centre of radius InnerRadius-8 over both
        /// zones.
        /// </summary>
        void DrawRingZoneB(Graphics graphics, int ArrayNumber, int ZoneNumber, float CenterX, float CenterY, int OuterRadius, int InnerRadius)
        {
            using (SolidBrush blackFill = new SolidBrush(Color.FromArgb(0x00, 0x00, 0x00)))
            {
                using (SolidBrush fill = new SolidBrush(DisplayColors.GetFillColor(_CurrentIntensities[ArrayNumber, ZoneNumber], _CameraLighting.Arrays[ArrayNumber].ZoneColor[ZoneNumber])))
                {
                    for (float Angle = 30; Angle < 360; Angle += 60)
                    {
                        graphics.FillPie(fill, CenterX - OuterRadius, CenterY - OuterRadius, OuterRadius * 2, OuterRadius * 2, Angle, 30);
                    }
                    if (InnerRadius > 0)
                    {
                        graphics.FillEllipse(blackFill, (CenterX - (InnerRadius - 8)), (CenterY - (InnerRadius - 8)), ((InnerRadius - 8) * 2), ((InnerRadius - 8) * 2));
                    }//if
                }//using
            }//using
        }//DrawRingZoneB
 
        /// <summary>
        /// When enabled, averages the intensity for each colour over every
        /// LightingConstants.MaximumZones zone slot, not just the active ones, and shows the mix as
        /// an outlined 190-unit circle.
        /// </summary>
        void DrawOverallColor(Graphics graphics, int ArrayNumber, float CenterY)
        {
            if (_ShowOverallColor)
            {
                int red = 0;
                int green = 0;
                int blue = 0;
                int redsum = 0;
                int greensum = 0;
                int bluesum = 0;
                int redIntensity = 0;
                int greenIntensity = 0;
                int blueIntensity = 0;
                for (int zone = 0; zone < LightingConstants.MaximumZones; zone++)
                {
                    // Zones whose colour is not RED, GREEN or BLUE are left out of every average.
                    switch (_CameraLighting.Arrays[ArrayNumber].ZoneColor[zone])
                    {
                        case (int)LightColors.RED:
                            red++;
                            redsum += _CurrentIntensities[ArrayNumber, zone];
                            break;
                        case (int)LightColors.GREEN:
                            green++;
                            greensum += _CurrentIntensities[ArrayNumber, zone];
                            break;
                        case (int)LightColors.BLUE:
                            blue++;
                            bluesum += _CurrentIntensities[ArrayNumber, zone];
                            break;
                    }
                }
                if (red > 0)
                {
                    // Integer arithmetic truncates the average before scaling. For example, red
                    // zones at 50 and 75 give 125/2 = 62, then 62*255/100 = 158. An average of 100
                    // gives 255, and averages above 100 give components that Color.FromArgb
                    // rejects with an exception.
                    redIntensity = redsum / red * 255 / 100;
                }
                if (green > 0)
                {
                    greenIntensity = greensum / green * 255 / 100;
                }
                if (blue > 0)
                {
                    blueIntensity = bluesum / blue * 255 / 100;
                }
                // Placed at x 3805 to 3995 and centred on CenterY, which puts it at the right end
                // of a 4000-unit canvas.
                Rectangle r = new Rectangle(3805, (int)CenterY - 95, 190, 190);
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(redIntensity, greenIntensity, blueIntensity)))
                {
                    using (Pen line = new Pen(DisplayColors.Black))
                    {
                        graphics.FillEllipse(fill, r);
                        graphics.DrawEllipse(line, r);
                    }//using
                }//using
            }
        }
        /// <summary>
        /// Background and mask colour: light yellow when Selected, light gray otherwise.
        /// </summary>
        Color GetBackgroundColor(bool Selected)
        {
            if (Selected)
            {
                return DisplayColors.LightYellow;
            }
            else
            {
                return DisplayColors.LightGray;
            }//if     
        }
    }//LightArrayGraphics
}
