/*
 * Holds one file of a split set, with its slot index, path, header provider and open stream
 * tracker. Closing that stream is done through the standard dispose pattern.
 */
using System ;
using System.IO ;
using System.Collections.Generic;

namespace WelsaRia
{
    public class FileInfo : IDisposable {
        private  int ndx ;
        private  string fname ;
        private  StreamTracker strm ;
        private  ClientHeaderProvider hdr ;
        private  bool exists;
        public FileInfo(int ndx, string fname, ClientHeaderProvider innerProvider, StreamTracker strm, bool exists){
            this.ndx=ndx;
            this.fname=fname;
            this.hdr=innerProvider;
            this.strm=strm;
            this.exists = exists ;
        }
        /// <summary>
        /// Null entries and entries without a stream are skipped, so a partly filled array can be
        /// passed safely.
        /// </summary>
        public static void ensureClosed(ICollection<FileInfo> files) {
            if( files == null) return;
            foreach( FileInfo f in files ) {
                if( f != null && f.strm != null ) {
                    f.Dispose();
                }
            }
        }
        public int Ndx { get { return ndx; } }
        public string FileName { get { return fname; } }
        /// <summary>
        /// A file counts as new when it did not exist or when its header provider marks it as new.
        /// </summary>
        public Boolean IsNew { get { return (!exists) || Header.IsNewFile ; } }
        public StreamTracker Stream { get { return strm; } }
        protected ClientHeaderProvider Header { get { return hdr; } }
        public Boolean Exists { get { return exists; } }
        

        #region IDisposable Members
        private Boolean disposed = false;

        protected virtual void Dispose(Boolean disposing) {
            if( !disposed ) {
                // Only an explicit Dispose closes the stream; the finalizer path leaves managed
                // objects alone.
                if( disposing ){
                    if( strm != null) {
                        strm.close();
                    }
                }
                // Once set, this flag turns any repeated Dispose call into a no-op.
                disposed = true ;
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~FileInfo() {
            Dispose(false);
        }
        
        #endregion
	}
}
