/*
 * Parses an argument array against the option and flag sets a subclass declares, reporting the
 * outcome as a CommandLineResult whose code 0 means success. ProcessArgumentList clears earlier
 * results and then makes three passes: slash options matched by lowercase prefix, with their
 * values stored; then "--" flags matched exactly; then a check that every argument was taken by
 * one of those passes. The protected getters only read what the last ProcessArgumentList call
 * stored, so it must run first.
 */
using System;
using System.Collections.Generic;

namespace Misc.CommandLine
{
  /// <summary>
  /// Argument line processing.
  /// </summary>
  /// <remarks>
  /// Parse command lines with switch and optional accumulation of keywords.
  /// </remarks>
  public class CommandLineResult
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="idError">Error code.</param>
    /// <param name="sError">Error message.</param>
    public CommandLineResult(int idError, string sError)
    {
      _ErrorMessage = sError;
      _ErrorCode = idError;
    }

    /// <summary>
    /// Error message, or empty if no error.
    /// </summary>
    public readonly string _ErrorMessage;
    /// <summary>
    /// Error code, or 0 if no error.
    /// </summary>
    public readonly int _ErrorCode;

    /// <summary>
    /// Flag for successful arg processing.
    /// </summary>
    public bool _IsOK { get { return _ErrorCode == 0; } }

