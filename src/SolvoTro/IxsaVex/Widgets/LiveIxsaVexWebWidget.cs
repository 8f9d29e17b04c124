using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Collections;
using System.CodeDom;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Designer;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;
using SolvoTro.GSNet.Designer;

namespace SolvoTro.IxsaVex.Widgets
	{
	[ToolboxData("<{0}:LiveIxsaVexWebWidget runat=server></{0}:LiveIxsaVexWebWidget>")]
	[ToolboxBitmapAttribute(typeof(SolvoTro.IxsaVex.Charting.GalriRexChart),"LiveIxsaVexWebWidget.bmp")]
	[DefaultPropertyAttribute("Text")]
	[LicenseProviderAttribute(typeof(SolvoTro.IxsaVex.Charting.AlsaBexProvider))]
	[DesignerAttribute(typeof(LiveWebWidgetControlDesigner))]
	[ControlBuilderAttribute(typeof(LiveWebWidgetControlBuilder))]
	public class LiveIxsaVexWebWidget : Dart.PowerWEB.LiveControls.LiveImage
		{
		/// <summary>
		/// Images are PNG unless ImageFormat is changed.
		/// </summary>
		internal ImageFormat propImageFormat = ImageFormat.Png;
		internal Widget theWidget = new Widget();
		internal bool propLogDeletedFiles = false;
		private RunTimeImagesFolderLocation propRunTimeImagesFolderLocation = RunTimeImagesFolderLocation.UnderDefaultWebSite;
		private string propRunTimeDir = "";
		/// <summary>
		/// -1 is the default. Cleanup uses activeFilesToDelete, which ConstructImageFileName sets
		/// from this value.
		/// </summary>
		private int propFilesToDelete = -1;
		/// <summary>
		/// -1 is the default. Cleanup uses activeMinutesOld, which ConstructImageFileName sets from
		/// this value.
		/// </summary>
		private int propMinutesOld = -1;
		internal bool propDeleteASPNetTempFiles = true;
		internal DeleteASPNetTempFileMode propDeleteASPNetTempFileMode = DeleteASPNetTempFileMode.OnlyWebControlFiles;
		internal bool propInDesignTime = false;
		private string propRuntimeImageFileName = "";
		private ImageFileMode propImageFileMode = ImageFileMode.WriteToDisk;
		private string propImageHardDiskFolder = string.Empty;
		private string propImageVirtualDirectory = string.Empty;
		internal string propImageUrl = string.Empty;
		internal AlsaBex license = null;
		string runTimeImageDir = "";
		string designTimeImageDir = "";
		string imageFilename = "";
		string uniqueFilename = "";
		/// <summary>
		/// This starting name is replaced by a per-control name before any image is built.
		/// </summary>
		string designTimeFileName = "dsgtimeWidget.img";
		private System.ComponentModel.Container components = null;
		internal System.Web.UI.Design.ControlDesigner controlDesigner = null;
		internal bool HasBeenInitialized = false;
		internal int activeFilesToDelete = 20;
		internal int activeMinutesOld = 30;
		internal bool allowAutoSizeToOccur = true;
		/// <summary>
		/// The same prefix goes to file naming and to the cleanup in OnUnload. Keep one value for
		/// both calls.
		/// </summary>
		string tempFilePrefix = "GSImg";
		string deleteLogFileName = "IxsaVexDeletedFiles.log";
		public LiveIxsaVexWebWidget():base("4113-1-4-975910")
			{
			try
				{
				// If license validation fails for any reason, license stays null and theWidget
				// becomes null. A null widget makes OnInit skip setup, makes ExportWidget draw the
				// unlicensed text, and makes the designers show the unlicensed message.
				license = (AlsaBex) LicenseManager.Validate(typeof(GSNetWebWidget), this);
				} // end try
			catch
				{
				theWidget = null;
				} // end catch


			// The design-time folder is resolved once, at construction. Preview files and their
			// deletion both use it.
			WebControlHelper.GetDesignTimeDirectory(ref designTimeImageDir);
			} // end LiveIxsaVexWebWidget


		public override Unit Width
			{
			get{
				return base.Width;
				}
			set{

				Size oldSize = new Size((int) base.Width.Value, (int) base.Height.Value);

				base.Width = value;

				// This only reacts after OnInit has finished, because OnInit turns
				// allowAutoSizeToOccur off while it sets default sizes.
				if (allowAutoSizeToOccur && HasBeenInitialized)
					{
					// With both sides set, the designer is marked dirty so the new size is kept
					// and the preview is redrawn.
					if (base.Height.Value > 0)
						{
						Size newSize = new Size((int) base.Width.Value, (int) base.Height.Value);
						if (controlDesigner != null)
							controlDesigner.IsDirty = true;
						} // end if control height and viable previous size
					else
						if ((base.Height.Value > 0) && (theWidget != null))
						{
						theWidget.Size = new Size((int) base.Width.Value, (int) base.Height.Value);
						} // end if control height and viable previous size
					} // end if allowAutoSizeToOccur
				} // end set
			} // end Width


		public override Unit Height
			{
			get{
				return base.Height;
				}
			set{

				Size oldSize = new Size((int) base.Width.Value, (int) base.Height.Value);

				base.Height = value;
				if (allowAutoSizeToOccur && HasBeenInitialized)
					{
					// With both sides set, the designer is marked dirty so the new size is kept
					// and the preview is redrawn.
					if (base.Width.Value > 0)
						{
						Size newSize = new Size((int) base.Width.Value, (int) base.Height.Value);
						if (controlDesigner != null)
							controlDesigner.IsDirty = true;
						} // end if control width and viable previous size
					else
						if ((base.Width.Value > 0) && (theWidget != null))
						{
						theWidget.Size = new Size((int) base.Width.Value, (int) base.Height.Value);
						} // end if control width and viable previous size
					} // end if allowAutoSizeToOccur
				} // end set
			} // end Height



		
		[CategoryAttribute("Image Files"),
		BrowsableAttribute(true)]
		public ImageFormat ImageFormat
			{
			get {return propImageFormat;}
			set {propImageFormat = value;}
			} // end ImageFormat property


		[DescriptionAttribute("Expand to see all of the Graphic Server Widget options"),
		Category("Widget"),
		PersistenceMode(PersistenceMode.InnerProperty),
		BrowsableAttribute(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		TypeConverterAttribute(typeof(PropertyGridTypeConverter)),
		EditorAttribute(typeof(SolvoTro.GSNet.Charting.PropertyGridUITypeEditor),
		typeof(System.Drawing.Design.UITypeEditor))]
		public Widget Widget
			{
			get {
				return theWidget;
				}
			// end get
			} // end Widget


		/// <summary>
		/// Set to true to log the names of all deleted image files.
		/// </summary>
		[Category("Image Files"),
		BrowsableAttribute(true),
		DefaultValueAttribute(false),
		DescriptionAttribute("Set to true to log the names of all deleted files.")]
		public bool LogDeletedFiles
			{
			get {return this.propLogDeletedFiles;}
			set {this.propLogDeletedFiles = value;}
			} // end LogDeletedFiles


		[DefaultValueAttribute(RunTimeImagesFolderLocation.UnderDefaultWebSite),
		BrowsableAttribute(true),
		DescriptionAttribute("Defines where the RunTime Images Folder is located"),
		Category("Image Files")]
		public RunTimeImagesFolderLocation RunTimeImagesFolderLocation
			{
			get {return this.propRunTimeImagesFolderLocation;}
			set {this.propRunTimeImagesFolderLocation = value;}
			} // end RunTimeImagesFolderLocation

		[DefaultValueAttribute(""),
		BrowsableAttribute(true),
		DescriptionAttribute("Defines the name of the Run Time Directory"),
		Category("Image Files")]
		public string RunTimeDir
			{
			get {return this.propRunTimeDir;}
			set {this.propRunTimeDir = value;}
			} // end RunTimeDir

		[DefaultValueAttribute(-1),
		BrowsableAttribute(true),
		DescriptionAttribute("Defines the number of run-time files to delete."),
		Category("Image Files")]
		public int FilesToDelete
			{
			get {return this.propFilesToDelete;}
			set {this.propFilesToDelete = value;}
			} // end FilesToDelete

		[DefaultValueAttribute(-1),
		BrowsableAttribute(true),
		DescriptionAttribute("Defines the amount of time to wait before deleting run-time files."),
		Category("Image Files")]
		public int MinutesOld
			{
			get {return this.propMinutesOld;}
			set {this.propMinutesOld = value;}
			} // end MinutesOld


		[DefaultValueAttribute(true),
		BrowsableAttribute(true),
		DescriptionAttribute("Set to true to delete files in the ASPNET Temporary Files folder."),
		Category("Image Files")]
		public bool DeleteASPNetTempFiles
			{
			get {return this.propDeleteASPNetTempFiles;}
			set {this.propDeleteASPNetTempFiles = value;}
			} // end DeleteASPNetTempFiles

		[DefaultValueAttribute(DeleteASPNetTempFileMode.OnlyWebControlFiles),
		BrowsableAttribute(true),
		DescriptionAttribute("Sets whether to delete all files or just the ones created by the web control."),
		Category("Image Files")]
		public DeleteASPNetTempFileMode DeleteASPNetTempFileMode
			{
			get {return this.propDeleteASPNetTempFileMode;}
			set {this.propDeleteASPNetTempFileMode = value;}
			} // end DeleteASPNetTempFileMode

		[BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InDesignTime
			{
			get {return this.propInDesignTime;}
			set 
				{
				this.propInDesignTime = value;

				// The widget redraws itself only at design time. The null check covers the case
				// where license validation cleared the widget.
				if (this.theWidget != null)
					this.Widget.AutoInvalidate = this.propInDesignTime;

				}
			} // end InDesignTime property

		[BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RuntimeImageFileName
			{
			get {return this.propRuntimeImageFileName;}
			} // end RuntimeImageFileName

		[DefaultValueAttribute(ImageFileMode.WriteToDisk),
		BrowsableAttribute(true),
		ReadOnlyAttribute(true),
		DescriptionAttribute("Determines how the image file will get created."),
		Category("Image Files"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageFileMode ImageFileMode
			{
			get {return this.propImageFileMode;}
			} // end ImageFileMode

		[DefaultValueAttribute(""),
		DescriptionAttribute("Sets physical image folder when RunTimeImagesFolderLocation is UserDefined"),
		Category("Image Files"),
		BrowsableAttribute(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageHardDiskFolder
			{
			get {return this.propImageHardDiskFolder;}
			set {this.propImageHardDiskFolder = value;}
			} // end ImageHardDiskFolder

		[DefaultValueAttribute(""),
		DescriptionAttribute("Sets virtual image folder when RunTimeImagesFolderLocation is UserDefined"),
		Category("Image Files"),
		BrowsableAttribute(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageVirtualDirectory
			{
			get {return this.propImageVirtualDirectory;}
			set {this.propImageVirtualDirectory = value;}
			} // end ImageVirtualDirectory


		/// <summary>
		/// Reading or assigning this property renders the widget and writes a new image file each
		/// time.
		/// </summary>
		public override string ImageUrl
			{
			get
				{
				CreateImageFileOnDisk();

				return this.propRuntimeImageFileName;
				} // end get
			set
				{
				CreateImageFileOnDisk();

				base.ImageUrl = this.propRuntimeImageFileName;
				} // end set
			} // end ImageUrl

		/// <summary>
		/// Autosizing is switched off for the whole of initialization, so the size assignments
		/// below do not mark the designer dirty. It is switched back on only after base.OnInit.
		/// When license validation has cleared the widget, none of this runs. Example: a control of
		/// 0 x 0 with a widget of 600 x 400 takes 600 x 400 in the first two blocks, so the third
		/// block, which only runs while both sides are still 0, is skipped.
		/// </summary>
		override protected void OnInit(EventArgs e)
			{
			if (this.Widget != null)
				{
				allowAutoSizeToOccur = false;
				HasBeenInitialized = true;

				bool adjustedSize = false;
				if (0 == this.Width.Value)
					{
					if (600 == this.Widget.Size.Width)
						{
						this.Width = 600;
						adjustedSize = true;
						} // end if 600
					} // end if Width is 0

				if (0 == this.Height.Value)
					{
					if (400 == this.Widget.Size.Height)
						{
						this.Height = 400;
						adjustedSize = true;
						} // end if 400
					} // end if Height is 0

				if (0 == this.Width.Value)
					{
					if (0 == this.Height.Value)
						{
						// look at initial setting by setting height and width
						this.Width = 600;
						this.Height = 400;

						// set actual size
						this.FirstTimeWidgetInit((int) this.Width.Value,
							(int) this.Height.Value);

						if (controlDesigner != null)
							controlDesigner.IsDirty = true;
						} // end if very first time size has not been set
					} // end if width is 0

				// A widget size of -1 by -1 counts as never sized, so it is given the control's
				// current size.
				if (-1 == theWidget.Size.Width)
					{
					if (-1 == theWidget.Size.Height)
						{
						this.FirstTimeWidgetInit((int) this.Width.Value,
							(int) this.Height.Value);
						} // end if Height is -1
					} // end if Width is -1

				InitializeComponent();
			
				

				base.OnInit(e);

				// Autosizing is turned back on only after base.OnInit, so later Width and Height
				// changes mark the designer dirty.
				allowAutoSizeToOccur = true;
				} // end if Widget not null
			
			} // end OnInit

		private void InitializeComponent()
		{
			
		}


		/// <summary>
		/// This sizes the widget to the control. At design time it then opens the device selector
		/// modally, and the dialog result is not checked.
		/// </summary>
		internal void FirstTimeWidgetInit(int width, int height)
			{
			if (theWidget == null)
				return;

			theWidget.Size = new Size(width, height);

			if (this.InDesignTime)
				{
				using (DeviceSelector dlg = new DeviceSelector(this.Widget))
					{
					dlg.ShowDialog();
					} // end using dlg
				} // end if in design time
			} // end FirstTimeWidgetInit

		public void RegenDesignTimeHtml()
			{
			if (this.InDesignTime)
				{
				if (controlDesigner != null)
					controlDesigner.UpdateDesignTimeHtml();
				} // end if
			} // end RegenDesignTimeHtml function



		private void CreateImageFileOnDisk()
			{
			try
				{
				// The name carries the ClientID, so two controls on one design surface write
				// separate preview files and neither overwrites the other.
				designTimeFileName = "dsgtime_" + this.ClientID + ".img";

				// Images are built when the mode is WriteToDisk, or at design time in any mode. If
				// an exception is swallowed below, propRuntimeImageFileName keeps its previous
				// value, which starts as "".
				if ((ImageFileMode.WriteToDisk == this.ImageFileMode) || this.InDesignTime)
					{
					// This call fills runTimeImageDir, imageFilename, uniqueFilename,
					// activeFilesToDelete and activeMinutesOld through ref. It must run before
					// ExportWidget, which saves under imageFilename and runTimeImageDir. OnUnload
					// later reads the same fields for cleanup.
					WebControlHelper.ConstructImageFileName(ref this.runTimeImageDir, this.RunTimeDir, this.Context,
						this.RunTimeImagesFolderLocation, this.ImageHardDiskFolder, ref this.activeFilesToDelete, 
						this.FilesToDelete, ref this.activeMinutesOld, this.MinutesOld, 
						ref this.imageFilename, ref this.uniqueFilename, this.ImageFormat,
						this.InDesignTime, this.designTimeImageDir, this.designTimeFileName,
						this.tempFilePrefix);
			
					this.ExportWidget((int) this.Width.Value, (int) this.Height.Value);

					// set the images URL
					string imageUrl = "";

					// At design time the file name is used as it stands. At run time it is placed
					// under the folder's relative path.
					if (this.InDesignTime)
						{
						imageUrl = imageFilename;
						} // end if in design time
					else
						{
						imageUrl = WebControlHelper.GetRelativeFilePath(this.Context, this.RunTimeImagesFolderLocation, this.ImageVirtualDirectory);
						imageUrl += imageFilename;

						// this is absolutely necessary for internet explorer to render the URL to image correctly!!
						imageUrl = imageUrl.Replace(@"\","/");
						} // end if in runtime

					this.propRuntimeImageFileName = imageUrl;
					} // end ImageFileMode.WriteToDisk
				} // end try
			catch (Exception)
				{
				} // end catch
			} // end CreateImageFileOnDisk


		/// <summary>
		/// This deletes every file in the design-time folder, not only this control's preview. A
		/// failure on one file is ignored so the rest are still removed. An exception from
		/// Directory.GetFiles is not caught here.
		/// </summary>
		protected void DeleteDesignTimeImages()
			{
			if (this.InDesignTime)
				{
				string[] files = Directory.GetFiles(this.designTimeImageDir);
				foreach (string name in files)
					{
					try
						{
						File.Delete(name);
						} // end try
					catch (Exception)
						{
						} // end catch
					} // end foreach 
				} // end if in design time
			} // end DeleteDesignTimeImages

		
		public sealed override void Dispose()
			{
		
			// Preview files are removed before the base is disposed. The finally block makes sure
			// base.Dispose runs even if deletion throws.
			try
				{
				DeleteDesignTimeImages();
				if(components != null)
					{
					components.Dispose();
					} // end if
				if(license != null)
					{
					license.Dispose();

					// The license is set to null after disposal, so a second Dispose call skips
					// it.
					license = null;
					}
				} // end try
			finally
				{
				base.Dispose();
		
				GC.SuppressFinalize(this);
				} // end finally
			}

		private void ExportWidget(int iWidth, int iHeight)
			{
			try
				{
				// Zero or negative sizes return before a Bitmap is created, since Bitmap rejects
				// dimensions below 1.
				if (iWidth <= 0)
					return;

				if (iHeight <= 0)
					return;

				Bitmap bmp = new Bitmap(iWidth, iHeight);
				Graphics g = Graphics.FromImage(bmp);

				if (theWidget != null)
					{
					// The widget is resized to the bitmap on every export, so it always paints at
					// the control's current size.
					theWidget.Size = new Size(iWidth, iHeight);
					
					System.Windows.Forms.PaintEventArgs pe = new System.Windows.Forms.PaintEventArgs(g, new Rectangle(0, 0, iWidth, iHeight));

					theWidget.Paint(pe, true);
					} // end if
				else
					{
					System.Drawing.Font drawFont = new System.Drawing.Font("Ariel", 12);
					System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
					System.Drawing.PointF drawPoint = new System.Drawing.PointF(0f, 0f);

					System.Windows.Forms.PaintEventArgs pe = new System.Windows.Forms.PaintEventArgs(g, new Rectangle(0, 0, iWidth, iHeight));

					pe.Graphics.DrawString("Unlicensed copy of \nLiveIxsaVexWebWidget!", 
						drawFont, drawBrush, drawPoint);
					}

				// write image to file
				switch (this.ImageFileMode)
					{
					case ImageFileMode.WriteToDisk:
						WebControlHelper.SaveBitmapToDisk(bmp, this.Context, imageFilename, this.ImageFormat, this.RunTimeImagesFolderLocation, this.runTimeImageDir);
						break;

					case ImageFileMode.ByteStream:

						// At design time a ByteStream image is still written to disk, because the
						// designer preview is shown from a file and not from a page response.
						if (true == this.InDesignTime)
							{
							WebControlHelper.SaveBitmapToDisk(bmp, this.Context, imageFilename, this.ImageFormat, this.RunTimeImagesFolderLocation, this.runTimeImageDir);
							} // end if in design time
						else
							{
							this.SaveBitmapToStream(bmp);
							} // end if no design time
						break;
					} // end switch


				bmp.Dispose();
				g.Dispose();
				} // end try
			catch(Exception)
				{
				} // end catch
			} // end ExportWidget

		private void SaveBitmapToStream(Bitmap objBitmap)
			{
			System.Web.HttpResponse response = Page.Response;
			ImageFormat imageFormat = this.ImageFormat;

			// Everything already buffered, headers included, is cleared first, so the response
			// carries only the image under the image's content type.
			response.Clear();
			response.ClearContent();
			response.ClearHeaders();

			response.ContentType = WebControlHelper.BitmapToStream_ContentType(imageFormat);
			response.AddHeader(WebControlHelper.BitmapToStream_AddHeader1(), WebControlHelper.BitmapToStream_AddHeader2(imageFormat,"WidgetImage"));

			System.IO.MemoryStream memStream = WebControlHelper.BitmapToStream(objBitmap, imageFormat);
			memStream.WriteTo(response.OutputStream);

			// Flush sends the image bytes and headers to the client at this point.
			response.Flush();
			} //end function SaveBitmapToStream

		protected override void OnUnload(EventArgs e)
			{

			// Cleanup gets the active file count and age worked out during file naming, not the
			// raw FilesToDelete and MinutesOld values. If no image was built in this request, the
			// starting values of 20 files and 30 minutes are passed.
			WebControlHelper.OnUnload(this.RunTimeImagesFolderLocation, this.Context, this.runTimeImageDir, this.tempFilePrefix,
				this.LogDeletedFiles, this.deleteLogFileName, this.activeMinutesOld, this.activeFilesToDelete, this.InDesignTime,
				this.ImageFileMode, this.DeleteASPNetTempFiles, this.DeleteASPNetTempFileMode);

			base.OnUnload (e);
			} // end OnUnload
	} // end LiveIxsaVexWebWidget class



	public class LiveWebWidgetControlBuilder : ControlBuilder
		{
		public LiveWebWidgetControlBuilder()
			{
			}
		} // end LiveWebWidgetControlBuilder

	public class LiveWebWidgetControlDesigner : System.Web.UI.Design.ControlDesigner
		{ 
        	public override DesignerVerbCollection Verbs 
			{ 
                        get 
				{
                                return new DesignerVerbCollection( 
                                        new DesignerVerb[] { 
                                                new DesignerVerb( 
                                                        "Device Selector", 
                                                        new EventHandler( this.OnDeviceSelector ) 
                                                ), 
                                                new DesignerVerb( 
                                                        "Layout Designer", 
                                                        new EventHandler( this.OnLayoutDesigner ) 
                                                ) 
                                        } 
                                ); 
                                } 
                } 

		public LiveWebWidgetControlDesigner()
			{
			} // end LiveWebWidgetControlDesigner
		
		private void OnDeviceSelector( object sender, EventArgs e ) 
			{
      			// get the control being designed 
			LiveIxsaVexWebWidget ctrl = (LiveIxsaVexWebWidget) this.Component; 

			using  (DeviceSelector dlg = new DeviceSelector(ctrl.Widget)) 
				{
				if (dlg.ShowDialog() == DialogResult.OK) 
					{
					// We call RaiseComponentChanged so that a designer will know 
					// the control's properties just changed and that it should 
					// serialize the changes 
					this.RaiseComponentChanged( null , null , null ); 
					} // end if
				} // end using dlg
                } 

		private void OnLayoutDesigner( object sender, EventArgs e ) 
			{
      			// get the control being designed 
			LiveIxsaVexWebWidget ctrl = (LiveIxsaVexWebWidget) this.Component; 

			using  (WidgetLayoutDesigner dlg = new WidgetLayoutDesigner(ctrl.Widget)) 
				{
				if (dlg.ShowDialog() == DialogResult.OK) 
					{
					// We call RaiseComponentChanged so that a designer will know 
					// the control's properties just changed and that it should 
					// serialize the changes 
					this.RaiseComponentChanged( null , null , null ); 
					} // end if
				} // end using dlg
                } 

		[Obsolete]
		public override void OnSetComponentDefaults()
			{
			return;
			} // end
		
		public override void Initialize(System.ComponentModel.IComponent component)
			{
			base.Initialize (component);

			LiveIxsaVexWebWidget widget = (LiveIxsaVexWebWidget)this.Component;

			// Setting InDesignTime sends images to the design-time folder and lets
			// FirstTimeWidgetInit open the device selector.
			widget.InDesignTime = true;

			// This back reference lets the control set IsDirty and call UpdateDesignTimeHtml.
			widget.controlDesigner = this; 
			} // end Initialize

		protected override void PostFilterProperties(System.Collections.IDictionary properties)
			{
			base.PostFilterProperties (properties);
			} // end PostFilterProperties

		public override string GetDesignTimeHtml()
			{
			LiveIxsaVexWebWidget ctrl = (LiveIxsaVexWebWidget) this.Component;

			// A null widget means license validation failed in the control's constructor.
			if (ctrl.theWidget != null) 
				{
				return base.GetDesignTimeHtml();
				} // end if
			else
				{
				return "Unlicensed copy of LiveIxsaVexWebWidget!";
				} // end if widget not licensed
			} // end GetDesignTimeHtml

		} // end LiveWebWidgetControlDesigner

	public class WebWidgetControlDesigner : System.Web.UI.Design.ControlDesigner
		{ 
        	public override DesignerVerbCollection Verbs 
			{ 
                        get 
				{
                                return new DesignerVerbCollection( 
                                        new DesignerVerb[] { 
                                                new DesignerVerb( 
                                                        "Device Selector", 
                                                        new EventHandler( this.OnDeviceSelector ) 
                                                ), 
                                                new DesignerVerb( 
                                                        "Layout Designer", 
                                                        new EventHandler( this.OnLayoutDesigner ) 
                                                ) 
                                        } 
                                ); 
                                } 
                } 

		public WebWidgetControlDesigner()
			{
			} // end WebWidgetControlDesigner
		
		private void OnDeviceSelector( object sender, EventArgs e ) 
			{
      			// get the control being designed 
			GSNetWebWidget ctrl = (GSNetWebWidget) this.Component; 

			using  (DeviceSelector dlg = new DeviceSelector(ctrl.Widget)) 
				{
				if (dlg.ShowDialog() == DialogResult.OK) 
					{
					// We call RaiseComponentChanged so that a designer will know 
					// the control's properties just changed and that it should 
					// serialize the changes 
					this.RaiseComponentChanged( null , null , null ); 
					} // end if
				} // end using dlg
                } 

		private void OnLayoutDesigner( object sender, EventArgs e ) 
			{
      			// get the control being designed 
			GSNetWebWidget ctrl = (GSNetWebWidget) this.Component; 

			using  (WidgetLayoutDesigner dlg = new WidgetLayoutDesigner(ctrl.Widget)) 
				{
				if (dlg.ShowDialog() == DialogResult.OK) 
					{
					// We call RaiseComponentChanged so that a designer will know 
					// the control's properties just changed and that it should 
					// serialize the changes 
					this.RaiseComponentChanged( null , null , null ); 
					} // end if
				} // end using dlg
                } 

		[Obsolete]
		public override void OnSetComponentDefaults()
			{
			return;
			} // end
		
		public override void Initialize(System.ComponentModel.IComponent component)
			{
			base.Initialize (component);

			GSNetWebWidget widget = (GSNetWebWidget)this.Component;

			widget.InDesignTime = true;

			widget.controlDesigner = this; 
			} // end Initialize

		protected override void PostFilterProperties(System.Collections.IDictionary properties)
			{
			// Styling properties are taken out of the property grid for this designer before the
			// base filtering runs. LiveWebWidgetControlDesigner leaves them in.
			properties.Remove("BackColor");
			properties.Remove("BorderColor");
			properties.Remove("BorderStyle");
			properties.Remove("BorderWidth");
			properties.Remove("Font");
			properties.Remove("CssClass");
			properties.Remove("ForeColor");

			base.PostFilterProperties (properties);
			} // end PostFilterProperties

		public override string GetDesignTimeHtml()
			{
			GSNetWebWidget ctrl = (GSNetWebWidget) this.Component;

			if (ctrl.theWidget != null) 
				{
				return base.GetDesignTimeHtml();
				} // end if
			else
				{
				return "Unlicensed copy of IxsaVexWebWidget!";
				} // end if widget not licensed
			} // end GetDesignTimeHtml

		} // end WebWidgetControlDesigner



	

	#region WidgetAnnotation


	/// <summary>
	/// Provides the ability to create a new annotation on an image and couple it to the widget.
	/// </summary>
	[BrowsableAttribute(true),
	DescriptionAttribute("Expand to see the Annotation Options"),
	CLSCompliant (true),
	TypeConverterAttribute(typeof(WidgetAnnotationConverter))]
	public class WidgetAnnotation : SolvoTro.GSNet.Charting.Annotation
		{
		/// <summary>
		/// Hides the CoupleToObject property from the PropertyGrid
		/// </summary>
		[BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override CoupleToObject CoupleToObject
			{
			get 
				{
				return base.CoupleToObject;
				}
			// Assignments are discarded, so the value always comes from the base annotation.
			set 
				{
				}
			} // end CoupleToObject property


		/// <summary>
		/// Hides the CoupleToEdge property from the PropertyGrid
		/// </summary>
		[BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override CoupleToEdge CoupleToEdge
			{
			get 
				{
				return base.CoupleToEdge;
				}
			// Assignments are discarded, so the value always comes from the base annotation.
			set 
				{
				}
			} // end CoupleToEdge property

		public WidgetAnnotation()
			{
			} // end WidgetAnnotation
		} // end WidgetAnnotation class

	/// <summary>
	/// Provides clarity to the Annotation property when viewed in the VS.Net PropertyGrid.
	/// This provides a more descript value for the Annotation than just the class type of 
	/// WidgetAnnotation.
	/// </summary>
	public class WidgetAnnotationConverter : ExpandableObjectConverter
		{
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType) 
			{
			if (destinationType == typeof(WidgetAnnotation))
				{
				return true;
				} // end if

			// Support for InstanceDescriptor lets the designer serialize an annotation as code.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
				return true;
				} // end if

			return base.CanConvertTo (context, destinationType);
			} // end CanConvertTo function

		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) 
			{
			if (sourceType == typeof(string))
				{
				return true;
				} // end if

			return base.CanConvertFrom (context, sourceType);
			} // end CanConvertFrom function

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
			{
			if ((destinationType == typeof(string)) && (value is WidgetAnnotation))
				{
				WidgetAnnotation anno = (WidgetAnnotation) value;
				// The property grid shows the annotation's Text as its summary.
				return anno.Text;
				} // end if


			if ((destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				&& (value is WidgetAnnotation))
				{
				System.Reflection.ConstructorInfo ci = null;

				// default constructor
				ci = typeof(WidgetAnnotation).GetConstructor(System.Type.EmptyTypes);

				// isComplete is false, so the serializer also writes the annotation's properties
				// after calling the default constructor.
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {}, false);
				} // end if

			return base.ConvertTo(context, culture, value, destinationType);
			} // end ConvertTo

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
			{
			return base.ConvertFrom(context, culture, value);
			} // end ConvertFrom

		} // end WidgetAnnotationConverter class




	/// <summary>
	/// Provides a collection for widget annotations 
	/// </summary>
	[CLSCompliant (true)]
	public class WidgetAnnotationCollection : AnnotationCollection
		{
		public WidgetAnnotationCollection()
			{
			} // end WidgetAnnotationCollection

		/// <summary>The annotations of a widget.</summary>
		public WidgetAnnotationCollection(SolvoTro.GSNet.Widgets.Widget owner)
			{
			SetAnnotationListConsumer(owner);
			}

		public WidgetAnnotationCollection(System.Collections.ICollection c) : base(c)
			{
			} // end WidgetAnnotationCollection

		/// <summary>
		/// Items added through the collection are created as WidgetAnnotation objects.
		/// </summary>
		protected override Annotation CreateNewAnnotation()
			{
			return new WidgetAnnotation();
			} // end CreateNewAnnotation

		} // end WidgetAnnotationCollection class

	/// <summary>
	/// Class which support editing our widget annotation collection in the PropertyGrid.
	/// </summary>
	public class WidgetAnnotationListEditor : System.ComponentModel.Design.CollectionEditor
		{

		public WidgetAnnotationListEditor(Type pType) : base(pType)
			{
			}

		protected override Type CreateCollectionItemType()
			{
			return typeof(WidgetAnnotation);
			}

		protected override object CreateInstance(Type itemType)
			{
			if (itemType == typeof(WidgetAnnotation))
				{
				// it's important to set a new item to some
				// sane default values
				WidgetAnnotation anno = new WidgetAnnotation();
				// The font is sized to the bounding rectangle, so a new annotation starts at a
				// readable size.
				anno.AutoSizeFontBasedOnBoundingRect();
				return anno;
				} // end if

			// returning null will cause a new item NOT to
			// be created in the Items collection
			return null;
			} // end CreateInstance

		protected override bool CanRemoveInstance(object value) 
			{
			return true;
			} // end CanRemoveInstance

		/// <summary>
		/// Only one annotation can be edited at a time.
		/// </summary>
		protected override bool CanSelectMultipleInstances()
			{
			return false;
			} // end CanSelectMultipleInstances

		protected override object SetItems(object editValue, object[] value) 
			{
			WidgetAnnotationCollection aCollection = (WidgetAnnotationCollection) editValue;

			// The same collection instance is emptied and refilled, so any holder of the reference
			// sees the edited items.
			aCollection.RemoveRange(0, aCollection.Count);

			for (int nLoop = 0 ; nLoop < value.Length; nLoop++)
				{
				WidgetAnnotation anno = (WidgetAnnotation) value[nLoop];

				aCollection.Add(anno);
				} // end for nLoop

			// The consumer and the design surface are notified only after the collection has been
			// rebuilt.
			PropertyEventArgs pe = new PropertyEventArgs();
			aCollection.consumer.PropertyChangedHandler(null, pe);

			this.Context.OnComponentChanged();

			return editValue;
			} // end function SetItems

		protected override object[] GetItems(object editValue) 
			{
			return ((System.Collections.ArrayList) editValue).ToArray();
			} // end GetItems

		} // end WidgetAnnotationListEditor class

	#endregion // WidgetAnnotation


	#region WidgetBorderLabel

	/// <summary>
	/// Provides the ability to create a border label for the chart.
	/// </summary>
	[TypeConverterAttribute(typeof(WidgetBorderLabelConverter)),
	DescriptionAttribute("Expand to see the BorderLabel Options"),
	CLSCompliant (true),
	BrowsableAttribute(true)]
	public class WidgetBorderLabel : SolvoTro.IxsaVex.Charting.BorderLabel
		{
		public WidgetBorderLabel()
			{
			} // end BorderLabel

		public WidgetBorderLabel(string labelName) : base(labelName)
			{
			} // end BorderLabel

		} // end WidgetBorderLabel class




	#endregion WidgetBorderLabel





	} // end SolvoTro.IxsaVex.Widgets namespace
