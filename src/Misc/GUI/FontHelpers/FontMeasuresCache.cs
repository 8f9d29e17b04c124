/*
 * Caches measurements of a sample number drawn in a given font, so each combination of font family
 * and rendering settings is measured only once. The static MeasureFont finds or creates the
 * FontClass for the font's family name. That FontClass builds a RenderingModifiers key from the
 * Graphics and Font, then either returns its stored FontMeasures or measures once and stores the
 * result. Entries live in one static dictionary shared by every caller until Clear empties it.
 */
using System.Collections.Generic;
using System.Drawing;
using Misc.Text;
using System.Globalization;
using System.Drawing.Text;

namespace Misc.GUI.FontHelpers {
	internal class FontMeasuresCache {
		public static void Clear() {
			s_fontClassByFamilyName.Clear();
		}

		private static Dictionary<string , FontClass> s_fontClassByFamilyName = new Dictionary<string , FontClass>();

		/// <summary>
		/// The first call for a family adds its FontClass, and later calls reuse it at any size or
		/// style; the inner key then tells those apart.
		/// </summary>
		public static FontMeasures MeasureFont( Graphics g , Font font , int languageLCID ) {
			if ( !s_fontClassByFamilyName.ContainsKey( font.FontFamily.Name ) )
				s_fontClassByFamilyName.Add( font.FontFamily.Name , new FontClass( font.FontFamily.Name ) );
			return s_fontClassByFamilyName[ font.FontFamily.Name ].MeasureFont( g , font , languageLCID );
		}

		private class FontClass {
			public readonly string FontFamilyName;
			private Dictionary<RenderingModifiers , FontMeasures> m_measuresByModifiers =
				new Dictionary<RenderingModifiers , FontMeasures>();

			public FontClass( string fontFamilyName ) {
				FontFamilyName = fontFamilyName;
			}

			public override int GetHashCode() {
				return FontFamilyName.GetHashCode();
			}

			public override bool Equals( object obj ) {
				FontClass fc = obj as FontClass;
				return fc != null && FontFamilyName == fc.FontFamilyName;
			}

			public FontMeasures MeasureFont( Graphics g , Font font , int languageLCID ) {
				RenderingModifiers mods = new RenderingModifiers( g , font , languageLCID );
				if ( m_measuresByModifiers.ContainsKey( mods ) )
					return m_measuresByModifiers[ mods ];

				// On a cache miss the sample number is formatted in the culture for languageLCID,
				// so its separators follow that language, and the left, top and height of the
				// measured box become the stored measures.
				CultureInfo culture = CultureInfo.GetCultureInfo( languageLCID );
				string numberFormatted = Number.Format( 4.102356789e20 , culture );

				RectangleF measureBounds = LayoutHelper.MeasureTextExactF( g , numberFormatted , font );

				FontMeasures fontMeasures = new FontMeasures();
				fontMeasures.DigitLeft = measureBounds.Left;
				fontMeasures.DigitTop = measureBounds.Top;
				fontMeasures.NumberHeight = measureBounds.Height;

				m_measuresByModifiers.Add( mods , fontMeasures );

				return fontMeasures;
			}

			private class RenderingModifiers {
				public readonly TextRenderingHint TextRenderingHint;
				public readonly FontStyle Style;
				public readonly float Size_pt;
				public readonly int LanguageLCID;

				public RenderingModifiers( Graphics g , Font font , int languageLCID ) {
					TextRenderingHint = g.TextRenderingHint;
					Style = font.Style;
					Size_pt = font.SizeInPoints;
					LanguageLCID = languageLCID;
				}

				/// <summary>
				/// Only size and style feed the hash, so keys that differ just in rendering hint or
				/// language share a hash; Equals compares all four fields and keeps them as
				/// separate entries.
				/// </summary>
				public override int GetHashCode() {
					return Size_pt.GetHashCode() | Style.GetHashCode();
				}

				public override bool Equals( object obj ) {
					RenderingModifiers rm = obj as RenderingModifiers;
					return rm != null && 
						Size_pt == rm.Size_pt && TextRenderingHint == rm.TextRenderingHint && 
						Style == rm.Style && LanguageLCID == rm.LanguageLCID;
				}

				public override string ToString() {
					return Size_pt + "pt " + Style;
				}
			}
		}
	}
}
