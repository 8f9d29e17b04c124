/*
 * Has a single method, Notify, which is passed the new enabled value.
 */
namespace Misc.Intellispec
{
	public interface INotifyWarningsOption
	{
		void Notify(bool newEnabled);
	}
}
