/*
 * Holds a column caption and an organizer caption as Msg values, built once from either a
 * localization ID or a caption string. Every constructor funnels into the six-argument one, which
 * resolves both captions the same way; the string properties translate on every read.
 */
using System;
using Selmerix;
using Selmerix.Localization;

namespace LogReading {
	public class ColumnCaptionAttribute : Attribute {
		readonly Msg m_msgCaption;
		public Msg _MsgCaption { get { return m_msgCaption; } }
		public string _Caption { get { return _MsgCaption.ToTranslatedString(); } }

		readonly Msg m_msgOrganizerCaption;
		/// <summary>
		/// With no organizer caption, the column caption is used.
		/// </summary>
		public Msg _MsgOrganizerCaption { get { return m_msgOrganizerCaption ?? _MsgCaption; } }
		public string _OrganizerCaption { get { return _MsgOrganizerCaption.ToTranslatedString(); } }

		/// <summary>
		/// The value -1 means no localization ID, so the caption string is used instead.
		/// </summary>
		public ColumnCaptionAttribute( string caption ) : this( -1, -1, caption, -1, -1, null ) { }
		public ColumnCaptionAttribute( string caption, string organizerCaption ) : this( -1, -1, caption, -1, -1, organizerCaption ) { }
		public ColumnCaptionAttribute( int id, int contextID, string caption )
			: this( id, contextID, caption, -1, -1, null ) { }
		public ColumnCaptionAttribute( int id, int contextID, string caption, string organizerCaption )
			: this( id, contextID, caption, -1, -1, organizerCaption ) { }
		public ColumnCaptionAttribute( int id, int contextID, string caption, int idOrganizer, int contextIDOrganizer, string organizerCaption ) {
			ProcessCaptionArgument( id, contextID, ref caption, out m_msgCaption );
			// A null organizer caption with no organizer ID leaves this field null, so the
			// organizer properties fall back to the column caption.
			ProcessCaptionArgument( idOrganizer, contextIDOrganizer, ref organizerCaption, out m_msgOrganizerCaption );
		}

		static void ProcessCaptionArgument( int id, int contextID, ref string caption, out Selmerix.Localization.Msg msgCaption ) {
			if ( id >= 0 ) {
				// If the lookup yields neither StrID_F nor StrID_S, the caption string is used
				// instead.
				StrID str = StrID.GetLocalized( id, contextID );
				if ( str is StrID_F ) {
					msgCaption = Msg.F( str );
					return;
				}
				if ( str is StrID_S ) {
					msgCaption = Msg.S( str );
					return;
				}
			}
			if ( caption == null ) {
				msgCaption = null;
				return;
			}
			caption = caption.Trim();
			// A blank or all-whitespace caption becomes the literal "@".
			if ( caption == "" ) {
				msgCaption = Msg.L( "@" );
			} else if ( caption.StartsWith( "`" ) ) {
				// A leading backtick is stripped and the rest goes to Msg.F instead of Msg.L.
				caption = caption.Substring( 1 );
				msgCaption = Msg.F( caption );
			} else if ( caption.StartsWith( "@" ) ) {
				// Stripping one "@" lets "@@x" produce the literal "@x".
				caption = caption.Substring( 1 );
				msgCaption = Msg.L( caption );
			} else {
				msgCaption = Msg.L( caption );
			}
		}
	}
}
