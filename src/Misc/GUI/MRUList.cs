using Microsoft.Win32;
using Misc.Registry;

namespace Misc.GUI
{
  /// <summary>
  /// Represents a Most Recently Used (MRU) list in the Windows Registry.
  /// 
  /// Typical use:
  /// BEFORE launching UI for bringing up an MRU entry
  /// string[] entries = MRUList.GetMRUList("MyListName");
  /// // Seed dialog with recent items / populate combobox
  /// 
  /// AFTER constructing MRU entry
  /// MRUList.UpdateMRUList("MyListName", newEntryName);
  /// </summary>
  public class MRUList
  {
    /// <summary>
    /// Create an MRU list for a particular setting in this program for the current user.
    /// </summary>
    /// <param name="contextName">Context for the list.</param>
    /// <returns>List.</returns>
    private static MRUList GetDefaultList(string contextName)
    {
      // Each call builds a fresh instance, so every static helper opens and closes its own
      // registry keys and keeps no state between calls.
      return new MRUList(contextName);
    }

    /// <summary>
    /// Magic string for the Name MRU subkey.
    /// </summary>
    private string _NameMRU { get { return m_contextName; } }

    /// <summary>
    /// Open the MRU configuration registry key for the current user.
    /// </summary>
    /// <returns>Key; undefined on error.</returns>
    private Microsoft.Win32.RegistryKey GetKeyForUser()
    {
      // The key is opened from m_subKeyPath on every call and callers close it themselves when
      // they are done.
      return Application.getProgramKeyForUser(m_subKeyPath);
    }

    private readonly string[] m_subKeyPath;
    private readonly string m_contextName;
    private MRUList(string contextName)
    {
      m_subKeyPath = Application.GetSubKeyPathForProgram();
      m_contextName = contextName;
    }

    /// <summary>
    /// Explicitly specify program name and versions, for when the current assembly does not
    /// have the right values.
    /// </summary>
    /// <param name="programName">Program name.</param>
    /// <param name="verMaj">Major version.</param>
    /// <param name="verMin">Minor version.</param>
    /// <param name="contextName">Context name.</param>
    public MRUList(string programName, int verMaj, int verMin, string contextName)
    {
      // This constructor adds the context name to the key path and uses the fixed name "MRUList"
      // as the list subkey; the private constructor does the reverse and names the subkey after
      // the context.
      var rgSubKey = new System.Collections.Generic.List<string>(Application.GetSubKeyPath(programName, verMaj, verMin));
      rgSubKey.Add(contextName);
      m_subKeyPath = rgSubKey.ToArray();
      m_contextName = "MRUList";
    }

    /// <summary>
    /// Retrieve the size of the MRU list.
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    /// <returns>Size.</returns>
    private static int GetMRUSize(string nameMRU)
    {
      return GetDefaultList(nameMRU).GetSize();
    }

    /// <summary>
    /// Retrieve the size of the MRU list.
    /// </summary>
    /// <returns>Size.</returns>
    private int GetSize()
    {
      RegistryKey keyMRULists = null;
      RegistryKey keyListItems = null;

      // This value stays -1 only if an exception escapes the try, in which case nothing is
      // returned.
      int size = -1;

      try
      {
        keyMRULists = GetKeyForUser();
        keyListItems = keyMRULists.OpenSubKey(_NameMRU);

        object oSize = (null == keyListItems) ? null : keyListItems.GetValue("Size");

        // A missing list key or a missing Size value both give 0. A Size stored as anything other
        // than a DWORD makes this cast throw.
        size = (null == oSize) ? 0 : (int)oSize;

      }
      finally
      {
        // Close all keys opened outside the try ()  block
        if (null != keyMRULists)
        {
          keyMRULists.Close();
        }
        if (null != keyListItems)
        {
          keyListItems.Close();
        }
      }

      return size;
    }

    /// <summary>
    /// Retrieve the contents of the MRU list.
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    /// <returns>List contents.</returns>
    public static string[] GetMRUList(string nameMRU)
    {
      return GetDefaultList(nameMRU).GetList();
    }

