using System.Globalization;
using System.Xml.Serialization;
using Selmerix.Localization;

namespace Misc.PropertyDescriptionCompanion
{
    /// <summary>
    /// This class contains two strings that can be associated with a property, a DisplayName and a Description
    /// </summary>
    public class StringInfo
    {
        /// <summary>
        /// A literal has no message behind it, so it never changes with the language and has no
        /// translated default; _DefaultString then falls back to the English text.
        /// </summary>
        public StringInfo(string literal)
        {
            _Msg = null;
            _TranslatedDefaultString = null;
            _CurrentString = _EnglishString = literal;
        }// public StringInfo(string s)

        /// <summary>
        /// Initialize a StringInfo from a message
        /// </summary>
        /// <param name="msg"></param>
        public StringInfo(IMsg msg)
        {
            // The message is kept so that SetLanguage can ask it for a fresh translation later.
            _Msg = msg;
            _EnglishString = msg.MakeHumanReadableString(Msg.Mode.EnglishSourceString);
            _CurrentString = msg.MakeHumanReadableString(Msg.Mode.TranslatedString);
            _TranslatedDefaultString = _CurrentString;

            _OverrideBy = null;
        }// public StringInfo(IMsg msg)




        protected IMsg _Msg
        {
            get { return m_msg; }
            private set { m_msg = value; }
        }


        public string _CurrentString
        {
            get { return m_currentString; }
            private set { m_currentString = value; }
        }

        public string _TranslatedDefaultString
        {
            get { return m_translatedString; }
            private set { m_translatedString = value; }
        }


        public string _DefaultString
        {
            get
            {
                // Null only for literal entries, so they show their English text as the default.
                return _TranslatedDefaultString != null ? _TranslatedDefaultString : _EnglishString;
            }
        }// public string _DefaultString{get}


        /// <summary>
        /// Create a copy of this StringInfo
        /// </summary>
        /// <param name="src"></param>
        public StringInfo(StringInfo src)
        {
            _Msg = src._Msg;
            _EnglishString = src._EnglishString;
            _CurrentString = src._CurrentString;
            _TranslatedDefaultString = src._TranslatedDefaultString;
            // The explicit flag is copied with the text so that a copy keeps the user's override.
            m_isExplicit = src.m_isExplicit;
            _OverrideBy = src._OverrideBy;
        }// public StringInfo(StringInfo src)


        /// <summary>
        /// Create a MsgInfo from this StringInfo
        /// </summary>
        /// <returns></returns>
        public MsgInfo ToMsgInfo()
        {
            // An explicit text comes first; then an override takes precedence over both the
            // message and the literal text.
            if (_IsExplicit) return new MsgInfo(Msg.L(_CurrentString));
            if (_OverrideBy != null) return _OverrideBy.ToMsgInfo();
            if (_Msg != null) return new MsgInfo(_Msg);
            return new MsgInfo(Msg.L(_CurrentString));
        }// MsgInfo ToMsgInfo()

        /// <summary>
        /// Re-translates the default; an explicit value set by the user is never replaced, and
        /// literal entries keep their text.
        /// </summary>
        public void SetLanguage(System.Globalization.CultureInfo language)
        {
            if (_Msg != null)
            {
                _TranslatedDefaultString = _Msg.MakeHumanReadableString(Msg.Mode.TranslatedString);

            }

            if (!_IsExplicit && _Msg != null)
            {
                _CurrentString = _TranslatedDefaultString;
            }

            // The override is re-translated first and then applied again, so a non-explicit
            // override follows the new language as well.
            if (_OverrideBy != null)
            {
                _OverrideBy.SetLanguage(language);

                AssignOverride(_OverrideBy);
            }
        }


        public override string ToString()
        {
            string s = _DefaultString;
            // Example: with default "Speed" and an explicit current "Velocity" this yields "Speed
            // <-*Velocity"; the star marks an explicit value, a blank marks an inherited one.
            if (_CurrentString != _DefaultString)
            {
                s += " <-" + (_IsExplicit ? "*" : " ");
                s += _CurrentString;
            }// if( _CurrentString != _DefaultString )

            return s;
        }


        /// <summary>
        /// Assign a StringInfo that overrides(=supersedes) this
        /// </summary>
        /// <param name="ovr"></param>
        public void AssignOverride(StringInfo ovr)
        {
            _OverrideBy = ovr;
            // An explicit override always wins, even over an explicit value of this instance.
            if (ovr._IsExplicit)
            {
                SetExplicit(ovr._CurrentString);
                m_isExplicit = true;
            }
            else
            {
                // A non-explicit override does not replace text the user set explicitly on this
                // instance.
                if (!_IsExplicit)
                {
                    _CurrentString = ovr._CurrentString;
                    _Msg = ovr._Msg;
                }// if (!_IsExplicit)
            }// else  //if( ovr._IsExplicit )
        }// public void AssignOverride(StringInfo ovr)

        public string _EnglishString
        {
            get { return m_englishString; }
            private set { m_englishString = value; }
        }

        public void SetExplicit(string sExplicit)
        {
            m_currentString = sExplicit;
            // Setting the English text again counts as not explicit, so the entry goes back to
            // following translations.
            m_isExplicit = _EnglishString != sExplicit;
        }// public void SetExplicit(string sExplicit)

        StringInfo _OverrideBy;

        IMsg m_msg;
        string m_englishString;
        string m_currentString;
        string m_translatedString;
        bool m_isExplicit;

        public bool _IsExplicit { get { return m_isExplicit; } }
    }
}
