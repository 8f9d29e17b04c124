using System;
using System.Collections.Generic;
using System.IO;
using Misc.File;
using Logging;
using Misc.Exceptions;
using static Misc.Text.Message;
using GUIElementsLib;
using Selmerix.Localization;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;


namespace TemplateHandling
{
    //================================================================
    /// <summary>
    /// Purpose is to hide file and directory handling used to keep a current list of templates-on-disk.
    /// Used to (1) populate template tab of New Project Wizard,
    /// and to (2) account for files added at any time, e.g. dropped into template folder on disk while tool is open.
    /// </summary>
    public class TemplateSet
    {
        //================================================================
        public class TemplateFile
        {
            /// <summary>
            /// The cached LastWriteTime is the baseline that HasNewOrChangedFiles and GetChanges
            /// compare against disk.
            /// </summary>
            public System.IO.FileInfo _FileInfo;
            public TemplateDocumentInfo _DocumentInfo;
            public TemplateFile ( System.IO.FileInfo fileInfo, TemplateDocumentInfo documentInfo )
            {
                _DocumentInfo = documentInfo;
                _FileInfo = fileInfo;
            }
            public override string ToString ()
            {
                if (_FileInfo == null)
                    return ( "(null)" );
                return ( _FileInfo.ToString ( ) );
            }
        }
        //
        //----------------------------------------------------------------
        //
        private readonly List<TemplateFile> m_templateFiles;
        //
        private List<TemplateFile> _TemplateFiles   // Disk information and pre-loaded Document Information for all templates in directory.
        {
            get
            {
                return ( m_templateFiles );
            }
        }
        //
        private List<string> _FilesLoggedErrorOnce = new List<string> ( );      // Exists just to avoid error message spam in Log File.
        //
        //----------------------------------------------------------------
        //
    
    
        //================================================================
        private TemplateSet ( List<TemplateFile> templateFiles )
        {
            m_templateFiles = templateFiles;
        }


        //================================================================
        /// <summary>
        /// Just checks number, names, and date of files on disk, quickly.
        /// </summary>
        public bool HasNewOrChangedFiles ()
        {
            string[] files_on_disk = GetFilesInTemplateDirectory ( );
            if (files_on_disk.Length != _TemplateFiles.Count)
                return ( true );
            //
            for (int i = 0 ; i < files_on_disk.Length ; ++i)
            {
                string diskFile = files_on_disk[ i ];
                TemplateFile template = this._TemplateFiles.Find ( tf_ => tf_._FileInfo.FullName == diskFile );
                if (template == null)
                    return ( true );

                System.IO.FileInfo fileInfo = new System.IO.FileInfo ( template._FileInfo.FullName );
                if (fileInfo.LastWriteTime != template._FileInfo.LastWriteTime)
                    return ( true );
            }
            return ( false );
        }

        //================================================================
        /// <summary>
        /// This one also checks files that may have been modified.
        /// </summary>
        private void GetChanges ( out List<string> filesAdded, out List<string> filesRemoved, out List<string> filesModified )
        {
            var filesAdded_ = new List<string> ( );
            var filesRemoved_ = new List<string> ( );
            var filesModified_ = new List<string> ( );
            filesAdded = filesAdded_;
            filesRemoved = filesRemoved_;
            filesModified = filesModified_;
            //
            List<string> oldFilesList = new List<string> ( );
            foreach (TemplateFile tf in _TemplateFiles)
            {
                oldFilesList.Add ( tf._FileInfo.FullName );
            }
            {
                List<string> newFilesList = new List<string> ( GetFilesInTemplateDirectory ( ) );
                //
                // Removed Files:
                //
                foreach (string old_file in oldFilesList)
                {
                    if (!newFilesList.Contains ( old_file ))
                    {
                        filesRemoved_.Add ( old_file );
                    }
                }
                //
                // New files:
                //
                foreach (string new_file in newFilesList)
                {
                    if (!oldFilesList.Contains ( new_file ))
                    {
                        filesAdded_.Add ( new_file );
                    }
                }
                {
                    //
                    // Filter out files that have been removed or added, for speed.
                    //
                    var potentiallyModifiedFilenames = new List<string> ( oldFilesList );
                    // Only files present both before and after are checked for modification, which
                    // keeps the check from reading new files that have no cached entry.
                    potentiallyModifiedFilenames.RemoveAll ( s => filesRemoved_.Contains ( s ) );
                    potentiallyModifiedFilenames.RemoveAll ( s => filesAdded_.Contains ( s ) );
                    //
                    // Remaining list of files may have been modified. Check the last write times to be sure.
                    // 
                    {
                        DateTime currentTime = DateTime.Now;
                        //
                        // Thought: Some files can change without being physically modified (last-write-time).
                        // Maybe that happens to the file that is currently being loaded to use as a sample part.
                        // One minute grace period should be plenty to prevent false positives in that case.
                        //
                        TimeSpan gracePeriod = new TimeSpan ( 0, 1, 0 );
                        //
                        // Now we go through each file in the Old list.
                        // Check whether the new state of the file has a later last-write time by comparing it with the old time that we had cached.
                        // 
                        
                        foreach (string file in potentiallyModifiedFilenames)
                        {
                            TemplateFile tf = _TemplateFiles.Find ( tf_ => tf_._FileInfo.FullName == file );
                            DateTime lastWriteTime = File.GetLastWriteTime ( file );
                            // A file written within the last minute counts as modified on every
                            // call, even if its time equals the cached one. For example, written
                            // at 10:00:30 and checked at 10:01:00, it is reloaded again.
                            bool recentlyChanged = (currentTime - lastWriteTime) <= gracePeriod;
                            // tf is never null here, because every name in this list came from
                            // _TemplateFiles.
                            if (tf._FileInfo.LastWriteTime != lastWriteTime
                                ||
                                recentlyChanged)
                            {
                                filesModified_.Add ( file );
                            }
                        }
                    }
                }
            }
        }

