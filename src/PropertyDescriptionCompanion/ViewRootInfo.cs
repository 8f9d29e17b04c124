/*
 * Pairs a view root key with an optional fixed message and an optional title provider, and works
 * out the shown name each time it is read.
 */
using Misc.Reflection;
using Selmerix.Localization;

namespace PropertyDescriptionCompanion
{
	public interface ICanGetViewRootTitle
	{
		/// <summary>
		/// Returning null makes the caller fall back to its fixed message.
		/// </summary>
		MsgF GetViewRootTitle(string candiateKey);
	}





	public class ViewRootInfo
	{
		public readonly string _Key;
		public readonly MsgF _MsgDisplayName;
		/// <summary>
		/// Not readonly, so it can be replaced after construction.
		/// </summary>
		public ICanGetViewRootTitle _TitleProvider;
		/// <summary>
		/// The provider's title is preferred, then the fixed message, then the key, then "(null)".
		/// </summary>
		public string _DisplayName
		{
			get
			{
				Msg m = null;
				if (_TitleProvider != null)
				{
					m = _TitleProvider.GetViewRootTitle(_Key);
				}
				if (m == null)
				{
					m = _MsgDisplayName;
				}
				// With neither message, key "main" gives "main", and a null key gives "(null)".
				return m == null ? _Key ?? "(null)" : m.ToTranslatedString();
			}
		}

		public ViewRootInfo(string key, MsgF msgDisplayName)
			: this( key, msgDisplayName, null)
		{
		}

		public ViewRootInfo(string key, MsgF msgDisplayName, ICanGetViewRootTitle titleProvider)
		{
			_Key = key;
			_MsgDisplayName = msgDisplayName;
			_TitleProvider = titleProvider;
		}

		/// <summary>
		/// Uses only the fixed message's English text and ignores the title provider.
		/// </summary>
		public override string ToString()
		{
			// Like _DisplayName, this handles a null
			// message.
			return string.Format("{0} '{1}'", _Key ?? "(null)", (_MsgDisplayName == null ? null : _MsgDisplayName.ToEnglishString()) ?? "(null)" );
		}
	}
}
