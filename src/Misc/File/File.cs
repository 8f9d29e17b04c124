using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using IO_f= System.IO.File;
using Selmerix.Localization;
using Misc.Exceptions;
using Misc.Text;
using static Misc.Text.Message;
using Str_ = Selmerix.Localization.Str;
namespace Misc.File {
public static class Path {

// COMPARING PATHS

#region PathsEqual
public static bool PathsEqual(string lhs, string rhs)
{
		// The same reference, including both null, counts as equal. One null and one non-null is
		// not equal.
		if (object.ReferenceEquals(lhs, rhs)) {
				return true;
		}
		if (object.ReferenceEquals(lhs, null)) {
				return false;
		}
		if (object.ReferenceEquals(null, rhs)) {
				return false;
		}
		lhs = lhs.Trim();
		rhs = rhs.Trim();
		// The length check is done early. Lowercasing and separator replacement keep the length
		// the same, so this cannot reject a real match.
		if (lhs.Length != rhs.Length) {
				return false;
		}
		lhs = lhs.ToLowerInvariant();
		rhs = rhs.ToLowerInvariant();
		lhs = lhs.Replace('\\', '/');
		rhs = rhs.Replace('\\', '/');
		return lhs == rhs;
}
#endregion


#region StartsWithPath
/// <summary>
/// Returns true when lhsChecked begins with rhsPath, ignoring case and treating '/' and '\' as the
/// same. For example, "C:/Data/x" starts with "c:\data". An empty rhsPath always matches.
/// </summary>
public static bool StartsWithPath(string lhsChecked, string rhsPath)
{
		bool result = false;
		// If lhsChecked is shorter than the prefix, result stays false.
		if (lhsChecked.Length >= rhsPath.Length)
		{
				result = true;
				for (int i = 0; i < rhsPath.Length; ++i)
				{
						char lhsChar = lhsChecked[i];
						char rhsChar = rhsPath[i];
						// Exact match is tried first, then the two separator swaps, then a
						// case-insensitive match. Any one of them accepts the character.
						result = (lhsChar == rhsChar);
						if (result == false)
								result = ((lhsChar == '/') && (rhsChar == '\\'));
						if (result == false)
								result = ((lhsChar == '\\') && (rhsChar == '/'));
						if (result == false)
								result = (char.ToLowerInvariant(lhsChar) == char.ToLowerInvariant(rhsChar));
						if (result == false)
								break;
				}
		}
		return result;
}
#endregion



// PARSE PATH
#region normalize
public static string normalize(string sPath)
{
		string[] sArray = pathToArray(sPath);
		List<string> PathList = new List<string>();

		foreach (string s in sArray) {
			// A ".." with nothing left to remove is kept, so a leading ".." survives, as in "..\a"
			// staying "..\a".
			if (".." == s) {
				if (PathList.Count > 0 && ".." != PathList[PathList.Count - 1]) {
					PathList.RemoveAt(PathList.Count - 1);
				} else {
					PathList.Add(s);
				}
			} else {
				PathList.Add(s);
			}
		}

		// If every segment cancels out, the result is an empty string.
		if (0 == PathList.Count) return "";

		string resPath = PathList[0];
		// An empty first segment marks a rooted path; joining puts its backslash back, so only a
		// lone root needs one here.
		if ("" == resPath && 1 == PathList.Count) resPath = "\\" + resPath;

		for (int i = 1; i < PathList.Count; ++i) {
			resPath = resPath + "\\" + PathList[i];
		}

		return resPath;
}
#endregion


#region pathToArray
/// <summary>
/// Splits a path on '\' into its segments. For example, "a\b\c" gives {"a","b","c"}. An empty input
/// returns one empty element rather than an empty array.
/// </summary>
public static string[] pathToArray(string sPath)
{
		List< string > res = new List< string >();
		if( sPath.Length < 1 ) {
			res.Add( sPath );
			return  res.ToArray();
		}

		// A leading backslash adds an empty first element, which normalize uses to restore the
		// root.
		if( "\\" == sPath.Substring(0,1) ) res.Add( "" );

		int begin = ( "\\" == sPath.Substring(0,1) ) ? 1 : 0;

		// The loop stops before the last character, so the final segment is taken from begin as
		// the tail.
		for( int end = begin; end < sPath.Length - 1; ++end ) {
			string ch = sPath.Substring( end, 1 );
			if( "\\" != ch ) continue;

			string section = sPath.Substring( begin, end - begin );
			res.Add( section );

			begin = end + 1;
		}

		string tail = sPath.Substring( begin, sPath.Length - begin );
		// An empty tail is not added.
		if( "" != tail ) res.Add( tail );
		return  res.ToArray();
}
#endregion


#region split
/// <summary>
/// Breaks a full path into drive, folder and name segments, and extension. For example,
/// "C:\dir\f.txt" gives drive "C:", path {"dir","f"} and ext "txt".
/// </summary>
public static void split(string sFullPath, out string sDrive, out string[] sPath, out string sExt)
{

		string sNoDrive;
		int drv = sFullPath.IndexOf( ":" );

		if( drv >= 0 ) {
			// The drive is always taken as the first two characters whenever any ':' is present.
			sDrive = sFullPath.Substring( 0, 2 );
			int start = drv + 1;
			if( 2 < sFullPath.Length &&
				'\\' == sFullPath[2] ) start++;
			sNoDrive = sFullPath.Substring( start );
		}
		else {
			sDrive  = "";
			sNoDrive = sFullPath;
		}

		int point = sNoDrive.LastIndexOf('.');
		int slash = sNoDrive.LastIndexOf('\\');

		// A dot counts as an extension only if it comes after the last backslash. A dot in a
		// folder name, as in "a.b\c", leaves ext empty.
		if( point > slash ) {
			sExt = sNoDrive.Substring( point + 1 );
			sNoDrive = sNoDrive.Substring( 0, point );
		}
		else {
			sExt = "";
		}

		Trace.WriteLine( "sub path: " + sNoDrive );
		char [] delimiters = {'\\'};
		// The file name without its extension ends up as the last element of sPath.
		sPath = sNoDrive.Split( delimiters );

		Trace.WriteLine( "path: '" + sFullPath + "'" );
		Trace.WriteLine( "drive: '" + sDrive + "', ext: '" + sExt + "'" );
		Trace.WriteLine( "path[]: " + Array.toString(sPath) );
}
#endregion



// VALIDATE

#region validate
public static void validate(string sPath)
{
		// Throws when the path contains any character that the platform reports as invalid.
		if( sPath.IndexOfAny( System.IO.Path.GetInvalidPathChars() ) >= 0 ) {
			throw new Exception( "Path contains invalid chars." );
		}
}
#endregion



// TRIM PATH

#region substract
public static bool substract(string sFullPath, string sHead, out string sTail)
{
		int length = sHead.Length;
		// An empty head always succeeds, and the tail is the whole path.
		if( length == 0 ) {
			sTail = sFullPath;
			return  true;
		}
		if( sFullPath.Length < sHead.Length ) {
			sTail = "";
			return false;
		}

		string headPath = sFullPath.Substring( 0, length );
		int  compare = string.Compare( headPath, sHead, true );
		if( compare != 0 ) {
			sTail = "";
			return  false;
		}

		sTail = sFullPath.Substring( length );
		return  true;
}
#endregion


#region CreateCompactedPathString

// CreateCompactedPathString() module

public static string CreateCompactedPathString( string sFullPath, int nMaxChars )
{
		const string cEllipsis = "..."; int nCLen = cEllipsis.Length;
		// A negative limit is treated as 0.
		if( nMaxChars < 0 ) nMaxChars = 0;

		// decompose a a path to prefix, path and extension
		string prefix		= System.IO.Path.GetFileNameWithoutExtension( sFullPath );
		string extension	= System.IO.Path.GetExtension( sFullPath );
		string path			= System.IO.Path.GetDirectoryName( sFullPath );

		// build compacted path
		string cPrefix = prefix;
		// If the name alone is too long, it is cut to the limit and the extension is added only if
		// it still fits.
		if( cPrefix.Length > nMaxChars )				// prefix doesn't fit - put as much as possible
			cPrefix = cPrefix.Substring( 0, nMaxChars );
		if( cPrefix.Length + extension.Length <= nMaxChars )	// add file extens
			cPrefix += extension;

		// calculate space in path
		int nPathSpaceLeft = nMaxChars - cPrefix.Length - nCLen;

		string cPath		= "";				// empty path portion
		string cPathLeft	= "";				// empty left path section
		List<string> PAp	= new List<string>( pathToArray( path ) );		// build path array
		if( "" == path ) PAp.Clear();		// a bare file name has no folders

		// put path folders in path
		int pathLen			= 0;
		bool currentLeft	= true;
		bool missingLeft	= true;
		// Takes folders alternately from the head into cPath and from the tail into cPathLeft. It
		// stops at the first one that does not fit, which leaves missingLeft false.
		while( PAp.Count > 0 ) {
			if ( currentLeft ) {
				string g = PAp[0] + "\\";
				if ( (pathLen + g.Length) > nPathSpaceLeft ) {
					missingLeft = false;
					break;
				}
				cPath		+= g;	// add path section
				PAp.RemoveAt( 0 );	// remove head from list
				pathLen		+= g.Length;
			}
			else {
				int    last = PAp.Count - 1;
				string g	= PAp[ last ] + "\\";
				if ( (pathLen + g.Length) > nPathSpaceLeft ) {
					missingLeft = false;
					break;
				}
				cPathLeft	= g + cPathLeft;
				PAp.RemoveAt( last );
				pathLen		+= g.Length;
			}
			currentLeft = !currentLeft;
		}

		// put ellipsis if path sections skipped
		if( !missingLeft ) cPath = cPath + cEllipsis;

		// Fallback order: whole path, then head part only, then tail part with ellipsis, then
		// ellipsis alone. If none fits, only the name is returned.
		string cfPath = cPath + cPathLeft;
		if( cPrefix.Length + cfPath.Length <= nMaxChars ) {				// add whole path
			cPrefix = cfPath + cPrefix;
		}
		else if( cPrefix.Length + cPath.Length <= nMaxChars ) {			// fit path
			cPrefix = cPath + cPrefix;
		}
		else if( !missingLeft )	{										// head skipped
			if( cPrefix.Length + cPathLeft.Length + nCLen <= nMaxChars ){	// add tail
				cPrefix = cPathLeft + cEllipsis + cPrefix;
			}
			else if( cPrefix.Length + nCLen <= nMaxChars ) {			// fit tail
				cPrefix = cEllipsis + cPrefix;
			}
		}
		return  cPrefix;
}
#endregion
} // class Path






// <<<<<FILE STREAM>>>>>

/// <summary>
/// Summary description for FileStream.
/// </summary>
public static class FileStream {


/// <summary>
/// Outcomes of an open attempt, each mapped to localized messages by GetMessage.
/// </summary>
private enum FileAccessResult {Undefined_, Success, AccessPermissionDenied,
								FileIsReadOnly, FolderDoesNotExist, FileDoesNotExist,
								FileAlreadyExists, InternalError}
/// <summary>
/// Always adds a summary line first: info on success, or an "unable to open" error. Failure cases
/// then add one detail line.
/// </summary>
private static void GetMessage(Recorder msgs, string filename, FileAccessResult far) {
		if (far == FileAccessResult.Success) {
				msgs.add(MsgType.Info,
									Msg.S(Str_.Opening_file_succeeded_R0_.Dflt, (Name)filename));
			} else {
				msgs.add(MsgType.Error,
									Msg.S(Str_.Unable_to_open_file_R0_.Dflt, (Name)filename));
			}
		FileAccessResult fa = far;
		switch (fa) {
				case FileAccessResult.AccessPermissionDenied:
					msgs.add(MsgType.Error,
						Msg.S(Str_.You_do_not_have_permission_to_access_the_file_or_it_may_already_be_open_in_another_program_.Dflt));
					break;
				case FileAccessResult.FileIsReadOnly:
					msgs.add(MsgType.Error,
										Msg.S(Str_.The_file_is_read_minus_only_.Dflt));
					break;
				case FileAccessResult.FolderDoesNotExist:
					msgs.add(MsgType.Error, Msg.S(Str_.The_folder_does_not_exist_.Dflt));
					break;
				case FileAccessResult.FileDoesNotExist:
					msgs.add(MsgType.Error,
											Msg.S(Str_.The_file_does_not_exist_.Dflt));
					break;
				case FileAccessResult.FileAlreadyExists:
					msgs.add(MsgType.Error,
										Msg.S(Str_.The_file_already_exists_.Dflt));
					break;
				case FileAccessResult.InternalError:
					msgs.add(MsgType.Error, Msg.S(Str_.An_internal_error_occured_.Period));
					break;
				case FileAccessResult.Success:
					break;
				default:
					// Any value not handled above, such as Undefined_, throws.
					throw new IllegalDefaultCase(far);
		}
}

/// <summary>
/// Create a StreamWriter.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <param name="overwrite">If true filename is overwritten. Otherwise the filename is appended.</param>
/// <param name="msgs">Provides an error messages collector for the calling routine.</param>
/// <param name="e">Return an exception, if caught, for the calling routine.</param>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
/// <returns></returns>
public static System.IO.StreamWriter CreateAppendStream(string fullFileName, bool overwrite, Recorder msgs, out Exception e) {
		System.IO.StreamWriter result = null;
		e = null;
		// With a null msgs, the messages go to a local recorder and the caller never sees them.
		if (msgs == null) {
				msgs = new Recorder();
		}
		try {
				// The second argument is append mode, so overwrite=true truncates the file. The
				// text is written as UTF-16 (Encoding.Unicode).
				result = new System.IO.StreamWriter(fullFileName,  !overwrite, System.Text.Encoding.Unicode);
		} catch (UnauthorizedAccessException e1) {
				e = e1;
				// Checking the read-only attribute tells a read-only file apart from a plain
				// permission failure.
				if (IO_f.Exists(fullFileName) && (IO_f.GetAttributes(fullFileName) & System.IO.FileAttributes.ReadOnly)
								== System.IO.FileAttributes.ReadOnly)  {
					GetMessage(msgs, fullFileName, FileAccessResult.FileIsReadOnly);
				} else {
					GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
				}
		} catch (System.IO.DirectoryNotFoundException e2) {
				e = e2;
				GetMessage(msgs, fullFileName, FileAccessResult.FolderDoesNotExist);
		} catch (System.IO.IOException e3) {
				e = e3;
				GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
				// The system's exception text is added after the localized lines.
				msgs.add(MsgType.Error,
							Msg.S(Str_.Specific_reason_English_only_.Error));
				msgs.add(MsgType.Error, Msg.L(e.Message));
		} catch (System.Security.SecurityException e4) {
				e = e4;
				GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
		} catch (Exception e5) {
				e = e5;
				msgs.add(MsgType.Error,
												Msg.S(Str_.Unable_to_open_file_R0_for_writing_.Dflt,
																		(Name)fullFileName));
				msgs.add(MsgType.InternalError,
													Msg.L(e.Message));
		}
		return result;
}

/// <summary>
/// Create a StreamWriter.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <param name="overwrite">If true filename is overwritten. Otherwise the filename is appended.</param>
/// <param name="msgs">Provides an error messages collector for the calling routine.</param>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
/// <returns></returns>
public static System.IO.StreamWriter CreateAppendStream(string fullFileName, bool overwrite, Recorder msgs) {
		System.Exception e;
		return CreateAppendStream(fullFileName, overwrite, msgs, out e);
}

/// <summary>
/// Create a StreamWriter.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <param name="msgs">Provides an error messages collector for the calling routine.</param>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
/// <returns></returns>
public static System.IO.StreamWriter CreateAppendStream(string fullFileName, Recorder msgs) {
		System.Exception e;
		return CreateAppendStream(fullFileName, false, msgs, out e);
}




/// <summary>
/// When forceRW is set, clears the read-only attribute of an existing file, then opens it for
/// overwriting.
/// </summary>
private static System.IO.StreamWriter CreateWriteStream(string fullFileName, bool forceRW, Recorder msgs, out Exception e) {
		e = null;
		if (IO_f.Exists(fullFileName)) {
				try {
						System.IO.FileAttributes attributes = IO_f.GetAttributes(fullFileName);
						if (forceRW && 
							        (attributes & System.IO.FileAttributes.ReadOnly) == 
							                        System.IO.FileAttributes.ReadOnly) {
							// The flag is known to be set here, so subtracting it clears just that
							// bit.
							attributes -= System.IO.FileAttributes.ReadOnly;
						}
						IO_f.SetAttributes(fullFileName, attributes);
				} catch (Exception e1){
						e = e1;
						GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
						msgs.add(MsgType.Error,
										   Msg.S(Str_.Specific_reason_English_only_.Error));
						msgs.add(MsgType.Error, Msg.L(e.Message));
				}
		}
		// This always opens with overwrite=true, whether or not the attribute step succeeded.
		return CreateAppendStream(fullFileName, true, msgs, out e);
}

/// <summary>
/// Create a StreamWriter.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <param name="forceRW">If the filename already exists and forceRW is true,
///  the readonly attribute, if any, will be turned off.</param>
/// <param name="msgs">Provides an error messages collector for the calling routine.</param>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
/// <returns></returns>
public static System.IO.StreamWriter CreateWriteStream(string fullFileName, bool forceRW, Recorder msgs) {
		if (msgs == null) {
				msgs = new Recorder();
		}
		System.Exception e;
		return CreateWriteStream(fullFileName, forceRW, msgs, out e);
}

/// <summary>
/// Create a StreamWriter.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <returns></returns>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error.  The
/// writer was not created. Typically due to a read-only file.</exception>
public static System.IO.StreamWriter CreateWriteStream(string fullFileName, bool forceRW) {
		// Unlike the overloads above, this one throws on failure and wraps the underlying
		// exception as InnerException.
		System.Exception e;
		Recorder msgs = new Recorder();
		System.IO.StreamWriter sw = CreateWriteStream(fullFileName, forceRW, msgs, out e);
		if (sw == null) {
				throw new System.Exception("Creating write stream failed", e);
		}
		return sw;
}


/// <summary>
/// Create a StreamReader.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <param name="msgs">Provides an error messages collector for the calling routine.</param>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
/// <returns></returns>
public static System.IO.StreamReader CreateReadStream(string fullFileName, Recorder msgs, out Exception e) {
		System.IO.StreamReader result = null;
		e = null;
		if (msgs == null) {
				msgs = new Recorder();
		}
		try {
				// The true argument makes the reader detect the encoding from a byte-order mark.
				result = new System.IO.StreamReader(fullFileName, true);
		} catch (UnauthorizedAccessException e1) {
				e = e1;
				GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
		} catch (System.IO.DirectoryNotFoundException e2) {
				e = e2;
				GetMessage(msgs, fullFileName, FileAccessResult.FolderDoesNotExist);
		} catch (System.IO.IOException e3) {
				e = e3;
				GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
				msgs.add(MsgType.Error,
									Msg.S(Str_.Specific_reason_English_only_.Error));
				msgs.add(MsgType.Error, Msg.L(e.Message));
		} catch (System.Security.SecurityException e4) {
				e = e4;
				GetMessage(msgs, fullFileName, FileAccessResult.AccessPermissionDenied);
		} catch (Exception e5) {
				e = e5;
				msgs.add(MsgType.Error,
												Msg.S(Str_.Unable_to_open_file_R0_for_writing_.Dflt,
																		(Name)fullFileName));
				msgs.add(MsgType.InternalError,
													Msg.L(e.Message));
		}
		return result;
}

/// <summary>
/// Create a StreamReader.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <param name="msgs">Provides an error messages collector for the calling routine.</param>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
/// <returns></returns>
public static System.IO.StreamReader CreateReadStream(string fullFileName, Recorder msgs) {
		if (msgs == null) {
				msgs = new Recorder();
		}
		System.Exception e;
		return CreateReadStream(fullFileName, msgs, out e);
}
/// <summary>
/// Create a StreamReader.
/// </summary>
/// <param name="fullFileName">Fully qualified filename.  Directory information is added
/// to the filename.</param>
/// <returns></returns>
/// <exception cref="System.UnauthorizedAccessException">File is read-only.  User is not permitted.</exception>
/// <exception cref="System.IO.DirectoryNotFoundException">Invalid directory.</exception>
/// <exception cref="System.IO.IOException">Problem with file name or path.</exception>
/// <exception cref="System.Security.SecurityException">User does not have the
/// needed permission/privelege.</exception>
/// <exception cref="System.Exception">Unknown problem.  Internal error</exception>
public static System.IO.StreamReader CreateReadStream(string fullFileName) {
		Recorder msgs = new Recorder();
		Exception e;
		System.IO.StreamReader sr = CreateReadStream(fullFileName, msgs, out e);
		// Throws IOException with the cause as InnerException instead of returning null.
		if (sr == null) {
				throw new System.IO.IOException("Opening file for reading failed.", e);
		}
		return sr;
}




} // class FileStream

} // namespace Misc.File



