/*
 * Keeps at most one FormShowLocation alive, a self-fading popup that points at a screen location
 * with a message. Showing a new one disposes the previous one first. When a form closes by itself,
 * its FormClosed handler disposes it and clears the tracked reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib {
	public class ShowLocationManager: IDisposable {
		FormShowLocation	m_formShowLocation;

        public void ShowLocation(Form owner, Point ptScreenPointedTo, string sDisplayText ) {
			RemoveForm(m_formShowLocation);
			var settings			= new FormShowLocation.Settings { PointedLocation = ptScreenPointedTo, DisplayMessage = sDisplayText, AutoFade = true };
			m_formShowLocation		= new FormShowLocation(settings);
			m_formShowLocation.FormClosed			+= Event_ShowLocation_FormClosed;
			m_formShowLocation.Show					(owner);
			m_formShowLocation.ShowAndFade			();
        }
		private void	Event_ShowLocation_FormClosed(object sender, FormClosedEventArgs e) {
			RemoveForm	((FormShowLocation) sender);	
		}
		private void RemoveForm(FormShowLocation sender) {
			if (sender != null) {
				// The handler is detached before disposing, so the form no longer holds a
				// reference back to this manager.
				sender.FormClosed	-= Event_ShowLocation_FormClosed;
				sender.Dispose	();
				// The field is cleared only when sender is the form being tracked; a different
				// form passed here is disposed without touching it.
				if ( ReferenceEquals(sender, m_formShowLocation) ) {
					m_formShowLocation		= null;
				}
			}
		}
		#region IDisposable implementation
		public void Dispose() {
			RemoveForm	(m_formShowLocation);
		}
		#endregion
	}

}
