using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Misc.Colors {
    /// <summary>
    /// Static helpers for moving colours between System.Drawing.Color, COLORREF integers,
    /// "0xAARRGGBB" text and CIE Lab.
    /// </summary>
    public static class ColorHelper {


        /// <summary>
        /// Performe a logical equality check on 2 colors, which may also be null.
        /// NULL equals NULL.  NULL doesn't equal non-NULL.
        /// </summary>
        /// <param name="lhs">First color to be compared for equality.</param>
        /// <param name="rhs">Second color to be compared for equality.</param>
        /// <returns>True if <paramref name="lhs"/> and <paramref name="rhs"/> are equal.</returns>
        public static bool ColorsEqual( Color? lhs, Color? rhs ) {
            // Two nulls are equal; a null against a value is not.
            if( lhs == null ) return ( rhs == null );
            if( rhs == null ) return ( lhs == null );

            // Compares raw ARGB components only, so a named colour and an unnamed colour with the
            // same channels compare equal.
            return ( lhs.Value.A == rhs.Value.A
                && lhs.Value.R == rhs.Value.R
                && lhs.Value.G == rhs.Value.G
                && lhs.Value.B == rhs.Value.B );
        }

        /// <summary>
        /// Negated version of <see cref="ColorsEqual"/>.
        /// </summary>
        /// <param name="lhs">First color to be compared for equality.</param>
        /// <param name="rhs">Second color to be compared for equality.</param>
        /// <returns>True if <paramref name="lhs"/> and <paramref name="rhs"/> are not equal.</returns>
        public static bool ColorsNotEqual( Color? lhs, Color? rhs ) {
            return !ColorsEqual( lhs, rhs );
        }


        /// <summary>
        /// Convert a color to the BGR (color ref space)
        /// </summary>
        public static Int32 ToColorRef( this Color color ) {

            // ToArgb packs as 0xAARRGGBB; the alpha byte is dropped below.
            int nArgb = color.ToArgb();
            // Swaps the R and B bytes and keeps G, e.g. ARGB 0xFF123456 becomes 0x00563412.
            int nBGR =
                ( ( nArgb & 0xFF ) << 16 ) | ( nArgb & 0x00FF00 ) | ( ( nArgb & 0xFF0000 ) >> 16 );

            return nBGR;
        }

        /// <summary>
        /// Convert a color to the BGR (color ref space)
        /// </summary>
        public static Int32 ToColorRef( Color color, int transparency ) {

            // Starts from the BGR value, whose top byte is always zero, so OR-ing in the alpha
            // byte is enough.
            int nBGR = ToColorRef( color );

            // Transparency goes from 0 ~ fully transparent to 255 ~ fully opaque.  It is just in reverse order of ARGB.
            int nA = ( 0xFF - ( ( transparency ) & 0xFF ) );

            // For transparency 0 the top byte is 0xFF; for 255 it is 0x00.
            int nABGR = nBGR | ( nA << 24 );

            return nABGR;

        }

        /// <summary>
        /// Convert a color from the COLORREF space to opaque Color
        /// </summary>
        /// <param name="bgr">The COLORREF value.</param>
        /// <returns>The opaque color.</returns>
        public static Color FromColorRef( Int32 bgr ) {
            // COLORREF keeps red in the low byte, so bytes are read low to high as R, G, B; any
            // top byte is ignored and the result is opaque.
            int r = bgr & 0xFF;
            bgr >>= 8;
            int g = bgr & 0xFF;
            bgr >>= 8;
            int b = bgr & 0xFF;
            return Color.FromArgb( r, g, b );
        }

        /// <summary>
        /// Parses the "0xAARRGGBB" text written by Format; returns false and Color.Empty for any
        /// other shape. A null string throws on Trim.
        /// </summary>
        public static bool TryParse( string s, out Color color ) {
            color = Color.Empty;
            s = s.Trim();
            // Expect to start out at :"0x"
            if( !s.StartsWith( "0x" ) ) return false;
            // Get rid of the leading "0x"
            s = s.Substring( "0x".Length );
            int v;
            // AllowHexSpecifier takes the eight digits as a bit pattern, so "FF000000" parses to a
            // negative Int32 instead of failing.
            bool bOK = Int32.TryParse( s, System.Globalization.NumberStyles.AllowHexSpecifier, null, out v );
            if( !bOK ) return false;
            // We've got an opaque color (A=(255 = 0xff)) in ARGB form.
            int a = ( v >> 24 ) & 0xff;
            int r = ( v >> 16 ) & 0xff;
            int g = ( v >> 8 ) & 0xff;
            int b = v & 0xff;
            color = Color.FromArgb( a, r, g, b );
            return true;
        }

        /// <summary>
        /// Format the color as OxAARRGGBB.  Don't ask me why the A value comes first.
        /// Just that's 1980's Redmond visual format for the windows world.  Thanks guys.
        /// </summary>
        public static string Format( Color color ) {
            // Lower-case, two digits per channel, alpha first, e.g. opaque red gives "0xffff0000";
            // TryParse reads this back.
            return string.Format( "0x{0:x2}{1:x2}{2:x2}{3:x2}", color.A, color.R, color.G, color.B );
        }

        // One-stop-shopping on converting color back and forth between CIE Lab space and RGB color space.
        // This is needed for calculating the correct luminance of a color, and it's distance from
        // another color on a human eye basis.  Of course, all encoding is in the range of [0,255] in
        // each RGB component, so all colors are only perceived colors, not the actual full gamut.
        // The CIE Lab space on the other hand ranges from:
        //   L: 0 (black) to 100 (pure white)
        //   a: -128 (greenish) to 128 (purplish)
        //   b: -128 (bluish) to 128 (yellowish)
        public class CIE {  
            // these functions perform the formulas and matrix multiplications described above
            static void RGB2XYZ( float R, float G, float B, out float x, out float y, out float z, bool use_gamma ) {
                // Inputs are expected in [0,255] and are scaled to [0,1] before the optional sRGB
                // linearisation.
                R /= 255; G /= 255; B /= 255;
                if( use_gamma ) {
                    R = R <= 0.04045 ? R / 12.92F : (float)System.Math.Pow( ( R + 0.055 ) / 1.055, 2.4 );
                    G = G <= 0.04045 ? G / 12.92F : (float)System.Math.Pow( ( G + 0.055 ) / 1.055, 2.4 );
                    B = B <= 0.04045 ? B / 12.92F : (float)System.Math.Pow( ( B + 0.055 ) / 1.055, 2.4 );
                }
                // XYZ is scaled so that white (1,1,1) gives Y = 100, matching ref_Y in XYZ2Lab.
                x = 41.24F * R + 35.76F * G + 18.05F * B;
                y = 21.26F * R + 71.52F * G + 7.22F * B;
                z = 1.93F * R + 11.92F * G + 95.05F * B;
            }

            static void XYZ2RGB( float x, float y, float z, out float R, out float G, out float B, bool use_gamma ) {
                // These coefficients are the RGB-to-XYZ matrix inverse with the 1/100 XYZ scaling
                // folded in.
                double temp_R = 0.032406 * x - 0.015372 * y - 0.004986 * z;
                double temp_G = -0.009689 * x + 0.018758 * y + 0.000415 * z;
                double temp_B = 0.000557 * x - 0.00204 * y + 0.01057 * z;
                if( use_gamma ) {
                    // Log of a value above 0.00313 is always defined, so the power branch cannot
                    // receive zero or negatives.
                    temp_R = temp_R <= 0.00313 ? 12.92 * temp_R : System.Math.Exp( System.Math.Log( temp_R ) / 2.4 ) * 1.055 - 0.055;
                    temp_G = temp_G <= 0.00313 ? 12.92 * temp_G : System.Math.Exp( System.Math.Log( temp_G ) / 2.4 ) * 1.055 - 0.055;
                    temp_B = temp_B <= 0.00313 ? 12.92 * temp_B : System.Math.Exp( System.Math.Log( temp_B ) / 2.4 ) * 1.055 - 0.055;
                }
                // Results can fall outside [0,255] for Lab colours outside the RGB gamut;
                // Lab2Color handles that.
                R = (float)( temp_R * 255 );
                G = (float)( temp_G * 255 );
                B = (float)( temp_B * 255 );
            }

            static void XYZ2Lab( float x, float y, float z, out float L, out float a, out float b ) {

                // White-point reference; ref_X matches the X of white from RGB2XYZ so white maps
                // to L=100, a near 0.
                float ref_X = 95.05F;
                float ref_Y = 100;
                float ref_Z = 108.9F;

                float var_X = x / ref_X;
                float var_Y = y / ref_Y;
                float var_Z = z / ref_Z;

                float var_X3;
                // Below the 0.008856 threshold a linear segment replaces the cube root; 0.13793103
                // is 4/29, the cube root at the threshold.
                if( var_X > 0.008856 ) var_X3 = (float)System.Math.Pow( var_X, 1.0F / 3.0F );
                else var_X3 = 7.787F * var_X + 0.13793103F; //t/(3 x square(6/3))+4/29

                float var_Y3;
                if( var_Y > 0.008856 ) var_Y3 = (float)System.Math.Pow( var_Y, 1.0F / 3.0F );
                else var_Y3 = 7.787F * var_Y + 0.13793103F;

                float var_Z3;
                if( var_Z > 0.008856 ) var_Z3 = (float)System.Math.Pow( var_Z, 1.0F / 3.0F );
                else var_Z3 = 7.787F * var_Z + 0.13793103F;

                // For white var_Y3 is 1, giving L = 116 - 16 = 100.
                L = 116 * var_Y3 - 16;
                a = 500 * ( var_X3 - var_Y3 );
                b = 200 * ( var_Y3 - var_Z3 );
            }


            public static void RGB2Lab( float R, float G, float B, out float L, out float a, out float b, bool use_gamma ) {
                float X, Y, Z;
                RGB2XYZ( R, G, B, out X, out Y, out Z, use_gamma );
                XYZ2Lab( X, Y, Z, out L, out a, out b );
            }

            public static void Lab2RGB( float L, float a, float b, out float R, out float G, out float B, bool use_gamma ) {
                float x, y, z;
                Lab2XYZ( L, a, b, out x, out y, out z );
                XYZ2RGB( x, y, z, out R, out G, out B, use_gamma );
            }

            public static Color Lab2Color( float L, float a, float b ) {
                return Lab2Color( L, a, b, false );
            }

            /// <summary>
            /// Convert a color from L,a,b to RGB and return it as a Color type.
            /// </summary>
            public static Color Lab2Color( float L, float a, float b, bool use_gamma ) {
                float R, G, B;
                Lab2RGB( L, a, b, out R, out G, out B, use_gamma );
                // Out-of-range channels are clamped to [0,255]; in-range values are truncated,
                // not rounded.
                int red = ( R >= 0 && R <= 255 ) ? (byte)R : ( R > 255 ? 255 : 0 );
                int green = ( G >= 0 && G <= 255 ) ? (byte)G : ( G > 255 ? 255 : 0 );
                int blue =( B >= 0 && B <= 255 ) ? (byte)B : ( B > 255 ? 255 : 0 );
                return Color.FromArgb( red, green, blue );
            }

   
            /// <summary>
            /// Inverse of XYZ2Lab; 0.2069 is the cube root of 0.008856, the same threshold seen
            /// from the Lab side.
            /// </summary>
            static void Lab2XYZ( float L, float a, float b, out float x, out float y, out float z ) {
                float var_X, var_Y, var_Z;

                float ref_X = 95.05F;
                float ref_Y = 100;
                float ref_Z = 108.9F;

                var_Y = ( L + 16 ) / 116;
                var_X = a / 500 + var_Y;
                var_Z = var_Y - b / 200;

                // When all three components are in the linear segment, a closed form in L, a and b
                // is used directly.
                if( var_X <= 0.2069 && var_Y <= 0.2069 && var_Z <= 0.2069 ) {
                    y = L / 903.3F * ref_Y;
                    x = ( a / 3893.5F + L / 903.3F ) * ref_X;
                    z = ( L / 903.3F - b / 1557.4F ) * ref_Z;
                } else {
                    if( var_X <= 0.2069 )
                        x = ( var_X - 0.13793103F ) / 7.787F * ref_X;
                    else
                        x = (float)System.Math.Pow( var_X, 3 ) * ref_X;

                    if( var_Y <= 0.2069 )
                        y = ( var_Y - 0.13793103F ) / 7.787F * ref_Y;
                    else
                        y = (float)System.Math.Pow( var_Y, 3 ) * ref_Y;

                    if( var_Z <= 0.2069 )
                        z = ( var_Z - 0.13793103F ) / 7.787F * ref_Z;
                    else
                        z = (float)System.Math.Pow( var_Z, 3 ) * ref_Z;
                }
            }
        }

    }
}
