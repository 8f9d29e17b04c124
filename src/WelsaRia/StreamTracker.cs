/*
 * Wraps a reader or writer with its file name and a count of the last line read or written,
 * starting at -1 before any line. The reader can be repositioned to a given line by rereading from
 * the start, and the writer moves to the end of the stream before flushing or closing.
 */
using System;
using System.IO;
using System.Text;

namespace WelsaRia
{
	public abstract class StreamTracker
	{
		readonly string   fname;
		bool              isEmptyFile;
		readonly Stream    strm;
		protected int lineCtr=-1;
		
		protected StreamTracker(string fname, Stream strm)
		{
			this.fname = fname;
			this.strm = strm;	
		}
		
		public int LastLineNumber {get {return lineCtr;}}
		public string FileName {get {return fname;}}
		
		public StreamTracker(string fname)
		{
			this.fname=fname;
		}
		
		public virtual void close()
		{
			if(strm!=null)
				strm.Close();
		}
		
		public bool IsEmptyFile {get {return isEmptyFile;} set{isEmptyFile = value;} }
		public Stream Stream {get {return strm;}}
	}
	
	/// <summary>
	/// Keeps track of the last line number read from a stream
	/// </summary>
	public class StreamReaderTracker : StreamTracker
	{
		readonly StreamReader     rdr;
		
		public StreamReaderTracker(string fname, StreamReader reader) : base(fname, reader.BaseStream)
		{
			rdr = reader;
		}

		
		public StreamReader Reader {get {return rdr;}}
		
		public void seek(int ndxNextLine)
		{
			if(ndxNextLine<0) {
				throw new ArgumentException(
				"Line index ({0}) must not be negative");
			}
			// Rewinding the base stream alone is not enough: the reader's buffered data must be
			// discarded too, or later reads would return text buffered from the old position.
			rdr.BaseStream.Seek(0, SeekOrigin.Begin);
			rdr.DiscardBufferedData();

			for(int i=0; i<ndxNextLine; ++i) {
				rdr.ReadLine();
			}
			
			// After seek(3) three lines were skipped, so the counter is 2 and the next readLine
			// makes it 3.
			lineCtr = ndxNextLine-1;
		}
		
		public string readLine() /*throws IOException*/
		{
			// The counter advances even when ReadLine returns null at end of stream.
			lineCtr++;
			return Reader.ReadLine();
		}

		public override void close() // throws IOException
		{
			if(rdr!=null)
				rdr.Close();
		}

	}

	/// <summary>
	/// Keeps track of the last line number written to a stream
	/// </summary>
	public class StreamWriterTracker : StreamTracker
	{
		readonly StreamWriter     wr;

		
		public StreamWriterTracker(string fname, StreamWriter writer, bool isEmptyFile) : base(fname, writer.BaseStream)
		{
			wr = writer;
			IsEmptyFile = isEmptyFile;
		}
		
		public StreamWriter Writer {get {return wr;}}
		
		public void writeLine(string s)
		{
			lineCtr++;
			wr.WriteLine(s);
			IsEmptyFile=false;			
		}
		
		public void writeLine(StringBuilder sb)
		{
			lineCtr++;
			wr.WriteLine(sb.ToString());
			IsEmptyFile=false;
		}

		public override void close()
		{
			// Moving to the end first makes pending buffered text land after the existing content
			// when Close flushes it.
			if(wr.BaseStream!=null) 
				wr.BaseStream.Seek(0, SeekOrigin.End); 
			wr.Close();
		}
		
		public void flush()
		{
			wr.BaseStream.Seek(0, SeekOrigin.End); 
			wr.Flush();
		}
	}
}
