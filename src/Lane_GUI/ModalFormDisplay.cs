/*
 * Reports a modal form as open to the main lane form while this object lives, and as closed on
 * disposal.
 */
using System;
using System.Windows.Forms;

namespace Lane_GUI {
  public class ModalFormDisplay : IDisposable {
    Form m_form;
    bool m_isDisposed = false;

    public ModalFormDisplay () : this (null) {}
    public ModalFormDisplay (Form form) {
      m_form = form;
      Program.FormLane.NotifyModalFormIsOpen ();
    }

    public void Dispose () {
      // The flag keeps repeated Dispose calls from sending the closed notification twice.
      if (!m_isDisposed) {
        m_isDisposed = true;
        if (m_form != null) {
          m_form.Dispose ();
          m_form = null;
        }
        Program.FormLane.NotifyModalFormIsClosed ();
      }
    }
  }
}
