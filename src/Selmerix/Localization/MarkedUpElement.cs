/*
 * Pairs a message with the appearance it should take; MsgAppearance.Default applies when none is
 * given.
 */
namespace Selmerix.Localization
{
	public class MarkedUpElement
	{
		public MsgAppearance Appearance { get; private set; }
		public Msg Msg { get; private set; }

		public MarkedUpElement(Msg msg) : this(msg, MsgAppearance.Default)
		{
		}

		public MarkedUpElement(Msg msg, MsgAppearance appearance)
		{
			Appearance = appearance;
			this.Msg = msg;
		}
	}
}
