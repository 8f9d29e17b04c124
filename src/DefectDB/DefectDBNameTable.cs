/*
 * Keeps a dictionary from integer ids to names. Lookup falls back to fixed labels for ids 0 to 99,
 * and Add lets each caller choose what happens when an id already has a different name.
 */
using System;
using System.Collections.Generic;

using Misc;

namespace DefectDB
{

  /// <summary>
  /// Assign integer ids to strings.
  /// </summary>
  public class DefectDBNameTable
  {
    /// <summary>
    /// Ids 0 to 99 are reserved. Of these, 0 and 1 get their own labels in GetName, and the rest
    /// are reported as being in the reserved range.
    /// </summary>
    private const int ID_FIRST_RESERVED           = 0;
    private const int ID_LAST_RESERVED            = 99;

    private const int ID_NOT_ASSIGNED             = 0;
    private const int ID_NOT_FOUND                = 1;

    private const int ID_VALID_RANGE_FIRST        = 100;  // valid range is [100,INT_MAX]
    private const int ID_VALID_RANGE_LAST         = 2147483647;

    private readonly Dictionary<int,string>   m_nameByID      = new Dictionary<int,string>();


    public string this[int id]
    {
      get { return GetName( id ); }
    }
    
    public void Clear()
    {
      m_nameByID.Clear();
    }

    public List<int> GetIDs()
    {
      return new List<int>( m_nameByID.Keys );
    }

    /// <summary>
    /// Stored names are checked first, so a reserved id that was added returns its added name. An
    /// unstored 5 gives "ID (5) IN RESERVED RANGE", while an unstored 150 or a negative id gives
    /// null.
    /// </summary>
    public string GetName( int id )
    {
      if (m_nameByID.ContainsKey( id ) )
      {
        return m_nameByID[id];
      }

      if (id == ID_NOT_ASSIGNED)
      {
        return "ID_NOT_ASSIGNED";
      }
      if (id == ID_NOT_FOUND)
      {
        return "ID_NOT_FOUND";
      }
      if ( ( ID_FIRST_RESERVED <= id ) && ( id <= ID_LAST_RESERVED ) )
      {
        return "ID (" + id + ") IN RESERVED RANGE";
      }
      return null;
    }

    public void Add( int id, string name )
    {
      Add( id, name, DictionaryKeyHandling.ThrowOnDuplicateKey );
    }

    /// <summary>
    /// A null name is stored as "(null)", and adding an id again with the same name does nothing.
    /// After Add(100,"A"), Add(100,"B") throws, keeps "A", or replaces it with "B", depending on
    /// keyHandling.
    /// </summary>
    public void Add( int id, string name, DictionaryKeyHandling keyHandling )
    {
      name      = name ?? "(null)";
      if (m_nameByID.ContainsKey( id ))
      {
        if (m_nameByID[id] != name)
        {
          switch (keyHandling)
          {
            case DictionaryKeyHandling.FirstValueOnDuplicateKey:
            {
              break;
            }
            case DictionaryKeyHandling.LastValueOnDuplicateKey:
            {
              m_nameByID[id]    = name;
              break;
            }
            case DictionaryKeyHandling.ThrowOnDuplicateKey:
            default:
            {
              throw new ArgumentException( string.Format("Key {0} already has a value '{1}' different from '{2}'", id, m_nameByID[id], name ) );
            }
          }
        }
      }
      else
      {
        m_nameByID.Add( id, name );
      }
    }
  }
}
