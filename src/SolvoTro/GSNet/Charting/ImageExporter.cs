/*
 * Renders a chart or a widget off-screen and writes the result to a file, a stream or the
 * clipboard, or returns a palette of its colors. Each Export overload clears the shared fields
 * with ResetToNulls, sets the ones it was given and calls the protected Export. That method
 * settles, in order, the source, the destination, the image format and the GIF palette mode, then
 * takes either the metafile path or the bitmap path. Because every overload resets first, one
 * call's settings never carry into the next Export. ExportToClipboard and
 * GetOctreeQuantizedPalette skip the reset, and the latter reads whatever gfx the last Export
 * left. When the GIF quantizer cannot load, reported as a FileNotFoundException naming GSNetGif or
 * VBChartGif, GIF output falls back to the plain GDI+ encoder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics;
using GSNetGif;
using SolvoTro.GSNet.Widgets;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Holds one source for its whole life: each constructor sets only chart or only widget, and
	/// GetUsingClass refuses to paint when both or neither are set.
	/// </summary>
	internal class ImageExporter 
	{
		/// <summary>
		/// Source set by the chart constructor; null when the exporter was built from a widget.
		/// </summary>
		protected Chart chart = null;
		protected Widget widget = null;
		/// <summary>
		/// Optional reference Graphics: bitmaps take its resolution and metafiles record against
		/// its device context, but nothing is ever drawn on it and it is never disposed here.
		/// </summary>
		protected Graphics gfx = null;
		/// <summary>
		/// The Export overloads set strm or filename, never both, and GetExportTo turns that choice
		/// into exportTo.
		/// </summary>
		protected Stream strm = null;
		protected string filename = null;
		/// <summary>
		/// Null means infer: from the file extension for a file, or Bmp for a stream.
		/// </summary>
		protected ImageFormat imageFormat = null;
		/// <summary>
		/// Used only when the output is GIF; a non-null colorPalette forces PaletteQuantized
		/// regardless of this value.
		/// </summary>
		protected GifColorPalette gifPalette = GifColorPalette.OctreeQuantized;
		/// <summary>
		/// Caller's colors for the palette quantizer; GetPalette may insert or overwrite an entry
		/// in this same list.
		/// </summary>
		protected ArrayList colorPalette = null;
		protected ExportTo exportTo = ExportTo.File;
		/// <summary>
		/// Which source to paint, recomputed from chart and widget before every export.
		/// </summary>
		protected UsingImageClass usingClass = UsingImageClass.None;

		internal ImageExporter(Chart chart)
		{
			this.chart = chart;
		}

		internal ImageExporter(Widget widget)
		{
			this.widget = widget;
		}

		/// <summary>
		/// Returns every setting except the source to the same value as its field initializer, so
		/// each Export overload starts from a known state.
		/// </summary>
		protected void ResetToNulls()
		{
			this.gfx = null;
			this.strm = null;
			this.filename = null;
			this.imageFormat = null;
			this.gifPalette = GifColorPalette.OctreeQuantized;
			this.colorPalette = null;
			this.exportTo = ExportTo.File;
			this.usingClass = UsingImageClass.None;
		}

		/// <summary>
		/// The caller keeps g and s; neither is disposed by this class.
		/// </summary>
		internal void Export(Graphics g, Stream s, ImageFormat imageFormat)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.strm = s;
			this.imageFormat = imageFormat;

			this.Export();
		}

		internal void Export(Graphics g, Stream s, ImageFormat imageFormat, GifColorPalette gifPalette)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.strm = s;
			this.imageFormat = imageFormat;
			this.gifPalette = gifPalette;

			this.Export();
		}
		/// <summary>
		/// Passing colorArray overrides the gifPalette argument, because GetGifPalettes switches to
		/// PaletteQuantized whenever a list is present.
		/// </summary>
		internal void Export(Graphics g, Stream s, ImageFormat imageFormat, GifColorPalette gifPalette, ArrayList colorArray)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.strm = s;
			this.imageFormat = imageFormat;
			this.gifPalette = gifPalette;
			this.colorPalette = colorArray;

			this.Export();
		}

		/// <summary>
		/// No format is given, so it comes from the extension, e.g. "out.jpeg" gives Jpeg and
		/// "out.TIF" gives Tiff.
		/// </summary>
		internal void Export(Graphics g, string fileName)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.filename = fileName;

			this.Export();
		}

		/// <summary>
		/// gifPalette has an effect only if the extension resolves to gif.
		/// </summary>
		internal void Export(Graphics g, string fileName, GifColorPalette gifPalette)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.filename = fileName;
			this.gifPalette = gifPalette;

			this.Export();
		}

		internal void Export(Graphics g, string fileName, ImageFormat imageFormat)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.filename = fileName;
			this.imageFormat = imageFormat;

			this.Export();
		}

		internal void Export(Graphics g, string fileName, ImageFormat imageFormat,GifColorPalette gifPalette)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.filename = fileName;
			this.imageFormat = imageFormat;
			this.gifPalette = gifPalette;

			this.Export();
		}

		internal void Export(Graphics g, string fileName, ImageFormat imageFormat, GifColorPalette gifPalette, ArrayList colorArray)
		{
			this.ResetToNulls();
			this.gfx = g;
			this.filename = fileName;
			this.imageFormat = imageFormat;
			this.gifPalette = gifPalette;
			this.colorPalette = colorArray;

			this.Export();
		}

		/// <summary>
		/// A null imageFormat turns into Bmp in GetImageFormat, since a stream has no name to infer
		/// from.
		/// </summary>
		internal void Export(Stream s, ImageFormat imageFormat)
		{
			this.ResetToNulls();
			this.strm = s;
			this.imageFormat = imageFormat;

			this.Export();
		}

		internal void Export(Stream s, ImageFormat imageFormat, GifColorPalette gifPalette)
		{
			this.ResetToNulls();
			this.strm = s;
			this.imageFormat = imageFormat;
			this.gifPalette = gifPalette;

			this.Export();
		}

		/// <summary>
		/// No GifColorPalette is passed, but GetGifPalettes still selects PaletteQuantized because
		/// a list is present.
		/// </summary>
		internal void Export(Stream s, ImageFormat imageFormat, ArrayList colorArray)
		{
			this.ResetToNulls();
			this.strm = s;
			this.imageFormat = imageFormat;
			this.colorPalette = colorArray;

			this.Export();
		}

		/// <summary>
		/// Everything is inferred: a file destination, the format from the extension and Octree
		/// quantizing if that format is GIF.
		/// </summary>
		internal void Export(string fileName)
		{
			this.ResetToNulls();
			this.filename = fileName;

			this.Export();
		}

		internal void Export(string fileName, GifColorPalette gifPalette)
		{
			this.ResetToNulls();
			this.filename = fileName;
			this.gifPalette = gifPalette;

			this.Export();
		}

		internal void Export(string fileName, ArrayList colorArray)
		{
			this.ResetToNulls();
			this.filename = fileName;
			this.colorPalette = colorArray;

			this.Export();
		}

		internal void Export(string fileName, ImageFormat imageFormat)
		{
			this.ResetToNulls();
			this.filename = fileName;
			this.imageFormat = imageFormat;

			this.Export();
		}

		/// <summary>
		/// The order matters: GetImageFormat reads exportTo, so GetExportTo must run first, and
		/// both run only after GetUsingClass has confirmed a single source. Emf and Wmf take the
		/// metafile path. Every other format, including a null left by an unknown extension, takes
		/// the bitmap path.
		/// </summary>
		protected void Export()
		{
			try
			{
				this.GetUsingClass();
				
				if(this.usingClass != UsingImageClass.None)
				{
					this.GetExportTo();
					this.GetImageFormat();
					this.GetGifPalettes();

					if(imageFormat == ImageFormat.Emf || imageFormat == ImageFormat.Wmf)
						this.ExportWmf();
					else
						this.ExportBmp();
				}
			}
			catch(Exception e) 
			{
				// Any failure, such as an unwritable path, ends here; the caller receives no
				// exception and no return value to detect it.
				Debug.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// With both or neither destination set, exportTo keeps the File value from ResetToNulls.
		/// </summary>
		protected void GetExportTo()
		{
			if(this.filename != null && this.strm == null)
				this.exportTo = ExportTo.File;
			else if(this.filename == null && this.strm != null)
				this.exportTo = ExportTo.Stream;
		}

		/// <summary>
		/// Only fills in a missing format; a format passed by the caller is kept even if it
		/// disagrees with the file extension.
		/// </summary>
		protected void GetImageFormat()
		{
			if(this.imageFormat == null)
			{
				switch(this.exportTo)
				{
					case ExportTo.File:
						int pos = this.filename.LastIndexOf(".");
						string extension = "";
						// pos > 0 skips a name whose last dot is its first character, like ".png",
						// and pos + 1 < Length skips a trailing dot. E.g. "chart.PNG" gives pos 5
						// and extension "PNG", lower-cased to "png". An extension not listed below
						// leaves imageFormat null.
						if(pos > 0 && pos + 1 < this.filename.Length)
						{
							extension = this.filename.Substring(pos + 1, this.filename.Length - pos - 1);
							string extensionLower = extension.ToLower();

							switch(extensionLower)
							{
								case "bmp":
									this.imageFormat = ImageFormat.Bmp;
									break;
								case "emf":
									this.imageFormat = ImageFormat.Emf;
									break;
								case "exif":
									this.imageFormat = ImageFormat.Exif;
									break;
								case "gif":
									this.imageFormat = ImageFormat.Gif;
									break;
								case "ico":
								case "icon":
									this.imageFormat = ImageFormat.Icon;
									break;
								case "jpg":
								case "jpeg":
									this.imageFormat = ImageFormat.Jpeg;
									break;
								case "png":
									this.imageFormat = ImageFormat.Png;
									break;
								case "tiff":
								case "tif":
									this.imageFormat = ImageFormat.Tiff;
									break;
								case "wmf":
									this.imageFormat = ImageFormat.Wmf;
									break;
							}
						}
						break;
					case ExportTo.Stream:
						// A stream carries no name, so Bmp is the fixed default.
						this.imageFormat = ImageFormat.Bmp;
						break;
				}
			}
		}

		/// <summary>
		/// Runs after the caller's gifPalette is stored, so a supplied list wins even over WebSafe.
		/// </summary>
		protected void GetGifPalettes()
		{
			if(this.colorPalette != null)
				this.gifPalette = GifColorPalette.PaletteQuantized;
		}

		/// <summary>
		/// Starts from None so that a chart and a widget both set, or neither set, yields None, and
		/// no export happens.
		/// </summary>
		protected void GetUsingClass()
		{
			this.usingClass = UsingImageClass.None;

			if(this.chart != null && this.widget == null)
				this.usingClass = UsingImageClass.UsingChart;
			else if(this.chart == null && this.widget != null)
				this.usingClass = UsingImageClass.UsingWidget;
		}

		/// <summary>
		/// Draws the source at its own pixel size into a new bitmap and saves it through GDI+. GIF
		/// output goes through the quantizers unless WebSafe is chosen.
		/// </summary>
		protected void ExportBmp()
		{
			// Create new image.
			Size size = new Size(0, 0);
			switch(this.usingClass)
			{
				case UsingImageClass.UsingChart:
					size = new Size(this.chart.Size.Width, this.chart.Size.Height);
					break;
				case UsingImageClass.UsingWidget:
					size = new Size(this.widget.Size.Width, this.widget.Size.Height);
					break;
				default:
					return;
			}
			Rectangle rect = new Rectangle(new Point(0, 0), size);

			Bitmap bitmap = null;
			Graphics g = this.gfx;
			// The reference Graphics only sets the bitmap's resolution; g is then replaced by a
			// Graphics over the bitmap, so the caller's surface is left untouched.
			if (g==null) 
			{
				bitmap = new Bitmap(rect.Width, rect.Height);
			}
			else
			{
				bitmap = new Bitmap(rect.Width, rect.Height, g);
			}
			g = Graphics.FromImage(bitmap);
			PaintEventArgs pe = new PaintEventArgs(g, rect);

			switch(this.usingClass)
			{
				case UsingImageClass.UsingChart:
					// Paint receives the bitmap's Graphics and a clip rectangle covering the whole
					// image.
					this.chart.Paint(pe, false);
					break;
				case UsingImageClass.UsingWidget:
					this.widget.Paint(pe, false);
					break;
			}

			// Both quantizer modes reduce the image to a palette before writing. WebSafe saves the
			// full-color bitmap as is with the GDI+ GIF encoder.
			if(this.imageFormat == ImageFormat.Gif)
			{
				switch(this.gifPalette)
				{
					case GifColorPalette.OctreeQuantized:
					case GifColorPalette.PaletteQuantized:
						if(this.exportTo == ExportTo.Stream)
						{
							try
							{
								this.SaveGIFPaletteBitmap(bitmap, this.strm);
							}
							catch(FileNotFoundException fnf)
							{
								// The exception counts as the quantizer failing to load only if
								// its FileName starts with GSNetGif or VBChartGif, compared
								// case-insensitively, e.g. "gsnetgif, Culture=neutral" matches on
								// its first 8 characters. In that case the unquantized bitmap is
								// saved instead. The same check is also inside
								// SaveGIFPaletteBitmap, because a load failure can be raised at
								// this call, before that method's own handler runs. Any other
								// FileNotFoundException stops here and nothing is saved.
								if(fnf.FileName.Substring(0, "GSNetGif".Length).ToUpper() == "GSNetGif".ToUpper()
									|| fnf.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper())
								{
									bitmap.Save(this.strm, this.imageFormat);
								}
							}
						}
						else if(this.exportTo == ExportTo.File)
						{
							try
							{
								this.SaveGIFPaletteBitmap(bitmap, this.filename);
							}
							catch(FileNotFoundException fnf)
							{
								if(fnf.FileName.Substring(0, "GSNetGif".Length).ToUpper() == "GSNetGif".ToUpper()
									|| fnf.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper())
								{
									bitmap.Save(this.filename, this.imageFormat);
								}
							}
						}
						break;
					// Skips SaveGIFPaletteBitmap entirely, since that method writes nothing for
					// WebSafe.
					case GifColorPalette.WebSafe:
						if(this.exportTo == ExportTo.Stream)
							bitmap.Save(this.strm, this.imageFormat);
						else if(this.exportTo == ExportTo.File)
							bitmap.Save(this.filename, this.imageFormat);
						break;
				}
			}
			else
			{
				if(this.exportTo == ExportTo.Stream)
					bitmap.Save(this.strm, this.imageFormat);
				else if(this.exportTo == ExportTo.File)
					bitmap.Save(this.filename, this.imageFormat);
			}

			pe.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Records the source as vector drawing calls instead of pixels. A metafile needs a
		/// reference device context, taken from the caller's Graphics or, when there is none, from
		/// a temporary bitmap of the same size.
		/// </summary>
		protected void ExportWmf()
		{
			// Create new image.
			Size size = new Size(0, 0);
			switch(this.usingClass)
			{
				case UsingImageClass.UsingChart:
					size = new Size(this.chart.Size.Width, this.chart.Size.Height);
					break;
				case UsingImageClass.UsingWidget:
					size = new Size(this.widget.Size.Width, this.widget.Size.Height);
					break;
				default:
					return;
			}
			Rectangle rect = new Rectangle(new Point(0, 0), size);
			// The frame is in pixels, so the metafile bounds equal the source size, e.g. a 400 by
			// 300 chart gives a 400 by 300 frame.
			RectangleF rectf = new RectangleF(new PointF(0, 0), new SizeF(size.Width, size.Height));

			Bitmap bitmap = null;
			Graphics graphicsHolder = this.gfx;
			bool disposeG = false;
			if (graphicsHolder == null)
			{
				bitmap = new Bitmap(rect.Width, rect.Height);
				graphicsHolder = Graphics.FromImage(bitmap);
				disposeG = true;
			}

			// GetHdc locks graphicsHolder until ReleaseHdc below, so nothing may draw on it in
			// between; the handle serves only as the reference while the metafile is constructed.
			IntPtr hdc = graphicsHolder.GetHdc();
			Metafile wmf = null;
			FileStream wmfFileStream = null;

			if(this.exportTo == ExportTo.Stream)
				wmf = new Metafile(this.strm, hdc, rectf, MetafileFrameUnit.Pixel);
			else if(this.exportTo == ExportTo.File)
			{
				// FileMode.Create replaces any existing file of that name.
				wmfFileStream = new FileStream(this.filename, FileMode.Create);
				wmf = new Metafile(wmfFileStream, hdc, rectf, MetafileFrameUnit.Pixel);
			}

			if(wmf != null)
			{
				// Drawing goes through a Graphics opened on the metafile, so each Paint call is
				// recorded into it rather than rasterized.
				Graphics gTemp = Graphics.FromImage(wmf);
				PaintEventArgs pe = new PaintEventArgs(gTemp, rect);

				switch(this.usingClass)
				{
					case UsingImageClass.UsingChart:
						this.chart.Paint(pe, false);
						break;
					case UsingImageClass.UsingWidget:
						this.widget.Paint(pe, false);
						break;
				}
				
				pe.Dispose();
				gTemp.Dispose();
				// gTemp and wmf are disposed before the file stream is flushed and closed, so the
				// recording is complete when the file closes.
				wmf.Dispose();
			}

			// Released only after the metafile is finished. A stream destination is left open for
			// the caller.
			graphicsHolder.ReleaseHdc(hdc);
			if(wmfFileStream != null)
			{
				wmfFileStream.Flush();
				wmfFileStream.Close();
			}

			// Only the Graphics and bitmap created in this method are disposed; a caller's
			// Graphics stays usable.
			if (disposeG)
			{
				graphicsHolder.Dispose();
				bitmap.Dispose();
			}
		}

		internal void ExportToClipboard()
		{
			this.ExportToClipboard(null);
		}

		/// <summary>
		/// Unlike Export, this neither resets nor reads the export fields and has no catch, so
		/// failures reach the caller. Clipboard access requires the calling thread to be STA.
		/// </summary>
		internal void ExportToClipboard(Graphics g)
		{
			// Create new image.
			Size size = new Size(0, 0);
			// Called here directly because this path does not go through Export.
			this.GetUsingClass();
			switch(this.usingClass)
			{
				case UsingImageClass.UsingChart:
					size = new Size(this.chart.Size.Width, this.chart.Size.Height);
					break;
				case UsingImageClass.UsingWidget:
					size = new Size(this.widget.Size.Width, this.widget.Size.Height);
					break;
				default:
					return;
			}
			Rectangle rect = new Rectangle(new Point(0, 0), size);

			Bitmap bitmap = null;
			if (g==null) 
			{
				bitmap = new Bitmap(rect.Width, rect.Height);
			}
			else
			{
				bitmap = new Bitmap(rect.Width, rect.Height, g);
			}
			Graphics gTemp = Graphics.FromImage(bitmap);
			PaintEventArgs pe = new PaintEventArgs(gTemp, rect);

			switch(this.usingClass)
			{
				case UsingImageClass.UsingChart:
					this.chart.Paint(pe, false);
					break;
				case UsingImageClass.UsingWidget:
					this.widget.Paint(pe, false);
					break;
			}

			// copy set to true places the data on the system clipboard so that it stays there
			// after this process exits, which is why the local bitmap can be disposed right after.
			Clipboard.SetDataObject(bitmap, true);
			pe.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Returns the palette for PaletteQuantizer: the given list, or a new built-in list when
		/// oldArray is null, made to contain an entry with alpha 0. A given list is changed in
		/// place, so the caller's colorPalette may grow by one or lose its first color. A non-Color
		/// entry makes the foreach cast fail, and the catch then returns an empty list.
		/// </summary>
		public static ArrayList GetPalette(ArrayList oldArray)
		{
			try
			{
				ArrayList colorArray = null;
				if(oldArray == null)
				{
					// The built-in list has 256 entries, one of which has alpha 0, so the
					// transparency step below leaves it unchanged.
					colorArray = new ArrayList();
					colorArray.Add(Color.FromArgb(255,0,0,0));
					colorArray.Add(Color.FromArgb(255,128,0,0));
					colorArray.Add(Color.FromArgb(255,0,128,0));
					colorArray.Add(Color.FromArgb(255,128,128,0));
					colorArray.Add(Color.FromArgb(255,0,0,128));
					colorArray.Add(Color.FromArgb(255,128,0,128));
					colorArray.Add(Color.FromArgb(255,0,128,128));
					colorArray.Add(Color.FromArgb(255,192,192,192));
					colorArray.Add(Color.FromArgb(255,192,220,192));
					colorArray.Add(Color.FromArgb(255,166,202,240));
					colorArray.Add(Color.FromArgb(255,1,25,83));
					colorArray.Add(Color.FromArgb(255,1,37,92));
					colorArray.Add(Color.FromArgb(255,2,51,103));
					colorArray.Add(Color.FromArgb(255,18,66,114));
					colorArray.Add(Color.FromArgb(255,39,78,123));
					colorArray.Add(Color.FromArgb(255,101,63,107));
					colorArray.Add(Color.FromArgb(255,72,92,119));
					colorArray.Add(Color.FromArgb(255,89,74,121));
					colorArray.Add(Color.FromArgb(255,85,101,122));
					colorArray.Add(Color.FromArgb(255,122,89,127));
					colorArray.Add(Color.FromArgb(255,101,108,106));
					colorArray.Add(Color.FromArgb(255,111,116,111));
					colorArray.Add(Color.FromArgb(255,109,118,122));
					colorArray.Add(Color.FromArgb(255,120,119,97));
					colorArray.Add(Color.FromArgb(255,121,124,114));
					colorArray.Add(Color.FromArgb(255,1,52,154));
					colorArray.Add(Color.FromArgb(255,16,61,156));
					colorArray.Add(Color.FromArgb(255,15,63,160));
					colorArray.Add(Color.FromArgb(255,37,55,131));
					colorArray.Add(Color.FromArgb(255,24,69,158));
					colorArray.Add(Color.FromArgb(255,21,68,162));
					colorArray.Add(Color.FromArgb(255,35,71,137));
					colorArray.Add(Color.FromArgb(255,33,71,152));
					colorArray.Add(Color.FromArgb(255,43,93,130));
					colorArray.Add(Color.FromArgb(255,51,68,139));
					colorArray.Add(Color.FromArgb(255,48,79,159));
					colorArray.Add(Color.FromArgb(255,53,85,131));
					colorArray.Add(Color.FromArgb(255,49,81,151));
					colorArray.Add(Color.FromArgb(255,34,78,167));
					colorArray.Add(Color.FromArgb(255,41,84,170));
					colorArray.Add(Color.FromArgb(255,50,91,173));
					colorArray.Add(Color.FromArgb(255,54,94,176));
					colorArray.Add(Color.FromArgb(255,53,101,136));
					colorArray.Add(Color.FromArgb(255,60,97,168));
					colorArray.Add(Color.FromArgb(255,59,99,177));
					colorArray.Add(Color.FromArgb(255,68,93,134));
					colorArray.Add(Color.FromArgb(255,67,91,150));
					colorArray.Add(Color.FromArgb(255,86,93,151));
					colorArray.Add(Color.FromArgb(255,64,102,142));
					colorArray.Add(Color.FromArgb(255,76,105,153));
					colorArray.Add(Color.FromArgb(255,75,116,150));
					colorArray.Add(Color.FromArgb(255,81,103,140));
					colorArray.Add(Color.FromArgb(255,84,106,147));
					colorArray.Add(Color.FromArgb(255,91,113,146));
					colorArray.Add(Color.FromArgb(255,75,107,172));
					colorArray.Add(Color.FromArgb(255,65,103,180));
					colorArray.Add(Color.FromArgb(255,77,113,184));
					colorArray.Add(Color.FromArgb(255,90,104,162));
					colorArray.Add(Color.FromArgb(255,90,115,160));
					colorArray.Add(Color.FromArgb(255,90,123,189));
					colorArray.Add(Color.FromArgb(255,101,87,130));
					colorArray.Add(Color.FromArgb(255,106,108,158));
					colorArray.Add(Color.FromArgb(255,101,115,130));
					colorArray.Add(Color.FromArgb(255,103,121,149));
					colorArray.Add(Color.FromArgb(255,112,99,139));
					colorArray.Add(Color.FromArgb(255,122,110,148));
					colorArray.Add(Color.FromArgb(255,101,122,165));
					colorArray.Add(Color.FromArgb(255,116,124,172));
					colorArray.Add(Color.FromArgb(255,93,126,192));
					colorArray.Add(Color.FromArgb(255,96,127,192));
					colorArray.Add(Color.FromArgb(0,72,254,42));
					colorArray.Add(Color.FromArgb(255,90,128,160));
					colorArray.Add(Color.FromArgb(255,97,130,159));
					colorArray.Add(Color.FromArgb(255,119,129,138));
					colorArray.Add(Color.FromArgb(255,118,133,154));
					colorArray.Add(Color.FromArgb(255,107,131,169));
					colorArray.Add(Color.FromArgb(255,105,132,186));
					colorArray.Add(Color.FromArgb(255,118,138,170));
					colorArray.Add(Color.FromArgb(255,117,137,180));
					colorArray.Add(Color.FromArgb(255,118,145,173));
					colorArray.Add(Color.FromArgb(255,124,152,183));
					colorArray.Add(Color.FromArgb(255,95,128,192));
					colorArray.Add(Color.FromArgb(255,102,133,195));
					colorArray.Add(Color.FromArgb(255,112,141,199));
					colorArray.Add(Color.FromArgb(255,120,147,202));
					colorArray.Add(Color.FromArgb(255,154,53,53));
					colorArray.Add(Color.FromArgb(255,131,72,91));
					colorArray.Add(Color.FromArgb(255,143,87,104));
					colorArray.Add(Color.FromArgb(255,129,123,92));
					colorArray.Add(Color.FromArgb(255,156,124,68));
					colorArray.Add(Color.FromArgb(255,129,126,101));
					colorArray.Add(Color.FromArgb(255,154,105,120));
					colorArray.Add(Color.FromArgb(255,169,83,82));
					colorArray.Add(Color.FromArgb(255,165,125,70));
					colorArray.Add(Color.FromArgb(255,160,125,80));
					colorArray.Add(Color.FromArgb(255,176,109,114));
					colorArray.Add(Color.FromArgb(255,205,53,2));
					colorArray.Add(Color.FromArgb(255,209,67,19));
					colorArray.Add(Color.FromArgb(255,210,85,47));
					colorArray.Add(Color.FromArgb(255,230,67,21));
					colorArray.Add(Color.FromArgb(255,243,88,46));
					colorArray.Add(Color.FromArgb(255,255,97,53));
					colorArray.Add(Color.FromArgb(255,201,92,71));
					colorArray.Add(Color.FromArgb(255,214,107,79));
					colorArray.Add(Color.FromArgb(255,205,117,105));
					colorArray.Add(Color.FromArgb(255,245,112,74));
					colorArray.Add(Color.FromArgb(255,131,101,136));
					colorArray.Add(Color.FromArgb(255,139,110,144));
					colorArray.Add(Color.FromArgb(255,130,120,156));
					colorArray.Add(Color.FromArgb(255,146,124,155));
					colorArray.Add(Color.FromArgb(255,162,117,131));
					colorArray.Add(Color.FromArgb(255,141,133,94));
					colorArray.Add(Color.FromArgb(255,156,131,72));
					colorArray.Add(Color.FromArgb(255,151,133,83));
					colorArray.Add(Color.FromArgb(255,157,144,92));
					colorArray.Add(Color.FromArgb(255,137,132,102));
					colorArray.Add(Color.FromArgb(255,135,136,120));
					colorArray.Add(Color.FromArgb(255,147,139,102));
					colorArray.Add(Color.FromArgb(255,148,143,115));
					colorArray.Add(Color.FromArgb(255,156,146,106));
					colorArray.Add(Color.FromArgb(255,148,145,122));
					colorArray.Add(Color.FromArgb(255,168,136,73));
					colorArray.Add(Color.FromArgb(255,168,138,88));
					colorArray.Add(Color.FromArgb(255,172,147,90));
					colorArray.Add(Color.FromArgb(255,178,138,82));
					colorArray.Add(Color.FromArgb(255,186,153,69));
					colorArray.Add(Color.FromArgb(255,179,150,91));
					colorArray.Add(Color.FromArgb(255,174,139,100));
					colorArray.Add(Color.FromArgb(255,166,154,107));
					colorArray.Add(Color.FromArgb(255,161,151,114));
					colorArray.Add(Color.FromArgb(255,182,154,101));
					colorArray.Add(Color.FromArgb(255,190,162,81));
					colorArray.Add(Color.FromArgb(255,172,160,117));
					colorArray.Add(Color.FromArgb(255,183,161,103));
					colorArray.Add(Color.FromArgb(255,182,163,119));
					colorArray.Add(Color.FromArgb(255,205,168,63));
					colorArray.Add(Color.FromArgb(255,218,174,52));
					colorArray.Add(Color.FromArgb(255,221,177,53));
					colorArray.Add(Color.FromArgb(255,255,154,1));
					colorArray.Add(Color.FromArgb(255,255,161,18));
					colorArray.Add(Color.FromArgb(255,235,184,44));
					colorArray.Add(Color.FromArgb(255,228,182,52));
					colorArray.Add(Color.FromArgb(255,247,190,36));
					colorArray.Add(Color.FromArgb(255,200,155,94));
					colorArray.Add(Color.FromArgb(255,192,153,104));
					colorArray.Add(Color.FromArgb(255,223,130,103));
					colorArray.Add(Color.FromArgb(255,215,132,118));
					colorArray.Add(Color.FromArgb(255,201,167,68));
					colorArray.Add(Color.FromArgb(255,196,167,87));
					colorArray.Add(Color.FromArgb(255,209,173,70));
					colorArray.Add(Color.FromArgb(255,212,169,91));
					colorArray.Add(Color.FromArgb(255,213,177,73));
					colorArray.Add(Color.FromArgb(255,198,166,102));
					colorArray.Add(Color.FromArgb(255,196,168,123));
					colorArray.Add(Color.FromArgb(255,219,172,112));
					colorArray.Add(Color.FromArgb(255,219,183,106));
					colorArray.Add(Color.FromArgb(255,217,185,115));
					colorArray.Add(Color.FromArgb(255,255,131,91));
					colorArray.Add(Color.FromArgb(255,249,143,109));
					colorArray.Add(Color.FromArgb(255,227,186,108));
					colorArray.Add(Color.FromArgb(255,229,186,112));
					colorArray.Add(Color.FromArgb(255,255,164,123));
					colorArray.Add(Color.FromArgb(255,207,195,127));
					colorArray.Add(Color.FromArgb(255,253,204,94));
					colorArray.Add(Color.FromArgb(255,235,194,108));
					colorArray.Add(Color.FromArgb(255,233,197,117));
					colorArray.Add(Color.FromArgb(255,252,204,104));
					colorArray.Add(Color.FromArgb(255,249,204,115));
					colorArray.Add(Color.FromArgb(255,251,208,106));
					colorArray.Add(Color.FromArgb(255,253,209,117));
					colorArray.Add(Color.FromArgb(255,128,137,140));
					colorArray.Add(Color.FromArgb(255,136,144,145));
					colorArray.Add(Color.FromArgb(255,151,150,130));
					colorArray.Add(Color.FromArgb(255,144,149,148));
					colorArray.Add(Color.FromArgb(255,137,131,165));
					colorArray.Add(Color.FromArgb(255,137,140,180));
					colorArray.Add(Color.FromArgb(255,140,154,168));
					colorArray.Add(Color.FromArgb(255,133,151,180));
					colorArray.Add(Color.FromArgb(255,149,137,167));
					colorArray.Add(Color.FromArgb(255,149,152,188));
					colorArray.Add(Color.FromArgb(255,138,168,188));
					colorArray.Add(Color.FromArgb(255,175,135,148));
					colorArray.Add(Color.FromArgb(255,169,154,129));
					colorArray.Add(Color.FromArgb(255,187,135,134));
					colorArray.Add(Color.FromArgb(255,178,138,148));
					colorArray.Add(Color.FromArgb(255,184,146,156));
					colorArray.Add(Color.FromArgb(255,168,149,173));
					colorArray.Add(Color.FromArgb(255,170,163,131));
					colorArray.Add(Color.FromArgb(255,184,165,128));
					colorArray.Add(Color.FromArgb(255,181,166,157));
					colorArray.Add(Color.FromArgb(255,162,175,186));
					colorArray.Add(Color.FromArgb(255,189,185,170));
					colorArray.Add(Color.FromArgb(255,130,155,206));
					colorArray.Add(Color.FromArgb(255,134,158,208));
					colorArray.Add(Color.FromArgb(255,146,155,196));
					colorArray.Add(Color.FromArgb(255,142,169,193));
					colorArray.Add(Color.FromArgb(255,140,163,209));
					colorArray.Add(Color.FromArgb(255,153,168,199));
					colorArray.Add(Color.FromArgb(255,148,170,213));
					colorArray.Add(Color.FromArgb(255,157,177,216));
					colorArray.Add(Color.FromArgb(255,164,166,193));
					colorArray.Add(Color.FromArgb(255,171,179,198));
					colorArray.Add(Color.FromArgb(255,167,185,220));
					colorArray.Add(Color.FromArgb(255,181,179,205));
					colorArray.Add(Color.FromArgb(255,181,188,211));
					colorArray.Add(Color.FromArgb(255,173,190,224));
					colorArray.Add(Color.FromArgb(255,178,196,217));
					colorArray.Add(Color.FromArgb(255,174,192,224));
					colorArray.Add(Color.FromArgb(255,174,212,224));
					colorArray.Add(Color.FromArgb(255,184,198,227));
					colorArray.Add(Color.FromArgb(255,185,218,229));
					colorArray.Add(Color.FromArgb(255,202,145,142));
					colorArray.Add(Color.FromArgb(255,196,172,134));
					colorArray.Add(Color.FromArgb(255,203,161,158));
					colorArray.Add(Color.FromArgb(255,203,177,134));
					colorArray.Add(Color.FromArgb(255,207,185,151));
					colorArray.Add(Color.FromArgb(255,210,186,132));
					colorArray.Add(Color.FromArgb(255,215,189,148));
					colorArray.Add(Color.FromArgb(255,213,168,167));
					colorArray.Add(Color.FromArgb(255,234,155,132));
					colorArray.Add(Color.FromArgb(255,253,172,140));
					colorArray.Add(Color.FromArgb(255,193,191,193));
					colorArray.Add(Color.FromArgb(255,206,194,135));
					colorArray.Add(Color.FromArgb(255,214,198,136));
					colorArray.Add(Color.FromArgb(255,219,204,145));
					colorArray.Add(Color.FromArgb(255,218,209,141));
					colorArray.Add(Color.FromArgb(255,215,209,154));
					colorArray.Add(Color.FromArgb(255,231,196,135));
					colorArray.Add(Color.FromArgb(255,225,213,143));
					colorArray.Add(Color.FromArgb(255,231,217,148));
					colorArray.Add(Color.FromArgb(255,251,212,129));
					colorArray.Add(Color.FromArgb(255,255,199,172));
					colorArray.Add(Color.FromArgb(255,202,205,219));
					colorArray.Add(Color.FromArgb(255,193,205,230));
					colorArray.Add(Color.FromArgb(255,200,211,233));
					colorArray.Add(Color.FromArgb(255,211,220,237));
					colorArray.Add(Color.FromArgb(255,213,222,240));
					colorArray.Add(Color.FromArgb(255,201,226,228));
					colorArray.Add(Color.FromArgb(255,201,231,242));
					colorArray.Add(Color.FromArgb(255,216,227,232));
					colorArray.Add(Color.FromArgb(255,219,227,241));
					colorArray.Add(Color.FromArgb(255,228,233,237));
					colorArray.Add(Color.FromArgb(255,229,234,244));
					colorArray.Add(Color.FromArgb(255,236,241,248));
					colorArray.Add(Color.FromArgb(255,240,239,243));
					colorArray.Add(Color.FromArgb(255,253,253,254));
					colorArray.Add(Color.FromArgb(255,255,251,240));
					colorArray.Add(Color.FromArgb(255,160,160,164));
					colorArray.Add(Color.FromArgb(255,128,128,128));
					colorArray.Add(Color.FromArgb(255,255,0,0));
					colorArray.Add(Color.FromArgb(255,0,255,0));
					colorArray.Add(Color.FromArgb(255,255,255,0));
					colorArray.Add(Color.FromArgb(255,0,0,255));
					colorArray.Add(Color.FromArgb(255,255,0,255));
					colorArray.Add(Color.FromArgb(255,0,255,255));
					colorArray.Add(Color.FromArgb(255,255,255,255));
				}
				else
				{
					colorArray = oldArray;
				}

				// See if a transparent color is in there, if not we will add one.
				bool transparentInPal = false;
				// The first entry with alpha 0 ends the scan; its RGB values do not matter.
				foreach(Color c in colorArray)
				{
					if(c.A == 0)
					{
						transparentInPal = true;
						break;
					}
				}

				// Adds transparent white. With fewer than 256 colors it goes in front, e.g. 10
				// colors become 11 with the transparent one at index 0. With 256 or more it
				// overwrites index 0 and the count stays the same; 256 is the most a GIF palette
				// can hold.
				if(!transparentInPal)
				{
					Color transparentColor = Color.FromArgb(0,255,255,255);
					if(colorArray.Count < 256)
						colorArray.Insert(0, transparentColor);
					else
						colorArray[0] = transparentColor;
				}

				return colorArray;
			}
			catch(Exception e) 
			{
				Debug.WriteLine(e.Message);
			}

			// Reached only after an exception; callers get an empty list, never null.
			return new ArrayList();
		}

		/// <summary>
		/// Quantizes a rendered image and writes it as GIF to a stream. PaletteQuantized maps
		/// pixels onto the colors from GetPalette, while OctreeQuantized derives its palette from
		/// the image itself. The quantized copy is a separate bitmap disposed after saving, and the
		/// input image is not disposed here. Any other gifPalette value writes nothing.
		/// </summary>
		protected void SaveGIFPaletteBitmap(Image image, Stream stream)
		{
			try
			{
				if(this.gifPalette == GifColorPalette.PaletteQuantized)
				{
					// A null colorPalette, possible when PaletteQuantized is passed without
					// colors, gets the built-in 256-color list.
					PaletteQuantizer pQuantizer = new PaletteQuantizer(GetPalette(this.colorPalette));
					using(Bitmap bmap = pQuantizer.Quantize(image))
					{
						bmap.Save(stream, ImageFormat.Gif);
					}
				}
				else if(this.gifPalette == GifColorPalette.OctreeQuantized)
				{
					OctreeQuantizer oQuantizer = new OctreeQuantizer(255, 8);
					using(Bitmap bmap = oQuantizer.Quantize(image))
					{
						bmap.Save(stream, ImageFormat.Gif);
					}
				}
			}
			catch(FileNotFoundException fnf)
			{
				if(fnf.FileName.Substring(0, "GSNetGif".Length).ToUpper() == "GSNetGif".ToUpper()
					|| fnf.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper())
				{
					// Falls back to the unquantized image in imageFormat, which is Gif whenever
					// this method is reached from ExportBmp.
					image.Save(stream, this.imageFormat);
				}
			}
			catch(Exception e) 
			{
				// Any other failure is only logged, and no image is written to the stream.
				System.Diagnostics.Debug.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// File counterpart of the stream overload, with the same branches and fallback.
		/// </summary>
		protected void SaveGIFPaletteBitmap(Image image, string filename)
		{
			try
			{
				if(this.gifPalette == GifColorPalette.PaletteQuantized)
				{
					PaletteQuantizer pQuantizer = new PaletteQuantizer(GetPalette(this.colorPalette));
					using(Bitmap bmap = pQuantizer.Quantize(image))
					{
						bmap.Save(filename, ImageFormat.Gif);
					}
				}
				else if(this.gifPalette == GifColorPalette.OctreeQuantized)
				{
					OctreeQuantizer oQuantizer = new OctreeQuantizer(255, 8);
					using(Bitmap bmap = oQuantizer.Quantize(image))
					{
						bmap.Save(filename, ImageFormat.Gif);
					}
				}
			}
			catch(FileNotFoundException fnf)
			{
				if(fnf.FileName.Substring(0, "GSNetGif".Length).ToUpper() == "GSNetGif".ToUpper()
					|| fnf.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper())
				{
					image.Save(filename, this.imageFormat);
				}
			}
			catch(Exception e) 
			{
				Debug.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// Renders the source and returns the colors the Octree quantizer chose for it. It calls
		/// neither ResetToNulls nor GetImageFormat, and it reads gfx as left by the last Export or
		/// by construction.
		/// </summary>
		internal ArrayList GetOctreeQuantizedPalette()
		{
			ArrayList paletteArray = new ArrayList();

			Bitmap bitmap = null;
			Graphics g = this.gfx;
			try
			{
				// Create new image.
				Size size = new Size(0, 0);
				this.GetUsingClass();
				switch(this.usingClass)
				{
					case UsingImageClass.UsingChart:
						size = new Size(this.chart.Size.Width, this.chart.Size.Height);
						break;
					case UsingImageClass.UsingWidget:
						size = new Size(this.widget.Size.Width, this.widget.Size.Height);
						break;
					default:
						// Without exactly one source the result is an empty list, the same as
						// after a failure.
						return new ArrayList();
				}
				Rectangle rect = new Rectangle(new Point(0, 0), size);

				if (g==null) 
				{
					bitmap = new Bitmap(rect.Width, rect.Height);
				}
				else
				{
					bitmap = new Bitmap(rect.Width, rect.Height, g);
				}
				g = Graphics.FromImage(bitmap);

				PaintEventArgs pe = new PaintEventArgs(g, rect);

				switch(this.usingClass)
				{
					case UsingImageClass.UsingChart:
						this.chart.Paint(pe, false);
						break;
					case UsingImageClass.UsingWidget:
						this.widget.Paint(pe, false);
						break;
				}

				OctreeQuantizer oQuantizer = new OctreeQuantizer(255, 8);
				using(Bitmap bmap = oQuantizer.Quantize(bitmap))
				{
					paletteArray.Clear();
					// The palette is read from the quantizer after Quantize has run; the quantized
					// bitmap itself is discarded unused.
					paletteArray = oQuantizer.GetPaletteArray();
				}

				pe.Dispose();
				bitmap.Dispose();
			}
			catch(FileNotFoundException fnf)
			{
				// If the quantizer cannot load, the method returns whatever palette entries the
				// rendered bitmap has, which may be none.
				if(fnf.FileName.Substring(0, "GSNetGif".Length).ToUpper() == "GSNetGif".ToUpper()
					|| fnf.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper())
				{
					paletteArray.Clear();
					if(bitmap != null && bitmap.Palette != null && bitmap.Palette.Entries.Length > 0)
					{
						for(int i = 0; i < bitmap.Palette.Entries.Length; i++)
							paletteArray.Add(bitmap.Palette.Entries[i]);
					}
				}
			}
			catch(Exception e) 
			{
				Debug.WriteLine(e.Message);
			}

			// Empty after any failure other than the handled load failure.
			return paletteArray;
		}
	}
}
