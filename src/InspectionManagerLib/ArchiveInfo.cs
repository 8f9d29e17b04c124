/*
 * Plain data holder for an archive's name, its major and minor revision numbers and a date, each
 * exposed as a property that reads and writes its own field with no checks and no required order
 * of calls.
 */
using System;

namespace InspectionManagerLib
{
    public class ArchiveInfo
    {


        private string m_archiveName;
        private int m_archiveMajorRevision;
        private int m_archiveMinorRevision;
        private DateTime m_archiveDate;



       
        /// <summary>
        /// Until set, the name stays null, both revisions zero and the date DateTime.MinValue.
        /// </summary>
        public ArchiveInfo()
        {

        }

        public string _ArchiveName
        {
            get { return this.m_archiveName; }
            set { this.m_archiveName = value; }
        }

        public int _ArchiveMajorRevision
        {
            get { return this.m_archiveMajorRevision; }
            set { this.m_archiveMajorRevision = value; }
        }

        public int _ArchiveMinorRevision
        {
            get { return this.m_archiveMinorRevision; }
            set { this.m_archiveMinorRevision = value; }
        }

        public DateTime _ArchiveDate
        {
            get { return this.m_archiveDate; }
            set { this.m_archiveDate = value; }
        }




    }
}
