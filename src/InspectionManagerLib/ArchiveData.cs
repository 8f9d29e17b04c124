/*
 * Plain data holder for an archive's name, a deleted flag and a total count; each property reads
 * and writes its own field, with no checks.
 */
namespace InspectionManagerLib
{
    public class ArchiveData
    {


        private string m_archiveName;
        private bool m_archiveDeleted;
        private int m_totalArchives;



        /// <summary>
        /// Leaves the name null, the flag false and the total zero until a caller sets them.
        /// </summary>
        public ArchiveData()
        {

        }

        public string _ArchiveName
        {
            get { return this.m_archiveName; }
            set { this.m_archiveName = value; }
        }

        public bool _ArchiveDeleted
        {
            get { return this.m_archiveDeleted; }
            set { this.m_archiveDeleted = value; }
        }

        public int _TotalArchives
        {
            get { return this.m_totalArchives; }
            set { this.m_totalArchives = value; }
        }

    }
}
