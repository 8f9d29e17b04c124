/*
 * Keeps a list of legend entries, each with optional fore and back colors and a font style, and
 * saves them to or loads them from a settings file for a user name through Misc.File.Settings.
 * Each entry's Key is put in front of ".BackColor", ".ForeColor" and ".FontStyle" to name its
 * three settings. A null color is written as Color.Empty and becomes null again when read back.
 * StoreCurrentAsDefault has to run before RestoreDefault, because RestoreDefault copies from the
 * Default snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Colors;
using Misc.File;
using Misc.Copying;
using Misc.Exceptions;
using System.Drawing;
using Selmerix.Localization;

namespace PopupDialogLib
{
    /// <summary>
    /// Simple legend entry
    /// </summary>
    public class LegendEntry : ICopyable<LegendEntry>
    {
        public Color? ForeColor = Color.Black;
        public Color? BackColor = null;
        public FontStyle FontStyle;

        /// <summary>
        /// These four fields are marked NonSerialized; LegendStyles saves only the two colors and
        /// the font style.
        /// </summary>
        [NonSerialized]
        public LegendEntry Default;
        [NonSerialized]
        public readonly string Key;
        [NonSerialized]
        public readonly LocalizableMsg Text;
        [NonSerialized]
        public bool AllowEditTransparency;

        public LegendEntry(string key, LocalizableMsg text)
        {
            Key = key;
            Text = text;
        }

        /// <summary>
        /// Default is a reference, so the copy shares the source's Default snapshot.
        /// </summary>
        public LegendEntry(LegendEntry src)
        {
            ForeColor = src.ForeColor;
            BackColor = src.BackColor;
            FontStyle = src.FontStyle;
            Key = src.Key;
            Text = src.Text;
            AllowEditTransparency = src.AllowEditTransparency;
            Default = src.Default;
        }

        /// <summary>
        /// Default stays null until StoreCurrentAsDefault sets it, so calling this earlier throws
        /// NullReferenceException.
        /// </summary>
        public void RestoreDefault()
        {
            ForeColor = Default.ForeColor;
            BackColor = Default.BackColor;
            FontStyle = Default.FontStyle;
        }

        #region ICopyable Members

        object ICopyable.getCopy_() { return new LegendEntry(this); }
        LegendEntry ICopyable<LegendEntry>.getCopy() { return new LegendEntry(this); }
        
        #endregion
    }

    /// <summary>
    /// Simple object for holding legend styles.
    /// </summary>
    public class LegendStyles
    {
        public List<LegendEntry> _Entries { get { return m_entries; } }            
        private readonly List<LegendEntry> m_entries = new List<LegendEntry>();

        public LegendStyles(IEnumerable<LegendEntry> entries)
            : this(entries.ToArray())
        { }

        public LegendStyles(params LegendEntry[] entries)
        {
            m_entries.AddRange(entries);
        }

        /// <summary>
        /// Store the current legends as the defaults
        /// </summary>
        public void StoreCurrentAsDefault()
        {
            // Each snapshot is a separate copy, so later edits to the entry leave its Default
            // unchanged.
            foreach (var entry in _Entries)
                entry.Default = new LegendEntry(entry);
        }

        public void WriteValues(string settingsFullPath, string userName)
        {
            Dictionary<string, object> dictToWrite = new Dictionary<string, object>();
            // A null user name is replaced with "(no user)" here and in ReadValuesOrDefault, so
            // both use the same name.
            if (userName == null)
                userName = "(no user)";
            string key;
            foreach (LegendEntry entry in _Entries)
            {
                key = entry.Key;
                try
                {
                    // For key "Error" this adds "Error.BackColor". If two entries share a Key, Add
                    // throws ArgumentException, which is rethrown with that key.
                    dictToWrite.Add(key + ".BackColor", entry.BackColor ?? Color.Empty);
                    dictToWrite.Add(key + ".ForeColor", entry.ForeColor ?? Color.Empty);
                    dictToWrite.Add(key + ".FontStyle", entry.FontStyle);
                }
                catch (ArgumentException ae)
                {
                    throw new PropagatedException(ae, "The key already exists: {0}", key);
                }
            }
            Misc.File.Settings.WriteValuesForUser(settingsFullPath, userName, dictToWrite);
        }

        public void ReadValuesOrDefault(string settingsFullPath, string userName)
        {
            Dictionary<string, object> dictToRead = new Dictionary<string, object>();
            if (userName == null)
                userName = "(no user)";
            string key;
            foreach (LegendEntry entry in _Entries)
            {
                key = entry.Key;
                // The dictionary starts with the current values, so a key the read leaves as it is
                // keeps its current value. A duplicate Key throws ArgumentException here, and it
                // is not wrapped.
                dictToRead.Add(key + ".BackColor", entry.BackColor ?? Color.Empty);
                dictToRead.Add(key + ".ForeColor", entry.ForeColor ?? Color.Empty);
                dictToRead.Add(key + ".FontStyle", entry.FontStyle);
            }
            Misc.File.Settings.ReadValuesOrDefaultForUser(settingsFullPath, userName, dictToRead);

            foreach (LegendEntry entry in _Entries)
            {
                key = entry.Key;
                // The cast expects a Color. A value equal to Color.Empty goes back to null,
                // undoing what WriteValues did.
                entry.BackColor = (Color)dictToRead[key + ".BackColor"];
                if (ColorHelper.ColorsEqual(entry.BackColor, Color.Empty))
                    entry.BackColor = null;
                entry.ForeColor = (Color)dictToRead[key + ".ForeColor"];
                if (ColorHelper.ColorsEqual(entry.ForeColor, Color.Empty))
                    entry.ForeColor = null;
                entry.FontStyle = (FontStyle)dictToRead[key + ".FontStyle"];
            }
        }

    }
}
