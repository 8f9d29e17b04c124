using System;
using System.Drawing;
using Misc;
using Misc.Intellispec;
using Misc.Exceptions;
using System.Runtime.InteropServices;

namespace DefectDB
{
  /// <summary>
  /// Enum to use for how to handle duplicate keys in a dictionary.
  /// </summary>
  public enum DictionaryKeyHandling
  {
    /// <summary>
    /// Throw an exception when duplicate keys are encountered.
    /// </summary>
    ThrowOnDuplicateKey,

    /// <summary>
    /// Takes the first value and ignores the rest with duplicated keys.
    /// </summary>
    FirstValueOnDuplicateKey,

    /// <summary>
    /// Takes the last value and ignores the rest with duplicated keys.
    /// </summary>
    LastValueOnDuplicateKey
  };


  /// <summary>
  /// Interface for ID filter class whose sole member indicates whether the filter
  /// is for all objects.
  /// </summary>
  public interface ICanFilter
  {
    /// <summary>
    /// Returns true if this filter is an all filter.
    /// </summary>
    bool IsAllFilter();
  }

  /// <summary>
  /// These are special values for IDs in the database
  /// </summary>
  public static class IDSpecialValues
  {
    /// <summary>
    /// Multiple ids is a special case where there are more than one
    /// </summary>
    public const int IDMultiple = -3;

    /// <summary>
    /// All filter value
    /// </summary>
    public const int IDAll = -2;

    /// <summary>
    /// Undefined ID
    /// </summary>
    public const int IDUndefined = -1;
  }

  /// <summary>
  /// These are ID interface methods.  IDs map the
  /// defect location and object associations in the
  /// database.  Usage of IDs can be confusing, so these
  /// methods help.
  /// </summary>
  public interface IHasID
  {
    /// <summary>
    /// Gets the normal ID associated with this object.
    /// </summary>
    /// <returns>Returns normal ID.</returns>
    int GetID();

    /// <summary>
    /// Determines if the current ID is a special value.
    /// </summary>
    bool IsSpecialID();
  }

  /// <summary>
  /// Type of metadata image
  /// </summary>
  public enum SDDCameraImageFormat
  {
    /// <summary>
    /// Grayscale 8-bit
    /// </summary>
    eCIFGrayscale8,

    /// <summary>
    /// Bayer 8-bit RGGB
    /// </summary>
    eCIFColorBayer8RGGB,

    /// <summary>
    /// Bayer 8-bit BGGR
    /// </summary>
    eCIFColorBayer8BGGR
  };

  /// <summary>
  /// Common metadata for any sensor
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct SDDMetaData
  {
    /// <summary>
    /// Offset in bytes of where data starts in file
    /// </summary>
    public Int32 OffsetToData;

    /// <summary>
    /// Version of this meta data
    /// </summary>
    public Int32 Version;

    /// <summary>
    /// Type of sensor data
    /// </summary>
    public SensorDataType SensorType;
  };

  /// <summary>
  /// Camera sensor specific metadata version 1.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct SDDCameraMetaDataV1
  {
    /// <summary>
    /// Common metadata to honor regardless of sensor
    /// </summary>
    public SDDMetaData Base;

    /// <summary>
    /// Image format
    /// </summary>
    public SDDCameraImageFormat Format;

    /// <summary>
    /// Bytes per pixel
    /// </summary>
    public Int32 BytesPerPixel;

    /// <summary>
    /// Pixels per scan line
    /// </summary>
    public Int32 PixelsPerScanLine;

    /// <summary>
    /// Number of scan lines
    /// </summary>
    public Int32 NumberOfScanLines;
  }

  /// <summary>
  /// Mass sensor specific metadata version 1.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct SDDMassMetaDataV1
  {
    /// <summary>
    /// Common metadata to honor regardless of sensor
    /// </summary>
    public SDDMetaData Base;
  }

  /// <summary>
  /// Tallelix sensor specific metadata version 1.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct SDDTallelixMetaDataV1
  {
    /// <summary>
    /// Common metadata to honor regardless of sensor
    /// </summary>
    public SDDMetaData Base;
  }

  /// <summary>
  /// Mass sensor record that follows SDDMassMetaDataV1 in an item.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public unsafe struct SDDMassData
  {
    public Int32 Checksum;
    public bool ConfigurationDataWritten;
    public bool ProcessedValueWritten;
    public bool calibrationEnabled;
    public bool scalingEnabled;
    public double UpperRejectLimit;
    public double LowerRejectLimit;
    public double UpperWarningLimit;
    public double LowerWarningLimit;
    public double ProcessedValue;
    public fixed Int32 RawBottleData[31];

    /// <summary>
    /// Sum of the record's bytes after the Checksum field.
    /// </summary>
    public static int CreateChecksum(SDDMassData data)
    {
      byte* p = (byte*)&data;
      int sum = 0;
      for (int i = sizeof(Int32); i < sizeof(SDDMassData); i++)
        sum += p[i];
      return sum;
    }
  }

  /// <summary>
  /// Tallelix sensor record that follows SDDTallelixMetaDataV1 in an item.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public unsafe struct SDDTallelixData
  {
    public Int32 Checksum;
    public bool ConfigurationDataWritten;
    public bool ProcessedValueWritten;
    public double UpperRejectLimit;
    public double LowerRejectLimit;
    public double UpperWarningLimit;
    public double LowerWarningLimit;
    public double ProcessedValue;
    public double SensorValue;

    /// <summary>
    /// Sum of the record's bytes after the Checksum field.
    /// </summary>
    public static int CreateChecksum(SDDTallelixData data)
    {
      byte* p = (byte*)&data;
      int sum = 0;
      for (int i = sizeof(Int32); i < sizeof(SDDTallelixData); i++)
        sum += p[i];
      return sum;
    }
  }
}