        //================================================================
        private bool UpdateWhenNeeded ( )
        {
            List<string> listFilesAdded, listFilesRemoved, listFilesModified;
            GetChanges ( out listFilesAdded, out listFilesRemoved, out listFilesModified );
            //
            // Remove older versions from main list, so that it gets updated if modified.
            //
            foreach (string file in listFilesRemoved)
            {
                this._TemplateFiles.RemoveAll ( tf => tf._FileInfo.FullName == file );
            }
            foreach (string file in listFilesModified)
            {
                this._TemplateFiles.RemoveAll ( tf => tf._FileInfo.FullName == file );
            }
            //
            // Merge the list of files either added or modified.
            //
            
            var listFilesAddedAndNew = new List<string> ( listFilesModified.Count + listFilesAdded.Count );
            listFilesAddedAndNew.AddRange ( listFilesModified );
            listFilesAddedAndNew.AddRange ( listFilesAdded );
            //
            // Load doc info from disk.
            //
            Recorder msgs = new Recorder ( );

            foreach (string file in listFilesAddedAndNew)
            {
                TemplateDocumentInfo documentInfo = null;
                try
                {
                    // One Recorder is reused for every file and cleared each time, so messages
                    // from earlier files are thrown away and none of them are reported.
                    msgs.clear ( );
                    documentInfo = TemplateDocument.LoadDocumentInfo ( file, msgs );

                    if (documentInfo == null)
                        documentInfo = TemplateDocumentInfo.FailedToLoad ( Path.GetFileName ( file ) );
                }
                catch (Exception ex)
                {
                    // A file whose load keeps throwing is logged only the first time, but it still
                    // gets a failed placeholder on every update.
                    if (!_FilesLoggedErrorOnce.Contains ( file ))       // Don't spam the log file with copies of the same error.
                    {
                        _FilesLoggedErrorOnce.Add ( file );
                        Logging.Log.writeIntErr ( Msg.L( "@Template Document {0} failed to load.", file ) );
                        // When the handler returns true, the exception is rethrown and the rest of
                        // the files in this update are not processed. Files already handled stay
                        // in the list.
                        if (DefaultExceptionHandler.Handle ( ex ))
                            throw;
                    }
                    // A placeholder keeps the file listed. Otherwise it would count as newly added
                    // on every later check.
                    documentInfo = TemplateDocumentInfo.FailedToLoad ( Path.GetFileName ( file ) );
                }
                FileInfo fileInfo = new FileInfo ( file );
                fileInfo.Refresh ( );
                TemplateFile templateFile = new TemplateFile ( fileInfo, documentInfo );
                this._TemplateFiles.Add ( templateFile );
            }

            bool isModified = 0 < listFilesAddedAndNew.Count || 0 < listFilesRemoved.Count;
            return ( isModified );
        }

        //================================================================
        public List<TemplateFile> GetCurrentSet ()
        {
            // The set is refreshed before each read, and the caller gets a copy so it cannot
            // change the cached list.
            UpdateWhenNeeded ( );
            List<TemplateFile> ofm = new List<TemplateFile> ( this._TemplateFiles );
            return ( ofm );
        }

        //================================================================
        /// <summary>
        /// To populate Template selection tab of New Project Wizard.
        /// </summary>
        public static TemplateSet LoadTemplateSet ( Recorder msgs )
        {
            var list = new List<TemplateFile> ( );
            string[] files = GetFilesInTemplateDirectory ( );
            foreach (string file in files)
            {
                Recorder fileMsgs = new Recorder ( );
                TemplateDocumentInfo documentInfo = null;
                try
                {
                    documentInfo = TemplateDocument.LoadDocumentInfo ( file, fileMsgs );
                }
                catch (Exception ex)
                {
                    Log.writeIntErr ( Msg.L( "@Template Document {0} failed to load.", file ) );
                    if (DefaultExceptionHandler.Handle ( ex ))
                        throw;

                    documentInfo = TemplateDocumentInfo.FailedToLoad ( Path.GetFileName ( file ) );
                }
                if (fileMsgs.Count > 0)
                {
                    msgs.add ( Msg.L( "@Loading {0} had errors and/or warnings:", Arg.Str ( file ) ) );
                    msgs.add ( fileMsgs.getList ( ) );
                }
                if (documentInfo != null)
                {
                    var fileInfo = new FileInfo ( file );
                    fileInfo.Refresh ( );
                    var file_ = new TemplateFile ( fileInfo, documentInfo );
                    list.Add ( file_ );
                }
            }
            TemplateSet ofm = new TemplateSet ( list );
            return ( ofm );
        }

        //================================================================
        private static string[] GetFilesInTemplateDirectory ()
        {
            // The directory is created if it is missing, so callers get an empty array instead of
            // an exception.
            string dir = ProjectFileLocations.BuildTemplatesLibraryPath();

            if (!Directory.Exists ( dir ))
            {
                Directory.CreateDirectory ( dir );
            }

            string[] files = DirectoryHelper.GetDirectoryFiles ( dir, "*." + ProjectFileLocations.TemplatesExt );
            return ( files );
        }
    }
}
