/*
 * Renders a chart widget as an HTML img element on an ASP.NET page, and keeps design-time and
 * run-time image files for it. In OnInit the control gives the widget a default size and
 * subscribes ByteStream_PreRender. At render time AddAttributesToRender picks the output path. In
 * WriteToDisk mode, or at design time, ExportWidget paints the widget to a bitmap and saves a
 * file, and the src points at that file. In ByteStream mode the src points back at the same page
 * with a GSNetWebWidgetID query value, and the later request is served by ByteStream_PreRender.
 * OnUnload hands the active delete settings to WebControlHelper for cleanup, and ViewState helpers
 * round-trip widget properties as UTF-8 text.
 */
using System;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using SolvoTro.GSNet.Charting;
using Widget = SolvoTro.GSNet.Widgets.Widget;
using System.IO;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Web.SessionState;
using System.Web.Caching;
using System.Text;
using System.Xml.XPath;
using System.Xml.Xsl;
using SolvoTro.GSNet.Designer;
using SolvoTro.GSNet.Widgets;
using SolvoTro.IxsaVex.Widgets;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Widgets
{
	/// <summary>
	/// The Designer and ControlBuilder attributes attach WebWidgetControlDesigner and
	/// WebWidgetControlBuilder, and LicenseProvider supplies the license that the constructor
	/// validates.
	/// </summary>
	[
	ToolboxData("<{0}:GSNetWebWidget runat=server></{0}:GSNetWebWidget>"), 
	DefaultProperty("Text"), 
	LicenseProvider(typeof(SolvoTro.IxsaVex.Charting.AlsaBexProvider)), 
	Designer(typeof(WebWidgetControlDesigner)), 
	ControlBuilderAttribute(typeof(WebWidgetControlBuilder)), 
	ToolboxBitmapAttribute(typeof(SolvoTro.IxsaVex.Charting.GalriRexChart), "GSNetWebWidget.bmp")
	]

	public class GSNetWebWidget : System.Web.UI.WebControls.WebControl
	{
		/// <summary>
		/// The appearance overrides below only hide the base properties from the property grid;
		/// each getter returns the base value, and setting still goes through the base setter.
		/// </summary>
		[
			Category("Appearance"),
			Browsable(false)
		]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
		}

		[
			Category("Appearance"),
			Browsable(false)
		]
		public override System.Drawing.Color BorderColor
		{
			get
			{
				return base.BorderColor;
			}
		}

		[
			Category("Appearance"),
			Browsable(false)
		]
		public override Unit BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
		}

		[
			Category("Appearance"),
			Browsable(false)
		]
		public override FontInfo Font
		{
			get
			{
				return base.Font;
			}
		}

		[
		Category("Appearance"),
		Browsable(false)
		]
		public override string CssClass
		{
			get
			{
				return base.CssClass;
			}
		}

		[
		Category("Appearance"),
		Browsable(false)
		]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
		}

		public override Unit Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// While allowAutoSizeToOccur is false, as OnInit sets it, or before OnInit has set
				// HasBeenInitialized, the new width is stored without touching the designer.
				System.Drawing.Size oldSize = new System.Drawing.Size((int)Width.Value, (int)Height.Value);
				base.Width = value;

				// When the height is already positive, the designer is marked dirty and the setter
				// returns at this point.
				if( allowAutoSizeToOccur == true && HasBeenInitialized == true )
				{
					if( Height.Value > 0 )
					{
						System.Drawing.Size newSize = new System.Drawing.Size((int)Width.Value, (int)Height.Value);
				
						if( controlDesigner != null )
							controlDesigner.IsDirty = true;
						return;
					}
				}

				if( allowAutoSizeToOccur == true && HasBeenInitialized == true )
				{
					if( Height.Value > 0 && theWidget != null )
					{
						theWidget.Size = new System.Drawing.Size((int)Width.Value, (int)Height.Value);
					}
				}
			}
		}

		public override Unit Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				System.Drawing.Size oldSize = new System.Drawing.Size((int)Width.Value, (int)Height.Value);
				base.Height = value;

				// Mirrors the Width setter with the roles of width and height swapped.
				if( allowAutoSizeToOccur == true & HasBeenInitialized == true)
				{
					if( Width.Value > 0 )
					{
						System.Drawing.Size newSize = new System.Drawing.Size((int)Width.Value, (int)Height.Value);
				
						if( controlDesigner != null )
							controlDesigner.IsDirty = true;
						return;
					}
				}

				if( allowAutoSizeToOccur == true & HasBeenInitialized == true)
				{
					if( Width.Value > 0 && theWidget != null )
					{
						theWidget.Size = new System.Drawing.Size((int)Width.Value, (int)Height.Value);
					}
				}
			}
		}

		[
		Category("Image Files"),
		Browsable(true)
		]
		public ImageFormat ImageFormat
		{
			get
			{
				return propImageFormat;
			}
			set
			{
				propImageFormat = value;
			}
		}

		/// <summary>
		/// Defaults to PNG; ByteStream mode passes it to WebControlHelper to get the content type
		/// and header.
		/// </summary>
		internal System.Drawing.Imaging.ImageFormat propImageFormat = System.Drawing.Imaging.ImageFormat.Png;

		[
		Editor(typeof(PropertyGridUITypeEditor), typeof(UITypeEditor)),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(SolvoTro.GSNet.Charting.PropertyGridTypeConverter)),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerDefaultProperty),
		Category("Widget"),
		Description("Expand to see all of the Graphic Server Widget options")
		]
		public Widget Widget
		{
			// Returns null when the license check in the constructor failed, so callers such as
			// OnInit test for null first.
			get
			{
				Widget theWidget = this.theWidget;
				return theWidget;
			}
		}

		/// <summary>
		/// Set to null by the constructor when licensing fails; every painting and ViewState method
		/// checks it before use.
		/// </summary>
		internal Widget theWidget = new Widget();

		[
		Description("Set to true to log the names of all deleted files."),
		Browsable(true),
		Category("Image Files"),
		DefaultValue(false)
		]
		public bool LogDeletedFiles
		{
			get
			{
				return propLogDeletedFiles;
			}
			set
			{
				propLogDeletedFiles = value;
			}
		}

		internal bool propLogDeletedFiles = false;

		[
		Category("Image Files"),
		Description("Defines where the RunTime Images Folder is located"),
		Browsable(true),
		DefaultValue(SolvoTro.IxsaVex.Charting.RunTimeImagesFolderLocation.UnderDefaultWebSite)
		]
		public SolvoTro.IxsaVex.Charting.RunTimeImagesFolderLocation RunTimeImagesFolderLocation
		{
			get
			{
				return propRunTimeImagesFolderLocation;
			}
			set
			{
				propRunTimeImagesFolderLocation = value;
			}
		}

		SolvoTro.IxsaVex.Charting.RunTimeImagesFolderLocation propRunTimeImagesFolderLocation = SolvoTro.IxsaVex.Charting.RunTimeImagesFolderLocation.UnderDefaultWebSite;

		[
		Description("Defines the name of the Run Time Directory"),
		DefaultValue(""),
		Browsable(true),
		Category("Image Files")
		]
		public string RunTimeDir
		{
			get
			{
				return propRunTimeDir;
			}
			set
			{
				propRunTimeDir = value;
			}
		}

		string propRunTimeDir = "";

		[
		Category("Image Files"),
		Description("Defines the number of run-time files to delete."),
		DefaultValue(-1),
		Browsable(true)
		]
		public int FilesToDelete
		{
			get
			{
				return propFilesToDelete;
			}
			set
			{
				propFilesToDelete = value;
			}
		}

		/// <summary>
		/// FilesToDelete and MinutesOld are passed by value to ConstructImageFileName next to the
		/// ref fields activeFilesToDelete and activeMinutesOld, and OnUnload uses only the active
		/// values.
		/// </summary>
		int propFilesToDelete = -1;

		[
		Description("Defines the amount of time to wait before deleting run-time files."),
		Browsable(true),
		DefaultValue(-1),
		Category("Image Files")
		]
		public int MinutesOld
		{
			get
			{
				return propMinutesOld;
			}
			set
			{
				propMinutesOld = value;
			}
		}

		int propMinutesOld = -1;

		internal bool propDeleteASPNetTempFiles = true;
		[
		Category("Image Files"),
		Browsable(true),
		Description("Set to true to delete files in the ASPNET Temporary Files folder."),
		DefaultValue(true)
		]
		public bool DeleteASPNetTempFiles
		{
			get
			{
				return propDeleteASPNetTempFiles;
			}
			set
			{
				propDeleteASPNetTempFiles = value;
			}
		}

		internal SolvoTro.IxsaVex.Charting.DeleteASPNetTempFileMode propDeleteASPNetTempFileMode = SolvoTro.IxsaVex.Charting.DeleteASPNetTempFileMode.OnlyWebControlFiles;
		[
		Category("Image Files"),
		Browsable(true),
		Description("Sets whether to delete all files or just the ones created by the web control."),
		DefaultValue(SolvoTro.IxsaVex.Charting.DeleteASPNetTempFileMode.OnlyWebControlFiles)
		]
		public SolvoTro.IxsaVex.Charting.DeleteASPNetTempFileMode DeleteASPNetTempFileMode
		{
			get
			{
				return propDeleteASPNetTempFileMode;
			}
			set
			{
				propDeleteASPNetTempFileMode = value;
			}
		}


		internal bool propInDesignTime = false;
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool InDesignTime
		{
			get
			{
				return propInDesignTime;
			}
			// Turning design time on also turns on the widget's AutoInvalidate, and turning it off
			// turns that off.
			set
			{
				propInDesignTime = value;
				if( theWidget != null )
				{
					this.Widget.AutoInvalidate = propInDesignTime;
				}
			}
		}

		private string propRuntimeImageFileName = "";
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string RuntimeImageFileName
		{
			// Set during AddAttributesToRender to the src written for the disk or animated GIF
			// path; the ByteStream path leaves it unchanged.
			get
			{
				return propRuntimeImageFileName;
			}
		}

		private SolvoTro.IxsaVex.Charting.ImageFileMode propImageFileMode = SolvoTro.IxsaVex.Charting.ImageFileMode.WriteToDisk;
		[
		Category("Image Files"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true),
		DefaultValue(SolvoTro.IxsaVex.Charting.ImageFileMode.WriteToDisk),
		Description("Determines how the image file will get created.")
		]
		public SolvoTro.IxsaVex.Charting.ImageFileMode ImageFileMode
		{
			get
			{
				return propImageFileMode;
			}
			set
			{
				propImageFileMode = value;
			}
		}

		internal SolvoTro.IxsaVex.Charting.AlsaBex license = null;

		private string propImageHardDiskFolder = string.Empty;
		[
        Category("Image Files"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("Sets physical image folder when RunTimeImagesFolderLocation is UserDefined"),
		Browsable(true),
		DefaultValue("")
		]
		public string ImageHardDiskFolder
		{
			get
			{
				return propImageHardDiskFolder;
			}
			set
			{
				propImageHardDiskFolder = value;
			}
		}

		private string propImageVirtualDirectory = string.Empty;
		[
		Category("Image Files"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("Sets virtual image folder when RunTimeImagesFolderLocation is UserDefined"),
		Browsable(true),
		DefaultValue("")
		]
		public string ImageVirtualDirectory
		{
			get
			{
				return propImageVirtualDirectory;
			}
			set
			{
				propImageVirtualDirectory = value;
			}
		}

		internal bool propAnimatedGifEnabled = false;
		[
		Category("Widget"),
		Browsable(true),
		DefaultValue(false),
		Description("Set to true to use AnimatedGif as image displayed in web browser.")
		]
		public bool AnimatedGifEnabled
		{
			get
			{
				return propAnimatedGifEnabled;
			}
			set
			{
				propAnimatedGifEnabled = value;
			}
		}


		internal SolvoTro.IxsaVex.Charting.ByteStreamPageMode propByteStreamPageMode = SolvoTro.IxsaVex.Charting.ByteStreamPageMode.RelativeUrl;
		[
		Category("Image Files"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true),
		DefaultValue(SolvoTro.IxsaVex.Charting.ByteStreamPageMode.RelativeUrl),
		Description("Specifies how the image bytestream is requested and returned to the page.")
		]
		public SolvoTro.IxsaVex.Charting.ByteStreamPageMode ByteStreamPageMode
		{
			get
			{
				return propByteStreamPageMode;
			}
			set
			{
				propByteStreamPageMode = value;
			}
		}


		/// <summary>
		/// Filled by ConstructImageFileName through ref arguments, then reused by ExportWidget for
		/// saving and by OnUnload for cleanup.
		/// </summary>
		string runTimeImageDir = "";
		string designTimeImageDir = "";

		string imageFilename = "";
		/// <summary>
		/// The map name is built from uniqueFilename plus "_map", or from "widgetmap" when
		/// uniqueFilename is null.
		/// </summary>
		string uniqueFilename = "";

		/// <summary>
		/// Replaced in AddAttributesToRender with "dsgtime_" plus ClientID plus ".img", so each
		/// control on a design surface has its own file.
		/// </summary>
		string designTimeFileName = "dsgtimeWidget.img";

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set from outside this class; when present, size changes mark it dirty and
		/// RegenDesignTimeHtml asks it to rebuild its HTML.
		/// </summary>
		internal System.Web.UI.Design.ControlDesigner controlDesigner = null;
        internal bool HasBeenInitialized = false;

		// Auto delete

        internal int activeFilesToDelete = 20;
		/// <summary>
		/// These start at 20 files and 30 minutes and can be changed by ConstructImageFileName,
		/// which receives them by ref.
		/// </summary>
		internal int activeMinutesOld = 30;

		internal bool allowAutoSizeToOccur = true; // Set to false somewhere before Charting. Set back to true after charting.


		/// <summary>
		/// Prefix given to run-time image names and to the OnUnload cleanup, which it can use to
		/// pick out this control's files.
		/// </summary>
		string tempFilePrefix = "GSImg";
		string deleteLogFileName = "GSNetDeletedFiles.log";

		/// <summary>
		/// The base tag is img, so the attributes added in AddAttributesToRender land on an img
		/// element.
		/// </summary>
		public GSNetWebWidget() : base(HtmlTextWriterTag.Img)
		{
			try
			{
				// If validation throws, the widget is dropped, and ExportWidget then draws a red
				// unlicensed notice in place of the chart.
				license = (SolvoTro.IxsaVex.Charting.AlsaBex)LicenseManager.Validate(typeof(GSNetWebWidget), this);
			}
			catch
			{
				theWidget = null;
			}
			// Resolves the design-time folder once, so DeleteDesignTimeImages and
			// ConstructImageFileName share it.
			SolvoTro.IxsaVex.Charting.WebControlHelper.GetDesignTimeDirectory(ref designTimeImageDir);
		}

		protected void DeleteDesignTimeImages()
		{
			if( this.InDesignTime == false )
				return;
			// Deletes every file in the design-time folder, not only this control's file; a file
			// that cannot be deleted is skipped and the loop goes on.
			string[] files = Directory.GetFiles(designTimeImageDir);

			foreach( string file in files )
			{
				try
				{
					File.Delete(file);
				}
				catch( Exception )
				{
				}
			}
		}

		public sealed override void Dispose()
		{
			// The finally block makes sure base.Dispose and SuppressFinalize still run if deleting
			// images or disposing the license throws.
			try
			{
				DeleteDesignTimeImages();

				if( components != null )
				{
					components.Dispose();
				}
				if( license != null )
				{
					license.Dispose();
					license = null;
				}
			}
			finally
			{
				base.Dispose();
				GC.SuppressFinalize(this);
			}
		}

        void ExportWidget(int iWidth, int iHeight)
        {
            try
            {
                // A zero or negative size returns with no image at all, since a Bitmap cannot be
                // created with those dimensions.
                if (iWidth <= 0 || iHeight <= 0)
                    return;

                Bitmap bitmap = new Bitmap(iWidth, iHeight);
                Graphics g = Graphics.FromImage(bitmap);

                if (theWidget != null)
                {
                    // The widget is resized to the bitmap before Paint, so it lays out for exactly
                    // iWidth by iHeight pixels.
                    theWidget.Size = new System.Drawing.Size(iWidth, iHeight);
                    PaintEventArgs ev = new PaintEventArgs(g, new Rectangle(0, 0, iWidth, iHeight));

                    theWidget.Paint(ev, true);
                }
                else
                {
                    System.Drawing.Font fnt = new System.Drawing.Font("Ariel",(float)12);
                    System.Drawing.SolidBrush brsh = new SolidBrush(Color.Red);
                    System.Drawing.PointF p = new PointF(0,0);
                    PaintEventArgs ev = new PaintEventArgs(g, new Rectangle(0, 0, iWidth, iHeight));
                    ev.Graphics.DrawString("Unlicensed copy of \nGSNetWebWidget!",fnt,brsh,p);
                }

                // create image

                switch (this.ImageFileMode)
                {
                    // WriteToDisk saves into runTimeImageDir under imageFilename, so
                    // ConstructImageFileName must have run first, as AddAttributesToRender does.
                    case SolvoTro.IxsaVex.Charting.ImageFileMode.WriteToDisk:
                        WebControlHelper.SaveBitmapToDisk(bitmap, this.Context, imageFilename, ImageFormat, RunTimeImagesFolderLocation, runTimeImageDir);
                        break;
                    case SolvoTro.IxsaVex.Charting.ImageFileMode.ByteStream:
                        // At design time there is no separate image request, so even ByteStream
                        // mode writes a file the designer can show.
                        if (InDesignTime == true)
                        {
                            WebControlHelper.SaveBitmapToDisk(bitmap, this.Context, imageFilename, ImageFormat, RunTimeImagesFolderLocation, runTimeImageDir);
                        }
                        else
                        {
                            SaveBitmapToStream(bitmap);
                        }
                        break;
                }
                bitmap.Dispose();
                g.Dispose();
            }
            catch (Exception exc)
            {
                // All exceptions end here; an export that fails yields no image rather than a page
                // error, and an aborted thread simply returns early.
                string m = exc.Message.ToUpper();
                if (m.IndexOf("THREAD WAS BEING ABORTED") != -1)
                    return;
            }
        }

		void SaveBitmapToStream(Bitmap objBitmap)
		{
			// Clearing the content and headers leaves the image bytes as the only content of this
			// response, so the browser's img request gets a pure image.
			System.Web.HttpResponse Response = this.Page.Response;
			ImageFormat format = this.propImageFormat;

			Response.Clear();
			Response.ClearContent();
			Response.ClearHeaders();

			Response.ContentType = WebControlHelper.BitmapToStream_ContentType(format);
			Response.AddHeader(WebControlHelper.BitmapToStream_AddHeader1(), WebControlHelper.BitmapToStream_AddHeader2(format, "WidgetImage"));

			WebControlHelper.BitmapToStream(objBitmap, format).WriteTo(Response.OutputStream);

			// Flushes the data without ending the response; ByteStream_PreRender calls
			// Response.End after this returns.
			Response.Flush();
		}

		protected override void AddAttributesToRender(HtmlTextWriter output)
		{
			try
			{
				// Rebuilt on every render, because ClientID is only final once the control sits in
				// the page's control tree.
				designTimeFileName = "dsgtime_" + this.ClientID + ".img";

                // The animated GIF path always writes a GIF file to disk at run time, whatever
                // ImageFileMode and ImageFormat say, and emits no image map.
                if (this.AnimatedGifEnabled == true && InDesignTime == false)
                {
                    WebControlHelper.ConstructImageFileName(ref runTimeImageDir, RunTimeDir, this.Context, RunTimeImagesFolderLocation, ImageHardDiskFolder, ref activeFilesToDelete, FilesToDelete, ref activeMinutesOld, MinutesOld, ref imageFilename, ref uniqueFilename, ImageFormat.Gif, InDesignTime, designTimeImageDir, designTimeFileName, tempFilePrefix); 
                    string webpath = WebControlHelper.CreateFullPathFileName(this.Context, imageFilename, RunTimeImagesFolderLocation, runTimeImageDir); 
                    this.Widget.AnimatedGif.ExportAnimatedGif(webpath);
                    string fileName = WebControlHelper.GetRelativeFilePath(this.Context, RunTimeImagesFolderLocation, ImageVirtualDirectory);
                    fileName += imageFilename;
                    // Turns Windows path separators into URL slashes, for example
                    // "images\GSImg12.gif" becomes "images/GSImg12.gif".
                    fileName = fileName.Replace("\\", "/");
                    this.propRuntimeImageFileName = fileName;
                    output.AddAttribute(HtmlTextWriterAttribute.Src, fileName, false);
                }
                else
                {
                    string mapname = string.Empty;	// name of the image map tag
                    // At design time the disk path is used even in ByteStream mode, matching the
                    // choice made in ExportWidget.
                    if (this.ImageFileMode == SolvoTro.IxsaVex.Charting.ImageFileMode.WriteToDisk || InDesignTime == true)
                    {
                        WebControlHelper.ConstructImageFileName(ref runTimeImageDir, RunTimeDir, this.Context, RunTimeImagesFolderLocation, ImageHardDiskFolder, ref activeFilesToDelete, FilesToDelete, ref activeMinutesOld, MinutesOld, ref imageFilename, ref uniqueFilename, propImageFormat, InDesignTime, designTimeImageDir, designTimeFileName, tempFilePrefix); 

                        ExportWidget((int)Width.Value, (int)Height.Value);

                        string fileName = "";

                        // The design-time src is imageFilename as built from the design-time
                        // folder; at run time the relative folder URL comes first.
                        if (InDesignTime)
                            fileName = imageFilename;
                        else
                        {
                            fileName = WebControlHelper.GetRelativeFilePath(this.Context, RunTimeImagesFolderLocation, ImageVirtualDirectory);
                            fileName += imageFilename;
                        }
                        fileName = fileName.Replace("\\", "/");

                        this.propRuntimeImageFileName = fileName;
                        output.AddAttribute(HtmlTextWriterAttribute.Src, fileName, false);

                        if (uniqueFilename == null)
                            mapname = "widgetmap";
                        else
                            mapname = uniqueFilename + "_map";
                    }
                    else
                    {
                        string pageUrl = this.Page.Request.Url.AbsoluteUri;
                        int queryStart = pageUrl.IndexOf("?");

                        string qs = queryStart > -1 ? pageUrl.Substring(queryStart) + "&" : "?";

                        string imgSrc = qs + "GSNetWebWidgetID=" + this.ID;

                        if (this.ByteStreamPageMode == SolvoTro.IxsaVex.Charting.ByteStreamPageMode.AbsoluteUri)
                        {
                            if (queryStart > 0)
                            {
                                string st = queryStart > -1 ? pageUrl.Substring(0, queryStart) : pageUrl;
                                imgSrc = st + imgSrc;
                            }
                        }

                        output.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc, true);
                        // The map name comes from the whole src string, so it changes with the
                        // page's query string.
                        mapname = imgSrc + "_map";

                        int width = (int)Width.Value;
                        int height = (int)Height.Value;

                        // The widget is painted into a bitmap that is then thrown away; this sets
                        // its Size and runs Paint before RenderImageMap below.
                        using (Bitmap bitmap = new Bitmap(width, height))
                        {
                            using (Graphics g = Graphics.FromImage(bitmap))
                            {
                                if (theWidget != null)
                                {

                                    theWidget.Size = new System.Drawing.Size(width, height);

                                    PaintEventArgs ev = new PaintEventArgs(g, new Rectangle(0, 0, width, height));

                                    theWidget.Paint(ev, true);
                                }
                            }
                        }
                    }
                    // USEMAP ties the img to the map of the same name that RenderImageMap writes;
                    // at design time no map is written.
                    output.AddAttribute("BORDER", "0", false);
                    output.AddAttribute("USEMAP", "#" + mapname, true);
                    if (theWidget != null && InDesignTime == false)
                    {
                        theWidget.RenderImageMap(output, mapname);
                    }
                }
            }
			catch(Exception)
			{
			}

			// Runs even after a swallowed exception, so the img element keeps its base attributes
			// when image building fails.
			base.AddAttributesToRender( output );
		}

		protected override void Render( HtmlTextWriter output )
		{
			base.Render( output );
		}  

		protected override void OnInit(EventArgs e)
		{
			if( this.Widget != null )
			{
				// Auto-size is off until the end of the block, so the Width and Height assignments
				// below neither mark the designer dirty nor resize the widget.
				allowAutoSizeToOccur = false;
                HasBeenInitialized = true;
				bool adjustWidth = false;
				// If the control has no size but the widget is already 600 by 400, the control
				// copies that size. With 0 by 0 and a widget of 600 by 400, both assignments run
				// and the next block is skipped.
				if( 0 == Width.Value )
				{
					if( 600 == theWidget.Size.Width )
					{
						Width = 600;
						adjustWidth = true;
					}
				}

				if( 0 == Height.Value )
				{
					if( 400 == theWidget.Size.Height )
					{
						Height = 400;
						adjustWidth = true;
					}
				}

				// A control still at 0 by 0 here has a widget of some other size; it gets 600 by
				// 400 and goes through first-time setup.
				if( 0 == Width.Value )
				{
					if( 0 == Height.Value )
					{
						Width = 600; Height = 400;
						FirstTimeWidgetInit((int)Width.Value, (int)Height.Value);
						if( controlDesigner != null )
							controlDesigner.IsDirty = true;
					}
				}

				// A widget size of -1 by -1 marks a widget that was never sized, so it takes the
				// control's current size.
				if( -1 == theWidget.Size.Width )
				{
					if( -1 == theWidget.Size.Height )
					{
						FirstTimeWidgetInit((int)Width.Value, (int)Height.Value);
					}
				}

				// Subscribes ByteStream_PreRender; the whole block is skipped when the widget is
				// null, so an unlicensed control never serves byte-stream requests.
				InitializeComponent();
				base.OnInit( e );
				allowAutoSizeToOccur = true;
			}
		}

		void InitializeComponent()
		{
			base.PreRender += new EventHandler(ByteStream_PreRender);
		}

		internal void FirstTimeWidgetInit(int width, int height)
		{
			if( theWidget == null )
				return;
			theWidget.Size = new System.Drawing.Size(width, height);
            // At design time, first-time setup opens the DeviceSelector dialog modally on the
            // widget before returning.
            if (InDesignTime == true)
            {
                using (DeviceSelector dlg = new DeviceSelector(this.Widget))
                {
                    dlg.ShowDialog();
                }
            }
		}

		protected override void RenderContents( HtmlTextWriter output )
		{
			base.RenderContents( output );
		}

		private void ByteStream_PreRender(object sender, EventArgs e)
		{
			// Serves the second request of ByteStream mode: when this control's ID is in the query
			// string, the bitmap replaces the page output.
			if(this.ImageFileMode == SolvoTro.IxsaVex.Charting.ImageFileMode.ByteStream)
			{
				if(this.Page.Request.QueryString["GSNetWebWidgetID"] != null)
				{
					string GSNetWebWidgetID = this.Page.Request.QueryString["GSNetWebWidgetID"];
					// Several widgets on one page share the query key, so only the control whose
					// ID matches answers.
					if(GSNetWebWidgetID != this.ID)
						return;

                    ExportWidget((int)Width.Value, (int)Height.Value);
					// Response.End stops the page there, so no page HTML follows the image bytes.
					this.Page.Response.End();
				}
			}
		}

		public void RegenDesignTimeHtml()
		{
			if( this.InDesignTime == false )
				return;

			if( controlDesigner != null )
				this.controlDesigner.UpdateDesignTimeHtml();
		}

		protected override void OnUnload(EventArgs e)
		{
			// Cleanup gets the active counts, not the raw FilesToDelete and MinutesOld properties,
			// together with the folder and prefix this render used.
			SolvoTro.IxsaVex.Charting.WebControlHelper.OnUnload(RunTimeImagesFolderLocation, this.Context, runTimeImageDir, tempFilePrefix, propLogDeletedFiles, deleteLogFileName, activeMinutesOld, activeFilesToDelete, InDesignTime, ImageFileMode, this.propDeleteASPNetTempFiles, this.propDeleteASPNetTempFileMode);

			base.OnUnload(e);
		}

		public void SaveToViewState(string name, TemplateWidgetFlags flags)
		{
			if(theWidget == null)
				return;
			using(MemoryStream strmWidget = new MemoryStream())
			{
				// The widget properties are serialized to bytes and stored in ViewState as the
				// UTF-8 text they encode.
				theWidget.WriteWidgetProperties(strmWidget, flags);
				UTF8Encoding unicode = new UTF8Encoding();
				// ToArray returns only the bytes that were written.
				byte[] ret = strmWidget.ToArray();
				string strm = unicode.GetString(ret);
				this.ViewState[name] = strm;
			}
		}

		public void SaveToViewState(string name)
		{
			// A flags object with every ignore flag set to false is passed to the main overload.
			TemplateWidgetFlags flags = new TemplateWidgetFlags();
			flags.SetAllIgnoreFlags(false);
			SaveToViewState(name, flags);
		}

		public void LoadFromViewState(string name, TemplateWidgetFlags flags)
		{
			if(theWidget == null)
				return;

			string vstring = (string)this.ViewState[name];
			// A missing or empty entry leaves the widget unchanged.
			if((vstring == null) || (vstring.Length == 0))
				return;

			UTF8Encoding unicode = new UTF8Encoding();
			// Converts the stored text back to bytes and copies them into a memory stream, which
			// ReadWidgetProperties then reads.
			byte[] ret = unicode.GetBytes(vstring);
			MemoryStream strm = new MemoryStream();
			strm.Write(ret, 0, ret.Length);
			theWidget.ReadWidgetProperties(strm, flags);
		}

		public void LoadFromViewState(string name)
		{
			TemplateWidgetFlags flags = new TemplateWidgetFlags();
			flags.SetAllIgnoreFlags(false);
			LoadFromViewState(name, flags);
		}

	}

	/// <summary>
	/// Adds nothing to ControlBuilder, so page parsing of the tag keeps the default behaviour; the
	/// ControlBuilderAttribute on GSNetWebWidget selects it.
	/// </summary>
	public class WebWidgetControlBuilder : System.Web.UI.ControlBuilder
	{
	}
}