    /// <summary>
    /// Retrieve the contents of the MRU list.
    /// </summary>
    /// <returns>List contents.</returns>
    public string[] GetList()
    {
      RegistryKey keyMRULists = null;
      RegistryKey keyListItems = null;

      System.Collections.ArrayList mrulist = null;

      try
      {
        keyMRULists = GetKeyForUser();
        bool hasMRU = false;
        using (var tmp = keyMRULists.OpenSubKey(_NameMRU))
        {
          hasMRU = (null != tmp);
        }

        // Create will open an existing key or add a new key to existing MRUList key.
        if (hasMRU)
        {
          // CreateSubKey is used here rather than OpenSubKey because it returns a writable handle;
          // the key is already known to exist.
          keyListItems = keyMRULists.CreateSubKey(_NameMRU);

          // Get the size of the list
          int size = GetSize();

          // Create a string array to store the list
          mrulist = new System.Collections.ArrayList(size);

          // Regardless of the size of the list, number of values in the key should always be n+1
          // where n = number of entries in the list.

          // Read the stored list from the registry.
          for (int i = 0; i < size; i++)
          {
            // Value names are "MRU" plus a two-digit zero-padded index, for example index 3 gives
            // "MRU 3" and then "MRU03". An index of 100 or more would give three digits.
            string key = string.Format("MRU{0,2}", i);
            // Substitute 0's for blanks
            key = key.Replace(' ', '0');

            // Get the value from the key. If the key exists, add it to the list (as a string)
            object oValue = keyListItems.GetValue(key);

            // Slots that were never written are skipped, so the returned array can be shorter than
            // Size and later entries move up.
            if (null != oValue)
            {
              mrulist.Add(oValue.ToString());
            }
          }
        }
        else
        {
          // Create an empty MRU list.
          mrulist = new System.Collections.ArrayList(0);
        }

      }
      finally
      {
        // Close all keys opened outside the try ()  block
        if (null != keyMRULists)
        {
          keyMRULists.Close();
        }
        if (null != keyListItems)
        {
          keyListItems.Close();
        }
      }

      {
        // mrulist is null only if an exception escaped the try, so this fallback does not run on a
        // normal return.
        object[] oList = (null == mrulist) ? (new System.Collections.ArrayList(0).ToArray()) : mrulist.ToArray();
        string[] sList = new string[oList.Length];
        for (int ix=0; ix<oList.Length; ++ix)
          sList[ix] = oList[ix].ToString();
        return sList;
      }
    }

    /// <summary>
    /// Update an MRU list with a (possibly-new) entry.
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    /// <param name="entry">Entry to add/update.</param>
    public static void UpdateMRUList(string nameMRU, string entry)
    {
      GetDefaultList(nameMRU).UpdateList(entry);
    }

    /// <summary>
    /// Update an MRU list with a (possibly-new) entry.
    /// </summary>
    /// <param name="entry">Entry to add or update.</param>
    public void UpdateList(string entry)
    {
      // Get the exising list and then create a new list that
      // inserts the new string at the front of the list.

      string[] currentEntries = GetList();

      // Get the size, or n.
      long n = GetSize();

      // The size of the list is undefined, so throw.
      if (0 == n)
      {
        // A list that was never created reports size 0, so UpdateList cannot create a list
        // implicitly; Create must be called first.
        throw new System.InvalidOperationException("MRU list must be defined and have positive size.");
      }

      // Create a string comparer to compare the new entry name
      // to the names that exist in the MRU list. If it matches
      // one of the exsiting names, only update the list.
      System.StringComparer iSameMRU = System.StringComparer.CurrentCultureIgnoreCase;

      // Create a linked list. Specify the type.
      var newList = new System.Collections.Generic.LinkedList<string>();

      // Get the number of items in the current list.
      // Set a maximum of n items.
      long m = currentEntries.Length;
      // The stored list is capped at the current Size, so lowering Size drops the oldest entries
      // on the next update.
      if (m > n)
      {
        m = n;
      }

      // Add the new entry to the front of the new linked list, then
      // iterate through the current list, stopping at the maximum number
      // of elements.
      newList.AddFirst(entry);

      // Matching ignores case under the current culture, so "Foo" and "foo" count as one entry and
      // the newly given spelling is kept at the front.
      for (int ix = 0; ix < m; ix++)
      {
        // Store the current entry into a temp string.
        string temp = currentEntries[ix];

        // Compare the new entry with the current entries in the
        // list. If the entry already exists in the list, remove it.
        // Since it is the most recent list item, place it at the
        // beginning of the list.
        if (0 != (iSameMRU.Compare(temp, entry)))
        {
          // Entries keep their relative order behind the new first entry. For example, with
          // [a,b,c], Size 3 and a new entry b, the result is [b,a,c].
          newList.AddLast(temp);
        }
      }

      // Trim the linked list down to the size of n.
      while (newList.Count > n)
      {
        // One extra element remains when the new entry was not already in a full list; this loop
        // removes the oldest one.
        newList.RemoveLast();
      }

      // Create a new string array and copy the newly ordered
      // linked list into it.
      var newEntries = new string[newList.Count];
      // SetList writes only the slots it is given, so if the new list is shorter, values left in
      // higher slots stay in the registry.
      newList.CopyTo(newEntries, 0);

      // Update the existing MRU list registry key
      SetList(newEntries);

    } // End UpdateList function.
    
    /// <summary>
    /// Set the contents of the list.
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    /// <param name="entries">Contents of the list.</param>
    private static void SetMRUList(string nameMRU, string[] entries)
    {
      GetDefaultList(nameMRU).SetList(entries);
    }