    /// <summary>
    /// Flag for unsuccessful arg processing.
    /// </summary>
    public bool _IsError { get { return !_IsOK; } }
  }

  /// <summary>
  /// Command-Line options base class.
  /// </summary>
  public abstract class CommandLineOptions
  {
    /// <summary>
    /// Entries are lowercased on each ProcessArgumentList call. An option entry is matched as a
    /// prefix of an argument that starts with "/", so it needs the slash itself. An entry "/out:"
    /// matches "/Out:a.txt".
    /// </summary>
    protected abstract HashSet<string> _RecognizedOptions { get; }
    protected abstract HashSet<string> _RequiredOptions { get; }
    /// <summary>
    /// Flag entries are compared with the whole lowercased argument, so they include the leading
    /// "--".
    /// </summary>
    protected abstract HashSet<string> _RecognizedFlags { get; }
    protected virtual HashSet<string> _RequiredFlags { get { return new HashSet<string>(); } }
    /// <summary>
    /// Receives the lowercased recognized entry, not the argument as typed.
    /// </summary>
    protected virtual bool AllowMultiple(string sOptionKey) { return false; }

    /// <summary>
    /// No lowercasing is done here, so the key must already be lowercase to match stored keys.
    /// </summary>
    protected bool IsOptionPresent(string sKey) { return m_optionByKey.ContainsKey(sKey); }
    protected bool IsFlagPresent(string sFlag) { return m_flagByKey.Contains(sFlag); }
    /// <summary>
    /// Returns the first value recorded for the key, or dflt when the option never appeared.
    /// </summary>
    protected string GetOptionValue(string key, string dflt)
    {
      key = key.ToLowerInvariant();
      if (m_optionByKey.ContainsKey(key))
      {
        var rgValues = m_optionByKey[key];
        if (rgValues.Count > 0)
        {
          return m_optionByKey[key][0]; // case preserved
        }
      }
      return dflt;
    }

    /// <summary>
    /// A missing option round-trips dflt through its string form. A value that is not an integer,
    /// such as "/n:abc", also yields dflt.
    /// </summary>
    protected int GetOptionIntValue(string key, int dflt)
    {
      string sValue = GetOptionValue(key, dflt.ToString());
      int nParsed;
      if (!int.TryParse(sValue, out nParsed))
      {
        nParsed = dflt;
      }
      return nParsed;
    }

    /// <summary>
    /// Returns a copy, so changes by the caller do not reach the stored list; an absent option
    /// gives an empty list.
    /// </summary>
    protected List<string> GetMultiOptionValues(string key)
    {
      key = key.ToLowerInvariant();
      if (m_optionByKey.ContainsKey(key))
      {
        return new List<string>(m_optionByKey[key]);
      }
      return new List<string>(0);
    }

    protected bool GetFlag(string key)
    {
      key = key.ToLowerInvariant();
      return m_flagByKey.Contains(key);
    }

    /// <summary>
    /// Keys that differ only in case collapse into one entry.
    /// </summary>
    private static HashSet<string> ToLowerInvariant(HashSet<string> src)
    {
      HashSet<string> result = new HashSet<string>();
      foreach (string s in src)
      {
        string S = s.ToLowerInvariant();
        if (!result.Contains(S))
        {
          result.Add(S);
        }
      }
      return result;
    }
    
    /// <summary>
    /// Keyed by the lowercased recognized entry; values keep their original case, in the order
    /// first seen.
    /// </summary>
    private readonly Dictionary<string, List<string> > m_optionByKey = new Dictionary<string, List<string> >();
    private readonly HashSet<string> m_flagByKey = new HashSet<string>();

    /// <summary>
    /// Stops at the first error, leaving whatever was stored up to that point. Codes: 1 conflicting
    /// values, 2 unknown slash option, 8 missing required option, 20 unknown flag, 30 argument
    /// taken by no pass.
    /// </summary>
    public virtual CommandLineResult ProcessArgumentList(string[] args)
    {
      CommandLineResult result = new CommandLineResult(0, "OK");
      // Options and flags are reset, so each call reflects only its own arguments.
      m_optionByKey.Clear();
      m_flagByKey.Clear();

      HashSet<string> recognizedOptions = ToLowerInvariant(_RecognizedOptions);
      HashSet<string> requiredOptions = ToLowerInvariant(_RequiredOptions);
      
      // Holds each argument that starts with "/" or "--". The last pass compares by string value.
      List<string> rgsArgHandled = new List<string>();
      foreach (string sArg in args)
      {
        string sLower = sArg.ToLowerInvariant();
        bool bSlashArg = sArg.StartsWith("/");
        if (bSlashArg)
        {
          rgsArgHandled.Add(sArg);
          bool bRecognized = false;
          foreach (string s in recognizedOptions)
          {
            if (sLower.StartsWith(s))
            {
              bRecognized = true;
              // With no colon IndexOf gives -1, so the whole argument, slash included, becomes the
              // value. With "/Out:File.txt" the value is "File.txt".
              string sArgValue = sArg.Substring(1 + sLower.IndexOf(':'));
                    
              if (!m_optionByKey.ContainsKey(s))
              {
                // Simple first entry.
                m_optionByKey.Add(s, new List<string>() { sArgValue });
              }
              else
              {
                // Option arg was previously defined.
                List<string> rgExisting = m_optionByKey[s];
                // The value is added only if it is not already stored. With AllowMultiple, "/tag:a
                // /tag:b /tag:a" stores ["a", "b"].
                bool bDifferent = false;
                foreach (string sItem in rgExisting)
                {
                  if (sItem.CompareTo(sArgValue) != 0)
                  {
                    bDifferent = true;
                    break;
                  }
                }

                // A repeated identical value is ignored; each new value is kept when the option
                // allows several.
                if (bDifferent && !rgExisting.Contains(sArgValue))
                {
                  // Without AllowMultiple, a second distinct value for the same option is
                  // rejected.
                  if (!AllowMultiple(s))
                  {
                    result = Error(1, 
                    "Option {0} passed multiple times with different values.", s);
                    return result;
                  }
                  m_optionByKey[s].Add(sArgValue);
                }
              }
            }
          } // end foreach recognized (switch) options

          if (!bRecognized)
          {
            result = Error(2, "Unrecognized option: {0}", sArg);
            return result;
          }
        }
      } // end foreach arg (first pass)

      // Check whether all required options are present.
      foreach (string s in requiredOptions)
      {
        // Runs only after every slash argument has been read, so order on the command line does
        // not matter.
        if (!m_optionByKey.ContainsKey(s))
        {
          result = Error(8, "Required option {0} is missing", s);
          return result;
        }
      }

      // Flags are checked only after required options pass, so a missing option is reported before
      // a bad flag.
      var recognizedFlags = ToLowerInvariant(_RecognizedFlags);

      foreach (string sArg in args)
      {
        bool bFlag = sArg.StartsWith("--");
        if (bFlag)
        {
          rgsArgHandled.Add(sArg);
          // Lowercased so "--Verbose" and "--verbose" count as the same flag; repeats are stored
          // once.
          string sFlag = sArg.ToLowerInvariant();
          if (!recognizedFlags.Contains(sFlag))
          {
            result = Error(20, "Unrecognized flag: {0}", sArg);
            return result;
          }
          if (!m_flagByKey.Contains(sFlag))
          {
            m_flagByKey.Add(sFlag);
          }
        }
      }

      foreach (string sArg in args)
      {
        // Anything not starting with "/" or "--", such as "input.txt" or "-x", ends here with code
        // 30.
        if (!rgsArgHandled.Contains(sArg))
        {
          result = Error(30, "Unrecognized parameter: {0}", sArg);
          return result;
        }
      }

      return result;
    }

    static CommandLineResult Error(int id, string msg, params object[] args)
    {
      return new CommandLineResult(id, String.Format(msg, args));
    }
  } // end class CommandLineOptions
}
