using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Selmerix.Localization;
using Misc.Collections;
using Misc.Diagnostics;

namespace Misc.GUI
{
    /// <summary>
    /// Enables the developer to store the Text for any control as a StrID, MsgS, MsgF or literal.
    /// Whenever the string table is translated, the Text can be updated by calling UpdateText()
    /// </summary>
    public class StringToControlMapping
    {
        // <summary>
        // Storing MsgF's and MsgS's
        // </summary>
        class StoredMsg
        {
            public readonly string _Key;
            public readonly ArgBase[] _Args;
            public readonly bool _AppendColon;
            public StoredMsg(string key, bool appendColon, params ArgBase[] args)
            {
                this._Key = key;
                this._Args = args;
                this._AppendColon = appendColon;
            }

            /// <summary>
            /// Equality and hashing use only _Key, so registrations with the same key but a
            /// different message type or args share one dictionary entry.
            /// </summary>
            override public bool Equals(object obj) // System.Object
            {
                var p = obj as StoredMsg;
                return this == p;
            }

            public static bool operator ==(StoredMsg lhs, StoredMsg rhs)
            {
                // This dereferences both sides, so comparing against null, including through
                // Equals with a non-StoredMsg, throws instead of returning false.
                return lhs._Key == rhs._Key;
            }

            public static bool operator !=(StoredMsg lhs, StoredMsg rhs) { return !(lhs == rhs); }

            // Unlike a fully-functional hash function, this just uses the key.
            // Two stored messages with the same key are treated as equal.
            public override int GetHashCode() // system.object; ignore warning.
            {
                return this._Key.GetHashCode();
            }
        }

        // <summary>
        // Storing MsgF's
        // </summary>
        class StoredMsg_F : StoredMsg
        {
            public readonly StrID_F _StrID;
            public StoredMsg_F(string key, bool appendColon, StrID_F strID, params ArgBase[] args)
            : base(key, appendColon, args)
            {
                this._StrID = strID;
            }
        }

        // <summary>
        // Storing MsgS's
        // </summary>
        class StoredMsg_S : StoredMsg
        {
            public readonly StrID_S _StrID;
            public StoredMsg_S(string key, bool appendColon, StrID_S strID, params ArgBase[] args)
            : base(key, appendColon, args)
            {
                this._StrID = strID;
            }
        }

        // <summary>
        // Storing literal strings in this mapper
        // </summary>
        class StoredMsg_L : StoredMsg
        {
            public readonly string _Literal;

            public StoredMsg_L(string key, bool appendColon, string sLiteral, params ArgBase[] args)
            : base(key, appendColon, args)
            {
                this._Literal = sLiteral;
            }
        }

        Dictionary<StoredMsg, List<WeakReference>> m_controlsByString = new Dictionary<StoredMsg, List<WeakReference>>();

        /// <summary>
        /// If set to false, the leading "`" that marks a literal as untranslated
        /// is removed from the text.
        /// </summary>
        public bool _MarkUntranslated = false;

        bool ContainsKey(string key)
        {
            // A bare StoredMsg works as a lookup probe because equality depends on the key alone.
            return (m_controlsByString.ContainsKey(new StoredMsg(key, false)));
        }

        List<WeakReference> Get(string key)
        {
            StoredMsg msg = new StoredMsg(key, false);
            if (!m_controlsByString.ContainsKey(msg))
                return new List<WeakReference>(0);
            return m_controlsByString[msg];
        }

        Selmerix.Localization.LocalizableMsg GetMsg(StoredMsg str)
        {
            // The type is tested before casting; a plain StoredMsg or a literal gives null.
            if (str is StoredMsg_F)
            {
                StoredMsg_F tmp = (StoredMsg_F)str;
                return Selmerix.Localization.Msg.F(tmp._StrID, tmp._Args);
            }
            else if (str is StoredMsg_S)
            {
                StoredMsg_S tmp = (StoredMsg_S)str;
                return Selmerix.Localization.Msg.S(tmp._StrID, str._Args);
            }
            return null;
        }

