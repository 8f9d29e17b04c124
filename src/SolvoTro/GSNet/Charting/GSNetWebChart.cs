/*
 * Renders a chart as an HTML img element whose picture is painted from the wrapped Chart object
 * onto a bitmap. During attribute rendering the control picks one of three paths: an animated GIF
 * exported to a generated file, a static image written to a generated file, or a byte-stream mode.
 * In byte-stream mode the src points back to the same page with a GSNetWebChartID query value, and
 * a PreRender handler answers that later request by painting the chart straight into the response
 * and ending it. OnInit fixes default sizes and first-time chart defaults while chart
 * auto-resizing is held off, then loads the custom data into series. OnUnload hands the folder and
 * deletion settings to WebControlHelper for cleanup, and the view-state methods move chart
 * properties in and out as UTF-8 text.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Web.UI.Design;
using Microsoft.Win32;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// GSNetWebChart
	/// </summary>
	[ToolboxData("<{0}:GSNetWebChart runat=server></{0}:GSNetWebChart>")]
	[DefaultProperty("Text")]
	[Designer(typeof(WebChartControlDesigner))]
	[ControlBuilderAttribute(typeof(WebChartControlBuilder))]
	[DesignerSerializer(typeof(WebChartSerializer), typeof (CodeDomSerializer))]
	[LicenseProvider(typeof(AlsaBexProvider))]
	public class GSNetWebChart : WebControl
	{
		#region Ignored Properties
		/// <summary>
		/// These overrides only pass through to the base getters, so the inherited setters still
		/// work; Browsable(false) keeps the styling properties out of the property grid.
		/// </summary>
		[Browsable(false), Category("Appearance")]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
		}

		[Browsable(false), Category("Appearance")]
		public override Color BorderColor
		{
			get
			{
				return base.BorderColor;
			}
		}

		[Browsable(false), Category("Appearance")]
		public override Unit BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
		}

		[Browsable(false), Category("Appearance")]
		public override FontInfo Font
		{
			get
			{
				return base.Font;
			}
		}

		[Browsable(false), Category("Appearance")]
		public override string CssClass
		{
			get
			{
				return base.CssClass;
			}
		}

		[Browsable(false), Category("Appearance")]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
		}
		#endregion

		#region Web Sizing
				
		/// <summary>
		/// The old size is captured before assigning so the chart can be scaled from it. The chart
		/// is touched only after OnInit has set HasBeenInitialized and while allowAutoSizeToOccur
		/// is true. Both branches also wait until Height is positive, so setting Width first on a
		/// control with Height 0 leaves the chart alone. For example, going from 600x400 to 800x400
		/// with AutoSizeChartObjects calls ResizeAndRepositionChartObjects(600x400, 800x400) and
		/// marks the designer dirty.
		/// </summary>
		public override Unit Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// Unit.Value is a double and is truncated here, so a width of 300.7 becomes 300
				// pixels.
				Size oldSize = new Size((int)base.Width.Value, (int)base.Height.Value);
				base.Width = value;

				if (allowAutoSizeToOccur && HasBeenInitialized)
				{
					if (AutoSizeChartObjects)
					{
						if (this.Height.Value > 0)
						{

							Size newSize = new Size((int)base.Width.Value, (int)base.Height.Value);
							if (theChart != null)
								theChart.ResizeAndRepositionChartObjects(oldSize, newSize);

							if (controlDesigner != null)
								this.controlDesigner.IsDirty = true;
						}
					}
					else
					{
						if (this.Height.Value > 0)
						{
							if (theChart != null)
								theChart.Size = new Size((int)base.Width.Value, (int)base.Height.Value);
						}

					}

				}
			}
		}

		/// <summary>
		/// Mirrors the Width setter; the chart follows only when Width is already positive.
		/// </summary>
		public override Unit Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				Size oldSize = new Size((int)base.Width.Value, (int)base.Height.Value);
				base.Height = value;

				if (allowAutoSizeToOccur && HasBeenInitialized)
				{
					if (AutoSizeChartObjects)
					{
						if (this.Width.Value > 0)
						{

							Size newSize = new Size((int)base.Width.Value, (int)base.Height.Value);
							if (theChart != null)
								theChart.ResizeAndRepositionChartObjects(oldSize, newSize);

							if (controlDesigner != null)
								this.controlDesigner.IsDirty = true;
						}
					}
					else
					{
						if (this.Width.Value > 0)
						{
							if (theChart != null)
								theChart.Size = new Size((int)base.Width.Value, (int)base.Height.Value);
						}

					}
				}
			}
		}


		#endregion

		#region propAutoSizeChartObjects

		internal bool propAutoSizeChartObjects = false;
		[Category("Chart"),
		Description("Set to false to turn off auto resizing of internal chart objects."),
		Browsable(false),
		DefaultValue(false)]
		public bool AutoSizeChartObjects
		{
			get { return propAutoSizeChartObjects; }
			set
			{
				// The same value goes into the chart's disableAnchoring flag, so turning
				// auto-sizing on turns anchoring off.
				propAutoSizeChartObjects = value;
				if (theChart != null)
					theChart.disableAnchoring = value;
			}
		}

		#endregion

		#region ImageFormat

		/// <summary>
		/// Used for both disk files and the byte stream; the animated GIF path passes the GIF
		/// format instead of this value.
		/// </summary>
		internal System.Drawing.Imaging.ImageFormat propImageFormat = System.Drawing.Imaging.ImageFormat.Png;
		[Category("Image Files"),
		Browsable(true)]
		public System.Drawing.Imaging.ImageFormat ImageFormat
		{
			get { return propImageFormat; }
			set { propImageFormat = value; }
		}
		#endregion

		#region Chart
		/// <summary>
		/// Replaced by null in the constructor when license validation throws. LoadCustomDataSeries
		/// does not check for null, but it is only called from OnInit inside its Chart != null
		/// check.
		/// </summary>
		internal Chart theChart = new Chart();


		[
		NotifyParentProperty(true),
		Editor(typeof(SolvoTro.GSNet.Charting.PropertyGridUITypeEditor),  typeof(System.Drawing.Design.UITypeEditor)),
		TypeConverter(typeof(PropertyGridTypeConverter)),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(true),
		Category("Chart"),
		Description("Expand to see all of the Graphic Server Chart options")
		]
		public Chart Chart
		{
			get
			{
				return theChart;
			}
		}
		#endregion

		#region DebugMode

		/// <summary>
		/// Passed to WebControlHelper.OnUnload together with deleteLogFileName.
		/// </summary>
		internal bool propLogDeletedFiles = false;
		[DefaultValue(false),
		Browsable(true),
		Category("Image Files"),
		Description("Set to true to log the names of all deleted files.")]
		public bool LogDeletedFiles
		{
			get { return propLogDeletedFiles; }
			set
			{
				propLogDeletedFiles = value;
			}
		}


		#endregion

		#region RunTimeImagesFolderLocation

		/// <summary>
		/// Together with RunTimeDir, ImageHardDiskFolder and ImageVirtualDirectory, this chooses
		/// where the helper builds file paths and image URLs.
		/// </summary>
		private RunTimeImagesFolderLocation propRunTimeImagesFolderLocation = SolvoTro.IxsaVex.Charting.RunTimeImagesFolderLocation.UnderDefaultWebSite;
		[Category("Image Files"),
		Description("Defines where the RunTime Images Folder is located"),
		Browsable(true),
		DefaultValue(RunTimeImagesFolderLocation.UnderDefaultWebSite),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RunTimeImagesFolderLocation RunTimeImagesFolderLocation
		{
			get { return propRunTimeImagesFolderLocation; }
			set { propRunTimeImagesFolderLocation = value; }
		}

		private string propRunTimeDir = "";
		[Category("Image Files"),
		Description("Defines the name of the Run Time Directory when RunTimeImagesFolderLocation is UnderDefaultWebSite or UnderWebApplication"),
		Browsable(true),
		DefaultValue("")]
		public string RunTimeDir
		{
			get { return propRunTimeDir; }
			set { propRunTimeDir = value; }
		}
		#endregion

		#region FilesToDelete

		/// <summary>
		/// This configured value and the working value activeFilesToDelete (initially 20) are both
		/// given to ConstructImageFileName, which takes the working one by ref; OnUnload only
		/// receives the working one.
		/// </summary>
		private int propFilesToDelete = -1;
		[Category("Image Files"),
		Description("Defines the number of run-time files to delete."),
		Browsable(true),
		DefaultValue(-1),
		]
		public int FilesToDelete
		{
			get { return propFilesToDelete; }
			set { propFilesToDelete = value; }
		}

		#endregion

		#region MinutesOld

		/// <summary>
		/// Paired with activeMinutesOld (initially 30) in the same way as FilesToDelete is paired
		/// with activeFilesToDelete.
		/// </summary>
		private int propMinutesOld = -1;
		[Category("Image Files"),
		Description("Defines the amount of time to wait before deleting run-time files."),
		Browsable(true),
		DefaultValue(-1),
		]
		public int MinutesOld
		{
			get { return propMinutesOld; }
			set { propMinutesOld = value; }
		}

		#endregion

		#region DeleteASPNetTempFiles

		/// <summary>
		/// Passed to WebControlHelper.OnUnload along with DeleteASPNetTempFileMode.
		/// </summary>
		internal bool propDeleteASPNetTempFiles = true;
		[Category("Image Files"),
		Description("Set to true to delete files in the ASPNET Temporary Files folder."),
		Browsable(true),
		DefaultValue(true),
		]
		public bool DeleteASPNetTempFiles
		{
			get { return propDeleteASPNetTempFiles; }
			set { propDeleteASPNetTempFiles = value; }
		}

		#endregion

		#region DeleteASPNetTempFileMode

		internal DeleteASPNetTempFileMode propDeleteASPNetTempFileMode = DeleteASPNetTempFileMode.OnlyWebControlFiles;
		[Category("Image Files"),
		Description("Sets whether to delete all files or just the ones created by the web control."),
		Browsable(true),
		DefaultValue(DeleteASPNetTempFileMode.OnlyWebControlFiles),
		]
		public DeleteASPNetTempFileMode DeleteASPNetTempFileMode
		{
			get { return propDeleteASPNetTempFileMode; }
			set { propDeleteASPNetTempFileMode = value; }
		}

		#endregion

		#region InDesignTime

		internal bool propInDesignTime = false;
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InDesignTime
		{
			// The chart's AutoInvalidate follows this flag. Setting it to true also re-enables the
			// annotation coupling that the constructor disabled.
			set { 
				propInDesignTime = value;
				//if its not set in the 'edit tags' in visual basic
				//set this to false
				if (theChart != null)
					this.Chart.AutoInvalidate = propInDesignTime;

				if (propInDesignTime)
				{
					//couple the objects back
					if (theChart != null)
						theChart.EnableAnnotationCoupling();
				}

			}
			get { return propInDesignTime; }
		}


		#endregion


		/// <summary>
		/// Holds the src last written by a disk-based render and stays empty until then; the
		/// byte-stream branch never sets it.
		/// </summary>
		private string propRuntimeImageFileName = "";

		#region RuntimeImageFileName

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string RuntimeImageFileName
		{
			get { return propRuntimeImageFileName; }
		}
		#endregion

		#region ImageFilename

		/// <summary>
		/// Filled by ConstructImageFileName through ref. It is then used both to save the bitmap
		/// and to build the src URL.
		/// </summary>
		private string imageFilename = "";
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string ImageFilename
		{
			get { return imageFilename; }
		}

		#endregion

		#region UniqueFilename

		/// <summary>
		/// Also filled through ref; the image map name is derived from it.
		/// </summary>
		private string uniqueFilename = "";
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string UniqueFilename
		{
			get{return uniqueFilename;}
		}
		#endregion

		#region ImageFileMode

		/// <summary>
		/// Selects the branch in AddAttributesToRender and in ExportChart; at design time a disk
		/// file is written in either mode.
		/// </summary>
		private ImageFileMode propImageFileMode = SolvoTro.IxsaVex.Charting.ImageFileMode.WriteToDisk;
		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Image Files"),
		DefaultValue(ImageFileMode.WriteToDisk),
		Description("Determines how the image file will get created.")
		]
		public ImageFileMode ImageFileMode
		{
			get { return propImageFileMode; }
			set { propImageFileMode = value; }
		}

		#endregion

		#region ImageHardDiskFolder

		/// <summary>
		/// Passed to ConstructImageFileName when the run-time directory is resolved.
		/// </summary>
		private string propImageHardDiskFolder = string.Empty;
		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Image Files"),
		DefaultValue(""),
		Description("Sets physical image folder when RunTimeImagesFolderLocation is UserDefined")
		]
		public string ImageHardDiskFolder
		{
			get { return propImageHardDiskFolder; }
			set { propImageHardDiskFolder = value; }
		}


		#endregion

		#region ImageVirtualDirectory

		/// <summary>
		/// Passed to GetRelativeFilePath to form the URL prefix placed before the file name.
		/// </summary>
		private string propImageVirtualDirectory = string.Empty;
		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Image Files"),
		DefaultValue(""),
		Description("Sets virtual image folder when RunTimeImagesFolderLocation is UserDefined")
		]
		public string ImageVirtualDirectory
		{
			get { return propImageVirtualDirectory; }
			set { propImageVirtualDirectory = value; }
		}

		#endregion

		#region propAnimatedGifEnabled

		/// <summary>
		/// When true and not in design time, the chart's AnimatedGif is exported to a generated
		/// file instead of painting a bitmap. No BORDER, USEMAP or image map is written for it.
		/// </summary>
		internal bool propAnimatedGifEnabled = false;
		[Category("Chart"),
		Description("Set to true to use AnimatedGif as image displayed in web browser."),
		Browsable(true),
		DefaultValue(false)]
		public bool AnimatedGifEnabled 
		{
			get { return propAnimatedGifEnabled; }
			set
			{
				propAnimatedGifEnabled = value;
			}
		}

		#endregion
		
		#region ByteStreamPageMode

		/// <summary>
		/// RelativeUrl makes the src only the query string; AbsoluteUri prefixes it with the page
		/// address without its query.
		/// </summary>
		internal ByteStreamPageMode propByteStreamPageMode = SolvoTro.IxsaVex.Charting.ByteStreamPageMode.RelativeUrl;
		[
		Description("Specifies how the image bytestream is requested and returned to the page."),
		Browsable(true),
		Category("Image Files"),
		DefaultValue(ByteStreamPageMode.RelativeUrl),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public ByteStreamPageMode ByteStreamPageMode
		{
			get { return propByteStreamPageMode; }
			set { propByteStreamPageMode = value; }
		}

		#endregion



		/// <summary>
		/// Set from LicenseManager.Validate in the constructor and disposed in Dispose.
		/// </summary>
		private AlsaBex license = null;


		#region Private Member Variables
		/// <summary>
		/// Filled by ConstructImageFileName through ref. It is used later for saving files and for
		/// the cleanup in OnUnload.
		/// </summary>
		private string runTimeImageDir = "";
		
		/// <summary>
		/// Filled by GetDesignTimeDirectory in the constructor. DeleteDesignTimeImages empties this
		/// folder.
		/// </summary>
		private string designTimeImageDir = "";
		/// <summary>
		/// Replaced on each render by a name built from ClientID.
		/// </summary>
		private string designTimeFileName = "dsgtime.img";
		#endregion

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The Img tag makes the control render as an img element whose src and map attributes come
		/// from AddAttributesToRender. LicenseManager.Validate throws when no valid license is
		/// found; the catch then drops the chart, and ExportChart draws warning text instead.
		/// Annotation coupling stays off until InDesignTime is set to true.
		/// </summary>
		public GSNetWebChart()
			: base(HtmlTextWriterTag.Img)
		{
			try
			{
				license = ((AlsaBex)LicenseManager.Validate(typeof(GSNetWebChart), this));
			}
			catch
			{
				theChart = null;
			}
			if (theChart != null)
				theChart.DisableAnnotationCoupling();

			WebControlHelper.GetDesignTimeDirectory(ref designTimeImageDir);
		}

		/// <summary>
		/// When set, chart size changes in Width, Height and OnInit mark it dirty.
		/// </summary>
		internal System.Web.UI.Design.ControlDesigner controlDesigner = null;
		/// <summary>
		/// Stays false until OnInit, so size values applied before then do not resize the chart.
		/// </summary>
		internal bool HasBeenInitialized = false;

		/// <summary>
		/// Runs only at design time. It deletes every file in the design-time folder, and a file
		/// that cannot be deleted is skipped without stopping the loop.
		/// </summary>
		protected void DeleteDesignTimeImages()
		{
			if (InDesignTime)
			{
				//delete all the images in the design time folder
				string[] designTimeImages = System.IO.Directory.GetFiles(designTimeImageDir);
				foreach (string designTimeImage in designTimeImages)
				{
					try
					{
						System.IO.File.Delete(designTimeImage);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// The finally block ensures base.Dispose and SuppressFinalize run even if deleting the
		/// design-time images throws.
		/// </summary>
		public sealed override void Dispose()
		{
			try
			{
				DeleteDesignTimeImages();

				if (components != null)
				{
					components.Dispose();
				}
				if (license != null)
				{
					license.Dispose();
					license = null;
				}

			}
			finally
			{
				base.Dispose();
				System.GC.SuppressFinalize(this);
			}
		}

		#region activeFilesToDelete
		internal int activeFilesToDelete = 20;


		#endregion

		#region activeMinutesOld
		internal int activeMinutesOld = 30;
		#endregion
		
		#region ExportChart	

		/// <summary>
		/// OnInit clears this while it assigns default sizes, so those assignments do not rescale
		/// or reposition chart objects.
		/// </summary>
		internal bool allowAutoSizeToOccur = true;

		/// <summary>
		/// Given to both ConstructImageFileName and OnUnload, so the cleanup works on the same file
		/// name prefix the control generates.
		/// </summary>
		private string tempFilePrefix = "GSImg";

		private string deleteLogFileName = "GSNetDeletedFiles.log";

		/// <summary>
		/// Paints the chart onto a new bitmap of the given size, then sends it to disk or the
		/// response according to ImageFileMode. A width or height of zero or less returns with no
		/// output. iReturn records whether the licensed branch already disposed the Graphics. Any
		/// exception is caught and ignored, so a failed export produces no image.
		/// </summary>
		private void ExportChart(int iWidth, int iHeight)
		{
			try
			{
				if ((iWidth <= 0) || (iHeight <= 0))
				{
					return;
				}

				//create the drawing area
				using (Bitmap objBitmap = new Bitmap(iWidth, iHeight))
				{
					Graphics graphics = Graphics.FromImage(objBitmap);
					bool iReturn = false;
					if (theChart != null)
					{
						// The chart is sized to the bitmap before painting, so its layout matches
						// the output.
						theChart.Size = new Size(iWidth, iHeight);
						PaintEventArgs args = new PaintEventArgs(graphics, new Rectangle(0, 0, iWidth, iHeight));
						theChart.Paint(args, true);
						args.Dispose();
						graphics.Dispose();
						iReturn = true;
					}
					else
					{
						Font theFont = new Font("Ariel", 12);
						System.Drawing.SolidBrush brush = new SolidBrush(Color.Red);
						PointF point = new PointF(0, 0);
						graphics.DrawString("Unlicensed copy of \nLiveGSNetWebChart!", theFont, brush, point);
						brush.Dispose();
						theFont.Dispose();
					}
					// In ByteStream mode at design time the file still goes to disk, because the
					// design-time src is a bare file name.
					switch (this.ImageFileMode)
					{
						case ImageFileMode.WriteToDisk:
							WebControlHelper.SaveBitmapToDisk(objBitmap, this.Context, imageFilename, ImageFormat, this.RunTimeImagesFolderLocation, runTimeImageDir);
							break;
						case ImageFileMode.ByteStream:
							if (InDesignTime)
								WebControlHelper.SaveBitmapToDisk(objBitmap, this.Context, imageFilename, ImageFormat, this.RunTimeImagesFolderLocation, runTimeImageDir);
							else
								SaveBitmapToStream(objBitmap);
							break;
					}
					// Disposes the Graphics only after the unlicensed branch, because the licensed
					// branch has already disposed it.
					if (!iReturn)
					{
						graphics.Dispose();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clears anything buffered, including headers, so the response holds only the image bytes
		/// with a content type that matches the format. The caller, ByteStream_PreRender, ends the
		/// response after this flush.
		/// </summary>
		private void SaveBitmapToStream(Bitmap objBitmap)
		{
			HttpResponse objResponse = this.Page.Response;
			ImageFormat imgfrmt = ImageFormat;
			//initialize Response
			objResponse.Clear();
			objResponse.ClearContent();
			objResponse.ClearHeaders();
			//set Response ContentType
			objResponse.ContentType = WebControlHelper.BitmapToStream_ContentType(imgfrmt);
			//prepare Response
			objResponse.AddHeader(WebControlHelper.BitmapToStream_AddHeader1(), WebControlHelper.BitmapToStream_AddHeader2(imgfrmt, "GraphImage"));
			WebControlHelper.BitmapToStream(objBitmap, imgfrmt).WriteTo(objResponse.OutputStream);
			//send Response
			objResponse.Flush();
		}

		#endregion

		private bool firstTimeChartCreation = false;

		/// <summary>
		/// Builds the img attributes through three paths: animated GIF, disk file (also used at
		/// design time), or byte stream. WebControl calls this before opening the tag, so anything
		/// written to output here appears ahead of the img element. On an exception, the attributes
		/// already added stay and the base attributes are still added.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter output)
		{

			try
			{
				// Including ClientID keeps two charts on one design surface from sharing a file,
				// e.g. ClientID "Chart1" gives "dsgtime_Chart1.img".
				designTimeFileName = "dsgtime_" + this.ClientID + ".img";
				if (AnimatedGifEnabled && !InDesignTime)
				{
					WebControlHelper.ConstructImageFileName(ref runTimeImageDir,
						this.RunTimeDir,
						this.Context,
						this.RunTimeImagesFolderLocation,
						this.ImageHardDiskFolder,
						ref activeFilesToDelete,
						this.FilesToDelete,
						ref activeMinutesOld,
						this.MinutesOld,
						ref imageFilename,
						ref uniqueFilename,
						ImageFormat.Gif,
						InDesignTime,
						designTimeImageDir,
						designTimeFileName,
						tempFilePrefix);

					//this will save the animated gif to the system generated
					//file that will be reference in the image src tag.

					string imagePath = WebControlHelper.CreateFullPathFileName(this.Context, imageFilename, this.RunTimeImagesFolderLocation, this.runTimeImageDir);

					this.Chart.AnimatedGif.ExportAnimatedGif(imagePath);


					// The relative folder and file name are joined and backslashes become forward
					// slashes, e.g. "img\\a.gif" becomes "img/a.gif".
					String webUrl = WebControlHelper.GetRelativeFilePath(Context, this.RunTimeImagesFolderLocation, ImageVirtualDirectory);
					webUrl += imageFilename;
					webUrl = webUrl.Replace("\\", "/");
					propRuntimeImageFileName = webUrl;

					output.AddAttribute(HtmlTextWriterAttribute.Src, webUrl, false);


				}
				else
				{
					string sMap = string.Empty;
					// The disk path runs for WriteToDisk and for any design-time render, whatever
					// the mode.
					if (this.ImageFileMode == SolvoTro.IxsaVex.Charting.ImageFileMode.WriteToDisk || InDesignTime)
					{
						WebControlHelper.ConstructImageFileName(ref runTimeImageDir,
							this.RunTimeDir,
							this.Context,
							this.RunTimeImagesFolderLocation,
							this.ImageHardDiskFolder,
							ref activeFilesToDelete,
							this.FilesToDelete,
							ref activeMinutesOld,
							this.MinutesOld,
							ref imageFilename,
							ref uniqueFilename,
							ImageFormat,
							InDesignTime,
							designTimeImageDir,
							designTimeFileName,
							tempFilePrefix);

						//this will save the image to the system generated
						//file that will be reference in the image src tag.
						ExportChart((int)this.Width.Value, (int)this.Height.Value);

						// At design time the src is the bare file name; at run time it is the
						// relative URL built with forward slashes.
						String webUrl = "";
						if (InDesignTime)
							webUrl = imageFilename;
						else
						{
							webUrl = WebControlHelper.GetRelativeFilePath(Context, this.RunTimeImagesFolderLocation, ImageVirtualDirectory);
							webUrl += imageFilename;
							webUrl = webUrl.Replace("\\", "/");
						}

						propRuntimeImageFileName = webUrl;

						output.AddAttribute(HtmlTextWriterAttribute.Src, webUrl, false);
						// The map name is uniqueFilename plus "_map", or "chartmap" when no unique
						// name was produced.
						if (uniqueFilename == null)
							sMap = "chartmap";
						else
							sMap = uniqueFilename + "_map";


					}
					else
					{
						// The src points back to this page with GSNetWebChartID set to this
						// control's ID, and any existing query is kept. For a page p.aspx?a=1 and
						// ID c1, charStart is "?a=1&" and the src becomes
						// "?a=1&GSNetWebChartID=c1". AbsoluteUri mode puts the page address before
						// it. Without a query the src is "?GSNetWebChartID=c1".
						string strServerQuery = Page.Request.Url.AbsoluteUri;
						int queryIndex = strServerQuery.IndexOf("?");
						string charStart = queryIndex > -1 ? strServerQuery.Substring(queryIndex) + "&" : "?";

						string webUrl = charStart + "GSNetWebChartID=" + this.ID;

						if (this.ByteStreamPageMode == SolvoTro.IxsaVex.Charting.ByteStreamPageMode.AbsoluteUri)
						{
							string strQuery = queryIndex > -1 ? strServerQuery.Substring(0, queryIndex) : strServerQuery;
							webUrl = strQuery + webUrl;
						}

						// Encoding is requested here because the value can contain & from the
						// query string.
						output.AddAttribute(HtmlTextWriterAttribute.Src, webUrl, true);


						sMap = webUrl + "_map";
						// The chart is painted into a throwaway bitmap only so its layout is
						// current for RenderImageMap; the real image comes from the later request.
						// A zero Width or Height makes the Bitmap constructor throw, and the catch
						// then skips the map attributes.
						int iWidth = (int)this.Width.Value;
						int iHeight = (int)this.Height.Value;

						//render the chart to the device so that information is upto date
						using (Bitmap objBitmap = new Bitmap(iWidth, iHeight))
						{
							using (Graphics graphics = Graphics.FromImage(objBitmap))
							{
								if (theChart != null)
								{
									theChart.Size = new Size(iWidth, iHeight);
									PaintEventArgs args = new PaintEventArgs(graphics, new Rectangle(0, 0, iWidth, iHeight));
									theChart.Paint(args, true);
								}
							}
						}
					}

					// BORDER and USEMAP are added for both the disk and byte-stream paths, and
					// USEMAP names the map with a leading "#".
					output.AddAttribute("BORDER", "0", false);
					output.AddAttribute("USEMAP", "#" + sMap, true);

					// The map markup is written only at run time and only when a chart exists.
					if ((theChart != null) && !InDesignTime)
						theChart.RenderImageMap(output, sMap);

				}
			}
			catch (Exception)
			{
			}
			// Adds the standard WebControl attributes, such as id and size styles, after the chart
			// attributes.
			base.AddAttributesToRender(output);
		}

		protected override void Render(HtmlTextWriter output)
		{
			base.Render(output);
		}

		/// <summary>
		/// Acts only at design time and only after FirstTimeChartInit has raised
		/// firstTimeChartCreation; the flag is cleared first, so the check runs once. A missing
		/// registry key or an unreadable AutoRun value leaves the wizard enabled. Returns true only
		/// when the wizard closes with OK, and any wizard failure just returns false.
		/// </summary>
		internal bool CheckForFirstTimeChartStartup()
		{
			bool panelDisplay = false;
			if (propInDesignTime && firstTimeChartCreation)
			{
				firstTimeChartCreation = false;
				RegistryKey rk = Registry.CurrentUser;
				RegistryKey sk1;
				bool wizardAutorun = true;
				try
				{
					sk1 = rk.OpenSubKey(GlobalConstants.RegistryHKLMProductName + "ChartWizard\\");
					if (sk1 != null)
					{
						wizardAutorun = Boolean.Parse(sk1.GetValue("AutoRun").ToString().ToLower());
					}
				}
				catch
				{
					//ignore the error, run the wizard by default
				}
				try
				{

					if (wizardAutorun)
					{

						SolvoTro.GSNet.Designer.GSNetWizard dlg = new SolvoTro.GSNet.Designer.GSNetWizard(this.Chart);
						dlg.DefaultLoad = true;
						if (DialogResult.OK == dlg.ShowDialog())
						{
							panelDisplay = true;
						}

					}
				}
				catch (System.IO.FileNotFoundException)
				{
					//a missing wizard assembly is not critical to the user.
				}
				catch (Exception)
				{
					//ignore any other error
					//this feature is not critical to the user.
				}

			}
			return panelDisplay;
		}

		/// <summary>
		/// Applies the default look to a new chart. Two series, "Series 1" and "Series 2", are
		/// added only when no custom data exists. The anchors make the grid, legend and title
		/// follow size changes. Each cage wall gets an opaque white interior and a light gray
		/// exterior at transparency 65. Setting firstTimeChartCreation at the end arms the one-time
		/// wizard check.
		/// </summary>
		internal void FirstTimeChartInit()
		{
			if (theChart == null)
				return;

			//We are going to see if the CustomData was ever accessed by serialize or binding
			//If it was we need to create our first default series.
			if (theChart.CustomDataList.Count <= 0)
			{
				theChart.AddSeries();
				theChart.AddSeries();
				theChart.GetSeriesDrawing(0).SeriesName = "Series 1";
				theChart.GetSeriesDrawing(1).SeriesName = "Series 2";
			}

			theChart.Legend.Border.BorderType = BorderType.Simple;
			theChart.Grid.Anchor = GSAnchorStyles.BottomLeftTopRight;
			theChart.Legend.Anchor = GSAnchorStyles.BottomTopRight;
			theChart.ChartTitle.Anchor = GSAnchorStyles.LeftTopRight;

			theChart.ChartTitle.TextFormat.HorizontalAlignment = StringAlignment.Center;
			theChart.ChartTitle.TextFormat.VerticalAlignment = StringAlignment.Center;

			theChart.Grid.AxisY.MajorTickCount = 5;
			theChart.Grid.AxisY.LabelFormatMask = "#0.";

			theChart.Grid.AxisX.majorTickInterval = 1;

			//Default Values for 3D
			theChart.Grid.Axis3DX.majorTickInterval = 1;

			theChart.Grid.Axis3DY.MajorTickCount = 5;
			theChart.Grid.Axis3DY.LabelFormatMask = "#0.";

			theChart.Grid.Cage.Outline.Color = Color.FromArgb(228, 228, 228);

			theChart.Grid.Cage.WallBottom.InteriorBackground.Color = Color.White;
			theChart.Grid.Cage.WallBottom.InteriorBackground.Transparency = 0;

			theChart.Grid.Cage.WallBottom.ExteriorBackground.Color = Color.LightGray;
			theChart.Grid.Cage.WallBottom.ExteriorBackground.Transparency = 65;

			theChart.Grid.Cage.WallBack.InteriorBackground.Color = Color.White;
			theChart.Grid.Cage.WallBack.InteriorBackground.Transparency = 0;

			theChart.Grid.Cage.WallBack.ExteriorBackground.Color = Color.LightGray;
			theChart.Grid.Cage.WallBack.ExteriorBackground.Transparency = 65;

			theChart.Grid.Cage.WallRight.InteriorBackground.Color = Color.White;
			theChart.Grid.Cage.WallRight.InteriorBackground.Transparency = 0;

			theChart.Grid.Cage.WallRight.ExteriorBackground.Color = Color.LightGray;
			theChart.Grid.Cage.WallRight.ExteriorBackground.Transparency = 65;

			theChart.Grid.Cage.WallFront.InteriorBackground.Color = Color.White;
			theChart.Grid.Cage.WallFront.InteriorBackground.Transparency = 0;

			theChart.Grid.Cage.WallFront.ExteriorBackground.Color = Color.LightGray;
			theChart.Grid.Cage.WallFront.ExteriorBackground.Transparency = 65;

			theChart.Grid.Cage.WallLeft.InteriorBackground.Color = Color.White;
			theChart.Grid.Cage.WallLeft.InteriorBackground.Transparency = 0;

			theChart.Grid.Cage.WallLeft.ExteriorBackground.Color = Color.LightGray;
			theChart.Grid.Cage.WallLeft.ExteriorBackground.Transparency = 65;

			theChart.Grid.Cage.WallTop.InteriorBackground.Color = Color.White;
			theChart.Grid.Cage.WallTop.InteriorBackground.Transparency = 0;

			theChart.Grid.Cage.WallTop.ExteriorBackground.Color = Color.LightGray;
			theChart.Grid.Cage.WallTop.ExteriorBackground.Transparency = 65;


			theChart.ReconcileDataAndRecalc();

			firstTimeChartCreation = true;

			return;

		}


		/// <summary>
		/// The order matters: auto-resizing is held off while defaults are assigned, and
		/// HasBeenInitialized is set so later size changes reach the chart. A missing control size
		/// takes 600 or 400 when the chart already has that size. If both are still zero, the
		/// control becomes 600x400 and the chart is best-fitted and initialized; a chart sized -1
		/// by -1 is initialized without fitting. The PreRender hookup, base.OnInit and loading of
		/// custom data follow before auto-resizing is turned back on.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			if (this.Chart != null)
			{
				//turn the ability to auto set size,posistion off
				allowAutoSizeToOccur = false;
				HasBeenInitialized = true;
				bool bSizeSet = false;

				//if the webchart doesn't have its width set, but the charts width has been set, 
				//set the webcharts width.
				if (Width.Value == 0 && this.Chart.Size.Width == 600)
				{
					Width = 600;
					bSizeSet = true;
				}
				//if the webchart doesn't have its height set, but the charts height has been set, 
				//set the webcharts height. 
				if (Height.Value == 0 && this.Chart.Size.Height == 400)
				{
					Height = 400;
					bSizeSet = true;
				}

				if (theChart != null)
				{
					if ((Width.Value == 0) && (Height.Value == 0))
					{

						Width = 600;
						Height = 400;
						//lay out internal chart controls for user's convinience
						theChart.BestFitControlsInChart(new Size((int)Width.Value, (int)Height.Value));
						FirstTimeChartInit();

						if (controlDesigner != null)
							this.controlDesigner.IsDirty = true;
					}
					else if ((theChart.Size.Width == -1) && (theChart.Size.Height == -1))
					{
						//This means that we are new control because we do not have any height or width set
						//but wpe do have a theChart object and that cannot be null because its tied to a graph of 3 elements
						FirstTimeChartInit();

					}

				}

				InitializeComponent();
				base.OnInit(e);
				LoadCustomDataSeries();

				//turn the ability to auto set size,posistion back on
				allowAutoSizeToOccur = true;
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.PreRender += new System.EventHandler(this.ByteStream_PreRender);
		}
		#endregion

		/// <summary>
		/// Answers the image request made by the byte-stream src. It acts only in ByteStream mode
		/// when GSNetWebChartID matches this control's ID, so other charts on the same page ignore
		/// the request. Response.End stops the page, so no HTML follows the image bytes.
		/// </summary>
		private void ByteStream_PreRender(object sender, System.EventArgs e)
		{
			if (this.ImageFileMode == SolvoTro.IxsaVex.Charting.ImageFileMode.ByteStream)
			{
				string strChartLookup = "GSNetWebChartID";
				if (this.Page.Request.QueryString[strChartLookup] != null)
				{
					string strChart = this.Page.Request.QueryString[strChartLookup];
					if (strChart != this.ID) return;
					ExportChart((int)this.Width.Value, (int)this.Height.Value);
					this.Page.Response.End();
				}
			}
		}

		protected override void RenderContents(HtmlTextWriter output)
		{
			base.RenderContents(output);
		}

		/// <summary>
		/// Does nothing outside design time or without a designer; otherwise the designer rebuilds
		/// its HTML.
		/// </summary>
		public void RegenDesignTimeHtml()
		{
			if (InDesignTime)
			{
				if (controlDesigner != null)
				{
					controlDesigner.UpdateDesignTimeHtml();
				}
			}
		}

		/// <summary>
		/// Passes the working file counts and age, the folder and the delete settings to the helper
		/// before the base unload. runTimeImageDir is still empty if no disk path ran on this
		/// request.
		/// </summary>
		protected override void OnUnload(EventArgs e)
		{
			WebControlHelper.OnUnload(this.RunTimeImagesFolderLocation,
				this.Context,
				this.runTimeImageDir,
				this.tempFilePrefix,
				this.propLogDeletedFiles,
				this.deleteLogFileName,
				this.activeMinutesOld,
				this.activeFilesToDelete,
				this.InDesignTime,
				this.ImageFileMode,
				this.propDeleteASPNetTempFiles,
				this.propDeleteASPNetTempFileMode);

			base.OnUnload(e);
		}

		/// <summary>
		/// Save the properties of the webchart to the viewstate
		/// </summary>
		/// <param name="name">The name of the property as it will exist in the viewstate</param>
		/// <param name="flags">Flags indicating which properties not to save</param>
		public void SaveToViewState(string name, TemplateFlags flags)
		{
			// Chart properties are written to a memory stream, and the bytes are decoded as UTF-8
			// into a string stored under the given key. Nothing is stored when there is no chart.
			if (theChart != null)
			{
				// write data to viewstate
				using (MemoryStream outStream = new MemoryStream())
				{
					theChart.WriteChartProperties(outStream, flags);
					UTF8Encoding encoding = new UTF8Encoding();
					byte[] buffer = outStream.ToArray();
					string json;
					json = encoding.GetString(buffer);
					ViewState[name] = json;
				}
			}
		}

		/// <summary>
		/// Save the properties of the webchart to the viewstate
		/// </summary>
		/// <param name="name">The name of the property as it will exist in the viewstate</param>
		public void SaveToViewState(string name)
		{
			// Clears every ignore flag, so no property is left out.
			TemplateFlags flags = new TemplateFlags();
			flags.SetAllIgnoreFlags(false);
			SaveToViewState(name, flags);

		}

		/// <summary>
		/// Load the properties of the templates viewstate into the webchart
		/// </summary>
		/// <param name="name">The name of the property as it exists in the viewstate</param>
		/// <param name="flags">Flags indicating which properties not to load</param>
		public void LoadFromViewState(string name, TemplateFlags flags)
		{
			if (theChart != null)
			{
				// A missing or empty entry leaves the chart unchanged; a stored value that is not
				// a string throws on the cast.
				string json = (string)ViewState[name];
				if (json != null && json.Length > 0)
				{
					UTF8Encoding encoding = new UTF8Encoding();
					byte[] buffer;
					buffer = encoding.GetBytes(json);
					using (MemoryStream inStream = new MemoryStream())
					{
						inStream.Write(buffer, 0, buffer.Length);
						theChart.ReadChartProperties(inStream, flags);
					}
				}
			}
		}

		/// <summary>
		/// Load the properties of the templates viewstate into the webchart
		/// </summary>
		/// <param name="name">The name of the property as it exists in the viewstate</param>
		public void LoadFromViewState(string name)
		{
			// Clears every ignore flag, matching the single-argument SaveToViewState.
			TemplateFlags flags = new TemplateFlags();
			flags.SetAllIgnoreFlags(false);
			LoadFromViewState(name, flags);

		}

		/// <summary>
		/// Each CustomData entry i becomes a Series whose Y value at index j is entry j of that
		/// data. A series drawing is added whenever the data outnumbers the drawings, e.g. three
		/// data lists and two drawings add one drawing at i = 2. The custom X labels and the
		/// recalculation run even when there is no custom data.
		/// </summary>
		private void LoadCustomDataSeries()
		{
			if (theChart.CustomDataList.Count > 0)
			{
				for (int i = 0; i < theChart.CustomDataList.Count; i++)
				{
					CustomData customData = (CustomData)theChart.CustomDataList[i];
					SolvoTro.IxsaVex.SeriesData.Series newSeries = new SolvoTro.IxsaVex.SeriesData.Series();
					for (int j = 0; j < customData.Count; j++)
					{
						newSeries.SetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, j, customData.GetCustomData(j));
					}
					//make sure chart's last custom data has a corresponding series drawing
					if (i >= theChart.SeriesDrawingList.Count)
					{
						theChart.AddSeries();
					}
					theChart.ReplaceSeries(i, newSeries);
				}
			}
			theChart.AssignCustomXLabels();
			theChart.ReconcileDataAndRecalc();

		}
		
	}
}
