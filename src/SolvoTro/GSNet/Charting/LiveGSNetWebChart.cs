/*
 * A web image control that renders its own Chart into a bitmap and then either saves it to disk,
 * exposing the file's relative URL as the image URL, or writes it straight into the HTTP response.
 * Reading or setting ImageUrl calls CreateImageFileOnDisk, which asks WebControlHelper for folder
 * and file names before ExportChart paints and saves the image. OnInit forces a 600x400 default
 * size, runs first-time chart setup and loads custom data series. OnUnload passes the active
 * file-count and age limits to WebControlHelper so it can clean up old images. In the designer,
 * InDesignTime and controlDesigner tie the control to LiveWebChartControlDesigner, so size changes
 * mark the designer dirty and first-time startup can open a wizard. If license validation fails,
 * theChart is null and an unlicensed notice is drawn instead of the chart.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Web;
using Dart.PowerWEB.LiveControls;
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using System.Drawing.Imaging;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
    [ DesignerAttribute(typeof(LiveWebChartControlDesigner)),
        ToolboxData("<{0}:LiveGSNetWebChart runat=server></{0}:LiveGSNetWebChart>"),
        ToolboxBitmapAttribute(typeof(GalriRexChart), "LiveGSNetWebChart.bmp"),
        DefaultProperty("Text"),
        LicenseProvider(typeof(AlsaBexProvider)),
        System.ComponentModel.Design.Serialization.DesignerSerializer(typeof(SolvoTro.GSNet.Charting.LiveWebChartSerializer), typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))
    ]
    public class LiveGSNetWebChart : LiveImage
    {
        /// <summary>
        /// Holds the license returned by LicenseManager.Validate; Dispose releases it and clears
        /// the field.
        /// </summary>
        private AlsaBex license = null;
        /// <summary>
        /// Filled by reference in WebControlHelper.ConstructImageFileName and later passed to
        /// SaveBitmapToDisk and OnUnload, so it is empty until ImageUrl has been read or set.
        /// </summary>
        private string runTimeImageDir = "";
        private string designTimeImageDir = "";
        private string imageFilename="";
        private string uniqueFilename = "";
        /// <summary>
        /// CreateImageFileOnDisk replaces this with a name built from ClientID, so two charts on
        /// one design surface write to different files.
        /// </summary>
        private string designTimeFileName = "dsgtime.img";
        private System.ComponentModel.Container components = null;
		internal System.Web.UI.Design.ControlDesigner controlDesigner = null;
        internal bool HasBeenInitialized = false;	// set to true after the init method is called
		/// <summary>
		/// Working limits that ConstructImageFileName rewrites by reference from FilesToDelete and
		/// MinutesOld; if ImageUrl is never touched, OnUnload receives these initial values of 20
		/// and 30.
		/// </summary>
		internal int activeFilesToDelete=20;
		internal int activeMinutesOld=30;
		/// <summary>
		/// OnInit sets this to false while it forces default sizes, so the Width and Height setters
		/// neither resize the chart nor mark the designer dirty during that step.
		/// </summary>
		internal bool allowAutoSizeToOccur = true;
		private string	tempFilePrefix = "GSImg";
		private string deleteLogFileName = "GSNetDeletedFiles.log";
        /// <summary>
        /// Set by FirstTimeChartInit and consumed exactly once by CheckForFirstTimeChartStartup,
        /// which clears it before showing the wizard.
        /// </summary>
        private bool firstTimeChartCreation = false;
        internal string liveChartStreamASPX = "LiveChartStream";
        // Temporaily marked 'internal' so INITIALSIZE ATTR can be written out
        internal bool propAutoSizeChartObjects = false;
        internal System.Drawing.Imaging.ImageFormat propImageFormat = System.Drawing.Imaging.ImageFormat.Png;
   

		// One member to hold a new Chart object
		internal Chart theChart = new Chart();
		internal bool propLogDeletedFiles = false;
		private RunTimeImagesFolderLocation propRunTimeImagesFolderLocation = RunTimeImagesFolderLocation.UnderDefaultWebSite;
		private string propRunTimeDir = "";
        /// <summary>
        /// The -1 defaults are passed unchanged to ConstructImageFileName, which derives the active
        /// limits from them.
        /// </summary>
        private int propFilesToDelete = -1;
        private int propMinutesOld = -1;
		internal bool propDeleteASPNetTempFiles = true;
		internal DeleteASPNetTempFileMode propDeleteASPNetTempFileMode = DeleteASPNetTempFileMode.OnlyWebControlFiles;
        internal bool propInDesignTime = false;
        private string propRuntimeImageFileName = "";
        /// <summary>
        /// ImageFileMode has no setter, so within this class the value stays WriteToDisk.
        /// </summary>
        private ImageFileMode propImageFileMode = ImageFileMode.WriteToDisk;
        private string propImageHardDiskFolder = string.Empty;
        private string propImageVirtualDirectory = String.Empty;
        internal string propImageUrl = String.Empty;
		public LiveGSNetWebChart():base("LIVECONTROLS-LICENSE-KEY")
        {
			// Validate throws when no valid license exists; the catch sets the chart to null, and
			// ExportChart, OnInit and the designer all treat that null as the unlicensed state.
			try {
				// Check for a valid license
                license = (AlsaBex)System.ComponentModel.LicenseManager.Validate(typeof(GSNetWebChart), this);
			}
			catch {
				theChart = null;
			}
            if (theChart != null)
            {
                // Annotation coupling stays off at run time; the InDesignTime setter turns it back
                // on once the designer attaches.
                theChart.DisableAnnotationCoupling();
            }
            // Fills designTimeImageDir by reference; ConstructImageFileName writes design-time
            // images there and DeleteDesignTimeImages empties it.
            WebControlHelper.GetDesignTimeDirectory(ref designTimeImageDir);		
        }


        public override Unit Width {
            get { return base.Width; }
            set {

                // The old size is captured before base.Width changes, so the chart can scale its
                // objects from the old size to the new one.
                Size oldChartControlSize = new Size((int)Width.Value, (int)Height.Value);

                base.Width = value;

                // With AutoSizeChartObjects on, the chart's inner objects are moved and resized;
                // otherwise only the chart's overall Size follows the control. For example, going
                // from 600x400 to 800x400 passes (600,400) and (800,400) to
                // ResizeAndRepositionChartObjects.
                if (allowAutoSizeToOccur && HasBeenInitialized && AutoSizeChartObjects)
                {
                    // Nothing happens while Height is still 0, such as when Width is parsed from
                    // the tag before Height; this avoids scaling objects to a zero-height area.
                    if (this.Height.Value > 0.0)
                    {
                        Size newChartControlSize = new Size((int)Width.Value, (int)Height.Value);

                        if (theChart != null)
                        {
                            theChart.ResizeAndRepositionChartObjects(oldChartControlSize, newChartControlSize);
                        }

                        if (controlDesigner != null)
                        {
                            // Marks the designer dirty so the repositioned layout is persisted
                            // back into the page markup.
                            controlDesigner.IsDirty = true;
                        }
                    }
                }
                else if (allowAutoSizeToOccur && HasBeenInitialized)
                {
                    if (this.Height.Value > 0.0 && theChart != null)
                    {
                        theChart.Size = new Size((int)Width.Value, (int)Height.Value);
                    }

                }
            }
        }

        public override Unit Height
        {
            get { return base.Height; }
            set {

                // Mirrors the Width setter with the roles of the two dimensions swapped; any rule
                // changed in one setter should be changed in the other.
                Size oldChartControlSize = new Size((int)Width.Value, (int)Height.Value);

                base.Height = value;

                if (allowAutoSizeToOccur && HasBeenInitialized && AutoSizeChartObjects)
                {
                    if (this.Width.Value > 0.0)
                    {
                        Size newChartControlSize = new Size((int)Width.Value, (int)Height.Value);

                        if (theChart != null)
                        {
                            theChart.ResizeAndRepositionChartObjects(oldChartControlSize, newChartControlSize);
                        }

                        if (controlDesigner != null)
                        {
                            controlDesigner.IsDirty = true;
                        }
                    }
                }
                else if (allowAutoSizeToOccur && HasBeenInitialized )
                {
                    if (this.Width.Value> 0.0 && theChart != null)
                    {
                        theChart.Size = new Size((int)Width.Value, (int)Height.Value);
                    }

                }
            }
        }

		[	
            Browsable(false),
            Description("Set to false to turn off auto resizing of internal chart objects."),
        	Category("Chart"),
        	DefaultValue(false)
        ]
		public bool AutoSizeChartObjects
		{
			get
			{
				return propAutoSizeChartObjects;
			}
			set
			{
				propAutoSizeChartObjects = value;
				// When auto-sizing is on, the chart's own anchoring is turned off, so only
				// ResizeAndRepositionChartObjects repositions objects.
				if (theChart != null) theChart.disableAnchoring = value;
			}
		}

		[Category("Image Files")]
		[Browsable(true)]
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

        [
            Category("Chart"),
            Browsable(true), 
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            Description("Expand to see all of the Zentrix Chart options"),
            Editor(typeof(PropertyGridUITypeEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(SolvoTro.GSNet.Charting.PropertyGridTypeConverter)),
            NotifyParentProperty(true),
            PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public Chart Chart
        {
            get
            {
                // Read-only; the designer serializes the chart's contents as an inner property of
                // the tag rather than replacing the object.
                return this.theChart;
            }
        }

        [
            Browsable(true),
            Description("Set to true to log the names of all deleted files."),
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

        [
            Category("Image Files"),
            Browsable(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
            DefaultValue(RunTimeImagesFolderLocation.UnderDefaultWebSite),
            Description("Defines where the RunTime Images Folder is located")
        ]
        public RunTimeImagesFolderLocation RunTimeImagesFolderLocation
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
        [
            Description("Defines the name of the Run Time Directory"),
            Browsable(true),
            Category("Image Files"),            
            DefaultValue("")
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
        [
        	Description("Defines the number of run-time files to delete."),
        	DefaultValue(-1),
        	Browsable(true),
        	Category("Image Files")
        ]
        public int FilesToDelete
        {
        	get{  
				return propFilesToDelete; 
        	}
        	set
        	{
				propFilesToDelete = value; 
            }
        }
        [
            DefaultValue(-1),
            Browsable(true),
            Category("Image Files"),
            Description("Defines the amount of time to wait before deleting run-time files.")
        ]
        public int MinutesOld
        {
            get{  
            	return propMinutesOld; 
            }
            set
            {
				propMinutesOld = value;
            }

        }   
        [
            Browsable(true),
            Description("Set to true to delete files in the ASPNET Temporary Files folder."),
            Category("Image Files"),
            DefaultValue(true)
        ]
        public bool DeleteASPNetTempFiles
        {
            get{  
            	return propDeleteASPNetTempFiles; 
            }
            set
            {
				propDeleteASPNetTempFiles = value;
            }
        }
          
        [ 
       		Description("Sets whether to delete all files or just the ones created by the web control."),
       		DefaultValue(DeleteASPNetTempFileMode.OnlyWebControlFiles),
       		Category("Image Files"),
        	Browsable(true)
       	]
        public DeleteASPNetTempFileMode DeleteASPNetTempFileMode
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
            set
            {
                // AutoInvalidate follows the design-time flag, but annotation coupling is only
                // switched on here, never back off.
                propInDesignTime = value;
                if (theChart != null)
                {
                    this.Chart.AutoInvalidate = propInDesignTime;
				}
                if (propInDesignTime && theChart != null)
                {
                    theChart.EnableAnnotationCoupling();
				}
            }
        }
        
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string RuntimeImageFileName
        {
            get
            {
                // Set only by CreateImageFileOnDisk, so this stays empty until ImageUrl has been
                // read or set.
                return propRuntimeImageFileName;
            }
        }

        [
            Browsable(true),
            Category("Image Files"),            
            DefaultValue( ImageFileMode.WriteToDisk),
            ReadOnly(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
            Description("Determines how the image file will get created.")
        ]
        public ImageFileMode ImageFileMode
        {
            get
            {
                return propImageFileMode;
            }
        }

        private void CreateImageFileOnDisk()
        {
            // Any failure in naming, rendering or path building ends in the catch, which leaves
            // propRuntimeImageFileName at its previous value.
            try
            {
                String absoluteFilePath = String.Empty;
                designTimeFileName = "dsgtime_" + ClientID + ".img";
                // Because ImageFileMode stays WriteToDisk in this class, this branch runs on every
                // call.
                if (ImageFileMode == ImageFileMode.WriteToDisk || InDesignTime)
                {
					// This call must run before ExportChart, because it supplies the imageFilename
					// and runTimeImageDir that the save step uses.
					WebControlHelper.ConstructImageFileName(ref runTimeImageDir, RunTimeDir,
																	Context, RunTimeImagesFolderLocation, ImageHardDiskFolder,
																	ref activeFilesToDelete, FilesToDelete,
																	ref activeMinutesOld, MinutesOld, 
																	ref imageFilename, ref uniqueFilename, 
																	ImageFormat, 
																	InDesignTime, designTimeImageDir, 
																	designTimeFileName,
																	tempFilePrefix
																	);
						
                    ExportChart((int) Width.Value, (int) Height.Value);

                    String aspNetCompatibleFileName = string.Empty;
                    // Design time keeps imageFilename as given for the designer's HTML. At run
                    // time it is prefixed with the relative folder and backslashes become URL
                    // slashes, so charts\img.png becomes charts/img.png.
                    if (InDesignTime)
                    {  
                        aspNetCompatibleFileName = imageFilename;
                    }
                    else
                    {
                        aspNetCompatibleFileName = WebControlHelper.GetRelativeFilePath(Context, RunTimeImagesFolderLocation, ImageVirtualDirectory);
                        aspNetCompatibleFileName = aspNetCompatibleFileName + imageFilename;
                        aspNetCompatibleFileName = aspNetCompatibleFileName.Replace("\\", "/");
                    }
                    propRuntimeImageFileName = aspNetCompatibleFileName;

                    


                }
            }
            catch (Exception ex)
            {
                // Ignore all errors or exceptions.
            }
        }

        [
        	Description("Sets virtual image folder when RunTimeImagesFolderLocation is UserDefined"),
        	Browsable(true),
            DefaultValue( "" ),
            Category("Image Files"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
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
        [
        	Description("Sets physical image folder when RunTimeImagesFolderLocation is UserDefined"),
        	Browsable(true),
            DefaultValue( "" ),
            Category("Image Files"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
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
        /// <summary>
        /// Every read of this property renders the chart again and rewrites the image file. The
        /// setter ignores the assigned value and stores the newly generated path in the base
        /// property instead.
        /// </summary>
        public override string ImageUrl
        {
            get
            {
                CreateImageFileOnDisk();
                return propRuntimeImageFileName;
            }
            set
            {
                CreateImageFileOnDisk();
                base.ImageUrl = propRuntimeImageFileName;
            }
        }



        // 
        // Dispose() 
        //
        // Release all unmanaged resources.
        //

        protected void DeleteDesignTimeImages()
        {
            // Deletes every file in the design-time directory, not only this control's file. A
            // failed delete is skipped so the rest are still attempted, but an exception from
            // GetFiles is not caught here.
            if (InDesignTime)
            {
                string[] files = Directory.GetFiles(designTimeImageDir);
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public sealed override void Dispose()
        {
            // The finally block ensures the base control is disposed even if deleting design-time
            // images throws.
            try
            {
                DeleteDesignTimeImages();
                if(components != null)
                {
                    components.Dispose();
                }
                if(license != null)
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

        private void ExportChart(int iWidth, int iHeight)
        {
            try
            {
                // A zero or negative size, for example before Width and Height are known, produces
                // no bitmap and no file.
                if (iWidth <= 0 || iHeight <= 0)
                {
                    return;
                }

                using (Bitmap bitmapObject = new Bitmap(iWidth, iHeight))
                {		
                    Graphics gBitmap = Graphics.FromImage(bitmapObject);

                    bool bGraphicsDisposed = false;
                    if (theChart != null) 
                    { 
						// The chart is resized to the bitmap before painting, so it fills exactly
						// the area that gets saved.
						theChart.Size = new Size(iWidth, iHeight);
                        PaintEventArgs newPaintEvent = new PaintEventArgs(gBitmap, new Rectangle(0, 0, iWidth, iHeight));
                        
                        theChart.Paint(newPaintEvent , true );

                        // Disposing the PaintEventArgs does not dispose gBitmap, so it is disposed
                        // here and the flag prevents a second dispose below.
                        newPaintEvent.Dispose();
                        gBitmap.Dispose();
                        bGraphicsDisposed = true; 
                    }
                    else
                    {
                        // Unlicensed copy of GalriRexChart
                        using (Font font = new Font("Ariel", 12))
                        {
                            using(SolidBrush brush = new SolidBrush(Color.Red))
                            {
                                PointF pointF = new PointF(0, 0);
                                gBitmap.DrawString("Unlicensed copy of \nLiveGSNetWebChart!", font, brush, pointF);
                            }
                        }
                    }

                    // The Graphics object is disposed only after saving; on the licensed path it
                    // was already disposed above, and the flag stops a second dispose.
                    switch(ImageFileMode)
                    {
                        case ImageFileMode.WriteToDisk:
                            WebControlHelper.SaveBitmapToDisk( bitmapObject, this.Context, imageFilename, ImageFormat, RunTimeImagesFolderLocation, runTimeImageDir );
                            break;

                        case ImageFileMode.ByteStream:
                            // The designer needs an image file, so in design time ByteStream mode
                            // also writes to disk.
                            if( InDesignTime )
                            {
                                WebControlHelper.SaveBitmapToDisk( bitmapObject, this.Context, imageFilename, ImageFormat, RunTimeImagesFolderLocation, runTimeImageDir );
                            }
                            else
                            {
                                SaveBitmapToStream( bitmapObject );
                            }
                            break;
                    }

                    if (!bGraphicsDisposed)
					{
						gBitmap.Dispose();
					}                    

                }
					
            }
            catch (Exception ex)
            {
                // The message test changes nothing; no exception leaves this method.
                if (ex.Message.ToUpper().IndexOf("THREAD WAS BEING ABORTED") > -1)
                {
                    // Swallow these errors for the 1.1 IIS6 upgrade
                }
            }
        }

        private void SaveBitmapToStream(Bitmap objBitmap)
        {
            // Clears everything already buffered in the response, sets the content type and header
            // for the chosen format, then writes the encoded image and flushes. Page must be
            // present, so this only works during a real request.
            HttpResponse Response = this.Page.Response;
            ImageFormat imageFormat = ImageFormat;
            
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.ContentType = WebControlHelper.BitmapToStream_ContentType(imageFormat);
            Response.AddHeader(WebControlHelper.BitmapToStream_AddHeader1(), WebControlHelper.BitmapToStream_AddHeader2(imageFormat,"GraphImage"));
            
            MemoryStream objMemoryStream = WebControlHelper.BitmapToStream(objBitmap, imageFormat);
            objMemoryStream.WriteTo(Response.OutputStream);
            Response.Flush();
        }



        protected override void OnInit(EventArgs e)
        {
            // On an unlicensed control the whole block is skipped, including base.OnInit and
            // loading custom data.
            if(this.Chart != null)
            {
                // Auto-sizing is suspended while defaults are forced, so assigning 600 or 400
                // below only sets the control size and does not move chart objects.
                allowAutoSizeToOccur = false;
                HasBeenInitialized = true;					// set to true so sizing of objs can occur events

				// Did the user failed to set explicit Width and Height properties in the
				// GSNetWebChart web control tag?
				bool bWidthAndHeightChanged = false;
				// A tag without a Width leaves Width at 0. If the chart still has its default
				// width of 600, the control is set to 600 to match.
				if (0.0 == Width.Value &&			// Width unitialized
					600 == Chart.Size.Width) 		// Default Chart Width
				{
					Width = 600;					// Force 600 pixels
					bWidthAndHeightChanged = true;
				}
				if (0.0 == Height.Value &&			// Height unitialized
					400 == Chart.Size.Height) 		// Default Chart Height
				{
					Height = 400;					// Force 400 pixels
					bWidthAndHeightChanged = true;
				}

				if (theChart != null)
				{
					// Both dimensions can still be 0 here only when the chart's own size is not
					// the 600x400 default, because otherwise the two checks above already set
					// them.
					if ((0.0 == Width.Value && 0.0 ==  Height.Value))
					{
						// If no width or height has been set..
						{
							// First time Chart Startup
							// Force Chart and Web to display at 600x400
							Width = 600;
							Height = 400; //assure the next set to 400 isn't ignored
							// Fits the chart's inner objects to the forced 600x400 area before
							// first-time defaults are applied.
							theChart.BestFitControlsInChart(new Size((int)Width.Value, (int)Height.Value));
							FirstTimeChartInit();
							if (controlDesigner != null) { controlDesigner.IsDirty = true; }
						}							

					}
					else if ((-1 == theChart.Size.Width && -1 == theChart.Size.Height))
					{
						FirstTimeChartInit();
					}
				}

                InitializeComponent();
                
                base.OnInit(e);

                // Runs after base.OnInit, replacing series contents with any CustomData entries
                // before the chart is drawn.
                LoadCustomDataSeries();						// load synthetic Y data via CustomData()

                // Size changes from here on can again resize and reposition chart objects.
                allowAutoSizeToOccur = true;				// allow anchor/sizing calls
            }
        }

        private void InitializeComponent()
        {
            
        }

        /// <summary>
        /// Returns true only when a design-time first-time chart was created and the wizard closed
        /// with OK; the designer then raises a component change.
        /// </summary>
        internal bool CheckForFirstTimeChartStartup()
        {
            bool bUpdatedControl = false;
            if (propInDesignTime && firstTimeChartCreation)
            {
				// Cleared before the wizard opens, so later calls from PostFilterProperties do not
				// open it again.
				firstTimeChartCreation = false;


                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey rkey = null;
                bool autoRun = true;
                try
                {
                    rkey = currentUser.OpenSubKey(GlobalConstants.RegistryHKLMProductName + @"ChartWizard\" );
                    if (rkey != null)
                    {
                        // A missing key leaves autoRun true; a value that does not parse as a
                        // boolean is caught and also leaves it true.
                        autoRun = bool.Parse(rkey.GetValue("AutoRun").ToString().ToLower());
                    }
                }
                catch
                {
                }

                if(autoRun)
                {
                    try
                    {					
                        SolvoTro.GSNet.Designer.GSNetWizard wizard = new SolvoTro.GSNet.Designer.GSNetWizard( Chart );
                        wizard.DefaultLoad = true;
                        // Any exception while building or showing the wizard is swallowed, and the
                        // method returns false.
                        if( DialogResult.OK == wizard.ShowDialog() )
                        {
                            bUpdatedControl = true;
                        }
                    }
                    catch(Exception ex)
                    {
                    }

                }
            }
			return bUpdatedControl;
        }


        internal void FirstTimeChartInit()
        {

            // Unlicensed controls have no chart, so first-time defaults are skipped.
            if (theChart == null)
            {
                return;
            }

            // Two named default series are added only when no CustomData is present, since
            // LoadCustomDataSeries fills series from CustomData otherwise.
            if (theChart.CustomDataList.Count <= 0)
            {
                // Only called when control is instance initially on the form
                theChart.AddSeries();
                theChart.AddSeries();
                theChart.GetSeriesDrawing(0).SeriesName = "Series 1";
                theChart.GetSeriesDrawing(1).SeriesName = "Series 2";
            }

            // Initialize new charts to have 
            theChart.Legend.Border.BorderType = BorderType.Simple;

            // Normal chart
            theChart.Grid.Anchor = GSAnchorStyles.BottomLeftTopRight;			
            theChart.Legend.Anchor =  GSAnchorStyles.BottomTopRight;

            // LiveWebChart anchoring
            theChart.ChartTitle.Anchor = GSAnchorStyles.LeftTopRight;

            // Center Vertically
            theChart.ChartTitle.TextFormat.HorizontalAlignment = StringAlignment.Center;
            theChart.ChartTitle.TextFormat.VerticalAlignment = StringAlignment.Center;

            // Five major ticks on Y with a whole-number mask, and one X category per tick, applied
            // to both the 2D and 3D axes.
            theChart.Grid.AxisY.MajorTickCount = 5;
            theChart.Grid.AxisY.LabelFormatMask = "#0.";

            theChart.Grid.AxisX.majorTickInterval = 1;
            theChart.Grid.Axis3DX.majorTickInterval = 1;

            theChart.Grid.Axis3DY.MajorTickCount = 5;
            theChart.Grid.Axis3DY.LabelFormatMask = "#0.";

            #region Cage Walls
            // Each cage wall gets an opaque white inside and a light gray outside at transparency
            // 65.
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
            #endregion Cage Walls

			// Reconcile Pie Chart Property default setting
            theChart.ReconcileDataAndRecalc();

            // Arms CheckForFirstTimeChartStartup so the designer can offer the wizard once for
            // this new chart.
            firstTimeChartCreation = true;
        }


        public void RegenDesignTimeHtml()
        {
            // Outside the designer, or before a designer has attached, this does nothing.
            if (InDesignTime && controlDesigner != null) 
        	{
                controlDesigner.UpdateDesignTimeHtml();
            }

        }
        



		protected override void OnUnload(EventArgs e)
		{
			// Uses the active limits computed during ConstructImageFileName, not the raw
			// FilesToDelete and MinutesOld values.
			WebControlHelper.OnUnload(RunTimeImagesFolderLocation, Context, runTimeImageDir,  tempFilePrefix, propLogDeletedFiles, deleteLogFileName, activeMinutesOld,	activeFilesToDelete, InDesignTime, ImageFileMode, propDeleteASPNetTempFiles, propDeleteASPNetTempFileMode );
        	base.OnUnload (e);
		}

        
 
		void LoadCustomDataSeries()						// load synthetic Y data via CustomData()
		{

			if (theChart.CustomDataList.Count > 0)		// CustomDataSeries assigned since last ViewState save?
			{
                // Each CustomData entry becomes a new Series whose Y values sit at indices 0 to
                // Count-1. For example, three entries on a chart with two series drawings trigger
                // one AddSeries call for the third entry.
                for (int i = 0; i < theChart.CustomDataList.Count; i++) 
				{
                    CustomData tempCustomData = (CustomData)theChart.CustomDataList[i];
                    Series tempSeries = new Series();
                    for (int j = 0; j < tempCustomData.Count; j++)
                    {
                        tempSeries.SetValue(SeriesComponent.Y, j, tempCustomData.GetCustomData(j));
                    }
                    // Do we have to add more SeriesDrawing objects to the chart?
                    if (i >= theChart.SeriesDrawingList.Count)
                    {
                        theChart.AddSeries();
                    }

                    // Assign CustomData to the series number
                    theChart.ReplaceSeries(i, tempSeries);
                }
			}

			// set the X Labels based on the first series in the chart
			theChart.AssignCustomXLabels();

			// Recalculates after the series and X labels have been replaced, so the next paint
			// uses the new data.
			theChart.ReconcileDataAndRecalc();
		}
    }
}
