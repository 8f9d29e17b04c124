/*
 * Keeps a running inspection ID counter and saves its current value to an XML file in the
 * part-program folder so a later run can reload it. nextID raises the counter under a lock,
 * SaveInspectionID writes it as a single element, and RestoreInspectionID reads that element back.
 * A temporary mode records the ID when it starts and goes back to it when it ends. While that mode
 * is on, saving is skipped, so IDs issued in it are never written to disk.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using GUIElementsLib;
using Misc.Exceptions;

namespace InspectionManagerLib
{
	public class HighestUniqueID
	{
        /// <summary>
        /// Element name used both when writing and when matching during reading, so renaming it
        /// stops existing files from being restored.
        /// </summary>
        const string m_XMLElement_ID = "InspectionID";
        bool m_useTemporaryIDs = false;
        /// <summary>
        /// Snapshot taken by BeginUseTemporaryIDs; it only matters while m_useTemporaryIDs is true.
        /// </summary>
        InspectionID m_lastIDBeforeTemporary;

        /// <summary>
        /// The ID getter, nextID and SaveInspectionID take this lock around m_id.
        /// </summary>
        private readonly object rwAccess = new object();
        InspectionID m_id;
        public HighestUniqueID(int initialID)
        {
            m_id = new InspectionID(initialID);
        }

        public void set(InspectionID newID)
        {
            m_id = newID;
        }

        public InspectionID ID
        {
            get { lock(rwAccess) { return m_id; } }
        }


        /// <summary>
        /// Reads, increments and stores inside the lock, so concurrent callers get distinct values;
        /// with a current ID of 41 this stores and returns 42.
        /// </summary>
        public InspectionID nextID()
        {
            lock(rwAccess)
            {
                m_id = new InspectionID(m_id.ID + 1);
                return m_id;
            }
        }

        /// <summary>
        /// A second call while already in temporary mode keeps the first snapshot, so ending
        /// restores the value from before the first begin.
        /// </summary>
        public void BeginUseTemporaryIDs()
        {
            if (m_useTemporaryIDs == false)
            {
                m_useTemporaryIDs = true;
                m_lastIDBeforeTemporary = ID;
            }
        }

        /// <summary>
        /// Drops every ID issued since the begin by restoring the snapshot; calling it without a
        /// begin does nothing.
        /// </summary>
        public void EndUseTemporaryIDs()
        {
            if (m_useTemporaryIDs == true)
            {
                m_useTemporaryIDs = false;
                m_id = m_lastIDBeforeTemporary;
            }
        }

        public void SaveInspectionID()
        {
            // Prevents temporary IDs from overwriting the stored counter.
            if(m_useTemporaryIDs) return;

            string path = ProjectFileLocations.BuildPartProgramPath();
            string fileName = path + @"\" + ProjectFileLocations.InspectionIDFile;

            // The lock covers the whole write, so m_id cannot change while it is being written.
            lock(rwAccess)
            try
            {
                using (XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.ASCII))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteComment("This file contains the largest inspection ID used within the current lane.");
                    writer.WriteComment("The ID is a simple incremented counter to give a unique ID to each inspection.");

                    writer.WriteStartElement(m_XMLElement_ID);
                    writer.WriteValue(m_id.ToString());
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
               // If Handle returns false, the error is swallowed and the method returns normally.
               if(DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// If the file does not exist, the current m_id is left unchanged.
        /// </summary>
        public void RestoreInspectionID()
        {
            string path = ProjectFileLocations.BuildPartProgramPath();
            string fileName = path + @"\" + ProjectFileLocations.InspectionIDFile;
            if (( File.Exists(fileName)))
            {
                // Holds the name of the element opened most recently, so the next text node is
                // credited to it.
                string readStack="";
                try
                 {
                    using(XmlTextReader reader = new XmlTextReader(fileName))
                    {
                        // With no resolver, the reader resolves no external resources referenced
                        // by the file.
                        reader.XmlResolver = null;
                        reader.WhitespaceHandling = WhitespaceHandling.Significant;
                        while(reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    readStack = reader.Name;
                                    break;
                                case XmlNodeType.Text:
                                    switch (readStack)
                                    {
                                        case m_XMLElement_ID:
                                            int result;
                                            // Text that is not an integer is ignored and the
                                            // previous ID is kept; if several matching elements
                                            // exist, the last valid one wins.
                                            if( int.TryParse(reader.Value, out result))
                                                m_id = new InspectionID(result);
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if(DefaultExceptionHandler.Handle(ex)) throw;
                }
            }
        }
	}
}
