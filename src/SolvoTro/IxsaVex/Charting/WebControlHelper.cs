namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Security;
	using System.Security.Permissions;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Web;
	using System.IO;
	using System.Collections;

	/// <summary>
	/// This helper class will provide support function and properties for
	/// designtime and runtime graphics display
	/// </summary>
	internal class WebControlHelper
	{
		internal static string ASPNetTempLog = "IxsaVexWebChartNames.log";
		private static readonly object aspNetTempLogLock = new object();

		#region " Methods called for designtime and runtime "

		/// <summary>
		/// Builds imageFilename: at design time the fixed folder plus name, at run time a unique
		/// name from a system temp file, the prefix and an extension for the format. Errors in
		/// either stage are swallowed, so imageFilename may stay at its earlier value.
		/// </summary>
		internal static void ConstructImageFileName(ref string runTimeImageDir,
			string RunTimeDir,
			HttpContext Context,
			RunTimeImagesFolderLocation runTimeImagesFolderLocation,
			string ImageHardDiskFolder,
			ref int activeFilesToDelete,
			int FilesToDelete,
			ref int activeMinutesOld,
			int MinutesOld,
			ref string imageFilename,
			ref string uniqueFilename,
			System.Drawing.Imaging.ImageFormat imageFormat,
			bool inDesignTime,
			string designTimeImageDir,
			string designTimeFileName,
			string tempFilePrefix)
		{
			try
			{
				// if inDesignTime, compute designTimeImageDir and
				// designTimeFileName and save the image to the imageDir
				if (inDesignTime)
				{
					imageFilename = designTimeImageDir + designTimeFileName;
				}

				// else, if inRunTime, compute runtime file name
				else
				{
					// gets the runtime directory and files count to delete and
					// minute count to delete
					GetRunTimeDirectory(ref runTimeImageDir,
						RunTimeDir,
						Context,
						runTimeImagesFolderLocation,
						ImageHardDiskFolder,
						ref activeFilesToDelete,
						FilesToDelete,
						ref activeMinutesOld,
						MinutesOld);

					// gets the temp file name
					string filename = Path.GetTempFileName();

					// suppress code analysis, we are simply dealing with the temp directory
					#pragma warning disable 618
					FileIOPermission fileIOPermission;

					// The assert covers only the temp path, which is where the log below is
					// written.
					PermissionSet set = new PermissionSet(PermissionState.None);
					fileIOPermission = new FileIOPermission(FileIOPermissionAccess.AllAccess, Path.GetTempPath());
					set.AddPermission(fileIOPermission);
					set.Assert();

					// Each temp file name is appended to this log so DeleteASPNetTemp in
					// OnlyWebControlFiles mode can later delete only files this control created.
					// The log sits next to the temp files, and DeleteASPNetTemp skips it in
					// AllTempFiles mode.
					string ixsaVexTempLog = Path.GetTempPath() + ASPNetTempLog;
					FileInfo logFile = new FileInfo(ixsaVexTempLog);
					lock (aspNetTempLogLock)
					{
						FileStream appendTempLogFileName = new FileStream(ixsaVexTempLog, System.IO.FileMode.Append);

						StreamWriter streamWriter = new StreamWriter(appendTempLogFileName);

						streamWriter.WriteLine(filename);
						streamWriter.Close();
						appendTempLogFileName.Close();
					}

					set.Deny();

					#pragma warning restore 618

					// derives the image file name
					switch (runTimeImagesFolderLocation)
					{
						case RunTimeImagesFolderLocation.UnderWebApplication:
						case RunTimeImagesFolderLocation.UnderDefaultWebSite:
							// The temp file's base name makes the image name unique. Example:
							// runTimeImageDir "ChartImages\", prefix "cht" and temp file
							// "...\tmp4A2.tmp" give "ChartImages\chttmp4A2", then ".png" is added
							// below.
							imageFilename = runTimeImageDir + tempFilePrefix +
								Path.GetFileNameWithoutExtension(filename);
							break;
						// No folder here, because for UserDefined the physical folder comes from
						// GetFullPhysicalPath, which returns runTimeImageDir, and is prepended
						// when saving.
						case RunTimeImagesFolderLocation.UserDefined:
							imageFilename = tempFilePrefix + Path.GetFileNameWithoutExtension(filename);
							break;
					}

					// derives the image file type
					if (ImageFormat.Png == imageFormat) imageFilename = imageFilename + ".png";
					else if (ImageFormat.Emf == imageFormat) imageFilename = imageFilename + ".emf";
					else if (ImageFormat.Bmp == imageFormat) imageFilename = imageFilename + ".bmp";
					else if (ImageFormat.Gif == imageFormat) imageFilename = imageFilename + ".gif";
					else if (ImageFormat.Jpeg == imageFormat) imageFilename = imageFilename + ".jpg";
					else if (ImageFormat.Tiff == imageFormat) imageFilename = imageFilename + ".tif";
					else if (ImageFormat.Wmf == imageFormat) imageFilename = imageFilename + ".wmf";
					else imageFilename = imageFilename + ".tmp";
				}
			}
			catch (System.Exception e)
			{
				// because this method is called as a part of Chart Layout designtime
				// dialog box initial creation, invalid local settings computer name
				// or something may cause problem for the runtime image path.
				// This will make the dialog invisible.
				// Swallow any exception because the problem is only for runtime...
			}


			// We need to make sure we have a complete filename path.
			// Because the directory might not exist, we'll catch any exceptions.
			try
			{
				// ensures that the runtime image directory exists
				if (inDesignTime)
				{
					// Only design time creates the folder. At run time SaveBitmapToDisk skips the
					// save if the folder does not exist.
					Directory.CreateDirectory(Path.GetDirectoryName(imageFilename));
				}
				// Determine if the project is aspnet file system (Visual Studio 2005)
                if (VS2005.IsASPNETFileSystemProject(Context))
				{
					string gsTempDirectory = runTimeImageDir;
                    VS2005.CreateASPNETFileSystemProjectSubFolder(Context, gsTempDirectory);
				}
			}
			catch (Exception e)
			{
				// because this method is called as a part of runtime graphics generation,
				// any situation that might cause a problem for path creation will cause
				// the runtime image to be invisible.
				// Swallow any exception because we don't want this issue to kill a
				// user page altogether due to not being able to create an image...
			}
		}

		internal static object GetRegValue(string valName)
		{
			try
			{
				Microsoft.Win32.RegistryKey rkey=  Microsoft.Win32.Registry.LocalMachine;
				object valObj = null;

				// Look first under the product key, then under the same key with "1.0" appended.
				// Null means the value was not found under either key or could not be read.
				rkey = rkey.OpenSubKey(GlobalConstants.RegistryHKLMProductName);
				if (rkey != null) valObj =  rkey.GetValue(valName);

				if (valObj == null)
				{
					rkey =  Microsoft.Win32.Registry.LocalMachine;
					rkey = rkey.OpenSubKey(GlobalConstants.RegistryHKLMProductName + "1.0");
					if (rkey != null) valObj =  rkey.GetValue(valName);
				}

				return valObj;
			}
			catch
			{
				return null;
			}
		}

		internal static void GetRunTimeDirectory(ref string runTimeImageDir, string RunTimeDir, HttpContext context,
			RunTimeImagesFolderLocation runTimeImagesFolderLocation, string ImageHardDiskFolder,
			ref int activeFilesToDelete, int FilesToDelete, ref int activeMinutesOld, int MinutesOld)
		{
			// The runtime image directory is initialized only once.
			if (runTimeImageDir.Length > 0)
			{
				return;
			}
			
			try
			{
				switch (runTimeImagesFolderLocation)
				{
					case RunTimeImagesFolderLocation.UnderWebApplication:
					case RunTimeImagesFolderLocation.UnderDefaultWebSite:
						// ensures that the runtime directory exists
						WebControlHelper.RectifyRunTimeDir(context, ref runTimeImageDir, RunTimeDir);
						break;
					case RunTimeImagesFolderLocation.UserDefined:
						WebControlHelper.RectifyImageHardDiskFolder(ref runTimeImageDir, ImageHardDiskFolder);
						break;
				}

				// A negative FilesToDelete means use the registry value, else 20. Zero or more is
				// taken as given, and zero turns cleanup off in OnUnload.
				if (FilesToDelete < 0)
				{
					object regValue = WebControlHelper.GetRegValue("FilesToDelete");
					if (regValue != null)
						activeFilesToDelete = (int)regValue;
					else
						activeFilesToDelete = 20; //recommended default for daily throughput ~5000
				}
				else
				{
					activeFilesToDelete = FilesToDelete;
				}

				if (MinutesOld < 0)
				{
					object regValue = WebControlHelper.GetRegValue("MinutesOld");
					if (regValue != null)
						activeMinutesOld = (int)regValue;
					else
						activeMinutesOld = 30; //recommended default for daily throughput ~5000
					// The floor of one minute applies only to registry or default values. An
					// explicit MinutesOld of 0 passes through unchanged.
					if (activeMinutesOld < 1)
						activeMinutesOld = 1; //lowest
				}
				else
				{
					activeMinutesOld = MinutesOld;
				}
			}
			catch (System.Exception e)
			{
				// because this method is called as a part of Chart Layout designtime
				// dialog box initial creation, invalid local settings computer name
				// or something may cause problem for the runtime image path.
				// This will make the dialog invisible.
				// Swallow any exception because the problem is only for runtime...
			}

		}

		#endregion

		#region " designtime methods - executed on whidbey (VS.NET 2005)"

		internal static void GetDesignTimeDirectory(ref string designTimeImageDir)
		{
			try
			{
				// A missing or empty registry value falls back to the default design-time folder.
				object designTimeDirObject = WebControlHelper.GetRegValue("DesignTimeDir");
				if (designTimeDirObject == null)
				{
					designTimeImageDir = GlobalConstants.DefaultDesignTimeWebDirectory;
				}
				else
				{
					designTimeImageDir = designTimeDirObject.ToString();
					if (designTimeImageDir.Length == 0)
						designTimeImageDir = GlobalConstants.DefaultDesignTimeWebDirectory;
				}
				// ensures it ends with a "\"
				string slash = "";
				slash = slash + designTimeImageDir[designTimeImageDir.Length - 1];
				if (slash.CompareTo("\\") != 0 && slash.CompareTo("/") != 0)
				{
					designTimeImageDir = designTimeImageDir + "\\";
				}
			}
			catch (System.Exception e)
			{
				// because this method is called as a part of Chart Layout designtime
				// dialog box initial creation, invalid local settings computer name
				// or something may cause problem for the runtime image path.
				// This will make the dialog invisible.
				// Swallow any exception because the problem is only for runtime...
			}
		}

		#region " adjust image file path for designtime -- aka: 101-ImageDirectoryFolders"

        internal static void RectifyImageHardDiskFolder(ref string runTimeImageDir, string ImageHardDiskFolder)
        {
			runTimeImageDir = ImageHardDiskFolder;
			int length = runTimeImageDir.Length;
			// An empty folder throws here. GetRunTimeDirectory's catch swallows it, leaving
			// runTimeImageDir as set on the line above.
			if (runTimeImageDir[length - 1] != '\\')
				runTimeImageDir = runTimeImageDir + "\\";
		}

		#endregion

		internal static void SaveBitmapToDisk(Bitmap objBitmap, HttpContext context,
			string imageFilename, System.Drawing.Imaging.ImageFormat imageFormat,
			RunTimeImagesFolderLocation runTimeImagesFolderLocation,
			string runTimeImageDir)
		{
			string finalSaveFileName = "";
			if (context != null)
			{
				// saves with full path
				finalSaveFileName = GetFullPhysicalPath(runTimeImagesFolderLocation, context, runTimeImageDir) +
					imageFilename;
			}
			else // designtime has full path imageFilename
			{
				finalSaveFileName = imageFilename;
			}

			// Because the directory might not exist, we'll catch any exceptions.
			// For more details, see ConstructImageFileName
			//  where we create the file name path.
			try
			{
				// Keep everything up to and including the last backslash. A name with no backslash
				// gives an empty folder, and the save is silently skipped.
				string sPath = finalSaveFileName.Substring(0, finalSaveFileName.LastIndexOf('\\') + 1);
				if( sPath != string.Empty && new DirectoryInfo( sPath ).Exists )
				{
					// save the file to the hard disk
                    PermissionSet path = new PermissionSet(PermissionState.None);
					string directoryName = Path.GetDirectoryName(finalSaveFileName);
					FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Write, directoryName);
					path.AddPermission(permission);
					// The write permission is asserted only for the target folder, for the length
					// of the save.
					path.Assert();
					objBitmap.Save(finalSaveFileName, imageFormat);
					path.Deny();
				}
			}
			catch (System.Exception e)
			{
				// because this method is called as a part of runtime graphics generation,
				// any situation that might cause a problem for path creation will cause
				// the runtime image to be invisible.
				// Swallow any exception because we don't want this issue to kill a
				// user page altogether due to not being able to create an image...
			}

		}

		internal static string CreateFullPathFileName(HttpContext context, string imageFilename,
			RunTimeImagesFolderLocation runTimeImagesFolderLocation,
			string runTimeImageDir)
		{
			string finalSaveFileName = "";
			if (context != null)
			{
				// saves with full path
				finalSaveFileName = GetFullPhysicalPath(runTimeImagesFolderLocation, context, runTimeImageDir) +
					imageFilename;
			}
			else // designtime has full path imageFilename
			{
				finalSaveFileName = imageFilename;
			}
			return finalSaveFileName;
		}


		/// <summary>
		/// Formats not listed here, such as Bmp, Emf and Wmf, are sent as octet-stream.
		/// </summary>
		internal static string BitmapToStream_ContentType(System.Drawing.Imaging.ImageFormat imageFormat)
		{
			string contentType = "application/octet-stream";

			if (imageFormat == System.Drawing.Imaging.ImageFormat.Gif)
			{
				contentType = "image/gif";
			}
			else if (imageFormat == System.Drawing.Imaging.ImageFormat.Jpeg)
			{
				contentType = "image/jpeg";
			}
			else if (imageFormat == System.Drawing.Imaging.ImageFormat.Png)
			{
				contentType = "image/png";
			}
			else if (imageFormat == System.Drawing.Imaging.ImageFormat.Tiff)
			{
				contentType = "image/tiff";
			}

			return contentType;
		}

		internal static string BitmapToStream_AddHeader1()
		{
			return "Content-Disposition";
		}

		internal static string BitmapToStream_AddHeader2(System.Drawing.Imaging.ImageFormat imageFormat, string filename)
		{
			// ImageFormat's string form is used as the extension. Example: "chart" with Png gives
			// "inline; filename=chart.Png".
			return "inline; filename=" + filename + "." + imageFormat;
		}

		internal static MemoryStream BitmapToStream(Bitmap objBitmap, 
			System.Drawing.Imaging.ImageFormat imageFormat)
		{
			// Save leaves the stream position at the end, so the caller must seek to 0 before
			// reading it.
			MemoryStream createMemStream = new MemoryStream();
			objBitmap.Save(createMemStream, imageFormat);
			return createMemStream;
		}

		internal static void RectifyRunTimeDir(System.Web.HttpContext context, ref string runTimeImageDir,string RunTimeDir)
		{
			if (context == null) return;

			object objRunTimeDir;
			// An explicit RunTimeDir takes precedence over the registry. A missing or empty value
			// then falls back to the default run-time folder.
			if ((RunTimeDir == null) || (RunTimeDir == ""))
			{
				objRunTimeDir = GetRegValue("RunTimeDir");
			}
			else { objRunTimeDir = RunTimeDir; }

			string strRunTimeDir = "";
			if (objRunTimeDir == null)
			{
				strRunTimeDir = GlobalConstants.DefaultRunTimeWebDirectory;
			}
			else
			{
				strRunTimeDir = objRunTimeDir.ToString();
				if (strRunTimeDir.Length == 0)
					strRunTimeDir = GlobalConstants.DefaultRunTimeWebDirectory;
			}

			// gets the actual path
			runTimeImageDir = runTimeImageDir + strRunTimeDir;
			// ensures it ends with a "\"
			runTimeImageDir = runTimeImageDir + "\\";
		}

		internal static string GetRelativeFilePath(System.Web.HttpContext context, RunTimeImagesFolderLocation runTimeImagesFolderLocation,string ImageVirtualDirectory)
		{
			string relativeFilePath = "";

			if (context == null && runTimeImagesFolderLocation != RunTimeImagesFolderLocation.UserDefined)
			{
				// do not try derive physical path if running on designtime or
				// if it's running on runtime without a dummy http context
				return relativeFilePath;
			}

			try
			{
				switch (runTimeImagesFolderLocation)
				{
					case RunTimeImagesFolderLocation.UnderWebApplication:
						string srcFilePath = context.Request.FilePath;
						string appPath = context.Request.ApplicationPath;
						// two folders above should be added
						int pos = srcFilePath.IndexOf(appPath);
						if (pos >=0 ) 
						{
							string virtDir = srcFilePath.Substring(pos + appPath.Length + 1,
								srcFilePath.Length - appPath.Length - 1);
							relativeFilePath += AddRelativeFoldersAbove(context, virtDir);
						}
						break;

					// Here the whole site-relative path counts. "/app/sub/page.aspx" has three
					// separators and gives "..\..\..\". For a file-system project the first two
					// levels are dropped.
					case RunTimeImagesFolderLocation.UnderDefaultWebSite:
						string filePath = context.Request.FilePath;
						relativeFilePath += AddRelativeFoldersAbove(context, filePath);

                        if (VS2005.IsASPNETFileSystemProject(context))
						{
							// If the result is shorter than six characters this Substring throws.
							// The catch then returns the value computed so far.
							string tempPath = relativeFilePath.Substring(0, "../../".Length);
							if (tempPath == "../../" || tempPath == "..\\..\\")
							{
								relativeFilePath = relativeFilePath.Substring("../../".Length);
							}
						}

						break;

					// An empty ImageVirtualDirectory throws when its last character is read, and
					// the method returns the empty string.
					case RunTimeImagesFolderLocation.UserDefined:
						relativeFilePath = ImageVirtualDirectory;
						int length = relativeFilePath.Length;
						if (relativeFilePath[length - 1] != '/')
							relativeFilePath = relativeFilePath + "/";
						break;
				}
			}
			catch (System.Exception e)
			{
				// because this method is called as a part of Chart Layout designtime
				// dialog box initial creation, invalid local settings computer name
				// or something may cause problem for the runtime image path.
				// This will make the dialog invisible.
				// Swallow any exception because the problem is only for runtime...
			}

			return relativeFilePath;
		}

		internal static string AddRelativeFoldersAbove(HttpContext context, string path)
		{
			int dirCount = 0;
			for (int i = 0; i < path.Length; i++)
			{
				// Both separator kinds count, so mixed-style paths give the same depth.
				if (path[i] == '\\' || path[i] == '/') dirCount = dirCount + 1;
			}

			string retVal = "";
			for (int i = 0; i < dirCount; i++)
			{
				retVal += "..\\";
			}

			return retVal;
		}

		#region " derive physical paths along with runtime folders/dir locations "

		internal static string GetFullPhysicalPath(RunTimeImagesFolderLocation runTimeImagesFolderLocation,
			HttpContext context,
			string runTimeImageDir)
		{
			string physicalPath = "";

			switch (runTimeImagesFolderLocation)
			{
				case RunTimeImagesFolderLocation.UnderDefaultWebSite:
					try
					{
                        // "/" maps to the site root, while "~\" maps to the application root used
                        // by file-system projects.
                        if (!VS2005.IsASPNETFileSystemProject(context))
							physicalPath = context.Server.MapPath("/");
						else
							physicalPath = context.Server.MapPath("~\\");
					}
					catch (System.Exception e)
					{
						// because this method is called as a part of Chart Layout designtime
						// dialog box initial creation, invalid local settings computer name
						// or something may cause problem for the runtime image path.
						// This will make the dialog invisible.
						// Swallow any exception because the problem is only for runtime...
					}
					break;
				case RunTimeImagesFolderLocation.UnderWebApplication:
					// This case has no try block, so a null context throws out to the caller.
					physicalPath = context.Request.PhysicalApplicationPath;
					break;
				case RunTimeImagesFolderLocation.UserDefined:
					physicalPath = runTimeImageDir;
					break;
			}

			return physicalPath;
		}

		#endregion

		#region " automatic image clean up in OnUnload "

		internal static void OnUnload(RunTimeImagesFolderLocation runTimeImagesFolderLocation,HttpContext context,
			string runTimeImageDir, string tempFilePrefix, bool propLogDeletedFiles, string deleteLogFileName,
			int activeMinutesOld, int activeFilesToDelete, bool inDesignTime, ImageFileMode imageFileMode,
			bool deleteASPNetTempFiles, DeleteASPNetTempFileMode deleteASPNetTempFileMode)
		{
			// nothing to delete
			if (activeFilesToDelete <= 0) return;

			try
			{
				// only do any server deletion if they are in server memory mode
				// and not in design time

				if (!inDesignTime && imageFileMode == ImageFileMode.WriteToDisk)
				{
					DeleteIxsaVexImages(runTimeImagesFolderLocation, context, runTimeImageDir, tempFilePrefix, propLogDeletedFiles, deleteLogFileName,
						activeMinutesOld, activeFilesToDelete);
					if (deleteASPNetTempFiles)
						DeleteASPNetTemp(activeMinutesOld, activeFilesToDelete, deleteASPNetTempFileMode);
				}
			}
			catch (Exception e)
			{ 
				// Swallow any exception because we don't want the deletion 
				// process to bomb the entire page.
			}
		}

		private static void DeleteIxsaVexImages(RunTimeImagesFolderLocation runTimeImagesFolderLocation, HttpContext context,
			string runTimeImageDir, string tempFilePrefix, bool propLogDeletedFiles, string deleteLogFileName, int activeMinutesOld,
			int activeFilesToDelete)
		{
			string deleteFolder = GetFullPhysicalPath(runTimeImagesFolderLocation, context, runTimeImageDir);
			switch (runTimeImagesFolderLocation)
			{
				case RunTimeImagesFolderLocation.UnderWebApplication:
				case RunTimeImagesFolderLocation.UnderDefaultWebSite:
					// For web locations the relative image folder is added to the physical root.
					// For UserDefined, GetFullPhysicalPath already returned the full folder.
					deleteFolder += runTimeImageDir;
					break;
				case RunTimeImagesFolderLocation.UserDefined:
					break;
			}

			DirectoryInfo dirInfo = new DirectoryInfo(deleteFolder);

            if (dirInfo.Exists)
			{
				// Only files whose names start with the prefix are candidates. The name list is
				// taken before the permission assert.
				String[] filesToDelete = Directory.GetFiles(deleteFolder, tempFilePrefix + "*");
				int filesRemoved = 0;
				// suppress code analysis, we are simply dealing with the temp directory
				#pragma warning disable 618
				FileIOPermission fileIOPermission;

				PermissionSet set = new PermissionSet(PermissionState.None);
				fileIOPermission = new FileIOPermission(FileIOPermissionAccess.AllAccess, deleteFolder);
				set.AddPermission(fileIOPermission);
				set.Assert();
				// AppendText creates the log even when nothing gets written, which is why an empty
				// log is removed below.
				using (StreamWriter deletedLogFile = File.AppendText(deleteFolder + deleteLogFileName))
				{
					foreach (String deletedFile in filesToDelete)
					{
						DateTime createTime = File.GetCreationTime(deletedFile);
						DateTime now = DateTime.Now;
						// Cutoff example: with activeMinutesOld 30 at 10:00, only files created
						// before 9:30 are deleted.
						DateTime lastActiveTime = now.AddMinutes(
							(double) activeMinutesOld * (double) -1);
						if (createTime < lastActiveTime)
						{
							try
							{
								File.Delete(deletedFile);
								filesRemoved = filesRemoved + 1;
								if (propLogDeletedFiles)
								{
									deletedLogFile.WriteLine(DateTime.Now.ToString() + "   " + deletedFile);
								}
							}
							catch (Exception ex)
							{
							}
						}
						// Only successful deletions count toward the cap. Files that are too new
						// or fail to delete are passed over, not counted.
						if (filesRemoved >= activeFilesToDelete)
							break;
					}
				}
				// delete the log file when there aren't any lines
				if (!propLogDeletedFiles && File.Exists(deleteFolder + deleteLogFileName))
				{
					bool logFileIsEmpty = false;
					using (FileStream deletedLogFile = File.OpenRead(deleteFolder + deleteLogFileName))
					{
						if (deletedLogFile.Length == 0) logFileIsEmpty = true;
					}
					if (logFileIsEmpty)
					{
						File.Delete(deleteFolder + deleteLogFileName);
					}
				}
				set.Deny();
			}
		}

		private static void DeleteASPNetTemp(int activeMinutesOld, int activeFilesToDelete, DeleteASPNetTempFileMode deleteMode)
		{
			// suppress code analysis, we are simply dealing with the temp directory
			#pragma warning disable 618
			FileIOPermission fileIOPermission;

			string tempFolder = Path.GetTempPath();

			DirectoryInfo tempInfo = new DirectoryInfo(tempFolder);

			if (tempInfo.Exists)
			{
				string[] filesToDelete = Directory.GetFiles(tempFolder);
				int filesRemoved = 0;
				
				PermissionSet set = new PermissionSet(PermissionState.None);
				fileIOPermission = new FileIOPermission(FileIOPermissionAccess.AllAccess,
					tempFolder);
				set.AddPermission(fileIOPermission);
				set.Assert();

				switch (deleteMode)
				{
					case DeleteASPNetTempFileMode.OnlyWebControlFiles:
						string logFilename = tempFolder + ASPNetTempLog;
						ArrayList tempFilesList = new ArrayList();

						if (new FileInfo(logFilename).Exists)
						{
							StreamReader streamReader = new StreamReader(File.OpenRead(logFilename),Encoding.ASCII);

							streamReader.BaseStream.Seek(0, SeekOrigin.Begin);
							while(streamReader.Peek() > -1)
							{
								tempFilesList.Add(streamReader.ReadLine());
							}
							streamReader.Close();
						}

						DateTime currentTime = DateTime.Now;
						DateTime lastActiveTime = currentTime.AddMinutes((double) activeMinutesOld * (double) -1);

						foreach (String ixsaVexTempFiles in filesToDelete)
						{
							DateTime createTime = File.GetCreationTime(ixsaVexTempFiles);
							// Both lists hold full paths built from the same GetTempPath, so plain
							// string matching identifies files this control logged.
							if (createTime < lastActiveTime && tempFilesList.Contains(ixsaVexTempFiles))
							{
								try
								{
									File.Delete(ixsaVexTempFiles);
									filesRemoved = filesRemoved + 1;
									tempFilesList.Remove(ixsaVexTempFiles);
								}
								catch (Exception ex)
								{
								}
							}
							if (filesRemoved >= activeFilesToDelete) break;
						}
						if( new FileInfo( logFilename ).Exists )
						{
							// The log is rewritten with the entries still pending, so deleted
							// files drop out while newer names are kept for a later pass.
							StreamWriter streamWriter = new StreamWriter(logFilename, false, Encoding.ASCII);

							for(int i = 0;i < tempFilesList.Count;i++)
							{
								streamWriter.WriteLine(tempFilesList[i].ToString());
							}
							streamWriter.Close();
						}
						break;
					case DeleteASPNetTempFileMode.AllTempFiles:
						DateTime currentTimeAll = DateTime.Now;
						DateTime lastActiveTimeAll = currentTimeAll.AddMinutes((double) activeMinutesOld * (double) -1);

						foreach (String allTempFiles in filesToDelete)
						{
							DateTime createTime = File.GetCreationTime(allTempFiles);

							string filenameOnly = string.Empty;
							// only do filename only and only if it doesn't 
							// have the same filename as the log file
							if (allTempFiles.LastIndexOf("\\") >= 0)
							{
								filenameOnly = allTempFiles.Substring(allTempFiles.LastIndexOf("\\") + 1);
							}
							// This mode deletes any file in the temp folder older than the cutoff,
							// not only this control's files, but always keeps the name log.
							if (createTime < lastActiveTimeAll 
								&& string.Compare(filenameOnly, ASPNetTempLog, true) != 0)
							{
								try
								{
									File.Delete(allTempFiles);
									filesRemoved = filesRemoved + 1;
								}
								catch (Exception ex)
								{
								}
							}
							if (filesRemoved >= activeFilesToDelete) break;
						}
						break;
				}
				set.Deny();
			}
		}

		#endregion
		#endregion
	}
}
