/*
 * Keeps the lane's snapshot sampling limits and auto-extraction settings and stores them as
 * attributes of one XML element. Load parses whichever attributes are present through a
 * ConfigValueParser, leaves missing ones as they were, and then skips to the element's end; Save
 * writes all six attributes. Copy, ApplyFrom and the equality operators let an editor work on a
 * copy, compare it with the original and write it back.
 */
using System.Globalization;
using System.Xml;
using Selmerix.Localization;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's snapshot sampling settings. It is its own section of the lane configuration file (&lt;snapshot_sampling_configuration&gt;).
    /// </summary>
    public class SnapshotSamplingConfiguration
    {
        public const string RootElement = "snapshot_sampling_configuration";

        /// <summary>How many parts a sampling takes.</summary>
        public int NumberOfParts = 1000;
        /// <summary>The most images (data buffers) kept a sensor; 0: no limit.</summary>
        public int MaxDataBuffersSavedPerSensor;
        /// <summary>How many images of good parts are kept a sensor; 0: none.</summary>
        public int GoodResultDataBuffersSavedPerSensor;
        /// <summary>Whether a finished sampling is extracted into AutoExtractionOutputDirectory, in AutoExtractionLanguage.</summary>
        public bool IsAutoExtractionEnabled;
        public string AutoExtractionOutputDirectory = "";
        public LanguageTarget2 AutoExtractionLanguage = LanguageTarget2.Original;

        public SnapshotSamplingConfiguration(bool initDefaults)
        {
        }

        /// <summary>
        /// MemberwiseClone copies all six fields at once, the same set that ApplyFrom copies one by
        /// one.
        /// </summary>
        public SnapshotSamplingConfiguration Copy() { return (SnapshotSamplingConfiguration)MemberwiseClone(); }

        /// <summary>
        /// Copies each setting into this existing instance, so any holder of this object sees the
        /// new values; src must not be null.
        /// </summary>
        public void ApplyFrom(SnapshotSamplingConfiguration src)
        {
            NumberOfParts = src.NumberOfParts;
            MaxDataBuffersSavedPerSensor = src.MaxDataBuffersSavedPerSensor;
            GoodResultDataBuffersSavedPerSensor = src.GoodResultDataBuffersSavedPerSensor;
            IsAutoExtractionEnabled = src.IsAutoExtractionEnabled;
            AutoExtractionOutputDirectory = src.AutoExtractionOutputDirectory;
            AutoExtractionLanguage = src.AutoExtractionLanguage;
        }

        /// <summary>Equal when every setting is (the configuration dialog's changed state).</summary>
        public static bool operator ==(SnapshotSamplingConfiguration a, SnapshotSamplingConfiguration b)
        {
            // ReferenceEquals avoids calling this overload again. Two nulls are equal through the
            // first test; one null against an instance is unequal through the second.
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.NumberOfParts == b.NumberOfParts && a.MaxDataBuffersSavedPerSensor == b.MaxDataBuffersSavedPerSensor
                && a.GoodResultDataBuffersSavedPerSensor == b.GoodResultDataBuffersSavedPerSensor && a.IsAutoExtractionEnabled == b.IsAutoExtractionEnabled
                && a.AutoExtractionOutputDirectory == b.AutoExtractionOutputDirectory && a.AutoExtractionLanguage == b.AutoExtractionLanguage;
        }

        public static bool operator !=(SnapshotSamplingConfiguration a, SnapshotSamplingConfiguration b) { return !(a == b); }
        /// <summary>
        /// A null or an object of another type fails the is test and is unequal.
        /// </summary>
        public override bool Equals(object o) { return o is SnapshotSamplingConfiguration && this == (SnapshotSamplingConfiguration)o; }
        /// <summary>
        /// Equal instances always share NumberOfParts, so this agrees with Equals. Changing
        /// NumberOfParts changes the hash, so an instance must not be changed while it is a key in
        /// a hash table.
        /// </summary>
        public override int GetHashCode() { return NumberOfParts; }

        /// <summary>Reads the section up to its closing element.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            // No reset comes first: an attribute absent from the file keeps the value this
            // instance already had, so NumberOfParts stays 1000 on a new instance.
            var parser = new ConfigValueParser("SnapshotSamplingConfiguration");
            Read(LS_Reader, "number_of_parts", ref NumberOfParts, parser);
            Read(LS_Reader, "max_images_per_sensor", ref MaxDataBuffersSavedPerSensor, parser);
            Read(LS_Reader, "good_images_per_sensor", ref GoodResultDataBuffersSavedPerSensor, parser);
            Read(LS_Reader, "auto_extraction", ref IsAutoExtractionEnabled, parser);
            Read(LS_Reader, "auto_extraction_language", ref AutoExtractionLanguage, parser);
            // The directory is taken as raw text, not through the parser, so any string, even an
            // empty one, is accepted.
            if (LS_Reader.MoveToAttribute("auto_extraction_directory")) AutoExtractionOutputDirectory = LS_Reader.Value;
            // The reader must return to the element because IsEmptyElement is false while it sits
            // on an attribute. Without this step, an empty element would send the loop reading
            // past the section.
            LS_Reader.MoveToElement();
            // Parse problems are only logged; Load's result does not depend on them.
            parser.WriteToLog();
            if (LS_Reader.IsEmptyElement) return true;
            // Any child content is skipped up to the section's own end tag; if the reader ends
            // first, the result is false.
            while (LS_Reader.Read())
            {
                if ((LS_Reader.NodeType == XmlNodeType.EndElement) && (LS_Reader.Name == RootElement))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the attribute's text into value only when the attribute exists, so a missing one
        /// keeps value. It always moves back to the element, so the next lookup and the
        /// empty-element test start from there.
        /// </summary>
        private static void Read<T>(XmlReader LS_Reader, string attribute, ref T value, ConfigValueParser parser)
        {
            if (LS_Reader.MoveToAttribute(attribute))
                parser.Parse(LS_Reader, ref value);
            LS_Reader.MoveToElement();
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            // Numbers use the invariant culture so the file reads the same on any machine; the
            // bool goes out as True or False and the language through its ToString.
            LS_Writer.WriteAttributeString("number_of_parts", NumberOfParts.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("max_images_per_sensor", MaxDataBuffersSavedPerSensor.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("good_images_per_sensor", GoodResultDataBuffersSavedPerSensor.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("auto_extraction", IsAutoExtractionEnabled.ToString());
            LS_Writer.WriteAttributeString("auto_extraction_directory", AutoExtractionOutputDirectory);
            LS_Writer.WriteAttributeString("auto_extraction_language", AutoExtractionLanguage.ToString());
            LS_Writer.WriteEndElement();
        }
    }
}
