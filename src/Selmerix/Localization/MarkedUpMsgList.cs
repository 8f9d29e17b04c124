/*
 * Holds two IMsg wrappers. NavigationLinkMsg attaches a LinkToken to another message and renders
 * exactly as that message does. MarkedUpMsgList renders each collected message in insertion order
 * and joins them with TextHelper.CreateNameList, using Style for spacing and quotes.
 */
using System;
using System.Collections.Generic;

namespace Selmerix.Localization
{
	/// <summary>
	/// The link is fixed at construction, from either a link name or a numeric ID, and text
	/// requests go to the wrapped message.
	/// </summary>
	public class NavigationLinkMsg : IMsg, INavigationLink
	{
		public LinkToken Link { get { return m_link; } }

		public NavigationLinkMsg(IMsg msg, string sLinkName)
		{
			m_msg = msg;
			m_link = new LinkToken(sLinkName);
		}

		public NavigationLinkMsg(IMsg msg, int linkID)
		{
			m_msg = msg;
			m_link = new LinkToken(linkID);
		}

		public static NavigationLinkMsg Msg(Msg msg, string sLinkName)
		{
			return new NavigationLinkMsg(msg, sLinkName);
		}

		public static NavigationLinkMsg Msg(Msg msg, int linkID)
		{
			return new NavigationLinkMsg(msg, linkID);
		}

		string IMsg.MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
		{
			return m_msg.MakeHumanReadableString(mode, target);
		}

		/// <summary>
		/// The target-less overload renders for LanguageTarget.Display.
		/// </summary>
		string IMsg.MakeHumanReadableString(Msg.Mode mode)
		{
			return m_msg.MakeHumanReadableString(mode, LanguageTarget.Display);
		}

		private readonly LinkToken m_link;
		private readonly IMsg m_msg;
	}

	public class MarkedUpMsgList : IMsg
	{
		/// <summary>
		/// Assigning null installs a fresh default style, so rendering can always read Style
		/// without a null check.
		/// </summary>
		public ListDisplayStyle Style { get { return m_style; } set { m_style = value ?? new ListDisplayStyle(); } }

		public void Add(Msg msg)
		{
			m_elements.Add(new MarkedUpElement(msg));
		}

		public void Add(Msg msg, MsgAppearance appearance)
		{
			m_elements.Add(new MarkedUpElement(msg, appearance));
		}

		/// <summary>
		/// Renders each element with the same mode and target before joining, so the list with no
		/// elements hands CreateNameList an empty list.
		/// </summary>
		string IMsg.MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
		{
			var aMsgs = new List<string>(m_elements.Count);
			foreach (var e in m_elements)
			{
				var sMsg = e.Msg.MakeHumanReadableString(mode, target);
				aMsgs.Add(sMsg);
			}

			return TextHelper.CreateNameList(aMsgs, Style.nSpacesAfterSeparator, quotes: Style.Quotes, mode: mode, target: target);
		}

		string IMsg.MakeHumanReadableString(Msg.Mode mode)
		{
			return ((IMsg)this).MakeHumanReadableString(mode, LanguageTarget.Display);
		}

		private List<MarkedUpElement> m_elements = new List<MarkedUpElement>();
		private ListDisplayStyle m_style = new ListDisplayStyle();
	}
}
