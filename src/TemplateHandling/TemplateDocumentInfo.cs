using System;
using PSerialization.Attributes;

namespace TemplateHandling
{
    /// <summary>
    /// The header of an application template file: when it was created. A file that could not
    /// be read is listed under its file name (FailedToLoad) and is not valid.
    /// </summary>
    public class TemplateDocumentInfo
    {
        [PSerializable, PSerializedAs("DateTimeCreated")]
        public DateTime _DateTimeCreated { get; set; }

        /// <summary>The file name of a template that failed to load; null otherwise.</summary>
        public string _FailedFileName { get; private set; }

        /// <summary>Whether this header was read from a file (a new one has no creation time yet).</summary>
        public bool _IsFromFile { get { return _DateTimeCreated != default(DateTime); } }

        public bool IsValid() { return _FailedFileName == null; }

        public static TemplateDocumentInfo FailedToLoad(string fileName)
        {
            return new TemplateDocumentInfo { _FailedFileName = fileName };
        }

        public override string ToString() { return _FailedFileName ?? _DateTimeCreated.ToString(); }
    }
}
