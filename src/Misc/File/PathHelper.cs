/*
 * Static helpers that work on backslash-separated path strings as text, without touching the file
 * system. PathsEqual and StartsWithPath treat '/' and '\' alike and ignore letter case. normalize
 * and CreateCompactedPathString cut paths into components with pathToArray and depend on how it
 * handles leading and trailing backslashes. split uses String.Split instead and writes its results
 * to System.Diagnostics.Trace.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Misc.File
{
  public static class PathHelper
  {
    /// <summary>
    /// Trims both paths, then compares them ignoring case and treating '/' and '\' alike, so " C:/a
    /// " equals "c:\A". Two nulls are equal, and one null never equals a string. Lower-casing and
    /// slash replacement keep the length, so unequal trimmed lengths can return early.
    /// </summary>
    static public bool PathsEqual(
        string lhs,
        string rhs)
    {
      if (object.ReferenceEquals(lhs, rhs))
      {
        return true;
      }

      if (object.ReferenceEquals(lhs, null))
      {
        return false;
      }

      if (object.ReferenceEquals(null, rhs))
      {
        return false;
      }

      lhs = lhs.Trim();
      rhs = rhs.Trim();

      if (lhs.Length != rhs.Length)
      {
        return false;
      }

      lhs = lhs.ToLowerInvariant();
      rhs = rhs.ToLowerInvariant();

      lhs = lhs.Replace('\\', '/');
      rhs = rhs.Replace('\\', '/');

      bool isEqual = (lhs == rhs);

      return isEqual;
    }


    /// <summary>
    /// Checks each character of rhsPath against lhsChecked, where '/' matches '\' and letters match
    /// case-insensitively. For example, "C:/Data/x" starts with "c:\data". No separator boundary is
    /// required, so "c:\database" also matches "c:\data". An empty rhsPath gives true, and a
    /// rhsPath longer than lhsChecked gives false.
    /// </summary>
    static public bool StartsWithPath(string lhsChecked, string rhsPath)
    {
      bool isStartsWithPath = false;
      if (lhsChecked.Length >= rhsPath.Length)
      {
        isStartsWithPath = true;

        for (int i = 0; i < rhsPath.Length; ++i)
        {
          char ch = lhsChecked[i];
          char rhsch = rhsPath[i];

          isStartsWithPath = (ch == rhsch);

          if (!isStartsWithPath)
          {
            isStartsWithPath = ch == '/' && rhsch == '\\';
          }

          if (!isStartsWithPath)
          {
            isStartsWithPath = ch == '\\' && rhsch == '/';
          }

          if (!isStartsWithPath)
          {
            isStartsWithPath = Char.ToLowerInvariant(ch) == Char.ToLowerInvariant(rhsch);
          }

          if (!isStartsWithPath)
          {
            break;
          }
        }
      }

      return isStartsWithPath;
    }

    /// <summary>
    /// Cancels each ".." against the component before it and rejoins the rest with '\', so
    /// "a\b\..\c" becomes "a\c". A ".." with nothing to cancel, or following a kept "..", stays, so
    /// "..\..\a" is unchanged. "." components are left as they are.
    /// </summary>
    public static string normalize(string sPath)
    {
      string[] results = pathToArray(sPath);
      List<string> output = new List<string>();

      for (int i = 0; i < results.Length; ++i)
      {
        string path = results[i];

        if (".." == path)
        {
          if (output.Count > 0 && ".." != output[output.Count - 1])
          {
            output.RemoveAt(output.Count - 1);
          }
          else
          {
            output.Add(path);
          }
        }
        else
        {
          output.Add(path);
        }
      }

      if (output.Count == 0)
      {
        return "";
      }

      string sNewPath = output[0];

      // A leading empty component marks a rooted path. Joining already gives the leading '\\', so
      // only a lone root needs one added here.
      if ("" == sNewPath)
      {
        // A rooted path arrives with two leading empty components: "\a" gives ["", "", "a"].
        // Dropping the second one stops the join from doubling the backslash, so "\a" comes back
        // as "\a".
        if (output.Count > 1 && "" == output[1])
        {
          output.RemoveAt(1);
        }
        if (1 == output.Count)
        {
          sNewPath = "\\" + sNewPath;
        }
      }

      for (int i = 1; i < output.Count; ++i)
      {
        sNewPath = sNewPath + "\\" + output[i];
      }

      return sNewPath;
    }



    /// <summary>
    /// Splits on '\' only. A leading backslash adds an extra empty element ahead of the empty piece
    /// the split itself yields. The loop stops one character short, so a trailing backslash stays
    /// on the last piece: "a\b\" gives ["a", "b\"]. An empty input gives one empty element.
    /// </summary>
    public static string[] pathToArray(string sPath)
    {
      List<string> results = new List<string>();
      if (sPath.Length < 1)
      {
        results.Add(sPath);
        return results.ToArray();
      }
      
      if ("\\" == sPath.Substring(0, 1))
      {
        results.Add("");
      }
      
      int start = 0;
      for (int i = 0; i < sPath.Length - 1; ++i)
      {
        string step = sPath.Substring(i, 1);
        if ("\\" == step)
        {
          string tmp = sPath.Substring(start, i - start);
          results.Add(tmp);

          start = i + 1;
        }
      }
      string tmpEnd = sPath.Substring(start, sPath.Length - start);
      if ("" != tmpEnd)
      {
        results.Add(tmpEnd);
      }
      return results.ToArray();
    }
    
    
    /// <summary>
    /// Splits "c:\dir\f.txt" into drive "c:", components ["dir", "f"] and extension "txt" without
    /// the dot. Once any colon is found, the drive is the first two characters; without a colon the
    /// drive is empty.
    /// </summary>
    public static void split(string sFullPath, out string sDrive, out string[] sPath, out string sExt)
    {
      string sTmpPath;
      int nIndex = sFullPath.IndexOf(":");
      if (nIndex >= 0)
      {
        sDrive = sFullPath.Substring(0, 2);
        int nIndexPath = nIndex + 1;
        if (sFullPath.Length > 2 && '\\' == sFullPath[2])
        {
          ++nIndexPath;
        }
        
        sTmpPath = sFullPath.Substring(nIndexPath);
      }
      else
      {
        sDrive = "";
        sTmpPath = sFullPath;
      }
      

      int nExtIndex = sTmpPath.LastIndexOf('.');
      int nPathTerminator = sTmpPath.LastIndexOf('\\');
      
      // A dot counts as the extension start only if it comes after the last backslash, so "a.b\c"
      // has no extension.
      if (nExtIndex > nPathTerminator)
      {
        sExt = sTmpPath.Substring(nExtIndex + 1);
        sTmpPath = sTmpPath.Substring(0, nExtIndex);
      }
      else
      {
        sExt = "";
      }
      

      System.Diagnostics.Trace.WriteLine("sub path: " + sTmpPath);
      sPath = sTmpPath.Split(new char[] { '\\' });
      
      System.Diagnostics.Trace.WriteLine("path: '" + sFullPath + "'");
      System.Diagnostics.Trace.WriteLine("drive: '" + sDrive + "', ext: '" + sExt + "'");
      System.Diagnostics.Trace.WriteLine("path[]: " + Array.toString(sPath));
    }


    public static void validate(string sPath)
    {
      if (sPath.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
      {
        throw new System.Exception("Path contains invalid chars.");
      }
    }


    /// <summary>
    /// Substrackts the path 'sHead' to path 'sFullPath'
    /// and returns the rest of the path.
    /// 
    /// It returns true if the 'sHead' actually stands in front of 'sFullPath',
    /// otherwise it returns false as there is no substraction possible.
    /// In this case sTrail will be invalid.
    /// </summary>
    /// <param name="sFullPath"></param>
    /// <param name="sHead"></param>
    /// <param name="sTail"></param>
    /// <returns></returns>
    public static bool substract(string sFullPath, string sHead, out string sTail)
    {
      int n = sHead.Length;
      if (0 == n)
      {
        sTail = sFullPath;
        return true;
      }

      if (sFullPath.Length < sHead.Length)
      {
        sTail = "";
        return false;
      }

      string sBeginning = sFullPath.Substring(0, n);
      // Uses a culture-sensitive, case-ignoring String.Compare, but unlike StartsWithPath it does
      // not treat '/' and '\' alike. "C:\Data\x.txt" minus "c:\data\" gives "x.txt". On failure
      // the tail is set to empty.
      int nCompaerResult = String.Compare(sBeginning, sHead, true);
      if (0 != nCompaerResult)
      {
        sTail = "";
        return false;
      }

      sTail = sFullPath.Substring(n);
      return true;
    }



    #region CreateCompactedPathString
    /// <summary>
    /// Keeps the file name, then adds directory components alternately from the front and the back,
    /// marking any dropped middle with "...". Example with nMaxChars 20 and
    /// "c:\foo\bar\baz\file.txt": "file.txt" uses 8, leaving 20-8-3=9 for directories. "c:\" (3)
    /// and "baz\" (4) fit, but "foo\" would bring the total to 11. The result is
    /// "c:\...baz\file.txt".
    /// </summary>
    public static string CreateCompactedPathString(string sFullPath, int nMaxChars)
    {
      if (nMaxChars < 0)
      {
        nMaxChars = 0;
      }

      // Separate the path components, such as 'c:\foo\bar.txt'
      //         into 'bar.txt' and 'c:\foo'
      string sFileName, sFileExtension;
      string sDirPath;

      sFileName = System.IO.Path.GetFileNameWithoutExtension(sFullPath);
      sFileExtension = System.IO.Path.GetExtension(sFullPath);
      sDirPath = System.IO.Path.GetDirectoryName(sFullPath);

      string sResult = sFileName;
      if (sResult.Length > nMaxChars)
      { // truncate the file name
        sResult = sResult.Substring(0, nMaxChars);
      }

      if (sResult.Length + sFileExtension.Length <= nMaxChars)
      {
        sResult += sFileExtension;
      }

      int nPathRemainderWidth = nMaxChars - sResult.Length - "...".Length;

      String sTempPath = "";
      String sTempRPath = "";
      List<string> vPathComponents = new List<string>(pathToArray(sDirPath));
      // pathToArray("") returns one empty element, so a bare file name must clear the list to
      // avoid producing a stray "\".
      if ("" == sDirPath)
      {
        vPathComponents.Clear();
      }


      bool bIsBegFirst = true;
      bool bStillSpace = true;
      int nTempPathComponentLength = 0;
      while (vPathComponents.Count > 0)
      {
        if (bIsBegFirst)
        {
          string sCandidate = vPathComponents[0] + "\\";

          nTempPathComponentLength += sCandidate.Length;
          if (nTempPathComponentLength > nPathRemainderWidth)
          {
            bStillSpace = false;
            break;
          }

          sTempPath += sCandidate;
          vPathComponents.RemoveAt(0);
        }
        else
        {
          string sCandidate = vPathComponents[vPathComponents.Count - 1] + "\\";


          nTempPathComponentLength += sCandidate.Length;
          if (nTempPathComponentLength > nPathRemainderWidth)
          {
            bStillSpace = false;
            break;
          }

          sTempRPath = sCandidate + sTempRPath;
          vPathComponents.RemoveAt(vPathComponents.Count - 1);
        }

        bIsBegFirst = !bIsBegFirst;
      }

      if (!bStillSpace)
      {
        sTempPath += "...";
      }

      string sTempPath2 = sTempPath + sTempRPath;

      // Fallbacks are tried in this order: front and back parts, then the front part alone, then
      // the back part with "..." (only when something was dropped), then "..." alone. If none
      // fits, the file name is returned alone.
      if ((sResult.Length + sTempPath2.Length) <= nMaxChars)
      {
        // beginning and end path will fit with separator
        sResult = sTempPath2 + sResult;
      }
      else
      if ((sResult.Length + sTempPath.Length) <= nMaxChars)
      {
        // only beginning path will fit
        sResult = sTempPath + sResult;
      }
      else
      if (!bStillSpace)
      {
        if ((sResult.Length + sTempRPath.Length + "...".Length) <= nMaxChars)
        {
          // only end path will fit with separator
          sResult = sTempRPath + "..." + sResult;
        }
        else
        {
          if ((sResult.Length + "...".Length) <= nMaxChars)
          {
            // only separator will fit
            sResult = "..." + sResult;
          }
        }
      }

      return sResult;

    }
    #endregion CreateCompactedPathString
  }

}