namespace T4K
{
	using System;
	using System.Diagnostics;
	using System.ServiceProcess;
	using System.Management;
	using System.Windows.Forms;
	using System.IO;

internal class receiveDataStreamThread
	{
	public receiveDataStreamThread()
		{
		}
	}

/// <summary>
/// A fixed 16-byte device command. The fields are stored in the order getCommand writes them.
/// </summary>
public class aycCommand
	{
	private string	_CommandName;
	private byte	_CommandLow;
	private byte	_unitAddress;
	private byte	_RxCommand;
	private byte	_TxCommand;
	private byte	_RxData;
	private byte	_TxData;		
	private byte	_Category;
	private byte	_Offset;
	private byte	_LengthLow;
	private byte	_LengthHigh;		
	private byte	_PacketAddressLow;
	private byte	_PacketAddressHigh;
	private byte	_CommandHigh;
	private byte	_DataTransferOK;
	private byte	_Status;
	private byte	_checksum; 

	public aycCommand(string CommandName, char CommandLow, byte unitAddress, byte RxCommand, byte TxCommand, byte RxData, byte TxData, byte Category, byte Offset, byte LengthLow, byte LengthHigh, byte PacketAddressLow, byte PacketAddressHigh, char CommandHigh, byte DataTransferOK, byte Status, byte checksum)
		{
		_CommandName		= CommandName;
		// The two command bytes are given as chars and truncated to their low byte.
		_CommandLow			= (byte)CommandLow;
		_unitAddress		= unitAddress;
		_RxCommand			= RxCommand;
		_TxCommand			= TxCommand;
		_RxData				= RxData;
		_TxData				= TxData;		
		_Category			= Category;
		_Offset				= Offset;
		_LengthLow			= LengthLow;
		_LengthHigh			= LengthHigh;		
		_PacketAddressLow	= PacketAddressLow;
		_PacketAddressHigh	= PacketAddressHigh;
		_CommandHigh		= (byte)CommandHigh;
		_DataTransferOK		= DataTransferOK;
		_Status				= Status;
		_checksum			= checksum;	
		}
	
