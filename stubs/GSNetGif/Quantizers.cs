// Stand-in for GSNetGif, the chart maker's separate GIF colour-reduction assembly that is not in
// this tree: it turns a chart image into an 8-bit paletted bitmap for GIF export, with a given
// palette (PaletteQuantizer) or with a palette of the image's most used colours
// (OctreeQuantizer). Only what 026's ImageExporter calls is here.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GSNetGif
{
	public abstract class Quantizer
	{
		/// <summary>The palette (of Color) the image is reduced to.</summary>
		protected abstract ArrayList BuildPalette(Bitmap source);

		/// <summary>An 8-bit paletted copy of the image, each pixel the nearest palette colour.</summary>
		public Bitmap Quantize(Image image)
		{
			using (Bitmap source = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(source))
					g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));

				ArrayList palette = BuildPalette(source);
				if (palette.Count == 0)
					palette.Add(Color.Black);

				Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format8bppIndexed);
				ColorPalette resultPalette = result.Palette;
				for (int i = 0; i < resultPalette.Entries.Length; i++)
					resultPalette.Entries[i] = i < palette.Count ? (Color)palette[i] : Color.Black;
				result.Palette = resultPalette;

				Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
				BitmapData src = source.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				BitmapData dst = result.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
				try
				{
					int[] row = new int[image.Width];
					byte[] indices = new byte[dst.Stride];
					Hashtable nearest = new Hashtable();
					for (int y = 0; y < image.Height; y++)
					{
						Marshal.Copy(new IntPtr(src.Scan0.ToInt64() + (long)y * src.Stride), row, 0, image.Width);
						for (int x = 0; x < image.Width; x++)
						{
							object index = nearest[row[x]];
							if (index == null)
							{
								index = (byte)NearestIndex(palette, Color.FromArgb(row[x]));
								nearest[row[x]] = index;
							}
							indices[x] = (byte)index;
						}
						Marshal.Copy(indices, 0, new IntPtr(dst.Scan0.ToInt64() + (long)y * dst.Stride), dst.Stride);
					}
				}
				finally
				{
					source.UnlockBits(src);
					result.UnlockBits(dst);
				}
				return result;
			}
		}

		private static int NearestIndex(ArrayList palette, Color c)
		{
			int best = 0;
			int bestDistance = int.MaxValue;
			for (int i = 0; i < palette.Count && i < 256; i++)
			{
				Color p = (Color)palette[i];
				int dr = p.R - c.R, dg = p.G - c.G, db = p.B - c.B;
				int distance = dr * dr + dg * dg + db * db;
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = i;
				}
			}
			return best;
		}
	}

	/// <summary>Reduces an image to a given palette of colours.</summary>
	public class PaletteQuantizer : Quantizer
	{
		private ArrayList palette;

		public PaletteQuantizer(ArrayList palette)
		{
			this.palette = palette == null ? new ArrayList() : palette;
		}

		protected override ArrayList BuildPalette(Bitmap source)
		{
			return new ArrayList(palette);
		}
	}

	/// <summary>
	/// Reduces an image to at most maxColors colours: the image's colours, taken to maxColorBits
	/// bits a channel, the most used first.
	/// </summary>
	public class OctreeQuantizer : Quantizer
	{
		private int maxColors;
		private int maxColorBits;
		private ArrayList lastPalette = new ArrayList();

		public OctreeQuantizer(int maxColors, int maxColorBits)
		{
			this.maxColors = Math.Max(1, Math.Min(255, maxColors));
			this.maxColorBits = Math.Max(1, Math.Min(8, maxColorBits));
		}

		protected override ArrayList BuildPalette(Bitmap source)
		{
			int shift = 8 - maxColorBits;
			Hashtable counts = new Hashtable();
			for (int y = 0; y < source.Height; y++)
			{
				for (int x = 0; x < source.Width; x++)
				{
					Color c = source.GetPixel(x, y);
					int key = ((c.R >> shift) << 16) | ((c.G >> shift) << 8) | (c.B >> shift);
					object count = counts[key];
					counts[key] = count == null ? 1 : (int)count + 1;
				}
			}
			ArrayList keys = new ArrayList(counts.Keys);
			keys.Sort(new CountComparer(counts));
			lastPalette = new ArrayList();
			for (int i = 0; i < keys.Count && i < maxColors; i++)
			{
				int key = (int)keys[i];
				lastPalette.Add(Color.FromArgb(255, ((key >> 16) & 0xff) << shift, ((key >> 8) & 0xff) << shift, (key & 0xff) << shift));
			}
			return new ArrayList(lastPalette);
		}

		/// <summary>The palette of the last quantized image.</summary>
		public ArrayList GetPaletteArray()
		{
			return new ArrayList(lastPalette);
		}

		private class CountComparer : IComparer
		{
			private Hashtable counts;

			public CountComparer(Hashtable counts)
			{
				this.counts = counts;
			}

			public int Compare(object x, object y)
			{
				return ((int)counts[y]).CompareTo((int)counts[x]);
			}
		}
	}
}
