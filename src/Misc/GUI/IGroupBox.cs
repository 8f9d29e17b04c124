/*
 * Receives radio-button updating and updated notices, and switches grouping off through
 * DisableGrouping.
 */
namespace Misc.GUI {
	public interface IGroupBox {
		void NotifyRadioButtonsUpdated();
		void NotifyRadioButtonsUpdating();
		bool DisableGrouping { get; set; }
	}
}
