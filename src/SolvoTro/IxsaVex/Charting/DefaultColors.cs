/*
 * Keeps a static palette of 20 colors that is filled once by the static constructor, with index
 * helpers that wrap around the palette. It also offers pure color arithmetic: shadows, lightening,
 * per-channel scaling, gradient endpoints, and interpolation. Every helper keeps the alpha of its
 * input color.
 */
using System;
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{
	public class DefaultColors
	{
		/// <summary>
		/// Both index helpers wrap using Count, so Count has to stay equal to Colors.Length or
		/// indexing fails.
		/// </summary>
		public static int Count;

		public static Color[] Colors;

		static DefaultColors()
		{

			Count = 20;

			// instantiate the colors array
			Colors = new Color[Count];

			Colors[0] = Color.Crimson; 
			Colors[1] = Color.DodgerBlue;
			Colors[2] = Color.Orange;
			Colors[3] = Color.DarkViolet;
			Colors[4] = Color.LimeGreen;
			Colors[5] = Color.Yellow;
			Colors[6] = Color.Blue;
			Colors[7] = Color.Salmon;
			Colors[8] = Color.MediumSeaGreen;
			Colors[9] = Color.Violet;
			
			Colors[10] = Color.LightSkyBlue;
			Colors[11] = Color.GreenYellow;
			Colors[12] = Color.DarkRed;
			Colors[13] = Color.Gold;
			Colors[14] = Color.MediumSlateBlue;
			Colors[15] = Color.DarkGoldenrod;
			Colors[16] = Color.LightGray;
			Colors[17] = Color.Black;
			Colors[18] = Color.OldLace;
			Colors[19] = Color.DarkGray; 
		}


        /// <summary>
        /// Returns the color after index. For example, 19 becomes 20, and 20 % 20 = 0 gives
        /// Crimson. An index of -1 becomes 0, and -5 becomes -4, which is clamped to 0.
        /// </summary>
        public static Color GetNextColor(int index)
        {
			index++;
			if (index < 0)
				index = 0;
			else if (index >= Count)
				index = index % Count;

			return Colors[index];
        }


		/// <summary>
		/// Negative indexes clamp to 0 instead of wrapping. For example, 25 gives 25 % 20 = 5,
		/// which is Yellow.
		/// </summary>
		public static Color GetColor(int index)
		{
			if (index < 0)
				index = 0;
			else if (index >= Count)
				index = index % Count;

			return Colors[index];
		}



		/// <summary>
		/// Removes a quarter of each channel using integer division. R=200 gives 200-50=150, while
		/// R=3 gives 3-0=3. The result can never leave the range 0–255.
		/// </summary>
		public static Color GetShadowColor(Color originalColor)
		{
            Color shadowColor;

            int shadowR = (originalColor.R - (originalColor.R / 4));
            int shadowG = (originalColor.G - (originalColor.G / 4));
            int shadowB = (originalColor.B - (originalColor.B / 4));

            shadowColor = Color.FromArgb(originalColor.A, shadowR, shadowG, shadowB);

            return shadowColor;
		}

        /// <summary>
        /// With percentDarker 20 and R=200, the result is 200-40=160. The clamps cover percentages
        /// above 100 or below 0: 150% of 200 gives -100, which is clamped to 0.
        /// </summary>
        public static Color GetShadowColor(Color originalColor, int percentDarker)
        {
            Color shadowColor;

            int shadowR = (originalColor.R - (int)(originalColor.R * (percentDarker / 100.0f)));
            int shadowG = (originalColor.G - (int)(originalColor.G * (percentDarker / 100.0f)));
            int shadowB = (originalColor.B - (int)(originalColor.B * (percentDarker / 100.0f)));

            if (shadowR < 0) shadowR = 0;
            else if (shadowR > 255) shadowR = 255;

            if (shadowG < 0) shadowG = 0;
            else if (shadowG > 255) shadowG = 255;

            if (shadowB < 0) shadowB = 0;
            else if (shadowB > 255) shadowB = 255;

            shadowColor = Color.FromArgb(originalColor.A, shadowR, shadowG, shadowB);

            return shadowColor;
        }

        /// <summary>
        /// Each channel is multiplied by 1.3 and capped at 255: 100 becomes 130, and 200 becomes
        /// 260, which is capped at 255. Zero channels stay zero.
        /// </summary>
        public static Color GetLighterColor(Color originalColor)
        {
            Color lighterColor;

            int lighterR = Math.Min((int)(originalColor.R * 1.3), 255);
            int lighterG = Math.Min((int)(originalColor.G * 1.3), 255);
            int lighterB = Math.Min((int)(originalColor.B * 1.3), 255);

            lighterColor = Color.FromArgb(originalColor.A, lighterR, lighterG, lighterB);

            return lighterColor;
        }


        /// <summary>
        /// Each channel is multiplied by its factor, truncated, and clamped to 0–255.
        /// </summary>
        public static Color ModifyColor(Color originalColor, double rFactor, double gFactor, double bFactor)
        {
            Color newColor;

            int newR = (int)(originalColor.R * rFactor);
            int newG = (int)(originalColor.G * gFactor);
            int newB = (int)(originalColor.B * bFactor);

            if (newR < 0) newR = 0; else if (newR > 255) newR = 255;
            if (newG < 0) newG = 0; else if (newG > 255) newG = 255;
            if (newB < 0) newB = 0; else if (newB > 255) newB = 255;

            newColor = Color.FromArgb(originalColor.A, newR, newG, newB);

            return newColor;
        }

        /// <summary>
        /// The dominant channel is kept, and the other two are scaled to 70% for the start color
        /// and 150% for the end color. Crimson (220,20,60) gives a start of (220,14,42) and an end
        /// of (220,30,90). Ties, such as grays, fall to the last branch and are treated as
        /// blue-dominant.
        /// </summary>
        public static void CreateGradientSpread(Color originalColor, out Color startColor, out Color endColor)
        {
           
            if ((originalColor.R > originalColor.B) && (originalColor.R > originalColor.G))
            {
                startColor = ModifyColor(originalColor, 1.0, 0.7, 0.7);
				endColor   = ModifyColor(originalColor, 1.0, 1.5, 1.5);
            }
			else if ((originalColor.G > originalColor.R) && (originalColor.G > originalColor.B))
			{
                startColor = ModifyColor(originalColor, 0.7, 1.0, 0.7);
                endColor   = ModifyColor(originalColor, 1.5, 1.0, 1.5);
			}
			else
			{
                startColor = ModifyColor(originalColor, 0.7, 0.7, 1.0);
				endColor   = ModifyColor(originalColor, 1.5, 1.5, 1.0);
			}

        }

        
        /// <summary>
        /// percentOfRange runs from 0 to 100. For example, start R 100 and end R 200 at 25 gives
        /// 125. There is no clamping, so a percentage outside 0–100 can push a channel outside
        /// 0–255, which Color.FromArgb rejects.
        /// </summary>
        public static Color GetIncrementalColor( Color startColor, Color endColor, float percentOfRange)
        {
            int rDifference = (int)(((float)(endColor.R - startColor.R) * percentOfRange / 100.0));
            int gDifference = (int)(((float)(endColor.G - startColor.G) * percentOfRange / 100.0));
            int bDifference = (int)(((float)(endColor.B - startColor.B) * percentOfRange / 100.0));
			
            return Color.FromArgb(startColor.A, startColor.R + rDifference, startColor.G + gDifference, startColor.B + bDifference);
        }

		public DefaultColors()
		{
		}
	}
}
