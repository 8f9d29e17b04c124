/*
 * Keeps a counter of the largest template ID for one template folder and stores it in an XML file
 * at the folder path, a backslash and ProjectFileLocations.TemplateIDFile. The constructor zeroes
 * the counter and then loads any saved value. NextID hands out increasing IDs, and SaveTemplateID
 * writes the counter back, so an ID that was issued but never saved is issued again by a new
 * instance for the same folder. File errors on either path go to DefaultExceptionHandler.Handle
 * and are rethrown only when it returns true.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using GUIElementsLib;
using Misc.Exceptions;

namespace InspectionManagerLib.Enhancements
{
    public class HighestTemplateID
    {
        #region Class variables

        String m_templatePath;

        const String m_XMLElement_ID = "TemplateID";

        /// <summary>
        /// Last ID handed out. It stays 0 when no file exists or its value can't be parsed, so the
        /// first NextID call then returns 1.
        /// </summary>
        int m_templateID;

        #endregion

        public HighestTemplateID(string TemplatePath)
        {
            m_templatePath = TemplatePath;
            m_templateID = 0;
            // Restore runs after the field is zeroed, so a missing or unusable file leaves the
            // counter at 0.
            RestoreTemplateID();
        }

        #region Read/Write access synhronization object

        readonly private Object rwAccess = new Object();

        #endregion

        #region Template ID access methods


        public int TemplateID
        {
            get
            {
                int retVal;
                // Reads take the same lock as NextID and SaveTemplateID, so a read never sees a
                // value in the middle of a change.
                lock (rwAccess)
                {
                    retVal = m_templateID;
                }
                return retVal;
            }
        }

        // get/assign the next template ID

        public int NextID()
        {
            int retVal;
            lock (rwAccess)
            {
                // The increment and the read happen inside one lock, so two callers never receive
                // the same value; for example, a counter of 5 becomes 6 and 6 is returned.
                m_templateID++;
                retVal = m_templateID;
            }
            return retVal;
        }
        #endregion

        #region Template ID save/restore methods

        public void SaveTemplateID()
        {
            String s_path = m_templatePath + "\\" + ProjectFileLocations.TemplateIDFile;

            // The lock covers the whole write, so NextID cannot change the counter while it is
            // being written out.
            lock (rwAccess)
            {
                try
                {
                    using (XmlTextWriter tw = new XmlTextWriter(s_path, Encoding.ASCII))
                    {
                        tw.Formatting = Formatting.Indented;
                        tw.WriteStartDocument();
                        tw.WriteComment("This file contains the largest template ID used within the current part program.");
                        tw.WriteComment("The ID is a simple incremented counter to give a unique ID to each template file.");
                        tw.WriteStartElement(m_XMLElement_ID);
                        tw.WriteValue(m_templateID);
                        tw.WriteEndElement();
                    }
                }
                catch (Exception e)
                {
                    // When Handle returns false, the error is swallowed and the method returns as
                    // if the save had finished.
                    if (DefaultExceptionHandler.Handle(e))
                    {
                        throw;
                    }
                }
            }
        }

        public void RestoreTemplateID()
        {
            String s_path = m_templatePath + "\\" + ProjectFileLocations.TemplateIDFile;

            // Without the file nothing is read and the counter keeps its current value.
            if (System.IO.File.Exists(s_path))
            {
                String s_elemName = "";
                try
                {
                    using (XmlTextReader tr = new XmlTextReader(s_path))
                    {
                        tr.DtdProcessing = DtdProcessing.Ignore;
                        tr.WhitespaceHandling = WhitespaceHandling.Significant;

                        // Walks every node and remembers the latest element name. Text inside a
                        // TemplateID element is parsed, so <TemplateID>42</TemplateID> sets the
                        // counter to 42. Non-numeric text is ignored, and if several such elements
                        // exist the last parsable one wins.
                        while (tr.Read())
                        {
                            switch (tr.NodeType)
                            {
                                case XmlNodeType.Element:
                                    s_elemName = tr.Name;
                                    break;
                                case XmlNodeType.Text:
                                    switch (s_elemName)
                                    {
                                        case m_XMLElement_ID:
                                            int temp;
                                            if (Int32.TryParse(tr.Value, out temp))
                                                m_templateID = temp;
                                            break;
                                    }
                                    break;
                                case XmlNodeType.Attribute:
                                    {
                                    }
                                    break;
                                case XmlNodeType.EndElement:
                                    {
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A false return from Handle keeps whatever value the counter had reached when
                    // the read failed.
                    if (DefaultExceptionHandler.Handle(e))
                    {
                        throw;
                    }
                }
            }
        }
        #endregion
    }
}
