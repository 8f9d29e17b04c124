/*
 * Binds Windows Forms controls and tool strip items to keys in a StrDict, sets their text at once,
 * and records each binding in a StringToControlMapping so that a later UpdateText call can refresh
 * them through the mapping. Each registration first checks that the key exists, then stores either
 * the key's StrID or, when there is none, its text value, together with the format args.
 * Re-registration unregisters the control first and then registers it again. The colon variants
 * add ":" to the text set now and use the mapping's colon registration.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Selmerix.Localization;

namespace Misc.GUI
{
    // This object is used to manage the updating of the text in controls. It determines the associated
    // key with particular controls, and when told, it will obtain the string from the StrDict and
    // update the affected controls on the UI.
    public class DynamicControlTextUpdater
    {
        private readonly StrDict                     m_text              = new StrDict();
        /// <summary>
        /// Holds the bindings made by the Register methods; UpdateText works entirely through this
        /// object.
        /// </summary>
        private readonly StringToControlMapping     m_stringToControls  = new StringToControlMapping();

        /// <summary>
        /// Both references are stored as given, so the dictionary and mapping passed in are the
        /// ones read and written later.
        /// </summary>
        public DynamicControlTextUpdater(StrDict text, StringToControlMapping stringToControls)
        {
            m_text              = text;
            m_stringToControls  = stringToControls;
        }

        /// <summary>
        /// An unknown key throws KeyNotFoundException, with the key as its message, before anything
        /// is registered or the control's text is touched.
        /// </summary>
        public void RegisterControl(string key, Control control, params ArgBase[] args)
        {
            if(!m_text.ContainsKey(key))
            {
                throw new KeyNotFoundException(key);
            }
           
            // A key with a StrID is bound by that ID; otherwise the binding falls back to the
            // key's text value.
            StrID oId = m_text.GetStrID(key);
            if(oId!=null)
            {
             m_stringToControls.Register(key, control, m_text.GetStrID(key), args);
            }
            else
            {
                m_stringToControls.Register(key, control, m_text.GetTextValue(key), args);
            }
            // Sets the text now with the same args that were registered, so the control shows it
            // before any UpdateText call.
            control.Text = GetText(key, args);
             
        }

        /// <summary>
        /// ToolStripItem does not derive from Control, so this overload repeats the same steps for
        /// menu and toolbar items.
        /// </summary>
        public void RegisterControl(string key, ToolStripItem control, params ArgBase[] args)
        {
            if(!m_text.ContainsKey(key))
            {
                throw new KeyNotFoundException(key);
            }
           
            StrID oId = m_text.GetStrID(key);
            if(oId!=null)
            {
             m_stringToControls.Register(key, control, m_text.GetStrID(key), args);
            }
            else
            {
                m_stringToControls.Register(key, control, m_text.GetTextValue(key), args);
            }
            control.Text = GetText(key, args);
             
        }

        public void RegisterControl_AppendColon(string key, Control control, params ArgBase[] args)
        {
            if(!m_text.ContainsKey(key))
            {
                throw new KeyNotFoundException(key);
            }
           
            StrID oId = m_text.GetStrID(key);
            if(oId!=null)
            {
             m_stringToControls.Register_AppendColon(key, control, m_text.GetStrID(key), args);
            }
            else
            {
                m_stringToControls.Register_AppendColon(key, control, m_text.GetTextValue(key), args);
            }
            // The colon is added after formatting, so args never affect it: a key whose text is
            // "Name" shows "Name:".
            control.Text = GetText(key, args) + ":";
             
        }

        public void RegisterControl_AppendColon(string key, ToolStripItem control, params ArgBase[] args)
        {
            if(!m_text.ContainsKey(key))
            {
                throw new KeyNotFoundException(key);
            }
           
            StrID oId = m_text.GetStrID(key);
            if(oId!=null)
            {
             m_stringToControls.Register_AppendColon(key, control, m_text.GetStrID(key), args);
            }
            else
            {
                m_stringToControls.Register_AppendColon(key, control, m_text.GetTextValue(key), args);
            }
            control.Text = GetText(key, args)  + ":";
             
        }

        
        /// <summary>
        /// Drops the control's earlier binding before binding it to the new key. If the new key is
        /// missing, RegisterControl throws after the unregister, which leaves the control unbound.
        /// </summary>
        public void ReRegisterControl(string key, Control control, params ArgBase[] args)
        {
            m_stringToControls.UnRegister(control);
            RegisterControl(key, control, args);
        }

        public void ReRegisterControl(string key, ToolStripItem control, params ArgBase[] args)
        {
            m_stringToControls.UnRegister(control);
            RegisterControl(key, control, args);
        }

        public void ReRegisterControl_AppendColon(string key, Control control, params ArgBase[] args)
        {
            m_stringToControls.UnRegister(control);
            RegisterControl_AppendColon(key, control, args);
        }

        public void ReRegisterControl_AppendColon(string key, ToolStripItem control, params ArgBase[] args)
        {
            m_stringToControls.UnRegister(control);
            RegisterControl_AppendColon(key, control, args);
        }

        /// <summary>
        /// The same args are passed through to the dictionary for formatting; the RegisterControl
        /// overloads pass their registered args as well.
        /// </summary>
        public string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Hands the refresh to the mapping, which holds the bindings made by the Register methods.
        /// </summary>
        public void UpdateText()
        {
            m_stringToControls.UpdateText();
        }
    }
}
