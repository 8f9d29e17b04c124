/*
 * Reads or writes one section of the language configuration, either the GUI section or the report
 * section, chosen once by the constructor flag. That flag fixes the section's element name and
 * which CurrentLanguageSettings property is read or replaced. Save writes the section element with
 * a single language_code child taken from the current settings. Load expects the reader placed
 * just after the section's start tag and reads until that section's end tag, replacing the current
 * settings with the code it finds.
 */
using System;
using System.Xml;
using Misc;
using Misc.Intellispec;

namespace System_Overview
{
    class SubLanguageConfiguration
    {
        private const String m_cfg_XML_GUILanguageConfiguration = "gui_language_configuration";
        private const String m_cfg_XML_ReportLanguageConfiguration = "report_language_configuration";
        private const String m_cfg_XML_LanguageCode = "language_code";

        /// <summary>
        /// Selects both the element name and the CurrentLanguageSettings property this instance
        /// works on.
        /// </summary>
        private readonly bool m_isReportLanguageConfig;
        private String m_xmlConfigName;

        public SubLanguageConfiguration(bool isReportLanguageConfig)
        {
            m_isReportLanguageConfig = isReportLanguageConfig;
            m_xmlConfigName = m_isReportLanguageConfig ?
                m_cfg_XML_ReportLanguageConfiguration : m_cfg_XML_GUILanguageConfiguration;
        }

        #region Load

        public bool Load(XmlTextReader LS_Reader)
        {
            try
            {
                // Holds the name of the last start tag, so a text node is matched to the element
                // around it.
                System.String LoadingElement = "";

                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            LoadingElement = LS_Reader.Name;

                            break;
                        case XmlNodeType.Text:

                            switch (LoadingElement)
                            {
                                case m_cfg_XML_LanguageCode:
                                    {
                                        String languageCode = LS_Reader.Value;
                                        // A fresh LanguageSettings object with this _LanguageCode
                                        // replaces the current one, rather than the existing
                                        // object being changed in place; with several
                                        // language_code elements the last one wins.
                                        LanguageSettings languageSettings = new LanguageSettings();
                                        languageSettings._LanguageCode = languageCode;
                                        // An empty language_code element yields no text node, so
                                        // the current settings stay unchanged.
                                        if (m_isReportLanguageConfig)
                                        {
                                            CurrentLanguageSettings._ReportLanguageSettings = languageSettings;
                                        }
                                        else
                                        {
                                            CurrentLanguageSettings._LanguageSettings = languageSettings;
                                        }
                                        break;
                                    }
                            }
                            break;

                        case XmlNodeType.EndElement:

                            // Returns at the section's own end tag, so the reader's next Read
                            // moves past it for the caller.
                            if (LS_Reader.Name == m_xmlConfigName)
                            {
                                return true;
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
            // Reached if the input ends before the section's end tag, or after an exception the
            // handler did not ask to rethrow.
            return false;
        }

        #endregion

        #region Save

        public bool Save(XmlTextWriter LS_Writer)
        {
            try
            {
                // Root element
                LS_Writer.WriteStartElement(m_xmlConfigName);
                // The code is taken from the same property that Load replaces, so saving after a
                // load writes back the loaded code.
                String languageCode = m_isReportLanguageConfig ? 
                    CurrentLanguageSettings._ReportLanguageSettings._LanguageCode 
                    : CurrentLanguageSettings._LanguageSettings._LanguageCode;
                LS_Writer.WriteElementString(m_cfg_XML_LanguageCode, languageCode);
                LS_Writer.WriteEndElement();

                return true;
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
                // The section element may already be open when an exception occurs here.
                return false;
            }
        }

        #endregion   
    }
}