    /// <summary>
    /// Set the contents of the list allowing 'holes'.
    /// </summary>
    /// <param name="entries">Contents of the list.</param>
    private void SetList(string[] entries)
    {
       // Writes run only up to Size. Entries past Size are ignored, and slots past entries.Length
       // keep their old values.
       RegistryKey keyMRULists = null;
      RegistryKey keyListItems = null;

      try
      {
        keyMRULists = GetKeyForUser();
        // Create will open an existing key.
        keyListItems = keyMRULists.CreateSubKey(_NameMRU);

        // Get the size of the list
        object oSize = keyListItems.GetValue("Size");
        // GetSize opens its own handles to the same key, so the Size value must already exist;
        // otherwise size is 0 and nothing is written.
        long size = GetSize();

        // Specify the length to write as the min of the current size
        // and the length of the string array.
        long len = entries.Length;

        // Now write to the registry
        for (int i = 0; i < size; i++)
        {
          string strName = string.Format("MRU{0,2}", i);
          // Subsitute 0 ´s for blanks
          strName = strName.Replace(' ', '0');

          // Read and write the item only if used
          if (i < len)
          {
            keyListItems.SetValue(strName, entries[i]);
          }

        }

      }
      finally
      {
        // Close all keys opened outside the try ()  block
        if (null != keyMRULists)
        {
          keyMRULists.Close();
        }
        if (null != keyListItems)
        {
          keyListItems.Close();
        }
      }
    }

    /// <summary>
    /// Checks whether a MRU list exists.
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    /// <returns>true if list exists.</returns>
    public static bool HasMRUList(string nameMRU)
    {
      return GetDefaultList(nameMRU).Exists();
    }

    /// <summary>
    /// Checks whether this MRU list exists.
    /// </summary>
    /// <returns>true if list exists.</returns>
    public bool Exists()
    {
      RegistryKey keyMRULists = null;
      RegistryKey keyListItems = null;

      bool isExists = false;  // Assume key does not exist

      try
      {
        keyMRULists = GetKeyForUser();
        keyListItems = keyMRULists.OpenSubKey(_NameMRU);

        if (null == keyListItems)
        {
          isExists = false;
        }
        else
        {
          isExists = true;
        }

      }
      finally
      {
        // Close all keys opened outside the try () block
        if (null != keyMRULists)
        {
          keyMRULists.Close();
        }
        if (null != keyListItems)
        {
          keyListItems.Close();
        }
      }

      return isExists;
    }
    /// <summary>
    /// Creates an MRU list with the name specified and the size specified (number of items).
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    /// <param name="n">Length of MRU list.</param>
    public static void CreateMRUList(string nameMRU, long n)
    {
      GetDefaultList(nameMRU).Create(n);
    }

    /// <summary>
    /// Try to update mru locations under HKLM from old locations.
    /// </summary>
    public static bool UpdateToUnversioned(string nameMRU, int verMaj, int verMin)
    {
      // This works on HKEY_LOCAL_MACHINE, unlike the other members, which use the per-user key.
      return Application.MoveSubKeyToUnversionedParent(Microsoft.Win32.Registry.LocalMachine, verMaj, verMin, nameMRU);
    }

    /// <summary>
    /// Create an MRU list with the specified name and the size specified (number of entries).
    /// </summary>
    /// <param name="n">Length of MRU list.</param>
    public void Create(long n)
    {
      // Size is limited to 1..32. The two-digit slot names could hold up to 100 slots.
      if (n < 1 || n > 32)
      {
        // The single string goes into the paramName argument of ArgumentOutOfRangeException, not
        // into its message.
        throw new System.ArgumentOutOfRangeException("MRU list must have between 1 and 32 elements.");
      }

      RegistryKey keyMRULists = null;
      RegistryKey keyListItems = null;

      try
      {
        keyMRULists = GetKeyForUser();
        // Create will open an existing key or add a new key to MRULists.
        keyListItems = keyMRULists.CreateSubKey(_NameMRU);

        // Write to this new list the size of the MRU list (the number of entries).
        keyListItems.SetValue("Size", n, RegistryValueKind.DWord);
      }
      finally
      {
        if (null != keyMRULists)
        {
          keyMRULists.Close();
        }
        if (null != keyListItems)
        {
          keyListItems.Close();
        }
      }
    }
    /// <summary>
    /// Deletes an MRU list.
    /// </summary>
    /// <param name="nameMRU">Name of MRU list.</param>
    public static void DeleteMRUList(string nameMRU)
    {
      GetDefaultList(nameMRU).Delete();
    }

    /// <summary>
    /// Deletes an MRU list.
    /// </summary>
    public void Delete()
    {
      RegistryKey keyMRULists = null;

      try
      {
        keyMRULists = GetKeyForUser();
        // DeleteSubKeyTree throws if the list subkey does not exist.
        keyMRULists.DeleteSubKeyTree(_NameMRU);
      }
      finally
      {
        // Close the key opened outside the try () block
        if (null != keyMRULists)
        {
          keyMRULists.Close();
        }
      }
    }

  }
}
