/*
 * Collects four optional file sets (BMID, ANC, template and image files) from per-lane folders
 * under the build base path, either as package entries or as cached counts, existence checks and
 * byte sizes. Every operation goes through Process, which visits each selected set in a fixed
 * order and hands it to a routine that scans folders and feeds one Accumulator. The Accumulator's
 * mode decides whether each file is added to a list, counted or sized, or whether the scan stops
 * at the first file. In Add mode, a set flagged for a separate zip lands in this instance's list
 * for that set, and every other set lands in the caller's list. The static HasFile, CountFiles and
 * MeasureSize fill a caller-owned Info array indexed by FileSet, and they scan only when the slot
 * field they need is still empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Misc;
using Misc.Exceptions;
using Environment;
using GUIElementsLib;
using Ionic.Zip;

namespace SupportPackaging
{
  class OptionalFiles
  {
    /// <summary>
    /// Bit flags, one per set, so several sets can be combined in one value; All is the union
    /// 1|2|4|8 = 15.
    /// </summary>
    [Flags]
    public enum FileSets
    {
      None = 0,
      Images = 1,
      BMID = 2,
      ANC = 4,
      Template = 8,
      All = 15
    };

    // Not a FileSets because that class has two ways to represent an empty set
    public enum FileSet
    {
      /// <summary>
      /// These values are the bit positions used by Convert and the indexes into Info arrays:
      /// Template = 3 maps to flag 1 &lt;&lt; 3 = 8 and to cache slot 3.
      /// </summary>
      Images = 0,
      BMID = 1,
      ANC = 2,
      Template = 3,
    }

    /// <summary>
    /// Applied per sensor folder in ProcessImageFiles: with 40 bitmaps in a folder, only the first
    /// 25 returned by the directory listing are counted, sized or added.
    /// </summary>
    public const int MAX_IMAGE_FILES_TO_SAVE_PER_SENSOR = 25;

    // Summary information about the amount of data in a set of files.
    public struct Info
    {
      /// <summary>
      /// A null field means not yet computed, and CalculateCachedInformation checks each field
      /// separately, so a cheaper result stored earlier never hides a missing costlier one.
      /// </summary>
      public bool? HasContent_;
      public int? Count_;
      public long? Size_bytes_;
    }

    #region CACHING

    /// <summary>
    /// Merges counts and sizes slot by slot, with the same FileSet index, into this instance's
    /// cache without overwriting values already present; HasContent_ is not copied, and a null
    /// array changes nothing.
    /// </summary>
    public void UpdateCachedInfos(Info[] infos)
    {
      if(infos != null)
      {
        for(int i=0; i<infos.Length; i++)
        {
          if(!CachedInfos[i].Count_.HasValue)
          {
            CachedInfos[i].Count_ = infos[i].Count_;
          }
          if(!CachedInfos[i].Size_bytes_.HasValue)
          {
            CachedInfos[i].Size_bytes_ = infos[i].Size_bytes_;
          }
        }
      }
    }

    /// <summary>
    /// Info is a struct, so the cloned array holds independent values and the caller cannot change
    /// this instance's cache through it.
    /// </summary>
    public Info[] GetCachedInfos()
    {
      return (Info[])CachedInfos.Clone();
    }

    #endregion 

    #region CLASS PROPERTIES

    /// <summary>
    /// Filled by Add only for sets that get their own zip file; the Accumulator holds references to
    /// these lists and appends to them directly.
    /// </summary>
    readonly List<FilePackageInfo> imageFiles = new List<FilePackageInfo>();
    readonly List<FilePackageInfo> bmidFiles = new List<FilePackageInfo>();
    readonly List<FilePackageInfo> ancFiles = new List<FilePackageInfo>();
    readonly List<FilePackageInfo> templateFiles = new List<FilePackageInfo>();

    FileSets m_selectedSets;
    FileSets m_fileSetsWithSeparateZipFiles;
    /// <summary>
    /// One slot per FileSet value, four in all, indexed by the FileSet number.
    /// </summary>
    readonly Info[] CachedInfos = new Info[Enum.GetValues(typeof(FileSet)).Length];

    #endregion

    #region STATIC HELPERS
                       
    /// <summary>  Convert from single set selection to object flags representation </summary>
    public static FileSets Convert(FileSet select)
    {
      // Shifts 1 left by the set's index: Images 0 gives 1, BMID 1 gives 2, ANC 2 gives 4 and
      // Template 3 gives 8.
      return (FileSets)(1 << (int)select);
    }

    /// <summary>  Convert from single object flags representation to single set selection </summary>
    public static FileSet Convert(FileSets singleSet)
    {
      // Only a value holding exactly one flag matches; None, All or any other combination reaches
      // the default case and throws.
      switch(singleSet)
      {
        case OptionalFiles.FileSets.BMID:
          return OptionalFiles.FileSet.BMID;

        case OptionalFiles.FileSets.ANC:
          return OptionalFiles.FileSet.ANC;

        case OptionalFiles.FileSets.Template:
          return OptionalFiles.FileSet.Template;

        case OptionalFiles.FileSets.Images:
          return OptionalFiles.FileSet.Images;

        default:
          throw new IllegalDefaultCase(singleSet);
      }
    }

    /// <summary>
    /// Get the list of file objects that hold an individual file set.
    /// </summary>
    public List<FilePackageInfo> GetOptionalFiles(FileSet select)
    {
      switch(select)
      {
        case OptionalFiles.FileSet.BMID:
          return bmidFiles;

        case OptionalFiles.FileSet.ANC:
          return ancFiles;

        case OptionalFiles.FileSet.Template:
          return templateFiles;

        case OptionalFiles.FileSet.Images:
          return imageFiles;

        default:
          // An unknown value gets a fresh empty list, so adding to it changes no state of this
          // instance.
          return new List<FilePackageInfo>(0);
      }
    }

    /// <summary>
    /// Get the selected file set's tag that may be used in respective file names if actually a separate zip file.
    /// </summary>
    public static string GetSeparateFileTag(FileSet select)
    {
      switch(select)
      {
        case OptionalFiles.FileSet.BMID:
          return ProjectFileLocations.bmidTag;

        case OptionalFiles.FileSet.ANC:
          return ProjectFileLocations.ancTag;

        case OptionalFiles.FileSet.Template:
          return ProjectFileLocations.templateTag;

        case OptionalFiles.FileSet.Images:
          return ProjectFileLocations.imageTag;

        default:
          return select.ToString().ToUpperInvariant();
      }
    }

    #endregion

    #region INSTANCE METHODS

    /// <summary> Clear list after preparing it for a new package. </summary>
    public void Clear()
    {
      // Only the four per-set lists are emptied; selections and cached infos stay. Add appends
      // without clearing, so calling Add twice without Clear lists each file twice.
      imageFiles.Clear();
      bmidFiles.Clear();
      ancFiles.Clear();
      templateFiles.Clear();
    }

    public FileSets Selected { get { return m_selectedSets; } }

    public FileSets SeparateZips { get { return m_fileSetsWithSeparateZipFiles; } }

    /// <summary>
    /// Changes the caller's variable through ref, setting or removing the one flag for the set and
    /// leaving the others as they are.
    /// </summary>
    public static void SetSelected(FileSet select, ref FileSets selectedSets, bool isSelected)
    {
      FileSets f = Convert(select);
      if(isSelected)
        selectedSets |= f;
      else
        selectedSets &= ~f;
    }

    public static bool IsSelected(FileSet select, FileSets selectedSets)
    {
      FileSets f = Convert(select);
      // True only when the set's flag is present in the combination.
      return ((f & selectedSets) == f);
    }

    public bool IsSelected(FileSet select)
    {
      return IsSelected(select, Selected);
    }

    public bool HasSeparateZip(FileSet select)
    {
      return IsSelected(select, SeparateZips);
    }

    public bool IsSelected_NoSeparateZip(FileSet select)
    {
      return IsSelected(select) && !HasSeparateZip(select);
    }

    public bool IsSelected_WithSeparateZip(FileSet select)
    {
      return IsSelected(select) && HasSeparateZip(select);
    }

    /// <summary>
    /// Both selections are replaced outright, but the cache only gets fields that are still empty.
    /// </summary>
    public void UpdateSelection(FileSets newSelectedSets, FileSets newSeparateZips, Info[] cachedInfos)
    {
      m_selectedSets = newSelectedSets;
      m_fileSetsWithSeparateZipFiles = newSeparateZips;
      UpdateCachedInfos(cachedInfos);
    }

    /// <summary>
    /// Decides what the scanning routines do with each file; Count is accumulated in every mode,
    /// Add included.
    /// </summary>
    private enum ProcessMode
    {
      Add = 0,
      TestAnyExist = 1,
      Count = 2,
      MeasureSize = 3
    }

    /// <summary>
    /// Computed once, when the type is first used. Each scanned path is cut by this length to get a
    /// package-relative name, which requires every scanned file to lie under this folder.
    /// </summary>
    private static readonly string _RootFolder = ProjectFileLocations.BuildBasePath() + "\\";
    private static void ProcessFiles(string laneSubFolder, string pattern, SearchOption searchOption, Accumulator accumulator)
    {
      // Totals are kept locally and added to the accumulator only after all lanes, so an early
      // return in TestAnyExist adds just the single 1 and none of the partial counts.
      int globalVolumesListCount = 0;
      long globalMeasuredSize_bytes = 0;
      // Scans lanes 1 to 8 and skips any lane whose folder does not exist.
      for(int lane = 0; lane < 8; lane++)
      {
        int laneNumber = lane + 1;
        string path = ProjectFileLocations.BuildLaneDirectoryPath(laneNumber, laneSubFolder);
        if(Directory.Exists(path))
        {
          string[] fileList = Directory.GetFiles(path, pattern, searchOption);
          globalVolumesListCount += fileList.Length;
          // One existing file answers the existence test, so the scan of this set stops at the
          // first non-empty lane.
          if(accumulator.Mode == ProcessMode.TestAnyExist && fileList.Length > 0)
          {
            accumulator.Count++;
            return;
          }
          foreach(string fileName in fileList)
          {
            if(accumulator.Mode == ProcessMode.Add)
            {
              string packageFileName = fileName.Substring(_RootFolder.Length);
              accumulator.Target.Add(new FilePackageInfo(packageFileName, FilePackageInfo.Storage.Compressed));
            }
            if(accumulator.Mode == ProcessMode.MeasureSize)
            {
              // A file whose length cannot be read is left out of the total size but still
              // counted.
              try
              {
                FileInfo info = new FileInfo(fileName);
                globalMeasuredSize_bytes += info.Length;
              }
              catch(Exception) { } // file maybe locked by other thread
            }
          }
        }
      }

      accumulator.Count += globalVolumesListCount;
      accumulator.TotalSize_bytes += globalMeasuredSize_bytes;
    }

    /// <summary>
    /// Add all optional files to the list.
    /// Clear the list first if old content is not needed for other purposes.
    /// Log any exceptions.
    /// </summary>
    public void Add(List<FilePackageInfo> alternativeTarget)
    {
      // Uses the instance's own selection and separate-zip flags; files of sets without a separate
      // zip go into alternativeTarget.
      Accumulator info = new Accumulator(ProcessMode.Add, this, alternativeTarget);
      Process(m_selectedSets, m_fileSetsWithSeparateZipFiles, info);
    }

    /// <summary>
    /// Test whether there is any content in the file set.
    /// Stop looking after the first item.
    /// </summary>
    public static bool HasFile(FileSet selection, Info[] cache)
    {
      // Works on the caller's cache, not on this class's CachedInfos; a set with no files stores
      // HasContent_ as false.
      CalculateCachedInformation(selection, cache, ProcessMode.TestAnyExist);
      return cache[(int)selection].HasContent_ ?? false;
    }

    /// <summary>
    /// Count files in the set.
    /// </summary>
    public static int CountFiles(FileSet selection, Info[] cache)
    {
      CalculateCachedInformation(selection, cache, ProcessMode.Count);
      return cache[(int)selection].Count_ ?? 0;
    }

    /// <summary>
    /// Measure size of all files in the set.
    /// </summary>
    public static long MeasureSize(FileSet selection, Info[] cache)
    {
      CalculateCachedInformation(selection, cache, ProcessMode.MeasureSize);
      return cache[(int)selection].Size_bytes_ ?? 0;
    }

    #endregion INSTANCE METHODS

    // Model algorithm after generic accumulator.
    // Perform operation mode "TestAnyExist", "Count" or "MeasureSize".
    private static void CalculateCachedInformation(FileSet selection, Info[] cache, ProcessMode mode)
    {
      // Info is a struct, so this is a copy; it is written back into the array at the end, and
      // without that the results would be lost.
      Info cacheSlot = cache[(int)selection];
      bool isComplete = false;

      if(mode == ProcessMode.TestAnyExist)
        isComplete = cacheSlot.HasContent_.HasValue;
      else if(mode == ProcessMode.Count)
        isComplete = cacheSlot.Count_.HasValue;
      else if(mode == ProcessMode.MeasureSize)
        isComplete = cacheSlot.Size_bytes_.HasValue;

      if(!isComplete)
      {
        Accumulator info = new Accumulator(mode);
        FileSets select = Convert(selection);
        // The set is passed as both the selection and the separate flags, so template counts and
        // sizes include the template masks, which Add lists only when templates have their own
        // zip.
        Process(select, select, info);
        // Every mode records HasContent_, and Count and MeasureSize also record the count, so a
        // later HasFile or CountFiles on the same slot is answered without scanning. In
        // TestAnyExist the count is only 1 or 0 and is not stored as Count_.
        if(mode == ProcessMode.TestAnyExist || mode == ProcessMode.Count || mode == ProcessMode.MeasureSize)
          cacheSlot.HasContent_ = (info.Count > 0);
        if(mode == ProcessMode.Count || mode == ProcessMode.MeasureSize)
          cacheSlot.Count_ = info.Count;
        if(mode == ProcessMode.MeasureSize)
          cacheSlot.Size_bytes_ = info.TotalSize_bytes;
        cache[(int)selection] = cacheSlot;
      }
    }

    private static void ProcessBMID(FileSets separate, Accumulator accumulator)
    {
      accumulator.SelectTarget(FileSet.BMID, separate);
      ProcessFiles(ProjectFileLocations.InspectionBMIDDirectory, "*.*", SearchOption.AllDirectories, accumulator);
    }

    private static void ProcessANC(FileSets separate, Accumulator accumulator)
    {
      accumulator.SelectTarget(FileSet.ANC, separate);
      ProcessFiles(ProjectFileLocations.InspectionANCDirectory, "*.*", SearchOption.AllDirectories, accumulator);
    }

    private static void ProcessTemplateBinaries(FileSets separate, Accumulator accumulator)
    {
      // The target is selected before scanning so that files from all three template folders go
      // into the same list.
      accumulator.SelectTarget(FileSet.Template, separate);

      // these folders contain templatebinaries, ExcludedLearnDefects.txt, ExcludedTemplates.txt, DiscardedModels.txt to the sensors and their results
      ProcessFiles(ProjectFileLocations.InspectionLearnDataDirectory, "*.*", SearchOption.AllDirectories, accumulator);

      // these folders contains TemplateBinaries which are opened BINARY
      ProcessFiles(ProjectFileLocations.PartProgramsDirectory, "*.bin", SearchOption.TopDirectoryOnly, accumulator);
      // From the part programs folder, only top-level .bin and .teb files are taken.
      ProcessFiles(ProjectFileLocations.PartProgramsDirectory, "*.teb", SearchOption.TopDirectoryOnly, accumulator);

      // add template masks only when templates go into a separate zip file
      if(IsSelected(FileSet.Template, separate))
        ProcessFiles(ProjectFileLocations.InspectionTemplatesDirectory, "*.bmp", SearchOption.TopDirectoryOnly, accumulator);
    }

    /// <summary>
    /// Scans lanes 1 to 8 and sensors 0 to 7 for bitmaps only. Any exception ends the scan after
    /// logging and keeps whatever was gathered so far.
    /// </summary>
    private static void ProcessImageFiles(FileSets separate, Accumulator accumulator)
    {
      try
      {
        accumulator.SelectTarget(FileSet.Images, separate);

        for(int lane = 0; lane < 8; lane++)
        {
          int laneNumber = lane + 1;
          for(int sensor = 0; sensor < 8; sensor++)
          {
            string path = ProjectFileLocations.BuildSensorImagesPath(laneNumber, sensor);
            if(Directory.Exists(path))
            {
              string[] fileNames = Directory.GetFiles(path, "*.bmp");
              if(accumulator.Mode == ProcessMode.TestAnyExist && fileNames.Length > 0)
              {
                accumulator.Count++;
                return;
              }
              // Unlike ProcessFiles, the count is added to the accumulator folder by folder,
              // capped at the per-sensor maximum.
              int count = Math.Min(fileNames.Length, MAX_IMAGE_FILES_TO_SAVE_PER_SENSOR);
              accumulator.Count += count;
              for(int i = 0; i < count; i++)
              {
                if(accumulator.Mode == ProcessMode.Add)
                {
                  string packageFileName = fileNames[i].Substring(_RootFolder.Length);
                  accumulator.Target.Add(new FilePackageInfo(packageFileName, FilePackageInfo.Storage.Compressed));
                }
                if(accumulator.Mode == ProcessMode.MeasureSize)
                {
                  FileInfo info = new FileInfo(fileNames[i]);
                  try
                  {
                    accumulator.TotalSize_bytes += info.Length;
                  }
                  catch(IOException) { } // file maybe locked by other thread
                }
              }
            }
          }
        }
      }
      catch(Exception e)
      {
        // Failures while logging are swallowed as well, so no exception leaves this method.
        try { Log.Write(e, "Exception while adding images."); }
        catch(Exception) { }
      }
    }

    // Model process after generic accumulator.
    private static void Process(FileSets select, FileSets separate, Accumulator accumulator)
    {
      // Sets are visited in the order BMID, ANC, Template, Images. A return in TestAnyExist only
      // leaves the current set's routine, so later selected sets are still scanned.
      if((select & FileSets.BMID) == FileSets.BMID)
        ProcessBMID(separate, accumulator);

      if((select & FileSets.ANC) == FileSets.ANC)
        ProcessANC(separate, accumulator);

      if((select & FileSets.Template) == FileSets.Template)
        ProcessTemplateBinaries(separate, accumulator);

      if((select & FileSets.Images) == FileSets.Images)
        ProcessImageFiles(separate, accumulator);
    }

    /// <summary>
    /// Carries the mode, the running count and size, and the list that Add-mode entries go into;
    /// its list fields point at the outer instance's lists, so entries appear there directly.
    /// </summary>
    private class Accumulator
    {
      readonly List<FilePackageInfo> ImageFiles;
      readonly List<FilePackageInfo> BmidFiles;
      readonly List<FilePackageInfo> AncFiles;
      readonly List<FilePackageInfo> TemplateFiles;
      readonly List<FilePackageInfo> AlternativeFiles;

      public readonly ProcessMode Mode;
      public List<FilePackageInfo> Target;

      public int Count;
      public long TotalSize_bytes;

      public Accumulator(ProcessMode mode, OptionalFiles outer, List<FilePackageInfo> alternativeFiles)
      {
        Mode = mode;
        ImageFiles = outer.imageFiles;
        BmidFiles = outer.bmidFiles;
        AncFiles = outer.ancFiles;
        TemplateFiles = outer.templateFiles;
        AlternativeFiles = alternativeFiles;
      }

      /// <summary>
      /// Builds an accumulator with no lists, so Target stays null; Add mode is refused because
      /// added entries would have no list to go into.
      /// </summary>
      public Accumulator(ProcessMode mode)
      {
        if(mode == ProcessMode.Add)
          throw new ArgumentException("This constructor cannot be used with mode " + mode);

        Mode = mode;
      }

      /// <summary>
      /// A set flagged in separate gets its own list; otherwise, and for unknown values, entries go
      /// to the alternative list. With the mode-only constructor both are null, which does not
      /// matter because only Add mode writes to Target.
      /// </summary>
      List<FilePackageInfo> GetTarget(FileSet select, FileSets separate)
      {
        switch(select)
        {
          case OptionalFiles.FileSet.BMID:
            return ((separate & FileSets.BMID) == FileSets.BMID) ? BmidFiles : AlternativeFiles;

          case OptionalFiles.FileSet.ANC:
            return ((separate & FileSets.ANC) == FileSets.ANC) ? AncFiles : AlternativeFiles;

          case OptionalFiles.FileSet.Template:
            return ((separate & FileSets.Template) == FileSets.Template) ? TemplateFiles : AlternativeFiles;

          case OptionalFiles.FileSet.Images:
            return ((separate & FileSets.Images) == FileSets.Images) ? ImageFiles : AlternativeFiles;

          default:
            return AlternativeFiles;
        }
      }

      /// <summary>
      /// Each set's routine calls this before scanning, so that Add-mode entries go into that set's
      /// list.
      /// </summary>
      public void SelectTarget(FileSet select, FileSets separate)
      {
        Target = GetTarget(select, separate);
      }
    }
  }
}