	public string getCommandName()
		{
		return _CommandName;
		}

	/// <summary>
	/// command must hold at least 16 bytes. Its indices 0 to 15 are overwritten in field order.
	/// </summary>
	public void getCommand(ref byte[] command)
		{
		command[0] = _CommandLow;
		command[1] = _unitAddress;
		command[2] = _RxCommand;
		command[3] = _TxCommand;
		command[4] = _RxData;
		command[5] = _TxData;		
		command[6] = _Category;
		command[7] = _Offset;
		command[8] = _LengthLow;
		command[9] = _LengthHigh;		
		command[10] = _PacketAddressLow;
		command[11] = _PacketAddressHigh;
		command[12] = _CommandHigh;
		command[13] = _DataTransferOK;
		command[14] = _Status;
		command[15] = _checksum;
		}
	}


public class CRC16 {
    /// <summary>
    /// 0xA001 is the bit-reversed form of the CRC-16 polynomial 0x8005, for a right-shifting
    /// reflected table.
    /// </summary>
    private const ushort polynomial = 0xA001;
    ushort[] table = new ushort[256];

    public CRC16() {
      try {
				ushort value;
				ushort temp;
        // Builds the 256-entry lookup table, one entry for each possible byte value.
        for (ushort i = 0; i < table.Length; ++i) {
          value = 0;
          temp = i;
          for (byte j = 0; j < 8; ++j) {
            if (((value ^ temp) & 0x0001) != 0) {
              value = (ushort)((value >> 1) ^ polynomial);
            }
            else {
              value >>= 1;
            }
            temp >>= 1;
          }
          table[i] = value;
        }
      }
      catch (System.Exception e) {
          if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) {
            throw;
          }
      }
    }

