/*
 * Holds the lane's SPC report settings and reads and writes them as the attributes of one XML
 * element. Load tries each attribute it knows through a ConfigValueParser, which collects parse
 * errors and logs them once; it then moves the reader past the element's end. Save writes the same
 * attributes back, with numbers in invariant culture. The reported machine parts are kept as a bit
 * mask in MachinePartsReported and are tested or changed one bit at a time.
 */
using System.Globalization;
using System.Xml;
using Misc.Intellispec;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's SPC report settings: its value columns and data sets, the machine parts it
    /// reports on, the size of its last-N set and its layout as text and in print. It is its own
    /// section of the lane configuration file (&lt;spc_report_configuration&gt; with attributes).
    /// </summary>
    public class SPCReportConfiguration
    {
        public const string RootElement = "spc_report_configuration";

        public SPCColumns DataColumns = SPCColumns.All;
        public SPCDataSets DataSets = SPCDataSets.Continuous;
        /// <summary>Bit n: the report covers machine part n (MPJoseIndex).</summary>
        public int MachinePartsReported;
        public int LastNSize = 1000;
        public float PrintFontSize = 8;
        public ReportColumnSeparator PrintColumnSeparator = ReportColumnSeparator.Space;
        public ReportColumnSeparator TextColumnSeparator = ReportColumnSeparator.Tab;
        public int TextMaxWidth_chars = 132;

        public SPCReportConfiguration(bool initDefaults)
        {
        }

        public bool GetIsReportingOnMachinePart(MPJoseIndex ndxMP)
        {
            // Machine part n is bit n, so part 3 tests mask 8. The shift count of an int is taken
            // modulo 32, so index 32 tests bit 0 again.
            return (MachinePartsReported & (1 << (int)ndxMP)) != 0;
        }

        public void SetIsReportingOnMachinePart(MPJoseIndex ndxMP, bool reporting)
        {
            // Sets or clears only that bit; the other machine parts keep their state.
            if (reporting) MachinePartsReported |= 1 << (int)ndxMP;
            else MachinePartsReported &= ~(1 << (int)ndxMP);
        }

        /// <summary>Reads the section up to its closing element.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            var parser = new ConfigValueParser("SPCReportConfiguration");
            // A missing attribute leaves its field as it was, either at its initializer or at an
            // earlier value.
            Read(LS_Reader, "data_columns", ref DataColumns, parser);
            Read(LS_Reader, "data_sets", ref DataSets, parser);
            Read(LS_Reader, "machine_parts", ref MachinePartsReported, parser);
            Read(LS_Reader, "last_n_size", ref LastNSize, parser);
            Read(LS_Reader, "print_font_size", ref PrintFontSize, parser);
            Read(LS_Reader, "print_column_separator", ref PrintColumnSeparator, parser);
            Read(LS_Reader, "text_column_separator", ref TextColumnSeparator, parser);
            Read(LS_Reader, "text_max_width_chars", ref TextMaxWidth_chars, parser);
            // Errors are logged once, after every attribute has been tried, so one bad value does
            // not stop the others from loading.
            parser.WriteToLog();
            // A self-closing element has no end element to look for, so the result comes straight
            // from the parser.
            if (LS_Reader.IsEmptyElement) return !parser.HasErrors();
            // Skips any child content up to the closing element; if the input ends first, the
            // method returns false.
            while (LS_Reader.Read())
            {
                if ((LS_Reader.NodeType == XmlNodeType.EndElement) && (LS_Reader.Name == RootElement))
                    return !parser.HasErrors();
            }
            return false;
        }

        private static void Read<T>(XmlReader LS_Reader, string attribute, ref T value, ConfigValueParser parser)
        {
            // MoveToElement puts the reader back on the element after each attribute, so the next
            // lookup and Load's IsEmptyElement test start from the element.
            if (LS_Reader.MoveToAttribute(attribute))
                parser.Parse(LS_Reader, ref value);
            LS_Reader.MoveToElement();
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteAttributeString("data_columns", DataColumns.ToString());
            LS_Writer.WriteAttributeString("data_sets", DataSets.ToString());
            // Numbers use invariant culture and enums are written by name, so the saved text does
            // not vary with the machine's culture.
            LS_Writer.WriteAttributeString("machine_parts", MachinePartsReported.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("last_n_size", LastNSize.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("print_font_size", PrintFontSize.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("print_column_separator", PrintColumnSeparator.ToString());
            LS_Writer.WriteAttributeString("text_column_separator", TextColumnSeparator.ToString());
            LS_Writer.WriteAttributeString("text_max_width_chars", TextMaxWidth_chars.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteEndElement();
        }
    }
}
