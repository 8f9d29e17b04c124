// Added: frmLane's constructor and its Load handler, which no file of the first commit declares; written from
// what Program (new frmLane(), FormLane_Loaded) and the form's own parts (InitializeComponent, InitDelegates,
// the help menu of Lane_GUI_Manuals, as System_Overview's window sets it up) expect of them.
using System;
using Misc.Exceptions;

namespace Lane_GUI
{
    public partial class frmLane
    {
        public frmLane()
        {
            InitializeComponent();
            InitDelegates();
            Lane_GUI_Manuals.Instance().InitializeMenu(this, tsmiHelpDocuments);
            Load += Event_FormLoad;
        }

        /// <summary>The lane's window is loaded: Program finishes the lane's start (its events to System_Overview).</summary>
        private void Event_FormLoad(object sender, EventArgs e)
        {
            try
            {
                Program.FormLane_Loaded();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
    }
}