    public byte[] ComputeCRC(byte[] Bytes) {
      int Length = Bytes.Length;
      return ComputeCRC(Bytes, 0, Length);
			}


    public byte[] ComputeCRC(byte[] Bytes, int StartIndex) {
			int Length = Bytes.Length - StartIndex;
			return ComputeCRC(Bytes, StartIndex, Length);
		}


		public byte[] ComputeCRC(byte[] Bytes, int StartIndex, int Length) {
			// Only whole 4-byte words are processed. For Length 10, only the first 8 bytes take
			// part.
			int LengthInt32 = Length / 4;
			int[] BytesInt32 = new int[LengthInt32];
      // The CRC starts at 0, and no final XOR is applied.
      uint crc = 0;
			int value;
			uint index;

			try{
			for (int j = 0; j < LengthInt32; j++) {
				// BitConverter follows machine byte order. On little-endian Windows, the shifts
				// below then feed the bytes in their original order.
				BytesInt32[j] = BitConverter.ToInt32(Bytes, StartIndex + j * 4);
			}
      for (int j = 0; j < LengthInt32; j++) {
        for (int k = 0; k < 4; k++) {
					value = (BytesInt32[j] >> k * 8 & 0xFF);
					index = (uint)(value ^ crc);
					// Table entries are 16-bit, so crc never exceeds 0xFFFF.
					crc = table[(index & 0xFF)] ^ (crc >> 8);
					}
        }
      // The result is little-endian, and the upper two bytes are always 0.
      byte[] CrcByte = new byte[]
                    {
                        (byte)(crc & 0xFFu)
                    ,   (byte)((crc & 0xFF00u) >> 8)
                    ,   (byte)((crc & 0xFF0000u) >> 16)
                    ,   (byte)((crc & 0xFF000000u) >> 24)
                    };

			return CrcByte;
			}
			catch (System.Exception e) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) {
					throw;
				}
				// If the handler does not rethrow, four zero bytes are returned.
				byte[] CrcByte = new byte[]
                    {
                        (byte)(0x00u)
                    ,   (byte)(0x00u)
                    ,   (byte)(0x00u)
                    ,   (byte)(0x00u)
                    };
				return CrcByte;
				}
  }
}




} // namespace T4K
