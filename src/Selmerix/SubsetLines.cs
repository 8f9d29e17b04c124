using System;
using System.Collections.Generic;


namespace Selmerix
{
/// <summary>
/// Stores lines every n lines. 
/// </summary>
public class SubsetLines
{
	/// <summary>
	/// Maps a file name to its total line count.
	/// </summary>
	private Dictionary<string,int> m_fileTotal = new Dictionary<string, int>();
	
	public void SetFileTotal(string fname, int total) {
		if(!m_fileTotal.ContainsKey(fname)) {
			m_fileTotal.Add(fname,total);
		} else {
			m_fileTotal[fname] = total;
		}
	}

	/// <summary>
	/// A missing name is stored as 0, so HasFileTotal returns true for it afterwards.
	/// </summary>
	public int GetFileTotal(string fname) {
		if(!m_fileTotal.ContainsKey(fname)) {
			m_fileTotal.Add(fname,0);
		}
		return m_fileTotal[fname];
	}

	public bool HasFileTotal(string fname) {
		return m_fileTotal.ContainsKey(fname);
	}

#region LineInfo class
	/// <summary>
	/// Information about a particular line of text
	/// </summary>
	public class LineInfo {
		string m_content;
		string m_fileName;
		
		int m_totalLineRead;
		int m_lineInFile;
		
		/// <summary>
		/// The content of this line.
		/// </summary>
		public string Content {
			get { return m_content; }
		}

		/// <summary>
		/// The file name from which the line was retrieved.
		/// </summary>
		public string FileName {
			get { return m_fileName; }
		}

		/// <summary>
		/// The total line (across all files) from which the 
		/// line was retrieved.
		/// </summary>
		public int TotalLineRead {
			get { return m_totalLineRead; }
		}
		/// <summary>
		/// The line in the file from which this line was retrieved.
		/// </summary>
		public int LineInFile {
			get { return m_lineInFile; }
		}

    /// <param name="content">String.Empty, but not Null</param>
    public LineInfo(string content,int index, int lineInFile, string fileName) {
			m_content = content;
			m_totalLineRead = index;
			m_fileName = fileName;
			m_lineInFile = lineInFile;
		}

		/// <summary>
		/// Copy constructor, used so that appending to a copy leaves the stored line unchanged.
		/// </summary>
		public LineInfo(LineInfo src) {
			m_content = src.Content;
			m_totalLineRead = src.TotalLineRead;
			m_fileName = src.FileName;
			m_lineInFile = src.LineInFile;
		}

		public void AppendContent(string append) {
			m_content += append;
		}

		public override string ToString() {
			// Shows at most the first 30 characters of the content, so a shorter or empty line
			// does not make Substring throw.
			return LineInFile+" Tot:"+TotalLineRead+" "+FileName+" "+Content.Substring(0,Math.Min(30,Content.Length));
		}
	}
#endregion

	/// <summary>
	/// If subset then having NString.NumLinesPerEntry lines separated by delimitors, 
	/// how many number of each string before saving each line.
	/// </summary>
	readonly int m_nLinesPerEntry;

	/// <summary>
	/// Indicates if we have not reached the end of the current line.
	/// Default: false.
	/// </summary>
	public bool EndOfLinePending = false;

	/// <summary>
	/// Total number of lines read
	/// </summary>
	public int nTotal = 0;
	
	/// <summary>
	/// number of lines read from the current file.
	/// </summary>
	public int nLineInFile = 0;
	/// <summary>
	/// The name of the file are reading from.
	/// </summary>
	public string sCurrentFileName;

	readonly List<LineInfo> m_everyNthLine = new List<LineInfo>();

	/// <summary>
	/// (0 for no subset) Total number of lines reading every nLinesPerEntry
	/// </summary>
	public int nLinesPerEntry { get { return m_nLinesPerEntry; } }

	/// <summary>
	/// Returns copies, so AppendContent on a returned item does not change what this object holds.
	/// </summary>
	public List<LineInfo> GetEveryNthLine() {
		List<LineInfo> list = new List<LineInfo>(m_everyNthLine.Count);
		foreach(LineInfo li in m_everyNthLine) {
			list.Add(new LineInfo(li));
		}
		return list;
	}

	/// <summary>
	/// Creates a new SubsetLines object.
	/// </summary>
	/// <param name="nLinesPerEntry">0 for no subset</param>
	public SubsetLines(int nLinesPerEntry) {
		m_nLinesPerEntry = nLinesPerEntry;
	}

	/// <summary>
	/// Adds the new line at the current position, but does not increment the counter.
	/// </summary>
	public void AddLine(string line) {
		// The line is tagged with the counters as they stand; the caller advances nTotal and
		// nLineInFile.
		m_everyNthLine.Add(new LineInfo(line, nTotal, nLineInFile, sCurrentFileName));
	}
	/// <summary>
	/// Appending a newline to the end of the last line read.
	/// </summary>
	/// <param name="endOfLine">Typically "\n"</param>
	public void AppendEndOfLine(string endOfLine) {
		// With nothing stored yet, the end-of-line text becomes an entry of its own rather than
		// being lost.
		if(m_everyNthLine.Count>0)
			m_everyNthLine[m_everyNthLine.Count-1].AppendContent(endOfLine);
		else 
			AddLine(endOfLine);
	}
	/// <summary>
	/// Add line to the end of the list. If it does not exist. 
	/// If already exists then do nothing.
	/// </summary>
	public void AddLastLine(string line) {
		// Only the last entry is compared, so a matching line earlier in the list is still added.
		if(m_everyNthLine.Count==0 || m_everyNthLine[m_everyNthLine.Count-1].Content!=line)
			AddLine(line);		
	}
}
}