        List<object> GetControlsForKey(string key)
        {
            if (!ContainsKey(key))
                return new List<object>(0);
            List<WeakReference> controls = Get(key);
            List<object> controlsAlive = new List<object>(controls.Count);
            foreach (WeakReference wr in controls)
            {
                // Between IsAlive and Target the object can be collected; Target then comes back
                // null and the cast below adds null.
                if (wr.IsAlive)
                {
                    try
                    {
                        Control ctl = wr.Target as Control;
                        if (ctl != null)
                            controlsAlive.Add(ctl);
                        else
                        {
                            // The cast throws InvalidCastException, which is not caught, if the
                            // target is neither a Control nor a ToolStripItem.
                            ToolStripItem ti = (ToolStripItem)(wr.Target);
                            controlsAlive.Add(ti);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // There's a highly improbable race condition with WeakReference.IsAlive.
                        // This is to prevent a crash
                    }
                }
            }
            return controlsAlive;
        }


        /// <summary>
        /// Goes through the entire list of controls mapped by this object and
        /// retranslates any Strings based on the current language translation.
        /// </summary>
        public void UpdateText()
        {
            // First compact the list so we don't have a bunch of stale references in it.
            Compact();


            foreach (KeyValuePair<StoredMsg, List<WeakReference>> kState in m_controlsByString)
            {
                string text;
                if (kState.Key is StoredMsg_L)
                {
                    // A literal - no need to give it to string-table translation system.
                    string literal = ((StoredMsg_L)kState.Key)._Literal;
                    try
                    {
                        // Literals are formatted with the stored args, and a bad format string
                        // shows a "??FORMAT:" marker instead of throwing.
                        text = string.Format(literal, kState.Key._Args);
                        // The backtick check runs after formatting, so it looks at the formatted
                        // text.
                        if (!_MarkUntranslated && text.StartsWith("`"))
                            text = text.Substring(1); // Remove "`" to untranslated text.
                    }
                    catch (System.FormatException)
                    {
                        text = "??FORMAT:" + (literal);
                    }

                }
                else
                {
                    LocalizableMsg msg = GetMsg(kState.Key);
                    // The cast assumes GetMsg returned a Msg; a null result would throw here.
                    text = ((Msg)msg).ToTranslatedString();
                }

                // The colon goes on after translation, so translated strings never include it.
                if (kState.Key._AppendColon)
                    text += ":";

                foreach (object control in GetControlsForKey(kState.Key._Key))
                {
                    System.Windows.Forms.Control ctl = control as System.Windows.Forms.Control;
                    if (ctl != null)
                        ctl.Text = text;
                    System.Windows.Forms.ToolStripItem ti = control as System.Windows.Forms.ToolStripItem;
                    if (ti != null)
                        ti.Text = text;
                }
            }
        }

        /// <summary>
        /// Removes the references of the controls that no longer exist
        /// </summary>
        public void Compact()
        {
            // A new dictionary is built because entries cannot be removed while it is being
            // enumerated.
            Dictionary<StoredMsg, List<WeakReference>> controlsByStringCopy = new Dictionary<StoredMsg, List<WeakReference>>();
            foreach (KeyValuePair<StoredMsg, List<WeakReference>> kState in m_controlsByString)
            {
                List<WeakReference> copy = new List<WeakReference>();
                foreach (WeakReference wr in kState.Value)
                {
                    if (wr.IsAlive)
                    {
                        // The control still exists, so keep it.
                        copy.Add(wr);
                    }
                }
                if (copy.Count > 0)
                    controlsByStringCopy.Add(kState.Key, copy);
            }
            m_controlsByString = controlsByStringCopy;
        }

        /// <summary>
        /// Registers a control with the respective string identifier. This is used when mapping
        /// a control to a known MsgF or MsgS.
        /// </summary>
        /// <param name="key">The key to use for the given control</param>
        /// <param name="control">The control whose Text is updated</param>
        /// <param name="str">The string identifier of the text</param>
        /// <param name="args">The arguments of the message</param>
        public void Register(string key, System.Windows.Forms.Control control, StrID str, params ArgBase[] args)
        {
            Register_(key, false, control, str, null, args);
        }
        public void Register_AppendColon(string key, System.Windows.Forms.Control control, StrID str, params ArgBase[] args)
        {
            Register_(key, true, control, str, null, args);
        }
        public void Register(string key, System.Windows.Forms.ToolStripItem control, StrID str, params ArgBase[] args)
        {
            Register_(key, false, control, str, null, args);
        }
        public void Register_AppendColon(string key, System.Windows.Forms.ToolStripItem control, StrID str, params ArgBase[] args)
        {
            Register_(key, true, control, str, null, args);
        }

        public void Register(string key, System.Windows.Forms.Control control, string literal, params ArgBase[] args)
        {
            Register_(key, false, control, null, literal, args);
        }
        public void Register_AppendColon(string key, System.Windows.Forms.Control control, string literal, params ArgBase[] args)
        {
            Register_(key, true, control, null, literal, args);
        }
        public void Register(string key, System.Windows.Forms.ToolStripItem control, string literal, params ArgBase[] args)
        {
            Register_(key, false, control, null, literal, args);
        }
        public void Register_AppendColon(string key, System.Windows.Forms.ToolStripItem control, string literal, params ArgBase[] args)
        {
            Register_(key, true, control, null, literal, args);
        }

        void UnRegister_(object control)
        {
            // Lists are filtered in place and emptied keys stay until the next Compact.
            foreach (KeyValuePair<StoredMsg, List<WeakReference>> kState in m_controlsByString)
            {
                List<WeakReference> kList = new List<WeakReference>();
                kList = kState.Value;
                kList.RemoveAll
                        (
                            delegate(WeakReference wr)
                            {
                                if (wr.IsAlive)
                                    if (object.ReferenceEquals(wr.Target, control))
                                        return true;
                                return false;
                            }
                        );

            }
        }

        /// <summary>
        /// Unregisters all weakreferences of the given control. This is rarely used in practice, 
        /// since the WeakReference class already has the ability to see if the object is dependent.
        /// However, if the GC is deemed too lazy, you can call this function to remove the reference.
        /// </summary>
        /// <param name="control">The control to remove all references of.</param>
        public void UnRegister(System.Windows.Forms.Control control)
        {
            UnRegister_(control);
        }
        public void UnRegister(System.Windows.Forms.ToolStripItem control)
        {
            UnRegister_(control);
        }

        /// <summary>
        /// A StrID is used first and the literal is ignored; the literal is needed only when str is
        /// null.
        /// </summary>
        void Register_(string key, bool appendColon, object control, Selmerix.Localization.StrID str, string literal, params ArgBase[] args)
        {
            StoredMsg msg;
            if (str is StrID_F)
            {
                msg = new StoredMsg_F(key, appendColon, (StrID_F)str, args);
            }
            else if (str is StrID_S)
            {
                msg = new StoredMsg_S(key, appendColon, (StrID_S)str, args);
            }
            else if (str == null)
            {
                // Literal
                if (literal == null)
                    throw new System.ArgumentException("Either str or literal must be non-null");
                msg = new StoredMsg_L(key, appendColon, literal, args);
            }
            else
            {
                throw new System.NotSupportedException(string.Format("Registering the type {0} is not supported",
                    str.GetType()));
            }

            // A later registration with a key that already exists reuses the first StoredMsg, so
            // its text source and args win.
            if (!m_controlsByString.ContainsKey(msg))
            {
                m_controlsByString.Add(msg, new List<WeakReference>());
            }
            List<WeakReference> controlStates = m_controlsByString[msg];

            bool bAlreadyExists = false;
            // The same control is listed only once per key; dead entries are left for Compact to
            // remove.
            foreach (WeakReference wr in controlStates)
            {
                if (wr.IsAlive && object.ReferenceEquals(wr.Target, control))
                {
                    bAlreadyExists = true;
                    break;
                }
            }
            if (!bAlreadyExists)
                controlStates.Add(new WeakReference(control));
        }

    } // end StringToControlMapping
} // end namespace
