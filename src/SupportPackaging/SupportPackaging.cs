/*
 * Describes what a support package should hold: single files with their archive paths and storage
 * modes, folders selected by include, exclude and skip-check pattern lists, registry keys with
 * their values, and event logs with export file names. Folder pattern lists are filled through
 * Add, Exclude and SkipCheck, and their getters hand out copies. A registry key collects value
 * descriptors in the order they are added, and WriteRegistryFormatted prints them as text
 * resembling the Windows .reg format.
 */
using Misc.Arrays;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SupportPackaging
{
    /// <summary>
    /// Pairs an archive path with an optional source path and a storage mode; _FailInfo is the only
    /// member that can change after construction.
    /// </summary>
    public class FilePackageInfo
    {
        public enum Storage
        {
            Compressed, Stored
        }

        private readonly string m_inputAbsolutePath;
        private readonly string m_archiveRelativePath;
        private readonly Storage m_storage;
        private FileFailInfo m_failInfo;

        public string _InputAbsolutePath { get { return m_inputAbsolutePath; } }
        public string _ArchiveRelativePath { get { return m_archiveRelativePath; } }
        public Storage _Storage { get { return m_storage; } }

        public FileFailInfo _FailInfo
        {
            get { return m_failInfo; }
            set { m_failInfo = value; }
        }

        /// <summary>
        /// Leaves the absolute input path null, so _InputAbsolutePath is null for objects built
        /// this way.
        /// </summary>
        public FilePackageInfo(string sInputAndArchiveRelativePath, Storage storage)
            : this(null, sInputAndArchiveRelativePath, storage)
        {
        }

        public FilePackageInfo(string sInputAbsolutePath, string sArchiveRelativePath, Storage storage)
        {
            m_inputAbsolutePath = sInputAbsolutePath;
            // Backslashes become forward slashes, so "logs\\app.txt" is stored as "logs/app.txt".
            m_archiveRelativePath = sArchiveRelativePath.Replace('\\', '/');
            m_storage = storage;
        }

        public override string ToString()
        {
            // For example "logs/app.txt [Compressed]".
            return _ArchiveRelativePath + " [" + _Storage + "]";
        }
    }


    public abstract class PackageInfo
    {
        protected PackageInfo()
        {
        }
    }

    public class FolderPackageInfo : PackageInfo
    {
        /// <summary>
        /// m_includePatterns and m_storage are parallel lists: Add appends to both, so the storage
        /// at index i belongs to include pattern i.
        /// </summary>
        private List<string> m_includePatterns = new List<string>();
        private List<string> m_excludePatterns = new List<string>();
        private List<string> m_skipCheckPatterns = new List<string>();
        private List<FilePackageInfo.Storage> m_storage = new List<FilePackageInfo.Storage>();

        public string _ArchiveFolderRelativeToPackageRoot { get; set; }

        /// <summary>
        /// These getters return copies, so callers can reorder or edit the result without touching
        /// this folder's lists.
        /// </summary>
        public List<string> GetIncludePatterns()
        {
            return new List<string>(m_includePatterns);
        }

        public List<string> GetExcludePatterns()
        {
            return new List<string>(m_excludePatterns);
        }

        public List<string> GetSkipCheckPatterns()
        {
            return new List<string>(m_skipCheckPatterns);
        }


        public bool IncludePatternsContains(string pattern)
        {
            return m_includePatterns.Contains(pattern);
        }

        public bool ExcludePatternsContains(string pattern)
        {
            return m_excludePatterns.Contains(pattern);
        }

        public bool SkipCheckPatternsContains(string pattern)
        {
            return m_skipCheckPatterns.Contains(pattern);
        }

        /// <summary>
        /// Returns a copy in the same order as GetIncludePatterns, which keeps the index pairing
        /// with the include patterns.
        /// </summary>
        public List<FilePackageInfo.Storage> _Storage { get { return new List<FilePackageInfo.Storage>(m_storage); } }

        public void Add(string includePattern, FilePackageInfo.Storage storage)
        {
            this.m_includePatterns.Add(includePattern);
            this.m_storage.Add(storage);
        }

        /// <summary>
        /// Duplicates are kept here, unlike in SkipCheck.
        /// </summary>
        public void Exclude(string excludePattern)
        {
            this.m_excludePatterns.Add(excludePattern);
        }

        /// <summary>
        /// A pattern that is already listed is ignored, so each skip-check pattern appears once.
        /// </summary>
        public void SkipCheck(string skipCheckPattern)
        {
            if (m_skipCheckPatterns.Contains(skipCheckPattern))
            {
                return;
            }

            this.m_skipCheckPatterns.Add(skipCheckPattern);
        }


        /// <summary>
        /// Writes only the include and exclude lists; an empty list writes no line, and skip-check
        /// patterns and storage modes are not printed.
        /// </summary>
        public void Show(TextWriter wr)
        {
            if (m_includePatterns.Count > 0)
            {
                wr.WriteLine("Include: " + ArrayIO.FormatStringArray(m_includePatterns, Misc.Text.Formatters.StringTransform.QUOTE_DQ));
            }

            if (m_excludePatterns.Count > 0)
            {
                wr.WriteLine("Exclude: " + ArrayIO.FormatStringArray(m_excludePatterns, Misc.Text.Formatters.StringTransform.QUOTE_DQ));
            }
        }
    }

    public class RegistryValuePackageInfo
    {
        private readonly string m_keyPath;
        private readonly string m_valueName;
        private readonly RegistryValueKind m_kind;
        private readonly object m_value;

        /// <summary>
        /// Set only by the private constructor, which ForDeniedAcccess calls; the public
        /// constructor leaves it false.
        /// </summary>
        private bool m_isAccessDenied;
        private string m_sExceptionMessage;

        private string _KeyPath { get { return m_keyPath; } }
        private string _ValueName { get { return m_valueName; } }
        private RegistryValueKind _Kind { get { return m_kind; } }
        private object _Value { get { return m_value;} }

        private Type _ValueType
        {
            get
            {
                if (_Value == null)
                {
                    return null;
                }

                return _Value.GetType();
            }
        }

        /// <summary>
        /// The placeholder name, kind and value are never printed, because GetRegisryFormatted
        /// returns the access-denied line before it reads them.
        /// </summary>
        private RegistryValuePackageInfo(string keyPath, string sExceptionMessage)
        {
            m_keyPath = keyPath;
            m_valueName = "?value name?";
            m_kind = RegistryValueKind.Unknown;
            m_value = "?value?";
            m_isAccessDenied = true;
            m_sExceptionMessage = sExceptionMessage;
        }

        public static RegistryValuePackageInfo ForDeniedAcccess(string keyPath, string sExceptionMessage)
        {
            return new RegistryValuePackageInfo(keyPath, sExceptionMessage);
        }

        public RegistryValuePackageInfo(string keyPath, string valueName, RegistryValueKind kind, object value)
        {
            m_keyPath = keyPath;
            m_valueName = valueName;
            m_kind = kind;
            m_value = value;
        }

        private string ShowUnhandled()
        {
            // A null value prints as "(null)", giving for example "unhandled:(null)
            // [RegistryValueKind=Unknown]".
            return "unhandled:" + (_Value??"(null)") + " [RegistryValueKind=" + _Kind + "]";
        }

        /// <summary>
        /// Builds one line of the form "name"=data, choosing the data format from the stored kind.
        /// </summary>
        public string GetRegisryFormatted()
        {
            if (m_isAccessDenied)
            {
                return "-- ACCESS DENIED: " + m_sExceptionMessage + " --";
            }

            const string sIndent = "";

            string s = sIndent + '"' + m_valueName + '"' + "=";

            switch (_Kind)
            {
                case RegistryValueKind.DWord:
                    // The value is widened to long and printed as eight zero-padded hex digits, so
                    // 255 gives "dword:000000ff".
                    s += "dword:" + string.Format("{0:x8}", Convert.ToInt64(_Value));
                    break;
                case RegistryValueKind.QWord:
                    s += "qword:" + string.Format("{0:x16}", Convert.ToInt64(_Value));
                    break;
                case RegistryValueKind.String:
                case RegistryValueKind.ExpandString:
                    // Each backslash is doubled inside the quotes, so C:\Temp is written as
                    // "C:\\Temp".
                    string sBackSlashReplaced = _Value.ToString().Replace("\\", "\\\\");
                    s += '"' + sBackSlashReplaced + '"';
                    break;
                case RegistryValueKind.MultiString:
                    // Only a string[] value is formatted as a quoted list; a MultiString value of
                    // any other type falls back to ShowUnhandled.
                    if (_ValueType == typeof(string[]))
                    {
                        s += ArrayIO.FormatStringArray((string[])_Value, Misc.Text.Formatters.StringTransform.QUOTE_DQ);
                    }
                    else
                    {
                        s += ShowUnhandled();
                    }
                    break;
                case RegistryValueKind.Binary:
                    if (_ValueType == typeof(byte[]))
                    {
                        Misc.Diagnostics.BinaryDumper d = new Misc.Diagnostics.BinaryDumper();

                        using (StringWriter sw = new StringWriter())
                        {
                            byte[] ab = (byte[])_Value;

                            // The dump is written into the StringWriter with a child indent
                            // derived from an indent of four, and its text is then appended after
                            // the "=".
                            d.Dump2(ab, ab.Length, sw, new Misc.Text.Indent(4).ChildIndent, new Misc.Diagnostics.BinaryDumper.State());


                            // If the bytes need more than one dump line, the dump starts on a new
                            // line; a short value stays on the same line as the name.
                            if (ab.Length > d._BytesPerLine)
                            {
                                s += "\r\n";
                            }

                            s += sw.ToString();
                        }
                    }
                    else
                    {
                        s += ShowUnhandled();
                    }
                    break;
                // Unknown and every kind not listed above print the raw value together with its
                // kind.
                case RegistryValueKind.Unknown:
                default:
                    s += ShowUnhandled();
                    break;
            }

            return s;
        }
    }

    /// <summary>
    /// Holds one registry key path and the value descriptors gathered for that key.
    /// </summary>
    public class RegistryFolderPackageInfo : PackageInfo
    {
        private readonly string m_path;
        private List<RegistryValuePackageInfo> m_values = new List<RegistryValuePackageInfo>();

        private string _Path { get { return m_path; } }

        public RegistryFolderPackageInfo(string path)
        {
            m_path = path;
        }

        public void AddValue(RegistryValuePackageInfo valueInfo)
        {
            m_values.Add(valueInfo);
        }

        public string GetRegistryFormatted()
        {
            return "[" + _Path + "]";
        }

        /// <summary>
        /// Prints the bracketed key path, then one line for each value in the order AddValue
        /// received them.
        /// </summary>
        public void WriteRegistryFormatted(TextWriter wr)
        {
            wr.WriteLine(GetRegistryFormatted());

            foreach(RegistryValuePackageInfo v in m_values)
            {
                wr.WriteLine(v.GetRegisryFormatted());
            }

            // The blank line separates this key's block from the next key written to the same
            // writer.
            wr.WriteLine();
        }
    }

    /// <summary>
    /// Pairs an event log name with the file name its export is written under.
    /// </summary>
    public class EventLogPackageInfo
    {
        private readonly string m_name;
        private readonly string m_exportFileName;

        public string _Name { get { return m_name; } }
        public string _ExportFileName { get { return m_exportFileName; } }

        public EventLogPackageInfo(string name, string exportFileName)
        {
            m_name = name;
            m_exportFileName = exportFileName;
        }
    }
}
