/*
 * Writes and reads a language_configurations XML element that holds two sections, the GUI section
 * and then the report section, each handled by a SubLanguageConfiguration built with false or
 * true. Save opens the outer element, lets each section write itself in that order, then closes
 * it. Load walks the reader until the outer end tag and hands the reader to a section whenever
 * that section's start tag appears; the section reads on through its own end tag. Both methods
 * report failure as false, and an exception is passed to DefaultExceptionHandler and rethrown only
 * when the handler returns true.
 */
using System;
using System.Xml;
using Misc;

namespace System_Overview
{
    class LanguageConfiguration
    {
        private const String m_cfg_XML_LanguageConfigurations = "language_configurations";

        private const String m_cfg_XML_GUILanguageConfiguration = "gui_language_configuration";
        private const String m_cfg_XML_ReportLanguageConfiguration = "report_language_configuration";

        public bool Save(XmlTextWriter LS_Writer)
        {
            try
            {
                // Root element
                LS_Writer.WriteStartElement(m_cfg_XML_LanguageConfigurations);

                // The flag false selects the GUI section; true at the report step selects the
                // report section.
                SubLanguageConfiguration guiLanguageConfiguration = new SubLanguageConfiguration(false);
                // A false result from a section ends the save, and Save returns false.
                if (!guiLanguageConfiguration.Save(LS_Writer))
                {
                    return false;
                }

                SubLanguageConfiguration reportLanguageConfiguration = new SubLanguageConfiguration(true);
                if (!reportLanguageConfiguration.Save(LS_Writer))
                {
                    return false;
                }

                // Closes the outer element only after both sections wrote successfully.
                LS_Writer.WriteEndElement();

                return true;
            }
            catch (Exception exception )
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
            return false;
        }

        public bool Load(XmlTextReader LS_Reader)
        {
            try
            {
                System.String LoadingElement = "";

                // Section failures are recorded here rather than returned at once, so reading
                // continues to the outer end tag.
                bool errorOccured = false;
                String lastLoadedStart = "";
                // Both flags must be set by the outer end tag; a document holding only the GUI
                // section returns false even when nothing else failed.
                bool isGUILoaded = false;
                bool isReportLoaded = false;

                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            LoadingElement = LS_Reader.Name;

                            switch (LoadingElement)
                            {
                                // A repeated section is loaded again, and the later one replaces
                                // the current settings.
                                case m_cfg_XML_GUILanguageConfiguration:

                                    SubLanguageConfiguration guiLanguageConfiguration = new SubLanguageConfiguration(false);
                                    // The section Load consumes nodes through its own end tag, so
                                    // this loop resumes after it.
                                    if (!guiLanguageConfiguration.Load(LS_Reader))
                                    {
                                        errorOccured = true;
                                    }

                                    lastLoadedStart = m_cfg_XML_GUILanguageConfiguration;
                                    isGUILoaded = true;

                                    break;
                                case m_cfg_XML_ReportLanguageConfiguration:

                                    SubLanguageConfiguration reportLanguageConfiguration = new SubLanguageConfiguration(true);
                                    if (!reportLanguageConfiguration.Load(LS_Reader))
                                    {
                                        errorOccured = true;
                                    }

                                    lastLoadedStart = m_cfg_XML_ReportLanguageConfiguration;
                                    isReportLoaded = true;

                                    break;
                            }

                            break;

                        case XmlNodeType.EndElement:

                            // Computed for each end tag but used only when the outer element
                            // closes.
                            bool areAllLoaded = isGUILoaded && isReportLoaded;

                            if (LS_Reader.Name == m_cfg_XML_LanguageConfigurations)
                            {
                                // Success needs both sections present and no recorded error.
                                return areAllLoaded && (errorOccured == false);
                            }
                            else if(LS_Reader.Name != lastLoadedStart)
                            {
                                errorOccured = true;
                            }

                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
            // Reached when the input ends before the outer end tag, or after an exception the
            // handler did not ask to rethrow.
            return false;
        }
    }
}
